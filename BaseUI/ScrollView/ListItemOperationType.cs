/*
 * Operation commands for list items: five distinct values, with every later name an alias sharing
 * one of their values.
 */
namespace BaseUI.ScrollView
{
    public enum ListItemOperationType
    {
        /** 对应于上传**/
        UPLOAD,
        /** 对应于正在上传**/
        UPLOADING,
        /** 对应于删除**/
        DELETE,
        /** 对应于已存在的文件**/
        EXISTS,
        /** 没有操作**/
        NONE,
        /// <summary>
        /// The download names reuse the upload values, so a switch cannot tell
        /// OperationType_Download from UPLOAD.
        /// </summary>
        OperationType_Download = UPLOAD,
        OperationType_Downloading = UPLOADING,
        OperationType_Delete = DELETE,
        OperationType_Exists = EXISTS,
        /** 本地字体项的操作:上传**/
        Swipe = UPLOAD,
        Delete = DELETE,
        None = NONE,
        FONT_UPDATE_DATA_CURRENT_STATE_SET_DOWNLOAD = UPLOAD,
        /// <summary>
        /// This maps to UPLOADING, not UPLOAD.
        /// </summary>
        FONT_UPDATE_DATA_CURRENT_STATE_SET_UPLOAD = UPLOADING,
        FONT_UPDATE_DATA_CURRENT_STATE_SET_DOWNLOADED = EXISTS
    }
}
