// Stand-in for the global keyboard and mouse hooks (GAPI.HookManager), which Windows gives and X11
// lacks: while a handler is attached, a timer on the UI thread polls the pointer (Control.MousePosition
// is global under Mono) and the keyboard (XQueryKeymap on a display connection of its own) and raises
// the events for the whole display, with Windows' virtual-key codes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GAPI
{
    public static class HookManager
    {
        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")]
        private static extern int XQueryKeymap(IntPtr display, byte[] keys);
        [DllImport("libX11.so.6")]
        private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

        private static KeyEventHandler keyDown, keyUp;
        private static MouseEventHandler mouseMove;
        private static Timer timer;
        private static IntPtr display;
        private static Point lastPosition;
        private static byte[] lastKeys = new byte[32];
        // X key code to virtual-key code.
        private static readonly Dictionary<int, Keys> keyCodes = new Dictionary<int, Keys>();

        public static event KeyEventHandler KeyDown { add { keyDown += value; Changed(); } remove { keyDown -= value; Changed(); } }
        public static event KeyEventHandler KeyUp { add { keyUp += value; Changed(); } remove { keyUp -= value; Changed(); } }
        public static event MouseEventHandler MouseMove { add { mouseMove += value; Changed(); } remove { mouseMove -= value; Changed(); } }

        private static void Changed()
        {
            bool attached = keyDown != null || keyUp != null || mouseMove != null;
            if (attached && timer == null)
            {
                if (display == IntPtr.Zero)
                    OpenDisplay();
                lastPosition = Control.MousePosition;
                timer = new Timer { Interval = 25 };
                timer.Tick += Poll;
                timer.Start();
            }
            else if (!attached && timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private static void OpenDisplay()
        {
            display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
                return;
            Map(0x61, Keys.A, 26);          // XK_a..XK_z
            Map(0x30, Keys.D0, 10);         // XK_0..XK_9
            Map(0xffb0, Keys.NumPad0, 10);  // XK_KP_0..XK_KP_9
            Map(0xffbe, Keys.F1, 12);       // XK_F1..XK_F12
            Map(0xff1b, Keys.Escape, 1);
            Map(0xffe1, Keys.ShiftKey, 1); Map(0xffe2, Keys.ShiftKey, 1);
            Map(0xffe3, Keys.ControlKey, 1); Map(0xffe4, Keys.ControlKey, 1);
            Map(0xffe9, Keys.Menu, 1); Map(0xffea, Keys.Menu, 1);
            XQueryKeymap(display, lastKeys);
        }

        private static void Map(int keysym, Keys key, int count)
        {
            for (int i = 0; i < count; i++)
            {
                int code = XKeysymToKeycode(display, (IntPtr)(keysym + i));
                if (code != 0)
                    keyCodes[code] = key + i;
            }
        }

        // Windows hands hook events over inside the message loop, where WinForms shows a handler's
        // exception in its dialog (Continue or Quit); Mono's timer ticks are not guarded so, and
        // Mono's own handler ends the program, hence the catch.
        private static void Poll(object sender, EventArgs e)
        {
            try
            {
                Raise();
            }
            catch (Exception ex)
            {
                if (new ThreadExceptionDialog(ex).ShowDialog() == DialogResult.Abort)
                    Application.Exit();
            }
        }

        private static void Raise()
        {
            Point position = Control.MousePosition;
            if (position != lastPosition)
            {
                lastPosition = position;
                if (mouseMove != null)
                    mouseMove(null, new MouseEventArgs(MouseButtons.None, 0, position.X, position.Y, 0));
            }
            if (display == IntPtr.Zero)
                return;
            byte[] keys = new byte[32], before = lastKeys;
            XQueryKeymap(display, keys);
            lastKeys = keys;
            for (int code = 8; code < 256; code++)
            {
                bool down = (keys[code / 8] & (1 << (code % 8))) != 0;
                bool wasDown = (before[code / 8] & (1 << (code % 8))) != 0;
                Keys key;
                if (down == wasDown || !keyCodes.TryGetValue(code, out key))
                    continue;
                KeyEventHandler handler = down ? keyDown : keyUp;
                if (handler != null)
                    handler(null, new KeyEventArgs(key));
            }
        }
    }
}
