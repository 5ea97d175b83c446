using System;

namespace CloudClipApplication.Tools
{
    public class Debug
    {
        /// <summary>
        /// Throws when the condition does not hold.
        /// </summary>
        public static void ASSERT(bool condition)
        {
            if (!condition)
            {
                throw new InvalidOperationException("Assertion failed");
            }
        }
    }
}
