/*
 * Wraps the AppController it is given: stores it, builds a ControlHost.C from it into ep, returns
 * it as a Control, and forwards printing and refreshing calls to its members.
 */
using System;
using System.Windows.Forms;

namespace App.Ui
{
	internal partial class ControlHost : ControlBase
	{
		private AppController controller;

		public ControlHost(AppController controller)
		{
			this.controller = controller;
			ep = new ControlHost.C(controller);
		}

		public Control GetHostControl()
		{
			return controller;
		}

		public void PrintDiagnostics()
		{
			Console.WriteLine(StringTable.TextEntry0());
			Console.WriteLine(StringTable.TextEntry1());
			controller.p();
		}

		public void RefreshPanel()
		{
			controller.pc.a();
		}
	}
}
