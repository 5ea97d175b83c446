/*
 * Declares callbacks for one file transfer, keyed by task id and file: start, incremental
 * progress, completion, abort, failure and a cancel query.
 */
using OffieService;

namespace LocalStorage
{
    public interface ITransferListener
    {
        void started(string taskId, string file);
        void transferred(string taskId, string file, int newlyTransferred);
        void completed(string taskId, string file, string info);
        void aborted(string taskId, string file);
        void failed(string taskId, string file);
        bool isCanceled(string taskId, string file, string info);
    }
}
