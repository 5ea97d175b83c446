/*
 * Limit, enabled flag, server URL, device name and verbose flag, each with a reading overload and
 * a setting overload.
 */
namespace App.Records
{
    public interface ISettingsValues
    {
        int Limit();
        void Limit(int limit);
        bool IsEnabled();
        void IsEnabled(bool isEnabled);
        string ServerUrl();
        void ServerUrl(string serverUrl);
        string DeviceName();
        void DeviceName(string deviceName);
        bool IsVerbose();
        void IsVerbose(bool isVerbose);
    }
}
