/*
 * Callbacks for pause changes, download requests and completions, resets, failures and state
 * updates, using HistoryManager's nested types.
 */
namespace App.History
{
    public interface ISyncCallbacks
    {
        void OnPauseChanged(bool paused);
        void OnDownloadCompleted(string[] paths, bool success);
        void OnDownloadRequested(string[] paths);
        void OnReset();
        void OnErrorRaised(HistoryManager.SyncFailure failure);
        void OnStateUpdated(HistoryManager.SyncState state);
    }
}
