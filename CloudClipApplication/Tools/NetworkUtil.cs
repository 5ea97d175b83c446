using System.Runtime.InteropServices;

namespace CloudClipApplication.Tools
{
    /// <summary>
    /// The one network check of the program: the wininet state of this machine.
    /// </summary>
    public class NetworkUtil
    {
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int lpdwFlags, int dwReserved);

        public static bool IsNetworkAvailable()
        {
            int flags;
            return InternetGetConnectedState(out flags, 0);
        }
    }
}
