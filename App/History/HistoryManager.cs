/*
 * Keeps a local history of file records and answers queries over it. HistoryManager owns a record
 * store, a file storage, a background worker and an event hub. Initialize builds each of them, and
 * each setter applies the current CachePolicy to its component. Records are created or refreshed
 * from a cache file plus an optional download file, and each file becomes a detail entry keyed by
 * checksum. GetPaths filters, groups and caps the store's record paths. Changes reach registered
 * ISyncListener objects through the Notify methods, which are gated by the notify flag that
 * SetPaused sets.
 */
using App.Records;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using a;

using A;

namespace App.History {

   /// <summary>
   ///<exclude/>
   /// </summary>
   public class HistoryManager : HistoryBase, ISyncService, ISyncCallbacks {
      /// <summary>
      /// Values are explicit and not in declaration order, so a failure's number comes from its
      /// initializer: NetworkError is 1 and DiskError is 2.
      /// </summary>
      public enum SyncFailure {
         None = 0,

         DiskError = 2,

         Unknown = 4,

         NetworkError = 1,

         Timeout = 3
      }

      /// <summary>
      /// Idle is 0, so a default SyncState value is Idle.
      /// </summary>
      public enum SyncState {
         /// <summary>
         ///<exclude/>
         /// </summary>
         Busy = 1,

         /// <summary>
         ///<exclude/>
         /// </summary>
         Idle = 0
      }

      private const String LogTag = "KHistoryManager";
      private CachePolicy config;
      private HistorySource source;
      private IFileStore store;
      private IFileStorage storage;
      private CacheWorker worker;
      private EventHub eventHub;
      private IPathResolver pathResolver;
      /// <summary>
      /// Listeners are notified in insertion order, and null entries are skipped.
      /// </summary>
      private List<ISyncListener> listeners = new List<ISyncListener> ();
      /// <summary>
      /// While this is false, the guarded notification paths stay silent. Each Notify method sets
      /// it back to true after it runs.
      /// </summary>
      private bool notify = true;

      /// <summary>
      /// Only stores the arguments. Initialize must run before the store, storage, worker and event
      /// hub exist, and it replaces a null config with a default one.
      /// </summary>
      public HistoryManager (CachePolicy config, HistorySource source, IPathResolver pathResolver) {
         this.config = config;
         this.source = source;
         this.pathResolver = pathResolver;
      }

      /// <summary>HistoryManager运行参数。</summary>
      public HistorySource GetSource () {
         return this.source;
      }

      public AccountConnection GetSourceInfo () {
         return this.source.A ();
      }

      /// <summary>
      /// Order matters. The store is set before the worker because ApplyConfigToWorker hands the
      /// worker the store cast to RecordCache, and SetStore does not update the worker afterwards.
      /// </summary>
      public void Initialize () {
         if (this.config == null) {
            this.CreateDefaultConfig ();
         }
         this.SetStore (new RecordCache ());
         this.SetReader (new FileStore ());
         this.SetWorker (new CacheWorker ());
         this.SetEventHub (new EventHub (source, this));
      }

      public void Start2 () {
         this.StartWorkerThread ();
      }

      public void Resume () {
         // Clears the stop request that TriggerWorker sets.
         this.worker.SetStopRequested (false);
      }

      public void Stop2 () {
      }

      /// <summary>
      /// Builds a policy path from an environment variable with a suffix appended. If the variable
      /// is unset, GetEnvironmentVariable returns null and string concatenation treats null as
      /// empty, so only the suffix remains.
      /// </summary>
      private void CreateDefaultConfig () {
         CachePolicy policy = new CachePolicy ();

         String home = Environment.GetEnvironmentVariable (Messages.d ());

         policy.A (home + Messages.E ());
         policy.B (Messages.e ());
         this.SetConfig (policy);
      }

      public CachePolicy GetConfig () {
         return this.config;
      }

