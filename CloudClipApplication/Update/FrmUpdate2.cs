/*
 * show only stores the owning app and the package path and displays the path; the caller must
 * still show the window. install opens the package through Tools.Shell. Only when that does not
 * throw does it close this window and call app.Exit. show must therefore run before OK is pressed,
 * because app stays null until then.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CloudClipSDK;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Update
{
    /// <summary>
    /// The update window, opened when the new version's package is downloaded: OK starts the
    /// package and quits this program so that it can be replaced; Cancel closes the window.
    /// </summary>
    public class FrmUpdate2 : Form
    {
        private FrmCloudApp app;
        private string packagePath;

        private Label lblMessage;
        private Label lblPath;
        private BaseUI.KButton btnOK;
        private BaseUI.KButton btnCancel;

        public FrmUpdate2()
        {
            InitializeComponent();
            btnOK.setMouseClickHandler(install);
            btnCancel.setMouseClickHandler(Close);
        }

        public void setFormClosedEventHandler(FormClosedEventHandler handler)
        {
            this.FormClosed += handler;
        }

        public void show(FrmCloudApp app, UpdateCore core, string path)
        {
            this.app = app;
            this.packagePath = path;
            lblPath.Text = path;
        }

        private void install()
        {
            try
            {
                Tools.Shell.Open(packagePath);
            }
            catch (Exception e)
            {
                // On failure, the error is logged and shown, the window stays open and the program
                // keeps running.
                Base.Log.w("FrmUpdate2: " + e.Message);
                MessageBox.Show(e.Message);
                return;
            }
            Close();
            app.Exit();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.lblPath = new Label();
            this.btnOK = new BaseUI.KButton();
            this.btnCancel = new BaseUI.KButton();
            this.SuspendLayout();
            this.lblMessage.Font = new Font("微软雅黑", 10F);
            this.lblMessage.ForeColor = Color.FromArgb(52, 52, 52);
            this.lblMessage.Location = new Point(20, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(340, 24);
            this.lblMessage.Text = "The new version is downloaded. Install it now?";
            this.lblPath.Font = new Font("微软雅黑", 9F);
            this.lblPath.ForeColor = Color.FromArgb(120, 120, 120);
            this.lblPath.Location = new Point(20, 50);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(340, 40);
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(170, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 30);
            this.btnOK.Text = Resources.OK;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(270, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 30);
            this.btnCancel.Text = Resources.Cancel;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(380, 150);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdate2";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Resources.Wps_Office;
            this.ResumeLayout(false);
        }
    }
}
