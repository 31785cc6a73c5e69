/*
 * Routes Serilog events into the iiko Front API plugin log. Each event's message is rendered with
 * the sink's format provider, then sent to an Error, Info or Warn call according to its level.
 */
using System;

using Resto.Front.Api;

using Serilog.Core;
using Serilog.Events;

namespace Plugin.Extension.LogEventSinks {
    public class IikoSink : ILogEventSink {
        readonly IFormatProvider _formatProvider;
        
        public IikoSink(IFormatProvider formatProvider) {
            _formatProvider = formatProvider;
        }

        public void Emit(LogEvent logEvent) {
            var message = logEvent.RenderMessage(_formatProvider);

            switch (logEvent.Level) {
                // This case must come before the plain Error case, because switch cases are tried
                // in order and an error carrying an exception would otherwise lose it.
                case LogEventLevel.Error when logEvent.Exception != null:
                    PluginContext.Log.Error(message, logEvent.Exception);
                    break;
                case LogEventLevel.Error:
                    PluginContext.Log.Error(message);
                    break;
                case LogEventLevel.Information:
                    PluginContext.Log.Info(message);
                    break;
                // Verbose, Debug, Warning and Fatal events all end up here and are logged as
                // warnings.
                default:
                    PluginContext.Log.Warn(message);
                    break;
            }
        }
    }
}
