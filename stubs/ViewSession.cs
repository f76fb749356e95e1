// Plain stand-in for the ViewSession library, which no registry serves and whose WPF views do
// not run here: it only keeps whether the session is open.
namespace Awesome.Iiko.ViewSession
{
	public static class ViewSession
	{
		public static bool IsOpen { get; private set; }

		public static void Initialize()
		{
			IsOpen = true;
		}

		public static void Shutdown()
		{
			IsOpen = false;
		}
	}
}
