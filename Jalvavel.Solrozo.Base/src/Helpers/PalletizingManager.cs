/*
 * Finds and starts the palletizing application by loading a fixed executable from the executable
 * folder through reflection and creating an instance of the first class in it that implements the
 * requested interface. Before loading, CheckContext prepares the base folder and a subfolder under
 * it, and throws if the base folder is missing. RunPalletizing logs the full path and any
 * arguments, then runs that instance. The version is detected on the first read of DetectedVersion
 * and kept in a static field; detection throws when no latest version is reported.
 */
using System;
using System.IO;
using Directory = System.IO.Directory;
using System.Reflection;
using Jalvavel.Solrozo.Base.Interfaces.Palletizing;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Helpers
{
	/// <summary>
	/// Helper class for managing the PLM palletizing application
	/// </summary>
	public static class PalletizingManager
	{
		/// <summary>
		/// Holds the detected version; it stays null until the first read of DetectedVersion runs
		/// detection.
		/// </summary>
		private static SortwareVersion? version;

		/// <summary>
		/// The detected PLM version to use
		/// </summary>
		public static SortwareVersion DetectedVersion
		{
			get
			{
				// Detection either assigns the field or throws, so the .Value read below always
				// has a value.
				if (version == null)
					DetectCurrentPalletizingVersion();

				return version.Value;
			}
		}

		/// <summary>
		/// Runs the palletizing application using the detected version
		/// </summary>
		/// <param name="arguments">Optional arguments</param>
		/// <param name="waitForExitMs">Optional wait time</param>
		/// <param name="visible">The the app should run always visible or in the background</param>
		/// <returns>The app</returns>
		public static IPalletizingApplication RunPalletizing(string arguments = null, int waitForExitMs = 0, bool visible = true)
		{
			IPalletizingApplication pl = GetPalletizingApplicationInstance();
			// The instance is null when the executable holds no matching class; logging and
			// running are then skipped and null is returned.
			if (pl != null)
			{
                ValvoNia.Base.Log.WriteLog(LogEventType.Information, EncodedStrings.Get(29000) + $@"{pl.GetFullPath()}" + (arguments == null ? "" : EncodedStrings.Get(29346) + arguments), "", "");
				pl.Run(arguments, waitForExitMs, visible, true);
			}
			return pl;
		}

		/// <summary>
		/// Returns the application inztance
		/// </summary>
		/// <returns></returns>
		public static IPalletizingApplication GetPalletizingApplicationInstance()
		{
			return GetPalletizingApplicationInstance<IPalletizingApplication>();
		}

		private static void DetectCurrentPalletizingVersion()
		{
			SortwareVersion? verToTry = Palletizing.GetLatestVersion();

			if (verToTry != null)
			{
				version = verToTry;
                // The field is already set at this point, so reading DetectedVersion here does not
                // start detection again.
                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, EncodedStrings.Get(29344) + DetectedVersion.ToString(), "", "");
				return;
			}
            throw new PalletizingNotFoundException(EncodedStrings.Get(29687));
        }

		private static T GetPalletizingApplicationInstance<T>() where T : IPalletizingBaseApplication
		{
			T pla = default(T);

			// CheckContext either returns true or throws, so this branch runs whenever it returns.
			if (CheckContext())
			{
				string assemblyFile = Path.Combine(Variables.ExecutableFolder, @"Palletizing6_2.exe");

				if (File.Exists(assemblyFile))
				{
					var assemly = Assembly.LoadFrom(assemblyFile);
					if (assemly != null)
					{
						pla = GetInstanceOfAssemblyType<T>(assemly);
					}
				}
				else
				{
                    ValvoNia.Base.Log.WriteLog(LogEventType.Error, EncodedStrings.Get(29554) + assemblyFile, "", "");
					throw new Exception(EncodedStrings.Get(29554) + assemblyFile);
				}
			}
			return pla;
		}

		private static T GetInstanceOfAssemblyType<T>(Assembly assembly) where T : IPalletizingBaseApplication
		{
			var types = assembly.GetTypes();
			for (var i = 0; i < types.Length; i++)
			{
				Type type = types[i];
				// The interface is matched by its full name, and the first matching class wins.
				// CreateInstance needs that class to have a public parameterless constructor.
				if (type.IsClass && type.GetInterface(typeof(T).FullName) != null)
				{
					var obj = (T)Activator.CreateInstance(type);
					if (obj != null)
					{
						Log.WriteLog(LogEventType.Information, EncodedStrings.Get(31919) + obj.Name + EncodedStrings.Get(31975), "", "");
						return obj;
					}
				}
			}
			// When no class implements the interface, callers get the default value, which is null
			// for interface types.
			return default(T);
		}

		/// <summary>
		/// Checks if the palletizing context exists
		/// </summary>
		/// <returns></returns>
		/// <exception cref="Exception"></exception>
		public static bool CheckContext()
		{
            string metBase = SolrozoPathHelper.GetPlmBaseMetCpyPath(-1);
			// A blank path skips creating the context and then fails the existence check on the
			// next line.
			if (!string.IsNullOrWhiteSpace(metBase)) SolrozoHelper.CreateContext(metBase);
			if (!Directory.Exists(metBase)) throw new MetBaseFolderNotFoundException();
			metBase = Path.Combine(metBase, EncodedStrings.Get(31773));
			// The subfolder is created when missing, so a call that returns true leaves it in
			// place.
			if (!Directory.Exists(metBase)) Directory.CreateDirectory(metBase);
			return true;
		}
	}
}
