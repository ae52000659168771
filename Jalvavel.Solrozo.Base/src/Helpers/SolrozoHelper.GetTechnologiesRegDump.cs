/*
 * Reads and rewrites the per-technology registry settings under the key that
 * GetTechnologyRegistryKey returns for the detected version, and also offers small nesting and
 * path helpers. Reading opens each technology subkey and copies each value into the
 * TechnologyRegDump property of the same name by reflection, and hands each subkey that matches a
 * property to GetDictRegDump. Writing deletes every existing technology subkey, then writes each
 * entry through WriteDictRegDump and stores the entry count. The other helpers check a trap door
 * fit, build an offcut path, total quantities per part, parse an XML configuration into a
 * dictionary and resolve a temp directory.
 */
using Microsoft.Win32;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Single;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Directory = System.IO.Directory;

namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class SolrozoHelper
    {
        #region Activcut REgistry dump

        public static TechnologiesRegDump GetTechnologiesRegDump()
        {
            TechnologiesRegDump res = new TechnologiesRegDump();

            // When no base key is found, the dump comes back empty and TechnoRegKey stays unset.
            using (var baseKey = GetTechnologyRegistryKey(ActcutManager.DetectedVersion))
            {
                if (baseKey != null)
                {
                    res.TechnoRegKey = baseKey.Name;
                    var technoKeyNames = baseKey.GetSubKeyNames();
                    for (int technoIndex = 0; technoIndex < technoKeyNames.Length; technoIndex++)
                    {
                        var technoKeyName = technoKeyNames[technoIndex];
                        using (var technoKey = baseKey.OpenSubKey(technoKeyName))
                        {
                            if (technoKey != null)
                            {
                                TechnologyRegDump td = new TechnologyRegDump();
                                // Replace removes every occurrence of the prefix and its trailing
                                // underscore, not just a leading one, leaving the suffix as the
                                // index.
                                td.TechnoIndex = technoKeyName.Replace(Constants.REG_TECHNOLOGY_ + "_", string.Empty);
                                var technoSubKeyNames = technoKey.GetValueNames();
                                for (int iTechnoValueindex = 0; iTechnoValueindex < technoSubKeyNames.Length; iTechnoValueindex++)
                                {
                                    var technoValueName = technoSubKeyNames[iTechnoValueindex];
                                    // Value names with no matching public property are skipped;
                                    // the raw registry object is assigned as is, so the property
                                    // type must accept what the registry holds.
                                    PropertyInfo pi = typeof(TechnologyRegDump).GetProperty(technoValueName);
                                    if (pi != null) { pi.SetValue(td, technoKey.GetValue(technoValueName), null); }
                                }
                                var subKeyNames = technoKey.GetSubKeyNames();
                                for (int technoSubKeyIndex = 0; technoSubKeyIndex < subKeyNames.Length; technoSubKeyIndex++)
                                {
                                    var smallKeyName = subKeyNames[technoSubKeyIndex];
                                    // Subkeys are matched to properties by name, just like values;
                                    // subkeys with no matching property are ignored.
                                    PropertyInfo pi = typeof(TechnologyRegDump).GetProperty(smallKeyName);

                                    if (pi != null)
                                    {
                                        using (var subKey = technoKey.OpenSubKey(smallKeyName))
                                        {
                                            if (subKey != null)
                                            {
                                                // The cast requires the property to be a
                                                // Dictionary<string, string>; the instance it
                                                // returns is filled in place by GetDictRegDump and
                                                // never assigned back.
                                                Dictionary<string, string> value = (Dictionary<string, string>)pi.GetValue(td, null);
                                                GetDictRegDump(value, subKey);
                                                subKey.Close();
                                            }

                                        }
                                    }
                                }
                                res.Add(td);
                                technoKey.Close();
                            }
                        }
                    }
                    baseKey.Close();
                }
            }
            return res;
        }

        public static void WriteTechnologiesRegDump(TechnologiesRegDump dumpList, bool reindex = false)
        {
            if (dumpList == null) { throw new ArgumentNullException("dumpList"); }

            // Reindexing happens before any registry change, so the entries written out carry the
            // new indexes.
            if (reindex) { dumpList.Reindex(); }

            using (var baseKey = GetTechnologyRegistryKey(ActcutManager.DetectedVersion))
            {
                if (baseKey != null)
                {
                    // All existing technology subkeys are deleted before writing, so technologies
                    // missing from dumpList do not survive; doing this after the writes would
                    // erase the new data.
                    var technoKeyNames = baseKey.GetSubKeyNames();
                    for (int technoIndex = 0; technoIndex < technoKeyNames.Length; technoIndex++)
                    {
                        string technoKeyName = technoKeyNames[technoIndex];
                        baseKey.DeleteSubKeyTree(technoKeyName);
                    }

                    foreach (var td in dumpList)
                    {
                        WriteDictRegDump(baseKey, td);
                    }
                    // The count is written as a string value, not a DWORD.
                    baseKey.SetValue(Constants.REG_TECHNO_COUNT, dumpList.Count, RegistryValueKind.String);
                    baseKey.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Both length bounds are inclusive: with Length 1000, MinLength 200 and Width 250, an item
        /// of 1000 by 250 fits, while 1000 by 300 or 150 by 100 does not. A null trap door never
        /// fits.
        /// </summary>
        public static bool CanEvacuate(double itemLength, double itemWidth, TrapDoor trapDoor)
        {
            if (trapDoor != null)
            {
                if (itemLength > trapDoor.Length)
                {
                    return false;
                }

                if (trapDoor.MinLength > itemLength)
                {
                    return false;
                }

                return itemWidth <= trapDoor.Width;
            }
            return false;
        }

        public static string GetOffcutPathFromOffcutName(string PLO_NAM)
        {
            return Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), PLO_NAM + Constants.BIN_FILE_EXTENSION);
        }

        /// <summary>
        /// Positions are grouped by PartKey in first-seen order; for example A(2), B(1), A(3) gives
        /// A with 5 and B with 1. Find is a linear search, so the cost grows with the square of the
        /// distinct part count.
        /// </summary>
        public static List<PnNestResult> PositionsToNestResults(List<PnPosition> positions)
        {
            PnNestResult curResult = null;
            List<PnNestResult> results = new List<PnNestResult>();
            foreach (PnPosition pos in positions)
            {
                curResult = results.Find(r => r.PartKey == pos.PartKey);
                if (curResult == null)
                {
                    curResult = new PnNestResult();
                    curResult.PartKey = pos.PartKey;
                    results.Add(curResult);
                }
                curResult.Qty += pos.FlamesNb;
            }
            return results;
        }

        /// <summary>
        /// The result is always true, even when parsing fails; failures from null input, bad
        /// decryption, malformed XML or a missing root node are caught and only logged.
        /// </summary>
        public static bool Deserialize(String paramValue, Dictionary<String, String> configValues, bool decryptAndUncompress = true)
        {

            if (!String.IsNullOrWhiteSpace(paramValue))
            {
                try
                {
                    // An empty dictionary is seeded with four known keys because only keys already
                    // present are updated from the XML.
                    if (configValues.Count == 0)
                    {
                        configValues.Add("CfgKey1", String.Empty);
                        configValues.Add("CfgKey2", String.Empty);
                        configValues.Add("CfgKey3", String.Empty);
                        configValues.Add("CfgKey4", String.Empty);
                    }

                    String xmlCfgValue = paramValue;

                    if (decryptAndUncompress)
                    {
                        xmlCfgValue = Tools.DecryptAndUncompress(paramValue);
                    }

                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.LoadXml(xmlCfgValue);
                    foreach (System.Xml.XmlNode node in doc.SelectSingleNode(Constants.REG_XML_ROOT_NODE).ChildNodes)
                    {
                        string keyName = node.Name;
                        // XML child elements whose names are not already keys are ignored, and
                        // keys with no matching element keep their previous value.
                        if (configValues.ContainsKey(keyName))
                        {
                            configValues[keyName] = node.InnerText;
                        }
                    }
                }
                catch (Exception)
                {
                    Log.WriteLog(LogEventType.SOLROZO, "Invalid configuration value", "", ""); // Erreur de format de le configuration
                }

            }
            return true;

        }

        #region behaviors
        public static bool ForceBarExplosion()
        {
            // Just exposes the Param.GestionGuid setting under this behavior name.
            return Param.GestionGuid;
        }
        #endregion

        #region SOLROZO tools
        public static string GetSolrozoTempRootDir()
        {
            return GetBaseTempRootDir(Constants.RNS_SOLROZO_DIR); 
        }

        public static string GetPlmTempRootDir()
        {
            return GetBaseTempRootDir(Constants.RNS_ACTIVCAD5PLM_DIR);
        }

        /// <summary>
        /// The system temp path is cut just after the first occurrence of TEMP_TEXT, but only when
        /// that text is found past position 0, so a match at the very start leaves the path
        /// unchanged.
        /// </summary>
        public static string GetBaseTempRootDir(string subDir)
        {
            string ownPath = Path.GetTempPath();

            if (ownPath.IndexOf(Constants.TEMP_TEXT) > 0)
            {
                ownPath = ownPath.Substring(0, ownPath.IndexOf(Constants.TEMP_TEXT) + Constants.TEMP_TEXT.Length);
            }

            // A null or empty subDir returns the trimmed temp root itself.
            if (!String.IsNullOrEmpty(subDir))
            {
                ownPath = Path.Combine(ownPath, subDir);
            }

            // The directory is created when it is missing, so callers always get a path that
            // exists.
            if (!Directory.Exists(ownPath))
            {
                Directory.CreateDirectory(ownPath);
            }

            return ownPath;
        }



        #endregion
    }
}
