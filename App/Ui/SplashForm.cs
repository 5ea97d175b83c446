/*
 * Shows a splash window that fills the Header and Body inherited from MainForm with resource
 * images and layout, sets its title, and closes when the close button is left-clicked.
 */
namespace App.Ui
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using App.Assets;

    public class SplashForm : MainForm
    {
        private IContainer components;
        private PictureBox backgroundPictureBox;
        private Panel contentPanel;
        private PictureBox logoPictureBox;
        private StyledLabel textLabel;
        private StyledLabel captionLabel;
        private HoverButton closeButton;

        public SplashForm()
        {
            // Must run first, because it creates closeButton, which the next two lines configure.
            this.InitializeComponent();
            base.SetTitle(LocalizedAssets.StringResource064());
            this.closeButton.SetStateImages(ProviderImages.StateIconsQuinary);
            this.closeButton.AddClickListener(new MouseEventHandler(this.OnCloseButtonClick));
        }

        private void OnCloseButtonClick(object sender, MouseEventArgs e)
        {
            // Right and middle clicks are ignored.
            if (e.Button == MouseButtons.Left)
            {
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex call with index 0 moves a control to the front, so Body ends up
        /// frontmost, then Header, with the background picture behind both.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashForm));
            this.backgroundPictureBox = new PictureBox();
            this.contentPanel = new Panel();
            this.closeButton = new HoverButton();
            this.captionLabel = new StyledLabel();
            this.textLabel = new StyledLabel();
            this.logoPictureBox = new PictureBox();
            this.Body.SuspendLayout();
            ((ISupportInitialize) this.backgroundPictureBox).BeginInit();
            this.contentPanel.SuspendLayout();
            ((ISupportInitialize) this.logoPictureBox).BeginInit();
            base.SuspendLayout();
            this.Header.BackgroundImage = (Image) LocalizedAssets.BitmapResource037();
            resources.ApplyResources(this.Header, StringTable.TextEntry5());
            this.Body.BackgroundImage = (Image) LocalizedAssets.BitmapResource033();
            resources.ApplyResources(this.Body, StringTable.TextEntry3());
            this.Body.Controls.Add(this.contentPanel);
            this.backgroundPictureBox.BackgroundImage = (Image) LocalizedAssets.BitmapResource025();
            resources.ApplyResources(this.backgroundPictureBox, StringTable.TextEntry66());
            this.backgroundPictureBox.Name = StringTable.TextEntry66();
            this.backgroundPictureBox.TabStop = false;
            this.contentPanel.BackColor = Color.White;
            this.contentPanel.Controls.Add(this.closeButton);
            this.contentPanel.Controls.Add(this.captionLabel);
            this.contentPanel.Controls.Add(this.textLabel);
            this.contentPanel.Controls.Add(this.logoPictureBox);
            resources.ApplyResources(this.contentPanel, StringTable.TextEntry41());
            this.contentPanel.Name = StringTable.TextEntry41();
            this.closeButton.BackColor = Color.Transparent;
            this.closeButton.BackgroundImage = (Image) LocalizedAssets.BitmapResource028();
            resources.ApplyResources(this.closeButton, StringTable.TextEntry64());
            this.closeButton.Name = StringTable.TextEntry64();
            this.closeButton.SetTextAlign(ContentAlignment.MiddleCenter);
            resources.ApplyResources(this.captionLabel, StringTable.TextEntry28());
            this.captionLabel.Name = StringTable.TextEntry28();
            resources.ApplyResources(this.textLabel, StringTable.TextEntry13());
            this.textLabel.Name = StringTable.TextEntry13();
            this.logoPictureBox.Image = (Image) LocalizedAssets.BitmapResource092();
            resources.ApplyResources(this.logoPictureBox, StringTable.TextEntry7());
            this.logoPictureBox.Name = StringTable.TextEntry7();
            this.logoPictureBox.TabStop = false;
            resources.ApplyResources(this, StringTable.TextEntry31());
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.backgroundPictureBox);
            base.Name = StringTable.TextEntry68();
            base.Controls.SetChildIndex(this.backgroundPictureBox, 0);
            base.Controls.SetChildIndex(this.Header, 0);
            base.Controls.SetChildIndex(this.Body, 0);
            this.Body.ResumeLayout(false);
            ((ISupportInitialize) this.backgroundPictureBox).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((ISupportInitialize) this.logoPictureBox).EndInit();
            base.ResumeLayout(false);
        }
    }
}
