/*
 * Holds one history entry for display: name, file URI, date, summary text and thumbnail path, each
 * exposed as a read-write property over a private field.
 */
namespace CloudClipApplication.HistoryRecord.src.entity
{
    public class KDocumentSummary : IDocumentSummary
    {
        public KDocumentSummary()
        {
            // do nothing
        }

        /// <summary>
        /// The path argument is stored as FileUri; Date is a long, which transformIDocumentSummary
        /// fills from the record's last visit.
        /// </summary>
        public KDocumentSummary(string name, string path, long date,
                string summaryText, string thumbPath)
        {
            this.name = name;
            this.uri = path;
            this.date = date;
            this.summaryText = summaryText;
            this.thumbPath = thumbPath;
        }

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public string FileUri
        {
            set { uri = value; }
            get { return uri; }
        }

        public long Date
        {
            set { date = value; }
            get { return date; }
        }

        public string SummaryText
        {
            set { summaryText = value; }
            get { return summaryText; }
        }

        public string ThumbPath
        {
            set { thumbPath = value; }
            get { return thumbPath; }
        }

        private string name = null;
        private string uri;
        private long date;
        private string summaryText;
        private string thumbPath;
    }
}
