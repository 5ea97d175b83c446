/*
 * Hosts the home page as a borderless form docked to fill its container. Two fields drive it.
 * loginState picks between the signed-in and signed-out picture sets and decides which controls
 * show under the pictures. pageIndex picks the tab whose pictures HomeTabTool builds for
 * HomePicturePager. Both setters reload the pictures only when their value actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CloudClipApplication.Home;
using CloudClipApplication.Properties;

namespace CloudClipApplication.EmbedForm
{
    /// <summary>
    /// The home page, shown for every tab while signed out and for tab 3: the intro pictures of the
    /// tab it remembers, paged with the left and right buttons, and below them the sign-in button,
    /// or the loading picture while signing in or out.
    /// </summary>
    public class FrmHome : Form
    {
        /// <summary>
        /// The four login states; of these, only STATE_LOGGED changes which picture set is loaded.
        /// </summary>
        public const int STATE_LOGINING = 0;
        public const int STATE_LOGGED = 1;
        public const int STATE_NOLOGIN = 2;
        public const int STATE_LOGOUTING = 3;

        private int loginState = STATE_NOLOGIN;
        private int pageIndex = 0;
        private HomePicturePager pager;

        private Panel pnlPicture;
        private BaseUI.KImageButton btnLeft;
        private BaseUI.KImageButton btnRight;
        private BaseUI.KButton btnLogin;
        private Label lblTip;
        private PictureBox picLoading;

        public FrmHome()
        {
            // The controls must exist before the pager is made from them.
            InitializeComponent();
            pager = new HomePicturePager(pnlPicture, btnLeft, btnRight);
            loadPictures();
            updateLoginView();
        }

        /// <summary>
        /// The handler of the sign-in button.
        /// </summary>
        public void InitializeListener(MouseEventHandler login)
        {
            btnLogin.setMouseClickHandler(login);
        }

        public void setLoginState(int state)
        {
            setLoginState(state, null);
        }

        /// <summary>
        /// Signed in, the pictures of tab 2 are those of a signed-in user (HomeTabTool); the page
        /// looks the same whichever provider (openidUrl) was used.
        /// </summary>
        public void setLoginState(int state, string openidUrl)
        {
            // Reloads only on entering or leaving STATE_LOGGED: NOLOGIN to LOGINING keeps the
            // pictures, while LOGINING to LOGGED and LOGGED to LOGOUTING both reload them.
            bool reload = (state == STATE_LOGGED) != (loginState == STATE_LOGGED);
            this.loginState = state;
            if (reload)
            {
                loadPictures();
            }
            updateLoginView();
        }

        public int getLoginState()
        {
            return loginState;
        }

        public int getPageIndex()
        {
            return pageIndex;
        }

        /// <summary>
        /// Remembers the tab whose pictures to show, from its first picture.
        /// </summary>
        public void setPageIndex(int index)
        {
            // Setting the same index again does not reload the pictures.
            if (index != pageIndex)
            {
                pageIndex = index;
                loadPictures();
            }
        }

        private void loadPictures()
        {
            pager.setPictures(loginState == STATE_LOGGED ? HomeTabTool.CreatePictures(pageIndex) : HomeTabTool.CreatePicturesNoLogin(pageIndex));
        }

        private void updateLoginView()
        {
            // While signed in, the button, the tip and the loading picture are all hidden. Signed
            // out shows the button and the tip, and the two busy states show only the loading
            // picture.
            bool busy = loginState == STATE_LOGINING || loginState == STATE_LOGOUTING;
            btnLogin.Visible = loginState == STATE_NOLOGIN;
            lblTip.Visible = loginState == STATE_NOLOGIN;
            picLoading.Visible = busy;
        }

        private void InitializeComponent()
        {
            this.pnlPicture = new Panel();
            this.btnLeft = new BaseUI.KImageButton();
            this.btnRight = new BaseUI.KImageButton();
            this.btnLogin = new BaseUI.KButton();
            this.lblTip = new Label();
            this.picLoading = new PictureBox();
            this.SuspendLayout();
            //
            // pnlPicture
            //
            this.pnlPicture.BackColor = Color.Transparent;
            this.pnlPicture.BackgroundImageLayout = ImageLayout.Zoom;
            this.pnlPicture.Location = new Point(94, 16);
            this.pnlPicture.Name = "pnlPicture";
            this.pnlPicture.Size = new Size(660, 290);
            //
            // btnLeft
            //
            this.btnLeft.BackColor = Color.Transparent;
            this.btnLeft.BackImageAlign = ContentAlignment.MiddleCenter;
            this.btnLeft.Location = new Point(34, 131);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new Size(40, 60);
            //
            // btnRight
            //
            this.btnRight.BackColor = Color.Transparent;
            this.btnRight.BackImageAlign = ContentAlignment.MiddleCenter;
            this.btnRight.Location = new Point(774, 131);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new Size(40, 60);
            //
            // btnLogin
            //
            this.btnLogin.ForeColor = Color.White;
            this.btnLogin.Location = new Point(359, 320);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(130, 34);
            this.btnLogin.Text = Resources.Login;
            //
            // lblTip
            //
            this.lblTip.BackColor = Color.Transparent;
            this.lblTip.Font = new Font("微软雅黑", 9F);
            this.lblTip.ForeColor = Color.FromArgb(120, 120, 120);
            this.lblTip.Location = new Point(0, 362);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(848, 24);
            this.lblTip.Text = Resources.Login_2_Enable_Feature;
            this.lblTip.TextAlign = ContentAlignment.MiddleCenter;
            //
            // picLoading
            //
            this.picLoading.BackColor = Color.Transparent;
            this.picLoading.Image = Resources.login_loading1;
            this.picLoading.Location = new Point(404, 317);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new Size(40, 40);
            this.picLoading.SizeMode = PictureBoxSizeMode.CenterImage;
            //
            // FrmHome
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(252, 252, 252);
            this.ClientSize = new Size(848, 409);
            this.Controls.Add(this.pnlPicture);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.picLoading);
            this.Dock = DockStyle.Fill;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmHome";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
