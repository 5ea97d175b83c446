/*
 * Shows a small borderless pop-up button that runs a caller-supplied action when clicked. The
 * caller registers the action with InitializeListener, then calls Show with an anchor point. Show
 * places the form below or above that point depending on the room left. Mouse events on the label
 * set three flags, and updateState turns them into one of three backgrounds.
 */
using CloudClipApplication.Res;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CloudClipApplication.FontRecord
{
    public class PopMenuWindow : Form
    {
        private bool isUpArrow;
        private Action mOperate;
        private bool isSelected, isMoving, isMouseDown;
        private IContainer components;
        private BaseUI.KLabel mBtnOperate;
        private Bitmap[] mBackground = R.Image_Pop_Button_Arrow_Up;
        private Padding mPaddingTop = new Padding(0, 4, 0, 0);
        private Padding mPaddingBottom = new Padding(0, 0, 0, 4);

        public PopMenuWindow()
        {
            // Colours are set after InitializeComponent so they replace its Control back colour;
            // the matching TransparencyKey makes AliceBlue pixels see-through.
            InitializeComponent();
            BackColor = Color.AliceBlue;
            TransparencyKey = Color.AliceBlue;
        }

        public void InitializeListener(Action action)
        {
            this.mOperate = action;
        }

        public void Show(int maxHeight, Point point, int height)
        {
            // Clears the flags so a previous showing doesn't leave the button drawn as hovered or
            // pressed.
            isSelected = isMoving = isMouseDown = false;
            int offsetX=0,offsetY=0;
            // Example: with Y 100, Height 28 and maxHeight 500, 500 > 128 holds, so the form opens
            // below the point; with maxHeight 120 it opens above.
            isUpArrow = maxHeight > point.Y + Height - offsetX;

            if (isUpArrow)
            {
                point.Offset(-Width / 2, -offsetY);
                Location = point;
                mBtnOperate.Padding = mPaddingTop;
            }
            else
            {
                // Lifts the form above the caller's height plus its own: Y 100, height 20 and
                // Height 28 give top 52.
                point.Offset(-Width / 2, -height - Height + offsetY);
                Location = point;
                mBtnOperate.Padding = mPaddingBottom;
            }
            mBackground = isUpArrow ? R.Image_Pop_Button_Arrow_Up : R.Image_Pop_Button_Arrow_Down;
            updateState();
            base.Show();
        }

        public string MenuText
        {
            set
            {
                mBtnOperate.Text = value;
            }
        }


        private void mBtnOperate_MouseClick(object sender, MouseEventArgs e)
        {
            // Until InitializeListener is called, a click does nothing.
            if (mOperate != null)
            { 
                mOperate();
            }
        }

        private void updateState()
        {
            // Each background array is read at index 0 for normal, 1 for hover and 2 for pressed,
            // so it needs three images.
            if (isSelected || isMouseDown)
            {
                BackgroundImage = mBackground[2];
                mBtnOperate.ForeColor = Color.White;
            }
            else if (isMoving)
            {
                BackgroundImage = mBackground[1];
                mBtnOperate.ForeColor = Color.White;
            }
            else
            {
                BackgroundImage = mBackground[0];
                mBtnOperate.ForeColor = Color.FromArgb(80, 107, 114);
            }
        }

        private void mBtnOperate_MouseEnter(object sender, EventArgs e)
        {
            isMoving = true;
            updateState();
        }

        private void mBtnOperate_MouseLeave(object sender, EventArgs e)
        {
            // Leaving also ends the press, so the pressed image goes even while the button is
            // held.
            isMoving = isMouseDown = false;
            updateState();
        }

        private void mBtnOperate_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
            updateState();
        }

        private void mBtnOperate_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;
            updateState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form is fixed at 74 by 28 with a manual start position, so the Location set in Show
        /// is kept.
        /// </summary>
        private void InitializeComponent()
        {
            this.mBtnOperate = new BaseUI.KLabel();
            this.SuspendLayout();
            // 
            // mBtnOperate
            // 
            this.mBtnOperate.BackColor = Color.Transparent;
            this.mBtnOperate.Dock = DockStyle.Fill;
            this.mBtnOperate.Font = new Font("微软雅黑", 9F);
            this.mBtnOperate.ForeColor = Color.FromArgb(80, 107, 114);
            this.mBtnOperate.Location = new Point(0, 0);
            this.mBtnOperate.Name = "mBtnOperate";
            this.mBtnOperate.Padding = new Padding(0, 4, 0, 0);
            this.mBtnOperate.Size = new Size(74, 28);
            this.mBtnOperate.TabIndex = 0;
            this.mBtnOperate.Text = "上传字体";
            this.mBtnOperate.TextAlign = ContentAlignment.MiddleCenter;
            this.mBtnOperate.TextStyle = BaseUI.TextStyle.Shadow;
            this.mBtnOperate.MouseClick += new MouseEventHandler(this.mBtnOperate_MouseClick);
            this.mBtnOperate.MouseDown += new MouseEventHandler(this.mBtnOperate_MouseDown);
            this.mBtnOperate.MouseEnter += new EventHandler(this.mBtnOperate_MouseEnter);
            this.mBtnOperate.MouseLeave += new EventHandler(this.mBtnOperate_MouseLeave);
            this.mBtnOperate.MouseUp += new MouseEventHandler(this.mBtnOperate_MouseUp);
            // 
            // PopMenuWindow
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.BackgroundImage = CloudClipApplication.Properties.Resources.font_pop_button_arrow_up_normal;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(74, 28);
            this.ControlBox = false;
            this.Controls.Add(this.mBtnOperate);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(74, 28);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(74, 28);
            this.Name = "PopMenuWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "PopWindow";
            this.ResumeLayout(false);
        }
    }
}
