/*
 * Checks and writes the two INI keys listed in KeysToIgnore, using values taken from a caller's
 * dictionary. CheckIniFile compares those values with the SYSTEM_FACTORY section and, when fix is
 * set, writes any differences and saves. SetConfig copies the same keys into the NCSCALER section.
 * Keys in configValues that are not in KeysToIgnore are ignored everywhere.
 */
using System;
using System.Collections.Generic;
using Solrozo.NetKernel;
using Solrozo.NetKernel.IniFile;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
	public class SolrozoCamIniFile : SolrozoCamBase, ISolrozoCamIniFile, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
	{
		/// <summary>
		/// The INI keys that configValues may set, each with its expected value.
		/// </summary>
		private static readonly Dictionary<string, string> KeysToIgnore = new Dictionary<string, string>
		{
			{ "_UPM_INI_FILE_WRITECOPY_ON_LOAD", "TRUE" },
			{ "_UPM_INI_FILE_RO_MODE", "NO" }
		};

		public void SetConfig(Dictionary<string, string> configValues)
		{
			if (configValues != null)
			{
				// The file is opened and saved only when configValues is non-null.
				var iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);
				SetConfig(iniFile, configValues);
				iniFile.Save();
			}
		}

		public static bool CheckIniFile(bool fix, Dictionary<string, string> configValues, bool isSpEnv)
		{
			bool fileNeedsSave = false;
			string text = IniHelper.ConfigurationIniFileLocation;
			IniFile iniFile = null;
			Dictionary<string, string> keysToIgnoreFix = null;
			Dictionary<string, string> keysToIgnore = null;
			keysToIgnoreFix = new Dictionary<string, string>();
			keysToIgnore = new Dictionary<string, string>(KeysToIgnore);
			iniFile = new IniFile(text);
			// keysToIgnoreFix is empty, so this NCSCALER pass visits no keys and returns false.
			// The result therefore comes from the SYSTEM_FACTORY pass.
			fileNeedsSave |= CheckAndFixSection(fix, iniFile, configValues, text, keysToIgnoreFix, "NCSCALER");
			fileNeedsSave = CheckAndFixSection(fix, iniFile, configValues, text, keysToIgnore, "SYSTEM_FACTORY");
			if (!fix)
			{
				// When not fixing, the NCSCALER values are only set on this in-memory file and
				// nothing is saved.
				SetConfig(iniFile, configValues);
			}
			else if (fileNeedsSave)
			{
				iniFile.Save();
			}
			return fileNeedsSave;
		}

		private static bool CheckAndFixSection(bool fix, IniFile iniFile, Dictionary<string, string> configValues, string iniLocation, Dictionary<string, string> keysToIgnore, string sectionKey)
		{
			bool result = false;
			foreach (KeyValuePair<string, string> item in keysToIgnore)
			{
				if (!configValues.TryGetValue(item.Key, out string value))
				{
					continue;
				}
				bool flag = true;
				// A missing section counts as a mismatch. Otherwise Equals compares
				// case-sensitively, so a stored "no" against a wanted "NO" is a mismatch: it is
				// set when fixing and reported either way.
				if (iniFile.HasSection(sectionKey))
				{
					flag = !iniFile.GetValue(sectionKey, item.Key).Equals(value);
				}
				if (flag)
				{
					if (fix)
					{
						iniFile.SetValue(sectionKey, item.Key, value);
					}
					result = true;
				}
			}
			return result;
		}

		private static void SetConfig(IniFile iniFile, Dictionary<string, string> configValues)
		{
			if (configValues == null)
			{
				return;
			}
			if (iniFile == null)
			{
				iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);
			}
			// Writes into NCSCALER only the KeysToIgnore entries that configValues contains.
			foreach (KeyValuePair<string, string> keysToIgnore in KeysToIgnore)
			{
				if (configValues.TryGetValue(keysToIgnore.Key, out var value))
				{
					iniFile.SetValue("NCSCALER", keysToIgnore.Key, value);
				}
			}
		}
	}
}
