/*
 * MSTest tests for HistorySource, built on an AccountConnection logged in as a test account.
 * Before and after every test the source is cleared, so each test starts with zero records. Tests
 * add records made by getTestRecord, then check counts, lookups, attachment fields, and files
 * written under a directory named by an environment variable, including the HistoryFileException
 * cases. ConsoleSyncApp registers itself as an observer of the SyncClient singleton, runs it, and
 * logs the URIs it is handed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using App.History;
using App.Records;
using A;
using a;

namespace Export
{
    [TestClass]
    public class SyncTests
    {
        /// <summary>
        /// Both fields are rebuilt by Initialize before every test and released by Cleanup after
        /// it.
        /// </summary>
        private HistorySource mHistorySource;
        private AccountConnection mAccountConnection;
        
        private string FOR_TEST_ACCOUNT = "test.user@mail.example";

        public SyncTests()
        {
        }

        [TestInitialize()]
        public void Initialize()
        {
            // The connection must be connected before HistorySource is built, because the source
            // is constructed from it.
            mAccountConnection = TestDataFactory.CreateClient();
            mAccountConnection.Connect(FOR_TEST_ACCOUNT, new SyncOptions());
            
            mHistorySource = new HistorySource(mAccountConnection);
            // Clearing here makes the starting record count zero, which CheckSessionState asserts
            // and the count checks in other tests rely on.
            mHistorySource.Clear();
        }

        [TestCleanup()]
        public void Cleanup()
        {
            // The source is cleared while the connection it was built on is still open, and only
            // then is the connection closed.
            mHistorySource.Clear();
            mAccountConnection.Close();
        }

        [TestMethod]
        public void CheckAccountInfo()
        {
            AssertHelper.IsTrue(mAccountConnection.IsLoggedIn());
        }

        [TestMethod]
        public void CheckSessionState()
        {
            AssertHelper.AreEqual(0, mHistorySource.GetRecordCount());
        }

        [TestMethod]
        public void SyncNewRecord()
        {
            // The same id is passed as both record id and record name, so adding one record should
            // raise the count from 0 to 1.
            mHistorySource.AddRecord(getTestRecord(Messages.GetRecordId(), Messages.GetRecordId(), Messages.GetFileId(), Messages.GetRecordData()));
            AssertHelper.AreEqual(1, mHistorySource.GetRecordCount());
        }

        [TestMethod]
        public void CheckGetRecord()
        {
            // An id that was never added gives null rather than an exception.
            IFileEntry localRecord = mHistorySource.GetRecord(Messages.GetMissingRecordId());
            AssertHelper.IsNull(localRecord);
        }

        [TestMethod]
        public void CheckRecordDetails()
        {
            SyncResult result = mHistorySource.AddRecord(getTestRecord(Messages.GetRecordId(), Messages.GetRecordId(), Messages.GetFileId(), Messages.GetRecordData()));
            AssertHelper.AreEqual(1, result.GetCount());
            IFileEntry localRecord = mHistorySource.GetRecord(Messages.GetRecordId());
            AssertHelper.IsNotNull(localRecord);
            // Path and ParentPath are both expected to equal the id, because getTestRecord was
            // given that id as both record id and name.
            AssertHelper.AreEqual(Messages.GetRecordId(), localRecord.Path());
            AssertHelper.AreEqual(Messages.GetRecordId(), localRecord.ParentPath());
            AssertHelper.AreEqual(1, localRecord.Children().Count);
            IFileDetails attachment = localRecord.Children()[0];
            // The attachment was built with the file id as both its first and third constructor
            // arguments, so checksum and MIME type both equal it.
            AssertHelper.AreEqual(Messages.GetFileId(), attachment.Checksum());
            AssertHelper.AreEqual(Messages.GetFileId(), attachment.MimeType());
            AssertHelper.IsNull(attachment.Thumbnail());
        }
        
        [TestMethod]
        public void CheckRecordChildren()
        {
            // This calls the five-argument overload with a null user id, and the test then expects
            // ServerId to be null.
            mHistorySource.AddRecord(getTestRecord(Messages.GetOtherRecordId(), Messages.GetOtherRecordId(), null, Messages.GetOtherFileId(), Messages.GetRecordData()));
            IFileEntry localRecord = mHistorySource.GetRecord(Messages.GetOtherRecordId());
            AssertHelper.IsNotNull(localRecord);
            AssertHelper.AreEqual(Messages.GetOtherRecordId(), localRecord.Path());
            AssertHelper.AreEqual(Messages.GetOtherRecordId(), localRecord.ParentPath());
            AssertHelper.IsNull(localRecord.ServerId());
        }

        [TestMethod]
        public void ReadUploadedFile()
        {
            mHistorySource.AddRecord(getTestRecord(Messages.GetRecordId(), Messages.GetRecordId(), Messages.GetFileId(), Messages.GetRecordData()));
            // GetRecordFile takes the attachment id and the output directory and returns a file.
            // Its bytes, decoded as UTF-8, must equal the string that getTestRecord encoded.
            var x = mHistorySource.GetRecordFile(Messages.GetFileId(), GetOutputDirectory());
            var result= getFileContent(x);
            AssertHelper.AreEqual(Messages.GetRecordData(), result);
        }

        [TestMethod]
        public void UploadAndDownloadFile()
        {
            List<CachedFile> localAttachments=new List<CachedFile>();
            // Four raw bytes, including 0xc7, are compared one by one rather than through a
            // string.
            byte[] testAttach = {0x00, 0x01, 0x02,0xc7};
            localAttachments.Add(new CachedFile(Messages.GetAttachmentId(), Messages.GetAttachmentType(), Messages.GetAttachmentId(), 0, Messages.GetAttachmentEncodeType(), Messages.GetAttachmentDataFormat(), testAttach));
            // The record is built directly rather than through getTestRecord, so it carries the
            // attachment user id and this single binary attachment.
            FileEntryData record = new FileEntryData(Messages.GetAttachmentRecordId(), Messages.GetAttachmentRecordId(), Messages.GetAttachmentUserId(), DateTime.UtcNow.Ticks, DateTime.UtcNow.Ticks, 0, true, false, false, localAttachments);
            mHistorySource.AddRecord(record);
            var recordFile = mHistorySource.GetRecordFile(Messages.GetAttachmentId(), GetOutputDirectory());
            // The 32-byte buffer is larger than the 4-byte payload, so one Read can return the
            // whole file; x holds the count actually read and must be 4.
            byte[] bytes=new byte[32];
            var reader = recordFile.OpenRead();
            var x=reader.Read(bytes,0, bytes.Length);
            reader.Close();
            AssertHelper.AreEqual(testAttach.Length, x);
            // Only the x bytes that were read are compared, so the unused tail of the buffer is
            // ignored.
            for (int i = 0; i < x;i++)
            {
                AssertHelper.AreEqual(testAttach[i],bytes[i]);
            }
        }

        [TestMethod]
        [ExpectedException(typeof(HistoryFileException))]
        public void RejectsMissingUploadPath()
        {
            mHistorySource.AddRecord(getTestRecord(Messages.GetRecordId(), Messages.GetRecordId(), Messages.GetFileId(), null));
            mHistorySource.GetRecordFile(Messages.GetFileId(), GetOutputDirectory());
        }

        [TestMethod]
        [ExpectedException(typeof(HistoryFileException))]
        public void RejectsUploadAfterClose()
        {
            mHistorySource.AddRecord(getTestRecord(Messages.GetRecordId(), Messages.GetRecordId(), Messages.GetFileId(), Messages.GetFileId()));
            // Clear removes the record just added, so fetching its file must then throw.
            mHistorySource.Clear();
            mHistorySource.GetRecordFile(Messages.GetFileId(), GetOutputDirectory());
        }
        
        [TestMethod]
        public void CheckRecordAfterClose()
        {
            mHistorySource.AddRecord(getTestRecord(Messages.GetRecordId(), Messages.GetRecordId(), Messages.GetFileId(), null));
            mHistorySource.Clear();
            // After Clear, GetRecord returns null, while GetRecordFile in RejectsUploadAfterClose
            // throws.
            AssertHelper.IsNull(mHistorySource.GetRecord(Messages.GetRecordId()));
        }

        private DirectoryInfo GetOutputDirectory()
        {
            // If the variable is unset, GetEnvironmentVariable returns null and the DirectoryInfo
            // constructor throws ArgumentNullException.
            string path = Environment.GetEnvironmentVariable(Messages.GetOutputDirVariable());
            return new DirectoryInfo(path);
        }

        /// <summary>
        /// Reads the file into a buffer sized to its length and decodes it as UTF-8, matching how
        /// getTestRecord encodes attachment text.
        /// </summary>
        private static string getFileContent(FileInfo file)
        {
            int length = (int) file.Length; 
            byte[] fileContent = new byte[length];
            FileStream fileReader = file.OpenRead();
            fileReader.Read(fileContent, 0, fileContent.Length);
            fileReader.Close();
            return Encoding.UTF8.GetString(fileContent);
        }

        /// <summary>
        /// Fills in the default test user id and forwards to the five-argument overload.
        /// </summary>
        private FileEntryData getTestRecord(string recordId, string recordName, string attachmentId, string attach)
        {
            return getTestRecord(recordId, recordName, Messages.GetUserId(), attachmentId, attach);
        }
        
        private FileEntryData getTestRecord(string recordId, string recordName, string userId, string attachmentId, string attach)
        {
            List<CachedFile> voAttachments = new List<CachedFile>();
            // A null attach string gives null bytes, but the attachment is still added, so every
            // record built here has exactly one attachment, as CheckRecordDetails counts.
            byte[] attachBytes = attach!=null?Encoding.UTF8.GetBytes(attach):null;
            voAttachments.Add(new CachedFile(attachmentId, Messages.GetAttachmentType(), attachmentId, 0, Messages.GetAttachmentEncodeType(), Messages.GetAttachmentDataFormat(), attachBytes));
           
            // Both tick arguments take the current UTC time, and the attachment list is the
            // single-item list built above.
            FileEntryData record = new FileEntryData(recordId, recordName, userId, DateTime.UtcNow.Ticks, DateTime.UtcNow.Ticks, 0, true, false, false, voAttachments);
            return record;
        }
    }

    class ConsoleSyncApp : SyncClient.ISyncObserver
    {
        /// <summary>
        /// The observer is added before Run, so it is already registered when the client starts.
        /// </summary>
        public ConsoleSyncApp()
        {
            SyncClient syncClient = SyncClient.GetInstance();
            syncClient.AddObserver(this);
            syncClient.Run();
        }

        public static void RunConsoleApp()
        {
            new ConsoleSyncApp();
            // Blocks until a line is entered on the console, keeping the process alive while the
            // client runs.
            Console.ReadLine();
        }

        /// <summary>
        /// Logs each URI at verbose level; a null list would make the foreach throw.
        /// </summary>
        public void localRecordIncrease(List<string> uris)
        {
            foreach (var str in uris)
            {
                Logger.Verbose(str);
            }
        }
    }
}
