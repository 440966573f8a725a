using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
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

        // Starts the program as the README does: the launcher in the output folder, from that folder.
        private static Process StartProgram()
        {
            return Process.Start(new ProcessStartInfo(Path.Combine(Ui.Folder, "zAngA"), "zAngA.exe") { WorkingDirectory = Ui.Folder, UseShellExecute = false });
        }

        [Fact]
        public void SecondStartEndsAndLeavesTheFirstRunning()
        {
            // With a system tray, as the README starts it: the tray icon is what has to go at the end.
            Process tray = Process.Start(new ProcessStartInfo("trayer", "--edge top --align right --widthtype pixel --width 200 --heighttype pixel --height 32") { UseShellExecute = false });
            Thread.Sleep(1000);
            Process first = StartProgram();
            try
            {
                // The first instance checks for others within a second of its start.
                Thread.Sleep(3000);
                Process second = StartProgram();
                Assert.True(second.WaitForExit(10000), "The second start is still running.");
                Assert.Equal(0, second.ExitCode);
                Assert.False(first.HasExited);
            }
            finally
            {
                first.Kill();
                tray.Kill();
            }
        }
    }
}
