/*
 * Builds the top strip of the main window: a title bar with close, minimize, settings and logout
 * buttons above an embedded tab control. init must be called after construction with the owning
 * window. It wires the buttons and menu items to that window's methods and sends mouse-down on the
 * strip to the window's drag handler. Login state is kept in hasLogin and mirrored by the logout
 * button's visibility, both set through updateLoginState.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CloudClipApplication.Properties;
using CloudClipApplication.DialogForm;
using CloudClipApplication.Tools;
using System.Threading;

namespace CloudClipApplication
{
    public partial class FrmCloudTitle : UserControl
    {
        /// <summary>
        /// Stays null until init runs, and the handlers use it without a null check, so init must
        /// come before any user interaction.
        /// </summary>
        FrmCloudApp app;
        bool hasLogin = false;
        public FrmCloudTitle()
        {
            InitializeComponent();
        }

        public void init(FrmCloudApp app)
        {
            this.app = app;
            frmCloudTab.init(app);

            String language = Thread.CurrentThread.CurrentUICulture.Name;
            // Only the zh-CN UI culture reassigns the background here; every other culture keeps
            // the image set in InitializeComponent.
            if (language.Equals("zh-CN"))
            {
                this.BackgroundImage = Properties.Resources.app_top_background;
            }

            btnClose.setMouseClickHandler(app.Hide);
            btnMin.setMouseClickHandler(minClickHandler);
            btnSetting.setMouseClickHandler(ShowSettings);
            btnLogout.setMouseClickHandler(lblLoginUser_MouseClick);

            // Replaces the literal menu texts from InitializeComponent with localized resource
            // strings.
            settingItem.Text = Resources.Setting;
            feedbackItem.Text = Resources.FeedBack;


            /*支持直接拖动标题栏*/
            frmCloudTab.MouseDown += app.FrmCloudClip_MouseDown;
            title.MouseDown += app.FrmCloudClip_MouseDown;

            lblTitle.Text = Resources.Wps_Office;


        }

        /// <summary>
        /// Keeps the button's visibility and the flag read by getLoginState in step.
        /// </summary>
        public void updateLoginState(bool value)
        {
            if (this.btnLogout != null)
            {
                this.btnLogout.Visible = value;
            }
            this.hasLogin = value;
        }

        public Boolean getLoginState()
        {
            return hasLogin;
        }

        private void ShowSettings()
        {
            Point p = btnSetting.GetUnderLocationLeft();
            btnSetting.ContextMenuStrip.Show(this, p);
        }

        private void lblLoginUser_MouseClick(object sender, MouseEventArgs e)
        {
            // While a font upload is running, the window's own logout dialog replaces the generic
            // confirmation; either way, logout happens only on OK.
            if (app.hasFontUploading())
            {
                DialogResult dr = app.ShowFrmFontLogout();
                if (dr == DialogResult.OK)
                {
                    app.LogoutOpenIdAndService();
                }
            }
            else
            {
                var frmConfirm = new FrmConfirm();
                frmConfirm.Title = Resources.Logout;
                frmConfirm.Message = Properties.Resources.Public_Sign_out;
                DialogResult dr = frmConfirm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    app.LogoutOpenIdAndService();
                    frmConfirm.Dispose();
                }
            }
        }

        private void onMenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Items are told apart by Name, so the two items must keep distinct names; any other
            // item does nothing.
            if (item.Name == settingItem.Name)
            {
                app.ShowSetting();
            }
            else if (item.Name == feedbackItem.Name)
            {
                FeedBack.BBS();
            }


        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.DoubleBuffered = true;
            if (base.BackgroundImage != null)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                // Scales the whole source image to the control's size, so a 425x78 image is drawn
                // at 850x156, twice its size on each axis.
                e.Graphics.DrawImage(base.BackgroundImage, new Rectangle(0, 0, this.Width, this.Height),
                    0, 0, base.BackgroundImage.Width, base.BackgroundImage.Height, GraphicsUnit.Pixel);
            }
            base.OnPaint(e);
        }


        void minClickHandler(object sender, MouseEventArgs e)
        {
            app.WindowState = FormWindowState.Minimized;
        }
    }
}
