/*
 * Describes a clip panel that exposes its position and size, the clip it holds, its factory panel
 * type, and a border-state switch.
 */
using System.Drawing;
using ClipServices;

namespace CloudClipApplication.Clip.LocalItem
{
    public interface IClipPanel
    {
        Point Location { get; set; }
        int Height { get; set; }
        int Width { get; set; }
        IClip getClip();

        ClipPanelFactory.PanelType getPanelType();
        void updateBorderState(bool isNormalState);
    }
}
