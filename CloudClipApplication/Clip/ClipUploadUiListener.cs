/*
 * Marshals upload-progress callbacks onto the UI thread of a given control, then forwards them to
 * the wrapped listener.
 */
namespace CloudClipApplication.Clip {

	using ClipServices;
	using System.Windows.Forms;

	public class ClipUploadUiListener : IOnUploaderListener {
		private Control mControl;
		private IOnUploaderListener mListener;

		public delegate void onUploaderIngAction(string clipId, float precent);




		public ClipUploadUiListener(Control control, IOnUploaderListener listener) {
			mControl = control;
			mListener = listener;
		}

		public void onUploaderIng(string clipId, float precent) {
			if (mControl.InvokeRequired) {
				// Queues this same method on the UI thread without waiting; there InvokeRequired
				// is false, so the call is forwarded.
				onUploaderIngAction action = new onUploaderIngAction(onUploaderIng);
				mControl.BeginInvoke(action, clipId, precent);
			} else {
				mListener.onUploaderIng(clipId, precent);
			}
		}
	}
}