      /// <summary>
      /// Rejects null, then pushes the new policy into every component that already exists.
      /// Components that are still null pick it up later through their own setters.
      /// </summary>
      public void SetConfig (CachePolicy value) {
         if (null == value) {
            throw new ArgumentNullException (Messages.F ());
         }
         this.config = value;
         this.ApplyConfigToStore ();
         this.ApplyConfigToStorage ();
         this.ApplyConfigToWorker ();
         this.ApplyConfigToEventHub ();
      }

      public IFileStore GetStore () {
         return store;
      }

      public void SetStore (IFileStore value) {
         this.store = value;
         // The removal handler forwards paths to the event hub, so SetEventHub must run before the
         // store removes any entry.
         this.store.ApplyFilter (new RecordCache.EntryRemovedHandler (this.OnEntryRemoved));
         this.ApplyConfigToStore ();
      }

      private void ApplyConfigToStore () {
         // The cast requires the store to be a RecordCache; any other IFileStore implementation
         // throws InvalidCastException here.
         if (this.store != null) {
            ((RecordCache) this.store).SetPolicy (this.config);
         }
      }

      public IFileStorage GetStorage () {
         return this.storage;
      }

      public void SetReader (IFileStorage value) {
         this.storage = value;
         this.ApplyConfigToStorage ();
      }

      private void ApplyConfigToStorage () {
         // As with the store, the storage must be a FileStore or the cast throws.
         if (this.storage != null) {
            ((FileStore) this.storage).SetPolicy (this.config);
         }
      }


      public void SetWorker (CacheWorker value) {
         this.worker = value;
         this.ApplyConfigToWorker ();
      }

      private void ApplyConfigToWorker () {
         if (this.worker != null) {
            this.worker.SetPolicy (this.config);
            // The worker receives the store as it is now; a later SetStore does not reach the
            // worker.
            this.worker.SetCache ((RecordCache) this.GetStore ());
         }
      }

      /// <summary>启动记录器。</summary>
      public void StartWorkerThread () {
         // Each call starts a new named thread on the same worker's RunLoop, so calling it twice
         // runs two loops over one worker.
         Thread thread = new Thread (this.worker.RunLoop);
         thread.Name = Messages.f ();
         thread.Start ();
      }

      /// <summary>停止记录器。</summary>
      public void TriggerWorker () {
         this.worker.SetStopRequested (true);
      }

      public void Stop () {
         // Flushes the worker's entries and leaves the stop request and the thread as they are.
         this.worker.FlushAllEntries ();
      }

      public void SetEventHub (EventHub value) {
         this.eventHub = value;
         this.ApplyConfigToEventHub ();
      }


      public EventHub GetState () {
         return this.eventHub;
      }

      private void ApplyConfigToEventHub () {
         if (this.eventHub != null) {
            this.eventHub.A (this.config);
            this.eventHub.A ((ISyncCallbacks) this);
         }
      }

      /// <summary>
      /// Requires the query to be enabled. It then scans the store's paths from the resume point,
      /// keeps records that exist and match, collects them (with the group property when the query
      /// names one), and caps the list at the query's limit. For example, 12 matches with limit 0
      /// return all 12, and with limit 5 they return the first 5.
      /// </summary>
      public String[] GetPaths (IConfigSection query) {
         String start = query.B ();
         ////没有索引报错
         if (!((ISettingsValues) query).IsEnabled ()) {
            throw new Exception (Messages.G ());
         }
         ///先得到数据
         String[] paths = this.store.GetRecordPaths ();

         ///检查是否有起始点需要过滤掉
         int first = 0;
         if (start != null && start.Length > 0) {
            // The paths must be sorted for the binary search. A start found at index i resumes at
            // i+1. A start that is missing gives a negative complement, and reading resumes at the
            // insertion point that the complement encodes.
            first = Array.BinarySearch (paths, start);
            first = first >= 0 ? first + 1 : ~first;
         }
         ///查询分组规则
         String groupBy = query.b ();
         // When the query's DeviceName is non-null, the collector buffers by key and throws on a
         // null key. Grouped queries therefore need a non-null group property for each match.
         ResultCollector<String> collector = new ResultCollector<String> (query);
         for (int j = first; j < paths.Length; ++j) {
            IFileEntry record = this.GetRecord (paths[j]);
            if (record != null && this.Matches (record, query)) {
               if (groupBy != null) {
                  collector.Add (paths[j], ((IPropertyProvider) record).GetProperty (groupBy));
               } else {
                  collector.Add (paths[j], null);
               }
            }
         }
         List<String> result = collector.GetItems ();
         ///最多返回多少数据
         int limit = ((ISettingsValues) query).Limit ();
         if (limit == 0) {
            // A zero limit means no cap: this large value is clamped to the result count below.
            limit = 268435456 /*必须大于0*/;
         }
         /////截取
         if (limit > result.Count) {
            limit = result.Count;
         }
         // GetRange(0, limit) needs a limit no larger than Count, which the clamp ensures. A
         // negative limit would throw ArgumentOutOfRangeException.
         result = result.GetRange (0, limit);
         return result.ToArray ();
      }

