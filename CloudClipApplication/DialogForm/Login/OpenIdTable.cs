/*
 * Draws a one-column list of three OpenID sign-in entries and reports which one the user clicks.
 * Each entry is a 49-pixel logo followed by a colored bar with the provider name. initialView
 * fills the static infos array with one of four fixed provider sets, and OnPaint, OnMouseMove and
 * getUrls all index into that array. Mouse moves turn the cursor position into an entry index held
 * in selectIndex, and mouse down and up toggle mIsMouseDown. OnPaint uses those two fields to give
 * each bar its normal, hover or pressed color, and a click passes selectIndex to the handler set
 * by setLogoClickHandler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Base;
using CloudClipApplication.Properties;

namespace CloudClipApplication.DialogForm.Login
{
    public class OpenIdTable : UserControl
    {
        private const int COLUMN = 1; 
        private const int ROW = 3; 
        /// <summary>
        /// Logos are drawn square with this side length, which is also the height of the item and
        /// its colored bar.
        /// </summary>
        private const int ITEM_HEIGHT = 49; 
        private const int ITEM_WIDTH = 430; 
        private const int PADDING_LEFT = 105; 
        private const int PADDING_TOP = 25; 
        /// <summary>
        /// Each cell is its padding plus its item: 535 = 105 + 430 and 74 = 25 + 49. Dividing a
        /// coordinate by these gives the cell, and the remainder tells padding from item.
        /// </summary>
        private const int ITEM_WIDTH_WITH_PADDING = 535; 
        private const int ITEM_HEIGHT_WITH_PADDING = 74; 
        /// <summary>
        /// Bold 14-point font used for every provider name, created once per control.
        /// </summary>
        private Font font = new Font(BaseFont.getFontName(), 14, FontStyle.Bold);
      
        private Boolean mIsMouseDown = false;

        /// <summary>
        /// Index into infos of the entry under the cursor, or -1 over padding or outside the list.
        /// It is changed only through setSelectIndex.
        /// </summary>
        private int selectIndex = -1;

        public enum ViewType
        {
            EN_NORMAL,
            EN_MORE,
            CN_NORMAL,
            CN_MORE,
        }

        /// <summary>
        /// One provider entry: the URL that getUrls returns, the logo and display name, and bar
        /// colors for the normal, hovered and pressed states.
        /// </summary>
        private struct OpenIdInfo
        {
            public string Url;
            public Bitmap bitmap;
            public string name;
            public Color normalColor;
            public Color moveColor;
            public Color downColor;

            public OpenIdInfo(string url, Bitmap bitmap, string name, Color normalColor, Color moveColor, Color downColor)
            {
                this.Url = url;
                this.bitmap = bitmap;
                this.name = name;
                this.normalColor = normalColor;
                this.moveColor = moveColor;
                this.downColor = downColor;
            }
        }
        private static OpenIdInfo Google = new OpenIdInfo("https://www.google.com/accounts/o8/id", Resources.logo_google, "Google", Color.FromArgb(35, 160, 84), Color.FromArgb(49, 176, 99), Color.FromArgb(24, 144, 72));
        private static OpenIdInfo Aol = new OpenIdInfo("openid.aol.com", Resources.logo_aol, "Aol", Color.FromArgb(86, 86, 86), Color.FromArgb(101, 101, 101), Color.FromArgb(71, 71, 71));
        private static OpenIdInfo Twitter = new OpenIdInfo("twitter.com", Resources.logo_twitter, "Twitter", Color.FromArgb(44, 181, 225), Color.FromArgb(72, 198, 239), Color.FromArgb(31, 166, 211));
        private static OpenIdInfo QQ = new OpenIdInfo("qq.com", Resources.logo_qq, "QQ", Color.FromArgb(65, 157, 206), Color.FromArgb(26, 158, 231), Color.FromArgb(9, 132, 200));
        private static OpenIdInfo Sina = new OpenIdInfo("sina.com", Resources.logo_sina, Resources.public_openid_sina, Color.FromArgb(255, 160, 10), Color.FromArgb(249, 190, 96), Color.FromArgb(230, 166, 64));
        private static OpenIdInfo Facebook = new OpenIdInfo("facebook.com", Resources.logo_facebook, "Facebook", Color.FromArgb(82, 101, 166), Color.FromArgb(96, 114, 178), Color.FromArgb(69, 88, 153));

        /// <summary>
        /// This array is static, so the set chosen by the latest initialView call is shared by
        /// every OpenIdTable and by getUrls. It stays null until initialView is first called.
        /// </summary>
        private static OpenIdInfo[] infos = null;

        private static OpenIdInfo get(int index)
        {
            return infos[index];
        }

        /// <summary>
        /// index is the value given to the click handler and must fall within the current
        /// three-entry set.
        /// </summary>
        public static String getUrls(int index)
        {
            return get(index).Url;
        }


        /// <summary>
        /// Only swaps the array, so callers must Refresh the control for the new set to appear.
        /// </summary>
        public void initialView(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.EN_NORMAL:
                    infos = new OpenIdInfo[] { Google, Facebook, Twitter };
                    break;
                case ViewType.EN_MORE:
                    infos = new OpenIdInfo[] { Aol, QQ, Sina };
                    break;
                case ViewType.CN_NORMAL:
                    infos = new OpenIdInfo[] { QQ, Sina, Google };
                    break;
                case ViewType.CN_MORE:
                    infos = new OpenIdInfo[] { Facebook, Twitter, Aol };
                    break;

            }
        }

        public OpenIdTable()
        {          
            InitializeComponent();
            // Loads the English normal set before any painting, so infos is filled when OnPaint
            // first runs.
            initialView(ViewType.EN_NORMAL);
            //双缓存
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Double buffering keeps the frequent Refresh calls made during mouse moves from
            // flickering.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            //计算当前鼠标坐标位置所在的选项序号
            int rowIndex = e.Y / ITEM_HEIGHT_WITH_PADDING;
            // Example: at (200, 100), row = 100 / 74 = 1 with remainder 26 ≥ 25, and column = 200
            // / 535 = 0 with remainder 200 ≥ 105, so entry 1 is selected. At y = 80 the remainder
            // is 6, which is under 25, so the point lies in padding and the selection clears.
            int columnIndex = e.X / ITEM_WIDTH_WITH_PADDING;

            //计算鼠标坐标是否处于padding
            if (e.Y % ITEM_HEIGHT_WITH_PADDING < PADDING_TOP)
            {
                rowIndex = -1;
            }

            if (e.X % ITEM_WIDTH_WITH_PADDING < PADDING_LEFT)
            {
                columnIndex = -1;
            }

            //暂时没有进入OpenId选项区, 将哪个option的状态为Normal
            if (rowIndex >= ROW || columnIndex >= COLUMN 
                || rowIndex < 0 || columnIndex < 0)
            {
                setSelectIndex(-1);
                return;
            }

            //鼠标处于某个OpenId选项区
            setSelectIndex(rowIndex + columnIndex);

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Repaints immediately so the pressed color shows while the button is held.
            mIsMouseDown = true;
            Refresh();

        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            mIsMouseDown = false;

        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            //当鼠标脱离了控制控制, 就不用理会鼠标有没有弹起来了.
            mIsMouseDown = false;

        }
        /// <summary>
        /// Receives the index of the clicked entry; while this is null, clicks are ignored.
        /// </summary>
        private KAction<int> clickHandler = null;
        public void setLogoClickHandler(KAction<int> action)
        {
            clickHandler = action;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Clicks over padding or outside the list leave selectIndex at -1 and are not
            // reported.
            if (selectIndex >= 0 && clickHandler != null)
            {
                clickHandler(selectIndex);
            }
        }



        private void setSelectIndex(int value)
        {
            // Returning on an unchanged value avoids a repaint on every mouse move within the same
            // entry.
            if (selectIndex == value)
            {
                return;
            }
            selectIndex = value;
            Refresh();
        }

      

        protected override void OnPaint(PaintEventArgs e)
        {
            // With one column, i + j is just the row, so entries 0 to 2 are drawn top to bottom.
            for (int i = 0; i < ROW; i++)
            {
                for (int j = 0; j < COLUMN; j++)
                {
                    OpenIdInfo info = get(i + j);
                    // An entry whose Url is null is skipped and leaves its cell empty.
                    if (info.Url == null)
                    {
                        continue;
                    }

                    // Example for row 1: left = 0 * 535 + 105 = 105 and top = 1 * 74 + 25 = 99.
                    int left = j * ITEM_WIDTH_WITH_PADDING + PADDING_LEFT;
                    int top = i * ITEM_HEIGHT_WITH_PADDING + PADDING_TOP;

                    e.Graphics.DrawImage(info.bitmap, left, top, ITEM_HEIGHT, ITEM_HEIGHT);

                    Color ItemColor = info.normalColor;
                    // The entry under the cursor gets its pressed color while the button is down
                    // and its hover color otherwise.
                    if (selectIndex == i + j)
                    {
                        if (mIsMouseDown)
                        {
                            ItemColor = info.downColor;
                        }
                        else
                        {
                            ItemColor = info.moveColor;
                        }
                    }

                    SolidBrush solidBrush = new SolidBrush(ItemColor);
                    // The bar starts 10 pixels right of the logo, at left + 59. Its width of 430 -
                    // 49 - 10 = 371 keeps logo and bar within the 430-pixel item.
                    Rectangle rect = new Rectangle(left + ITEM_HEIGHT + 10, top, ITEM_WIDTH - ITEM_HEIGHT - 10, ITEM_HEIGHT);
                    e.Graphics.FillRectangle(solidBrush, rect);

                    // Names are drawn in white, 40 pixels into the bar and 13 pixels below its
                    // top.
                    e.Graphics.DrawString(info.name, font, new SolidBrush(Color.White), left + ITEM_HEIGHT + 10 + 40, top + 13);
                }
            }


        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
            	components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// With AutoScaleMode None the control is not rescaled, so the pixel constants used for
        /// drawing and hit testing keep matching it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OpenIdTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Highlight;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OpenIdTable";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ResumeLayout(false);

        }

    }//End Class
}
