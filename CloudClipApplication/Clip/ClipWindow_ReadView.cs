/*
 * Builds the read-only detail view of a text clip inside a ClipWindow. The constructor places
 * fixed-position title labels, a scrolling text panel and an OK button. init must be called with
 * the window and the clip before the user can click, because both click handlers call through the
 * stored ClipWindow. A click on the text or on its panel asks the window for the edit view, and OK
 * hides the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClipServices;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Clip
{
    /// <summary>
    /// The detail view of a text clip: its time, its length and its text. A click on the text opens the
    /// edit view; OK closes the window.
    /// </summary>
    public class ClipWindow_ReadView : UserControl
    {
        /// <summary>
        /// Set by init, which must run before either click handler fires, since both call through
        /// it.
        /// </summary>
        private ClipWindow mClipWindow;
        private BaseUI.KBorderLabel backgroud;
        private BaseUI.KLabel titleLabel1;
        private BaseUI.KLabel titleLabel2;
        private BaseUI.KLabel titleBorder;
        private Panel pnlContent;
        private BaseUI.KLabel lblContent;
        private BaseUI.KButton btnOk;

        public ClipWindow_ReadView()
        {
            this.titleLabel1 = new BaseUI.KLabel();
            this.titleLabel1.AutoSize = true;
            this.titleLabel1.BackColor = Color.FromArgb(251, 251, 251);
            this.titleLabel1.ForeColor = Color.FromArgb(52, 52, 52);
            this.titleLabel1.Location = new Point(10, 9);
            this.titleLabel2 = new BaseUI.KLabel();
            this.titleLabel2.AutoSize = true;
            this.titleLabel2.BackColor = Color.FromArgb(251, 251, 251);
            this.titleLabel2.ForeColor = Color.FromArgb(52, 52, 52);
            this.titleLabel2.Location = new Point(170, 9);
            // A 1 px blue rule under the title row, spanning the width less 2 px at each side (2 +
            // 277 + 2 = 281).
            this.titleBorder = new BaseUI.KLabel();
            this.titleBorder.BackColor = Color.FromArgb(52, 168, 243);
            this.titleBorder.Location = new Point(2, 32);
            this.titleBorder.Size = new Size(277, 1);
            this.lblContent = new BaseUI.KLabel();
            this.lblContent.TextStyle = BaseUI.TextStyle.Multi_Line;
            this.lblContent.Width = 241;
            this.lblContent.AutoSize = true;
            this.lblContent.UseMnemonic = false;
            this.lblContent.BackColor = Color.FromArgb(251, 251, 251);
            this.lblContent.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblContent.Click += new EventHandler(lblContent_Click);
            // Scrolls when the text outgrows its 270 px height; its 261 px width, starting at x
            // 10, leaves a 10 px right edge inside the 281 px view.
            this.pnlContent = new Panel();
            this.pnlContent.AutoScroll = true;
            this.pnlContent.BackColor = Color.FromArgb(251, 251, 251);
            this.pnlContent.Location = new Point(10, 40);
            this.pnlContent.Size = new Size(261, 270);
            this.pnlContent.Controls.Add(this.lblContent);
            // The panel shares the label's click handler, so a click on the blank part of the text
            // area also opens the edit view.
            this.pnlContent.Click += new EventHandler(lblContent_Click);
            this.btnOk = new BaseUI.KButton();
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(200, 322);
            this.btnOk.Size = new Size(70, 28);
            this.btnOk.Text = Resources.OK;
            this.btnOk.setMouseClickHandler(new Action(onClickOkButton));
            this.backgroud = new BaseUI.KBorderLabel();
            this.backgroud.BackColor = Color.FromArgb(251, 251, 251);
            this.backgroud.BorderColor = Color.FromArgb(52, 168, 243);
            this.backgroud.Dock = DockStyle.Fill;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.titleBorder);
            this.Controls.Add(this.titleLabel2);
            this.Controls.Add(this.titleLabel1);
            // Added last, so it sits at the back of the z-order and its filled border is drawn
            // behind every other control.
            this.Controls.Add(this.backgroud);
            this.Size = new Size(281, 363);
        }

        public void init(FrmClips frmClips, ClipWindow clipWindow, IClip clip)
        {
            mClipWindow = clipWindow;
            lblContent.Text = clip.getMessage()[ClipConstants.TEXT];
            // clip.Time is milliseconds since 1970 UTC, shown here in local time.
            titleLabel1.Text = Resources.Clip_Window_Time + Timestamp2LocalTimeConverter.convert(clip.Time);
            // The count is the text's length in characters, e.g. 12 for "hello, world".
            titleLabel2.Text = Resources.Clip_Window_Words + lblContent.Text.Length;
        }

        private void lblContent_Click(object sender, EventArgs e)
        {
            mClipWindow.showEditView();
        }

        private void onClickOkButton()
        {
            // Hides the window rather than closing it.
            mClipWindow.Hide();
        }
    }
}
