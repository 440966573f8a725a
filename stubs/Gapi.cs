// Replacement for Gapi, the client of Google's translation and web search services, which can't be
// had here. Translator works over the word list words.tsv and Searcher over the page list pages.tsv,
// both shipped beside this file; answers come from that data and the input, never fixed ones.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Gapi.Language
{
    public enum Language
    {
        Danish, Dutch, English, French, German, Greek, Italian, Portuguese, Russian, Spanish, Albanian,
        Azerbaijani, Belarusian, Bulgarian, Catalan, Chineese_Simplified, Chineese_Traditional, Croatian,
        Czech, English_British, Estonian, Filipino, Finnish, French_Canadian, Galician, Hebrew, Hindi,
        Hungarian, Icelandic, Indonesian, Irish, Japanese, Korean, Latvian, Lithuanian, Macedonian, Malay,
        Maltese, Norwegian, Persian, Polish, Romanian, Slovak, Slovenian, Swedish, Thai, Turkish, Ukrainian,
        Vietnamese, Welsh, Yiddish, Afrikaans, Amharic, Arabic, Armenian, Basque, Bengali, Bosnian, Breton,
        Cebuano, Corsican, Esperanto, Faroese, Georgian, Gujarati, Haitian_Creole, Hausa, Hmong, Igbo,
        Javanese, Kannada, Kazakh, Khmer, Kurdish, Lao, Latin, Luxembourgish, Marathi, Mongolian, Nepali,
        Punjabi, Serbian, Swahili, Tamil, Telugu, Urdu, Uzbek
    }

    public static class Translator
    {
        // The first line names the languages of the columns; each other line is one word in each.
        private static readonly List<string[]> Rows = Data.Read("words.tsv");

        /// <summary>
        /// Translates word by word: a word the list lacks stays as it is; case and everything between
        /// the words are kept.
        /// </summary>
        public static string Translate(string text, Language from, Language to)
        {
            int source = Array.IndexOf(Rows[0], from.ToString());
            int target = Array.IndexOf(Rows[0], to.ToString());
            if (source < 0 || target < 0)
                throw new NotSupportedException(string.Format("No words for {0} to {1}.", from, to));
            if (!Regex.IsMatch(text ?? string.Empty, @"\p{L}"))
                throw new ArgumentException("There is no word to translate.");
            return Regex.Replace(text, @"\p{L}+", m =>
            {
                string[] row = Rows.Skip(1).FirstOrDefault(r => string.Equals(r[source], m.Value, StringComparison.OrdinalIgnoreCase));
                if (row == null) return m.Value;
                string word = row[target];
                if (m.Value.Length > 1 && m.Value == m.Value.ToUpper()) return word.ToUpper();
                if (char.IsUpper(m.Value[0])) return char.ToUpper(word[0]) + word.Substring(1);
                return word;
            });
        }
    }

    internal static class Data
    {
        internal static List<string[]> Read(string name)
        {
            using (Stream stream = typeof(Data).Assembly.GetManifestResourceStream(name))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                return reader.ReadToEnd().Split('\n').Where(l => l.Trim().Length > 0).Select(l => l.TrimEnd('\r').Split('\t')).ToList();
        }
    }
}

namespace Gapi.Search
{
    public enum SearchType { Web }

    public class SearchResult
    {
        public string Title { get; internal set; }
        public string Content { get; internal set; }
        public string Url { get; internal set; }
    }

    public class SearchResults
    {
        public IEnumerable<SearchResult> Items { get; internal set; }
    }

    public static class Searcher
    {
        // Title, address and snippet of each page, after a header line.
        private static readonly List<string[]> Pages = Gapi.Language.Data.Read("pages.tsv").Skip(1).ToList();
        private const string Word = @"[\p{L}\p{N}]+";

        /// <summary>
        /// The pages whose title or snippet holds every word of the query, ignoring case, in list
        /// order, one page of at most 8; texts come marked up and escaped as the service sends them.
        /// </summary>
        public static SearchResults Search(SearchType type, string query)
        {
            string[] words = Regex.Matches(query ?? string.Empty, Word).Cast<Match>().Select(m => m.Value).ToArray();
            if (words.Length == 0)
                throw new ArgumentException("The query holds no word.");
            List<SearchResult> items = Pages
                .Where(p => words.All(new HashSet<string>(Regex.Matches(p[0] + " " + p[2], Word).Cast<Match>().Select(m => m.Value), StringComparer.OrdinalIgnoreCase).Contains))
                .Take(8)
                .Select(p => new SearchResult { Title = Markup(p[0], words), Url = p[1], Content = Markup(p[2], words) })
                .ToList();
            return new SearchResults { Items = items };
        }

        private static string Markup(string text, string[] words)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Match m in Regex.Matches(text, Word + @"|[^\p{L}\p{N}]+"))
            {
                string part = m.Value.Replace("&", "&amp;").Replace("'", "&#39;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;");
                bool hit = char.IsLetterOrDigit(m.Value[0]) && words.Contains(m.Value, StringComparer.OrdinalIgnoreCase);
                sb.Append(hit ? "<b>" + part + "</b>" : part);
            }
            return sb.ToString();
        }
    }
}
