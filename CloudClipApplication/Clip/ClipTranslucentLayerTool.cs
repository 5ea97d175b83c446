/*
 * Dims the application window everywhere except the clip window, using four borderless gray forms
 * at 20% opacity, each owned by the app form: a band above, a strip to the left, a strip to the
 * right and a band below the clip rectangle. show builds the four forms on first use, positions
 * them, shows them and positions them again. updatePosition recomputes all four from screen
 * coordinates whenever called. hide hides the forms and drops them, so the next show builds new
 * ones.
 */
namespace CloudClipApplication.Clip {
	using CloudClipApplication.EmbedForm;
	using System.Drawing;
	using System.Windows.Forms;

	public class ClipTranslucentLayerTool {

		private FrmClips frmClips;
		private Form mForm1;
		private Form mForm2;
		private Form mForm3;
		private Form mForm4;


		public ClipTranslucentLayerTool(FrmClips frmClips) {
			this.frmClips = frmClips;
		}

		public void show() {

			if (mForm1 == null) {
				mForm1 = createNewForm();
				mForm2 = createNewForm();
				mForm3 = createNewForm();
				mForm4 = createNewForm();
			}

			this.updatePosition();

			mForm1.Show();
			mForm2.Show();
			mForm3.Show();
			mForm4.Show();
			this.updatePosition();
		}

		public void updatePosition() {
			// Does nothing before the first show or after hide, since the forms exist only in
			// between.
			if (mForm1 == null) {
				return;
			}

			Rectangle rect = this.getClipWindowRect();
			FrmCloudApp frmApp = frmClips.getApp();
			// The top band starts just under the title bar and spans the full app width, down to
			// the clip rectangle's top edge.
			mForm1.Location = frmApp.PointToScreen(new Point(0, frmApp.frmTitle.Height));
			mForm1.ClientSize = new Size(frmApp.Width, rect.Top - mForm1.Location.Y);

			// The side strips sit below the top band and are as tall as the clip rectangle. The
			// left one reaches from the app's left edge to the clip's left edge, and the right one
			// starts where the clip ends and runs to the app's right edge.
			mForm2.Location = frmApp.PointToScreen(new Point(0, frmApp.frmTitle.Height + mForm1.Height));
			mForm2.ClientSize = new Size(rect.X - mForm2.Location.X, rect.Height);

			mForm3.Location = frmApp.PointToScreen(new Point(mForm2.Width + rect.Width, frmApp.frmTitle.Height + mForm1.Height));
			mForm3.ClientSize = new Size(frmApp.Width - rect.Width - mForm2.Width, rect.Height);

			// The bottom band takes whatever height is left below the clip rectangle.
			mForm4.Location = frmApp.PointToScreen(new Point(0, frmApp.frmTitle.Height + mForm1.Height + rect.Height));
			mForm4.ClientSize = new Size(frmApp.Width, frmApp.Height - frmApp.frmTitle.Height - mForm1.Height - rect.Height);
		}

		private Rectangle getClipWindowRect() {
			ClipWindow clipWindow = frmClips.getClipWindow();
			// Centres the clip window on frmClips in screen coordinates: with frmClips at 800x600
			// and the clip at 400x300, the offset is (200,150).
			Point clipPoint = frmClips.PointToScreen(new Point((frmClips.Width - clipWindow.Width) / 2, (frmClips.Height - clipWindow.Height) / 2));
			return new Rectangle(clipPoint.X, clipPoint.Y, clipWindow.Width, clipWindow.Height);
		}

		public void hide() {
			hideForm(mForm1);
			hideForm(mForm2);
			hideForm(mForm3);
			hideForm(mForm4);
			mForm1 = null;
			mForm2 = null;
			mForm3 = null;
			mForm4 = null;
		}

		private void hideForm(Form form) {
			if (form != null) {
				form.Owner = null;
				form.Hide();
			}
		}


		private Form createNewForm() {
			TranslucentLayerForm form = new TranslucentLayerForm(frmClips);
			form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.Manual;
			form.Opacity = 0.2;
			form.Owner = frmClips.getApp();
			form.BackColor = Color.Gray;
			form.MinimumSize = new Size(1, 1);
			return form;
		}
	}
}
