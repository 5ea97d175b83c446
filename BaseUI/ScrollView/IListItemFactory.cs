using System;

namespace BaseUI.ScrollView
{
    /** ListItem的工厂接口,提供ListItem的实际创建工作**/
    public interface IListItemFactory
    {
        /** 得到ListItemType对应的布局环境信息**/
        ItemLayoutEnv getListItemLayoutEnv(ListItemType type);

        /** 创建ListItem的实际方法,itemData为实际数据对象,operateDelegate用于传回交互命令对象 **/
        ListItemControl createListItem(ListItemType type, IListItemData itemData, Action<Object> operateDelegate);

        /** 得到操作交互的命令 **/
        ListItemOperationType getListItemOperationType(IListItemData item);

    }
}
