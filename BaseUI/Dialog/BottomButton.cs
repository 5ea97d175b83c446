/*
 * Builds dialog button bars. Each subclass constructor calls addButton once per button, and
 * OnLayout places the visible buttons right to left in that call order. A button's DialogResult
 * decides whether clicking it ends the dialog; the Feedback buttons use None and run a supplied
 * action instead. Showing or hiding any button reflows the rest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI.Dialog.BottomButton
{
    /// <summary>
    /// A dialog's row of buttons, right-aligned. A button with a DialogResult sets its form's
    /// result, which closes a modal dialog.
    /// </summary>
    public class BottomButtonBar : UserControl
    {
        /// <summary>
        /// Horizontal gap in pixels between neighbouring visible buttons.
        /// </summary>
        private const int SPACING = 10;

        public BottomButtonBar()
        {
            this.BackColor = Color.Transparent;
            this.Size = new Size(317, 40);
        }

        /// <summary>
        /// Non-primary buttons get white colours, a 1 px grey border and dark text; primary buttons
        /// keep the look KButton gives them when built.
        /// </summary>
        protected KButton addButton(string text, DialogResult result, bool primary)
        {
            KButton button = new KButton();
            button.Text = text;
            button.DialogResult = result;
            if (!primary)
            {
                button.setColors(Color.White, Color.FromArgb(240, 240, 240), Color.FromArgb(225, 225, 225));
                button.FlatAppearance.BorderSize = 1;
                button.FlatAppearance.BorderColor = Color.FromArgb(200, 200, 200);
                button.ForeColor = Color.FromArgb(52, 52, 52);
            }
            // Without this, hiding a button would leave a gap where it stood until some other
            // layout happened.
            button.VisibleChanged += (sender, e) => PerformLayout();
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The buttons stand from the right edge leftwards in the order they were added, centred
        /// vertically.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Example: Width 317, no padding, two visible buttons 80 wide: the first added goes at
            // x 237, the second at 237 - 10 - 80 = 147. Hidden buttons take neither a slot nor
            // spacing.
            int right = Width - Padding.Right;
            foreach (Control button in Controls)
            {
                if (!button.Visible)
                {
                    continue;
                }
                right -= button.Width;
                button.Location = new Point(right, (Height - button.Height) / 2);
                right -= SPACING;
            }
        }
    }

    public class Button_Ok : BottomButtonBar
    {
        public KButton btnOk;

        public Button_Ok()
        {
            btnOk = addButton("OK", DialogResult.OK, true);
        }
    }

    public class Button_Ok_Cancel : BottomButtonBar
    {
        public KButton btnCancel;
        public KButton btnOk;

        public Button_Ok_Cancel()
        {
            // Cancel is added first, so it stands rightmost, with OK to its left.
            btnCancel = addButton("Cancel", DialogResult.Cancel, false);
            btnOk = addButton("OK", DialogResult.OK, true);
        }

        public string SetOkButtonText
        {
            set { btnOk.Text = value; }
        }

        public string SetCancelButtonText
        {
            set { btnCancel.Text = value; }
        }
    }

    public class Button_Yes_No : BottomButtonBar
    {
        public KButton btnNo;
        public KButton btnYes;

        public Button_Yes_No()
        {
            // No answers as Cancel does: the font tip's caller goes on unless the answer is Cancel.
            btnNo = addButton("No", DialogResult.Cancel, false);
            btnYes = addButton("Yes", DialogResult.Yes, true);
        }
    }

    public class Button_Logout_Cancel : BottomButtonBar
    {
        public KButton btnCancel;
        public KButton btnLogout;

        public Button_Logout_Cancel()
        {
            btnCancel = addButton("Cancel", DialogResult.Cancel, false);
            // Log out returns OK, the same result that the OK button gives on the other bars.
            btnLogout = addButton("Log out", DialogResult.OK, true);
        }
    }

    /// <summary>
    /// OK and Cancel, and a Feedback button that runs the given action and leaves the dialog open.
    /// </summary>
    public class Button_Ok_Cancel_FeedBack : BottomButtonBar
    {
        public KButton btnFeedBack;
        public KButton btnCancel;
        public KButton btnOk;

        public Button_Ok_Cancel_FeedBack(Action feedBack)
        {
            btnCancel = addButton("Cancel", DialogResult.Cancel, false);
            btnOk = addButton("OK", DialogResult.OK, true);
            // Added last, so it stands leftmost; None keeps the form open when it is clicked.
            btnFeedBack = addButton("Feedback", DialogResult.None, false);
            btnFeedBack.setMouseClickHandler(feedBack);
        }
    }

    public class Button_Ok_FeedBack : BottomButtonBar
    {
        public KButton btnFeedBack;
        public KButton btnOk;

        public Button_Ok_FeedBack(Action feedBack)
        {
            // OK is added first and stands rightmost, with Feedback to its left.
            btnOk = addButton("OK", DialogResult.OK, true);
            btnFeedBack = addButton("Feedback", DialogResult.None, false);
            btnFeedBack.setMouseClickHandler(feedBack);
        }
    }
}
