/*
 * Provides a Button that never draws the keyboard focus rectangle, because ShowFocusCues always
 * reports false; the components container created in InitializeComponent is disposed along with
 * the button.
 */
using System.Windows.Forms;
namespace CloudClipApplication.HistoryRecord
{
    public class NoFocusCuesButton : Button
    {
        private System.ComponentModel.IContainer components = null;
        public NoFocusCuesButton()
        {
            InitializeComponent();
        }
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }

}
