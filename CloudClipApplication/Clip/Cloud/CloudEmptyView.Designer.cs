namespace CloudClipApplication.Clip.Cloud
{
    partial class CloudEmptyView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.kLabel1 = new BaseUI.KLabel();
            this.kLabel2 = new BaseUI.KLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // kLabel1
            // 
            this.kLabel1.BackColor = System.Drawing.Color.Transparent;
            this.kLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.kLabel1.ForeColor = System.Drawing.Color.Gray;
            this.kLabel1.Location = new System.Drawing.Point(0, 0);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.Size = new System.Drawing.Size(235, 111);
            this.kLabel1.TabIndex = 0;
            this.kLabel1.Text = "( No items )";
            this.kLabel1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.kLabel1.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // kLabel2
            // 
            this.kLabel2.BackColor = System.Drawing.Color.Transparent;
            this.kLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kLabel2.Font = new System.Drawing.Font("Arial", 9F);
            this.kLabel2.ForeColor = System.Drawing.Color.Gray;
            this.kLabel2.Location = new System.Drawing.Point(0, 0);
            this.kLabel2.Name = "kLabel2";
            this.kLabel2.Size = new System.Drawing.Size(235, 140);
            this.kLabel2.TabIndex = 1;
            this.kLabel2.Text = "Try to clip some items to cloud";
            this.kLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.kLabel2.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.kLabel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(235, 111);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.kLabel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 128);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(235, 140);
            this.panel2.TabIndex = 3;
            // 
            // CloudEmptyView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CloudEmptyView";
            this.Size = new System.Drawing.Size(235, 268);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private BaseUI.KLabel kLabel1;
        private BaseUI.KLabel kLabel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

    }
}
