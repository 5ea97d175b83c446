/*
 * Defines a borderless form at 30% opacity that stays out of the taskbar and must be positioned by
 * its caller, since StartPosition is Manual.
 */
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm
{
	public class TranslucentForm : System.Windows.Forms.Form
	{
		public TranslucentForm()
		{
			InitializeComponent();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "TranslucentForm";
			this.Opacity = 0.3D;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "TranslucentForm";
			this.ResumeLayout(false);
		}
	}
}
