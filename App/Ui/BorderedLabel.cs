/*
 * Draws a label with a 2-pixel rectangle in BorderColor, blue by default, painted on top of the
 * normal label output; changing the color invalidates the label so it repaints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	internal class BorderedLabel : StyledLabel
	{
		private Color borderColor;

		[Browsable(true)]
		public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				this.borderColor = value;
				base.Invalidate();
			}
		}

		public BorderedLabel()
		{
			this.borderColor = Color.Blue;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Brush solidBrush = new SolidBrush(this.borderColor);
			Pen pen = new Pen(solidBrush, 2f);
			e.Graphics.DrawRectangle(pen, base.ClientRectangle);
		}
	}
}