      /// <exclude/>
      public String[] GetPaths (IConfigMap query) {
         // Same steps as the IConfigSection overload. The queries built by RecordQuery are
         // IConfigMap instances and arrive through this overload.
         String start = query.B ();
         ////没有索引报错
         if (!((ISettingsValues) query).IsEnabled ()) {
            throw new Exception (Messages.G ());
         }
         ///先得到数据
         String[] paths = this.store.GetRecordPaths ();

         ///检查是否有起始点需要过滤掉
         int first = 0;
         if (start != null && start.Length > 0) {
            first = Array.BinarySearch (paths, start);
            first = first >= 0 ? first + 1 : ~first;
         }
         ///查询分组规则
         String groupBy = query.b ();
         ResultCollector<String> collector = new ResultCollector<String> (query);
         for (int j = first; j < paths.Length; ++j) {
            IFileEntry record = this.GetRecord (paths[j]);
            if (record != null && this.Matches (record, query)) {
               if (groupBy != null) {
                  collector.Add (paths[j], ((IPropertyProvider) record).GetProperty (groupBy));
               } else {
                  collector.Add (paths[j], null);
               }
            }
         }
         List<String> result = collector.GetItems ();
         ///最多返回多少数据
         int limit = ((ISettingsValues) query).Limit ();
         if (limit == 0) {
            limit = 268435456 /*必须大于0*/;
         }
         /////截取
         if (limit > result.Count) {
            limit = result.Count;
         }
         result = result.GetRange (0, limit);
         return result.ToArray ();
      }

      /// <summary>
      /// Both overloads cast the record to IPropertyProvider, so every stored entry must implement
      /// it.
      /// </summary>
      private bool Matches (IFileEntry record, IConfigSection query) {
         return MatchEngine.A ().A ((IPropertyProvider) record, query);
      }

      private bool Matches (IFileEntry record, IConfigMap query) {
         return MatchEngine.A ().A ((IPropertyProvider) record, query);
      }

      public IFileEntry GetRecord (String path) {
         return this.store.GetRecord (path);
      }

      public void DeleteRecord (String path) {
         // The record is not removed: only its shared flag is set. A missing path is ignored apart
         // from the notification.
         IFileEntry record = this.store.GetRecord (path);
         if (record != null) {
            record.IsShared (true);
         }
         if (this.notify) {
            this.NotifyCacheChanged ();
         }
      }

      public void RequestDownload (String path) {
         ((RecordCache) this.store).DeleteEntry (path);
      }

      /// <summary>
      /// Reads the whole file as text through the storage. It wraps the text with the kind, a type
      /// chosen by the kind, the hash as description, and the owner. A null file gives null.
      /// </summary>
      private IFileDetails CreateFileDetails (FileInfo file, String owner, String kind, String hash) {
         if (file != null) {
            FileStream stream = file.OpenRead ();
            AssertHelper.A ((Object) stream);
            String content = this.storage.ReadText (stream);
            stream.Close ();
            String type = Messages.g ();
            if (kind.Equals (Messages.H ())) {
               type = Messages.h ();
            }
            CachedFile details = new CachedFile (content, type, kind);
            details.Description (hash);
            details.Owner (owner);
            return details;
         }
         return null;
      }

