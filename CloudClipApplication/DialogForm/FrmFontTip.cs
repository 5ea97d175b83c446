/*
 * Shows a tip dialog whose message and button set are chosen by one of the TYPE_ constants,
 * optionally with a list of font names below the message. Callers construct the dialog and then
 * call InitializeContent, which sets the type, text, buttons and list, and resizes the window to
 * fit. Message texts come from resources, formatted with the cloud font limit from the shared
 * CloudData.
 */
using System.Linq;
using System.Collections.Generic;
using BaseUI;
using BaseUI.Dialog.BottomButton;
using BaseUI.ScrollView;
using CloudClipApplication.Tools;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace CloudClipApplication.DialogForm
{
    public class FrmFontTip : KCustomDialog
    {
        //注意 viewType 的顺序
        public const int TYPE_NONE = -1;
        /// <summary>
        /// Each TYPE_ value is also an index into mBottomButtons: 0 is Yes/No, 1 is Ok, 2 is
        /// Ok/Cancel/Feedback and 3 is Ok/Feedback. Renumbering these constants changes which
        /// buttons each type shows.
        /// </summary>
        public const int TYPE_CHECK_LIMITTED = 0;
        public const int TYPE_INVALID = 1;
        public const int TYPE_VALIDLIMIT = 2;
        public const int TYPE_UPLOAD_LIMITTED = 3;

        /// <summary>
        /// Exclusive upper bound checked by ResetContent; it equals the number of button sets.
        /// </summary>
        public const int TYPE_MAX = 4;

        /// <summary>
        /// Built once in InitializeArgs and reused. ResetContent swaps these panels in and out
        /// instead of creating new ones.
        /// </summary>
        private Control[] mBottomButtons;

        /// <summary>
        /// Keyed by font name, so a name repeated in the input list appears only once.
        /// </summary>
        private Dictionary<string, IListItemData> mTipList = new Dictionary<string, IListItemData>();

        private int mViewType;
        /// <summary>
        /// Base window height added to the label height and the list rows.
        /// </summary>
        private int DEFAULT_HEIGHT = 95;

        private CloudData cloudData;

        /// <summary>
        /// When true and CloudFontTopLimit is false, the two limit messages add the get-more-space
        /// text.
        /// </summary>
        private bool isPurchaseTipShow;

        public FrmFontTip()
        {
            cloudData = CloudData.Instance();
            InitializeComponent();
            InitializeArgs();
            Title = Properties.Resources.Tip;
            // Must follow InitializeComponent, which is what creates scrollListView.
            scrollListView.InitializeViewEnv(ListItemType.FontFamilyItem);
        }

        private void InitializeArgs()
        {
            mBottomButtons = new Control[] 
            {
                new Button_Yes_No(),
                new Button_Ok(),
                new Button_Ok_Cancel_FeedBack(FeedBack.BBS),
                new Button_Ok_FeedBack(FeedBack.BBS)
            };
            foreach (Control button in mBottomButtons)
            {
                button.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// The label text is set before the height is computed, because the label auto-sizes and
        /// its Height feeds the formula. With no items the height is 95 + label + 25 and the list
        /// is hidden. With 7 distinct names, maxRow = min(5, 7) = 5, so the height is 95 + label +
        /// 5 × 20 and the rest of the list scrolls.
        /// </summary>
        private void ResetContent(int type, List<string> listItems)
        {
            // Valid types are 0 to 3; TYPE_NONE and TYPE_MAX themselves fail this check.
            Debug.ASSERT(type > TYPE_NONE && type < TYPE_MAX);
            mViewType = type;
            lblContent.Text = getTipMessage();

            // Removes the previous button set so only the one for this type is shown.
            pnlButtonContent.Controls.Clear();
            pnlButtonContent.Controls.Add(mBottomButtons[type]);
            
            if (listItems == null || listItems.Count() == 0)
            {
                this.Height = DEFAULT_HEIGHT + lblContent.Height + 25;
                pnlScrollView.Visible = false;
                return;
            }
            else
            {
                pnlScrollView.Visible = true;
                // Drops names from an earlier call before adding the new ones.
                mTipList.Clear();
                foreach (string item in listItems)
                {
                    if (!mTipList.ContainsKey(item))
                    {
                        mTipList.Add(item, new FontFamilyItemData(item));
                    }
                }
                int maxRow = Math.Min(5, mTipList.Count());
                Height = DEFAULT_HEIGHT + lblContent.Height + maxRow * ListItemCore.Factory.getListItemLayoutEnv(ListItemType.FontFamilyItem).Size.Height;
                scrollListView.updateList(mTipList);
                scrollListView.showLoading(false);
                scrollListView.FocusListView();
            }
        }

        /// <summary>
        /// Depends on mViewType, so ResetContent must set the type before calling this.
        /// </summary>
        private String getTipMessage()
        {
            string message = "";
            switch (mViewType)
            {
                case TYPE_CHECK_LIMITTED:
                    message = string.Format(Properties.Resources.Font_Tip_Check_Limitted, 20);
                    break;
                case TYPE_INVALID:
                    message = Properties.Resources.Font_Tip_Upload_Invalid;
                    break;
                // Appends exactly one suffix: the get-more-space text or the delete text.
                case TYPE_UPLOAD_LIMITTED:
                    message = string.Format(Properties.Resources.Font_Tip_Upload_Limitted, cloudData.CloudFontLimit);
                    if (isPurchaseTipShow && !cloudData.CloudFontTopLimit) {
                        message += Properties.Resources.Font_Tip_Get_More_Space;
                    } else {
                        message += Properties.Resources.Font_Tip_Delete;
                    }
                    break;
                // The get-more-space text is optional, but the valid-upload text is always
                // appended.
                case TYPE_VALIDLIMIT:
                    message = string.Format(Properties.Resources.Font_Tip_Upload_Limitted, cloudData.CloudFontLimit);
                    if (isPurchaseTipShow && !cloudData.CloudFontTopLimit) {
                        message += Properties.Resources.Font_Tip_Get_More_Space;
                    }
                    message += Properties.Resources.Font_Tip_Upload_Valid;
                    break;
            }

            return message;
        }

        /// <summary>
        /// invalidFiles may be null or empty, which hides the list.
        /// </summary>
        public void InitializeContent(int type, List<string> invalidFiles)
        {
            ResetContent(type, invalidFiles);
        }
        
        
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblContent = new BaseUI.KLabel();
            this.pnlButtonContent = new System.Windows.Forms.Panel();
            this.pnlScrollView = new BaseUI.KStrokePanel();
            this.scrollListView = new BaseUI.ScrollView.ScrollListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.content.SuspendLayout();
            this.pnlScrollView.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.Controls.Add(this.panel1);
            this.content.Controls.Add(this.pnlButtonContent);
            this.content.Controls.Add(this.lblContent);
            this.content.Padding = new System.Windows.Forms.Padding(20, 0, 20, 1);
            this.content.Size = new System.Drawing.Size(477, 232);
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.BackColor = System.Drawing.Color.Transparent;
            this.lblContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblContent.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.lblContent.Location = new System.Drawing.Point(20, 0);
            this.lblContent.Margin = new System.Windows.Forms.Padding(0);
            this.lblContent.MaximumSize = new System.Drawing.Size(437, 0);
            this.lblContent.Name = "lblContent";
            this.lblContent.Padding = new System.Windows.Forms.Padding(0, 8, 0, 5);
            this.lblContent.Size = new System.Drawing.Size(435, 81);
            this.lblContent.TabIndex = 0;
            this.lblContent.Text = "您的账户目前可存储字体数为{0}个，如需更多字体存储空间请在android端WPS Office进行购买。如需上传新的字体请先删除一些已存在的云字体。您的账户目前可存储字体数为{0}个，如需更多字体存储空间请在android端WPS Office进行购买。如需上传新的字体请先删除一些已存在的云字体。";
            this.lblContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblContent.TextStyle = BaseUI.TextStyle.Multi_Line;
            // 
            // pnlButtonContent
            // 
            this.pnlButtonContent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonContent.Location = new System.Drawing.Point(20, 176);
            this.pnlButtonContent.Name = "pnlButtonContent";
            this.pnlButtonContent.Padding = new System.Windows.Forms.Padding(0, 10, 0, 5);
            this.pnlButtonContent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pnlButtonContent.Size = new System.Drawing.Size(437, 55);
            this.pnlButtonContent.TabIndex = 1;
            // 
            // pnlScrollView
            // 
            this.pnlScrollView.Controls.Add(this.scrollListView);
            this.pnlScrollView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScrollView.Location = new System.Drawing.Point(0, 0);
            this.pnlScrollView.Name = "pnlScrollView";
            this.pnlScrollView.Size = new System.Drawing.Size(437, 95);
            this.pnlScrollView.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(208)))), ((int)(((byte)(190)))));
            this.pnlScrollView.TabIndex = 2;
            // 
            // scrollListView
            // 
            this.scrollListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.scrollListView.BackColor = System.Drawing.Color.Transparent;
            this.scrollListView.Location = new System.Drawing.Point(1, 1);
            this.scrollListView.Name = "scrollListView";
            this.scrollListView.Size = new System.Drawing.Size(458, 93);
            this.scrollListView.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlScrollView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 81);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(437, 95);
            this.panel1.TabIndex = 3;
            // 
            // FrmFontTip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(480, 269);
            this.Name = "FrmFontTip";
            this.ShowInTaskbar = false;
            this.Text = "FrmFontTip";
            this.content.ResumeLayout(false);
            this.content.PerformLayout();
            this.pnlScrollView.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private KLabel lblContent;
        private Panel pnlButtonContent;
        private KStrokePanel pnlScrollView;
        private ScrollListView scrollListView;

        /// <summary>
        /// Wraps one font name, which serves as both the dictionary key and the displayed text. Its
        /// type is FontFamilyItem, matching the view set up in the constructor.
        /// </summary>
        public class FontFamilyItemData : IListItemData
        {
            private String mData;

            public FontFamilyItemData(String data)
            {
                mData = data;
            }

            public string getKey()
            {
                return mData;
            }

            public ListItemType getListItemType()
            {
                return ListItemType.FontFamilyItem;
            }

            /// <summary>
            /// Does nothing, so a later item with the same key does not change the stored name.
            /// </summary>
            public void compose(IListItemData data)
            {
            }

            public string toString()
            {
                return mData;
            }
        }
        private Panel panel1;
    }
}
