/*
 * Runs EntryPoint against the recording host doubles and checks the exact host-log lines written
 * on start and on Dispose; each test first sets PluginContext's shared static Log and Operations.
 */
using System.Linq;
using Resto.Front.Api;
using Xunit;

namespace Plugin.Tests
{
    public class EntryPointTests
    {
        [Fact]
        public void StartsTheModuleThenStopsIt()
        {
            var log = new HostLog();
            PluginContext.Log = log;
            PluginContext.Operations = new Host();

            var plugin = new EntryPoint();
            Assert.Equal(new[]
            {
                "Info Module started on terminal \"Bar 1\"",
                "Warn Start project:\"iiko-ixtano\", version:\"0.3.9\", env:\"dev\""
            }, log.Lines);

            plugin.Dispose();
            // Skip(2) drops the two start lines, which leaves only the lines written by Dispose.
            Assert.Equal(new[] { "Info Module stopped", "Info Plugin stopped." }, log.Lines.Skip(2));
        }

        [Fact]
        public void StaysLoadedWithoutModuleWhenStartFails()
        {
            var log = new HostLog();
            PluginContext.Log = log;
            PluginContext.Operations = new Host { TerminalFails = true };

            var plugin = new EntryPoint();
            plugin.Dispose();

            // When the start fails, Dispose writes no Module stopped line but still reports that
            // the plug-in stopped.
            Assert.Equal(new[] { "Error Terminal offline / InvalidOperationException", "Info Plugin stopped." }, log.Lines);
        }
    }
}
