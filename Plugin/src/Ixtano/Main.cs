/*
 * Keeps a running flag so that Stop logs only after a Run; a Stop with no Run before it, or a
 * second Stop, does nothing.
 */
using System;
using System.Collections.Generic;
using Serilog;

namespace Plugin.Ixtano
{
    public static class Main
    {
        private static bool running;

        public static void Run(Stack<IDisposable> subscriptions)
        {
            running = true;
            // PluginContext.Initialize must run first, or Terminal is still null here.
            Log.Information("Module started on terminal {TerminalName}", PluginContext.Terminal.Name);
        }

        public static void Stop()
        {
            if (!running)
            {
                return;
            }

            running = false;
            Log.Information("Module stopped");
        }
    }
}
