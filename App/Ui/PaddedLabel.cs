/*
 * Draws label text centered in both directions inside the client area shrunk by Padding, replacing
 * the base label painting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public class PaddedLabel : StyledLabel
	{
		private IContainer components;

		public PaddedLabel()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// For example, a Rectangle of (0,0,100,40) with padding 5 left and right and 2 top and
		/// bottom becomes (5,2,90,36). Padding larger than the size gives a negative width or
		/// height.
		/// </summary>
		public static Rectangle InsetRectangle(Rectangle rectangle, Padding padding)
		{
			rectangle.X += padding.Left;
			rectangle.Y += padding.Top;
			rectangle.Width = rectangle.Width - padding.Horizontal;
			rectangle.Height = rectangle.Height - padding.Vertical;
			return rectangle;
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
		/// base.OnPaint is not called, so TextAlign and the base text drawing have no effect; only
		/// this centered TextRenderer output appears.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Color foreColor = this.ForeColor;
			Rectangle rectangle = PaddedLabel.InsetRectangle(base.ClientRectangle, this.Padding);
			TextFormatFlags textFormatFlag = TextFormatFlags.Default;
			TextFormatFlags horizontalCenter = textFormatFlag | TextFormatFlags.HorizontalCenter;
			horizontalCenter |= TextFormatFlags.VerticalCenter;
			TextRenderer.DrawText(e.Graphics, this.Text, this.Font, rectangle, foreColor, horizontalCenter);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
		}
	}
}
