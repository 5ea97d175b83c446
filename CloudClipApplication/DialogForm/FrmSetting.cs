/*
 * Hosts the settings dialog as six pages, with a column of labels on the left and one page panel
 * shown at a time on the right. The label array and the ISetting array are parallel by index, and
 * each label's TabIndex is set to that index, so the click and hover handlers can find its page.
 * After setApp, InitializeSetting fills the first four pages from local state and the cloud pages
 * from the login state. It then starts a background cloud load, whose completion is posted back to
 * the UI thread to refresh the history and font pages. CheckOutSetting merges the check results of
 * all six pages into one flag value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BaseUI;
using BaseUI.Dialog;
using CloudClipApplication.DialogForm.Setting;
using CloudClipApplication.Tools;
using BaseUI.Dialog.BottomButton;
using ClipServices;

namespace CloudClipApplication.DialogForm
{
    public class FrmSetting : KCustomDialog
    {
        private const string TAG = "FrmSetting";

        /// <summary>
        /// These are indices into both lblSettings and pnlSettings, so their order must match the
        /// arrays built in the constructor.
        /// </summary>
        private const int PAGE_GENERAL = 0;
        private const int PAGE_CLOUDCLIP = 1;
        private const int PAGE_CLOUDHISTORY = 2;
        private const int PAGE_CLOUDFONT = 3;
        private const int PAGE_CLOUDPLAY = 4;
        private const int PAGE_ABOUT = 5;
        private KLabel[] lblSettings;
        /// <summary>
        /// OnKeyDown watches for this key sequence; keyIndex counts how many of its letters have
        /// been typed in a row.
        /// </summary>
        private string testOpenId = "OPENID";
        private ISetting[] pnlSettings;
        private FrmCloudApp frmCloudApp;
       
        Action<ServiceConnection> loadCloudData = new Action<ServiceConnection>(CloudData.AsyncLoadCloudData);
        Action<ServiceConnection> loadFontData = new Action<ServiceConnection>(CloudData.AsyncLoadFontData);
        Action<ServiceConnection> loadHistoryData = new Action<ServiceConnection>(CloudData.AsyncLoadHistoryData);
        private int keyIndex = 0;
        /// <summary>
        /// Index of the page currently shown. It starts at 0, so the first switchTab in the
        /// constructor only restyles the general page's label and clears the still-empty content
        /// panel before showing that page.
        /// </summary>
        private int cPage = 0;

        private System.ComponentModel.IContainer components;

        public FrmSetting()
        {
            InitializeComponent();

            // The order here gives each label its page index and must follow the PAGE_ constants
            // and the pnlSettings order.
            lblSettings = new KLabel[] { lblGeneral, lblCloudClip, lblCloudHistroy, lblCouldFont, lblPlay, lblAbout };

            pnlSettings = new ISetting[]{new SettingGeneral(), new SettingCloudClip(),new SettingCloudHistory(),
            new SettingCloudFont(),new SettingCloudPlay(),new PageAbout()};

            for (int i = 0; i < lblSettings.Count(); i++)
            {
                lblSettings[i].MouseClick += lblSetting_MouseClick;
                lblSettings[i].TabIndex = i;
                lblSettings[i].MouseEnter += lblSetting_MouseEnter;
                lblSettings[i].MouseLeave += lblSetting_MouseLeave;
            }
            // Each page fills pnlSettingContent when switchTab adds it.
            foreach (ISetting setting in pnlSettings)
            {
                ((Control)setting).Dock = DockStyle.Fill;
            }

            switchTab(PAGE_GENERAL);

            Title = Properties.Resources.Setting;

            // KeyPreview lets OnKeyDown see keystrokes even when a child control has focus.
            this.KeyPreview = true;
            this.Focus();

        }
        private bool IsInCloudFontPage()
        {
            return cPage == 4;
        }

        public void setApp(FrmCloudApp app)
        {
            frmCloudApp = app;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // The KeyValue of a letter key is its uppercase character code, so typing O, P, E, N,
            // I, D in a row completes the match, and any other key resets the count to zero. On
            // the last letter the count resets and, when an OpenID is stored, it is copied to the
            // clipboard and shown; with none stored, nothing happens.
            if (e.KeyValue == testOpenId[keyIndex])
            {
                if (keyIndex == testOpenId.Length - 1)
                {
                    keyIndex = 0;
                    String openId = CloudSettings.Instance().Openid;
                    if (openId != null && openId.Length > 0)
                    {
                        System.Windows.Forms.Clipboard.SetText(openId);

                        MessageBox.Show(openId);
                        return;
                    }
                }
                else
                {
                    keyIndex++;
                }
            }
            else
            {
                keyIndex = 0;
            }

        }


        public void InitializeSetting()
        {
            // frmCloudApp must have been set through setApp before this is called.
            Boolean tIsLogin = frmCloudApp.IsLogin();

            pnlSettings[PAGE_GENERAL].UpdateLocal();
            pnlSettings[PAGE_CLOUDCLIP].UpdateLocal();
            pnlSettings[PAGE_CLOUDHISTORY].UpdateLocal();
            pnlSettings[PAGE_CLOUDHISTORY].UpdateCloud(tIsLogin);

            pnlSettings[PAGE_CLOUDFONT].UpdateLocal();
            pnlSettings[PAGE_CLOUDFONT].UpdateCloud(tIsLogin);

            
            AsyncCloudData();
        }

        /// <summary>
        /// Check results are ORed together as bits, so pages returning 1 and 4 give 5, and 0 means
        /// every page returned 0.
        /// </summary>
        public int CheckOutSetting()
        {
            int checkFlag = 0;
            foreach (ISetting setting in pnlSettings)
            {
                checkFlag |= (int)setting.Check();
            }

            return checkFlag;
        }

        private void lblSetting_MouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks switch pages; the sender's TabIndex is its page index.
            if (e.Button == MouseButtons.Left)
                switchTab(((KLabel)sender).TabIndex);
        }

        private void lblSetting_MouseEnter(object sender, EventArgs e)
        {
            enterTab(((KLabel)sender).TabIndex);
        }

        private void lblSetting_MouseLeave(object sender, EventArgs e)
        {
            leaveTab(((KLabel)sender).TabIndex);
        }

        private void enterTab(int index)
        {
            // The selected label keeps its selected colours; hover colours apply only to the other
            // labels.
            if (cPage == index)
            {
                return;
            }

            lblSettings[index].BackColor = Colors.color_SettingLabelBg_BgLine1;
            lblSettings[index].ForeColor = Colors.color_FontColor_First_Visit;


        }
        private void leaveTab(int index)
        {
            if (cPage == index)
            {
                return;
            }
            // These unselected colours must match the ones DisablePage sets, or a hovered label
            // would look different from the others.
            lblSettings[index].BackColor = Colors.color_SettingLabel_BgLine2;
            lblSettings[index].ForeColor = Colors.color_SettingLabel_Font;
        }
        private void switchTab(int index)
        {
            // The old page's label is restyled and its panel removed before the new page is added,
            // so pnlSettingContent holds one page at a time.
            this.DisablePage(this.cPage);
            this.cPage = index;
            this.EnabledPage(this.cPage);
        }

        private void DisablePage(int cPage)
        {
            this.lblSettings[cPage].BackColor = Colors.color_SettingLabel_BgLine2;
            this.lblSettings[cPage].ForeColor = Colors.color_SettingLabel_Font;

            // Controls.Clear detaches the page without disposing it, so the same instance can be
            // added back on a later switch.
            this.pnlSettingContent.Controls.Clear();
        }

        private void EnabledPage(int cPage)
        {
            this.lblSettings[cPage].BackColor = Colors.color_SettingLabel_Bg;
            this.lblSettings[cPage].ForeColor = Colors.color_FontColor_First_Visit;
            this.pnlSettingContent.Controls.Add((Control)this.pnlSettings[cPage]);
        }

        private void AsyncCloudData()
        {
            // When logged out, the history and font pages (indices 2 and 3) are told so directly,
            // and no load starts.
            if (!frmCloudApp.IsLogin())
            {
                pnlSettings[2].UpdateCloud(false);
                pnlSettings[3].UpdateCloud(false);
                return;
            }

            var tData = CloudData.Instance();
            // A loading indicator is shown only for data that is not cached yet.
            pnlSettings[PAGE_CLOUDHISTORY].ShowLoading(!tData.CloudHistoryCached);
            pnlSettings[PAGE_CLOUDFONT].ShowLoading(!tData.CloudFontCached);
            // The delegate's BeginInvoke runs the load on a thread-pool thread, and
            // TaskCloudFinished is called on that thread when it returns. The first open runs
            // before ShowDialog, so the handle is made here for UpdateCloudData to post back to.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            // TaskCloudFinished is the completion callback; no state object is passed.
            loadCloudData.BeginInvoke(frmCloudApp.getServiceConnection(), TaskCloudFinished, null);

        }

        private void TaskCloudFinished(IAsyncResult result)
        {
            // This callback runs off the UI thread, so UpdateCloudData does the marshalling.
            if (result != null)
            {
                UpdateCloudData();
            }
        }

        private void UpdateCloudData()
        {
            // Reposts itself to the form's thread and returns. The handle created in
            // AsyncCloudData lets this work even before the dialog is first shown.
            if (InvokeRequired)
            {
                Action me = UpdateCloudData;
                BeginInvoke(me);
                return;
            }

            // If the dialog is hidden when the load ends, the pages are not refreshed here; the
            // next InitializeSetting updates them.
            if (Visible)
            {
                
                pnlSettings[PAGE_CLOUDHISTORY].UpdateCloud(true);

                pnlSettings[PAGE_CLOUDFONT].UpdateCloud(true);
            }
        }

        private void TaskFontFinished(IAsyncResult result)
        {
            if (result != null)
            {
                UpdateCloudFontData();
            }
        }

        private void UpdateCloudFontData()
        {
            if (InvokeRequired)
            {
                Action me = UpdateCloudFontData;
                BeginInvoke(me);
                return;
            }
            pnlSettings[PAGE_CLOUDFONT].UpdateCloud(true);


        }

        private void TaskHistoryFontFinished(IAsyncResult result)
        {
            if (result != null)
            {
                UpdateCloudHistoryData();
            }
        }

        private void UpdateCloudHistoryData()
        {
            if (InvokeRequired)
            {
                Action me = UpdateCloudHistoryData;
                BeginInvoke(me);
                return;
            }
            pnlSettings[PAGE_CLOUDHISTORY].UpdateCloud(true);


        }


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetting));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlSettingContent = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblGeneral = new BaseUI.KLabel();
            this.lblCloudClip = new BaseUI.KLabel();
            this.lblCloudHistroy = new BaseUI.KLabel();
            this.lblCouldFont = new BaseUI.KLabel();
            this.lblPlay = new BaseUI.KLabel();
            this.lblAbout = new BaseUI.KLabel();
            this.picDividerH = new System.Windows.Forms.PictureBox();
            this.picDividerV = new System.Windows.Forms.PictureBox();
            this.pnlButtonBottom = new System.Windows.Forms.Panel();
            this.button_Ok_Cancel1 = new BaseUI.Dialog.BottomButton.Button_Ok_Cancel();
            this.content.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDividerH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDividerV)).BeginInit();
            this.pnlButtonBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.BackColor = System.Drawing.Color.Transparent;
            this.content.Controls.Add(this.picDividerV);
            this.content.Controls.Add(this.pnlSettingContent);
            this.content.Controls.Add(this.flowLayoutPanel1);
            this.content.Controls.Add(this.picDividerH);
            this.content.Controls.Add(this.pnlButtonBottom);
            resources.ApplyResources(this.content, "content");
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Name = "pnlContent";
            // 
            // pnlSettingContent
            // 
            this.pnlSettingContent.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pnlSettingContent, "pnlSettingContent");
            this.pnlSettingContent.Name = "pnlSettingContent";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(245,250,253);
            this.flowLayoutPanel1.Controls.Add(this.lblGeneral);
            this.flowLayoutPanel1.Controls.Add(this.lblCloudClip);
            this.flowLayoutPanel1.Controls.Add(this.lblCloudHistroy);
            this.flowLayoutPanel1.Controls.Add(this.lblCouldFont);
            this.flowLayoutPanel1.Controls.Add(this.lblPlay);
            this.flowLayoutPanel1.Controls.Add(this.lblAbout);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblGeneral
            // 
            this.lblGeneral.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblGeneral, "lblGeneral");
            this.lblGeneral.ForeColor = System.Drawing.Color.FromArgb(52,52,52);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblCloudClip
            // 
            this.lblCloudClip.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCloudClip, "lblCloudClip");
            this.lblCloudClip.ForeColor = System.Drawing.Color.FromArgb(52,52,52);
            this.lblCloudClip.Name = "lblCloudClip";
            this.lblCloudClip.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblCloudHistroy
            // 
            this.lblCloudHistroy.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCloudHistroy, "lblCloudHistroy");
            this.lblCloudHistroy.ForeColor = System.Drawing.Color.FromArgb(52,52,52);
            this.lblCloudHistroy.Name = "lblCloudHistroy";
            this.lblCloudHistroy.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblCouldFont
            // 
            this.lblCouldFont.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCouldFont, "lblCouldFont");
            this.lblCouldFont.ForeColor = System.Drawing.Color.FromArgb(52,52,52);
            this.lblCouldFont.Name = "lblCouldFont";
            this.lblCouldFont.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblPlay
            // 
            this.lblPlay.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPlay, "lblPlay");
            this.lblPlay.ForeColor = System.Drawing.Color.FromArgb(52,52,52);
            this.lblPlay.Name = "lblPlay";
            this.lblPlay.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblAbout
            // 
            this.lblAbout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblAbout, "lblAbout");
            this.lblAbout.ForeColor = System.Drawing.Color.FromArgb(52,52,52);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // picDividerH
            // 
            this.picDividerH.BackColor = System.Drawing.Color.FromArgb(226,231,238);
            resources.ApplyResources(this.picDividerH, "picDividerH");
            this.picDividerH.Name = "picDividerH";
            this.picDividerH.TabStop = false;
            // 
            // picDividerV
            // 
            this.picDividerV.BackColor = System.Drawing.Color.FromArgb(226,231,238);
            resources.ApplyResources(this.picDividerV, "picDividerV");
            this.picDividerV.Name = "picDividerV";
            this.picDividerV.TabStop = false;
            // 
            // pnlButtonBottom
            // 
            this.pnlButtonBottom.Controls.Add(this.button_Ok_Cancel1);
            resources.ApplyResources(this.pnlButtonBottom, "pnlButtonBottom");
            this.pnlButtonBottom.Name = "pnlButtonBottom";
            // 
            // button_Ok_Cancel1
            // 
            this.button_Ok_Cancel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.button_Ok_Cancel1, "button_Ok_Cancel1");
            this.button_Ok_Cancel1.Name = "button_Ok_Cancel1";
            // 
            // FrmSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetting";
            this.content.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDividerH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDividerV)).EndInit();
            this.pnlButtonBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// The constructor gathers the six KLabel fields into lblSettings in page order.
        /// </summary>
        private KLabel lblCloudHistroy;
        private KLabel lblCloudClip;
        private KLabel lblPlay;
        private KLabel lblGeneral;
        private Panel pnlContent;
        private Panel pnlSettingContent;
        private FlowLayoutPanel flowLayoutPanel1;
        private KLabel lblAbout;
        private KLabel lblCouldFont;
        private PictureBox picDividerH;
        private PictureBox picDividerV;
        private Panel pnlButtonBottom;
        private Button_Ok_Cancel button_Ok_Cancel1;
    }
}
