/*
 * Redeclares Limit as a string and IsEnabled as a value node; setters return the section.
 */
namespace App.Records
{
    public interface IConfigSection : ISettingsValues
    {
        new string Limit();
        new IConfigSection ServerUrl(string serverUrl);
        new IValueNode IsEnabled();
        IConfigSection Value(IValueNode value);
    }
}
