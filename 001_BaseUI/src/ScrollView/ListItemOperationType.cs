namespace BaseUI.ScrollView
{
    /// <summary>
    /// Action a factory reports for an entry, via getListItemOperationType.
    /// </summary>
    public enum ListItemOperationType
    {
        /** 对应于上传**/
        UPLOAD,
        /** 对应于正在上传**/
        UPLOADING,
        /** 对应于删除**/
        DELETE,
        /** 对应于已存在的文件**/
        EXISTS
    }
}
