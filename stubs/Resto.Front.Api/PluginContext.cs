// Stand-in for the iikoFront plug-in API (the host program that loads the plug-in): only the log
// that the plug-in writes to. By default each line goes to the console with its level.
using System;

namespace Resto.Front.Api
{
    public interface ILog
    {
        void Error(string message);
        void Error(string message, Exception exception);
        void Info(string message);
        void Warn(string message);
    }

    public static class PluginContext
    {
        public static ILog Log { get; set; } = new ConsoleLog();

        private class ConsoleLog : ILog
        {
            public void Error(string message) => Console.WriteLine($"ERROR {message}");
            public void Error(string message, Exception exception) => Console.WriteLine($"ERROR {message} {exception}");
            public void Info(string message) => Console.WriteLine($"INFO {message}");
            public void Warn(string message) => Console.WriteLine($"WARN {message}");
        }
    }
}
