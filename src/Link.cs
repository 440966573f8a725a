/*
 * Holds one link entry (position, title, URL, description and a highlight flag), each kept in a
 * private field behind a plain get/set property with no checks, so any value, including null
 * strings, is accepted.
 */
namespace zAngA
{
    class Link
    {
        private int position;
        internal int Position
        {
            get { return position; }
            set { position = value; }
        }
        private string title;
        internal string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string url;
        internal string URL
        {
            get { return url; }
            set { url = value; }
        }
        private string description;
        internal string Description
        {
            get { return description; }
            set { description = value; }
        }
        private bool highLight;
        internal bool HighLight
        {
            get { return highLight; }
            set { highLight = value; }
        }
    }
}
