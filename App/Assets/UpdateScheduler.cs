/*
 * Runs update checks at most once per calendar day as judged by IsSameDay, and can fetch an update
 * in the background. CheckForUpdates starts a one-shot 100 ms timer, and StartDailyTimer starts a
 * repeating 24-hour timer; both feed OnTimerElapsed. That handler checks the day guard again,
 * calls ge.A, and on true queues host.A onto the UI thread. It then records the current time in
 * history. RunUpdateCheck chooses between a background DownloadUpdate thread and host.a().
 * ApplyUpdate works only after DownloadUpdate has created gg.
 */
using App.Ui;
using System;
using System.Timers;

namespace App.Assets
{
	internal partial class UpdateScheduler
	{
		private n history;

		private ControlBase host;

		public void CheckForUpdates()
		{
			if (this.ShouldCheckToday())
			{
				this.StartTimer(100);
			}
		}

		private void StartTimer(int interval)
		{
			// The timer is not kept in a field; its Elapsed subscription is the only link back to
			// this object.
			Timer timer = new Timer((double)interval);
			timer.Elapsed += new ElapsedEventHandler(this.OnTimerElapsed);
			timer.AutoReset = false;
			timer.Enabled = true;
		}

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so UI work goes through
		/// BeginInvoke instead of calling host.A directly.
		/// </summary>
		private void OnTimerElapsed(object sender, ElapsedEventArgs e)
		{
			if (!this.ShouldCheckToday())
			{
				return;
			}
			try
			{
				if (this.ge.A(LocalizedAssets.StringResource067(), StringTable.TextEntry434()))
				{
					Callbacks.VoidCallback callback = new Callbacks.VoidCallback(this.host.A);
					this.host.b().BeginInvoke(callback);
				}
			}
			catch
			{
			}
			// This runs after the try block whether ge.A succeeded, returned false or threw, so a
			// failed check still counts as today's check.
			this.history.A(DateTime.Now);
		}

		public void StartDailyTimer()
		{
			// 24 × 60 × 60 × 1000 = 86,400,000 ms, which is one day.
			Timer timer = new Timer(86400000);
			timer.Elapsed += new ElapsedEventHandler(this.OnTimerElapsed);
			timer.AutoReset = true;
			timer.Enabled = true;
		}

		public void RunUpdateCheck(bool inBackground)
		{
			if (this.ge != null && this.ge.C())
			{
				if (inBackground)
				{
					System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.DownloadUpdate));
					thread.IsBackground = true;
					thread.Start();
					return;
				}
				this.host.a();
			}
		}

		private void DownloadUpdate()
		{
			if (this.gg == null)
			{
				this.gg = new BodyPanel(this.host.b(), this.host.B());
			}
			try
			{
				// ApplicationData is one level below the profile folder on older Windows but two
				// levels below from major version 6 on; for example, Users\name\AppData\Roaming
				// goes up twice to Users\name.
				string fullName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
				if (Environment.OSVersion.Version.Major >= 6)
				{
					fullName = System.IO.Directory.GetParent(fullName).FullName;
				}
				string updateDirectory = System.IO.Path.Combine(fullName, StringTable.TextEntry435());
				if (!System.IO.Directory.Exists(updateDirectory))
				{
					System.IO.Directory.CreateDirectory(updateDirectory);
				}
				this.ge.A(updateDirectory, this.gg);
			}
			catch
			{
			}
		}

		public void ApplyUpdate()
		{
			if (this.gg != null)
			{
				this.gg.a(this.ge, this.ge.b());
			}
		}

		public bool HasPendingUpdate()
		{
			return System.IO.File.Exists(this.ge.b());
		}

		private bool ShouldCheckToday()
		{
			if (this.IsSameDay(this.history.D(), DateTime.Now))
			{
				return false;
			}
			return true;
		}

		private bool IsSameDay(DateTime first, DateTime second)
		{
			// Both dates are formatted with the same format string, and they count as the same day
			// only when the two texts are identical.
			return first.ToString(StringTable.TextEntry436()).Equals(second.ToString(StringTable.TextEntry436()));
		}
	}
}
