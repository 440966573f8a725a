using System.Windows.Forms;

namespace zAngA
{
    /// <summary>
    /// The program's own label; frmNotification.MouseDownMove knows it by its full name.
    /// </summary>
    public class myLabel : Label
    {
    }
}
