/*
 * Declares what a settings view implements: loading display, cloud and local refresh, and an
 * integer check.
 */
namespace CloudClipApplication.DialogForm.Setting
{
    internal interface ISetting
    {
        void ShowLoading(bool isLoading);

        void UpdateCloud(bool isLogin);

        void UpdateLocal();

        int Check();
    }
}
