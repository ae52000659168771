using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation;
using System.Security.AccessControl;
using System.Security.Principal;
using Solrozo.NetKernel;
using Solrozo.NetKernel.IniFile;
using Actcut.ResourceManager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	/// <summary>
	/// Reads and writes the SolrozoCam configuration INI file found at
	/// IniHelper.ConfigurationIniFileLocation.
	/// </summary>
	public class SolrozoCamIniFile : SolrozoCamBase, ISolrozoCamIniFile
	{
		/// <summary>
		/// Replace the config file values with the given configuration values. If a record does not exist, it is added
		/// </summary>
		/// <param name="configValues">List of configuration values to add. If null, ignored and nothing changed</param>
		public void SetConfig(Dictionary<string, string> configValues)
		{
			if (configValues == null)
			{
				return;
			}

			// The file is opened on every call; no instance is cached between calls.
			var iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);

			SetConfigInternal(iniFile, configValues);
			iniFile.Save();
		}

		/// <summary>
		/// Checks the configuration file against the required values
		/// </summary>
		/// <param name="fix">Fix the file or not</param>
		/// <param name="configValues">List of configuration values to add. If null, ignored and nothing changed</param>
		/// <param name="isSpEnv"></param>
		/// <returns>True if different from the file</returns>
		public static bool CheckIniFile(bool fix, Dictionary<string, string> configValues, bool isSpEnv)
		{
			bool modified = false;
			IniFile iniFile = null;
			Dictionary<string, string> commonConfigValues = null, configValuesComplete = null;
			
			var filename = IniHelper.ConfigurationIniFileLocation;

			iniFile = new IniFile(filename);

			// Works on a copy so the static table of required values is never changed.
			commonConfigValues = new Dictionary<string, string>(_allRequiredCommonConfigValues);

			configValuesComplete = new Dictionary<string, string>();

			// Checks the required common values under the common custom section; configValues keys
			// are matched against this table's keys.
			modified = CheckIniFile(fix, iniFile, configValues, filename, commonConfigValues, Jalvavel.SolrozoCam.Wrapper.V412.R2.Constants.WP_COMMON_CUSTOM_CONFIG_SECTION);

			// This table is always empty, so this pass never finds a difference and never writes
			// anything.
			modified |= CheckIniFile(fix, iniFile, configValues, filename, configValuesComplete, Constants.WP_CUSTOM_CONFIG_SECTION);

			// In check-only mode the common values are still set in memory but not saved here.
			if (!fix)
			{
				SetConfigInternal(iniFile, configValues);
			}
			else if (modified)
			{
				// The file is written only when fix is set and a value actually differed.
				iniFile.Save();
			}

			return modified;
		}

		/// <summary>
		/// The INI entry names of the common section that configValues may set, each with its
		/// expected value.
		/// </summary>
		private static readonly Dictionary<string, string> _allRequiredCommonConfigValues = new Dictionary<string, string>
		{
			["NumberFormatDecimalSeparator"] = "[%#0.0#;-%#0.0#]",
			["NumberFormatThousandsSeparator"] = "[(#,_i#)|]",
		};

		private static bool CheckIniFile(bool fix, IniFile iniFile, Dictionary<string, string> configValues, string filename, Dictionary<string, string> configValuesComplete, string section)
		{
			bool modified = false;

			if (configValues == null)
			{
				return modified;
			}

			foreach (KeyValuePair<string, string> pair in configValuesComplete)
			{
				// Keys absent from configValues are left alone; only supplied values are compared
				// or written.
				if (configValues.TryGetValue(pair.Key, out string value))
				{
					// A missing section counts as a difference, so the value is written when
					// fixing.
					bool diff = true;
					if (iniFile.HasSection(section))
					{
						diff = !iniFile.GetValue(section, pair.Key).Equals(value);
					}

					if (diff)
					{
						if (fix)
						{
							iniFile.SetValue(section, pair.Key, value);
						}

						modified = true;
					}
				}
			}

			return modified;
		}

		private static void SetConfigInternal(IniFile iniFile, Dictionary<string, string> configValues)
		{
			if (configValues == null)
			{
				return;
			}

			if (iniFile == null)
			{
				iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);
			}

			// Only keys in the required common table are applied; any other keys in configValues
			// are ignored.
			foreach (KeyValuePair<string, string> pair in _allRequiredCommonConfigValues)
			{
				if (configValues.TryGetValue(pair.Key, out string value))
				{
					// Changes here are made in memory only; nothing in this method saves the file.
					iniFile.SetValue("CommonCustomConfiguration", pair.Key, value);
				}
			}
		}
	}
}
