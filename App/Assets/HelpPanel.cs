/*
 * Defines two user controls built from picture boxes and styled labels. LinkItem shows an icon and
 * caption over a stretched three-piece background, and AddClickHandler lets one mouse handler
 * serve the whole item. HelpPanel creates its own borderless host form and places itself inside
 * it. Its close button closes that form, whose FormClosed event callers reach through
 * AddFormClosed. Its open button starts a process with linkTarget as the argument.
 */
using App.Ui;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Assets
{
    public class LinkItem : UserControl
    {
        private IContainer components;
        private PictureBox leftPicbox;
        private PictureBox centerPicbox;
        private PictureBox rightPicbox;
        private FlowLayoutPanel contentFlow;
        public PictureBox Icon;
        public StyledLabel Caption;
        public LinkItem():base()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Child controls get their own mouse events, not the parent's, so the handler is added to
        /// the flow panel, caption and icon as well. The three background picture boxes are left
        /// out, so clicks on the border strips do nothing. Calling this twice adds the handler
        /// twice.
        /// </summary>
        public void AddClickHandler(MouseEventHandler mouseEventHandler)
        {
            this.MouseClick += mouseEventHandler;
            this.contentFlow.MouseClick += mouseEventHandler;
            this.Caption.MouseClick += mouseEventHandler;
            this.Icon.MouseClick += mouseEventHandler;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.leftPicbox = new System.Windows.Forms.PictureBox();
            this.centerPicbox = new System.Windows.Forms.PictureBox();
            this.rightPicbox = new System.Windows.Forms.PictureBox();
            this.contentFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.Icon = new System.Windows.Forms.PictureBox();
            this.Caption = new StyledLabel();
            ((System.ComponentModel.ISupportInitialize)(this.leftPicbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.centerPicbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPicbox)).BeginInit();
            this.contentFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Icon)).BeginInit();
            this.SuspendLayout();
            this.leftPicbox.BackgroundImage = LocalizedAssets.BitmapResource119();
            this.leftPicbox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.leftPicbox.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPicbox.Location = new System.Drawing.Point(0, 0);
            this.leftPicbox.Margin = new System.Windows.Forms.Padding(0);
            this.leftPicbox.Name = global::StringTable.TextEntry7();
            this.leftPicbox.Size = new System.Drawing.Size(6, 20);
            this.leftPicbox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.leftPicbox.TabIndex = 0;
            this.leftPicbox.TabStop = false;
            this.centerPicbox.BackgroundImage = LocalizedAssets.BitmapResource120();
            this.centerPicbox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.centerPicbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPicbox.Location = new System.Drawing.Point(6, 0);
            this.centerPicbox.Margin = new System.Windows.Forms.Padding(0);
            this.centerPicbox.Name = global::StringTable.TextEntry26();
            this.centerPicbox.Size = new System.Drawing.Size(133, 20);
            this.centerPicbox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.centerPicbox.TabIndex = 1;
            this.centerPicbox.TabStop = false;
            this.rightPicbox.BackgroundImage = LocalizedAssets.BitmapResource121();
            this.rightPicbox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rightPicbox.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPicbox.Location = new System.Drawing.Point(133, 0);
            this.rightPicbox.Margin = new System.Windows.Forms.Padding(0);
            this.rightPicbox.Name = global::StringTable.TextEntry213();
            this.rightPicbox.Size = new System.Drawing.Size(6, 20);
            this.rightPicbox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.rightPicbox.TabIndex = 2;
            this.rightPicbox.TabStop = false;
            this.contentFlow.AutoSize = true;
            this.contentFlow.Controls.Add(this.Icon);
            this.contentFlow.Controls.Add(this.Caption);
            this.contentFlow.Location = new System.Drawing.Point(1, 1);
            this.contentFlow.Name = global::StringTable.TextEntry466();
            this.contentFlow.Size = new System.Drawing.Size(135, 16);
            this.contentFlow.TabIndex = 3;
            this.Icon.Image = LocalizedAssets.BitmapResource091();
            this.Icon.Location = new System.Drawing.Point(10, 2);
            this.Icon.Margin = new System.Windows.Forms.Padding(10, 2, 3, 0);
            this.Icon.Name = global::StringTable.TextEntry467();
            this.Icon.Size = new System.Drawing.Size(14, 14);
            this.Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Icon.TabIndex = 0;
            this.Icon.TabStop = false;
            this.Caption.AutoSize = true;
            this.Caption.Font = new System.Drawing.Font(global::StringTable.TextEntry19(), 9F);
            this.Caption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(95)))), ((int)(((byte)(127)))));
            this.Caption.Location = new System.Drawing.Point(30, 0);
            this.Caption.Name = global::StringTable.TextEntry468();
            this.Caption.Size = new System.Drawing.Size(102, 15);
            this.Caption.TabIndex = 1;
            this.Caption.Text = global::StringTable.TextEntry469();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.contentFlow);
            this.Controls.Add(this.rightPicbox);
            this.Controls.Add(this.centerPicbox);
            this.Controls.Add(this.leftPicbox);
            this.Name = global::StringTable.TextEntry470();
            this.Size = new System.Drawing.Size(139, 20);
            ((System.ComponentModel.ISupportInitialize)(this.leftPicbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.centerPicbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPicbox)).EndInit();
            this.contentFlow.ResumeLayout(false);
            this.contentFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Icon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
    public class HelpPanel : UserControl
    {
        private string linkTarget;
        private Form hostForm;
        private IContainer components;
        protected FlowLayoutPanel BodyFlow;
        protected TableLayoutPanel RootLayout;
        protected global::App.Ui.i HeaderIcon;
        protected TableLayoutPanel ContentLayout;
        protected PictureBox FooterPicture;
        private PictureBox logoPicture;
        private StyledLabel titleLabel;
        private StyledLabel limitLabel;
        private Panel buttonPanel;
        private HoverButton closeButton;
        private HoverButton openButton;
	    public HelpPanel():base()
        {
            // The form is created before InitializeComponent and receives this panel as a child
            // further down. Closing it through OnCloseClick raises the FormClosed event exposed by
            // AddFormClosed.
            this.hostForm = new System.Windows.Forms.Form();
            this.InitializeComponent();
            this.closeButton.AddClickListener(new MouseEventHandler(this.OnCloseClick));
            this.openButton.AddClickListener(new MouseEventHandler(this.OnOpenClick));
            this.HeaderIcon.A(LocalizedAssets.StringResource020());
            this.hostForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.hostForm.Controls.Add(this);
            this.hostForm.ShowInTaskbar = false;
            // With Manual start position, whoever shows hostForm must set its Location.
            this.hostForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            // This runs after InitializeComponent, so this image replaces the BackgroundImage
            // assigned there.
            this.logoPicture.BackgroundImage = ProviderImages.GetCultureLogo();
            this.openButton.SetStateImages(ProviderImages.StateIconsQuinary);
            this.closeButton.SetStateImages(ProviderImages.StateIconsQuinary);
        }
        public void AddFormClosed(FormClosedEventHandler handler)
        {
            this.hostForm.FormClosed += handler;
        }
        private void OnCloseClick(object sender, MouseEventArgs e)
        {
            this.hostForm.Close();
        }
        private void OnOpenClick(object sender, MouseEventArgs e)
        {
            // The program named by the string-table entry gets linkTarget as its argument string.
            System.Diagnostics.Process.Start(global::StringTable.TextEntry461(), this.linkTarget);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpPanel));
            this.BodyFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.RootLayout = new System.Windows.Forms.TableLayoutPanel();
            this.HeaderIcon = new global::App.Ui.i();
            this.ContentLayout = new System.Windows.Forms.TableLayoutPanel();
            this.logoPicture = new System.Windows.Forms.PictureBox();
            this.titleLabel = new StyledLabel();
            this.limitLabel = new StyledLabel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.closeButton = new HoverButton();
            this.openButton = new HoverButton();
            this.FooterPicture = new System.Windows.Forms.PictureBox();
            this.RootLayout.SuspendLayout();
            this.ContentLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FooterPicture)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.BodyFlow, global::StringTable.TextEntry51());
            this.BodyFlow.Name = global::StringTable.TextEntry51();
            resources.ApplyResources(this.RootLayout, global::StringTable.TextEntry70());
            this.RootLayout.Controls.Add(this.HeaderIcon, 0, 0);
            this.RootLayout.Controls.Add(this.ContentLayout, 0, 1);
            this.RootLayout.Controls.Add(this.FooterPicture, 0, 2);
            this.RootLayout.Name = global::StringTable.TextEntry70();
            resources.ApplyResources(this.HeaderIcon, global::StringTable.TextEntry462());
            this.HeaderIcon.Name = global::StringTable.TextEntry462();
            resources.ApplyResources(this.ContentLayout, global::StringTable.TextEntry8());
            this.ContentLayout.BackColor = System.Drawing.Color.Transparent;
            this.ContentLayout.BackgroundImage = LocalizedAssets.BitmapResource032();
            this.ContentLayout.Controls.Add(this.logoPicture, 0, 0);
            this.ContentLayout.Controls.Add(this.titleLabel, 0, 1);
            this.ContentLayout.Controls.Add(this.limitLabel, 0, 2);
            this.ContentLayout.Controls.Add(this.buttonPanel, 0, 3);
            this.ContentLayout.Name = global::StringTable.TextEntry8();
            this.logoPicture.BackgroundImage = LocalizedAssets.BitmapResource022();
            resources.ApplyResources(this.logoPicture, global::StringTable.TextEntry463());
            this.logoPicture.Name = global::StringTable.TextEntry463();
            this.logoPicture.TabStop = false;
            resources.ApplyResources(this.titleLabel, global::StringTable.TextEntry108());
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(131)))), ((int)(((byte)(216)))));
            this.titleLabel.Name = global::StringTable.TextEntry108();
            resources.ApplyResources(this.limitLabel, global::StringTable.TextEntry464());
            this.limitLabel.BackColor = System.Drawing.Color.Transparent;
            this.limitLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.limitLabel.Name = global::StringTable.TextEntry464();
            this.buttonPanel.BackColor = System.Drawing.Color.Transparent;
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Controls.Add(this.openButton);
            resources.ApplyResources(this.buttonPanel, global::StringTable.TextEntry41());
            this.buttonPanel.Name = global::StringTable.TextEntry41();
            this.closeButton.BackColor = System.Drawing.Color.Transparent;
            this.closeButton.BackgroundImage = LocalizedAssets.BitmapResource028();
            resources.ApplyResources(this.closeButton, global::StringTable.TextEntry65());
            this.closeButton.Name = global::StringTable.TextEntry65();
            this.closeButton.SetTextAlign(System.Drawing.ContentAlignment.MiddleCenter);
            this.openButton.BackColor = System.Drawing.Color.Transparent;
            this.openButton.BackgroundImage = LocalizedAssets.BitmapResource028();
            resources.ApplyResources(this.openButton, global::StringTable.TextEntry64());
            this.openButton.Name = global::StringTable.TextEntry64();
            this.openButton.SetTextAlign(System.Drawing.ContentAlignment.MiddleCenter);
            resources.ApplyResources(this.FooterPicture, global::StringTable.TextEntry7());
            this.FooterPicture.Image = LocalizedAssets.BitmapResource024();
            this.FooterPicture.Name = global::StringTable.TextEntry7();
            this.FooterPicture.TabStop = false;
            resources.ApplyResources(this, global::StringTable.TextEntry31());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RootLayout);
            this.Controls.Add(this.BodyFlow);
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = global::StringTable.TextEntry465();
            this.RootLayout.ResumeLayout(false);
            this.RootLayout.PerformLayout();
            this.ContentLayout.ResumeLayout(false);
            this.ContentLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FooterPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }    
}
