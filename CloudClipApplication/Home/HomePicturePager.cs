/*
 * Keeps a list of pictures and the index of the one shown, and draws that one into the panel. A
 * Control is added as the panel's child; anything else is used as the panel's background image.
 * The constructor hooks both buttons to step the index, and setPictures replaces the list and goes
 * back to index 0. After each step, the button images are swapped for the disabled ones at either
 * end of the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CloudClipApplication.Res;

namespace CloudClipApplication.Home
{
    /// <summary>
    /// Pages through pictures of HomeTabTool (images, or controls such as PageForAndroid) in a panel with
    /// a left and a right button: the pager of the home page and of the help window.
    /// </summary>
    public class HomePicturePager
    {
        private Object[] pictures = new Object[0];
        private int pictureIndex = 0;

        private Panel pnlPicture;
        private BaseUI.KImageButton btnLeft;
        private BaseUI.KImageButton btnRight;

        public HomePicturePager(Panel pnlPicture, BaseUI.KImageButton btnLeft, BaseUI.KImageButton btnRight)
        {
            this.pnlPicture = pnlPicture;
            this.btnLeft = btnLeft;
            this.btnRight = btnRight;
            btnLeft.setMouseClickHandler(new MouseEventHandler(btnLeft_MouseClick));
            btnRight.setMouseClickHandler(new MouseEventHandler(btnRight_MouseClick));
        }

        /// <summary>
        /// Shows these pictures, from the first one; the controls among the ones shown before are disposed.
        /// </summary>
        public void setPictures(Object[] pictures)
        {
            // Controls from the old list are disposed before the list is replaced, so a control
            // passed in must not be used again after the next setPictures.
            foreach (Object picture in this.pictures)
            {
                if (picture is Control)
                {
                    ((Control)picture).Dispose();
                }
            }
            // A null list becomes an empty one, so the Length checks below never meet null.
            this.pictures = pictures == null ? new Object[0] : pictures;
            showPicture(0);
        }

        private void showPicture(int index)
        {
            pictureIndex = index;
            // Clear takes the previous control off the panel without disposing it, so stepping
            // back can add it again.
            pnlPicture.Controls.Clear();
            pnlPicture.BackgroundImage = null;
            // With an empty list, index 0 is out of range, so the panel stays blank and both
            // buttons get their disabled images: 0 > 0 fails, and 0 < -1 fails.
            if (index < pictures.Length)
            {
                if (pictures[index] is Control)
                {
                    pnlPicture.Controls.Add((Control)pictures[index]);
                }
                else
                {
                    // Any object that is neither a Control nor an Image gives null here and leaves
                    // the panel blank.
                    pnlPicture.BackgroundImage = pictures[index] as Image;
                }
            }
            btnLeft.BackImages = index > 0 ? R.Image_Home_Page_Left_Button_Icon : R.Image_Home_Page_Left_Button_Icon_Unable;
            btnRight.BackImages = index < pictures.Length - 1 ? R.Image_Home_Page_Right_Button_Icon : R.Image_Home_Page_Right_Button_Icon_Unable;
            btnLeft.Invalidate();
            btnRight.Invalidate();
        }

        private void btnLeft_MouseClick(object sender, MouseEventArgs e)
        {
            // These guards match the button image rules, so a click on a button drawn as disabled
            // does nothing.
            if (pictureIndex > 0)
            {
                showPicture(pictureIndex - 1);
            }
        }

        private void btnRight_MouseClick(object sender, MouseEventArgs e)
        {
            if (pictureIndex < pictures.Length - 1)
            {
                showPicture(pictureIndex + 1);
            }
        }
    }
}
