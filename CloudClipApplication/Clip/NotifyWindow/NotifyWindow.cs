/*
 * A borderless, topmost notification at the bottom right of the primary screen that announces
 * either a newly received clip or the progress of a clip being sent, then fades out. show and
 * setSendClipState each choose which of the two child panels is visible, make the window fully
 * opaque, place it and call hideAnimation. A System.Timers.Timer ticks every 100 ms, and each tick
 * is marshalled to the UI thread with BeginInvoke. After 20 ticks, about 2 s, each tick lowers
 * Opacity by 0.06 until the window hides. Hovering calls setAlwaysShow, which stops the fade;
 * leaving the window restarts the countdown only if the cursor really is outside.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Base;
using ClipServices;
using static CloudClipApplication.Res.Delegates;
using CloudClipApplication.Clip.LocalItem;
using System.Drawing.Drawing2D;
using System.Timers;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Clip.NotifyWindow
{
    public class NotifyWindow : Form
    {
        private System.ComponentModel.IContainer components;
        private NotifyWindow_NewClip pnlNewClip;
        private NotifyWindow_SendClip pnlSendClip;
        private PictureBox icon;
        BaseUI.KImageButton closeButton;

        public NotifyWindow()
        {
            InitializeComponent();

            this.ShowInTaskbar = false;
            closeButton.BackImages = new Bitmap[]
            {
                CloudClipApplication.Properties.Resources.notity_window_close,
                CloudClipApplication.Properties.Resources.notity_window_close_move,
                CloudClipApplication.Properties.Resources.notity_window_close_down
            };

            // The close button hides the window at once through closeClickHandler.
            closeButton.setMouseClickHandler(closeClickHandler);
        }

        public void show(IClip clip)
        {
            this.pnlSendClip.Visible = false;
            this.pnlNewClip.Visible = true;
            this.pnlNewClip.setClip(clip);
            // setAlwaysShow runs first, so any fade already running stops and opacity returns to
            // 1.0. hideAnimation at the end restarts the countdown from zero.
            setAlwaysShow();
            _show();

            // The window sits 20 px in from the right edge, with its bottom on the bottom of the
            // working area. With a 1920x1040 working area and a 270x75 window: x = 1920 - 270 - 20
            // = 1630 and y = 1040 - 75 = 965.
            int wndX, wndY;
            Rectangle wRect = Screen.PrimaryScreen.WorkingArea;
            wndX = wRect.Right - this.Width - 20;
            wndY = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;

            this.Location = new Point(wndX, wndY);
            hideAnimation();
            pnlNewClip.lblContent.HideCaretLater();
        }

        public void setSendClipState(IClip clip, NotifyWindow_SendClip.SENDSTATE state)
        {
            this.pnlNewClip.Visible = false;
            this.pnlSendClip.Visible = true;
            this.pnlSendClip.setState(state);
            // A null clip gives an empty title instead of a formatted file name.
            if (clip != null)
            {
                pnlSendClip.setTitle(ClipUtils.formatName(clip.GetFileName()));
            }
            else { 
                pnlSendClip.setTitle("");
            }
            setAlwaysShow();
            _show();

            int wndX, wndY;
            Rectangle wRect = Screen.PrimaryScreen.WorkingArea;
            wndX = wRect.Right - this.Width - 20;
            wndY = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;

            this.Location = new Point(wndX, wndY);
            hideAnimation();
        }

        /// <summary>
        /// Restores the window if it is minimized, shows it, and raises it above other windows.
        /// </summary>
        private void _show()
        {
            this.WindowState = FormWindowState.Normal;
            base.Show();
            this.BringToFront();
            this.TopMost = true;
        }


        /// <summary>
        /// mAlwaysShow is true while the window is held visible. The timer is created on first use
        /// and then reused. currentTimerCount counts ticks since the last hideAnimation.
        /// </summary>
        bool mAlwaysShow = false;
        System.Timers.Timer timer = null;
        int currentTimerCount = 0;
        private void setAlwaysShow()
        {
            this.mAlwaysShow = true;
            this.Visible = true;
            Opacity = 1.0;
            if (timer != null)
                timer.Stop();
        }

        private void hideAnimation()
        {
            if (timer == null)
            {
                timer = new System.Timers.Timer(100);
                timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                timer.AutoReset = true;
            }

            this.mAlwaysShow = false;
            // Resetting the count to zero restarts the full 2 s delay each time the window is
            // shown again or the mouse leaves it.
            this.currentTimerCount = 0;
            timer.Start();

            if (!this.mAlwaysShow)
            {
                // The background image is set only when the cursor is outside the window.
                if (!this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position))
                {
                    this.BackgroundImage = CloudClipApplication.Properties.Resources.notify_window_backgroud;
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the fade step is posted to the UI thread. BeginInvoke
        /// can throw once the window handle no longer exists; that error is logged rather than
        /// thrown.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.mAlwaysShow)
            {
                this.timer.Stop();
            }
            try
            {
                SimpleAction ea3 = new SimpleAction(_hideAnimation);
                this.BeginInvoke(ea3);
            }
            catch
            {
                Log.d("NotifyWindow.Hide() meet unknown error");
            }
        }

        private void _hideAnimation()
        {
            // Ticks 1 to 19 only hide the caret and return, and tick 20 starts the fade. At 0.06
            // per tick, opacity goes 1.0, 0.94, 0.88 and so on, reaching zero after about 17
            // steps, roughly 1.7 s.
            pnlNewClip.lblContent.HideCaret();
            this.currentTimerCount++;
            if (this.currentTimerCount < 20)
                return;
            if (this.Opacity > 0.0)
            {
                // On the first fade step the window is raised to the top again before it starts to
                // dim.
                if (this.Opacity == 1.0)
                {
                    _show();
                }
                this.Opacity -= 0.06;
            }
            // Once the window is fully transparent it is hidden, and opacity is reset to 1.0 so
            // the next show starts opaque.
            if (this.Opacity <= 0.0)
            {
                this.Visible = false;
                this.Opacity = 1.0;
                this.timer.Stop();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            setAlwaysShow();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Moving onto a child control also raises MouseLeave on the form, so the cursor is
            // checked again after a one-shot 100 ms delay. That check runs on the UI thread
            // through BeginInvoke.
            System.Timers.Timer tt = new System.Timers.Timer(100);
            tt.Elapsed += new ElapsedEventHandler(checkStateLaterHandler);
            tt.AutoReset = false;
            tt.Enabled = true;
        }

        void checkStateLaterHandler(object sender, ElapsedEventArgs e)
        {
            SimpleAction ea3 = new SimpleAction(checkStateLater);
            this.BeginInvoke(ea3);
        }

        void checkStateLater()
        {
            if (!this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position))
            {
                hideAnimation();
            }
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            setAlwaysShow();
        }

        /// <summary>
        /// Hides the window at once and stops any fade. Opacity is reset so the next show starts
        /// opaque.
        /// </summary>
        private void closeClickHandler()
        {
            this.Visible = false;
            this.Opacity = 1.0;
            if (timer != null)
                timer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 代码

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifyWindow));
            this.pnlSendClip = new CloudClipApplication.Clip.NotifyWindow.NotifyWindow_SendClip();
            this.pnlNewClip = new CloudClipApplication.Clip.NotifyWindow.NotifyWindow_NewClip();
            this.icon = new System.Windows.Forms.PictureBox();
            this.closeButton = new BaseUI.KImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSendClip
            // 
            this.pnlSendClip.BackColor = System.Drawing.Color.Transparent;
            this.pnlSendClip.Location = new System.Drawing.Point(86, 12);
            this.pnlSendClip.Name = "pnlSendClip";
            this.pnlSendClip.Size = new System.Drawing.Size(175, 51);
            this.pnlSendClip.TabIndex = 3;
            // 
            // pnlNewClip
            // 
            this.pnlNewClip.AutoSize = true;
            this.pnlNewClip.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewClip.Location = new System.Drawing.Point(86, 12);
            this.pnlNewClip.Name = "pnlNewClip";
            this.pnlNewClip.Size = new System.Drawing.Size(175, 51);
            this.pnlNewClip.TabIndex = 2;
            // 
            // icon
            // 
            this.icon.BackColor = System.Drawing.Color.Transparent;
            this.icon.BackgroundImage = CloudClipApplication.Properties.Resources.public_wps_icon;
            this.icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.icon.Location = new System.Drawing.Point(24, 16);
            this.icon.Name = "icon";
            this.icon.Size = new System.Drawing.Size(40, 40);
            this.icon.TabIndex = 4;
            this.icon.TabStop = false;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.Transparent;
            this.closeButton.BackColors = null;
            this.closeButton.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.closeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.closeButton.BackImage = CloudClipApplication.Properties.Resources.notity_window_close;
            this.closeButton.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.closeButton.BackImages = new System.Drawing.Image[] {
        null,
        null,
        null};
            this.closeButton.ForegroundCheckedOn = false;
            this.closeButton.ForeImage = null;
            this.closeButton.Location = new System.Drawing.Point(254, 8);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(11, 9);
            this.closeButton.TabIndex = 5;
            this.closeButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NotifyWindow
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(270, 75);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.icon);
            this.Controls.Add(this.pnlSendClip);
            this.Controls.Add(this.pnlNewClip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NotifyWindow";
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
