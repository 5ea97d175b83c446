using System.Windows.Forms;

namespace BaseUI.ScrollView
{
    /// <summary>
    /// The base of every list item: a control over one IListItemData, built by
    /// ListItemCore.Factory and held by CustomListView.
    /// </summary>
    public abstract class ListItemControl : UserControl, IListItem
    {
        protected IListItemData mData;

        public ListItemControl(IListItemData data)
        {
            this.mData = data;
        }

        public string getKey()
        {
            return mData == null ? null : mData.getKey();
        }

        public IListItemData getListItemData()
        {
            return mData;
        }

        public virtual void refreshState()
        {
        }

        public virtual void update(UpdateMessage m)
        {
        }

        /// <summary>
        /// The new data is composed into the current data object, then the item is redrawn.
        /// </summary>
        public virtual void update(IListItemData data)
        {
            if (mData == null)
            {
                mData = data;
            }
            else if (data != null)
            {
                mData.compose(data);
            }
            refresh();
        }

        public virtual void refresh()
        {
            Invalidate();
        }
    }
}
