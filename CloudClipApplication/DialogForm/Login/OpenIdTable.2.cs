/*
 * Draws a one-column, two-row table of clickable logo cells and reports which cell the user
 * clicks. Mouse moves map the pointer to a cell index using the shared padding and size constants.
 * A changed index triggers a repaint that outlines that cell, and a click passes the current index
 * to the handler set by setLogoClickHandler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CloudClipApplication.Res.Delegates;
using Base;
using CloudClipApplication.Properties;

namespace CloudClipApplication.DialogForm.Login
{
	public class OpenIdTable : UserControl
	{
		private const int COLUMN = 1;//列数
		private const int ROW = 2;//行数
		private const int ITEM_HEIGHT = 60;
		private const int ITEM_WIDTH = 560;
		private const int TOTAL_WIDTH = ITEM_WIDTH * COLUMN;
		private const int TOTAL_HEIGHT = ITEM_HEIGHT * ROW;
		private const int PADDING_LEFT = 20;
		private const int PADDING_TOP = 20;
		/// <summary>
		/// Each cell starts after a 20-pixel gap, so cells repeat every 580 pixels across and every
		/// 80 pixels down.
		/// </summary>
		private const int ITEM_WIDTH_WITH_PADDING = ITEM_WIDTH + PADDING_LEFT;
		private const int ITEM_HEIGHT_WITH_PADDING = ITEM_HEIGHT + PADDING_TOP;
		
		private Bitmap[] bitmaps;
		
		private Pen strokePen = new Pen(Color.FromArgb(223, 223, 223), 1.0f);
		
		private Pen highLightPen = new Pen(Color.FromArgb(175, 202, 255), 4.0f);
		
		private SimpleIntAction clickHandler;

		
		private int selectIndex = -1;
		
		public OpenIdTable() {
			InitializeComponent ();
			bitmaps = new Bitmap[]{new Bitmap(Resources.logo_google),new Bitmap(Resources.logo_aol)};

			this.SetStyle(ControlStyles.AllPaintingInWmPaint
			              |ControlStyles.DoubleBuffer
			              |ControlStyles.UserPaint, true);
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			
			int rowIndex = e.Y / ITEM_HEIGHT_WITH_PADDING;
			int columnIndex = e.X / ITEM_WIDTH_WITH_PADDING;
			
			// A remainder below the padding means the pointer is in the gap before a cell. For e.Y
			// 85, 85 / 80 gives row 1, but 85 % 80 is 5, so no row is hit; e.Y 100 gives row 1.
			if(e.Y % ITEM_HEIGHT_WITH_PADDING < PADDING_TOP){
				rowIndex = -1;
			}
			
			if(e.X % ITEM_WIDTH_WITH_PADDING < PADDING_LEFT){
				columnIndex = -1;
			}
			
			if(rowIndex < ROW && columnIndex < COLUMN && rowIndex>=0 && columnIndex>=0){
				setSelectIndex( rowIndex * COLUMN + columnIndex);
			}else{
				setSelectIndex(-1);
			}
		}
		
		public void setLogoClickHandler(SimpleIntAction action){
			clickHandler = action;
		}
		
		protected override void OnClick(EventArgs e) {
			base.OnClick (e);
			if(selectIndex>=0 && clickHandler != null){
				clickHandler(selectIndex);
			}
		}
		
		private void setSelectIndex(int value){
			// Skipping unchanged values keeps each mouse move from forcing a synchronous repaint
			// through Refresh.
			if(selectIndex == value){
				return;
			}
			selectIndex = value;
			this.Refresh();
		}
		
		protected override void OnPaint(PaintEventArgs e){

			for(int r=0; r<ROW; r++){
				for(int c=0; c<COLUMN; c++){
				int index = r*COLUMN + c;
					int x = c * ITEM_WIDTH_WITH_PADDING + PADDING_LEFT;
					int y = r * ITEM_HEIGHT_WITH_PADDING + PADDING_TOP;
					
					// The 90x30 logo is centered in the 560x60 cell: (560 - 90) / 2 = 235 and (60
					// - 30) / 2 = 15.
					Rectangle rectLogo = new Rectangle(x + 235,
					                                   y + 15, 90,30);
					
					// The cell index picks the bitmap, so bitmaps needs at least ROW * COLUMN
					// entries; the highlight below is drawn after all cells so it lies on top.
					e.Graphics.DrawImage(bitmaps[index],rectLogo);
					
					e.Graphics.DrawRectangle(strokePen, x,y,TOTAL_WIDTH, ITEM_HEIGHT);
				}
			}
			
			if(selectIndex >= 0){
				int r = selectIndex / COLUMN;
				int c = selectIndex % COLUMN;
				
				int x = c * ITEM_WIDTH_WITH_PADDING + PADDING_LEFT;
				int y = r * ITEM_HEIGHT_WITH_PADDING + PADDING_TOP;
				
				e.Graphics.DrawRectangle(highLightPen,
				                         new Rectangle(x,y,TOTAL_WIDTH,ITEM_HEIGHT));
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
			for (int i = 0; i < bitmaps.Length; i++)
			{
				bitmaps[i].Dispose();
				bitmaps[i] = null;
			}
		}

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "OpenIdTable";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.ResumeLayout(false);
		}
	}
}
