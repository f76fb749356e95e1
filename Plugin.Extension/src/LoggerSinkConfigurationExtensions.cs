/*
 * Adds a fluent WriteTo extension that attaches an IikoSink, which forwards Serilog events to the
 * iiko front log.
 */
using System;
using Plugin.Extension.LogEventSinks;
using Serilog;
using Serilog.Configuration;

namespace Plugin.Extension
{
	public static class LoggerSinkConfigurationExtensions
	{
		public static LoggerConfiguration IikoSink(this LoggerSinkConfiguration loggerConfiguration,
			IFormatProvider formatProvider = null)
		{
			return loggerConfiguration.Sink(new IikoSink(formatProvider));
		}
	}
}
