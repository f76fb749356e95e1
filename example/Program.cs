// Plays the host's part: fills the plug-in context, loads the plug-in, and unloads it on a line
// or at the end of standard input. Its arguments: terminal name, restaurant name, department code.
using System;
using Resto.Front.Api;

PluginContext.Log = new ConsoleLog();
PluginContext.Operations = new Host(args);
var plugin = new Plugin.EntryPoint();
Console.ReadLine();
plugin.Dispose();

class ConsoleLog : ILog
{
    public void Info(string message) => Console.WriteLine("INFO  " + message);

    public void Warn(string message) => Console.WriteLine("WARN  " + message);

    public void Error(string message) => Console.WriteLine("ERROR " + message);

    public void Error(string message, Exception exception) => Console.WriteLine("ERROR " + message + "\n" + exception);
}

class Host : IOperationService
{
    private readonly Guid terminalId = Guid.NewGuid();
    private readonly string[] args;

    public Host(string[] args) => this.args = args;

    public Terminal GetHostTerminal() => new Terminal { Id = terminalId, Name = args[0] };

    public Restaurant GetHostRestaurant() => new Restaurant { Name = args[1], DepartmentCode = args[2] };
}
