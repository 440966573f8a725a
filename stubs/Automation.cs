// Stand-in for UI Automation (System.Windows.Automation), which Mono lacks: an element is an X
// window, its class name the WM_CLASS that user32's stand-in (user32.c) reads, and its control
// type Pane, since X11 knows no finer types.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace System.Windows.Automation
{
    public class ControlType
    {
        public static readonly ControlType Pane = new ControlType { ProgrammaticName = "ControlType.Pane" };

        public string ProgrammaticName { get; private set; }
    }

    public class AutomationElement
    {
        [DllImport("user32.dll")]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        public struct AutomationElementInformation
        {
            public ControlType ControlType { get; internal set; }
            public string ClassName { get; internal set; }
        }

        private AutomationElement(string className)
        {
            this.Current = new AutomationElementInformation { ControlType = ControlType.Pane, ClassName = className };
        }

        public static AutomationElement RootElement { get; } = new AutomationElement(string.Empty);

        public AutomationElementInformation Current { get; private set; }

        public static AutomationElement FromHandle(IntPtr hwnd)
        {
            StringBuilder name = new StringBuilder(256);
            if (GetClassName(hwnd, name, name.Capacity) == 0)
                throw new ArgumentException("There is no window " + hwnd + ".");
            return new AutomationElement(name.ToString());
        }
    }
}
