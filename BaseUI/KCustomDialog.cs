/*
 * A frameless dialog built in code. A coloured title strip with a title label and a close button
 * sits above a white content panel, and dragging the strip or the label moves the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI
{
    /// <summary>
    /// A borderless dialog with a title bar (Title, close button, drag to move) over the content
    /// panel that subclasses fill.
    /// </summary>
    public class KCustomDialog : Form
    {
        private const int TITLE_HEIGHT = 36;
        private Panel titleBar;
        private KLabel lblTitle;
        private KImageButton btnClose;
        protected Panel content;
        private Point mDragStart;

        public KCustomDialog()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        [Localizable(true)]
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        private void Title_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mDragStart = e.Location;
            }
        }

        private void Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Each move shifts the form by the pointer's offset from the press point. For
                // example, a press at (50,10) and a move to (53,12) move the form 3 right and 2
                // down.
                Location = new Point(Location.X + e.X - mDragStart.X, Location.Y + e.Y - mDragStart.Y);
            }
        }

        private void Close_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Content is added before the title strip, and the label before the close button. The
        /// strip and the button therefore dock first, and the fill controls take what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.titleBar = new Panel();
            this.lblTitle = new KLabel();
            this.btnClose = new KImageButton();
            this.content = new Panel();
            this.titleBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.BackColor = Color.FromArgb(52, 168, 243);
            this.titleBar.Controls.Add(this.lblTitle);
            this.titleBar.Controls.Add(this.btnClose);
            this.titleBar.Dock = DockStyle.Top;
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new Size(300, TITLE_HEIGHT);
            this.titleBar.MouseDown += new MouseEventHandler(this.Title_MouseDown);
            this.titleBar.MouseMove += new MouseEventHandler(this.Title_MouseMove);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(10, 0, 0, 0);
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.TextStyle = TextStyle.Single_Line;
            this.lblTitle.MouseDown += new MouseEventHandler(this.Title_MouseDown);
            this.lblTitle.MouseMove += new MouseEventHandler(this.Title_MouseMove);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.BackColors = new Color[] {
                Color.Transparent,
                Color.FromArgb(50, 255, 255, 255),
                Color.FromArgb(30, 0, 0, 0)};
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(TITLE_HEIGHT, TITLE_HEIGHT);
            this.btnClose.Text = "×";
            this.btnClose.setMouseClickHandler(new MouseEventHandler(this.Close_MouseClick));
            // 
            // content
            // 
            this.content.BackColor = Color.White;
            this.content.Dock = DockStyle.Fill;
            this.content.Name = "content";
            // 
            // KCustomDialog
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(52, 168, 243);
            this.Controls.Add(this.content);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KCustomDialog";
            this.Padding = new Padding(1);
            this.StartPosition = FormStartPosition.CenterParent;
            this.titleBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
