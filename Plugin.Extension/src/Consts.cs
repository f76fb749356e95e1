/*
 * Compile-time constants for licensing, logging endpoints and release identification, shared
 * across the plugin.
 */
namespace Plugin.Extension
{
	public static class Consts
	{
		/// <summary>
		/// Const values are copied into referencing assemblies at build time, so edits need those
		/// assemblies rebuilt.
		/// </summary>
		public const int PluginLicenseModuleId = 21016318;

		public const string IikoUserPin = "<iiko-user-pin>";

		public const string SentryDsn = "<sentry-dsn>";

		public const string ElkUrl = "https://elk.example";
		
		public const string ReleaseVersion = "0.3.9";

		public const string ReleaseType = "dev";

		public const string ProjectName = "iiko-ixtano";

		public const string SourceName = "plugin";
		
		public const string PluginName = "IxtanoPlugin";
	}
}
