using System.Drawing;
using System.Windows.Forms;

namespace BaseUI
{
    /// <summary>
    /// A form drawn with rounded edges; pen is the shared pen DrawingTool draws them with.
    /// </summary>
    public class RoundForm : Form
    {
        public static Pen pen = new Pen(Brushes.Black, 2f);
    }
}
