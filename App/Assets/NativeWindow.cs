/*
 * Finds another running copy of this program and hands control to it. GetRunningInstance looks for
 * another process with the same main module name. ActivateInstance takes a process such as that
 * one, shows and raises its main window, and then sends an empty WM_COPYDATA message to a window
 * it finds by title.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace App.Assets
{
	internal class NativeWindow
	{
		private const int SwShow = 5;

		public const int WmCopyData = 74;

		public const int NoFlags = 0;

		public NativeWindow()
		{
		}

		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint="ShowWindowAsync")]
		private static extern bool ShowWindowAsync(IntPtr windowHandle, int command);

		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint="SetForegroundWindow")]
		private static extern bool SetForegroundWindow(IntPtr windowHandle);

		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint="SendMessage")]
		private static extern int SendMessage(int windowHandle, int message, int wParam, ref CopyDataStruct data);

		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint="FindWindow")]
		private static extern int FindWindow(string className, string windowName);

		/// <summary>
		/// Returns the first process on this machine whose main module file name matches the
		/// current one and whose Id differs, or null if there is none.
		/// </summary>
		public static System.Diagnostics.Process GetRunningInstance()
		{
			System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
			string moduleName = process.MainModule.ModuleName;
			System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses(process.MachineName);
			for (int i = 0; i < (int)processes.Length; i++)
			{
				System.Diagnostics.Process candidate = processes[i];
				// Reading MainModule of another process can throw, for example when access is
				// denied; the empty catch skips that process and the scan goes on.
				try
				{
					if (candidate.MainModule.ModuleName == moduleName && candidate.Id != process.Id)
					{
						return candidate;
					}
				}
				catch
				{
				}
			}
			return null;
		}

		/// <summary>
		/// Returns true only if the titled window was found and the message was sent; returns false
		/// if no such window exists or if any call throws.
		/// </summary>
		public static bool ActivateInstance(System.Diagnostics.Process process)
		{
			bool result;
			try
			{
				// Uses the value of SwShow, passed through the asynchronous variant so this call
				// does not wait on the other process's message loop.
				NativeWindow.ShowWindowAsync(process.MainWindowHandle, 5);
				NativeWindow.SetForegroundWindow(process.MainWindowHandle);
				// A null class name matches windows of any class, so only the title decides the
				// match.
				int windowHandle = NativeWindow.FindWindow(null, StringTable.TextEntry147());
				if (windowHandle != 0)
				{
					CopyDataStruct data = new CopyDataStruct();
					data.Payload = 0;
					// 74 is WM_COPYDATA. The struct passed follows the COPYDATASTRUCT layout: Payload
					// fills the low half of the pointer-sized first field, and no data is carried.
					NativeWindow.SendMessage(windowHandle, 74, 0, ref data);
					result = true;
					return result;
				}
			}
			catch
			{
			}
			result = false;
			return result;
		}

		public struct CopyDataStruct
		{
			public int Payload;
			public IntPtr DataLength;
			public IntPtr DataPointer;
		}
	}
}
