// Stand-in for the Obrotia.Logging library: hands every entry on to log4net.
using log4net;

namespace Obrotia.Logging
{
    public static class Logger
    {
        private static readonly ILog log = LogManager.GetLogger("WashAndGo");

        public static void LogDebug(string message)
        {
            log.Debug(message);
        }

        public static void LogInfo(string message)
        {
            log.Info(message);
        }

        public static void LogError(string source, string message, string stackTrace)
        {
            log.Error(source + ": " + message + System.Environment.NewLine + stackTrace);
        }
    }
}
