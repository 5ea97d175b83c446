/*
 * Sets up a label with a shared default font and text color. These defaults are applied through
 * the designer Reset and ShouldSerialize pairs, not in the constructor. Double-click messages are
 * intercepted and never reach the base label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public class StyledLabel : Label
	{
		private static Font defaultFont;

		private static Color defaultForeColor;

		static StyledLabel()
		{
			StyledLabel.defaultFont = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			StyledLabel.defaultForeColor = Color.FromArgb(51, 51, 51);
		}

		public StyledLabel()
		{
		}

		/// <summary>
		/// 515 is WM_LBUTTONDBLCLK. That message only writes a console line and skips base.WndProc,
		/// so no DoubleClick handling happens.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			int doubleClickMessage = 515;
			if (m.Msg != doubleClickMessage)
			{
				base.WndProc(ref m);
				return;
			}
			Console.WriteLine(StringTable.TextEntry10());
		}

		public override void ResetFont()
		{
			base.Font = StyledLabel.defaultFont;
		}

		/// <summary>
		/// Returns true, so the designer serializes the Font, whenever it differs from the shared
		/// default; ResetFont restores that default.
		/// </summary>
		public bool ShouldSerializeFont()
		{
			return base.Font != StyledLabel.defaultFont;
		}

		public override void ResetForeColor()
		{
			base.ForeColor = StyledLabel.defaultForeColor;
		}

		public bool ShouldSerializeForeColor()
		{
			return base.ForeColor != StyledLabel.defaultForeColor;
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.ResumeLayout(false);
		}
	}
}
