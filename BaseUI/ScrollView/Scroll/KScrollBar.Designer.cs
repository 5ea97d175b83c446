using Base;
using System;
using System.Drawing;

namespace BaseUI.Scroll {
    partial class KScrollBar {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Action mScrollEvent;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.picThumb = new System.Windows.Forms.PictureBox();
            this.picThumbBg = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picThumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picThumbBg)).BeginInit();
            this.SuspendLayout();
            // 
            // picThumb
            // 
            this.picThumb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(172)))), ((int)(((byte)(173)))));
            this.picThumb.Location = new System.Drawing.Point(0, 0);
            this.picThumb.Name = "picThumb";
            this.picThumb.Size = new System.Drawing.Size(4, 50);
            this.picThumb.TabIndex = 2;
            this.picThumb.TabStop = false;
            this.picThumb.MouseCaptureChanged += new System.EventHandler(this.Thumb_CaptureChange);
            this.picThumb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Thumb_Down);
            this.picThumb.MouseEnter += new System.EventHandler(this.Thumb_Enter);
            this.picThumb.MouseLeave += new System.EventHandler(this.Thumb_Leave);
            this.picThumb.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Thumb_Move);
            this.picThumb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Thumb_Up);
            // 
            // picThumbBg
            // 
            this.picThumbBg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.picThumbBg.BackColor = System.Drawing.SystemColors.ControlLight;
            this.picThumbBg.Location = new System.Drawing.Point(1, 0);
            this.picThumbBg.Name = "picThumbBg";
            this.picThumbBg.Size = new System.Drawing.Size(2, 150);
            this.picThumbBg.TabIndex = 3;
            this.picThumbBg.TabStop = false;
            // 
            // KScrollBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.picThumb);
            this.Controls.Add(this.picThumbBg);
            this.Name = "KScrollBar";
            this.Size = new System.Drawing.Size(4, 150);
            ((System.ComponentModel.ISupportInitialize)(this.picThumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picThumbBg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private float scrollRate = 1;
        private System.Windows.Forms.PictureBox picThumb;
        private System.Windows.Forms.PictureBox picThumbBg;
        private int mScrollY = -1;

        public KScrollBar() {
            InitializeComponent();
        }

        public void InitializeListener(Action action) {
            mScrollEvent = action;
        }

        public void init(int scrollHeight, int contentHeight) {
            if (scrollHeight >= contentHeight) {
                this.Visible = false;
                return;
            }
            this.Visible = true;
            picThumb.BringToFront();
            picThumb.Height = Math.Max(SCROLLHEIGHTMIN, (int)(Height / ((float)contentHeight / scrollHeight)));
            scrollRate = ((float)contentHeight - Height) / (Height - picThumb.Height);
            UpdateState(NORMAL);
        }

        public void updateThumbY(int value) {
            value = Math.Max(0, value);
            value = Math.Min(value, Height - picThumb.Height);
            picThumb.Location = new Point(picThumb.Location.X, value);
        }

        //scroll to setting value
        public void setScrollY(int scrollY) {
            if (scrollRate == 0) {
                return;
            }

            mScrollY = scrollY;
            int value;
            value = (int)(scrollY / scrollRate);
            //校验
            value = Math.Max(0, value);
            value = Math.Min(value, Height - picThumb.Height);
            picThumb.Location = new Point(picThumb.Location.X, value);
        }

        public int getScrollY() {
            float scrollState = picThumb.Location.Y * scrollRate;
            if (mScrollY != -1 && Math.Abs(mScrollY - scrollState) < scrollRate) {
                return mScrollY;
            } else {
                return (int)scrollState;
            }
        }

        private void UpdateState(int type) {
            picThumb.BackColor = ThemeColors.ThumbColors[type];
            isScrolling = type == DOWN;
            picThumbBg.Visible = !(type == NORMAL);
        }
    }
}
