/*
 * List row kinds: NONE plus four font kinds, with every later name an alias of one of the four.
 */
namespace BaseUI.ScrollView
{
    public enum ListItemType
    {
        /// <summary>
        /// NONE is value 0, so an unset ListItemType reads as NONE.
        /// </summary>
        NONE,
        /** 对应云端的字体项**/
        CLOUDFONT_TYPE,
        /** 对应本地的字体项**/
        LOCALFONT_TYPE,
        /** 对应历史的字体项**/
        HISTORYFONT_TYPE,
        /** 对应字体系列的字体**/
        FONTFAMILY_TYPE,
        /** 云字体列表项(下载列表)**/
        CloudFontItem = CLOUDFONT_TYPE,
        FONT_DOWNLOAD_LIST_TYPE = CLOUDFONT_TYPE,
        /** 本地字体列表项(上传列表)**/
        BrowserCloudFontItem = LOCALFONT_TYPE,
        FONT_UPLOAD_LIST_TYPE = LOCALFONT_TYPE,
        /** 上传历史项**/
        FontUploadItem = HISTORYFONT_TYPE,
        FontUpLoadHistory = HISTORYFONT_TYPE,
        FontFamilyItem = FONTFAMILY_TYPE
    }
}
