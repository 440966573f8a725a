/*
 * Tests lookups through frmMain.DoIt and Res.Translate against the answers the translation and
 * search services give in the test setup. A search that finds nothing leaves an empty link list,
 * while a failing one leaves none, and a translation error is expected in the text rather than as
 * an exception.
 */
using System.Linq;
using Gapi.Language;
using Xunit;

namespace zAngA.Tests
{
    public class LookupTests
    {
        [Fact]
        public void LookupShowsTranslationsAndNumberedCleanLinks()
        {
            Ui.Run(() =>
            {
                Program.f_Main.DoIt("hello world");
                frmNotification shown = Ui.Notification("hello world");
                // The expected text is written with \r\n and turned into the platform's newline,
                // since that is what the notice is expected to hold.
                Assert.Equal("Translation of hello world is: \r\n\r\nGerman: hallo welt\r\nFrench: bonjour monde\r\nGreek: γεια κόσμος".Replace("\r\n", System.Environment.NewLine), shown.NotificationText);
                // Links are numbered from 1, in the order of the results.
                Assert.Equal(new[] { 1, 2 }, shown.myLinkList.Select(l => l.Position));
                Link first = shown.myLinkList[0];
                Assert.Equal("\"Hello, World!\" program - Wikipedia", first.Title);
                Assert.Equal("A \"Hello, World!\" program is a small computer program that prints a greeting to the world; it's often the first program in a new language.", first.Description);
                Assert.Equal(first.URL, Res.GetFirstWikipediaResult(shown.myLinkList));
                Assert.Equal("Hello world in every language", shown.myLinkList[1].Title);
            });
        }

        [Fact]
        public void TermThatNoPageHoldsShowsTheTranslationOnly()
        {
            Ui.Run(() =>
            {
                Program.f_Main.DoIt("hello coffee");
                frmNotification shown = Ui.Notification("hello coffee");
                // Empty, not null: the search ran and found no page.
                Assert.Empty(shown.myLinkList);
                Assert.Contains("German: hallo kaffee", shown.NotificationText);
            });
        }

        [Fact]
        public void SearchErrorStillShowsTheTranslationAndTheError()
        {
            Ui.Run(() =>
            {
                Program.f_Main.DoIt("?!");
                frmNotification shown = Ui.Notification("?!");
                // Null rather than empty, since the search failed.
                Assert.Null(shown.myLinkList);
                Assert.Contains("German: Error while translating ?! to German", shown.NotificationText);
                Assert.Contains("Error while searching", shown.NotificationText);
            });
        }

        [Fact]
        public void TranslationKeepsUnknownWordsCaseAndPunctuation()
        {
            Ui.Run(() =>
            {
                // "Zorglub" is kept as it is, and so are the case of each word and the
                // punctuation.
                Assert.Equal("Hallo, Zorglub! WELT", Res.Translate("Hello, Zorglub! WORLD", Language.English, Language.German));
                Assert.Equal("Hello dog", Res.Translate("Hola perro", Language.Spanish, Language.English));
                // A language pair that cannot be translated yields an error text, not an
                // exception.
                Assert.Equal("Error while translating hello to Japanese", Res.Translate("hello", Language.English, Language.Japanese));
            });
        }
    }
}
