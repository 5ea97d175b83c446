/*
 * Gives WinForms tool strips a custom look, mainly for drop-down menus. Drop-down strips get a red
 * rectangle border, and their selected, enabled items get a resource bitmap stretched behind them.
 * Every item's text is dark gray. Strip backgrounds, image margins and non-drop-down item
 * backgrounds are left unpainted. Each renderer instance copies its two bitmaps from the
 * application resources when it is created, and the paint overrides then read them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI
{
    /// <summary>
    /// 鍥炬爣鍗曚笅鎷夋ˉ鏈紑濮?
    /// </summary>
    public class ProfessionalToolStripRendererEx : ToolStripRenderer
    {
        public ProfessionalToolStripRendererEx()
        {
           
        }
        /// <summary>
        /// 缁樺埗棰勮鍥剧殑杈圭嚎
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderImageMargin(System.Windows.Forms.ToolStripRenderEventArgs e)
        {
        }
        /// <summary>
        /// 缁樺埗鍥炬爣鑿滃崟鐨勮竟妗嗭紝鍥犱负鍥炬爣鑿滃崟鏄簨浠跺姩鎬佸垱寤虹殑锛屾墍浠ヨ鍦ㄩ噸缁樹腑娣诲姞
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            ToolStrip currentToolStrip = e.ToolStrip  as ToolStrip;     //褰撳墠椤圭洰
            Graphics graphics = e.Graphics;                             //鐢诲竷
            Rectangle borderRect = e.AffectedBounds;

            // Only drop-down strips, such as menus and context menus, get a border; for any other
            // strip nothing is drawn, because the base method is not called.
            if (currentToolStrip is ToolStripDropDown)                  //鍒ゆ柇褰撳墠椤圭洰鏄惁鏄笅鍙戯紙鍗曢噷闈㈢殑鍥炬爣璧板姩浜嬩欢锛?
            {
                // A new brush and pen are built on every border paint, giving a 1-pixel red
                // outline of the affected bounds.
                System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                System.Drawing.Pen pen     = new System.Drawing.Pen(brush);
                graphics.DrawRectangle(pen,borderRect);//娣诲姞杈规
            }
        }

        /// <summary>
        /// 缁樺埗姣忎竴涓闆細琛ㄤ緥锛屽鏍峰紡锛堢粯鍒惰儗鏅級
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderMenuItemBackground(System.Windows.Forms.ToolStripItemRenderEventArgs e)
        {
            ToolStrip curtoolstrip = e.ToolStrip  as ToolStrip;         //璁剧疆褰撳墠椤圭洰
            ToolStripItem stripitem = e.Item       as ToolStripItem;     //璁剧疆椤圭洰闆嗗悎
            // A disabled item returns before anything is drawn, so it shows no background at all,
            // not even the base one, when hovered.
            if (!stripitem.Enabled)//濡傛灉琚鐢?                
            {
                return;         //鐩存帴閫€鍑?浠€涔堜篓?閮戒笉缁樺埗
            }
            Rectangle bgrec;            //姣忎竴涓粯鍒堕」鐨勮儗鏅浘
            Graphics g = e.Graphics;    //鐢诲竷
            bgrec = new Rectangle(Point.Empty, e.Item.Size);    //榛樿鐘舵€佷笅鐨勫浘鏍囨弿杈圭娍
            // For strips that are not drop-downs nothing is drawn here and the base method is not
            // called either.
            if (curtoolstrip is ToolStripDropDown)              //瀹瑰櫒鐨勬槸涓嬪彂椤?            
            {                //璁剧疆涓嬪彂鐘舵€?

                // Because this width is 0, both branches below shift X by exactly 4, so
                // right-to-left and left-to-right items get the same rectangle.
                int slectedColorBorderWidth = 0;

                if (stripitem.RightToLeft == RightToLeft.Yes)
                { //褰撳墠宸﹁打椤圭洰缁樺埗
                    bgrec.X += 4;
                }
                else
                {
                    bgrec.X += slectedColorBorderWidth + 4;
                }

                // The rectangle is inset 4 pixels on each side and trimmed 1 at the bottom: a
                // 120x22 item gives a rectangle at (4,0) of size 112x21.
                bgrec.Width -= slectedColorBorderWidth + 8;
                bgrec.Height -= 1;
                if (stripitem.Selected)//濡傛灉绉诲姩鍒伴」璺熷墠
                {    //缁樺埗绉诲姩璺熷墠鐘舵€?
                    // The hover bitmap is stretched to fill the whole inset rectangle.
                    e.Graphics.DrawImage(toolStripItemButton, bgrec);
                }
                else
                {
                    // Enabled items that are not selected fall back to the base renderer.
                    base.OnRenderMenuItemBackground(e);     //濡傛灉娌℃湁璺熷墠
                }
            }
        }
        /// <summary>
        /// 缁樺埗鍥炬爣鍙抽敭鑿滃崟鏂囧瓧
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            ToolStrip curtoolstrip = e.ToolStrip as ToolStrip;      //鍒ゆ柇椤圭洰
            // The color is set before the drop-down check, so it applies to every item on every
            // strip.
            e.TextColor = Color.FromArgb(51, 51, 51);//璁剧疆鏂囧瓧棰滆壊
            if (curtoolstrip is ToolStripDropDown && e.Item is ToolStripMenuItem)//鍒ゆ柇椤圭洰鏄笉鏄嬁鍙夛紝骞朵笖鏄笉鏄彍鍗曢」
            {     //鍓嶆彁鐐?
                // With this offset at 0, both branches leave X unchanged, so the rectangle written
                // back equals the original text rectangle.
                int iconwidth = 0;          //鍥炬爣璺濈
                Rectangle TextRec = e.TextRectangle;        //鏂囧瓧璺濇垨淇濆瓨
                if (e.Item.RightToLeft == RightToLeft.Yes)  //鍒ゆ柇鏄惁鏄彸杈规樉绀?
                {
                    TextRec.X -= iconwidth; //鏄彸杈?缁樺埗璺濈绠楀緱娓呮
                }
                else
                {
                    TextRec.X += iconwidth; //宸﹁竟鏄剧ず缁樺埗璺濈
                }
                e.TextRectangle = TextRec;  //淇濆瓨璺濈
            }
            base.OnRenderItemText(e);       //閲嶅啓缁樺埗
        }



        /// <summary>
        /// 缁樺埗铏氱嚎妗?
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // The empty body means this renderer paints no strip background.
            return;
        }
        protected virtual void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e)
        {
        }
        protected virtual void OnRenderToolStripContentPanelBackground(ToolStripContentPanelRenderEventArgs e)
        {
        }
        protected virtual void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e)
        {
        }
        protected virtual void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
        {
        }



        /// <summary>
        /// Each instance makes its own Bitmap copy of the resource image; field initializers run
        /// before the constructor body.
        /// </summary>
        private System.Drawing.Bitmap toolStripBackground = new System.Drawing.Bitmap((System.Drawing.Image)global::CloudClipApplication.Properties.Resources.menu_ToolStripBackground);

        private System.Drawing.Bitmap toolStripItemButton = new System.Drawing.Bitmap((System.Drawing.Image)global::CloudClipApplication.Properties.Resources.menu_ToolStrip_button);

    }

}
