/*
 * A borderless form that shows four pages one at a time: a host panel displays the current page,
 * and a row of four dot picture boxes picks which page that is. ReloadPages fills the page array
 * from the UI culture and a page-set number, then calls ShowPage to redraw. ShowPage swaps the dot
 * images and either sets an image as the host's background or puts a user control inside the host.
 * Clicking a dot shows the page whose index equals that dot's position in the table layout, so
 * dots and pages must stay in the same order.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Drawing;
using App.Assets;

namespace App.Ui
{
	public class ImageViewerForm : Form
	{
		/// <summary>
		/// Holds Image or UserControl entries, indexed in step with the dots; ShowPage ignores an
		/// entry of any other type.
		/// </summary>
		private object[] pages;
		private ContentPanel contentPanel;
		private System.ComponentModel.IContainer components;
		private Panel pageHost;
		private TableLayoutPanel tableLayoutPanel1;
		private PictureBox firstDot;
		private PictureBox secondDot;
		private PictureBox thirdDot;
		private PictureBox fourthDot;
		/// <summary>
		/// -1 means no dot is highlighted yet, so ShowPage has no previous dot to reset.
		/// </summary>
		private int currentIndex = -1;
		public ImageViewerForm()
		{
			InitializeComponent();
			// currentIndex is still -1 here, so ReloadPages shows nothing; ShowPage(0) below
			// displays the first page.
			ReloadPages(0);
			firstDot.MouseClick += new MouseEventHandler(this.OnDotClick);
			secondDot.MouseClick += new MouseEventHandler(this.OnDotClick);
			thirdDot.MouseClick += new MouseEventHandler(this.OnDotClick);
			fourthDot.MouseClick += new MouseEventHandler(this.OnDotClick);
			ShowPage(0);		
		}
		/// <summary>
		/// Picks one of two page lists by culture; only set 0 differs between them. A pageSet
		/// outside 0–2 leaves pages unchanged. The closing ShowPage call redraws the current index
		/// from the new list.
		/// </summary>
		public void ReloadPages(int pageSet)
		{
			string text = Thread.CurrentThread.CurrentUICulture.Name;
			if (text.Equals(StringTable.TextEntry196()))
			{
				if (pageSet == 0)
				{
					// GetContentPanel returns one cached panel, so repeated reloads reuse the same
					// control.
					this.pages = new object[]
					{
					this.GetContentPanel(),
					LocalizedAssets.BitmapResource053(),
					LocalizedAssets.BitmapResource055(),
					LocalizedAssets.BitmapResource057()
					};
				}
				else if (pageSet == 1)
				{
					this.pages = new object[]
					{
					LocalizedAssets.BitmapResource049(),
					LocalizedAssets.BitmapResource049(),
					LocalizedAssets.BitmapResource049(),
					LocalizedAssets.BitmapResource049()
					};
				}
				else if (pageSet == 2)
				{
					this.pages = new object[]
					{
					LocalizedAssets.BitmapResource051(),
					LocalizedAssets.BitmapResource051(),
					LocalizedAssets.BitmapResource051(),
					LocalizedAssets.BitmapResource051()
					};
				}
			}
			else if (pageSet == 0)
			{
				this.pages = new object[]
				{
					this.GetContentPanel(),
					LocalizedAssets.BitmapResource054(),
					LocalizedAssets.BitmapResource056(),
					LocalizedAssets.BitmapResource058()
				};
			}
			else if (pageSet == 1)
			{
				this.pages = new object[]
				{
					LocalizedAssets.BitmapResource049(),
					LocalizedAssets.BitmapResource049(),
					LocalizedAssets.BitmapResource049(),
					LocalizedAssets.BitmapResource049()
				};
			}
			else if (pageSet == 2)
			{
				this.pages = new object[]
				{
					LocalizedAssets.BitmapResource051(),
					LocalizedAssets.BitmapResource051(),
					LocalizedAssets.BitmapResource051(),
					LocalizedAssets.BitmapResource051()
				};
			}
			this.ShowPage(this.currentIndex);
		}
		private void OnDotClick(object sender, MouseEventArgs e)
		{
			PictureBox pictureBox = (PictureBox)sender;
			// The dots were added in order 0 to 3, so a dot's child index is also its page index.
			int childIndex = this.tableLayoutPanel1.Controls.GetChildIndex(pictureBox);
			this.ShowPage(childIndex);
		}
		private void ShowPage(int index)
		{
			// Restores the previously selected dot to the unselected image before marking the new
			// one.
			if (this.currentIndex >= 0)
			{
				PictureBox pictureBox = (PictureBox)this.tableLayoutPanel1.Controls[this.currentIndex];
				pictureBox.Image = LocalizedAssets.BitmapResource046();
			}
			if (index >= 0)
			{
				this.currentIndex = index;
				PictureBox pictureBox = (PictureBox)this.tableLayoutPanel1.Controls[index];
				pictureBox.Image = LocalizedAssets.BitmapResource047();
				// index must be 0 to 3, the length of every page list.
				object obj = this.pages[index];
				if (obj is Image)
				{
					Image image = (Image)obj;
					this.pageHost.BackgroundImage = image;
					// Removes any hosted control so the background image is visible.
					this.pageHost.Controls.Clear();
				}
				else if (obj is UserControl)
				{
					UserControl userControl = (UserControl)obj;
					this.pageHost.Controls.Clear();
					this.pageHost.Controls.Add(userControl);
					// Cleared so no old image shows around the hosted control.
					this.pageHost.BackgroundImage = null;
				}
			}
		}
		private ContentPanel GetContentPanel()
		{
			// Created on first use and docked to fill the host panel.
			if (this.contentPanel == null)
			{
				this.contentPanel = new ContentPanel();
				this.contentPanel.Dock = DockStyle.Fill;
			}
			return this.contentPanel;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Lays out four auto-sized dots in one row. The form has no border and is left out of the
		/// taskbar. Its TransparencyKey equals its back color, so pixels in that color are drawn
		/// see-through.
		/// </summary>
		private void InitializeComponent()
		{
			this.pageHost = new Panel();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.firstDot = new PictureBox();
			this.secondDot = new PictureBox();
			this.thirdDot = new PictureBox();
			this.fourthDot = new PictureBox();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.firstDot).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.secondDot).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.thirdDot).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.fourthDot).BeginInit();
			this.SuspendLayout();
			this.pageHost.BackColor = Color.Transparent;
			this.pageHost.BackgroundImage = LocalizedAssets.BitmapResource055();
			this.pageHost.BackgroundImageLayout = ImageLayout.Zoom;
			this.pageHost.Location = new Point(12, 12);
			this.pageHost.Name = StringTable.TextEntry204();
			this.pageHost.Size = new Size(465, 239);
			this.pageHost.TabIndex = 0;
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.BackColor = Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.firstDot, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.secondDot, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.thirdDot, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.fourthDot, 3, 0);
			this.tableLayoutPanel1.Location = new Point(199, 242);
			this.tableLayoutPanel1.Name = StringTable.TextEntry70();
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.Size = new Size(102, 19);
			this.tableLayoutPanel1.TabIndex = 1;
			this.firstDot.Image = LocalizedAssets.BitmapResource046();
			this.firstDot.Location = new Point(3, 3);
			this.firstDot.Margin = new Padding(3, 3, 13, 3);
			this.firstDot.Name = StringTable.TextEntry205();
			this.firstDot.Size = new Size(12, 12);
			this.firstDot.SizeMode = PictureBoxSizeMode.AutoSize;
			this.firstDot.TabIndex = 0;
			this.firstDot.TabStop = false;
			this.secondDot.Image = LocalizedAssets.BitmapResource046();
			this.secondDot.Location = new Point(31, 3);
			this.secondDot.Margin = new Padding(3, 3, 13, 3);
			this.secondDot.Name = StringTable.TextEntry206();
			this.secondDot.Size = new Size(12, 12);
			this.secondDot.SizeMode = PictureBoxSizeMode.AutoSize;
			this.secondDot.TabIndex = 1;
			this.secondDot.TabStop = false;
			this.thirdDot.Image = LocalizedAssets.BitmapResource046();
			this.thirdDot.Location = new Point(59, 3);
			this.thirdDot.Margin = new Padding(3, 3, 13, 3);
			this.thirdDot.Name = StringTable.TextEntry207();
			this.thirdDot.Size = new Size(12, 12);
			this.thirdDot.SizeMode = PictureBoxSizeMode.AutoSize;
			this.thirdDot.TabIndex = 2;
			this.thirdDot.TabStop = false;
			this.fourthDot.Image = LocalizedAssets.BitmapResource046();
			this.fourthDot.Location = new Point(87, 3);
			this.fourthDot.Name = StringTable.TextEntry208();
			this.fourthDot.Size = new Size(12, 12);
			this.fourthDot.SizeMode = PictureBoxSizeMode.AutoSize;
			this.fourthDot.TabIndex = 3;
			this.fourthDot.TabStop = false;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			this.BackgroundImage = LocalizedAssets.BitmapResource059();
			this.BackgroundImageLayout = ImageLayout.Zoom;
			base.ClientSize = new Size(514, 290);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.pageHost);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.None;
			Name = StringTable.TextEntry209();
			base.ShowInTaskbar = false;
			base.TransparencyKey = SystemColors.Control;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.firstDot).EndInit();
			((System.ComponentModel.ISupportInitialize)this.secondDot).EndInit();
			((System.ComponentModel.ISupportInitialize)this.thirdDot).EndInit();
			((System.ComponentModel.ISupportInitialize)this.fourthDot).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
