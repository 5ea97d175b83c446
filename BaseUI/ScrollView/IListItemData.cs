/*
 * Contract for list data: the key tells added entries apart, the ListItemType picks the row kind,
 * and compose merges new data into this object.
 */
namespace BaseUI.ScrollView
{
    /** 列表数据项的基础接口**/
    public interface IListItemData
    {
        /**
         * 得到该数据项目Key,
         * key主要用来区分已加入的数据项目
         * **/
        string getKey();

        /**
         * 得到该数据的ListItemType
         * **/
        ListItemType getListItemType();

        /**
         * 新数据想合并到当前数据项,但不希望完全覆盖原数据,不更改原来对象引用,使用compose方式将新数据告诉当前数据项,
         * 由当前数据项自行决定怎样处理新数据
         * **/
        void compose(IListItemData data);

        /// <summary>
        /// Declared separately from the inherited object.ToString.
        /// </summary>
        string toString();
    }
}
