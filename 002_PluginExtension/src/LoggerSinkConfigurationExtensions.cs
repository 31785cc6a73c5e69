/*
 * Adds a fluent Serilog hook, such as WriteTo.IikoSink(), that attaches the iiko sink. The
 * optional format provider, null by default, goes straight to that sink.
 */
using System;

using Plugin.Extension.LogEventSinks;

using Serilog;

// ReSharper disable once CheckNamespace
namespace Plugin.Extension {
    public static class LoggerSinkConfigurationExtensions {
        public static LoggerConfiguration IikoSink(this Serilog.Configuration.LoggerSinkConfiguration loggerConfiguration, IFormatProvider formatProvider = null) =>
            loggerConfiguration.Sink(new IikoSink(formatProvider));
    }
}
