// Plain stand-in for the point-of-sale host's plug-in API, which no registry serves: only the
// members the plug-in calls. The host, or whatever plays its part, fills PluginContext.
using System;

namespace Resto.Front.Api
{
	public interface IFrontPlugin : IDisposable
	{
	}

	public interface ILog
	{
		void Info(string message);

		void Warn(string message);

		void Error(string message);

		void Error(string message, Exception exception);
	}

	public interface IOperationService
	{
		Terminal GetHostTerminal();

		Restaurant GetHostRestaurant();
	}

	public class Terminal
	{
		public Guid Id { get; set; }

		public string Name { get; set; }
	}

	public class Restaurant
	{
		public string Name { get; set; }

		public string DepartmentCode { get; set; }
	}

	public static class PluginContext
	{
		public static ILog Log { get; set; }

		public static IOperationService Operations { get; set; }
	}
}

namespace Resto.Front.Api.Attributes
{
	/// <summary>
	/// Names the licence module the host checks before it loads the plug-in; here it is metadata
	/// only, and nothing grants the licence.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginLicenseModuleIdAttribute : Attribute
	{
		public PluginLicenseModuleIdAttribute(int moduleId)
		{
			ModuleId = moduleId;
		}

		public int ModuleId { get; }
	}
}
