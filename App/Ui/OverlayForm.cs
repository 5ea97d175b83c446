/*
 * A borderless form at 30 percent opacity with a 284 by 262 client area. It is kept off the
 * taskbar and placed manually, so whoever shows it must set its position.
 */
namespace App.Ui
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class OverlayForm : Form
    {
        private IContainer components;

	public OverlayForm():base(){
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            ClientSize = new Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = global::StringTable.TextEntry73();
            this.Opacity = 0.3;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = global::StringTable.TextEntry73();
            this.ResumeLayout(false);
        }
	
    }
}
