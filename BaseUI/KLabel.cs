/*
 * Gives labels a TextStyle that chooses alignment, ellipsis, underline, wrapping, shadow, a fading
 * background or anti-aliased text. The TextStyle setter configures the base Label's properties
 * through ApplyAlign and ApplyUnderline, which KCheckBox and KLinkLabel share. GetPreferredSize,
 * OnPaintBackground and OnPaint then handle the styles the base Label cannot, with DrawText doing
 * the shadow and single-line drawing.
 */
using Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace BaseUI
{
    /// <summary>
    /// How a KLabel (and KCheckBox, KLinkLabel) lays out and draws its text.
    /// </summary>
    public enum TextStyle
    {
        /** 普通文本,与Label相同**/
        Normal = 0,
        /** 下划线**/
        Underline = 1,
        /** 左上对齐**/
        LeftTop,
        /** 左上对齐,加下划线**/
        LeftUnderLine,
        /** 左对齐,上下居中**/
        LeftBalance,
        /** 在边框之间居中**/
        BetweenBorder,
        /** 单行,超出部分显示省略号**/
        Single_Line,
        /** 按宽度折成多行**/
        Multi_Line,
        /** 文字带阴影**/
        Shadow,
        /** 背景色向两端渐隐**/
        Gradual,
        /** 抗锯齿文字**/
        AntiAlias,
        /** 抗锯齿文字,对齐像素网格**/
        AntiAliasGridFit,
        /// <summary>
        /// These aliases have the value 0, so choosing any of them behaves exactly as Normal.
        /// </summary>
        Regular = Normal,
        Default = Normal,
        None = Normal
    }

    public class KLabel : Label
    {
        private TextStyle mTextStyle = TextStyle.Normal;

        public KLabel()
        {
            base.Font = new Font(BaseFont.getFontName(), BaseFont.getFontSize());
        }

        [Browsable(true)]
        [DefaultValue(TextStyle.Normal)]
        public TextStyle TextStyle
        {
            get { return mTextStyle; }
            set
            {
                mTextStyle = value;
                // Styles other than the alignment ones leave TextAlign as it was, so switching to
                // them does not undo an alignment set by hand.
                ApplyAlign(this, value);
                AutoEllipsis = value == TextStyle.Single_Line;
                // Compatible rendering draws with GDI+, which honours the TextRenderingHint that
                // OnPaint sets for the two anti-alias styles.
                UseCompatibleTextRendering = value == TextStyle.AntiAlias || value == TextStyle.AntiAliasGridFit;
                ApplyUnderline(this, value);
                Invalidate();
            }
        }

        /// <summary>
        /// Underline styles put the underline on whatever font is set later, too.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            ApplyUnderline(this, mTextStyle);
            base.OnFontChanged(e);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (mTextStyle == TextStyle.Single_Line)
            {
                // The single-line size is the unwrapped text plus padding. For example, text
                // measuring 120 by 17 with padding 4 on each side gives 128 by 25.
                Size size = TextRenderer.MeasureText(Text, Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine);
                return new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
            }
            if (mTextStyle == TextStyle.Multi_Line && AutoSize && (MaximumSize.Width > 0 || Width > 0))
            {
                // Grows downwards only: the text wraps at the widest it may be, else at the current width.
                int width = MaximumSize.Width > 0 ? MaximumSize.Width : Width;
                // For example, MaximumSize.Width 200 with horizontal padding 10 wraps the text at
                // 190 and keeps the width at 200.
                Size size = TextRenderer.MeasureText(Text, Font, new Size(width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
                return new Size(width, size.Height + Padding.Vertical);
            }
            return base.GetPreferredSize(proposedSize);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // An empty size skips the gradient, because a LinearGradientBrush cannot be made from
            // an empty rectangle.
            if (mTextStyle != TextStyle.Gradual || Width <= 0 || Height <= 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            // The back colour is full in the middle and fades to the parent's colour at both ends.
            Color edge = Parent != null ? Parent.BackColor : Color.Transparent;
            e.Graphics.Clear(edge);
            // The brush's two end colours are replaced by a three-stop blend. On a 200 px wide
            // label, x 0 and x 200 take the edge colour and x 100 the full BackColor.
            using (var brush = new LinearGradientBrush(ClientRectangle, edge, BackColor, LinearGradientMode.Horizontal))
            {
                var blend = new ColorBlend();
                blend.Colors = new Color[] { edge, BackColor, edge };
                blend.Positions = new float[] { 0f, 0.5f, 1f };
                brush.InterpolationColors = blend;
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            switch (mTextStyle)
            {
                case TextStyle.AntiAlias:
                    // The hint has to be set before base.OnPaint, because the base draws with this
                    // same Graphics.
                    e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                    base.OnPaint(e);
                    break;
                case TextStyle.AntiAliasGridFit:
                    e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                    base.OnPaint(e);
                    break;
                case TextStyle.Shadow:
                    // Shadow keeps word wrapping, unlike Single_Line, which forces one line cut
                    // with an ellipsis.
                    DrawText(e.Graphics, TextFlags(TextAlign) | TextFormatFlags.WordBreak, true);
                    break;
                case TextStyle.Single_Line:
                    DrawText(e.Graphics, TextFlags(TextAlign) | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis, false);
                    break;
                // Every other style, including the alignment and underline ones, draws as a plain
                // Label, since their setup lives in properties.
                default:
                    base.OnPaint(e);
                    break;
            }
        }

        private void DrawText(Graphics g, TextFormatFlags flags, bool shadow)
        {
            if (Image != null)
            {
                // The image goes down first, under the text, placed by ImageAlign in the whole
                // client area with padding ignored.
                DrawImage(g, Image, ClientRectangle, ImageAlign);
            }
            Rectangle rect = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            if (shadow)
            {
                // The shadow is the same text in translucent black one pixel right and down. It is
                // drawn before the real text so it stays behind it.
                rect.Offset(1, 1);
                TextRenderer.DrawText(g, Text, Font, rect, Color.FromArgb(60, 0, 0, 0), flags);
                rect.Offset(-1, -1);
            }
            TextRenderer.DrawText(g, Text, Font, rect, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }

        internal static void ApplyAlign(Control control, TextStyle style)
        {
            ContentAlignment align;
            switch (style)
            {
                case TextStyle.LeftTop:
                case TextStyle.LeftUnderLine:
                    align = ContentAlignment.TopLeft;
                    break;
                case TextStyle.LeftBalance:
                    align = ContentAlignment.MiddleLeft;
                    break;
                case TextStyle.BetweenBorder:
                    align = ContentAlignment.MiddleCenter;
                    break;
                default:
                    return;
            }
            // CheckBox is a ButtonBase and LinkLabel a Label, so this one helper serves all three
            // controls; any other control is left unchanged.
            if (control is Label)
            {
                ((Label)control).TextAlign = align;
            }
            else if (control is ButtonBase)
            {
                ((ButtonBase)control).TextAlign = align;
            }
        }

        internal static void ApplyUnderline(Control control, TextStyle style)
        {
            // Any other style strips the underline, even one that came with a font set by hand.
            bool underline = style == TextStyle.Underline || style == TextStyle.LeftUnderLine;
            Font font = control.Font;
            // Setting Font below raises FontChanged, which calls back here; this test ends that
            // second call, because the new font already matches.
            if (font.Underline != underline)
            {
                control.Font = new Font(font, underline ? font.Style | FontStyle.Underline : font.Style & ~FontStyle.Underline);
            }
        }

        private static TextFormatFlags TextFlags(ContentAlignment align)
        {
            // Default means top-left, so TopLeft adds no flags. For example, BottomCenter gives
            // Bottom plus HorizontalCenter, and TopRight gives only Right.
            TextFormatFlags flags = TextFormatFlags.Default;
            if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                flags |= TextFormatFlags.VerticalCenter;
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                flags |= TextFormatFlags.Bottom;
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                flags |= TextFormatFlags.HorizontalCenter;
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                flags |= TextFormatFlags.Right;
            return flags;
        }
    }
}
