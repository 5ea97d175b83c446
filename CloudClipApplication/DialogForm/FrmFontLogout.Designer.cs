using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm
{
	public class FrmFontLogout : BaseUI.KCustomDialog
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FrmFontLogout():base()
		{
			this.InitializeComponent();
			this.Title = Properties.Resources.Tip; 
			this.lblTip.Text = Properties.Resources.Font_Upload_Cache_Clear_Tip;
		}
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
			this.lblTip = new BaseUI.KLabel();
            this.button_Logout_Cancel1 = new BaseUI.Dialog.BottomButton.Button_Logout_Cancel();
            this.content.SuspendLayout();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.Controls.Add(this.button_Logout_Cancel1);
            this.content.Controls.Add(this.lblTip);
            this.content.Padding = new System.Windows.Forms.Padding(25, 0, 25, 0);
            this.content.Size = new System.Drawing.Size(362, 100);
            // 
            // lblTip
            // 
            this.lblTip.BackColor = System.Drawing.Color.Transparent;
            this.lblTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblTip.Location = new System.Drawing.Point(25, 0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Padding = new System.Windows.Forms.Padding(0, 8, 0, 5);
            this.lblTip.Size = new System.Drawing.Size(312, 57);
            this.lblTip.TabIndex = 0;
            this.lblTip.Text = "Some cloud fonts are being uploaded now, they will fail to be uploaded if you sig" +
                "n out now.";
            this.lblTip.TextStyle = BaseUI.TextStyle.Single_Line;
            // 
            // button_Logout_Cancel1
            // 
            this.button_Logout_Cancel1.BackColor = System.Drawing.Color.Transparent;
            this.button_Logout_Cancel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_Logout_Cancel1.Location = new System.Drawing.Point(25, 60);
            this.button_Logout_Cancel1.Name = "button_Logout_Cancel1";
            this.button_Logout_Cancel1.Size = new System.Drawing.Size(312, 40);
            this.button_Logout_Cancel1.TabIndex = 1;
            // 
            // FrmFontLogout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(365, 138);
            this.Name = "FrmFontLogout";
            this.ShowInTaskbar = false;
            this.Text = "FrmFontLogout";
            this.content.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		private BaseUI.KLabel lblTip;
		private BaseUI.Dialog.BottomButton.Button_Logout_Cancel button_Logout_Cancel1;
	}
}
