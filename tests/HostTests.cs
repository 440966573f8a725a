/*
 * Tests the upper-left corner lookup and the hot keys with real input through xdotool. A selection
 * is made either in a form of this process or in a separate gxmessage window. The pointer is then
 * pushed into screen point 0,0, and the test checks what shows up in Res.Notifications and
 * Res.Results and that the clipboard is left alone.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace zAngA.Tests
{
    public class HostTests
    {
        // Selects the text in another window, gives that window the focus and pushes the pointer
        // into the top-left corner.
        private static void SelectAndPushIntoCorner(string text)
        {
            Form editor = new Form { Text = "editor" };
            TextBox box = new TextBox { Text = text, Width = 250 };
            editor.Controls.Add(box);
            editor.Show();
            Ui.Pump(300);
            box.Focus();
            box.SelectAll();
            // The editor is brought to the front so that its selection is the one in the focused
            // window.
            Res.BringWindowToFront(editor.Handle);
            // Moving away first makes the pointer arrive at 0,0 from elsewhere, even if it already
            // stood there.
            Ui.Xdotool("mousemove 300 300");
            Ui.Xdotool("mousemove 0 0");
        }

        // The same with the text in the entry of another program (gxmessage selects it on focus).
        private static Process SelectInAnotherProgramAndPushIntoCorner(string text)
        {
            // The text is put unquoted into the argument string, so it must be a single word
            // without spaces.
            Process other = Process.Start(new ProcessStartInfo("gxmessage", "-title selection -entrytext " + text + " text") { UseShellExecute = false });
            // --sync waits until a window titled exactly "selection" exists, then focuses it.
            Ui.Xdotool("search --sync --name ^selection$ windowfocus");
            Ui.Pump(300);
            Ui.Xdotool("mousemove 300 300");
            Ui.Xdotool("mousemove 0 0");
            return other;
        }

        [Fact]
        public void CornerLooksUpTheSelectionAndRefusesLongOnes()
        {
            Ui.Run(() =>
            {
                // The clipboard is seeded so the test can show that a lookup leaves it untouched.
                Clipboard.SetText("kept");
                SelectAndPushIntoCorner("good morning");
                Assert.Contains("French: bon matin", Ui.Notification("good morning").NotificationText);
                Assert.Equal("kept", Clipboard.GetText());

                // A selection of 141 characters is expected to be refused, not looked up.
                Process other = SelectInAnotherProgramAndPushIntoCorner(new string('a', 141));
                try
                {
                    // WaitFor polls for up to 10 s, since the selection comes from another
                    // process.
                    frmNotification refused = Ui.WaitFor(() => Res.Notifications.FirstOrDefault(n => n.NotificationText.StartsWith("Selection is too big!")));
                    Assert.Contains("You selected 141 characters", refused.NotificationText);
                    Assert.Equal("kept", Clipboard.GetText());
                    // The extra half second lets any lookup that did start show up in Res.Results
                    // before it is checked.
                    Ui.Pump(500);
                    Assert.Empty(Res.Results);
                    Assert.DoesNotContain(Res.Notifications, n => n.Term == new string('a', 141));
                }
                finally
                {
                    // gxmessage stays open until killed, so it is ended even when an assertion
                    // fails.
                    other.Kill();
                }
            });
        }

        [Fact]
        public void CornerTurnedOnAgainThenOffLooksNothingUp()
        {
            Ui.Run(() =>
            {
                try
                {
                    Ui.Menu("upperLeftCornerIsONToolStripMenuItem");
                    // Turning the corner on while it is already on and then off checks that the
                    // last choice holds.
                    Ui.Menu("upperLeftCornerOFFToolStripMenuItem");
                    SelectAndPushIntoCorner("good morning");
                    // A full second gives any lookup the time to appear before both lists are
                    // checked.
                    Ui.Pump(1000);
                    Assert.Empty(Res.Results);
                    Assert.Empty(Res.Notifications);
                }
                finally
                {
                    // Ui.Run's cleanup does not touch this menu, so the corner is turned back on
                    // here for later tests.
                    Ui.Menu("upperLeftCornerIsONToolStripMenuItem");
                }
            });
        }

        [Fact]
        public void HotKeysActOnTheNewestNotificationWhileTheyAreOn()
        {
            Ui.Run(() =>
            {
                Res.Notify("zAngA!", "older", 120, frmNotification.IconToDisplay.Information, true, null, "older");
                // Shown second, so "newer" is the newest notice.
                Res.Notify("zAngA!", "newer", 120, frmNotification.IconToDisplay.Information, true, null, "newer");
                Ui.Pump(300);
                // A digit or W on a notice without links opens nothing and fails nowhere.
                Assert.Equal(0, Ui.Errors(() =>
                {
                    Ui.Xdotool("keydown 1");
                    Ui.Xdotool("keyup 1");
                    Ui.Xdotool("keydown w");
                    Ui.Xdotool("keyup w");
                }));
                // Escape is expected to close only the newest notice, leaving "older".
                Ui.Xdotool("keydown Escape");
                Ui.Xdotool("keyup Escape");
                Assert.Equal(new[] { "older" }, Res.Notifications.Select(n => n.Term));

                // Ui.Run reloads the settings afterwards; with special keys off, Escape must close
                // nothing.
                Res.ZangaSettings.UseSpecialKeys = false;
                Ui.Xdotool("keydown Escape");
                Ui.Xdotool("keyup Escape");
                Assert.Equal(new[] { "older" }, Res.Notifications.Select(n => n.Term));
            });
        }
    }
}
