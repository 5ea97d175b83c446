/*
 * Internal contract for a scroller that reports mouse events and new Y positions through
 * callbacks.
 */
using System;
using System.Windows.Forms;
namespace BaseUI.Scroll
{
    interface IScroller
    {
        /**
         * 设置滚动条事件回调
         * **/
        void setScrollHandler(Action<object, MouseEventArgs> handler, Action<int> updateY);
    }
}
