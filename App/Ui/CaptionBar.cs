/*
 * Builds a 366×29 strip in the system active-caption color, holding a 28×29 logo stretched into
 * place 13 pixels from the left; it only sets up layout.
 */
using App.Assets;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public class CaptionBar : UserControl
	{
		private IContainer components;

		private PictureBox logoPicture;

		public CaptionBar()
		{
			this.InitializeComponent();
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
			this.logoPicture = new PictureBox();
			((ISupportInitialize)this.logoPicture).BeginInit();
			this.SuspendLayout();
			this.logoPicture.Image = LocalizedAssets.BitmapResource126();
			this.logoPicture.Location = new Point(13, 0);
			this.logoPicture.Name = StringTable.TextEntry7();
			this.logoPicture.Size = new Size(28, 29);
			this.logoPicture.SizeMode = PictureBoxSizeMode.StretchImage;
			this.logoPicture.TabIndex = 0;
			this.logoPicture.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = SystemColors.ActiveCaption;
			this.Controls.Add(this.logoPicture);
			this.Name = StringTable.TextEntry11();
			base.Size = new Size(366, 29);
			((ISupportInitialize)this.logoPicture).EndInit();
			base.ResumeLayout(false);
		}
	}
}
