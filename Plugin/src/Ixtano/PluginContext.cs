using Resto.Front.Api;

namespace Plugin.Ixtano
{
    /// <summary>
    /// What the module takes from the host once, when the plug-in starts.
    /// </summary>
    public static class PluginContext
    {
        public static Terminal Terminal { get; private set; }

        public static void Initialize()
        {
            Terminal = Resto.Front.Api.PluginContext.Operations.GetHostTerminal();
        }
    }
}
