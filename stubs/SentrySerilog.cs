// Small replacement of the Sentry sink for Serilog, which no registry serves here; it hands each
// log event on to the Sentry SDK.
using System;
using Sentry;
using Sentry.Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
	public class SentrySerilogOptions : SentryOptions
	{
		public LogEventLevel MinimumBreadcrumbLevel { get; set; }

		public LogEventLevel MinimumEventLevel { get; set; }
	}

	public sealed class SentrySink : ILogEventSink, IDisposable
	{
		private readonly SentrySerilogOptions _options;
		private readonly IDisposable _sdk;

		public SentrySink(SentrySerilogOptions options)
		{
			_options = options;
			_sdk = SentrySdk.Init(options);
		}

		public void Emit(LogEvent logEvent)
		{
			var message = logEvent.RenderMessage();
			// Serilog's levels from Debug up run in Sentry's order; Verbose joins Debug.
			var level = logEvent.Level == LogEventLevel.Verbose
				? SentryLevel.Debug
				: (SentryLevel)((int)logEvent.Level - 1);

			if (logEvent.Level >= _options.MinimumEventLevel)
			{
				SentrySdk.CaptureEvent(new SentryEvent(logEvent.Exception) { Message = message, Level = level });
			}

			if (logEvent.Level >= _options.MinimumBreadcrumbLevel)
			{
				// Each breadcrumb level stands one below the event level of the same name.
				SentrySdk.AddBreadcrumb(message, level: (BreadcrumbLevel)((int)level - 1));
			}
		}

		/// <summary>
		/// Disposing the SDK flushes the events it still holds.
		/// </summary>
		public void Dispose()
		{
			_sdk.Dispose();
		}
	}
}

namespace Serilog
{
	public static class SentrySinkExtensions
	{
		public static LoggerConfiguration Sentry(this LoggerSinkConfiguration loggerConfiguration,
			Action<SentrySerilogOptions> configure)
		{
			var options = new SentrySerilogOptions();
			configure(options);
			return loggerConfiguration.Sink(new SentrySink(options));
		}
	}
}
