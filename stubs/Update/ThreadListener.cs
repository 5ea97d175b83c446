// Stand-in for the update SDK's download listener (the maker's SDK is not available): what UpdateCore tells
// of a package download. The app implements it twice: Tools.Listener hands each call to the UI thread, and
// AppUpdate's listener shows it in the bottom bar.
using System;

namespace CloudClipSDK
{
    public interface ThreadListener
    {
        void setCanceled(bool isCanceled);

        void started();

        /// <summary>
        /// percent: the share of the package copied so far.
        /// </summary>
        void transferred(int percent);

        void completed(UpdateCore updateCore, String filePath);

        /// <summary>
        /// The package was downloaded before: nothing was copied.
        /// </summary>
        void alreadyExists(UpdateCore updateCore, String filePath);

        void aborted();

        void failed();

        bool isCanceled();
    }
}
