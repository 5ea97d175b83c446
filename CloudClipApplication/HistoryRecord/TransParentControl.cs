/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace CloudClipApplication.HistoryRecord
{
    class TransParentControl
    {
        public TransParentControl()
        {
        }

    }
}
