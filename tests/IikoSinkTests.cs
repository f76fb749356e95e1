/*
 * Checks how IikoSink maps each Serilog level onto the host log: Fatal and Error become Error with
 * their exception, Information becomes Info, and Warning and Debug both become Warn without the
 * exception.
 */
using System;
using System.Globalization;
using Plugin.Extension;
using Resto.Front.Api;
using Serilog;
using Xunit;

namespace Plugin.Tests
{
    public class IikoSinkTests
    {
        [Fact]
        public void RoutesEachLevelToTheHostLog()
        {
            var log = new HostLog();
            PluginContext.Log = log;
            var error = new InvalidOperationException("Till jammed");

            // Verbose is needed for the Debug call to reach the sink at all, and the culture
            // argument sets how numbers in messages are rendered.
            using (var logger = new LoggerConfiguration().MinimumLevel.Verbose()
                .WriteTo.IikoSink(new CultureInfo("de-DE")).CreateLogger())
            {
                logger.Fatal(error, "Till {Till} stopped", 3);
                logger.Error(error, "Error with exception");
                logger.Error("Error alone");
                // Under de-DE, 1.5 renders as 1,5.
                logger.Information("Amount {Amount}", 1.5);
                logger.Warning(error, "Warning with exception");
                logger.Debug("Debug");
            }

            Assert.Equal(new[]
            {
                "Error Till 3 stopped / InvalidOperationException",
                "Error Error with exception / InvalidOperationException",
                "Error Error alone",
                "Info Amount 1,5",
                "Warn Warning with exception",
                "Warn Debug"
            }, log.Lines);
        }
    }
}
