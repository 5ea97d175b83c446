using System;
using System.Drawing;

namespace CloudClipApplication.Res
{
    /**
     * 资源类
     * 用于存放一些可能会用到的资源文件、图片等。
     */
    public class R
    {
        /**
         * 按钮默认背景。
         */
        public static Bitmap[] Image_Button_Backgroud = new Bitmap[3]{
            Properties.Resources.dialog_button_normal,
            Properties.Resources.dialog_button_move,
            Properties.Resources.dialog_button_down
        };

        /**
         * 推送框背景。
         */
        public static Bitmap[] Image_Push_Box_Backgroud = new Bitmap[3]{
            Properties.Resources.push_box_backgroud,
            Properties.Resources.push_box_backgroud_move,
            Properties.Resources.push_box_backgroud_down
        };

        /**
         * 首页左翻页按钮
         */
        public static Bitmap[] Image_Home_Page_Left_Button_Icon = new Bitmap[3]{
           Properties.Resources.home_page_left_button,
           Properties.Resources.home_page_left_button_move,
           Properties.Resources.home_page_left_button_down
        };

        /**
         * 首页右翻页按钮
         */
        public static Bitmap[] Image_Home_Page_Right_Button_Icon = new Bitmap[3]{
           Properties.Resources.home_page_right_button,
           Properties.Resources.home_page_right_button_move,
           Properties.Resources.home_page_right_button_down
        };

        /**
         * 首页左翻页按钮(不可用情况)
         */
        public static Bitmap[] Image_Home_Page_Left_Button_Icon_Unable = new Bitmap[3]{
           Properties.Resources.home_page_left_button_unable,
           Properties.Resources.home_page_left_button_unable,
           Properties.Resources.home_page_left_button_unable
        };

        /**
         * 首页右翻页按钮(不可用情况)
         */
        public static Bitmap[] Image_Home_Page_Right_Button_Icon_Unable = new Bitmap[3]{
           Properties.Resources.home_page_right_button_unable,
           Properties.Resources.home_page_right_button_unable,
           Properties.Resources.home_page_right_button_unable
        };

        /**
         * 微博按钮
         */
        public static Bitmap Image_weibo = Properties.Resources.weibo;

        /**
         * 字符串："云端历史"
         */
        public static String String_history = Properties.Resources.CloudHistory;

        /**
         * 字符串："剪清小助手"
         */
        public static String String_clip = Properties.Resources.CloudClipHelper;

        /**
         * 字符串："去电脑继续播放"
         */
        public static String String_play = Properties.Resources.RemotePlay;

        /**
         * 字符串："随手写"
         */
        public static String String_font = Properties.Resources.CloudFont;

        /**
         * 云端下载记录图片按钮的三个状态的图片
         */
        public static Bitmap[] Image_Bg_Font_Record = new Bitmap[3]{
            Properties.Resources.font_bg_font_record_normal,
            Properties.Resources.font_bg_font_record_move,
            Properties.Resources.font_bg_font_record_down
        };

        /**
         * 字体上箭头漫游
         */
        public static Bitmap[] Image_Pop_Button_Arrow_Up = new Bitmap[3]{
            Properties.Resources.font_pop_button_arrow_up_normal,
            Properties.Resources.font_pop_button_arrow_up_move,
            Properties.Resources.font_pop_button_arrow_up_down
        };

        /**
         * 字体下箭头漫游
         */
        public static Bitmap[] Image_Pop_Button_Arrow_Down = new Bitmap[3]{
            Properties.Resources.font_pop_button_arrow_down_normal,
            Properties.Resources.font_pop_button_arrow_down_move,
            Properties.Resources.font_pop_button_arrow_down_down
        };

        /**
         * 刷新按钮
         */
        public static Bitmap[] Image_Button_Refresh = new Bitmap[3]{
            Properties.Resources.refresh_button,
            Properties.Resources.refresh_button_move,
            Properties.Resources.refresh_button_down
        };

        /**
         * 刷新按钮（高亮）
         */
        public static Bitmap[] Image_Button_Refresh_Hi = new Bitmap[1]{
            Properties.Resources.refresh_button_hi
        };
    }
}
