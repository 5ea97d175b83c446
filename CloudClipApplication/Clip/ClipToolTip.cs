/*
 * A user control that shows a caption label followed by a content label in a flow layout.
 * setClipText puts the given text into the content label on a single line.
 */
namespace CloudClipApplication.Clip
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BaseUI;

    public class ClipToolTip : UserControl
    {
        private IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        protected KLabel kLabel1;
        public KLabel lblContent;

        public ClipToolTip()
        {
            this.InitializeComponent();
        }

        public void setClipText(string text)
        {
            // Null or empty text is assigned unchanged. Otherwise each carriage return and each
            // line feed becomes a space, so "a\r\nb" shows as "a  b" with two spaces.
            if ((text != null) && (text.Length > 0))
            {
                text = text.Replace("\r", " ");
                text = text.Replace("\n", " ");
            }
            this.lblContent.Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CloudClipApplication.Clip.ClipToolTip));
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.kLabel1 = new KLabel();
            this.lblContent = new KLabel();
            this.flowLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.kLabel1);
            this.flowLayoutPanel1.Controls.Add(this.lblContent);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            resources.ApplyResources(this.kLabel1, "kLabel1");
            this.kLabel1.BackColor = Color.Transparent;
            this.kLabel1.ForeColor = Color.FromArgb(0x34, 0x34, 0x34);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.TextStyle = BaseUI.TextStyle.Normal;
            resources.ApplyResources(this.lblContent, "lblContent");
            this.lblContent.BackColor = Color.Transparent;
            this.lblContent.ForeColor = Color.FromArgb(0x34, 0x34, 0x34);
            this.lblContent.Name = "lblContent";
            this.lblContent.TextStyle = BaseUI.TextStyle.Normal;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.flowLayoutPanel1);
            base.Name = "ClipToolTip";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
