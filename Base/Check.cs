using System;

namespace Base
{
    public class Check
    {
        /// <summary>
        /// Throws ArgumentNullException when value is null.
        /// </summary>
        public static void NotNull(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
        }
    }
}
