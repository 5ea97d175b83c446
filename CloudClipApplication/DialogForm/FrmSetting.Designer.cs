namespace CloudClipApplication.DialogForm
{
    partial class FrmSetting
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetting));
            this.pnlSetting = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlNormal = new System.Windows.Forms.Panel();
            this.lblTitle_Normal = new BaseUI.KLabel();
            this.divider_normal = new BaseUI.KLabel();
            this.ckbAutoUpdate = new System.Windows.Forms.CheckBox();
            this.ckbAutoRun = new System.Windows.Forms.CheckBox();
            this.pnlSharePlay = new System.Windows.Forms.Panel();
            this.divider_SharePlay = new BaseUI.KLabel();
            this.lblTitle_SharePlay = new BaseUI.KLabel();
            this.lblContent_SharePlay = new BaseUI.KLabel();
            this.pnlCloudHistory = new System.Windows.Forms.Panel();
            this.divider_history = new BaseUI.KLabel();
            this.lblTitle_history = new BaseUI.KLabel();
            this.lblContent_history = new BaseUI.KLabel();
            this.pnlCloudClip = new System.Windows.Forms.Panel();
            this.divider_clip = new BaseUI.KLabel();
            this.lblTitle_Clip = new BaseUI.KLabel();
            this.ckbClipOpen = new System.Windows.Forms.CheckBox();
            this.verticalDivide = new BaseUI.KLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblNormal = new BaseUI.KLabel();
            this.lblCloudClip = new BaseUI.KLabel();
            this.lblHistroy = new BaseUI.KLabel();
            this.lblPlay = new BaseUI.KLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDetermine = new BaseUI.KImageButton();
            this.btnCancel = new BaseUI.KImageButton();
            this.contentPanel.SuspendLayout();
            this.pnlSetting.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlNormal.SuspendLayout();
            this.pnlSharePlay.SuspendLayout();
            this.pnlCloudHistory.SuspendLayout();
            this.pnlCloudClip.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // formTitle
            // 
            this.formTitle.BackgroundImage = global::CloudClipApplication.Properties.Resources.dialog_top_backgroud;
            resources.ApplyResources(this.formTitle, "formTitle");
            // 
            // contentPanel
            // 
            this.contentPanel.BackgroundImage = global::CloudClipApplication.Properties.Resources.dialog_content_backgroud;
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Controls.Add(this.pnlSetting);
            // 
            // pnlSetting
            // 
            resources.ApplyResources(this.pnlSetting, "pnlSetting");
            this.pnlSetting.BackColor = System.Drawing.Color.Transparent;
            this.pnlSetting.Controls.Add(this.panel1);
            this.pnlSetting.Name = "pnlSetting";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.verticalDivide);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.pnlCloudClip);
            this.panel3.Controls.Add(this.pnlNormal);
            this.panel3.Controls.Add(this.pnlSharePlay);
            this.panel3.Controls.Add(this.pnlCloudHistory);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // pnlNormal
            // 
            this.pnlNormal.Controls.Add(this.lblTitle_Normal);
            this.pnlNormal.Controls.Add(this.divider_normal);
            this.pnlNormal.Controls.Add(this.ckbAutoUpdate);
            this.pnlNormal.Controls.Add(this.ckbAutoRun);
            resources.ApplyResources(this.pnlNormal, "pnlNormal");
            this.pnlNormal.Name = "pnlNormal";
            // 
            // lblTitle_Normal
            // 
            resources.ApplyResources(this.lblTitle_Normal, "lblTitle_Normal");
            this.lblTitle_Normal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitle_Normal.Name = "lblTitle_Normal";
            // 
            // divider_normal
            // 
            this.divider_normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(214)))), ((int)(((byte)(225)))));
            resources.ApplyResources(this.divider_normal, "divider_normal");
            this.divider_normal.Name = "divider_normal";
            // 
            // ckbAutoUpdate
            // 
            resources.ApplyResources(this.ckbAutoUpdate, "ckbAutoUpdate");
            this.ckbAutoUpdate.Name = "ckbAutoUpdate";
            this.ckbAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // ckbAutoRun
            // 
            resources.ApplyResources(this.ckbAutoRun, "ckbAutoRun");
            this.ckbAutoRun.Name = "ckbAutoRun";
            this.ckbAutoRun.UseVisualStyleBackColor = true;
            // 
            // pnlSharePlay
            // 
            this.pnlSharePlay.Controls.Add(this.divider_SharePlay);
            this.pnlSharePlay.Controls.Add(this.lblTitle_SharePlay);
            this.pnlSharePlay.Controls.Add(this.lblContent_SharePlay);
            resources.ApplyResources(this.pnlSharePlay, "pnlSharePlay");
            this.pnlSharePlay.Name = "pnlSharePlay";
            // 
            // divider_SharePlay
            // 
            this.divider_SharePlay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(214)))), ((int)(((byte)(225)))));
            resources.ApplyResources(this.divider_SharePlay, "divider_SharePlay");
            this.divider_SharePlay.Name = "divider_SharePlay";
            // 
            // lblTitle_SharePlay
            // 
            resources.ApplyResources(this.lblTitle_SharePlay, "lblTitle_SharePlay");
            this.lblTitle_SharePlay.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitle_SharePlay.Name = "lblTitle_SharePlay";
            // 
            // lblContent_SharePlay
            // 
            resources.ApplyResources(this.lblContent_SharePlay, "lblContent_SharePlay");
            this.lblContent_SharePlay.Name = "lblContent_SharePlay";
            // 
            // pnlCloudHistory
            // 
            this.pnlCloudHistory.Controls.Add(this.divider_history);
            this.pnlCloudHistory.Controls.Add(this.lblTitle_history);
            this.pnlCloudHistory.Controls.Add(this.lblContent_history);
            resources.ApplyResources(this.pnlCloudHistory, "pnlCloudHistory");
            this.pnlCloudHistory.Name = "pnlCloudHistory";
            // 
            // divider_history
            // 
            this.divider_history.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(214)))), ((int)(((byte)(225)))));
            resources.ApplyResources(this.divider_history, "divider_history");
            this.divider_history.Name = "divider_history";
            // 
            // lblTitle_history
            // 
            resources.ApplyResources(this.lblTitle_history, "lblTitle_history");
            this.lblTitle_history.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitle_history.Name = "lblTitle_history";
            // 
            // lblContent_history
            // 
            resources.ApplyResources(this.lblContent_history, "lblContent_history");
            this.lblContent_history.Name = "lblContent_history";
            // 
            // pnlCloudClip
            // 
            this.pnlCloudClip.Controls.Add(this.divider_clip);
            this.pnlCloudClip.Controls.Add(this.lblTitle_Clip);
            this.pnlCloudClip.Controls.Add(this.ckbClipOpen);
            resources.ApplyResources(this.pnlCloudClip, "pnlCloudClip");
            this.pnlCloudClip.Name = "pnlCloudClip";
            // 
            // divider_clip
            // 
            this.divider_clip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(214)))), ((int)(((byte)(225)))));
            resources.ApplyResources(this.divider_clip, "divider_clip");
            this.divider_clip.Name = "divider_clip";
            // 
            // lblTitle_Clip
            // 
            resources.ApplyResources(this.lblTitle_Clip, "lblTitle_Clip");
            this.lblTitle_Clip.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitle_Clip.Name = "lblTitle_Clip";
            // 
            // ckbClipOpen
            // 
            resources.ApplyResources(this.ckbClipOpen, "ckbClipOpen");
            this.ckbClipOpen.Name = "ckbClipOpen";
            this.ckbClipOpen.UseVisualStyleBackColor = true;
            // 
            // verticalDivide
            // 
            this.verticalDivide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(214)))), ((int)(((byte)(225)))));
            resources.ApplyResources(this.verticalDivide, "verticalDivide");
            this.verticalDivide.Name = "verticalDivide";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(251)))));
            this.flowLayoutPanel1.Controls.Add(this.lblNormal);
            this.flowLayoutPanel1.Controls.Add(this.lblCloudClip);
            this.flowLayoutPanel1.Controls.Add(this.lblHistroy);
            this.flowLayoutPanel1.Controls.Add(this.lblPlay);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblNormal
            // 
            resources.ApplyResources(this.lblNormal, "lblNormal");
            this.lblNormal.Name = "lblNormal";
            // 
            // lblCloudClip
            // 
            resources.ApplyResources(this.lblCloudClip, "lblCloudClip");
            this.lblCloudClip.Name = "lblCloudClip";
            // 
            // lblHistroy
            // 
            resources.ApplyResources(this.lblHistroy, "lblHistroy");
            this.lblHistroy.Name = "lblHistroy";
            // 
            // lblPlay
            // 
            resources.ApplyResources(this.lblPlay, "lblPlay");
            this.lblPlay.Name = "lblPlay";
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::CloudClipApplication.Properties.Resources.setting_dialog_bottom;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.btnDetermine);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Name = "panel2";
            // 
            // btnDetermine
            // 
            this.btnDetermine.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnDetermine, "btnDetermine");
            this.btnDetermine.Name = "btnDetermine";
            this.btnDetermine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetting";
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.formTitle, 0);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.contentPanel.ResumeLayout(false);
            this.pnlSetting.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlNormal.ResumeLayout(false);
            this.pnlNormal.PerformLayout();
            this.pnlSharePlay.ResumeLayout(false);
            this.pnlSharePlay.PerformLayout();
            this.pnlCloudHistory.ResumeLayout(false);
            this.pnlCloudHistory.PerformLayout();
            this.pnlCloudClip.ResumeLayout(false);
            this.pnlCloudClip.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlSetting;
        private BaseUI.KImageButton btnDetermine;
        private System.Windows.Forms.Panel pnlCloudClip;
        private System.Windows.Forms.CheckBox ckbClipOpen;
        private System.Windows.Forms.Panel pnlNormal;
        private System.Windows.Forms.CheckBox ckbAutoUpdate;
        private System.Windows.Forms.CheckBox ckbAutoRun;
        private System.Windows.Forms.Panel pnlCloudHistory;
        private System.Windows.Forms.Panel pnlSharePlay;
        private BaseUI.KLabel lblContent_history;
        private BaseUI.KLabel lblHistroy;
        private BaseUI.KLabel lblCloudClip;
        private BaseUI.KLabel lblPlay;
        private BaseUI.KLabel lblNormal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private BaseUI.KLabel verticalDivide;
        private BaseUI.KImageButton btnCancel;
        private BaseUI.KLabel lblTitle_Normal;
        private BaseUI.KLabel divider_normal;
        private BaseUI.KLabel divider_clip;
        private BaseUI.KLabel lblTitle_Clip;
        private BaseUI.KLabel divider_history;
        private BaseUI.KLabel lblTitle_history;
        private BaseUI.KLabel divider_SharePlay;
        private BaseUI.KLabel lblTitle_SharePlay;
        private BaseUI.KLabel lblContent_SharePlay;
    }
}
