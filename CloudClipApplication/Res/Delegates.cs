/*
 * Declares the delegate shapes used to pass clips between the download, pull and push steps, and
 * to post work onto the UI thread. Listener and AutoUpdateView hand SimpleAction, SimpleBoolAction
 * and SimpleIntAction to Control.BeginInvoke.
 */
using System;
using ClipServices;

namespace CloudClipApplication.Res
{
    /**
     * 剪清小助手用到的委托。
     */
    public class Delegates
    {
        public delegate void SimpleAction();
        public delegate void SimpleStringAction(string arg);
        public delegate void SimpleBoolAction(bool arg);
        public delegate void SimpleIntAction(int arg);

        /**
         * 下载剪清。
         */
        public delegate void BeginDownloadClip(IClip clip);

        /**
         * 拉取剪清之后的回调。
         */
        public delegate void SimplePullClipAction(IClip arg);

        /**
         * 下载下来之后的回调。
         */
        public delegate void SimpleSetClipAction(IClip clip);

        /**
         * 直接推送剪清的回调。
         */
        public delegate void AfterPushClip(IClip clip, RequestPushResult result, Exception exception);
    }
}
