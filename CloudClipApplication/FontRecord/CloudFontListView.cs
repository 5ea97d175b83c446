/*
 * Shows the cloud font list in a scrolling list, or an empty-state panel laid over it when there
 * are no fonts. That panel holds an upload button, a tip and an authorization notice. The view
 * starts in the loading state, and callers pass the font dictionary to updateList, which fills the
 * list and shows or hides the empty panel based on the dictionary's count. Clicks on the upload
 * button go to the delegate assigned through UploadFontsClickDelegate, so that delegate has to be
 * set before the button is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CloudClipApplication.Properties;
using BaseUI;
using BaseUI.ScrollView;
using Base;

namespace CloudClipApplication.FontRecord
{
    public class CloudFontListView : UserControl
    {
        public delegate void DelegateDeleteListItem(IListItem item);

        private IContainer components = null;
        private ScrollListView scrollListView;
        private Panel pnlNoItemContent;
        private KLabel lblInfo;
        private KLabel lblNotice;
        private PictureBox picInfo;
        private KButton btnUpload;
        private KLabel lblNoFontTip;

        private EmbedForm.FrmFont.DelegateUploadFontsButtonClick m_UploadFontsButtonClickDelegate;
        public EmbedForm.FrmFont.DelegateUploadFontsButtonClick UploadFontsClickDelegate
        {
            get { return m_UploadFontsButtonClickDelegate; }
            set { m_UploadFontsButtonClickDelegate = value; }
        }


        private EmbedForm.FrmFont.DelegateAddDatabyFile m_DelegateAddDatabyFile;
        public EmbedForm.FrmFont.DelegateAddDatabyFile DelegateAddDatabyFile
        {
            set { m_DelegateAddDatabyFile = value;  }
        }

        public CloudFontListView()
        {
            InitializeComponent();
            btnUpload.setColors(Style.Color_13);
            btnUpload.setMouseClickHandler(uploadBtn_Click);
            btnUpload.Text = Resources.Font_Upload_Fonts;
            lblNoFontTip.Text = Resources.Font_Tip_No_Font;
            lblInfo.Text = Resources.Font_Record_Empty;
            lblNotice.Text = Resources.Font_Authorizations_Notice;
            
            // A zh-CN UI culture puts the notice at the top centre; any other culture name puts it
            // at the left, vertically centred.
            String language = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            if (language.Equals("zh-CN"))
            {
                lblNotice.TextAlign = ContentAlignment.TopCenter;
            }
            else
            {
                lblNotice.TextAlign = ContentAlignment.MiddleLeft;
            }
            // The list starts with its loading indicator shown; callers switch it off through
            // showLoading.
            showLoading(true);
        }

        public ScrollListView getScrollListView()
        {
            return scrollListView;
        }

        public void updateList(IDictionary<string, IListItemData> fontList)
        {
            Check.NotNull(fontList);
            
            scrollListView.updateList(fontList);
            // An empty dictionary shows the empty panel over the list and any entries hide it,
            // e.g. Count 0 calls updateNoItem(true).
            updateNoItem(fontList.Count == 0);
        }

        public bool isLoading()
        {
            return scrollListView.isLoading();
        }

        public void showLoading(bool show)
        {
            scrollListView.showLoading(show);
        }

        public int Count()
        {
            return scrollListView.Count();
        }

        public void updateNoItem(bool visible)
        {
            // scrollListView was added to Controls first, so it sits above the panel in z-order;
            // BringToFront puts the fill-docked panel over the list before its visibility is set.
            pnlNoItemContent.BringToFront();
            pnlNoItemContent.Visible = visible;
        }

        public bool isInUpdatingState()
        {
            return scrollListView.isInUpdatingState();
        }

        private void uploadBtn_Click(object sender, EventArgs e)
        {
            // The clicked button is passed on as the delegate's argument.
            m_UploadFontsButtonClickDelegate(sender);
        }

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
            this.scrollListView = new ScrollListView();
            this.pnlNoItemContent = new Panel();
            this.lblNoFontTip = new KLabel();
            this.btnUpload = new KButton();
            this.picInfo = new PictureBox();
            this.lblNotice = new KLabel();
            this.lblInfo = new KLabel();
            this.pnlNoItemContent.SuspendLayout();
            ((ISupportInitialize)(this.picInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollListView
            // 
            this.scrollListView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.scrollListView.BackColor = Color.Transparent;
            this.scrollListView.Cursor = Cursors.Default;
            this.scrollListView.Location = new Point(0, 0);
            this.scrollListView.Margin = new Padding(0);
            this.scrollListView.Name = "scrollListView";
            this.scrollListView.Padding = new Padding(7, 0, 0, 0);
            this.scrollListView.Size = new Size(868, 362);
            this.scrollListView.TabIndex = 0;
            // 
            // pnlNoItemContent
            // 
            this.pnlNoItemContent.Controls.Add(this.lblNoFontTip);
            this.pnlNoItemContent.Controls.Add(this.btnUpload);
            this.pnlNoItemContent.Controls.Add(this.picInfo);
            this.pnlNoItemContent.Controls.Add(this.lblNotice);
            this.pnlNoItemContent.Controls.Add(this.lblInfo);
            this.pnlNoItemContent.Dock = DockStyle.Fill;
            this.pnlNoItemContent.Location = new Point(0, 0);
            this.pnlNoItemContent.Name = "pnlNoItemContent";
            this.pnlNoItemContent.Size = new Size(848, 362);
            this.pnlNoItemContent.TabIndex = 1;
            this.pnlNoItemContent.Visible = false;
            // 
            // lblNoFontTip
            // 
            this.lblNoFontTip.BackColor = Color.Transparent;
            this.lblNoFontTip.Font = new Font("微软雅黑", 16F);
            this.lblNoFontTip.ForeColor = Color.FromArgb(52, 52, 52);
            this.lblNoFontTip.Location = new Point(148, 132);
            this.lblNoFontTip.Name = "lblNoFontTip";
            this.lblNoFontTip.Size = new Size(553, 33);
            this.lblNoFontTip.TabIndex = 12;
            this.lblNoFontTip.Text = "You don't have any cloud fonts now.";
            this.lblNoFontTip.TextAlign = ContentAlignment.MiddleCenter;
            this.lblNoFontTip.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = Color.FromArgb(49, 176, 99);
            this.btnUpload.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnUpload.FlatAppearance.BorderColor = Color.FromArgb(52, 168, 243);
            this.btnUpload.FlatAppearance.BorderSize = 0;
            this.btnUpload.FlatAppearance.MouseDownBackColor = Color.FromArgb(36, 152, 227);
            this.btnUpload.FlatAppearance.MouseOverBackColor = Color.FromArgb(84, 184, 246);
            this.btnUpload.FlatStyle = FlatStyle.Flat;
            this.btnUpload.Font = new Font("微软雅黑", 12F);
            this.btnUpload.ForeColor = Color.White;
            this.btnUpload.Location = new Point(349, 257);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new Size(150, 31);
            this.btnUpload.TabIndex = 11;
            this.btnUpload.Text = "Upload Fonts";
            this.btnUpload.UseVisualStyleBackColor = false;
            // 
            // picInfo
            // 
            this.picInfo.BackColor = Color.Transparent;
            this.picInfo.Image = Resources.font_empty_view;
            this.picInfo.Location = new Point(364, 21);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new Size(120, 106);
            this.picInfo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picInfo.TabIndex = 0;
            this.picInfo.TabStop = false;
            // 
            // lblNotice
            // 
            this.lblNotice.BackColor = Color.Transparent;
            this.lblNotice.Font = new Font("微软雅黑", 9F);
            this.lblNotice.ForeColor = Color.FromArgb(151, 151, 151);
            this.lblNotice.Location = new Point(215, 293);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(419, 38);
            this.lblNotice.TabIndex = 10;
            this.lblNotice.Text = "Notice: You must make sure that you have got the legal authorizations of using those contents on other devices which you wish to upload.";
            this.lblNotice.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = Color.Transparent;
            this.lblInfo.Font = new Font("微软雅黑", 10F);
            this.lblInfo.ForeColor = Color.FromArgb(52, 52, 52);
            this.lblInfo.Location = new Point(192, 196);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(464, 41);
            this.lblInfo.TabIndex = 9;
            this.lblInfo.Text = "Please click Upload Fonts button below to select and upload fonts, and they will be synchronized automatically between your devices.";
            this.lblInfo.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // CloudFontListView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.scrollListView);
            this.Controls.Add(this.pnlNoItemContent);
            this.Name = "CloudFontListView";
            this.Size = new Size(848, 362);
            this.pnlNoItemContent.ResumeLayout(false);
            ((ISupportInitialize)(this.picInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
