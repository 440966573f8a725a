using System;
using System.Windows.Forms;

namespace zAngA
{
    static class Program
    {
        /// <summary>
        /// The form instance is exposed so worker threads can reach its tray icon.
        /// </summary>
        internal static frmMain f_Main;
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            f_Main = new frmMain();
            
            Application.Run(f_Main);
            // A start that ends before Run (no Settings.bin) never closes the form: its tray icon goes with it here.
            f_Main.Dispose();
        }
    }
}
