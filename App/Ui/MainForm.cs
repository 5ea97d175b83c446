/*
 * Builds a borderless form with a 32-pixel header docked at the top and a body filling the rest.
 * The static BorderPen is shared with RoundedPanel and ShapeHelper. Body is added before Header,
 * so Header takes the top strip first and Body fills what remains.
 */
using App.Assets;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public class MainForm : Form
	{
		public const int CornerRadius = 10;

		private IContainer components;

		public HeaderPanel Header;

		public BodyPanel Body;

		public static Pen BorderPen;

		static MainForm()
		{
			MainForm.BorderPen = new Pen(Brushes.Black, 2f);
		}

		public MainForm()
		{
			this.InitializeComponent();
			// This must come after InitializeComponent, because Header is null until then.
			WindowDragger.EnableDrag(Header, this);
		}

		public void SetTitle(string title)
		{
			Header.A(title);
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MainForm));
			Body = new BodyPanel();
			Header = new HeaderPanel();
			base.SuspendLayout();
			Body.BackColor = Color.White;
			Body.Dock = DockStyle.Fill;
			Body.Location = new Point(0, 32);
			Body.Name = StringTable.TextEntry3();
			Body.Size = new Size(284, 230);
			Body.TabIndex = 1;
			Header.BackColor = Color.White;
			Header.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.TextEntry4());
			Header.BackgroundImageLayout = ImageLayout.Stretch;
			Header.Dock = DockStyle.Top;
			Header.Location = new Point(0, 0);
			Header.Name = StringTable.TextEntry5();
			Header.Size = new Size(284, 32);
			Header.TabIndex = 0;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = SystemColors.Highlight;
			base.ClientSize = new Size(284, 262);
			base.Controls.Add(Body);
			base.Controls.Add(Header);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = StringTable.TextEntry6();
			base.Text = StringTable.TextEntry6();
			base.ResumeLayout(false);
		}
	}
}
