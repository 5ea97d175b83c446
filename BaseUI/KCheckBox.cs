/*
 * A check box and a link label that start in the base font and take a TextStyle. The alignment
 * styles set their text alignment through KLabel's shared helpers. The check box also keeps the
 * underline styles on any later font, and the link label cuts single-line text with an ellipsis.
 */
using Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI
{
    public class KCheckBox : CheckBox
    {
        private TextStyle mTextStyle = TextStyle.Normal;

        public KCheckBox()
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
                KLabel.ApplyAlign(this, value);
                KLabel.ApplyUnderline(this, value);
            }
        }

        /// <summary>
        /// Runs ApplyUnderline before the base raises FontChanged. The font it sets re-enters here,
        /// but by then it already matches the style, so nothing changes.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            KLabel.ApplyUnderline(this, mTextStyle);
            base.OnFontChanged(e);
        }
    }

    public class KLinkLabel : LinkLabel
    {
        private TextStyle mTextStyle = TextStyle.Normal;

        public KLinkLabel()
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
                KLabel.ApplyAlign(this, value);
                AutoEllipsis = value == TextStyle.Single_Line;
            }
        }
    }
}
