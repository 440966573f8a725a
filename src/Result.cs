using System.Collections.Generic;

namespace zAngA
{
    /// <summary>
    /// One finished lookup: Threads.codeFetchData queues it in Res.Results and frmMain's timer
    /// shows it.
    /// </summary>
    class Result
    {
        private string term;
        internal string Term
        {
            get { return term; }
            set { term = value; }
        }
        private string translationResult;
        internal string TranslationResult
        {
            get { return translationResult; }
            set { translationResult = value; }
        }
        private List<Link> searchResults;
        internal List<Link> SearchResults
        {
            get { return searchResults; }
            set { searchResults = value; }
        }
    }
}
