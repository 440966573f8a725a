// Replacement for the vbAccelerator tray icon (SysTray) and window enumeration (EnumWindows)
// libraries, which are not to be had here; built on WinForms' NotifyIcon and the open forms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace vbAccelerator.Components.Shell
{
    public enum NotifyIconBalloonIconFlags
    {
        NIIF_INFO = 1
    }

    /// <summary>
    /// A tray icon with balloons that shows its owner's icon. Any thread may use it: the work is
    /// done on the owner's UI thread (Mono hangs when a NotifyIcon is changed from another one).
    /// </summary>
    public class SysTray : IDisposable
    {
        private readonly Form owner;
        private readonly NotifyIcon icon = new NotifyIcon();

        public SysTray(Form owner)
        {
            this.owner = owner;
            this.icon.Icon = owner.Icon;
        }

        public string ToolTipText
        {
            get { return this.icon.Text; }
            set { this.icon.Text = value; }
        }

        public bool ShowInSysTray
        {
            get { return this.icon.Visible; }
            set { this.OnOwnerThread(() => this.icon.Visible = value); }
        }

        public void ShowBalloonTip(string text, NotifyIconBalloonIconFlags iconFlags, string title, int timeoutMs)
        {
            this.OnOwnerThread(() => this.icon.ShowBalloonTip(timeoutMs, title, text, (ToolTipIcon)iconFlags));
        }

        public void Dispose()
        {
            this.icon.Dispose();
        }

        private void OnOwnerThread(Action action)
        {
            if (this.owner.IsHandleCreated && this.owner.InvokeRequired)
                this.owner.BeginInvoke(action);
            else
                action();
        }
    }
}

namespace vbAccelerator.Components.Win32
{
    public class EnumWindowsItem
    {
        public IntPtr Handle { get; internal set; }
    }

    /// <summary>
    /// The top-level windows, topmost first: here this program's open forms, newest first.
    /// </summary>
    public class EnumWindows
    {
        public List<EnumWindowsItem> Items { get; private set; } = new List<EnumWindowsItem>();

        public void GetWindows()
        {
            this.Items = Application.OpenForms.Cast<Form>().Reverse().Select(f => new EnumWindowsItem { Handle = f.Handle }).ToList();
        }
    }
}
