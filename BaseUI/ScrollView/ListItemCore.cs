/*
 * Keeps one process-wide IListItemFactory in a static property; it stays null until a caller
 * assigns one.
 */
using System.Windows.Forms;

namespace BaseUI.ScrollView
{
    public class ListItemCore
    {
        private static IListItemFactory mListItemFactory = null;

        public ListItemCore()
        { }

        public static IListItemFactory Factory
        {
            get { return mListItemFactory; }
            set { mListItemFactory = value; }
        }
    }
}
