/*
 * Declares the application core's contract for update downloading, new-version setup, window
 * display and access to the clip service and its connection.
 */
using ClipServices;

namespace CloudClipApplication
{
    public interface AppCore
    {
        void downloadUpdate(bool downloadNow, bool hasDoneListener);

        void setupNewVervion();
        
		ServiceConnection getServiceConnection();
		
		ClipService getClipService();
		
		void showToWindow();
    }
}
