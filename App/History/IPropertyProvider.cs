/*
 * Looks up a named property by string key as an untyped object.
 */
namespace App.History
{
    public interface IPropertyProvider
    {
        object GetProperty(string key);
    }
}
