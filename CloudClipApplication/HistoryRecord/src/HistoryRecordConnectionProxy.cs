/*
 * Builds the history manager for a service connection and ties its synchronizer to network state.
 * The constructor creates a CloudHistoryManager over the history app directory, initializes it and
 * registers it under HISTORY_SERVICE; every later access fetches it back from the connection by
 * that name. star starts the manager and subscribes to connection changes. onConnectionChanged
 * starts the synchronizer when the network is up, and otherwise stops it, aborts pending tasks and
 * clears it.
 */
using ClipServices;
using CloudHistory;
namespace CloudClipApplication.HistoryRecord.src
{
    public class HistoryRecordConnectionProxy : IWpsService
    {
        private ServiceConnection mServiceConnection;

        public HistoryRecordConnectionProxy(ServiceConnection connection,
                CloudHistoryParser parser)
        {
            this.mServiceConnection = connection;
            init(parser);
        }

        private void init(CloudHistoryParser parser)
        {
            string filePath = CloudClipApplication.Tools.PersistencePath.getHistoryRecordAppDir();
            // Created before the manager with the same directory; because it is a singleton, it
            // keeps the first path it was given.
            HistoryRecordSettings.instance(filePath);

            CloudHistoryFileProvider factory = new CloudHistoryFileProvider(
                    filePath, "");
            SQLiteCloudHistoryTaskScheduler scheduler = new SQLiteCloudHistoryTaskScheduler(
                    mServiceConnection);

            CloudHistoryManager mgr = new CloudHistoryManager(
                    factory, scheduler, parser);
            mgr.init();
            this.mServiceConnection.registerService(ServiceNames.HISTORY_SERVICE, mgr);
        }

        public void star()
        {
            getHistoryService().start();
            this.mServiceConnection.addConnectionListener(this);
        }

        public CloudHistoryManager getHistoryService()
        {
            return (CloudHistoryManager)mServiceConnection
                    .getService(ServiceNames.HISTORY_SERVICE);
        }

        public ServiceConnection getConnection()
        {
            return this.mServiceConnection;
        }

        public void onConnectionChanged()
        {
            if (getConnection().isNetworkConnected())
            {
                // connect
                getHistoryService().getSynchronizer().start();
                return;
            }
            getHistoryService().getSynchronizer().stop();
            getHistoryService().abortTasks();
            getHistoryService().getSynchronizer().clear();
        }

        /// <summary>
        /// Only stops the synchronizer, leaving pending tasks and its contents in place, unlike the
        /// offline branch of onConnectionChanged.
        /// </summary>
        public void Disconnect()
        {
            getHistoryService().getSynchronizer().stop();
        }

    }
}
