/*
 * Decides whether an untyped value matches a value node.
 */
namespace App.Records
{
    public interface IValueComparer
    {
        bool MatchesValue(object value, IValueNode node);
    }
}
