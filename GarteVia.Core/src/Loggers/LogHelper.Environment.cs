using System.Runtime.InteropServices;

namespace GarteVia.Core.Loggers;

internal partial class LogHelper
{
	/// <summary>
	/// Writes the details of the environment the session runs in.
	/// </summary>
	internal static void LogEnvironment(NLog.Logger logger)
	{
		logger.Info("Machine: " + Environment.MachineName + ", user: " + Environment.UserName);
		logger.Info("OS: " + RuntimeInformation.OSDescription + " (" + RuntimeInformation.OSArchitecture + ")");
		logger.Info("Runtime: " + RuntimeInformation.FrameworkDescription + ", process: " + Environment.ProcessId);
		logger.Info("Working directory: " + Environment.CurrentDirectory);
	}
}
