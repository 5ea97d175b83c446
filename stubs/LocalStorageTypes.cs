// Stands in for the types of the cloud service's SDK that the cloud-font contracts of
// LocalStorage name (ICloudFont.cs): the session, the sync base and options, upload tasks,
// cache figures, sync items and sync errors. Only the types are named there.
namespace OffieService
{
    public class SessionInfo
    {
    }

    public interface ISyncBase
    {
    }

    public class SyncOptions
    {
    }
}

namespace LocalStorage
{
    public class UploadTask
    {
    }

    public class CacheStats
    {
    }
}

namespace LocalStorage.SyncModel
{
    public class SyncItem
    {
    }
}

namespace LocalStorage.SyncErrors
{
    /// <summary>
    /// Why a sync failed; the font manager that reports it names its members.
    /// </summary>
    public enum SyncError
    {
        NETWORK_ERROR,
        FILE_UNAUTHENTICATED,
        NO_NEW_RECORD,
        CANCELED,
        EXCEED_LIMIT
    }
}
