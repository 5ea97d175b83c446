namespace CloudClipApplication.Clip.Cloud
{
    partial class ClipCloudItem_Text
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
            this.lblClip = new CloudClipApplication.Clip.Cloud.RichReadOnlyText_ForCloud();
            this.SuspendLayout();
            // 
            // lblClip
            // 
            this.lblClip.BackColor = System.Drawing.Color.White;
            this.lblClip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblClip.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblClip.Font = new System.Drawing.Font("Arial", 9F);
            this.lblClip.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblClip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblClip.Location = new System.Drawing.Point(15, 14);
            this.lblClip.Name = "lblClip";
            this.lblClip.ReadOnly = true;
            this.lblClip.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblClip.ShortcutsEnabled = false;
            this.lblClip.Size = new System.Drawing.Size(200, 30);
            this.lblClip.TabIndex = 5;
            this.lblClip.Text = "Label";
            // 
            // ClipCloudItem_Text
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblClip);
            this.Name = "ClipCloudItem_Text";
            this.Size = new System.Drawing.Size(230, 60);
            this.ResumeLayout(false);
        }

        private RichReadOnlyText_ForCloud lblClip;
    }
}
