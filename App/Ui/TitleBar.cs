/*
 * The custom title area: a header panel with four hover buttons and a label, above a ModeSelector.
 * BindHost must be called after construction; it assigns the button images and actions, fills both
 * context menus and sends mouse-down events to the controller. The close button opens a modal
 * ConfirmForm and exits the application once the form reports confirmation. OnMenuItemClick
 * dispatches menu items by comparing their Name with localized strings. Background painting is
 * skipped, and OnPaint stretches the background image over the whole control itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using App.Assets;

namespace App.Ui
{
	public class TitleBar : UserControl
	{
		private AppController host;
		/// <summary>
		/// Stored separately from the close button's visibility, so the value is kept even when
		/// closeButton is null.
		/// </summary>
		private bool headerVisible;
		private System.ComponentModel.IContainer components;
		private StyledLabel titleLabel;
		private HoverButton hideButton;
		private HoverButton minimizeButton;
		private HoverButton menuButton;
		private ContextMenuStrip primaryMenu;
		private ContextMenuStrip secondaryMenu;
		public ModeSelector viewer;
		private Panel headerPanel;
		private HoverButton closeButton;
		public TitleBar()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Each call adds the menu items and event handlers again, so this is called once per host.
		/// </summary>
		public void BindHost(AppController owner)
		{
			this.host = owner;
			this.viewer.BindController(owner);
			string text = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
			// When the culture matches, this replaces the background image set in
			// InitializeComponent.
			if (text.Equals(StringTable.TextEntry196()))
			{
				this.BackgroundImage = LocalizedAssets.BitmapResource007();
			}
			this.hideButton.SetStateImages(ProviderImages.StateIconsPrimary);
			this.minimizeButton.SetStateImages(ProviderImages.StateIconsSecondary);
			this.menuButton.SetStateImages(ProviderImages.StateIconsTertiary);
			this.hideButton.SetClickAction(new Callbacks.VoidCallback(owner.Hide));
			this.minimizeButton.AddClickListener(new MouseEventHandler(this.OnMinimizeClick));
			this.menuButton.SetClickAction(new Callbacks.VoidCallback(this.ShowMenu));
			this.closeButton.SetStateImages(ProviderImages.CloseIcons);
			this.closeButton.AddClickListener(new MouseEventHandler(this.OnCloseClick));
			this.primaryMenu.Items.AddRange(this.BuildPrimaryMenuItems());
			this.secondaryMenu.Items.AddRange(this.BuildSecondaryMenuItems());
			// Mouse-down on the selector or on the header panel goes to the controller's handler.
			this.viewer.MouseDown += new MouseEventHandler(owner.OnTitleMouseDown);
			this.headerPanel.MouseDown += new MouseEventHandler(owner.OnTitleMouseDown);
		}
		public void SetHeaderVisible(bool visible)
		{
			if (this.closeButton != null)
			{
				this.closeButton.Visible = visible;
			}
			this.headerVisible = visible;
		}
		public bool IsHeaderVisible()
		{
			return this.headerVisible;
		}
		/// <summary>
		/// Opens menuButton's ContextMenuStrip, which InitializeComponent sets to secondaryMenu, at
		/// the point PositionHelper computes.
		/// </summary>
		private void ShowMenu()
		{
			Point menuLocation = PositionHelper.Locate(this.menuButton);
			this.menuButton.ContextMenuStrip.Show(this, menuLocation);
		}
		/// <summary>
		/// ShowDialog blocks until the dialog closes; OnConfirmClosed then acts on the result.
		/// </summary>
		private void OnCloseClick(object sender, MouseEventArgs e)
		{
			ConfirmForm confirmForm = new ConfirmForm();
			confirmForm.ShowInTaskbar = false;
			confirmForm.StartPosition = FormStartPosition.Manual;
			confirmForm.Location = PositionHelper.Locate(this.host, confirmForm);
			confirmForm.FormClosed += new FormClosedEventHandler(this.OnConfirmClosed);
			confirmForm.ShowDialog();
		}
		/// <summary>
		/// A form shown with ShowDialog is not disposed when it closes. This handler therefore
		/// unhooks itself and disposes the form after checking Confirmed.
		/// </summary>
		private void OnConfirmClosed(object sender, FormClosedEventArgs e)
		{
			ConfirmForm confirmForm = (ConfirmForm)sender;
			if (confirmForm != null && !confirmForm.IsDisposed)
			{
				if (confirmForm.Confirmed())
				{
					this.host.ExitApplication();
				}
				confirmForm.FormClosed -= new FormClosedEventHandler(this.OnConfirmClosed);
				confirmForm.Dispose();
			}
		}
		/// <summary>
		/// Only the second item has a Click handler; its Name routes it to the exit branch of
		/// OnMenuItemClick.
		/// </summary>
		private ToolStripItem[] BuildPrimaryMenuItems()
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.Size = new Size(160, 22);
			toolStripMenuItem.Text = LocalizedAssets.StringResource064();
			toolStripMenuItem.Name = LocalizedAssets.StringResource064();
			ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem();
			toolStripMenuItem2.Size = new Size(160, 22);
			toolStripMenuItem2.Text = LocalizedAssets.StringResource030();
			toolStripMenuItem2.Name = LocalizedAssets.StringResource030();
			toolStripMenuItem2.Click += new EventHandler(this.OnMenuItemClick);
			return new ToolStripItem[]
			{
				toolStripMenuItem,
				toolStripMenuItem2
			};
		}
		/// <summary>
		/// All three items share OnMenuItemClick. Each item's Name equals its Text, which sets the
		/// branch it takes.
		/// </summary>
		private ToolStripItem[] BuildSecondaryMenuItems()
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.Size = new Size(100, 22);
			toolStripMenuItem.Text = LocalizedAssets.StringResource055();
			toolStripMenuItem.Name = LocalizedAssets.StringResource055();
			toolStripMenuItem.Click += new EventHandler(this.OnMenuItemClick);
			ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem();
			toolStripMenuItem2.Name = LocalizedAssets.StringResource012();
			toolStripMenuItem2.Size = new Size(100, 22);
			toolStripMenuItem2.Text = LocalizedAssets.StringResource012();
			toolStripMenuItem2.Click += new EventHandler(this.OnMenuItemClick);
			ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem();
			toolStripMenuItem3.Size = new Size(160, 22);
			toolStripMenuItem3.Text = LocalizedAssets.StringResource064();
			toolStripMenuItem3.Name = LocalizedAssets.StringResource064();
			toolStripMenuItem3.Click += new EventHandler(this.OnMenuItemClick);
			return new ToolStripItem[]
			{
				toolStripMenuItem,
				toolStripMenuItem2,
				toolStripMenuItem3
			};
		}
		/// <summary>
		/// Names are checked in the order exit, options, MenuActions, splash. If two resources
		/// returned the same string, the first match would win.
		/// </summary>
		private void OnMenuItemClick(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
			if (toolStripMenuItem.Name == LocalizedAssets.StringResource030())
			{
				this.host.ExitApplication();
				return;
			}
			if (toolStripMenuItem.Name == LocalizedAssets.StringResource055())
			{
				this.host.ShowOptions();
				return;
			}
			if (toolStripMenuItem.Name == LocalizedAssets.StringResource012())
			{
				MenuActions.Run();
				return;
			}
			if (toolStripMenuItem.Name == LocalizedAssets.StringResource064())
			{
				SplashForm splashForm = new SplashForm();
				splashForm.ShowInTaskbar = false;
				splashForm.StartPosition = FormStartPosition.Manual;
				splashForm.Location = PositionHelper.Locate(this.host, splashForm);
				splashForm.ShowDialog();
			}
		}
		/// <summary>
		/// Left empty so the default background is not drawn under the image that OnPaint draws.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			this.DoubleBuffered = true;
			if (BackgroundImage != null)
			{
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				// The whole source image is scaled to the control's size; for example, a 200x50
				// image on a 400x75 control is stretched to 400x75.
				e.Graphics.DrawImage(BackgroundImage, new Rectangle(0, 0, Width, Height), 0, 0, BackgroundImage.Width, BackgroundImage.Height, GraphicsUnit.Pixel);
			}
			base.OnPaint(e);
		}
		private void OnMinimizeClick(object sender, MouseEventArgs e)
		{
			// Minimizes the host form, not this control.
			this.host.WindowState = FormWindowState.Minimized;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TitleBar));
			this.primaryMenu = new ContextMenuStrip(this.components);
			this.secondaryMenu = new ContextMenuStrip(this.components);
			this.headerPanel = new Panel();
			this.closeButton = new HoverButton();
			this.menuButton = new HoverButton();
			this.minimizeButton = new HoverButton();
			this.hideButton = new HoverButton();
			this.titleLabel = new StyledLabel();
			this.viewer = new ModeSelector();
			this.headerPanel.SuspendLayout();
			base.SuspendLayout();
			this.primaryMenu.Name = StringTable.TextEntry197();
			componentResourceManager.ApplyResources(this.primaryMenu, StringTable.TextEntry197());
			this.secondaryMenu.Name = StringTable.TextEntry198();
			componentResourceManager.ApplyResources(this.secondaryMenu, StringTable.TextEntry198());
			this.headerPanel.BackColor = Color.Transparent;
			this.headerPanel.Controls.Add(this.closeButton);
			this.headerPanel.Controls.Add(this.menuButton);
			this.headerPanel.Controls.Add(this.minimizeButton);
			this.headerPanel.Controls.Add(this.hideButton);
			this.headerPanel.Controls.Add(this.titleLabel);
			componentResourceManager.ApplyResources(this.headerPanel, StringTable.TextEntry41());
			this.headerPanel.Name = StringTable.TextEntry41();
			this.closeButton.BackColor = Color.Transparent;
			this.closeButton.BackgroundImage = LocalizedAssets.BitmapResource063();
			componentResourceManager.ApplyResources(this.closeButton, StringTable.TextEntry199());
			this.closeButton.ContextMenuStrip = this.secondaryMenu;
			this.closeButton.Name = StringTable.TextEntry199();
			this.closeButton.SetTextAlign(ContentAlignment.MiddleCenter);
			this.menuButton.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.menuButton, StringTable.TextEntry200());
			this.menuButton.ContextMenuStrip = this.secondaryMenu;
			this.menuButton.Name = StringTable.TextEntry200();
			this.menuButton.SetTextAlign(ContentAlignment.MiddleCenter);
			this.minimizeButton.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.minimizeButton, StringTable.TextEntry201());
			this.minimizeButton.Name = StringTable.TextEntry201();
			this.minimizeButton.SetTextAlign(ContentAlignment.MiddleCenter);
			this.hideButton.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.hideButton, StringTable.TextEntry79());
			this.hideButton.Name = StringTable.TextEntry79();
			this.hideButton.SetTextAlign(ContentAlignment.MiddleCenter);
			componentResourceManager.ApplyResources(this.titleLabel, StringTable.TextEntry20());
			this.titleLabel.BackColor = Color.Transparent;
			this.titleLabel.ForeColor = Color.White;
			this.titleLabel.Name = StringTable.TextEntry20();
			this.viewer.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.viewer, StringTable.TextEntry202());
			this.viewer.Name = StringTable.TextEntry202();
			componentResourceManager.ApplyResources(this, StringTable.TextEntry31());
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.BackgroundImage = LocalizedAssets.BitmapResource008();
			this.Controls.Add(this.headerPanel);
			this.Controls.Add(this.viewer);
			this.DoubleBuffered = true;
			this.Name = StringTable.TextEntry203();
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
