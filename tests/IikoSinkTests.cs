/*
 * Checks how IikoSink maps Serilog levels onto the iiko log. A recording ILog replaces the static
 * PluginContext.Log for the test, and the previous log is restored in finally so later tests keep
 * theirs.
 */
using System;
using System.Collections.Generic;
using Plugin.Extension;
using Resto.Front.Api;
using Serilog;
using Xunit;

namespace Tests
{
    public class IikoSinkTests
    {
        private class RecordingLog : ILog
        {
            public readonly List<string> Lines = new List<string>();
            public void Error(string message) => Lines.Add($"Error {message}");
            public void Error(string message, Exception exception) => Lines.Add($"Error {message} {exception.Message}");
            public void Info(string message) => Lines.Add($"Info {message}");
            public void Warn(string message) => Lines.Add($"Warn {message}");
        }

        [Fact]
        public void EachLevelReachesItsIikoLogMethod()
        {
            var log = new RecordingLog();
            var previous = PluginContext.Log;
            PluginContext.Log = log;
            try
            {
                // The Verbose minimum level keeps Debug from being filtered out before it reaches
                // the sink.
                var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger();
                logger.Error(new InvalidOperationException("boom"), "failed {Id}", 7);
                logger.Error("plain");
                logger.Information("info");
                logger.Debug("debug");
                logger.Fatal("fatal");
            }
            finally
            {
                PluginContext.Log = previous;
            }

            // The expected lines send Error to Error with the exception message appended,
            // Information to Info, and both Debug and Fatal to Warn. The rendered text fills {Id}
            // with 7.
            Assert.Equal(new[] { "Error failed 7 boom", "Error plain", "Info info", "Warn debug", "Warn fatal" },
                log.Lines);
        }
    }
}
