/*
 * Widens MainForm to 438 pixels and adds a bitmap body, an inner panel inset by the 1-pixel
 * padding, and a 5-pixel bottom shadow. The SetChildIndex calls leave Body first, so the shadow
 * and Header dock before Body fills the rest.
 */
using App.Assets;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public class WideForm : MainForm
	{
		private IContainer components;

		private PictureBox shadowPicture;

		public Panel bodyPanel;

		public WideForm()
		{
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
			shadowPicture = new PictureBox();
			bodyPanel = new Panel();
			Body.SuspendLayout();
			((ISupportInitialize)shadowPicture).BeginInit();
			base.SuspendLayout();
			Header.Size = new Size(438, 32);
			Body.BackgroundImage = LocalizedAssets.BitmapResource033();
			Body.BackgroundImageLayout = ImageLayout.Stretch;
			Body.Controls.Add(bodyPanel);
			Body.Padding = new Padding(1);
			Body.Size = new Size(438, 290);
			shadowPicture.BackColor = Color.White;
			shadowPicture.BackgroundImage = LocalizedAssets.BitmapResource025();
			shadowPicture.BackgroundImageLayout = ImageLayout.Stretch;
			shadowPicture.Dock = DockStyle.Bottom;
			shadowPicture.Location = new Point(0, 322);
			shadowPicture.Name = StringTable.TextEntry7();
			shadowPicture.Size = new Size(438, 5);
			shadowPicture.TabIndex = 2;
			shadowPicture.TabStop = false;
			bodyPanel.Dock = DockStyle.Fill;
			bodyPanel.Location = new Point(1, 1);
			bodyPanel.Name = StringTable.TextEntry8();
			bodyPanel.Size = new Size(436, 288);
			bodyPanel.TabIndex = 0;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			base.ClientSize = new Size(438, 327);
			base.Controls.Add(shadowPicture);
			base.Name = StringTable.TextEntry9();
			base.Controls.SetChildIndex(shadowPicture, 0);
			base.Controls.SetChildIndex(Header, 0);
			base.Controls.SetChildIndex(Body, 0);
			Body.ResumeLayout(false);
			((ISupportInitialize)shadowPicture).EndInit();
			base.ResumeLayout(false);
		}
	}
}
