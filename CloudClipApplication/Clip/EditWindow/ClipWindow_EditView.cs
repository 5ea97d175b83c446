/*
 * Lets a user edit one clip's text in a rich-text box and, on OK, writes the change back through
 * the owning clips form. `init` must run before use: it binds the form, the window and the clip,
 * loads the clip text and fills the title with the clip time and the text length. `editDone`
 * compares the edited text with the clip's stored text and then either removes the clip, replaces
 * it in the clip service and rebinds its panel, or adds a new clip. A custom scroll bar is kept in
 * step with the text box in both directions: content resizes, clicks and vertical scrolls move the
 * thumb, and moving the bar scrolls the text. Focus is pushed back to the text box when it is lost
 * or when the parent form is activated while this view is visible.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;

using CloudClipApplication.Clip.LocalItem;
using CloudClipApplication.Clip.Scroll;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.Properties;
using CloudClipApplication.Tools;

using BaseUI;
using BaseUI.Scroll;
using ClipServices;

namespace CloudClipApplication.Clip.EditWindow
{
	public class ClipWindow_EditView: UserControl
	{
        #region  mOriginContentWidth
        /// <summary>
        /// A value of -1 means the width has not been captured yet. `init` and the resize handler
        /// use the captured width as the base for the text box width and for the scroll bar's x
        /// position.
        /// </summary>
        private int mOriginContentWidth = -1;

        #endregion

        private ClipWindow mClipWindow;

        private FrmClips pFrm;

        private IClip mClip;

		private System.ComponentModel.IContainer components;
		private NormalRichEditText lblContent;
		private System.Windows.Forms.Panel panel1;
		private KScrollBar kScrollBar;
		private BaseUI.KBorderLabel backgroud;
		private BaseUI.KLabel rightBorder;
		private BaseUI.KLabel titleBorder;
		private System.Windows.Forms.Panel titlePanel;
		private BaseUI.KLabel titleLabel1;
		private BaseUI.KLabel titleLabel2;
		private BaseUI.KButton btnOk;
		private BaseUI.KButton btnCancel;
		
		public ClipWindow_EditView()
		{
			InitializeComponent();
			
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);

            btnOk.Text = Resources.OK;
            btnOk.setMouseClickHandler(onClickOkButton);

            btnCancel.Text = Resources.Cancel;
            btnCancel.setMouseClickHandler(onClickCancelButton);
            
            lblContent.LinkClicked += new LinkClickedEventHandler(lblClip_LinkClicked);
            lblContent.ContentsResized += new ContentsResizedEventHandler(lblContent_ContentsResized);
            lblContent.MouseClick += new System.Windows.Forms.MouseEventHandler(lblContent_MouseClick);
            lblContent.TextChanged += new EventHandler(lblContent_TextChanged);
            lblContent.VScroll += new NormalRichEditText.ScrollEventHandler(lblContent_VScroll);

            kScrollBar.Scroll += new EventHandler(kScrollBar_Scroll);

            // Captures the text box's designer width once, before any code narrows it.
            if (mOriginContentWidth < 0)
            {
                mOriginContentWidth = lblContent.Width;
            }
		}

        public void init(FrmClips frmClips, ClipWindow clipWindow, IClip clip)
        {
            btnOk.Text = Resources.OK;
            btnCancel.Text = Resources.Cancel;

            // `pFrm` is null only before the first `init`, so the `Activated` handler is attached
            // once, to the first form passed in.
            if (pFrm == null)
            {
                frmClips.ParentForm.Activated += ParentForm_Activated;
            }

            pFrm = frmClips;

            mClip = clip;
            mClipWindow = clipWindow;

            // Puts the scroll bar back at the right edge of the original width and restores the
            // box width, undoing any narrowing left by a previous clip's overflow.
            kScrollBar.Location = new Point(mOriginContentWidth - kScrollBar.Width, kScrollBar.Location.Y);
            kScrollBar.Invalidate();
            kScrollBar.PerformLayout();

            lblContent.Width = mOriginContentWidth;
            lblContent.Text = clip.getMessage()[ClipConstants.TEXT];
            lblContent.PerformLayout();
            lblContent.LostFocus += lblContent_LostFocus;
            // A zero-length selection at 0 leaves the caret at the start with nothing highlighted.
            lblContent.Select(0, 0);

            // New content starts scrolled to the top, so the thumb is placed at 0.
            updateThumbLocation(0);
            
            titleLabel1.Text = Resources.Clip_Window_Time + Timestamp2LocalTimeConverter.convert(clip.Time);
            titleLabel2.Text = Resources.Clip_Window_Words + lblContent.TextLength;
        }

        public void selectText()
        { 
            lblContent.Select();
            lblContent.Focus();
            lblContent.Select(0, 0);
        }

        #region  OK/Cancel  
        private void onClickCancelButton(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mClipWindow.Hide();
            }
        }

        private void onClickOkButton(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                editDone();
                mClipWindow.Hide();
            }
        }

        public void editDone()
        {
            // Unchanged text returns without touching the service or any panel.
            if (lblContent.Text.Equals(mClip.getMessage()[ClipConstants.TEXT]))
            {
                return;
            }

            // An emptied clip is removed, and only when the panel found for its id is a text
            // panel.
            if (lblContent.Text == null || lblContent.Text.Length == 0)
            {
                IClipPanel clipPanel = pFrm.findPanel(mClip.GetId());
                if (clipPanel != null && clipPanel is TextClipPanel)
                {
                    pFrm.removeClip(clipPanel);
                }
            }
            else
            {
                // Non-empty edited text becomes a new clip that replaces the old one in the
                // service. An existing text panel is rebound to the new clip; otherwise the new
                // clip is added to the form.
                IClip newClip = ClipFactory.getClip(lblContent.Text);
                pFrm.getClipService().ReplaceTextClip(mClip, newClip);

                IClipPanel panel = pFrm.findPanel(mClip.GetId());
                if (panel != null && panel is TextClipPanel)
                {
                    ((TextClipPanel)panel).setClip(newClip);
                }
                else
                {
                    pFrm.AddClip(newClip, false);
                }

            }
        }
        #endregion

        private void lblClip_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Tools.Shell.Open(e.LinkText);
        }
#region Height
        private void lblContent_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            // When the content is taller than the box, the box is narrowed by 3 px and the bar is
            // shifted left by the same amount. For example, with an original width of 300 and a
            // bar width of 10, the bar sits at x=287 on overflow and at x=290 otherwise.
            if (lblContent.Height < e.NewRectangle.Height)
            {
                lblContent.Width = mOriginContentWidth - 3;

                kScrollBar.Location = new Point(mOriginContentWidth - 3 - kScrollBar.Width, kScrollBar.Location.Y);
            }
            else
            {
                kScrollBar.Location = new Point(mOriginContentWidth - kScrollBar.Width, kScrollBar.Location.Y);
            }
            // The bar is given the visible height and the full content height, then the thumb is
            // repositioned from the current scroll value.
            kScrollBar.init(lblContent.Height, e.NewRectangle.Height);
            updateThumbLocation();
        }

        private void clipScrollThumb_Scroll(Object sender, ClipScrollThumb.ScrollEventArgs e)
        {
            try
            {
                int scrollY = e.Offset;
                Console.WriteLine("clipScrollThumb_Scroll " + scrollY);

                // Scales the thumb offset by the ratio of box height to panel height. For example,
                // offset 50 with a box of 400 and a panel of 200 gives 100. Any exception is
                // swallowed.
                scrollY = (int)((float)(scrollY * lblContent.Height) / (float)panel1.Height);

                panel1.AutoScrollPosition = new Point(0, scrollY);
            }
            catch { }

        }

        private void lblContent_MouseClick(object sender, MouseEventArgs e)
        {
            updateThumbLocation(getThumbY());
        }

        private void updateThumbLocation(int thumbY)
        {
            kScrollBar.updateThumbY(thumbY);
        }

        private void updateThumbLocation()
        {
            updateThumbLocation(getThumbY());
        }

        private int getThumbY()
        {
            // Divides the scroll value by the content-to-visible height ratio. For example, scroll
            // 600 with content 1200 and height 400 gives a ratio of 3 and a thumb position of 200.
            return (int)(((float)lblContent.VScrollValue) / ((float)lblContent.ContentHeight / (float)lblContent.Height));
        }

        private void kScrollBar_Scroll(Object sender, EventArgs e)
        {
            lblContent.scrollTo(kScrollBar.getScrollY());
        }
        #endregion

        private void lblContent_VScroll(object sender, int position)
        {
            // The thumb update is not done inline; it is handed to `DelayTimer` with a value of
            // 100.
            DelayTimer.DelayTickHandler handler = new DelayTimer.DelayTickHandler(updateThumbLocation);
            DelayTimer.run(this, handler, 100);
        }

        private void lblContent_LostFocus(object sender, EventArgs e)
        {
            FocusAgain();
        }

        private void ParentForm_Activated(object sender, EventArgs e)
        {
            FocusAgain();
        }

        private void FocusAgain()
        {
            // Refocuses only when the view is attached and both it and its parent are visible.
            if (Parent == null)
            {
                return;
            }

            if (Parent.Visible && Visible)
            {
                lblContent.Focus();
            }
        }

        private void lblContent_TextChanged(object sender, EventArgs e)
        {
            // The count shown is `TextLength`, the number of characters, refreshed on every
            // change.
            titleLabel2.Text = Resources.Clip_Window_Words + lblContent.TextLength;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes and positions come from the resources applied by name. Controls added later sit
        /// further back in z-order, so `backgroud`, added last, is drawn behind everything else.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClipWindow_EditView));
            this.panel1 = new System.Windows.Forms.Panel();
            this.rightBorder = new BaseUI.KLabel();
            this.kScrollBar = new BaseUI.Scroll.KScrollBar();
            this.lblContent = new BaseUI.NormalRichEditText();
            this.titlePanel = new System.Windows.Forms.Panel();
            this.titleLabel2 = new BaseUI.KLabel();
            this.titleLabel1 = new BaseUI.KLabel();
            this.btnCancel = new BaseUI.KButton();
            this.btnOk = new BaseUI.KButton();
            this.titleBorder = new BaseUI.KLabel();
            this.backgroud = new BaseUI.KBorderLabel();
            this.panel1.SuspendLayout();
            this.titlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.panel1.Controls.Add(this.rightBorder);
            this.panel1.Controls.Add(this.kScrollBar);
            this.panel1.Controls.Add(this.lblContent);
            this.panel1.Name = "panel1";
            // 
            // rightBorder
            // 
            this.rightBorder.BackColor = System.Drawing.Color.FromArgb(52, 168, 243);
            resources.ApplyResources(this.rightBorder, "rightBorder");
            this.rightBorder.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.rightBorder.Name = "rightBorder";
            this.rightBorder.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // kScrollBar
            // 
            this.kScrollBar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.kScrollBar, "kScrollBar");
            this.kScrollBar.Name = "kScrollBar";
            // 
            // lblContent
            // 
            this.lblContent.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.lblContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblContent.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lblContent.DetectUrls = false;
            resources.ApplyResources(this.lblContent, "lblContent");
            this.lblContent.HideSelection = false;
            this.lblContent.Name = "lblContent";
            // 
            // titlePanel
            // 
            this.titlePanel.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.titlePanel.Controls.Add(this.titleLabel2);
            this.titlePanel.Controls.Add(this.titleLabel1);
            resources.ApplyResources(this.titlePanel, "titlePanel");
            this.titlePanel.Name = "titlePanel";
            // 
            // titleLabel2
            // 
            resources.ApplyResources(this.titleLabel2, "titleLabel2");
            this.titleLabel2.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel2.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.titleLabel2.Name = "titleLabel2";
            this.titleLabel2.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // titleLabel1
            // 
            resources.ApplyResources(this.titleLabel1, "titleLabel1");
            this.titleLabel1.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel1.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.titleLabel1.Name = "titleLabel1";
            this.titleLabel1.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(52, 168, 243);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(52, 168, 243);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // titleBorder
            // 
            this.titleBorder.BackColor = System.Drawing.Color.FromArgb(52, 168, 243);
            resources.ApplyResources(this.titleBorder, "titleBorder");
            this.titleBorder.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.titleBorder.Name = "titleBorder";
            this.titleBorder.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // backgroud
            // 
            this.backgroud.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.backgroud.BorderColor = System.Drawing.Color.FromArgb(52, 168, 243);
            this.backgroud.BorderWidth = 2;
            resources.ApplyResources(this.backgroud, "backgroud");
            this.backgroud.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.backgroud.Name = "backgroud";
            this.backgroud.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // ClipWindow_EditView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.titlePanel);
            this.Controls.Add(this.titleBorder);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.backgroud);
            this.DoubleBuffered = true;
            this.Name = "ClipWindow_EditView";
            this.panel1.ResumeLayout(false);
            this.titlePanel.ResumeLayout(false);
            this.titlePanel.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