      /// <summary>
      /// The record is read back by id after the add. A refused add therefore still returns
      /// whatever record already holds that id, or null. Listeners get onRecordLimit only when the
      /// add succeeded and notifications are on.
      /// </summary>
      private IFileEntry AddNewRecord (String id, String name, FileInfo cacheFile, FileInfo downloadFile, String parentPath, String owner, long modifiedTicks) {
         List<IFileDetails> details = this.CreateFileDetailsList (cacheFile, downloadFile, owner);
         bool added = this.store.AddRecord (id, name, parentPath, modifiedTicks, details);
         if (added && this.notify) {
            this.NotifyRecordLimit ();
         }
         FileEntryData record = ((FileEntryData) this.store.GetRecord (id));

         return record;
      }

      private IFileEntry AddNewRecord (String name, FileInfo cacheFile, FileInfo downloadFile, String parentPath, String owner, long modifiedTicks) {
         // New records get a fresh GUID string as their id.
         String id = IdGenerator.NewId ();
         return this.AddNewRecord (id, name, cacheFile, downloadFile, parentPath, owner, modifiedTicks);
      }

      /// <summary>
      /// Holds up to two details: first the cache file's under the primary kind, then the download
      /// file's under the secondary kind. Null files and files missing on disk are skipped.
      /// </summary>
      private List<IFileDetails> CreateFileDetailsList (FileInfo cacheFile, FileInfo downloadFile, String owner) {
         List<IFileDetails> list = new List<IFileDetails> ();
         if (cacheFile != null && cacheFile.Exists) {
            list.Add (this.CreateFileDetails (cacheFile, owner, Messages.I (), FileHasher.ComputeFileHash (cacheFile.FullName)));
         }

         if (downloadFile != null && downloadFile.Exists) {
            list.Add (this.CreateFileDetails (downloadFile, owner, Messages.H (), FileHasher.ComputeFileHash (downloadFile.FullName)));
         }

         return list;
      }

      public void UploadRecord (IFileEntry record) {
         // A record without a primary file is marked shared before the store removes it; listeners
         // then hear that the cache changed.
         if (this.HasNoPrimaryFile (record)) {
            record.IsShared (true);
         }
         this.store.RemoveRecord (record);
         if (this.notify) {
            this.NotifyCacheChanged ();
         }
      }

