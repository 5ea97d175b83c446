/*
 * Defines a toast that shows a normal or error message with an image, anchored to a given control,
 * and can be hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static CloudClipApplication.Tools.Toast;

namespace CloudClipApplication.Tools
{
    public interface ToastControl
    {
        void Show(Control control, string text, Image image, ToastAnchor toastAnchor);
        
        void ShowError(Control control, String text, Image image, ToastAnchor toastAnchor);

        void Hide();
		
		/// <summary>
		/// These two members share the signatures of the WinForms Control members with the same
		/// names, so a Control subclass can satisfy them without extra code.
		/// </summary>
		IAsyncResult BeginInvoke(Delegate method);
		
		bool IsDisposed { get; }
    }
}
