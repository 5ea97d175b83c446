/*
 * Clips the control to a shape with a square top and rounded bottom corners, rebuilt on every
 * resize, and draws a 2-pixel black line along the top edge with the shared MainForm.BorderPen.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Ui
{
	public class RoundedPanel : UserControl
	{
		private System.ComponentModel.IContainer components;

		public RoundedPanel()
		{
			this.InitializeComponent();
		}

		public void ApplyRoundedRegion()
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);
			graphicsPath = this.CreateBottomRoundedPath(rectangle);
			this.Region = new System.Drawing.Region(graphicsPath);
		}

		/// <summary>
		/// Path runs along the top, down the right side, around the bottom-right arc, then the
		/// bottom-left arc, and CloseFigure closes it back to the top-left. Each arc sits in a
		/// 10×10 box, so the corner radius is 5.
		/// </summary>
		private GraphicsPath CreateBottomRoundedPath(Rectangle bounds)
		{
			int radius = 10;
			Rectangle location = new Rectangle(bounds.Location, new Size(radius, radius));
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddLine(new Point(bounds.Left, bounds.Top), new Point(bounds.Right, bounds.Top));
			graphicsPath.AddLine(new Point(bounds.Right, bounds.Top), new Point(bounds.Right, bounds.Bottom - radius));
			// For a 150×28 panel, the bottom arc boxes start at (140,18) and then at (0,18).
			location.X = bounds.Right - radius;
			location.Y = bounds.Bottom - radius;
			graphicsPath.AddArc(location, 0f, 90f);
			location.X = bounds.Left;
			graphicsPath.AddArc(location, 90f, 90f);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		/// <summary>
		/// The old region is cleared before the new one is built for the new Width and Height, so
		/// the clip follows the size.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			this.Region = null;
			this.ApplyRoundedRegion();
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The 2-pixel pen is centered on y=0, so only its lower half falls inside the control.
			e.Graphics.DrawLine(MainForm.BorderPen, new Point(0, 0), new Point(this.Width, 0));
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
			this.Name = StringTable.TextEntry17();
			this.Size = new Size(150, 28);
			this.ResumeLayout(false);
		}
	}
}
