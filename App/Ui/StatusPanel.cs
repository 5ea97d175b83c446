/*
 * A white status strip with a fixed label and one link item. The three Show methods make the link
 * visible and set its caption and icon. Clicking the link refreshes the state object returned by
 * StateHolder.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using App.Assets;

namespace App.Ui
{
	public class StatusPanel : UserControl
	{
		private System.ComponentModel.IContainer components;
		private StyledLabel change;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private LinkItem linkItem;
		public StatusPanel()
		{
			InitializeComponent();
			// The label text is set once, from a resource string followed by the caption from
			// WindowDragger.
			change.Text = LocalizedAssets.StringResource066() + WindowDragger.BuildCaption();
			linkItem.AddClickHandler(new MouseEventHandler(this.OnLinkClick));
		}
		private void OnLinkClick(object sender, MouseEventArgs e)
		{
			StateHolder.GetState().Refresh();
		}
		public void ShowCount(int count)
		{
			linkItem.Visible = true;
			// count fills the placeholder in the format resource.
			linkItem.Caption.Text = string.Format(LocalizedAssets.StringResource009(), count);
			linkItem.Icon.Image = LocalizedAssets.BitmapResource091();
		}
		public void ShowEmpty()
		{
			linkItem.Visible = true;
			linkItem.Caption.Text = LocalizedAssets.StringResource008();
			linkItem.Icon.Image = LocalizedAssets.BitmapResource118();
		}
		public void ShowMessage()
		{
			linkItem.Visible = true;
			linkItem.Caption.Text = LocalizedAssets.StringResource020();
			linkItem.Icon.Image = LocalizedAssets.BitmapResource091();
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(StatusPanel));
			flowLayoutPanel1 = new FlowLayoutPanel();
			change = new StyledLabel();
			linkItem = new LinkItem();
			flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			flowLayoutPanel1.BackColor = Color.White;
			flowLayoutPanel1.BackgroundImage = LocalizedAssets.BitmapResource005();
			resources.ApplyResources(flowLayoutPanel1, StringTable.TextEntry51());
			flowLayoutPanel1.Controls.Add(change);
			flowLayoutPanel1.Controls.Add(linkItem);
			flowLayoutPanel1.Name = StringTable.TextEntry51();
			resources.ApplyResources(change, StringTable.TextEntry108());
			change.BackColor = Color.FromArgb(247, 250, 255);
			change.ForeColor = Color.FromArgb(78, 95, 127);
			change.Name = StringTable.TextEntry108();
			resources.ApplyResources(linkItem, StringTable.TextEntry188());
			linkItem.BackColor = Color.Transparent;
			linkItem.Name = StringTable.TextEntry188();
			resources.ApplyResources(this, StringTable.TextEntry31());
			AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(flowLayoutPanel1);
			Name = StringTable.TextEntry189();
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
