// Stand-in for the SDK's drag image helper (the Windows shell's drag-and-drop tip is not available): while files
// are dragged over a control it shows the tip text beside the pointer.
using System.Drawing;
using System.Windows.Forms;

namespace CloudClipSDK
{
    public static class DragEffectTips
    {
        private static ToolTip tip;
        private static Control target;
        private static string text;

        public static void FormDragEnter(Control control, IDataObject data, Point point, DragDropEffects effect, string message, string insert)
        {
            if (tip == null)
            {
                tip = new ToolTip();
            }
            target = control;
            text = message + insert;
            FormDragOver(point, effect);
        }

        public static void FormDragOver(Point point, DragDropEffects effect)
        {
            if (target == null || target.IsDisposed)
            {
                return;
            }
            if (effect == DragDropEffects.None)
            {
                tip.Hide(target);
                return;
            }
            Point local = target.PointToClient(point);
            tip.Show(text, target, local.X + 16, local.Y + 16);
        }

        public static void FormDragDrop(IDataObject data, Point point, DragDropEffects effect)
        {
            FormDragLeave(target);
        }

        public static void FormDragLeave(Control control)
        {
            if (tip != null && control != null && !control.IsDisposed)
            {
                tip.Hide(control);
            }
            target = null;
        }
    }
}
