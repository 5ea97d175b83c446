using CloudCore;
using CloudHistory;
using CloudHistory.Local;
namespace CloudClipApplication.HistoryRecord.src
{
    public class HistoryRecordConnectionProxy : NetworkListener
    {
        private ServiceController mServiceConnection;

        public HistoryRecordConnectionProxy(ServiceController connection,
                CloudHistoryParser parser)
        {
            this.mServiceConnection = connection;
            init(parser);
        }

        private void init(CloudHistoryParser parser)
        {
            string filePath = CloudClipApplication.Tools.PersistencePath.getHistoryRecordAppDir();
            HistoryRecordSettings.instance(filePath);

            CloudHistoryFileProviderFactory factory = new CloudHistoryFileProviderFactory(
                    filePath, "");
            SQLiteCloudHistoryTaskScheduler scheduler = new SQLiteCloudHistoryTaskScheduler(
                    mServiceConnection);

            CloudHistoryManager mgr = CloudHistroyManagerFactory.createCloudHistoryManager(
                    factory, scheduler, parser);
            mgr.init();
            this.mServiceConnection.registerService(ServiceNames.HISTORY_SERVICE, mgr);
        }

        public void star()
        {
            getHistoryService().start();
            this.mServiceConnection.addNetworkListener(this);
        }

        public CloudHistoryManager getHistoryService()
        {
            return (CloudHistoryManager)mServiceConnection
                    .getService(ServiceNames.HISTORY_SERVICE);
        }

        public ServiceController getConnection()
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

        public void Disconnect()
        {
            getHistoryService().getSynchronizer().stop();
        }

    }
}
