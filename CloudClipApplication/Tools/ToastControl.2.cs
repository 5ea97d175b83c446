/*
 * Defines what Toast needs from a toast: show as normal or error, hide, post work to its UI
 * thread, and report whether it is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseUI;
using System.Drawing.Drawing2D;

namespace CloudClipApplication.Tools
{
    public interface ToastControl
    {
        void Show(Control control,
            string text, Image image,
            Toast.ToastAnchor toastAnchor);
        void ShowError(Control control,
            string text, Image image,
            Toast.ToastAnchor toastAnchor);
        void Hide();
        IAsyncResult BeginInvoke(Delegate method);
        bool IsDisposed { get; }
    }
}
