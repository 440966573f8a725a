using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zAngA.Tests
{
    /// <summary>
    /// Runs each test on one UI thread, where the program is started once as Program.Main starts
    /// it, from the output folder that holds the shipped Settings.bin.
    /// </summary>
    static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        internal static readonly string Folder = Path.GetDirectoryName(typeof(Ui).Assembly.Location);

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        internal static void Run(Action test)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try
                    {
                        Start();
                        test();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        // Off every window first: Mono hands pointer events over a closed notice's
                        // dead twin (NOTES) to the disposed notice, whose exception spoils the tests
                        // that follow.
                        Xdotool("mousemove 640 100");
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Program.f_Main).ToList())
                            form.Close();
                        Res.Notifications.Clear();
                        Res.Results.Clear();
                        Res.ZangaSettings = Res.LoadSettings();
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static void Start()
        {
            if (Program.f_Main != null)
                return;
            Environment.CurrentDirectory = Folder;
            Program.f_Main = new frmMain();
            Program.f_Main.Show();
            Pump(500);
        }

        internal static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        internal static T WaitFor<T>(Func<T> probe) where T : class
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < 10)
            {
                T found = probe();
                if (found != null)
                    return found;
                Pump(20);
            }
            throw new TimeoutException("Nothing came.");
        }

        internal static frmNotification Notification(string term)
        {
            return WaitFor(() => Res.Notifications.FirstOrDefault(n => n.Term == term));
        }

        /// <summary>Drives the X display the way a user does, while the program keeps running.</summary>
        internal static void Xdotool(string arguments)
        {
            Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false });
            while (!xdotool.HasExited)
                Pump(20);
            Pump(200);
        }

        internal static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        /// <summary>Clicks an entry of the tray icon's menu.</summary>
        internal static void Menu(string item)
        {
            ((ToolStripMenuItem)typeof(frmMain).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.f_Main)).PerformClick();
        }

        /// <summary>
        /// Runs the action and returns how many exceptions its handlers let out meanwhile: those
        /// WinForms hands to Application.ThreadException, and the error dialogs the hook stand-in
        /// shows, which it closes.
        /// </summary>
        internal static int Errors(Action action)
        {
            int count = 0;
            ThreadExceptionEventHandler counter = (s, e) => count++;
            Application.ThreadException += counter;
            using (System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 100 })
            {
                watch.Tick += (s, e) =>
                {
                    foreach (ThreadExceptionDialog dialog in Application.OpenForms.OfType<ThreadExceptionDialog>().ToList())
                    {
                        count++;
                        dialog.Close();
                    }
                };
                watch.Start();
                action();
            }
            Application.ThreadException -= counter;
            return count;
        }
    }
}
