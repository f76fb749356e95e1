using System;
using System.Collections.Generic;
using Resto.Front.Api;
using Xunit;

// The host's PluginContext and Serilog's Log.Logger are static and shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Tests
{
    /// <summary>
    /// Records each line the plug-in writes to the host log, with its level.
    /// </summary>
    public class HostLog : ILog
    {
        public List<string> Lines { get; } = new List<string>();

        public void Info(string message) => Lines.Add("Info " + message);

        public void Warn(string message) => Lines.Add("Warn " + message);

        public void Error(string message) => Lines.Add("Error " + message);

        public void Error(string message, Exception exception) =>
            Lines.Add("Error " + message + " / " + exception.GetType().Name);
    }

    public class Host : IOperationService
    {
        public bool TerminalFails { get; set; }

        public Terminal GetHostTerminal() => TerminalFails
            ? throw new InvalidOperationException("Terminal offline")
            : new Terminal { Id = Guid.NewGuid(), Name = "Bar 1" };

        public Restaurant GetHostRestaurant() => new Restaurant { Name = "Central Cafe", DepartmentCode = "D-01" };
    }
}
