/*
 * Mutable message passed to IListItem.update, carrying an int kind in What, an int argument, a
 * string and an object.
 */
using System;

namespace BaseUI.ScrollView
{
    public class UpdateMessage
    {
        /// <summary>
        /// No value of What is checked here, so its meaning rests on the sender and the receiving
        /// item.
        /// </summary>
        private int what;
        private int arg;
        private string str;
        private Object obj;
        /// <summary>
        /// Fields start at 0 or null until set.
        /// </summary>
        public UpdateMessage()
        {
        }
        /**设置将要传递的信息类型**/
        public int What
        {
            get { return what; }
            set { what = value; }
        }

        /**要传递的整型数据**/
        public int Arg
        {
            get { return arg; }
            set { arg = value; }
        }

        /**要传递的String数据**/
        public string Str
        {
            get { return str; }
            set { str = value; }
        }
        /**要传递的对象**/
        public Object Obj
        {
            get { return obj; }
            set { obj = value; }
        }
    }
}
