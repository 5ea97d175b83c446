/*
 * Hosts an OpenIdTable with two arrow buttons that page between a normal and a "more" set of
 * sign-in providers. It picks the Chinese or English sets from the application language. Each
 * button click loads its set, repaints the table and leaves only the other button visible.
 */
using System;
using System.Windows.Forms;
using CloudClipApplication.Res;

namespace CloudClipApplication.DialogForm.Login
{
    public partial class OpenIdsChooser : UserControl
    {
        public OpenIdsChooser()
        {
            InitializeComponent();
            // Starts on the normal set.
            switchView(false);

            btn_left.BackImages = R.Image_Home_Page_Left_Button_Icon;
            btn_left.setMouseClickHandler(btn_left_MouseClick);

            btn_right.BackImages = R.Image_Home_Page_Right_Button_Icon;
            btn_right.setMouseClickHandler(btn_right_MouseClick);


        }

        public void setLogoClickHandler(KAction<int> action)
        {
            // Forwarded so the owner learns which entry index in the table was clicked.
            this.tableLayoutPanel1.setLogoClickHandler(action);
        }

        private void btn_left_MouseClick(Object sender, MouseEventArgs e)
        {
            switchView(false);
            // initialView only replaces the entries, so the table must be repainted here.
            tableLayoutPanel1.Refresh();

            btn_right.Visible = true;
            btn_left.Visible = false;
        }

        private void btn_right_MouseClick(Object sender, MouseEventArgs e)
        {
            switchView(true);
            tableLayoutPanel1.Refresh();

            btn_right.Visible = false;
            btn_left.Visible = true;
        }

        /// <summary>
        /// isMoreView chooses the "more" set over the normal one. The language "zh-CN" selects the
        /// CN sets, and any other language selects the EN sets.
        /// </summary>
        private void switchView(Boolean isMoreView)
        {
            // 国内用户

            if (App.getLang().Equals("zh-CN"))
            {
                if (isMoreView)
                {
                    tableLayoutPanel1.initialView(OpenIdTable.ViewType.CN_MORE);
                }
                else
                {
                    tableLayoutPanel1.initialView(OpenIdTable.ViewType.CN_NORMAL);
                }
            }
            else
            {
                if (isMoreView)
                {
                    tableLayoutPanel1.initialView(OpenIdTable.ViewType.EN_MORE);
                }
                else
                {
                    tableLayoutPanel1.initialView(OpenIdTable.ViewType.EN_NORMAL);
                }
            }
        }
    }//End Class
}
