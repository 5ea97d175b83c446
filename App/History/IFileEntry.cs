/*
 * Describes a stored record: path and parent path, size, last-modified ticks, revision, folder,
 * shared and deleted flags, and its list of file details. Paired overloads read and set each
 * value, but ServerId can only be read.
 */
using System.Collections.Generic;

namespace App.History
{
    public interface IFileEntry : IPropertyProvider
    {
        string Path();
        List<IFileDetails> Children();
        void Children(List<IFileDetails> children);
        string ParentPath();
        void Path(string path);
        long Size();
        void Size(long size);
        long LastModifiedTicks();
        void LastModifiedTicks(long ticks);
        int Revision();
        void Revision(int revision);
        bool IsFolder();
        void IsFolder(bool isFolder);
        bool IsShared();
        void IsShared(bool isShared);
        void ParentPath(string parentPath);
        string ServerId();
        bool IsDeleted();
        void IsDeleted(bool isDeleted);
    }
}
