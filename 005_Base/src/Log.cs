using System;

namespace Base
{
    public class Log
    {
        public static void WriteLine(string value)
        {
            Console.WriteLine(value);
        }
        /// <summary>
        /// Failure messages also go to standard output, not standard error.
        /// </summary>
        public static void failed(string value)
        {
            Console.WriteLine(value);
        }
    }
}
