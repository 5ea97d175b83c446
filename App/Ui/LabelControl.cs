/*
 * Wraps a label docked to fill a transparent control with a stretched background bitmap. Text and
 * alignment pass straight through to the label, and click handlers attach to the label because it
 * covers the whole surface.
 */
using App.Assets;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public class LabelControl : UserControl
	{
		private IContainer components;

		private StyledLabel label;

		public LabelControl()
		{
			this.InitializeComponent();
		}

		public ContentAlignment GetTextAlign()
		{
			return label.TextAlign;
		}

		public void SetTextAlign(ContentAlignment alignment)
		{
			label.TextAlign = alignment;
		}

		public override string Text
		{
			get
			{
				return label.Text;
			}
			set
			{
				label.Text = value;
			}
		}

		public void AddClickListener(MouseEventHandler handler)
		{
			label.MouseClick += handler;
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
			label = new StyledLabel();
			base.SuspendLayout();
			label.Dock = DockStyle.Fill;
			label.Font = new Font(StringTable.TextEntry12(), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			label.ForeColor = Color.FromArgb(51, 51, 51);
			label.Location = new Point(0, 0);
			label.Name = StringTable.TextEntry13();
			label.Size = new Size(150, 150);
			label.TabIndex = 0;
			label.Text = StringTable.TextEntry13();
			label.TextAlign = ContentAlignment.MiddleCenter;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = Color.Transparent;
			base.BackgroundImage = LocalizedAssets.BitmapResource093();
			base.BackgroundImageLayout = ImageLayout.Stretch;
			base.Controls.Add(label);
			base.DoubleBuffered = true;
			base.Name = StringTable.TextEntry15();
			base.ResumeLayout(false);
		}
	}
}
