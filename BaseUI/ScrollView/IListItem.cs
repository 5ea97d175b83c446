/*
 * Contract for one displayed list row: it is identified by a key, exposes its IListItemData, and
 * can be refreshed or updated.
 */
namespace BaseUI.ScrollView
{
    /** 列表项可以接到的接口 **/
    public interface IListItem
    {
        /**
         * 用key来标识它
         * **/
        string getKey();

        /**
         * 得到该ListItem的数据对象:IListItemData
         * **/
        IListItemData getListItemData();
        
        /**
         * 刷新状态
         * **/
        void refreshState();

        /**
         * 更新命令,需要更新的内容组织成新的UpdateMessage对象传入update
         * **/
        void update(UpdateMessage m);

        /// <summary>
        /// Overload that takes a data object instead of an UpdateMessage.
        /// </summary>
        void update(IListItemData m);

        /**
         * 刷新整个ListItem的内容
         * **/
        void refresh();

    }
}
