/*
 * Lets a control accept files dragged from the shell and passes the dropped paths to an action the
 * caller supplies. InitializeDragControl stores the tip text and the action, then subscribes four
 * drag handlers. Each handler sets the effect from whether file-drop data is present and forwards
 * it to DragEffectTips. On a copy drop, the path array goes to DelayTimer, which runs the action
 * on the control's UI thread 100 ms later.
 */
using System;
using System.Windows.Forms;
using CloudClipApplication.Tools;
using CloudClipSDK;
using System.Drawing;
using Base;

namespace CloudClipApplication.Tools
{
    public class DragController
    {
        private static String TAG = "DragController";
        private Control mControl;
        private Boolean isAllowDrop;
        private Action<Object> mActionDrop;
        private String mTipEnter = "";

        public DragController(Control mControl)
        {
            this.mControl = mControl;
        }

        /**
         * 设置拖拽状态
         */
        public Boolean DragDrop
        {
            set
            {
                isAllowDrop = value;
                mControl.AllowDrop = isAllowDrop;
            }
        }

        /**
         * 如果这个Control可以接收以拖拽方式渡到这个Control的Data的话，这个方法会设置动作。
         * 这个方法有三个参数。
         * 第一个：是一个bool，以表示这个控件是否可以有控制拖拽的能力
         * 第二个：提示文本，当拖拽进入控件的时候显示的文本
         * 第三个：要执行的动作，这里的参数是文件列表。
         */
        public void InitializeDragControl(Boolean allowDrop, String tipEnter, Action<Object> actionDrop)
        {
            isAllowDrop = allowDrop;
            mTipEnter = tipEnter;
            mActionDrop = actionDrop;

            mControl.AllowDrop = isAllowDrop;
            // Handlers are added on every call, so this should be called once per control; the
            // DragDrop property afterwards only toggles AllowDrop.
            mControl.DragEnter += new DragEventHandler(Control_DragEnter);
            mControl.DragOver += new DragEventHandler(Control_DragOver);
            mControl.DragLeave += new EventHandler(Control_DragLeave);
            mControl.DragDrop += new DragEventHandler(Control_DragDrop);
        }

        /**
         * OnDragEnter的处理过程。
         */
        private void Control_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
                DragEffectTips.FormDragEnter(mControl, e.Data, new Point(e.X, e.Y), e.Effect,
                    mTipEnter, "");
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /**
         * OnDragOver的处理过程。
         */
        private void Control_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // ANDing with AllowedEffect gives None when the source does not offer Copy, and
                // the drop handler then skips the action.
                e.Effect = e.AllowedEffect & DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

            DragEffectTips.FormDragOver(new Point(e.X, e.Y), e.Effect);
        }

        /**
         * OnDragDrop的处理过程。
         */
        private void Control_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = e.AllowedEffect & DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }

                DragEffectTips.FormDragDrop(e.Data, new Point(e.X, e.Y), e.Effect);

                // Only a Copy effect runs the action; the array holds the full paths of the
                // dropped files and folders.
                if (e.Effect == DragDropEffects.Copy)
                {
                    String[] files = e.Data.GetData(DataFormats.FileDrop, false) as String[];

                    if (mActionDrop != null)
                    {
                        // The action runs later on the UI thread, outside this drag handler, and
                        // receives the path array as its single argument.
                        DelayTimer.run(mControl, mActionDrop, 100, new Object[] { files });
                    }
                }
            }
            catch (ArgumentNullException ae)
            {
                Log.w(TAG + "::DragDrop--" + ae.Message);
            }
        }

        /**
         * OnDragDropLeave的处理过程。
         */
        private void Control_DragLeave(object sender, EventArgs e)
        {
            DragEffectTips.FormDragLeave(mControl);
        }
    }
}
