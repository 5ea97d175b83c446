/*
 * Defines what an update view supplies: update-check and update-button callbacks, a transfer
 * listener, its Control, and a done-listener flag.
 */
using CloudClipSDK;
using System.Windows.Forms;

namespace CloudClipApplication.Tools
{
    public interface UpdateViewListener
    {
        void onCheckUpdate();
		
		void showUpdateButton();
		
		ThreadListener getDataTransferListener();
		
		Control getView();
		
		void setDoneListener(bool value);
		
		bool hasDoneListener();
    }
}
