/*
 * Describes a record's attached file; each property is a pair of overloads, the no-argument one
 * reading it and the one-argument one setting it.
 */
namespace App.History
{
    public interface IFileDetails
    {
        void Name(string name);
        string Name();
        string Checksum();
        void Checksum(string checksum);
        string MimeType();
        void MimeType(string mimeType);
        int Version();
        void Version(int version);
        string Owner();
        void Owner(string owner);
        string Description();
        void Description(string description);
        void Thumbnail(byte[] thumbnail);
        byte[] Thumbnail();
    }
}
