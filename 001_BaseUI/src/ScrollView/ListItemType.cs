namespace BaseUI.ScrollView
{
    public enum ListItemType
    {
        /// <summary>
        /// First member, value 0, so default or unassigned ListItemType values read as NONE.
        /// </summary>
        NONE,
        /** 对应云端的字体项**/
        CLOUDFONT_TYPE,
        /** 对应本地的字体项**/
        LOCALFONT_TYPE,
        /** 对应历史的字体项**/
        HISTORYFONT_TYPE,
        /** 对应字体系列的字体**/
        FONTFAMILY_TYPE
    }
}
