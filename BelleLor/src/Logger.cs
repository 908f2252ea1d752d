/*
 * Writes a message at Info level through L, logged as coming from Logger.WriteMessage.
 */
namespace BelleLor
{
    using NLog;
    using System.Resources;

    public class Logger
    {
        public static void WriteMessage(string message)
        {
            L.Info(message, null);
        }
    }
}
