// Stand-in for the AbProcessManager library: looks at the processes that really run.
using System.Diagnostics;

namespace AbProcessManager
{
    public enum KnownProcess
    {
        InternetExplorer,
        Firefox,
        Chrome,
        Opera,
        Safari
    }

    public static class ProcessChecker
    {
        private static readonly string[] processNames = { "iexplore", "firefox", "chrome", "opera", "safari" };

        public static bool IsActive(KnownProcess process)
        {
            return Process.GetProcessesByName(processNames[(int)process]).Length > 0;
        }
    }
}
