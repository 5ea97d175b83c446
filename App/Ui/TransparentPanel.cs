/*
 * Builds a user control with a fully transparent background, ARGB(0,0,0,0); its paint override
 * only calls the base painting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public class TransparentPanel : UserControl
	{
		private IContainer components;

		public TransparentPanel()
		{
			this.InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(0, 0, 0, 0);
			this.Name = StringTable.TextEntry16();
			this.ResumeLayout(false);
		}
	}
}
