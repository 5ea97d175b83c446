/*
 * Holds records keyed by id: listing paths, fetching, adding with attachments, removing by entry
 * or id, clearing, filtering through a RecordCache.EntryRemovedHandler, and Save, Load and
 * Refresh.
 */
using System.Collections.Generic;

namespace App.History
{
    public interface IFileStore
    {
        string[] GetRecordPaths();
        IFileEntry GetRecord(string recordId);
        bool RemoveRecord(IFileEntry record);
        bool AddRecord(string recordId, string recordName, string userId, long createTime, List<IFileDetails> attachments);
        void RemoveRecordByPath(string recordId);
        void ClearRecords();
        void ApplyFilter(RecordCache.EntryRemovedHandler handler);
        void Save();
        void Load();
        void Refresh();
    }
}
