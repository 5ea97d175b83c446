namespace BaseUI.ScrollView
{
    /** 列表分割线类型**/
    public enum ListDividerType
    {
        /** 分割线为空,粘连形式**/
        NONE,
        /** 分割线线宽为列表项目的宽**/
        LINE_1XW,
        /** 分割线线宽为列表项目宽的2倍**/
        LINE_2XW,
        /** 分割线线宽为列表项目宽的3倍**/
        LINE_3XW
    }

}
