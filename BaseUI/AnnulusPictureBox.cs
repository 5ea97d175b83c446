/*
 * Paints the picture box as a ring. The band between an outer ellipse and an inner ellipse inset
 * by AnnulusWidth is filled with BackColor. The control's Region is then clipped to that band,
 * which cuts away the corners and the centre.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI
{
    public class AnnulusPictureBox : System.Windows.Forms.PictureBox
    {
        private int annulusWidth;//注意环的宽度  
        /// <summary>
        /// Client size and ring width that the current Region was built from; OnPaint compares them
        /// to decide whether the Region must be rebuilt.
        /// </summary>
        private Size regionSize;
        private int regionAnnulusWidth;

        public AnnulusPictureBox()
        {
        }

       
        /// <summary>  
        /// 获得和设置注意环的宽度  
        /// </summary>  
        public int AnnulusWidth
        {
            get { return annulusWidth; }
            set { annulusWidth = value; }
        }

        /// <summary>  
        /// 重写OnPaint方法， 画成甜筒圈的样子当前控件  
        /// </summary>  
        /// <param name="e"></param>  
        protected override void OnPaint(PaintEventArgs e)
        {
            // 背景色  
            Color color = Color.Transparent;

            // 画这个控件  
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddEllipse(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            // The path's default alternate fill mode turns this inner ellipse into a hole, so a
            // 100x100 control with width 10 gets a hole at (10,10) sized 80x80.
            path.AddEllipse(annulusWidth, annulusWidth,
                this.ClientSize.Width - annulusWidth * 2,
                this.ClientSize.Height - annulusWidth * 2);
            Brush brush = new SolidBrush(this.BackColor);
            g.FillPath(brush, path);
            if (this.Region == null || regionSize != this.ClientSize || regionAnnulusWidth != annulusWidth)
            {
                regionSize = this.ClientSize;
                regionAnnulusWidth = annulusWidth;
                Region rg = new Region(path);
                this.Region = rg;
            }
            base.OnPaint(e);
        }  
    }
}
