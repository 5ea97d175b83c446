/*
 * Connects the clip form's drag-and-drop events, a file dialog and a right-button file hand-off so
 * that each one can check a file and start sending it as a clip. Dropped or picked files go
 * straight to sendFile and report problems as toasts on the form. A file stored in
 * FileSendByRightButton is handled by checkNeedSendFile after a 600 ms one-shot timer and reports
 * through the notify window. A send is refused for several dropped files, a directory, a second
 * pending right-button file, or while the form is already sending.
 */
using Base;
using ClipServices;
using CloudClipSDK;
using static CloudClipApplication.Res.Delegates;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.Properties;
using CloudClipApplication.Tools;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace CloudClipApplication.Clip
{
	public class DragController
	{
		/// <summary>
		/// Marker value placed in mFileSendByRightButton when more than one right-button file
		/// arrives; checkNeedSendFileLater compares it with Equals.
		/// </summary>
		public static string FILE_TOO_MORE;

		private FrmClips frmClips;

		private string mFileSendByRightButton;

		/// <summary>
		/// While a file is already pending, a second file turns the value into FILE_TOO_MORE; null drops
		/// the pending file.
		/// </summary>
		public string FileSendByRightButton
		{
			get
			{
				return mFileSendByRightButton;
			}
			set
			{
				// Example: setting "a.txt" and then "b.txt" leaves FILE_TOO_MORE, and a third file
				// keeps it that way; setting null clears the value in every case.
				if (mFileSendByRightButton != null && value != null)
				{
					mFileSendByRightButton = FILE_TOO_MORE;
				}
				else
				{
					mFileSendByRightButton = value;
				}
			}
		}

		static DragController()
		{
			FILE_TOO_MORE = "FILE_TOO_MORE";
		}

		public DragController(FrmClips frmClips)
		{
			this.frmClips = frmClips;
		}

		/// <summary>
		/// Handlers are attached or detached only when AllowDrop actually changes, so repeated
		/// calls with the same value neither subscribe twice nor remove handlers that were never
		/// added.
		/// </summary>
		public void allowDrag(bool value)
		{
			if (value != frmClips.AllowDrop)
			{
				frmClips.AllowDrop = value;
				if (value)
				{
					frmClips.DragEnter += frmClips_DragEnter;
					frmClips.DragDrop += frmClips_DragDrop;
					frmClips.DragOver += frmClips_DragOver;
					frmClips.DragLeave += frmClips_DragLeave;
				}
				else
				{
					frmClips.DragEnter -= frmClips_DragEnter;
					frmClips.DragDrop -= frmClips_DragDrop;
					frmClips.DragOver -= frmClips_DragOver;
					frmClips.DragLeave -= frmClips_DragLeave;
				}
			}
		}

		/// <summary>
		/// The dialog accepts only an existing path and file, and passes the choice to sendFile
		/// with toast feedback.
		/// </summary>
		public void openFileDialog()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = Resources.Send_File;
			openFileDialog.ValidateNames = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.CheckFileExists = true;
			openFileDialog.Filter = Resources.All_Files + "|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = openFileDialog.FileName;
				sendFile(fileName, false);
			}
		}

		private void frmClips_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
            try {
                if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                    // Masking with AllowedEffect gives Copy only when the drag source allows
                    // copying; otherwise the effect is None and nothing is sent.
                    e.Effect = e.AllowedEffect & DragDropEffects.Copy;
                } else {
                    e.Effect = DragDropEffects.None;
                }
                DragEffectTips.FormDragDrop(e.Data, new Point(e.X, e.Y), e.Effect);
                if (e.Effect == DragDropEffects.Copy) {
                    string[] array = e.Data.GetData(DataFormats.FileDrop, false) as string[];
                    // More than one dropped entry is refused with a toast, and only a single entry
                    // is sent; any exception here is swallowed by the empty catch.
                    if (array.Count() > 1) {
                        Toast.Show(frmClips, Resources.One_File_Can_Be_Send);
                    } else {
                        string file = array[0];
                        sendFile(file, false);
                    }
                }
            } catch {
            }
		}

		private void frmClips_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Unlike DragOver and DragDrop, DragEnter sets Copy without masking it by
				// AllowedEffect.
				e.Effect = DragDropEffects.Copy;
				DragEffectTips.FormDragEnter(frmClips, e.Data, new Point(e.X, e.Y), e.Effect, Resources.Send_Clip_Tooltip, "");
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void frmClips_DragLeave(object sender, EventArgs e)
		{
			DragEffectTips.FormDragLeave(frmClips);
		}

		private void frmClips_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = e.AllowedEffect & DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
			DragEffectTips.FormDragOver(new Point(e.X, e.Y), e.Effect);
		}

		private void sendFileByRightButton(string file)
		{
			sendFile(file, true);
		}

		/// <summary>
		/// needNotifyWindow selects the feedback channel: true reports states in the notify window
		/// (right-button path), false shows a toast. The checks run in this order: existence, size,
		/// busy. A clip is then built, passed to meetClipMessage, and sent only if findClip returns
		/// a prepared clip. Directories get the one-file toast, and paths that do not exist are
		/// ignored.
		/// </summary>
		private void sendFile(string file, bool needNotifyWindow)
		{
			try
			{
				if (File.Exists(file))
				{
					if (!checkFileSizeValid(file, needNotifyWindow))
					{
						return;
					}
					if (frmClips.IsSending)
					{
						if (needNotifyWindow)
						{
							frmClips.getNotifyWindow().setSendClipState(null, NotifyWindow.NotifyWindow_SendClip.SENDSTATE.FILE_TOO_MORE);
						}
						else
						{
							Toast.Show(frmClips, Resources.One_File_Can_Be_Send);
						}
					}
					else
					{
						IClip clip = ClipFactory.getFileClip(file);
						frmClips.meetClipMessage(clip, false);
						IClip preparedClip = frmClips.getClipService().findClip(clip);
						if (preparedClip != null)
						{
							frmClips.BeginSendClip(preparedClip, needNotifyWindow);
						}
					}
				}
				else if (Directory.Exists(file))
				{
					Toast.Show(frmClips, Resources.One_File_Can_Be_Send);
				}
			}
			catch
			{
			}
		}

		public void checkNeedSendFile()
		{
			if (mFileSendByRightButton != null)
			{
				// The timer fires once after 600 ms on a thread-pool thread, so the handler uses
				// BeginInvoke to move the work onto the form's UI thread.
				System.Timers.Timer timer = new System.Timers.Timer(600.0);
				timer.Elapsed += checkNeedSendFileHandler;
				timer.AutoReset = false;
				timer.Enabled = true;
			}
		}

		private void checkNeedSendFileHandler(object sender, ElapsedEventArgs e)
		{
			SimpleAction callback = checkNeedSendFileLater;
			frmClips.BeginInvoke(callback);
		}

		private void checkNeedSendFileLater()
		{
			// The pending value is read again because it may have changed during the delay. The
			// marker value is cleared and reported. When logged in, the file is sent and then
			// cleared. When neither logged in nor logging in, the app window is brought forward
			// with a login toast and the file is dropped. While a login is in progress, the value
			// is left pending.
			if (mFileSendByRightButton != null)
			{
				if (mFileSendByRightButton.Equals(FILE_TOO_MORE))
				{
					mFileSendByRightButton = null;
					frmClips.getNotifyWindow().setSendClipState(null, NotifyWindow.NotifyWindow_SendClip.SENDSTATE.FILE_TOO_MORE);
				}
				else if (frmClips.getApp().IsLogin())
				{
					sendFileByRightButton(mFileSendByRightButton);
					mFileSendByRightButton = null;
				}
				else if (!frmClips.getApp().getServiceConnection().IsLogining())
				{
					Log.d("showTOWindow");
					frmClips.getApp().showToWindow();
					AppInstance.ShowWindowAsync(frmClips.getApp().Handle, 5);
					AppInstance.SetForegroundWindow(frmClips.getApp().Handle);
					Toast.Show(frmClips.getApp(), Resources.Login_2_Enable_Feature);
					mFileSendByRightButton = null;
				}
			}
		}

		/// <summary>
		/// Zero-length files are rejected as well. Each failure is reported through the channel
		/// chosen by needNotifyWindow, and the false result makes sendFile stop before the busy
		/// check.
		/// </summary>
		private bool checkFileSizeValid(string file, bool needNotifyWindow)
		{
			FileInfo fileInfo = new FileInfo(file);
			// The limit is exclusive: a file exactly ClipConstants.MAX_FILE_SIZE bytes long is rejected.
			if (fileInfo.Length >= ClipConstants.MAX_FILE_SIZE)
			{
				if (needNotifyWindow)
				{
					frmClips.getNotifyWindow().setSendClipState(null, NotifyWindow.NotifyWindow_SendClip.SENDSTATE.FILE_TOO_LARGE);
				}
				else
				{
					Toast.Show(frmClips, Resources.File_Too_Large);
				}
				return false;
			}
			if (fileInfo.Length == 0)
			{
				if (needNotifyWindow)
				{
					frmClips.getNotifyWindow().setSendClipState(null, NotifyWindow.NotifyWindow_SendClip.SENDSTATE.FILE_IS_EMPTY);
				}
				else
				{
					Toast.Show(frmClips, Resources.File_Is_Empty);
				}
				return false;
			}
			return true;
		}
	}
}
