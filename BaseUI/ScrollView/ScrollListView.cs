/*
 * Pairs a CustomListView with the custom KScrollBar and a loading spinner, keeping the two scroll
 * positions in step. Thumb drags push a value into the list's VerticalScroll, while wheel scrolls,
 * ScrollTo and data refreshes push the list's value back to the thumb. Data-changing entry points
 * marshal themselves onto the UI thread with Invoke before touching controls.
 */
using BaseUI.Scroll;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace BaseUI.ScrollView {
    public partial class ScrollListView : UserControl {
        bool isUpdating;

        public ScrollListView() {
            InitializeComponent();
            // The bar calls ScrollBar_Event on each thumb step; the wheel hook is the reverse
            // path.
            scrollBar.InitializeListener(ScrollBar_Event);
            listView.MouseWheel += ListView_MouseWheelEvent;
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            // Example: width 600, spinner 44 and bar 28 (28 / 1.4 = 20) put the spinner at x (600
            // - 44 - 20) / 2 = 268 and y (400 - 44) / 2 = 178.
            int scrollBarWidth = (int)(scrollBar.Width / 1.4);
            loading.Location = new Point((Width - loading.Width - scrollBarWidth) / 2,
                (Height - loading.Height) / 2);
        }

        public void RefreshDataState() {
            listView.RefreshDataState();
        }

        public void RefreshView() {
            refreshScrollBar();
        }

        public void updateList(List<IListItemData> dataList) {
            if (InvokeRequired) {
                Action<List<IListItemData>> f = updateList;
                Invoke(f, dataList);
                return;
            }
            // isUpdating stays true across the data swap and the bar refresh, which is what
            // isInUpdatingState reports.
            isUpdating = true;
            listView.UpdateDataSource(dataList);
            RefreshView();
            isUpdating = false;
        }

        public void updateList(IDictionary<string, IListItemData> dataList) {
            if (InvokeRequired) {
                Action<IDictionary<string, IListItemData>> f = updateList;
                Invoke(f, dataList);
                return;
            }
            isUpdating = true;
            // The list receives the values in the dictionary's own enumeration order.
            this.listView.UpdateDataSource(dataList.Values.ToList());

            RefreshView();
            isUpdating = false;
        }

        public bool isInUpdatingState() {
            return isUpdating;
        }

        public void updateListItem(string name, UpdateMessage m) {
            listView.UpdateData(name, m);
        }

        public void refreshScrollBar() {
            scrollBar.BringToFront();
            // Visible height against content height; the bar hides itself when the content fits,
            // and the thumb is then placed from the current scroll value.
            scrollBar.init(listView.Height, listView.DisplayRectangle.Height);
            scrollBar.setScrollY(listView.VerticalScroll.Value);
        }

        public void FocusListView() {
            listView.Focus();
        }

        public bool isLoading() {
            return loading.Visible;
        }

        public void showLoading(bool show) {
            if (InvokeRequired) {
                Action<bool> f = showLoading;
                Invoke(f, show);
                return;
            } else {
                // A cross-thread call also reaches this line, when Invoke re-enters on the UI
                // thread.
                loading.BringToFront();
            }
            // The list takes no input while the spinner shows.
            listView.Enabled = !show;
            loading.Visible = show;
        }

        public int Count() {
            return listView.Count;
        }

        public int getScrollY() {
            return scrollBar.getScrollY();
        }

        private void ScrollBar_Event() {
            // Converts the thumb's Y to a content offset through the bar's scroll rate, then
            // returns focus to the list.
            listView.VerticalScroll.Value = scrollBar.getScrollY();
            listView.Focus();
        }

        private void ListView_MouseWheelEvent(object sender, MouseEventArgs e) {
            scrollBar.setScrollY(listView.VerticalScroll.Value);
        }

        public void InitializeListener(Action<Object> operateListItemDelegate) {
            listView.InitializeListener(operateListItemDelegate);
        }

        public void InitializeViewEnv(ListItemType type) {
            InitializeViewEnv(type, -1);
        }

        /// <summary>
        /// 初始化视图属性
        /// </summary>
        public void InitializeViewEnv(ListItemType type, int dividerThreshold) {
            listView.ListItemType = type;
            listView.DividerThreshold = dividerThreshold;
        }

        public void ScrollToVisible(int scrollToIndex) {
            int scrollY = listView.getItemToVisibleY(scrollToIndex);
            ScrollTo(scrollY);
        }

        public void ScrollTo(int scrollY) {
            // Clamped to 0..Maximum before being applied, so -30 becomes 0; the same value then
            // positions the thumb.
            int value = Math.Max(0, scrollY);
            value = Math.Min(listView.VerticalScroll.Maximum, value);
            listView.VerticalScroll.Value = value;
            scrollBar.setScrollY(value);
        }

        private void ScrollListView_MouseEnter(object sender, EventArgs e) {
            FocusListView();
        }

        public void ClearDataSource() {
            if (InvokeRequired) {
                Action a = ClearDataSource;
                Invoke(a);
                return;
            }
            // Passes null as the data source, then re-fits the bar to whatever height the list now
            // reports.
            listView.UpdateDataSource(null);
            refreshScrollBar();
        }
    }
}
