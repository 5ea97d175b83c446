using System;
using CloudClipSDK;

namespace CloudClipApplication.Res
{
    /**
     * 剪清小助手用到的委托。
     */
    public class Delegates
    {
        /**
         * 下载剪清。
         */
        public delegate void BeginDownloadClip(Clip clip);

        /**
         * 拉取剪清之后的回调。
         */
        public delegate void SimplePullClipAction(Clip arg);

        /**
         * 下载下来之后的回调。
         */
        public delegate void SimpleSetClipAction(Clip clip);

        /**
         * 直接推送剪清的回调。
         */
        public delegate void AfterPushClip(Clip clip, DeviceListResult result, Exception exception);
    }
}
