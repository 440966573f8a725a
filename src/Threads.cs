using System;
using System.Security;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using Gapi;
using Gapi.Search;
using vbAccelerator.Components.Shell;
using System.Windows.Forms;

namespace zAngA
{
    static class Threads
    {

        private static string param = "";
        /// <summary>
        /// The thread gets the term that FetchDataParameter holds when FetchData starts it.
        /// </summary>
        private static ParameterizedThreadStart tsFetchData = new ParameterizedThreadStart(codeFetchData);

        /// <summary>
        /// Starts the data fetching thread.
        /// </summary>
        internal static void FetchData()
        {
            // Each call starts a new thread with the term set now, so setting the parameter again
            // for the next fetch does not change the term of this one.
            Thread mythread = new Thread(tsFetchData);
            mythread.Start(FetchDataParameter);
        }
        /// <summary>
        /// Parameter to overcome the single thread procedure arguments.
        /// </summary>
        internal static string FetchDataParameter
        {
            get { return param; }
            set { param = value; }
        }
        private static void codeFetchData(object term)
        {
            Result result = new Result();
            result.Term = (string)term;
            // Newest term goes first; duplicates are kept, so repeating a term pushes older ones
            // out.
            Res.History.Insert(0, result.Term);
            // Caps history at ten entries: after an eleventh insert, the oldest one is dropped.
            if (Res.History.Count > 10)
                Res.History = Res.History.Take(10).ToList();
            string str_results = string.Empty;
            if (Res.ZangaSettings.UseTranslation)
            {
                str_results = string.Format("Translation of {0} is: " + Environment.NewLine, result.Term);
                foreach (Gapi.Language.Language lang in Res.ZangaSettings.TargetLanguages)
                {
                    // Each target language gets its own line, translated from the native language.
                    str_results += Environment.NewLine + lang + ": " + Res.Translate(result.Term, Res.ZangaSettings.NativeLanguage, lang);
                }
                Res.LastQuery = result.Term;
            }
            else {
                str_results = string.Empty;
            }
            
            result.TranslationResult = str_results;

            List<Link> links = new List<Link>();
            if (Res.ZangaSettings.UseSearch)
            {
                try
                {
                    SearchResults sr = Searcher.Search(SearchType.Web, result.Term);
                    if (sr.Items.Count() > 0)
                    {
                        foreach (SearchResult item in sr.Items)
                        {
                            Link link = new Link();
                            link.Title = Res.FixGoogleString(item.Title);
                            link.Description = Res.FixGoogleString(item.Content);
                            link.URL = item.Url;
                            links.Add(link);
                            // Position is one-based, so the first result gets 1.
                            link.Position = links.IndexOf(link) + 1;
                        }
                    }
                    result.SearchResults = links;
                    // Hides the tray icon once the search finishes, whether or not it found items.
                    Program.f_Main.sysTray.ShowInSysTray = false;
                    Res.Results.Add(result);
                    
                }
                catch (Exception ex)
                {
                    Program.f_Main.sysTray.ShowInSysTray = false;
                    result.SearchResults = null;
                    // On failure the result still goes to Res.Results, holding the translation and
                    // the error text.
                    result.TranslationResult += "\n\n Error while searching:\n\n " + ex.Message;
                    Res.Results.Add(result);
                }
            }
            else
            {
                // With search off, the result is still stored, holding only the translation text
                // or an empty string.
                result.SearchResults = null;
                Program.f_Main.sysTray.ShowInSysTray = false;
                Res.Results.Add(result);
            }
        }


        /// <summary>
        /// The title of the notification balloon.
        /// </summary>
        internal static string BalloonTitle
        {
            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// The text in the notification balloon.
        /// </summary>
        internal static string BalloonText
        {
            get { return message; }
            set { message = value; }
        }
        /// <summary>
        /// Shows a notification balloon.
        /// </summary>
        internal static void ShowBalloon()
        {
            Thread mythread = new Thread(tsShowBalloon);
            mythread.Start();
        }
        private static string title;
        private static string message;
        private static ThreadStart tsShowBalloon = new ThreadStart(codeShowBalloon);
        private static void codeShowBalloon()
        {
            // The icon must be visible before a balloon can appear on it.
            Program.f_Main.sysTray.ShowInSysTray = true;
            // The last argument is the balloon timeout in milliseconds, here ten seconds.
            Program.f_Main.sysTray.ShowBalloonTip(BalloonText, NotifyIconBalloonIconFlags.NIIF_INFO, BalloonTitle, 10000);
        }
    }
}
