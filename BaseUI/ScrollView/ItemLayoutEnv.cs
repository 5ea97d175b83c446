/*
 * Carries an item size, inner padding and outer margin as plain read-write properties, each
 * starting as a zero value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI.ScrollView
{
    public class ItemLayoutEnv
    {
        private Size mItemSize = new Size();
        private Padding mItemPadding = new Padding();
        private Padding mMargin = new Padding();

        public ItemLayoutEnv()
        { }

        /// <summary>
        /// Size is a struct, so change it by assigning a whole new value.
        /// </summary>
        public Size Size
        {
            get { return mItemSize; }
            set { mItemSize = value; }
        }

        public Padding Padding
        {
            get { return mItemPadding; }
            set { mItemPadding = value; }
        }

        public Padding Margin
        {
            get { return mMargin; }
            set { mMargin = value; }
        }


    }
}
