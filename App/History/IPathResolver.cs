/*
 * Turns a URI string into a path string through one method.
 */
namespace App.History
{
    public interface IPathResolver
    {
        string uriToPath(string uri);
    }
}
