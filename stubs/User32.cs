// Managed half of the user32.dll stand-in (user32.c): under Mono the capture of a pressed control (the
// pointer grab and the control that every later pointer event goes to) is Mono's own, and only that
// control's Capture = false lets both go. So the stand-in's ReleaseCapture calls back into this class,
// which A1Panel hands over once, before any notification can be pressed.
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Stubs
{
    internal static class User32
    {
        internal delegate void Callback();

        [DllImport("user32.dll")]
        private static extern void SetReleaseCapture(Callback release);

        // Held here: the native side keeps only a pointer to it.
        private static readonly Callback release = ReleaseCapture;

        internal static void HandOver()
        {
            SetReleaseCapture(release);
        }

        private static void ReleaseCapture()
        {
            foreach (Form form in Application.OpenForms)
                Release(form);
        }

        private static void Release(Control control)
        {
            if (control.Capture)
                control.Capture = false;
            foreach (Control child in control.Controls)
                Release(child);
        }
    }
}
