/*
 * A section header made of a label above a one-pixel divider line.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm.Setting
{
    public partial class SettingTitle : UserControl
    {
        public SettingTitle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text is forwarded to the inner label, so both the designer and code set the visible
        /// title, and the control repaints after each change.
        /// </summary>
        [
        Bindable(true), 
        Browsable(true), 
        EditorBrowsable(EditorBrowsableState.Always), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public override string Text
        {
            get { return this.lblTitle.Text; }
            set
            {
                this.lblTitle.Text = value;
                this.Invalidate();
            }
        }
    }
}
