using System;
using System.Collections.Generic;

namespace zAngA
{
    /// <summary>
    /// The user's choices, kept in Settings.bin with BinaryFormatter (Res.LoadSettings, frmSettings).
    /// </summary>
    [Serializable]
    class Settings
    {
        private bool useTranslation;
        internal bool UseTranslation
        {
            get { return useTranslation; }
            set { useTranslation = value; }
        }
        private bool useSearch;
        internal bool UseSearch
        {
            get { return useSearch; }
            set { useSearch = value; }
        }
        private bool useSpecialKeys;
        internal bool UseSpecialKeys
        {
            get { return useSpecialKeys; }
            set { useSpecialKeys = value; }
        }
        private bool highLightWikipediaLinks;
        internal bool HighLightWikipediaLinks
        {
            get { return highLightWikipediaLinks; }
            set { highLightWikipediaLinks = value; }
        }
        private Gapi.Language.Language nativeLanguage;
        internal Gapi.Language.Language NativeLanguage
        {
            get { return nativeLanguage; }
            set { nativeLanguage = value; }
        }
        private List<Gapi.Language.Language> targetLanguages = new List<Gapi.Language.Language>();
        internal List<Gapi.Language.Language> TargetLanguages
        {
            get { return targetLanguages; }
            set { targetLanguages = value; }
        }
    }
}
