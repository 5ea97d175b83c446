/*
 * Static helpers that print a message as one line to the console; every level-named method
 * forwards to WriteLine or failed, so all levels look alike.
 */
using System;

namespace Base
{
    public class Log
    {
        public static void WriteLine(string value)
        {
            Console.WriteLine(value);
        }
        public static void failed(string value)
        {
            Console.WriteLine(value);
        }

        public static void Debug(string value)
        {
            WriteLine(value);
        }

        public static void d(string value)
        {
            WriteLine(value);
        }

        public static void w(string value)
        {
            WriteLine(value);
        }

        /// <summary>
        /// Routes through failed rather than WriteLine, so changing failed affects error output
        /// only.
        /// </summary>
        public static void error(string value)
        {
            failed(value);
        }

        public static void serial(string value)
        {
            WriteLine(value);
        }
    }
}
