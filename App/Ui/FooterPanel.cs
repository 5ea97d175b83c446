/*
 * Two user controls whose positions, sizes and text come from resources through ApplyResources.
 * StatusPanel2 holds two labels and a SegmentPicker, and its SetCallback forwards straight to the
 * picker. A clicked segment index therefore goes directly to the caller. FooterPanel shows a grey
 * text label and two images on a white background, and its OnPaint only calls the base.
 */
namespace App.Ui
{
	using App.Assets;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class StatusPanel2 : UserControl
	{
        private IContainer components;
        private StyledLabel centerLbl;
        private StyledLabel rightLbl;
        private SegmentPicker picker;

	    public StatusPanel2()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The panel keeps no copy of the callback. Calling this again replaces the picker's
        /// callback.
        /// </summary>
        public void SetCallback(Callbacks.IntCallback callback)
        {
            this.picker.SetCallback(callback);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusPanel2));
            this.picker = new SegmentPicker();
            this.rightLbl = new StyledLabel();
            this.centerLbl = new StyledLabel();
            this.SuspendLayout();
            this.picker.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picker, global::StringTable.TextEntry70());
            this.picker.Name = global::StringTable.TextEntry70();
            resources.ApplyResources(this.rightLbl, global::StringTable.TextEntry28());
            this.rightLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(95)))), ((int)(((byte)(127)))));
            this.rightLbl.Name = global::StringTable.TextEntry28();
            resources.ApplyResources(this.centerLbl, global::StringTable.TextEntry13());
            this.centerLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(95)))), ((int)(((byte)(127)))));
            this.centerLbl.Name = global::StringTable.TextEntry13();
            resources.ApplyResources(this, global::StringTable.TextEntry31());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picker);
            this.Controls.Add(this.rightLbl);
            this.Controls.Add(this.centerLbl);
            this.Name = global::StringTable.TextEntry71();
            this.ResumeLayout(false);
            this.PerformLayout();

        }       
    }

    public class FooterPanel : UserControl
	{
        private IContainer components;
        private StyledLabel dockTxt;
        private PictureBox dockImg;
        private PictureBox dockArrow;

	    public FooterPanel() {
			this.InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FooterPanel));
            this.dockTxt = new StyledLabel();
            this.dockImg = new System.Windows.Forms.PictureBox();
            this.dockArrow = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dockImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockArrow)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.dockTxt, global::StringTable.TextEntry13());
            this.dockTxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(129)))), ((int)(((byte)(129)))));
            this.dockTxt.Name = global::StringTable.TextEntry13();
            this.dockImg.Image = LocalizedAssets.BitmapResource036();
            resources.ApplyResources(this.dockImg, global::StringTable.TextEntry7());
            this.dockImg.Name = global::StringTable.TextEntry7();
            this.dockImg.TabStop = false;
            this.dockArrow.BackColor = System.Drawing.Color.Transparent;
            this.dockArrow.Image = LocalizedAssets.BitmapResource062();
            resources.ApplyResources(this.dockArrow, global::StringTable.TextEntry26());
            this.dockArrow.Name = global::StringTable.TextEntry26();
            this.dockArrow.TabStop = false;
            resources.ApplyResources(this, global::StringTable.TextEntry31());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dockArrow);
            this.Controls.Add(this.dockImg);
            this.Controls.Add(this.dockTxt);
            this.Name = global::StringTable.TextEntry69();
            ((System.ComponentModel.ISupportInitialize)(this.dockImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockArrow)).EndInit();
            this.ResumeLayout(false);

        }        
    }                                                         

}