      /// <summary>
      /// Linear scan over all stored paths where the first match wins. A null or empty name returns
      /// null without scanning.
      /// </summary>
      private IFileEntry FindRecordByName (String name) {
         if (name != null && name.Length > 0) {
            String[] paths = this.store.GetRecordPaths ();
            for (int i = 0, count = paths.Length; i < count; ++i) {
               IFileEntry record = this.GetRecord (paths[i]);
               // The match ignores case and compares the record's Path with the file name that the
               // caller passes.
               if (record != null && String.Compare (record.Path (), name, true) == 0) {
                  return record;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Has three outcomes. A same-named shared record leads to a new record whose id is the old
      /// record's Path. A same-named unshared record is refreshed in place. Otherwise a new record
      /// with a GUID id is added. IO failures surface as HistoryFileException.
      /// </summary>
      public IFileEntry CreateRecordFromFiles (FileInfo cacheFile, FileInfo downloadFile, String parentPath, String owner, long modifiedTicks) {
         // A missing cache file is rejected before any lookup, so RefreshRecordFiles can rely on
         // cacheFile being non-null.
         if (cacheFile == null || !cacheFile.Exists) {
            throw new HistoryFileException (Messages.i ());
         }
         try {
            IFileEntry record = null;        ///先查找记录中有没有相同的文件
            record = this.FindRecordByName (cacheFile.Name);
            if (record != null) {
               if (record.IsShared ()) {
                  Logger.A (Messages.J ());
                  record = this.AddNewRecord (record.Path (), cacheFile.Name, cacheFile, downloadFile, parentPath, owner, modifiedTicks);
               } else {
                  Logger.A (Messages.j ());
                  this.RefreshRecord (cacheFile, downloadFile, parentPath, owner, modifiedTicks, record);
               }
            } else {
               Logger.A (Messages.K ());
               record = this.AddNewRecord (cacheFile.Name, cacheFile, downloadFile, parentPath, owner, modifiedTicks);
            }
            if (this.notify) {
               this.NotifyCacheChanged ();
            }
            return record;
         } catch (IOException e) {
            throw new HistoryFileException (e.Message);
         } catch (HistoryException e) {
            throw e;
         }
      }

      /// <summary>
      /// b(false) runs before the refresh and b(true) after it. The finally block runs b(true)
      /// again, so a throw still restores it. C(true) runs only when the refresh succeeds.
      /// </summary>
      private void RefreshRecord (FileInfo cacheFile, FileInfo downloadFile, String parentPath, String owner, long modifiedTicks, IFileEntry record) {
         FileEntryData entry = ((FileEntryData) record);

         try {
            entry.b (false);
            this.RefreshRecordFiles (cacheFile, downloadFile, parentPath, owner, modifiedTicks, record);
            entry.b (true);
            entry.C (true);

         } catch (Exception e) {
            throw e;
         } finally {
            entry.b (true);
         }
      }

      /// <summary>
      /// Overwrites the record's metadata, then rebuilds its detail list from scratch. An existing
      /// detail is reused only when its checksum equals the stored file id and its description
      /// equals the new hash; otherwise a fresh one is read from disk. Children(details) drops any
      /// detail not rebuilt here.
      /// </summary>
      private void RefreshRecordFiles (FileInfo cacheFile, FileInfo downloadFile, String parentPath, String owner, long modifiedTicks, IFileEntry record) {
         record.IsShared (false);
         record.LastModifiedTicks (modifiedTicks);
         record.ParentPath (parentPath);
         record.Path (cacheFile.Name);
         List<IFileDetails> details = new List<IFileDetails> ();

         if (cacheFile != null) {
            String hash = FileHasher.ComputeFileHash (cacheFile.FullName);
            String fileId = this.GetPrimaryFileId (record);
            IFileDetails found = null;
            if (fileId != null) {
               found = this.FindEntry (record, fileId);
               // Unchanged file content gives the same hash, so the old detail is kept and only
               // its owner is updated. A changed file gives a new hash and a new detail.
               if (found != null/*找到了*/ && found.Description ().Equals (hash)/*又是同一个文件*/) {
                  found.Owner (owner);
                  details.Add (found);
               } else {
                  found = null;
               }
            }
            if (found == null) {
               found = this.CreateFileDetails (cacheFile, owner, Messages.I (), hash);
               details.Add (found);
            }
         }
         if (downloadFile != null) {
            String hash = FileHasher.ComputeFileHash (downloadFile.FullName);
            String fileId = this.GetSecondaryFileId (record);
            IFileDetails found = null;
            if (fileId != null) {
               found = this.FindEntry (record, fileId);
               if (found != null && found.Description ().Equals (hash)) {
                  details.Add (found);
               } else {
                  found = null;
               }
            }
            if (found == null) {
               // The rebuilt secondary detail gets a null owner, whereas CreateFileDetailsList
               // passes the owner for the download file of a new record.
               found = this.CreateFileDetails (downloadFile, (String) null, Messages.H (), hash);
               details.Add (found);
            }
         }

         record.Children (details);
      }

     
      /// <summary>
      /// Drops the first two colon-separated segments and both of their colons, keeping any later
      /// colons. For example, "x:yy:z:w" splits into four parts, the offset is 1 + 2 + 2 = 5, and
      /// the result is "z:w". Fewer than three parts fails the assertion.
      /// </summary>
      public String ExtractDisplayPath (String uri) { 
         String[] parts = uri.Split (':');
         AssertHelper.A (parts.Length>=3);
         int offset = parts[0].Length + parts[1].Length +2;
         String path = uri.Substring (offset) ;

         return path;
      }

      /// <summary>
      /// Compares the path with each unshared record's primary-detail owner after
      /// ExtractDisplayPath and returns the first match, or null. Every primary owner scanned must
      /// hold at least two colons, or the assertion trips.
      /// </summary>
      public IFileEntry FindRecord (String path) {
         
         if (path != null && path.Length > 0) {
            String[] paths = this.store.GetRecordPaths ();
            for (int i = 0, count = paths.Length; i < count; ++i) {
               IFileEntry record = this.GetRecord (paths[i]);
               if (record != null && !(record.IsShared ())) {
                  List<IFileDetails> details = record.Children ();
                  if (details != null) {
                     foreach (IFileDetails detail in details) {
                        if (detail.Name ().Equals (Messages.I ())) {
                           String displayPath = ExtractDisplayPath (detail.Owner ());
                           if (displayPath.Equals (path)) {             
                              IFileEntry found = record;
                              return found;
                           }
                        }
                     }                     
                  }
               }
            }
         }

         
         return null;
      }

      /// <summary>
      /// Returns the value of AppPaths.b() followed by the primary file id, or null when the record
      /// has no primary detail.
      /// </summary>
      public String GetRecordUri (IFileEntry record) {
         String uri = null;
         if (uri == null || uri.Length == 0) {
            String fileId = this.GetPrimaryFileId (record);
            if (fileId != null) {
                        uri = AppPaths.b () + fileId;
            }
         }
         return uri;
      }

      /// <summary>
      /// The primary file id is the checksum of the first detail whose name is the primary kind. A
      /// null record, a null list or no such detail yields null.
      /// </summary>
      public String GetPrimaryFileId (IFileEntry record) {
         if (record != null) {
            List<IFileDetails> details = record.Children ();
            if (details != null) {
               foreach (IFileDetails detail in details) {
                  if (detail != null && detail.Name ().Equals (Messages.I ())) {
                     String fileId = detail.Checksum ();
                     return fileId;
                  }
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Same lookup as GetPrimaryFileId, but for the secondary kind.
      /// </summary>
      public String GetSecondaryFileId (IFileEntry record) {
         if (record != null) {
            List<IFileDetails> details = record.Children ();
            if (details != null) {
               foreach (IFileDetails detail in details) {
                  if (detail.Name ().Equals (Messages.H ())) {
                     String fileId = detail.Checksum ();
                     return fileId;
                  }
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Resolves the secondary file through the storage. A HistoryException there gives null, and
      /// so does a record with no secondary detail.
      /// </summary>
      public FileInfo GetRecordFile (IFileEntry record) {
         FileInfo file = null;
         String fileId = this.GetSecondaryFileId (record);
         if (fileId != null) {
            try {
               file = this.GetStorage ().GetFileInfo (fileId);
            } catch (HistoryException) {
               file = null;
            }
         }
         return file;
      }

      /// <summary>
      /// Linear search that returns the first detail whose checksum equals fileId, or null.
      /// </summary>
      public IFileDetails FindEntry (IFileEntry record, String fileId) {
         if (record != null && fileId != null) {
            List<IFileDetails> details = record.Children ();
            foreach (IFileDetails detail in details) {
               if (detail.Checksum ().Equals (fileId)) {
                  IFileDetails found = detail;
                  return found;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Saves, reloads and refreshes the store in that order, then tells listeners the cache
      /// changed.
      /// </summary>
      public void Start () {
         this.store.Save ();
         this.store.Load ();
         this.store.Refresh ();
         if (this.notify) {
            this.NotifyCacheChanged ();
         }
      }

      /// <summary>
      /// Store removal callback registered in SetStore; it forwards the removed path to the event
      /// hub.
      /// </summary>
      private void OnEntryRemoved (String path) {
         this.eventHub.A (path);
      }

      private void NotifyDownload (String[] paths, bool success) {
         foreach (ISyncListener listener in this.listeners) {
            if (listener != null) {
               listener.onSyncDownload (paths, success);
            }
         }
         this.notify = true;
      }

      private void NotifyFailure (SyncFailure failure) {
         foreach (ISyncListener listener in this.listeners) {
            if (listener != null) {
               listener.onSyncFailed (failure);
            }
         }
         this.notify = true;
      }

      private void NotifyCacheChanged () {
         this.NotifyCacheDataChanged (true);
      }

      private void NotifyCacheDataChanged (bool changed) {
         foreach (ISyncListener listener in this.listeners) {
            if (listener != null) {
               listener.onCacheDataChanged (changed);
            }
         }
         this.notify = true;
      }

      private void NotifyServerDataChanged () {
         foreach (ISyncListener listener in this.listeners) {
            if (listener != null) {
               listener.onServerDataChanged ();
            }
         }
         this.notify = true;
      }

      private void NotifyRecordLimit () {
         foreach (ISyncListener listener in this.listeners) {
            if (listener != null) {
               listener.onRecordLimit ();
            }
         }
         this.notify = true;
      }

      /// <summary>
      /// Passing false mutes the guarded notifications. OnStateUpdated notifies regardless, and its
      /// Notify method sets the flag back to true.
      /// </summary>
      public void SetPaused (bool value) {
         this.notify = value;
      }

      /// <summary>
      /// Null is ignored. Adding the same listener twice makes it receive each event twice, and
      /// RemoveListener removes one occurrence per call.
      /// </summary>
      public void AddListener (ISyncListener listener) {
         if (listener != null) {
            this.listeners.Add (listener);
         }
      }

      public void RemoveListener (ISyncListener listener) {
         if (listener != null) {
            this.listeners.Remove (listener);
         }
      }

      /// <exclude/>
      public void OnDownloadRequested (string[] paths)
      {
      }

      public void OnReset () {
         if (this.notify) {
            this.NotifyServerDataChanged ();
         }
      }

      public void SubmitEvent (EventHub.HubEvent hubEvent) {
         this.eventHub.A (hubEvent);
      }

      public void OnErrorRaised (SyncFailure failure) {
         if (this.notify) {
            this.NotifyFailure (failure);
         }
      }

      public void OnPauseChanged (bool changed) {
         // Passes the received flag through to listeners as the cache-data-changed argument.
         if (this.notify) {
            this.NotifyCacheDataChanged (changed);
         }
      }

      public void OnDownloadCompleted (String[] paths, bool success) {
         if (this.notify) {
            this.NotifyDownload (paths, success);
         }
      }

      /// <summary>
      /// Does nothing for null, or when the record's IsFolder already equals marked. Only setting
      /// it to true checks the quota. For example, with a limit of 5 and 5 marked records, 5 + 1
      /// &gt; 5 holds and the call throws QuotaExceededException.
      /// </summary>
      public void UpdateRecord (IFileEntry record, bool marked) {
         if (record != null) {
            if (record.IsFolder () == marked) {
               return;
            }
            if (marked && this.IsRecordLimitReached ()) {
               throw new QuotaExceededException (Messages.k () + this.config.c ());
            }
            FileEntryData entry = (FileEntryData) record;
            entry.A (marked);
         }
      }

      private bool IsRecordLimitReached () {
         // Counts through a full GetPaths query over every stored path, so the cost grows with the
         // store size.
         int count = RecordQuery.CountRecords (this, true);
         return count + 1 > this.config.c ();
      }

      public RecordStats GetEvents () {
         return this.source.C ();
      }

      private bool HasNoPrimaryFile (IFileEntry record) {
         AssertHelper.A ((Object) record);

         bool missing = false;
         String fileId = this.GetPrimaryFileId (record);
         if (fileId == null) {
            missing = true;
         }
         return missing;
      }

      public IFileEntry CreateRecord (String uri) {
         // Maps the URI to a path and looks up an existing record. Nothing is created, and null
         // comes back when no record matches.
         String path = this.pathResolver.uriToPath (uri);
         return this.FindRecord (path);
      }

      public void OnStateUpdated (SyncState state) {
         // Unlike the other callbacks, this one notifies even while notifications are paused.
         this.NotifyStateChanged (state);
      }

      private void NotifyStateChanged (SyncState state) {
         foreach (ISyncListener listener in this.listeners) {
            if (listener != null) {
               listener.onSyncStateChanged (state);
            }
         }
         this.notify = true;
      }
   }
}
