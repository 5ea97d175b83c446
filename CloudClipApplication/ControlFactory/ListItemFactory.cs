/*
 * Maps each ListItemType to its list control, its swipe or delete behaviour, its layout metrics
 * and its refresh handling. All four questions are answered through one shared factory instance.
 */
using System;
using BaseUI.ScrollView;
using System.Drawing;
using CloudClipApplication.FontRecord;
using System.Windows.Forms;
using CloudClipApplication;

namespace CloudClipApplication.ControlFactory
{   
    public class ListItemFactory : IListItemFactory
    {
        private static IListItemFactory instance;

        private ListItemFactory() { }

        /// <summary>
        /// Creates the factory on first use and returns the same object afterwards.
        /// </summary>
        public static IListItemFactory Instance()
        {
            if (instance == null)
            {
                instance = new ListItemFactory();
            }
            return instance;
        }

        /// <summary>
        /// Any type without a case returns null. Both cloud-font types build the same CloudFontItem
        /// and wire operateDelegate into it, while the upload and family items get no operation
        /// callback.
        /// </summary>
        public ListItemControl createListItem(ListItemType type, IListItemData itemData, Action<Object> operateDelegate)
        {
            ListItemControl result = null;
            switch (type)
            {
                case ListItemType.CloudFontItem:
                    result = new CloudFontItem(itemData);
                    ((CloudFontItem)result).InitializeListener(operateDelegate);
                    break;
                // Uses the same control as CloudFontItem; the two types differ only in
                // getListItemOperationType.
                case ListItemType.BrowserCloudFontItem:
                    result = new CloudFontItem(itemData);
                    ((CloudFontItem)result).InitializeListener(operateDelegate);
                    break;
                case ListItemType.FontUploadItem:
                    result = new FontUploadItem(itemData);
                    break;
                case ListItemType.FontFamilyItem:
                    result = new FontFamilyItem(itemData);
                    break;
            }
            return result;
        }

        /// <summary>
        /// A browser cloud-font item gives Swipe, a cloud-font item gives Delete, and every other
        /// type gives None.
        /// </summary>
        public ListItemOperationType getListItemOperationType(IListItemData item)
        {
            ListItemType type = item.getListItemType();
            if(ListItemType.BrowserCloudFontItem == type){
                return ListItemOperationType.Swipe;
            }else if(ListItemType.CloudFontItem == type){
                return ListItemOperationType.Delete;
            }else{
                return ListItemOperationType.None;
            }
        }

        /// <summary>
        /// Types without a case get a default ItemLayoutEnv. FontFamilyItem sets no Margin, so it
        /// keeps whatever ItemLayoutEnv's constructor gives.
        /// </summary>
        public ItemLayoutEnv getListItemLayoutEnv(ListItemType type)
        {
            ItemLayoutEnv result = new ItemLayoutEnv();
            switch (type)
            {
                case ListItemType.BrowserCloudFontItem:
                case ListItemType.CloudFontItem:
                    result.Size = new Size(242, 88);
                    result.Padding = new Padding(15, 10, 15, 10);
                    result.Margin = new Padding(15, 0, 12, 0);
                    break;
                case ListItemType.FontUploadItem:
                    result.Size = new Size(222, 40);
                    result.Padding = new Padding(8, 0, 8, 2);
                    result.Margin = new Padding(0, 0, 0, 0);
                    break;
                // A 20-pixel row height. FrmFontTip multiplies this value by the visible row count
                // when sizing itself.
                case ListItemType.FontFamilyItem:
                    result.Size = new Size(400, 20);
                    result.Padding = new Padding(3, 0, 3, 0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// A null control is ignored. FontFamilyItem and unlisted types are never refreshed; the
        /// other three types are cast to IListItem and asked to refresh.
        /// </summary>
        public void refreshItem(UserControl control, ListItemType type)
        {
            if (control == null)
                return;

            IListItem item;
            switch (type)
            {
                case ListItemType.BrowserCloudFontItem:
                case ListItemType.CloudFontItem:
                case ListItemType.FontUploadItem:
                    item = control as IListItem;
                    item.refresh();
                    break;
            }
        }
    }
}
