/*
 * Reads a process's command line through a WMI query on Win32_Process by its id.
 */
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace ValvoNia.Base.Extensions
{
	public static class ProcessExtensions
	{
		public static string GetCommandLine(this Process process)
		{
			using(ManagementObjectSearcher searcher =
				new ManagementObjectSearcher("SELECT CommandLine FROM Win32_Process WHERE ProcessId = " + process.Id))
			using(ManagementObjectCollection objects = searcher.Get())
			{
				// A process that no longer exists, or a null CommandLine value, yields null.
				return objects.Cast<ManagementBaseObject>().SingleOrDefault()?["CommandLine"]?.ToString();
			}
		}
	}
}
