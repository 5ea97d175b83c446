/*
 * Draws a custom vertical scroll bar whose thumb position maps to a content offset through one
 * ratio. init must run first: it hides the bar when the content fits, and otherwise sizes the
 * thumb to the visible share of the content. Dragging the thumb moves it and raises Scroll, after
 * which a host can read getScrollY. setScrollY works the other way, placing the thumb when the
 * content is scrolled from elsewhere.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace CloudClipApplication.HistoryRecord
{
	public class HistoryRecordScrollBar : UserControl
	{
		public HistoryRecordScrollBar()
		{
			this.InitializeComponent();
			base.SetStyle(ControlStyles.ResizeRedraw, true);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.DoubleBuffer, true);
		}

		public new event EventHandler Scroll;

		public void init(int scrollHeight, int contentHeight)
		{
			if (scrollHeight >= contentHeight)
			{
				base.Visible = false;
				return;
			}
			base.Visible = true;
			this.scrollHeight = scrollHeight;
			this.contentHeight = contentHeight;
			// This is the content-to-viewport ratio. A scrollHeight of 400 and a contentHeight of
			// 1200 give 3, so on a 385-pixel bar the thumb is 128 pixels tall.
			this.times = (float)this.contentHeight / (float)this.scrollHeight;
			this.scrollThumb.Height = (int)((float)base.Height / this.times);
			this.scrollThumb.Location = new Point(this.scrollThumb.Location.X, 0);
		}

		public int getScrollY()
		{
			// Reverses the ratio: with a ratio of 3, a thumb at Y 50 gives a content offset of
			// 150.
			int num = (int)((float)this.scrollThumb.Location.Y * this.times);
			return num;
		}

		public void setScrollY(int scrollY)
		{
			// Skipped while the bar is hidden or before init has set a ratio, which would
			// otherwise still be zero.
			if (this.Visible && this.contentHeight != 0)
			{
				int num = (int)((float)scrollY / this.times);
				this.scrollThumb.Location = new Point(this.scrollThumb.Location.X, num);
			}
		}

		private void scrollMiddle_MouseDown(object sender, MouseEventArgs e)
		{
			this.isScrolling = true;
			// Screen coordinates are used because the thumb moves under the pointer, so positions
			// relative to the thumb would drift.
			this.touchingY = Cursor.Position.Y;
		}

		private void scrollMiddle_MouseUp(object sender, MouseEventArgs e)
		{
			this.isScrolling = false;
		}

		private void scrollMiddle_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.isScrolling)
			{
				int offset = Cursor.Position.Y - this.touchingY;
				int newY = this.scrollThumb.Location.Y + offset;
				// The thumb is clamped so it stays between the top and bottom of the bar.
				newY = Math.Max(0, newY);
				newY = Math.Min(newY, base.Height - this.scrollThumb.Height);
				if (Math.Abs(newY - this.scrollThumb.Location.Y) >= 1)
				{
					this.scrollThumb.Location = new Point(this.scrollThumb.Location.X, newY);
					EventHandler handler = this.Scroll;
					if (handler != null)
					{
						handler(this, e);
					}
					// The anchor is reset only after the thumb moves. While the thumb is clamped
					// at an end, the offset keeps growing from the old anchor.
					this.touchingY = Cursor.Position.Y;
				}
			}
		}

		private void scrollThumb_MouseEnter(object sender, EventArgs e)
		{
			// The track is shown only while the pointer is over the thumb.
			this.scrollBackground.Visible = true;
			this.scrollThumb.BackColor = Color.FromArgb(88, 88, 88);
		}

		private void scrollThumb_MouseLeave(object sender, EventArgs e)
		{
			this.scrollBackground.Visible = false;
			this.scrollThumb.BackColor = Color.FromArgb(171, 172, 173);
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
			this.scrollBackground = new PictureBox();
			this.scrollThumb = new Panel();
			((ISupportInitialize)this.scrollBackground).BeginInit();
			base.SuspendLayout();
			this.scrollBackground.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
			this.scrollBackground.BackColor = Color.FromArgb(206, 210, 213);
			this.scrollBackground.Location = new Point(9, 0);
			this.scrollBackground.Name = "scrollBackground";
			this.scrollBackground.Padding = new Padding(7, 0, 7, 0);
			this.scrollBackground.Size = new Size(2, 385);
			this.scrollBackground.SizeMode = PictureBoxSizeMode.StretchImage;
			this.scrollBackground.TabIndex = 2;
			this.scrollBackground.TabStop = false;
			this.scrollBackground.Visible = false;
			this.scrollThumb.Anchor = AnchorStyles.None;
			this.scrollThumb.BackColor = Color.FromArgb(171, 172, 173);
			this.scrollThumb.Location = new Point(8, 28);
			this.scrollThumb.Name = "scrollThumb";
			this.scrollThumb.Size = new Size(4, 100);
			this.scrollThumb.TabIndex = 1;
			this.scrollThumb.MouseDown += new MouseEventHandler(this.scrollMiddle_MouseDown);
			this.scrollThumb.MouseEnter += new EventHandler(this.scrollThumb_MouseEnter);
			this.scrollThumb.MouseLeave += new EventHandler(this.scrollThumb_MouseLeave);
			this.scrollThumb.MouseMove += new MouseEventHandler(this.scrollMiddle_MouseMove);
			this.scrollThumb.MouseUp += new MouseEventHandler(this.scrollMiddle_MouseUp);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Transparent;
			base.Controls.Add(this.scrollThumb);
			base.Controls.Add(this.scrollBackground);
			base.Name = TAG;
			base.Size = new Size(17, 385);
			((ISupportInitialize)this.scrollBackground).EndInit();
			base.ResumeLayout(false);
		}

		private const string TAG = "HistoryRecordScrollBar";

		private int scrollHeight;

		private int contentHeight;

		private bool isScrolling;

		private int touchingY;

		private float times;

		private IContainer components;

		private PictureBox scrollBackground;

		private Panel scrollThumb;
	}
}
