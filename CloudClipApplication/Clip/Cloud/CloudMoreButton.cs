/*
 * Green "more" button with two faces: the more label, or a loading label with a picture, switched
 * by showMoreButton and showLoading. Mouse enter, leave, down and up events on the button and its
 * children all feed updateState, so hover and press colors apply wherever the pointer is. Clicks
 * reach a caller only through the more label, via setClickListener.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CloudClipApplication.Properties;
using System.Linq;
using BaseUI;

namespace CloudClipApplication.Clip.Cloud
{
    public partial class CloudMoreButton : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// State values that double as indexes into mColors: normal, hover, pressed.
        /// </summary>
        const int NORMAL = 0;
        const int MOVE = 1;
        const int DOWN = 2;

        Color[] mColors = new Color[] { 
            Color.FromArgb(0x3D, 0xCA, 0x61),
            Color.FromArgb(0x43, 0xD2, 0x68),
            Color.FromArgb(0x20, 0xB9, 0x47)};

        public CloudMoreButton()
        {
            InitializeComponent();

            MouseEnter += new EventHandler(CloudMoreButton_MouseEnter);
            // Children forward enter, down and up events, so pointing at a label or picture colors
            // the whole button; leave is hooked only on the button and the more label.
            lblLoading.MouseEnter += new EventHandler(CloudMoreButton_MouseEnter);
            lblMore.MouseEnter += new EventHandler(CloudMoreButton_MouseEnter);
            picLoading.MouseEnter += new EventHandler(CloudMoreButton_MouseEnter);

            MouseLeave += new EventHandler(CloudMoreButton_MouseLeave);
            lblMore.MouseLeave += new EventHandler(CloudMoreButton_MouseLeave);

            MouseDown += new MouseEventHandler(CloudMoreButton_MouseDown);
            lblLoading.MouseDown += new MouseEventHandler(CloudMoreButton_MouseDown);
            lblMore.MouseDown += new MouseEventHandler(CloudMoreButton_MouseDown);
            picLoading.MouseDown += new MouseEventHandler(CloudMoreButton_MouseDown);

            MouseUp += new MouseEventHandler(CloudMoreButton_MouseUp);
            lblLoading.MouseUp += new MouseEventHandler(CloudMoreButton_MouseUp);
            lblMore.MouseUp += new MouseEventHandler(CloudMoreButton_MouseUp);
            picLoading.MouseUp += new MouseEventHandler(CloudMoreButton_MouseUp);
        }

        #region event implement

        private void CloudMoreButton_MouseUp(object sender, MouseEventArgs e)
        {
            updateState(NORMAL);
        }

        private void CloudMoreButton_MouseDown(object sender, MouseEventArgs e)
        {
            updateState(DOWN);
        }

        private void CloudMoreButton_MouseLeave(object sender, EventArgs e)
        {
            updateState(NORMAL);
        }

        private void CloudMoreButton_MouseEnter(object sender, EventArgs e)
        {
            updateState(MOVE);
        }

        #endregion

        #region public method

        public void showMoreButton()
        {
            lblMore.Visible = true;
            lblLoading.Visible = false;
            picLoading.Visible = false;
        }

        public void showLoading()
        {
            lblMore.Visible = false;
            lblLoading.Visible = true;
            picLoading.Visible = true;
        }

        public void setClickListener(MouseEventHandler handler)
        {
            // Only the more label raises the click, so clicks on the background or the loading
            // face do nothing.
            lblMore.MouseClick += handler;
        }

        #endregion

        #region update state

        private void updateState(int type)
        {
            // The state is used as an array index, so it must be 0, 1 or 2 and the array must hold
            // three colors.
            if (mColors != null && mColors.Count() == 3)
            {
                // While the loading picture is visible, one fixed color is used whatever the mouse
                // state.
                if (picLoading.Visible)
                {
                    BackColor = Color.FromArgb(0x48, 0xC3, 0x69);
                }
                else
                {
                    BackColor = mColors[type];
                }
            }
        }

        #endregion
    }
}
