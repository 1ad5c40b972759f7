// Stands in for Unity's UnityEngine.Debug: the engine is not rebuilt here.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The console log.
    /// </summary>
    public static class Debug
    {
        /// <summary>
        /// Prints the message as a line.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
