// Not a stand-in of its own: how the stand-ins (the connection, the clip service, the font manager, the history
// manager) tell their listeners.
using System;
using System.Collections.Generic;

namespace ClipServices
{
    internal static class Listeners
    {
        /// <summary>
        /// Calls each listener of the list, from a copy taken under the list's lock, so that a listener may be
        /// added while the others are told.
        /// </summary>
        public static void Notify<T>(List<T> listeners, Action<T> call)
        {
            T[] all;
            lock (listeners)
            {
                all = listeners.ToArray();
            }
            foreach (T listener in all)
            {
                call(listener);
            }
        }
    }
}
