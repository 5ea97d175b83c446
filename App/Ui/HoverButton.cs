/*
 * Builds a button out of a label that fills the whole control. All mouse events come from the
 * label and drive three flags, and UpdateBackground turns those flags into one of three background
 * images. Click behavior is either raw MouseClick handlers or a single stored callback.
 */
using App.Assets;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public class HoverButton : UserControl
	{
		private Bitmap[] stateImages;

		private bool isSelected;

		private bool isHovering;

		private bool isPressed;

		private Callbacks.VoidCallback clickAction;

		private System.ComponentModel.IContainer components;

		private StyledLabel label;

		[Localizable(true)]
		[Browsable(true)]
		[Category("Alignment")]
		public override string Text
		{
			get
			{
				return this.label.Text;
			}
			set
			{
				this.label.Text = value;
			}
		}

		public HoverButton()
		{
			this.InitializeComponent();
			// The docked label covers the whole surface, so hover and press tracking must listen
			// on it and not on the control itself.
			this.label.MouseDown += new MouseEventHandler(this.OnLabelMouseDown);
			this.label.MouseEnter += new EventHandler(this.OnLabelMouseEnter);
			this.label.MouseLeave += new EventHandler(this.OnLabelMouseLeave);
			this.label.MouseUp += new MouseEventHandler(this.OnLabelMouseUp);
		}

		/// <summary>
		/// Each call creates a new ToolTip bound to the label.
		/// </summary>
		public void SetTooltip(string text)
		{
			ToolTip toolTip = new ToolTip();
			toolTip.AutoPopDelay = 5000;
			toolTip.ReshowDelay = 500;
			toolTip.ShowAlways = true;
			toolTip.SetToolTip(this.label, text);
		}

		/// <summary>
		/// The array needs at least three images, because UpdateBackground reads index 2; index 0
		/// is shown at once. A null array throws here.
		/// </summary>
		public void SetStateImages(Bitmap[] images)
		{
			this.stateImages = images;
			this.BackgroundImage = images[0];
		}

		public ContentAlignment GetTextAlign()
		{
			return this.label.TextAlign;
		}

		public void SetTextAlign(ContentAlignment alignment)
		{
			this.label.TextAlign = alignment;
		}

		public void AddClickListener(MouseEventHandler handler)
		{
			this.label.MouseClick += handler;
		}

		public void SetClickAction(Callbacks.VoidCallback action)
		{
			this.clickAction = action;
			this.label.MouseClick += new MouseEventHandler(this.OnLabelClick);
		}

		private void OnLabelClick(object sender, MouseEventArgs e)
		{
			this.clickAction.Invoke();
		}

		private void OnLabelMouseLeave(object sender, EventArgs e)
		{
			// Leaving also clears the pressed flag, so dragging out while the button is held shows
			// the normal or hover image again.
			this.isHovering = false;
			this.isPressed = false;
			this.UpdateBackground();
		}

		private void OnLabelMouseEnter(object sender, EventArgs e)
		{
			this.isHovering = true;
			this.UpdateBackground();
		}

		private void OnLabelMouseDown(object sender, MouseEventArgs e)
		{
			this.isPressed = true;
			this.UpdateBackground();
		}

		private void OnLabelMouseUp(object sender, MouseEventArgs e)
		{
			this.isPressed = false;
			this.UpdateBackground();
		}

		/// <summary>
		/// Pressed or selected has priority over hover, and hover over normal. For example, with
		/// the mouse held down over the label, index 2 is shown. With no images set, the default
		/// background stays.
		/// </summary>
		private void UpdateBackground()
		{
			if (this.stateImages == null)
			{
				return;
			}
			if (this.isSelected || this.isPressed)
			{
				this.BackgroundImage = this.stateImages[2];
				return;
			}
			if (this.isHovering)
			{
				this.BackgroundImage = this.stateImages[1];
				return;
			}
			this.BackgroundImage = this.stateImages[0];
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
			this.label = new StyledLabel();
			this.SuspendLayout();
			this.label.Dock = DockStyle.Fill;
			this.label.Font = new Font(StringTable.TextEntry12(), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label.ForeColor = Color.FromArgb(51, 51, 51);
			this.label.Location = new Point(0, 0);
			this.label.Name = StringTable.TextEntry13();
			this.label.Size = new Size(150, 150);
			this.label.TabIndex = 0;
			this.label.TextAlign = ContentAlignment.MiddleCenter;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = Color.Transparent;
			base.BackgroundImage = LocalizedAssets.BitmapResource093();
			base.BackgroundImageLayout = ImageLayout.Stretch;
			this.Controls.Add(this.label);
			this.DoubleBuffered = true;
			this.Name = StringTable.TextEntry14();
			base.ResumeLayout(false);
		}
	}
}
