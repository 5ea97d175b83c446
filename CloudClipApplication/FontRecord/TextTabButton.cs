/*
 * A tab-like control that shows a text label above a thin underline bar and reports clicks on the
 * label through one stored callback. UpdateSelected colors the label and bar from a two-entry
 * color array: entry 0 when selected, and entry 1 for the label when unselected. While the tab is
 * unselected, hovering shows entry 1 on the bar. The constructor starts the tab selected, then
 * narrows the bar with side padding that depends on the UI culture.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Threading;

namespace CloudClipApplication.FontRecord
{
    public class TextTabButton : UserControl
    {
        private BaseUI.KLabel btnTab;
        private Panel pnlDivider;
        private BaseUI.KLabel lblDivider;

        private System.ComponentModel.IContainer components = null;

        #region  数据\属性

        /// <summary>
        /// Index 0 is the selected color and index 1 the unselected and hover color; an array set
        /// through TextColors needs at least two entries, or UpdateSelected and the hover handler
        /// will throw.
        /// </summary>
        private Color[] mColor = new Color[]
        {
            BaseUI.KColor.SelectedLight,
            BaseUI.KColor.Disable
        };

        private Image[] mUnderLineImage = new Image[2];

        private bool isSelected;

        public TextTabButton()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the child labels exist; every new tab starts out
            // selected.
            UpdateSelected(true);
            string cultureName = Thread.CurrentThread.CurrentUICulture.Name;
            if (cultureName.Equals("zh-CN"))
            {
                // With the designer width of 96, zh-CN gives 12 on each side (a 72-wide bar) and
                // other cultures 16 (a 64-wide bar); the padding is computed once here, so later
                // resizes don't change it.
                pnlDivider.Padding = new Padding(Width / 8, 0, Width / 8, 0);
                return;
            }
            pnlDivider.Padding = new Padding(Width / 6, 0, Width / 6, 0);
        }

        public string TextString
        {
            get
            {
                return btnTab.Text;
            }

            set
            {
                btnTab.Text = value;
            }
        }

        public Color[] TextColors
        {
            set
            {
                mColor = value;
            }

            get
            {
                return mColor;
            }
        }

        public Image[] UnderLineImage
        {
            get
            {
                return this.mUnderLineImage;
            }

            set
            {
                this.mUnderLineImage = value;
            }
        }

        public void UpdateSelected(bool isSelected)
        {
            this.isSelected = isSelected;
            if (isSelected)
            {
                lblDivider.BackColor = mColor[0];
                btnTab.ForeColor = mColor[0];
            }
            else
            {
                lblDivider.BackColor = Color.Transparent;
                btnTab.ForeColor = mColor[1];
            }
        }

        private void Tab_MouseEnter(object sender, EventArgs e)
        {
            // Only unselected tabs show the hover bar, so the selected colors are never
            // overwritten.
            if (!this.isSelected)
            {
                lblDivider.BackColor = mColor[1];
            }
        }

        private void Tab_MouseLeave(object sender, EventArgs e)
        {
            if (!this.isSelected)
            {
                lblDivider.BackColor = Color.Transparent;
            }
        }

        private void Tab_MouseClick(object sender, MouseEventArgs e)
        {
            // With no callback registered through setMouseClick, the click is ignored.
            if (mTabClick != null)
            {
                mTabClick(this, e);
            }
        }

        #endregion 数据\属性

        #region  事件
        private Action<Object, EventArgs> mTabClick;
        /// <summary>
        /// Replaces any earlier callback, so only one handler is kept.
        /// </summary>
        public void setMouseClick(Action<Object, EventArgs> action)
        {
            this.mTabClick = action;
        }
        #endregion
        #region 组件设计器

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnTab = new BaseUI.KLabel();
            this.pnlDivider = new System.Windows.Forms.Panel();
            this.lblDivider = new BaseUI.KLabel();
            this.pnlDivider.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTab
            // 
            this.btnTab.BackColor = System.Drawing.Color.Transparent;
            this.btnTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTab.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(153)))), ((int)(((byte)(230)))));
            this.btnTab.Location = new System.Drawing.Point(0, 0);
            this.btnTab.Name = "btnTab";
            this.btnTab.Size = new System.Drawing.Size(96, 26);
            this.btnTab.TabIndex = 0;
            this.btnTab.Text = "System";
            this.btnTab.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTab.TextStyle = BaseUI.TextStyle.Normal;
            this.btnTab.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Tab_MouseClick);
            this.btnTab.MouseEnter += new System.EventHandler(this.Tab_MouseEnter);
            this.btnTab.MouseLeave += new System.EventHandler(this.Tab_MouseLeave);
            // 
            // pnlDivider
            // 
            this.pnlDivider.Controls.Add(this.lblDivider);
            this.pnlDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDivider.Location = new System.Drawing.Point(0, 25);
            this.pnlDivider.Name = "pnlDivider";
            this.pnlDivider.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.pnlDivider.Size = new System.Drawing.Size(96, 1);
            this.pnlDivider.TabIndex = 2;
            // 
            // lblDivider
            // 
            this.lblDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(153)))), ((int)(((byte)(230)))));
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDivider.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblDivider.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblDivider.Location = new System.Drawing.Point(16, 0);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(64, 1);
            this.lblDivider.TabIndex = 0;
            this.lblDivider.TextStyle = BaseUI.TextStyle.Gradual;
            // 
            // TextTabButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlDivider);
            this.Controls.Add(this.btnTab);
            this.Name = "TextTabButton";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.Size = new System.Drawing.Size(96, 30);
            this.pnlDivider.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion 组件设计器
    }
}
