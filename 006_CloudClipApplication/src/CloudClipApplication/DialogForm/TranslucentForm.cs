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
    }
}
