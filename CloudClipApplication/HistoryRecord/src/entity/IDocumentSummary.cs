/*
 * Describes a document summary record holding a name, file URI, numeric date, summary text and
 * thumbnail path.
 */
namespace CloudClipApplication.HistoryRecord.src.entity
{
	public interface IDocumentSummary
	{
		string Name { get; set; }
		string FileUri { get; set; }
		long Date { get; set; }
		string SummaryText { get; set; }
		string ThumbPath { get; set; }
	}
}
