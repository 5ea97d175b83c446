using System;
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm
{
    public partial class TranslucentForm : Form
    {
        /// <summary>
        /// This form is borderless, 30% opaque and kept out of the taskbar. StartPosition is
        /// Manual, so the caller must place it.
        /// </summary>
        public TranslucentForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The main window ends this overlay's modal loop by hiding it. Mono ends the loop on Hide
        /// but leaves the windows the loop disabled disabled; a dialog result ends it as Windows does.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && Modal)
            {
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
