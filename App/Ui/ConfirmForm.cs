/*
 * A confirmation dialog built on MainForm that records which button closed it. The constructor
 * sets the title and button images, then wires OK and cancel. Each handler sets Confirmed before
 * closing, so callers read Confirmed once the dialog has closed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Assets;

namespace App.Ui{
    public class ConfirmForm : MainForm {
        private bool confirmed;
        private IContainer components;
        private StyledLabel countLabel;
        private HoverButton cancelButton;
        private HoverButton okButton;
        private PictureBox topBarIcon;
        private StyledLabel noteLabel;
        private PictureBox logoBox;
			
		public ConfirmForm():base(){
			this.InitializeComponent();
			this.SetTitle(LocalizedAssets.StringResource030());
			okButton.SetStateImages(ProviderImages.StateIconsQuinary);
			cancelButton.SetStateImages(ProviderImages.StateIconsQuinary);
			okButton.AddClickListener(new MouseEventHandler(this.OnOkClick));
			cancelButton.AddClickListener(new MouseEventHandler(this.OnCancelClick));
		}

        /// <summary>
        /// The value stays false unless OK is clicked or a caller sets it, since the field starts
        /// false and only the two handlers assign it.
        /// </summary>
        public bool Confirmed
        {
            get { return confirmed; }
            set { confirmed = value; }
        }

        private void OnOkClick(object sender, MouseEventArgs e)
        {
            this.Confirmed = true;
            base.Close();
        }

        private void OnCancelClick(object sender, MouseEventArgs e)
        {
            this.Confirmed = false;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmForm));
            this.countLabel = new StyledLabel();
            this.okButton = new HoverButton();
            this.cancelButton = new HoverButton();
            this.topBarIcon = new System.Windows.Forms.PictureBox();
            this.noteLabel = new StyledLabel();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.Body.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topBarIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            this.SuspendLayout();
            this.Header.BackColor = System.Drawing.Color.Transparent;
            this.Header.BackgroundImage = LocalizedAssets.BitmapResource037();
            resources.ApplyResources(this.Header, global::StringTable.TextEntry5());
            this.Body.BackgroundImage = LocalizedAssets.BitmapResource033();
            resources.ApplyResources(this.Body, global::StringTable.TextEntry3());
            this.Body.Controls.Add(this.logoBox);
            this.Body.Controls.Add(this.cancelButton);
            this.Body.Controls.Add(this.okButton);
            this.Body.Controls.Add(this.countLabel);
            this.Body.Controls.Add(this.noteLabel);
            resources.ApplyResources(this.countLabel, global::StringTable.TextEntry42());
            this.countLabel.Name = global::StringTable.TextEntry42();
            this.okButton.BackColor = System.Drawing.Color.Transparent;
            this.okButton.BackgroundImage = LocalizedAssets.BitmapResource028();
            resources.ApplyResources(this.okButton, global::StringTable.TextEntry64());
            this.okButton.Name = global::StringTable.TextEntry64();
            this.okButton.SetTextAlign(System.Drawing.ContentAlignment.MiddleCenter);
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.BackgroundImage = LocalizedAssets.BitmapResource028();
            resources.ApplyResources(this.cancelButton, global::StringTable.TextEntry65());
            this.cancelButton.Name = global::StringTable.TextEntry65();
            this.cancelButton.SetTextAlign(System.Drawing.ContentAlignment.MiddleCenter);
            this.topBarIcon.BackgroundImage = LocalizedAssets.BitmapResource025();
            resources.ApplyResources(this.topBarIcon, global::StringTable.TextEntry66());
            this.topBarIcon.Name = global::StringTable.TextEntry66();
            this.topBarIcon.TabStop = false;
            resources.ApplyResources(this.noteLabel, global::StringTable.TextEntry13());
            this.noteLabel.Name = global::StringTable.TextEntry13();
            this.logoBox.BackgroundImage = LocalizedAssets.BitmapResource077();
            resources.ApplyResources(this.logoBox, global::StringTable.TextEntry7());
            this.logoBox.Name = global::StringTable.TextEntry7();
            this.logoBox.TabStop = false;
            resources.ApplyResources(this, global::StringTable.TextEntry31());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.topBarIcon);
            this.Name = global::StringTable.TextEntry67();
            this.Controls.SetChildIndex(this.topBarIcon, 0);
            this.Controls.SetChildIndex(this.Header, 0);
            this.Controls.SetChildIndex(this.Body, 0);
            this.Body.ResumeLayout(false);
            this.Body.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topBarIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
