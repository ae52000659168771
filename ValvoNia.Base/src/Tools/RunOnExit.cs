/*
 * Holds one process start description in static state; setting it forces UseShellExecute off,
 * while null is stored as is.
 */
using System.Diagnostics;

namespace ValvoNia.Base.Tools
{
	public static class RunOnExit
	{
		private static ProcessStartInfo processToRun;

		public static ProcessStartInfo ProcessToRun
		{
			get
			{
				return processToRun;
			}
			set
			{
				processToRun = value;
				if (processToRun != null)
				{
					processToRun.UseShellExecute = false;
				}
			}
		}
	}
}
