/*
 * Turns a pointer move into the top-left corner into a lookup of the text selected in the focused
 * window. The mouse handler flips a two-state latch, and GetHND finds the focused control of the
 * foreground window. GetClipText then saves the clipboard, makes that control copy its selection,
 * checks the length, shows a tray balloon, passes the text to Threads.FetchData and restores the
 * saved clipboard. StoreClipboardData must run before the copy and RestoreClipboardData after it,
 * because they share static fields. Shared lists and helpers for notifications, settings,
 * wrapping, entity decoding, translation and link lookup sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Automation;
using System.Drawing;
using Gapi.Language;
namespace zAngA
{
    static class Res
    {
        /// <summary>
        /// Win32 message identifiers; GetClipText sends WM_COPY to make the focused control copy
        /// its selection to the clipboard.
        /// </summary>
        const uint WM_COPY = 0x0301;
        const uint WM_GETTEXT = 0x000D;
        const uint WM_GETTEXTLENGTH = 0x000E;
        const uint EM_GETSEL = 0x00B0;
        /// <summary>
        /// Notify adds every form it creates here; ArrangeNotifications replaces the whole list.
        /// </summary>
        internal static List<frmNotification> Notifications = new List<frmNotification>();
        internal static List<Result> Results = new List<Result>();
        internal static List<string> History = new List<string>();
        /// <summary>
        /// Focused control found by GetHND; GetClipText sends WM_COPY to it and resolves it through
        /// UI Automation, so GetHND must run first.
        /// </summary>
        internal static IntPtr myHandle = IntPtr.Zero;
        /// <summary>
        /// Foreground top-level window recorded by GetHND on each corner entry.
        /// </summary>
        internal static IntPtr MainWindowHandle = IntPtr.Zero;
        #region ==== Wintel ====
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);
        [DllImport("kernel32.dll")]
        static extern uint GetCurrentThreadId();
        [DllImport("user32.dll")]
        static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);
        [DllImport("user32.dll")]
        static extern IntPtr GetFocus();
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, StringBuilder lParam);
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, uint Msg, out int wParam, out int lParam);
        [DllImport("user32.dll")]
        static extern IntPtr GetActiveWindow();
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion
        /// <summary>
        /// Backing field of IsInsideArea; with _IsOutsideArea it forms a latch so text is grabbed
        /// once per entry into the corner, not on every move inside it.
        /// </summary>
        private static bool _IsInsideArea = false;
        internal static Settings ZangaSettings { get; set; }
        internal static string LastQuery { get; set; }
        /// <summary>
        /// The form is registered in Notifications before it is shown, so WindowExists and
        /// ArrangeNotifications can match its handle; LinkList and Term may be null, as
        /// SelectionIsValid passes them.
        /// </summary>
        internal static frmNotification Notify(string Title, string Text, int SecondsToShow, frmNotification.IconToDisplay IconToShow, bool EnableTitleClick, List<Link> LinkList, string Term)
        {
            frmNotification notify = new frmNotification();
            
            notify.myLinkList = LinkList;
            notify.NotificationTitle = Title;
            notify.NotificationText = Text;            
            notify.SecondsToShow = SecondsToShow;
            notify.ShowIcon = IconToShow;
            notify.Term = Term;
            notify.EnableTitleClick = EnableTitleClick;
            Notifications.Add(notify);
            notify.Show();
            return notify;
        }
        internal static string tmpPath { get; set; }
        /// <summary>
        /// Reads Settings.bin from the current working directory with BinaryFormatter; a stream
        /// holding another type yields null through the as cast. On any exception it shows the
        /// message and calls Application.Exit, but still returns the default Settings created
        /// first.
        /// </summary>
        internal static Settings LoadSettings()
        {
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            Settings sett = new Settings();
            try
            {
                using (System.IO.FileStream stream = new System.IO.FileStream("Settings.bin", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    sett = formatter.Deserialize(stream) as Settings;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                Application.Exit();
            }
            return sett;
        }
        /// <summary>
        /// Greedy word wrap on single spaces: the current line is flushed before a word that would
        /// pass maxLength. For "aa bb cc" with maxLength 5, "aa" plus "bb" gives 4 and is kept as
        /// "aa bb", then 5+2 = 7 flushes it, so the result is "aa bb\ncc\n". Empty input returns an
        /// empty string.
        /// </summary>
        internal static string Wrap(string text, int maxLength)
        {
            if (text.Length == 0) return string.Empty;
            String[] words = text.Split(' ');
            List<String> outList = new List<string>();
            string sLine = "";
            foreach (string part in words)
            {
                // Only a non-empty line is flushed, so a first word is always placed even when it
                // alone is longer than maxLength; such a word is never split.
                if (sLine.Length > 0 && (sLine.Length > maxLength || sLine.Length + part.Length > maxLength))
                {
                    outList.Add(sLine);
                    sLine = "";
                }
                if (sLine.Length > 0)
                    sLine += " " + part;
                else
                    sLine += part;
            }
            if (sLine.Length > 0)
                outList.Add(sLine);
            // Every line, the last one included, gets a trailing "\n".
            string sResult = string.Empty;
            foreach (string item in outList)
            {
                sResult += item;
                sResult += "\n";
            }

            return sResult;
        }
        internal static string InputBoxReturnValue { get; set; }
        /// <summary>
        /// Clears the shared return value, then shows InputForm modally; the result is whatever
        /// InputBoxReturnValue holds once the dialog closes, and it is empty unless something sets
        /// it while the dialog is open.
        /// </summary>
        internal static string InputBox(string InitialText)
        {
            InputBoxReturnValue = string.Empty;
            new InputForm() { InitialText = InitialText }.ShowDialog();
            return InputBoxReturnValue;
        }
        /// <summary>
        /// Strips bold tags and decodes a fixed set of HTML entities in sequence. Because
        /// "&amp;amp;" is decoded after "&amp;gt;", "&amp;lt;" and "&amp;quot;" but before the
        /// later ones, "&amp;amp;gt;" ends as "&amp;gt;" while "&amp;amp;euro;" ends as "€".
        /// </summary>
        internal static string FixGoogleString(string StringToFix)
        {
            StringToFix = StringToFix.Replace("<b>", string.Empty);
            StringToFix = StringToFix.Replace("</b>", string.Empty);
            StringToFix = StringToFix.Replace("&#39;", "'");
            StringToFix = StringToFix.Replace("&gt;", ">");
            StringToFix = StringToFix.Replace("&lt;", "<");
            StringToFix = StringToFix.Replace("&quot;", "\"");
            StringToFix = StringToFix.Replace("&amp;", "&");
            StringToFix = StringToFix.Replace("&circ;", "^");
            StringToFix = StringToFix.Replace("&tilde;", "~");
            StringToFix = StringToFix.Replace("&lsquo;", "'");
            StringToFix = StringToFix.Replace("&rsquo;", "'");
            StringToFix = StringToFix.Replace("&sbquo;", "'");
            StringToFix = StringToFix.Replace("&ldquo;", "\"");
            StringToFix = StringToFix.Replace("&rdquo;", "\"");
            StringToFix = StringToFix.Replace("&bdquo;", "\"");
            StringToFix = StringToFix.Replace("&permil;", "‰");
            StringToFix = StringToFix.Replace("&euro;", "€");
            // Any "#39;" still left after the "&#39;" pass is deleted rather than turned into an
            // apostrophe.
            StringToFix = StringToFix.Replace("#39;", string.Empty);
            StringToFix = StringToFix.Replace("&middot;", "·");
            return StringToFix;
        }
        /// <summary>
        /// Any exception from Translator.Translate becomes an error message string, so callers
        /// always get text back and cannot tell a failure from a translation by exception.
        /// </summary>
        internal static string Translate(string TextToTranslate, Language SourceLanguage, Language TargetLanguage)
        {
            string result = string.Empty;
            try
            {
                result = Translator.Translate(TextToTranslate, SourceLanguage, TargetLanguage);
            }
            catch (Exception)
            {
                result = string.Format("Error while translating {0} to {1}", TextToTranslate, TargetLanguage);
            }

            return result;
        }
        /// <summary>
        /// Returns the URL of the first link, in list order, whose URL contains "wikipedia.org", or
        /// an empty string when none does; myList must not be null, because Where throws on null.
        /// </summary>
        internal static string GetFirstWikipediaResult(List<Link> myList)
        {
            List<Link> WikipediaList = myList.Where(item => item.URL.Contains("wikipedia.org")).ToList();
            if (WikipediaList != null && WikipediaList.Count > 0)
            {
                Link FirstRes = WikipediaList[0];
                return FirstRes.URL;
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Keeps only enumerated window handles that belong to a tracked notification and rebuilds
        /// Notifications in reverse of the order ws.Items yields them, since each is inserted at
        /// index 0. Tracked forms whose windows are not enumerated drop out of the list.
        /// </summary>
        internal static void ArrangeNotifications()
        {
            vbAccelerator.Components.Win32.EnumWindows ws = new vbAccelerator.Components.Win32.EnumWindows();
            ws.GetWindows();
            List<IntPtr> AllWindows = new List<IntPtr>();
            foreach (vbAccelerator.Components.Win32.EnumWindowsItem item in ws.Items)
            {
                if (WindowExists(item.Handle))
                {
                    AllWindows.Add(item.Handle);
                }
            }
            List<frmNotification> Temp = new List<frmNotification>();
            foreach (IntPtr item in AllWindows)
            {
                Temp.Insert(0, GetNotification(item));
            }
            Notifications = Temp;
        }
        /// <summary>
        /// Linear scan over Notifications comparing each form's Handle with the given one.
        /// </summary>
        internal static bool WindowExists(IntPtr WindowHandle)
        {
            List<frmNotification> myNot = Notifications.Where(item => item.Handle == WindowHandle).ToList();
            if (myNot.Count == 0) return false;
            else
                return true;
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException when no form matches, so call it only after
        /// WindowExists has returned true, as ArrangeNotifications does.
        /// </summary>
        internal static frmNotification GetNotification(IntPtr WindowHandle)
        {
            List<frmNotification> myNot = Notifications.Where(item => item.Handle == WindowHandle).ToList();
            return myNot[0];
        }
        #region ==== Mouse ====
        /// <summary>
        /// Last pointer coordinates stored by HookManager_MouseMove.
        /// </summary>
        internal static int X { get; set; }
        internal static int Y { get; set; }
        /// <summary>
        /// The setter calls GetHND and then GetClipText only on a change from the outside state.
        /// Both flags start false, so the pointer must first be outside once. For example, moving
        /// to (50,50) sets outside, moving to (1,1) triggers a grab, and moving to (2,1) then does
        /// nothing.
        /// </summary>
        private static bool IsInsideArea
        {
            get
            {
                return _IsInsideArea;
            }
            set
            {
                _IsInsideArea = value;
                if (_IsInsideArea && IsOutsideArea)
                {
                    IsOutsideArea = false;
                    GetHND();
                    GetClipText();
                }
            }
        }
        private static bool _IsOutsideArea = false;
        /// <summary>
        /// Setting this true forces IsInsideArea false, which cannot trigger a grab; setting it
        /// false has no side effect.
        /// </summary>
        private static bool IsOutsideArea
        {
            get
            {
                return _IsOutsideArea;
            }
            set
            {
                _IsOutsideArea = value;
                if (_IsOutsideArea)
                    IsInsideArea = false;
            }
        }
        /// <summary>
        /// The corner is any point with both coordinates below 3, negative values included; every
        /// other position marks the pointer as outside.
        /// </summary>
        internal static void HookManager_MouseMove(object sender, MouseEventArgs e)
        {
            X = e.X;
            Y = e.Y;
            if (X < 3 && Y < 3) {
                IsInsideArea = true;
            } else {
                IsOutsideArea = true;
            }
        }
        #endregion
        /// <summary>
        /// GetFocus only reports focus for the calling thread's input queue, so this thread's input
        /// is briefly attached to the foreground window's thread and detached again after the
        /// query. When no control has focus, the top-level window itself becomes myHandle.
        /// </summary>
        internal static void GetHND()
        {
            IntPtr hwnd = GetForegroundWindow();
            
            MainWindowHandle = hwnd;
            uint lpdwProcessId;
            // The return value is the thread id of the window's creating thread, which
            // AttachThreadInput needs.
            uint winThreadProcId = GetWindowThreadProcessId(hwnd, out lpdwProcessId);
            uint currentThreadId = GetCurrentThreadId();
            AttachThreadInput(winThreadProcId, currentThreadId, true);
            IntPtr focusedControl = GetFocus();
            focusedControl = GetFocus();
            AttachThreadInput(winThreadProcId, currentThreadId, false);

            // if there is no focused control, use the primary one
            if (focusedControl == IntPtr.Zero)
                focusedControl = hwnd;
            myHandle = focusedControl;
        }
        internal static void BringWindowToFront(IntPtr WindowHandle)
        {
            SetForegroundWindow(WindowHandle);
        }
        #region ==== Clipboard ====
        /// <summary>
        /// Saved clipboard contents; StoreClipboardData fills only one of them per call, and
        /// ThereWasSomeData tells RestoreClipboardData whether anything was saved.
        /// </summary>
        static string ClipText = string.Empty;
        static System.IO.Stream ClipAudio = System.IO.Stream.Null;
        static Image ClipImage = null;
        static System.Collections.Specialized.StringCollection ClipFiles = null;
        static bool ThereWasSomeData = false;

        /// <summary>
        /// Saves the first kind present, in the order text, file list, image, audio, then clears
        /// the clipboard so text read after the copy cannot be the old contents. If no kind is
        /// present, the flag is set false and the clipboard is left as is.
        /// </summary>
        static void StoreClipboardData()
        {
            if (Clipboard.ContainsText())
            {
                ClipText = string.Empty;
                ClipText = Clipboard.GetText();
            }
            else if (Clipboard.ContainsFileDropList())
            {
                ClipFiles = null;
                ClipFiles = Clipboard.GetFileDropList();
            }
            else if (Clipboard.ContainsImage())
            {
                ClipImage = null;
                ClipImage = Clipboard.GetImage();
            }
            else if (Clipboard.ContainsAudio())
            {
                ClipAudio = System.IO.Stream.Null;
                ClipAudio = Clipboard.GetAudioStream();
            }
            else
            {
                ThereWasSomeData = false;
                return;
            }
            Clipboard.Clear();
            ThereWasSomeData = true;
        }
        /// <summary>
        /// When nothing was saved, it clears the clipboard so the copied selection does not linger.
        /// Otherwise it puts back the saved item, checked in the same order as the save, and resets
        /// that field.
        /// </summary>
        static void RestoreClipboardData()
        {
            if (!ThereWasSomeData)
            {
                Clipboard.Clear();
                return;
            }
            ThereWasSomeData = false;
            if (!string.IsNullOrEmpty(ClipText))
            {
                Clipboard.SetText(ClipText);
                ClipText = string.Empty;
            }
            else if (ClipFiles != null)
            {
                Clipboard.SetFileDropList(ClipFiles);
                ClipFiles = null;
            }
            else if (ClipImage != null)
            {
                Clipboard.SetImage(ClipImage);
                ClipImage = null;
            }
            else if (ClipAudio != System.IO.Stream.Null)
            {
                Clipboard.SetAudio(ClipAudio);
                ClipAudio = System.IO.Stream.Null;
            }
            return;
        }
        #endregion
        /// <summary>
        /// Stops without touching the clipboard if myHandle cannot be resolved through UI
        /// Automation or if its control type is not Edit, Document, Pane or Text.
        /// </summary>
        internal static void GetClipText()
        {
            AutomationElement focus = AutomationElement.RootElement;
            try
            {
                focus = AutomationElement.FromHandle(myHandle);
            }
            catch
            {
                return;
            }
            switch (focus.Current.ControlType.ProgrammaticName)
            {
                case "ControlType.Edit": break;
                case "ControlType.Document": break;
                case "ControlType.Pane": break;
                case "ControlType.Text": break;
                default: return;
            }

            StoreClipboardData();
            // Before this message the clipboard holds no text, either cleared by
            // StoreClipboardData or never holding any, so text read next came from the copy; an
            // empty result falls through to the Ctrl+C path.
            SendMessage(myHandle, WM_COPY, 0, null);
            string selection = Clipboard.GetText();
            if (string.IsNullOrEmpty(selection))
            {
                // SendWait sends Ctrl+C to the active window and waits until it has been
                // processed.
                SendKeys.SendWait("^c");
            }
            else
            {
                if (SelectionIsValid(selection))
                {
                    ShowBalloon(Application.ProductName, string.Format("Please wait for translation/search of \n\n {0}\n", selection));
                    // FetchDataParameter must be set before FetchData is called.
                    Threads.FetchDataParameter = selection;
                    Threads.FetchData();
                }
                RestoreClipboardData();
                return;
            }

            // For Chrome-class windows the clipboard is neither read nor restored here;
            // GetClipTextChrome performs both steps.
            if (focus.Current.ClassName.Contains("Chrome"))
            {
                SO.ChromeTimer.Enabled = true;
                return;
            }

            selection = Clipboard.GetText();
            // A selection that fails the length check is not fetched, but the clipboard is still
            // restored below.
            if (!string.IsNullOrEmpty(selection))
            {
                if (SelectionIsValid(selection))
                {
                    ShowBalloon(Application.ProductName, string.Format("Please wait for translation/search of \n\n {0}\n", selection));
                    Threads.FetchDataParameter = selection;
                    Threads.FetchData();
                }
            }

            RestoreClipboardData();
        }
        /// <summary>
        /// The limit is inclusive: 140 characters pass, while 141 fail and show a five-second
        /// notification with the Cancel icon. Data must not be null; the callers check
        /// IsNullOrEmpty first.
        /// </summary>
        internal static bool SelectionIsValid(string Data)
        {
            if (Data.Length > 140)
            {
                string msg = string.Format("Selection is too big! You selected {0} characters, limit is 140.", Data.Length);
                Notify(Application.ProductName, msg, 5, frmNotification.IconToDisplay.Cancel, true, null, null);
                return false;

            }
            else
                return true;
        }
        /// <summary>
        /// Repeats the read, check and fetch of GetClipText on the current clipboard and always
        /// restores the saved clipboard afterwards.
        /// </summary>
        internal static void GetClipTextChrome()
        {
            string selection = Clipboard.GetText();
            if (!string.IsNullOrEmpty(selection) && SelectionIsValid(selection))
            {
                ShowBalloon(Application.ProductName, string.Format("Please wait for translation/search of \n\n {0}\n", selection));
                Threads.FetchDataParameter = selection;
                Threads.FetchData();
            }

            RestoreClipboardData();
            return;
        }
        internal static string LastTerm { get; set; }
        /// <summary>
        /// Depends on Program.f_Main already existing; it makes the tray icon visible, then shows
        /// an info balloon with a 10000 ms timeout.
        /// </summary>
        internal static void ShowBalloon(string Title, string Text)
        {
            Program.f_Main.sysTray.ShowInSysTray = true;
            Program.f_Main.sysTray.ShowBalloonTip(Text, vbAccelerator.Components.Shell.NotifyIconBalloonIconFlags.NIIF_INFO, Title, 10000);
        }
        /// <summary>
        /// Shared instance whose ChromeTimer GetClipText enables for Chrome windows.
        /// </summary>
        internal static SharedObjects SO = new SharedObjects();
    }
}
