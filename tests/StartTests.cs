/*
 * Checks the shipped Settings.bin and the program's start. Some tests run in this process through
 * Ui.Run, others start the launcher as a separate process. Those need a system tray from trayer,
 * are driven through xdotool and are killed in finally whether or not the test passes.
 */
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
                // 87 languages, with no duplicates.
                Assert.Equal(87, Lang.LangList.Count);
                Assert.Equal(Lang.LangList.Count, Lang.LangList.Distinct().Count());
                Assert.Equal(Language.English, Res.ZangaSettings.NativeLanguage);
                // Ui.Start calls Show on the main form, yet it is expected to be hidden after
                // starting.
                Assert.False(Program.f_Main.Visible);
            });
        }

        // Starts the program as the README does: the launcher in the output folder, from the given folder.
        private static Process StartProgram(string folder)
        {
            // The launcher gets the exe's path as its argument; the working directory decides
            // where Settings.bin is looked for.
            return Process.Start(new ProcessStartInfo(Path.Combine(Ui.Folder, "zAngA"), Path.Combine(Ui.Folder, "zAngA.exe")) { WorkingDirectory = folder, UseShellExecute = false });
        }

        // With a system tray, as the README starts it: the tray icon is what has to go at the end.
        private static Process StartTray()
        {
            Process tray = Process.Start(new ProcessStartInfo("trayer", "--edge top --align right --widthtype pixel --width 200 --heighttype pixel --height 32") { UseShellExecute = false });
            // One second for the tray to appear before the program puts its icon there.
            Thread.Sleep(1000);
            return tray;
        }

        [Fact]
        public void SecondStartEndsAndLeavesTheFirstRunning()
        {
            Process tray = StartTray();
            Process first = StartProgram(Ui.Folder);
            try
            {
                // The first instance checks for others within a second of its start.
                Thread.Sleep(3000);
                Process second = StartProgram(Ui.Folder);
                // The second start must end on its own within 10 s with exit code 0, while the
                // first keeps running.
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

        [Fact]
        public void StartWithoutSettingsEndsAfterOk()
        {
            Process tray = StartTray();
            // An empty folder, so Settings.bin is missing; CreateDirectory also returns the folder
            // if it already exists.
            Process program = StartProgram(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zAngA-no-settings")).FullName);
            try
            {
                // The message box "Could not find file …Settings.bin" and its OK button.
                string ok = string.Empty;
                // Up to 50 tries 200 ms apart, 10 s in all, for a window titled exactly "OK";
                // xdotool prints the ids it finds one per line.
                for (int i = 0; i < 50 && ok.Length == 0; i++)
                {
                    Thread.Sleep(200);
                    Process search = Process.Start(new ProcessStartInfo("xdotool", "search --name ^OK$") { UseShellExecute = false, RedirectStandardOutput = true });
                    ok = search.StandardOutput.ReadToEnd().Trim();
                }
                Thread.Sleep(500);
                // The pointer clicks at 10,10 inside the first window found.
                Process.Start(new ProcessStartInfo("xdotool", "mousemove --window " + ok.Split('\n')[0] + " 10 10 click 1") { UseShellExecute = false }).WaitForExit();
                Assert.True(program.WaitForExit(5000), "The program is still running after OK.");
                Assert.Equal(0, program.ExitCode);
            }
            finally
            {
                // Killed only if it is still running, since Kill fails on a process that has
                // already ended.
                if (!program.HasExited)
                    program.Kill();
                tray.Kill();
            }
        }
    }
}
