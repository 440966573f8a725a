/*
 * Tests for the program's forms, run on the shared UI thread through Ui.Run: the input box,
 * history, settings, About box and notices. Buttons are pressed either with PerformClick on a
 * named control or with real pointer events through xdotool, which go through the form's own event
 * path. Ui.Run's cleanup closes every form but the main one and reloads the settings from
 * Settings.bin, so a test may change settings freely as long as it leaves that file as it found
 * it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Gapi.Language;
using Xunit;

namespace zAngA.Tests
{
    public class FormTests
    {
        // Answers the modal box that Res.InputBox opens, as a user would.
        private static string AnswerInputBox(string text, string button)
        {
            // Res.InputBox does not return until its box is answered, so the answer must come from
            // a timer started beforehand; a WinForms timer ticks on this thread, inside the box's
            // own message loop.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                InputForm box = Application.OpenForms.OfType<InputForm>().FirstOrDefault();
                // The first ticks can come before the box is open; the timer keeps polling every
                // 200 ms until it finds one.
                if (box == null)
                    return;
                // Stopped before the click so that no later tick answers a box a second time.
                timer.Stop();
                box.Controls["txtTerm"].Text = text;
                Ui.Click(box, button);
            };
            timer.Start();
            string answer = Res.InputBox(string.Empty);
            timer.Dispose();
            return answer;
        }

        [Fact]
        public void InputBoxHandsOverTheTextOnOkOnly()
        {
            Ui.Run(() =>
            {
                Assert.Equal("good morning", AnswerInputBox("good morning", "btnOK"));
                // The same text typed, but Cancel is expected to hand back an empty string.
                Assert.Equal(string.Empty, AnswerInputBox("good morning", "btnCancel"));
            });
        }

        [Fact]
        public void HistoryRepeatsTheChosenTerm()
        {
            Ui.Run(() =>
            {
                Res.History = new List<string> { "hello world", "good morning" };
                frmHistory history = new frmHistory();
                history.Show();
                ListBox list = (ListBox)history.Controls["lstHistory"];
                Assert.Equal(new object[] { "hello world", "good morning" }, list.Items.Cast<object>());
                // Index 1 is "good morning". Repeat is expected to record it, look it up, close
                // the history form and move the term to the front of Res.History, where "hello
                // world" stood before.
                list.SelectedIndex = 1;
                Ui.Click(history, "btnRepeat");
                Assert.Equal("good morning", Program.f_Main.RepeatHistory);
                Assert.Contains("German: gut morgen", Ui.Notification("good morning").NotificationText);
                Assert.True(history.IsDisposed);
                Assert.Equal("good morning", Res.History[0]);
            });
        }

        [Fact]
        public void SettingsSaveKeepsTheChoiceAndCancelDropsIt()
        {
            Ui.Run(() =>
            {
                // The file's bytes are kept because Save writes to it and later tests load it;
                // finally puts them back even when an assertion fails.
                byte[] shipped = File.ReadAllBytes("Settings.bin");
                try
                {
                    frmSettings form = new frmSettings();
                    form.Show();
                    ((CheckBox)form.Controls["chkSearch"]).Checked = false;
                    ((CheckedListBox)form.Controls["lstTargets"]).SetItemChecked(Lang.LangList.IndexOf(Language.Spanish), true);
                    Ui.Click(form, "btnSave");
                    Assert.False(Res.ZangaSettings.UseSearch);
                    Settings saved = Res.LoadSettings();
                    Assert.False(saved.UseSearch);
                    Assert.True(saved.UseTranslation);
                    // The shipped order is German, French, Greek, so this order-sensitive
                    // comparison checks the order Save writes.
                    Assert.Equal(new[] { Language.French, Language.German, Language.Greek, Language.Spanish }, saved.TargetLanguages.ToArray());

                    form = new frmSettings();
                    form.Show();
                    ((CheckBox)form.Controls["chkSearch"]).Checked = true;
                    Ui.Click(form, "btnCancel");
                    // Cancel must leave both the settings in memory and the file as the earlier
                    // Save left them.
                    Assert.False(Res.ZangaSettings.UseSearch);
                    Assert.False(Res.LoadSettings().UseSearch);

                    // With search turned off by the save, the lookup has no link list at all and
                    // Spanish is among the translations.
                    Program.f_Main.DoIt("hello");
                    frmNotification shown = Ui.Notification("hello");
                    Assert.Null(shown.myLinkList);
                    Assert.Contains("Spanish: hola", shown.NotificationText);
                }
                finally
                {
                    File.WriteAllBytes("Settings.bin", shipped);
                }
            });
        }

        [Fact]
        public void AboutClosesWhenClickedWhileFadingIn()
        {
            Ui.Run(() =>
            {
                Ui.Menu("menuAbout");
                frmAbout about = Application.OpenForms.OfType<frmAbout>().Single();
                Control background = about.Controls.Find("BGLabel", true)[0];
                // -1 stays if the click never arrives, which then fails the range check.
                double opacityAtClick = -1;
                background.Click += (s, e) => opacityAtClick = about.Opacity;
                Point at = background.PointToScreen(new Point(background.Width - 20, background.Height - 10));
                // A real pointer click, not PerformClick, so it goes through the form's event path
                // while it is still fading in.
                Ui.Xdotool(string.Format("mousemove {0} {1} click 1", at.X, at.Y));
                Ui.Pump(2000);
                // An opacity under 0.9 at the click shows that it came during the fade-in.
                Assert.InRange(opacityAtClick, 0, 0.9);
                Assert.True(about.IsDisposed);
            });
        }

        [Fact]
        public void RightClickOnANoticeWithoutTextCopiesNothing()
        {
            Ui.Run(() =>
            {
                Clipboard.SetText("kept");
                // Ui.Run reloads the settings afterwards, so this change does not reach later
                // tests. Without translation, "hello coffee", which no page holds, leaves the
                // notice nothing to show.
                Res.ZangaSettings.UseTranslation = false;
                Program.f_Main.DoIt("hello coffee");
                frmNotification shown = Ui.Notification("hello coffee");
                Ui.Pump(500);
                Control text = shown.Controls.Find("lblText", true)[0];
                Assert.Equal("Nothing to show!", text.Text);
                Point at = text.PointToScreen(new Point(10, 5));
                // A right-button press held for 0.2 s; Ui.Errors counts every exception the
                // handlers let out meanwhile.
                Assert.Equal(0, Ui.Errors(() => Ui.Xdotool(string.Format("mousemove {0} {1} mousedown 3 sleep 0.2 mouseup 3", at.X, at.Y))));
                Assert.Equal("kept", Clipboard.GetText());
                Assert.DoesNotContain(Res.Notifications, n => n.NotificationText == "Copied to clipboard!");
            });
        }

        [Fact]
        public void DraggingANotificationByItsPanelMovesItAndKeepsIt()
        {
            Ui.Run(() =>
            {
                Program.f_Main.DoIt("hello world");
                frmNotification shown = Ui.Notification("hello world");
                Ui.Pump(500);
                Point start = shown.Location;
                // A point 80 px in from the notice's right edge and 45 px down, taken as the drag
                // spot on its panel.
                int x = start.X + shown.Width - 80, y = start.Y + 45;
                Ui.Xdotool(string.Format("mousemove {0} {1} mousedown 1 sleep 0.3 mousemove {2} {3} sleep 0.3 mouseup 1", x, y, x - 200, y - 150));
                Ui.Pump(1000);
                // The notice must move by exactly the pointer's offset of -200, -150.
                Assert.Equal(new Point(start.X - 200, start.Y - 150), shown.Location);
                Assert.True(shown.Visible);
                Assert.Contains(shown, Res.Notifications);
            });
        }
    }
}
