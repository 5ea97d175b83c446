using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI.ScrollView
{
    /// <summary>
    /// A scrolling panel with one ListItemControl per data entry, built by ListItemCore.Factory
    /// and laid out in rows from the factory's ItemLayoutEnv: as many items in a row as the width
    /// holds.
    /// </summary>
    public class CustomListView : Panel
    {
        private List<ListItemControl> mItems = new List<ListItemControl>();
        private ListItemType mListItemType = ListItemType.NONE;
        private int mDividerThreshold = -1;
        private Action<Object> mOperateDelegate;
        private Color mDividerColor = Color.FromArgb(226, 226, 226);
        private int mCellHeight;
        private int mRows;

        public CustomListView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Below zero no dividers are drawn; otherwise a 1 px line runs under each row, inset by
        /// this many pixels at both ends.
        /// </summary>
        [DefaultValue(-1)]
        public int DividerThreshold
        {
            get { return mDividerThreshold; }
            set { mDividerThreshold = value; layoutItems(); Invalidate(); }
        }

        /// <summary>
        /// The item type the list builds and lays out; NONE takes each entry's own type.
        /// </summary>
        public ListItemType ListItemType
        {
            get { return mListItemType; }
            set { mListItemType = value; }
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public void InitializeListener(Action<Object> operateListItemDelegate)
        {
            mOperateDelegate = operateListItemDelegate;
        }

        /// <summary>
        /// Replaces every item with one built for each entry, in order. Null clears the list.
        /// </summary>
        public void UpdateDataSource(List<IListItemData> dataList)
        {
            SuspendLayout();
            foreach (ListItemControl item in mItems)
            {
                Controls.Remove(item);
                item.Dispose();
            }
            mItems.Clear();
            AutoScrollPosition = new Point(0, 0);
            if (dataList != null && ListItemCore.Factory != null)
            {
                foreach (IListItemData data in dataList)
                {
                    ListItemControl item = ListItemCore.Factory.createListItem(getItemType(data), data, mOperateDelegate);
                    if (item == null)
                    {
                        continue;
                    }
                    mItems.Add(item);
                    Controls.Add(item);
                }
            }
            ResumeLayout(false);
            layoutItems();
            Invalidate();
        }

        /// <summary>
        /// Hands the message to the item whose key matches.
        /// </summary>
        public void UpdateData(string key, UpdateMessage m)
        {
            foreach (ListItemControl item in mItems)
            {
                if (item.getKey() == key)
                {
                    item.update(m);
                }
            }
        }

        public void RefreshDataState()
        {
            foreach (ListItemControl item in mItems)
            {
                item.refreshState();
            }
        }

        /// <summary>
        /// The scroll position at which the item at index is wholly visible, moving as little as
        /// possible from the current one.
        /// </summary>
        public int getItemToVisibleY(int index)
        {
            int current = -AutoScrollPosition.Y;
            if (index < 0 || index >= mItems.Count)
            {
                return current;
            }
            ListItemControl item = mItems[index];
            int top = item.Top + current - item.Margin.Top;
            int bottom = item.Bottom + current + item.Margin.Bottom;
            if (top < current)
            {
                return top;
            }
            if (bottom > current + ClientSize.Height)
            {
                return bottom - ClientSize.Height;
            }
            return current;
        }

        private ListItemType getItemType(IListItemData data)
        {
            return mListItemType != ListItemType.NONE ? mListItemType : data.getListItemType();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            layoutItems();
        }

        private void layoutItems()
        {
            if (mItems.Count == 0 || ListItemCore.Factory == null)
            {
                AutoScrollMinSize = Size.Empty;
                return;
            }
            ItemLayoutEnv env = ListItemCore.Factory.getListItemLayoutEnv(getItemType(mItems[0].getListItemData()));
            int cellWidth = env.Margin.Horizontal + env.Size.Width;
            // A divider takes a 1 px line of its own under each row.
            int cellHeight = env.Margin.Vertical + env.Size.Height + (mDividerThreshold < 0 ? 0 : 1);
            int columns = cellWidth <= 0 ? 1 : Math.Max(1, ClientSize.Width / cellWidth);
            int scrollY = AutoScrollPosition.Y;
            SuspendLayout();
            for (int i = 0; i < mItems.Count; i++)
            {
                ListItemControl item = mItems[i];
                item.Size = env.Size;
                item.Padding = env.Padding;
                item.Margin = env.Margin;
                item.Location = new Point((i % columns) * cellWidth + env.Margin.Left,
                    (i / columns) * cellHeight + env.Margin.Top + scrollY);
            }
            ResumeLayout(false);
            mRows = (mItems.Count + columns - 1) / columns;
            mCellHeight = cellHeight;
            AutoScrollMinSize = new Size(0, mRows * cellHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mDividerThreshold < 0 || mItems.Count == 0)
            {
                return;
            }
            using (var pen = new Pen(mDividerColor, 1))
            {
                for (int row = 1; row < mRows; row++)
                {
                    int y = row * mCellHeight - 1 + AutoScrollPosition.Y;
                    e.Graphics.DrawLine(pen, mDividerThreshold, y, ClientSize.Width - mDividerThreshold, y);
                }
            }
        }
    }
}
