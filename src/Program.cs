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
        }
    }
}
