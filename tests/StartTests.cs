using System.IO;
using System.Linq;
using Gapi.Language;
using Xunit;

namespace zAngA.Tests
{
    public class StartTests
    {
        [Fact]
        public void ShippedSettingsLoad()
        {
            Ui.Run(() =>
            {
                Settings sett = Res.LoadSettings();
                Assert.True(sett.UseTranslation && sett.UseSearch && sett.UseSpecialKeys && sett.HighLightWikipediaLinks);
                Assert.Equal(Language.English, sett.NativeLanguage);
                Assert.Equal(new[] { Language.German, Language.French, Language.Greek }, sett.TargetLanguages.ToArray());
            });
        }

        [Fact]
        public void StartingTheMainFormFillsLanguagesAndLoadsSettings()
        {
            Ui.Run(() =>
            {
                Assert.Equal(87, Lang.LangList.Count);
                Assert.Equal(Lang.LangList.Count, Lang.LangList.Distinct().Count());
                Assert.Equal(Language.English, Res.ZangaSettings.NativeLanguage);
                Assert.False(Program.f_Main.Visible);
            });
        }
    }
}
