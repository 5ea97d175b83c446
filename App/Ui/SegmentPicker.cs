/*
 * Draws a column of three framed cells, each holding an image, and reports the clicked cell's
 * index through an IntCallback. OnMouseMove maps the pointer to an index, or -1 when it is in no
 * cell. SetHoveredIndex stores that index and repaints only when it changes. OnPaint draws the
 * grid plus a thick highlight on the hovered cell, and OnClick passes the stored index on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Assets;

namespace App.Ui
{

    public class SegmentPicker : UserControl
    {
        /// <summary>
        /// Each cell is 560 by 60 and sits 20 pixels in from the top-left of a 580 by 80 slot. The
        /// leftover strips count as no cell.
        /// </summary>
        private const int CellHeight = 60;
        private const int CellWidth = 560;
        private const int OffsetX = 20;
        private const int OffsetY = 20;
        private const int ColumnWidth = 580;
        private const int RowHeight = 80;

        private Bitmap[] images;
		private Callbacks.IntCallback callback;
        private IContainer components;
        private Pen gridPen = new Pen(Color.FromArgb(0xdf, 0xdf, 0xdf), 1f);
        private Pen highlightPen = new Pen(Color.FromArgb(0xaf, 0xca, 0xff), 4f);
        private int hoveredIndex = -1;

        public SegmentPicker():base(){
            this.InitializeComponent();
			// OnPaint indexes entries 0 to 2, so this array needs at least three images.
			this.images = new Bitmap[] { new Bitmap(LocalizedAssets.BitmapResource072()), new Bitmap(LocalizedAssets.BitmapResource068()), LocalizedAssets.BitmapResource075() };
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
		}

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Example at point (100, 190): row = 190 / 80 = 2, and 190 % 80 = 30 is at least 20,
            // so row stays 2. Column = 100 / 580 = 0, and 100 % 580 = 100, so column stays 0 and
            // the index is 2. At y = 170, 170 % 80 = 10 falls in the top gap, so row becomes -1.
            int row = e.Y / RowHeight;
            int column = e.X / ColumnWidth;
            if ((e.Y % RowHeight) < OffsetY)
            {
                row = -1;
            }
            if ((e.X % ColumnWidth) < OffsetX)
            {
                column = -1;
            }
            // With a single column, row + column equals the row, giving 0 to 2. Any other position
            // clears the hover.
            if (((row < 3) && (column < 1)) && ((row >= 0) && (column >= 0)))
            {
                this.SetHoveredIndex((row + column));
            }
            else
            {
                this.SetHoveredIndex(-1);
            }
        }

        public void SetCallback(Callbacks.IntCallback callback)
        {
            this.callback = callback;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A click in a gap or outside the cells sends nothing, because hoveredIndex is -1
            // then.
            if ((this.hoveredIndex >= 0) && (callback != null))
            {
                callback(this.hoveredIndex);
            }
        }

        private void SetHoveredIndex(int index)
        {
            if (this.hoveredIndex != index)
            {
                this.hoveredIndex = index;
                base.Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    int index = i + j;
                    int x = (j * ColumnWidth) + OffsetX;
                    int y = (i * RowHeight) + OffsetY;
                    Rectangle rect = new Rectangle(x + 235, y + 15, 90, 30);
                    e.Graphics.DrawImage(images[index], rect);
                    e.Graphics.DrawRectangle(gridPen, x, y, CellWidth, CellHeight);
                }
            }
            if (this.hoveredIndex >= 0)
            {
                // Division and remainder by the single column turn the index back into row = index
                // and column = 0.
                int row = this.hoveredIndex / 1;
                int column = this.hoveredIndex % 1;
                int x = (column * ColumnWidth) + OffsetX;
                int y = (row * RowHeight) + OffsetY;
                e.Graphics.DrawRectangle(highlightPen, new Rectangle(x, y, CellWidth, CellHeight));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Images are disposed after base disposal and set to null, so a second Dispose call
            // skips them.
            for (int i = 0; i < this.images.Length; i++)
            {
                if (this.images[i] != null)
                {
                    this.images[i].Dispose();
                    this.images[i] = null;
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Highlight;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = global::StringTable.TextEntry72();
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ResumeLayout(false);

        }
    }
}
