/*
 * A strip of tab buttons for choosing one of three modes. BindController gives each tab its images
 * and routes a tab's selection to the controller's OnModeSelected. SelectMode stores the mode,
 * activates the matching tab and deactivates the other two.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;
using App.Assets;

namespace App.Ui
{
	public class ModeSelector : UserControl
	{		
		private AppController controller;
		public const int ModeFirst = 0;
		public const int ModeSecond = 1;
		public const int ModeThird = 2;
		private int selectedMode;
		private System.ComponentModel.IContainer components;
		private TabButton titleTab;
		private TabButton leftTab;
		private TabButton rightTab;
		private TabButton middleTab;
		private StyledLabel rightSpacer;
		private StyledLabel leftSpacer;
		private StyledLabel edgeSpacer;
		public ModeSelector()
		{
			this.InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
		}

		public void BindController(AppController appController)
		{
			controller = appController;
			titleTab.SetContent(LocalizedAssets.BitmapResource107(), ProviderImages.AppTitle);
			middleTab.SetContent(LocalizedAssets.BitmapResource106(), ProviderImages.FirstProviderName);
			leftTab.SetContent(LocalizedAssets.BitmapResource105(), ProviderImages.SecondProviderName);
			rightTab.SetContent(LocalizedAssets.BitmapResource109(), ProviderImages.ThirdProviderName);
			titleTab.SetSelectCallback(new Callbacks.IntCallback(appController.OnModeSelected));
			middleTab.SetSelectCallback(new Callbacks.IntCallback(appController.OnModeSelected));
			leftTab.SetSelectCallback(new Callbacks.IntCallback(appController.OnModeSelected));
			rightTab.SetSelectCallback(new Callbacks.IntCallback(appController.OnModeSelected));
		}

		/// <summary>
		/// 0 activates leftTab, 1 middleTab and 2 rightTab. Any other value is stored but leaves
		/// the tabs as they were.
		/// </summary>
		public void SelectMode(int mode)
		{
			selectedMode = mode;
			switch (mode)
			{
			case 1:
				middleTab.Activate();
				leftTab.Deactivate();
				rightTab.Deactivate();
				break;
			case 0:
				leftTab.Activate();
				middleTab.Deactivate();
				rightTab.Deactivate();
				break;
			case 2:
				rightTab.Activate();
				leftTab.Deactivate();
				middleTab.Deactivate();
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Returns the last value passed to SelectMode, or 0 before any call.
		/// </summary>
		public int GetMode()
		{
			return selectedMode;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// With Dock Left, the control added last is docked first. The strip therefore runs
		/// leftTab, leftSpacer, middleTab, rightSpacer, rightTab at x 0, 78, 83, 161 and 164.
		/// </summary>
		private void InitializeComponent()
		{
			rightTab = new TabButton();
			rightSpacer = new StyledLabel();
			middleTab = new TabButton();
			leftSpacer = new StyledLabel();
			leftTab = new TabButton();
			titleTab = new TabButton();
			edgeSpacer = new StyledLabel();
			this.SuspendLayout();
			rightTab.BackColor = Color.Transparent;
			rightTab.BackgroundImageLayout = ImageLayout.Stretch;
			rightTab.Dock = DockStyle.Left;
			rightTab.Location = new Point(164, 0);
			rightTab.Name = StringTable.TextEntry190();
			rightTab.Size = new Size(78, 75);
			rightTab.TabIndex = 2;
			rightSpacer.Dock = DockStyle.Left;
			rightSpacer.Location = new Point(161, 0);
			rightSpacer.Name = StringTable.TextEntry13();
			rightSpacer.Size = new Size(3, 75);
			rightSpacer.TabIndex = 3;
			middleTab.BackColor = Color.Transparent;
			middleTab.BackgroundImageLayout = ImageLayout.Stretch;
			middleTab.Dock = DockStyle.Left;
			middleTab.Location = new Point(83, 0);
			middleTab.Name = StringTable.TextEntry191();
			middleTab.Size = new Size(78, 75);
			middleTab.TabIndex = 1;
			leftSpacer.Dock = DockStyle.Left;
			leftSpacer.Location = new Point(78, 0);
			leftSpacer.Name = StringTable.TextEntry28();
			leftSpacer.Size = new Size(5, 75);
			leftSpacer.TabIndex = 4;
			leftTab.BackColor = Color.Transparent;
			leftTab.BackgroundImageLayout = ImageLayout.Stretch;
			leftTab.Dock = DockStyle.Left;
			leftTab.Location = new Point(0, 0);
			leftTab.Name = StringTable.TextEntry192();
			leftTab.Size = new Size(78, 75);
			leftTab.TabIndex = 0;
			titleTab.BackColor = Color.Transparent;
			titleTab.BackgroundImageLayout = ImageLayout.Stretch;
			titleTab.Dock = DockStyle.Left;
			titleTab.Location = new Point(0, 0);
			titleTab.Name = StringTable.TextEntry193();
			titleTab.Size = new Size(78, 75);
			titleTab.TabIndex = 0;
			edgeSpacer.Dock = DockStyle.Left;
			edgeSpacer.Location = new Point(0, 0);
			edgeSpacer.Name = StringTable.TextEntry194();
			edgeSpacer.Size = new Size(10, 75);
			edgeSpacer.TabIndex = 5;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(92, 131, 206);
			this.Controls.Add(rightTab);
			this.Controls.Add(rightSpacer);
			this.Controls.Add(middleTab);
			this.Controls.Add(leftSpacer);
			this.Controls.Add(leftTab);
			Name = StringTable.TextEntry195();
			Size = new Size(456, 75);
			this.ResumeLayout(false);
		}
	}
}
