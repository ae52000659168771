/*
 * Groups offcut sequence file names under numbered plate keys, maps bar GUIDs to program names,
 * and reads nesting time data from sequence XML files. Program names come either from the Actcut
 * application proxy or from an AGI XML file, depending on the version passed in. Time attributes
 * are read per node and multiplied by 60 into time records. The methods share no state; the
 * grouping method returns an empty dictionary when nothing matches, while the other two return
 * null.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class SolrozoHelper
    {
        #region Dictionary / List
        /// <summary>
        /// Tries sequence numbers 1 to 99 and collects, for each number, the file names that begin
        /// with the plate root, the offcut prefix, the unpadded number and an opening bracket. They
        /// are keyed by the plate root, the part mark identifier and the number padded to two
        /// digits. An empty or null root, or a null or empty list, gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, List<string>> GetDictionnaryPlateWithOffcutFileList(string plateRootName, List<string> fileList)
        {
            var result = new Dictionary<string, List<string>>();
            // Numbering starts at 1, so no key ending in 00 is ever produced.
            var i = 1;
            if (!string.IsNullOrEmpty(plateRootName) && fileList != null && fileList.Count > 0)
            {
                // The loop stops after 99 or once the number of keys reaches the number of files,
                // because each key holds at least one file.
                while (i <= 99 && result.Count < fileList.Count)
                {
                    // For i = 3 the key ends with "03", while the prefix below ends with "3[". The
                    // key and the prefix therefore differ in padding.
                    var expectedRootName = string.Format(@"{0}{1}{2:00}", plateRootName, ElementHelper.PART_MARK_IDENTIFIER, i);
                    // The trailing bracket keeps i = 1 from also matching names for 10 to 19,
                    // since "1[" is not a prefix of "11[".
                    var preBegin = $"{plateRootName}{ElementHelper.OFF_CUT_WITH_BARGUID_PREFIX}{i}[";
                    foreach (var item in fileList)
                    {
                        // Stored names lose their directory and every ".actseq" occurrence. The
                        // match is case-sensitive, so ".ACTSEQ" stays.
                        var file = Path.GetFileName(item).Replace(".actseq", "");
                        if (file.StartsWith(preBegin))
                        {
                            // A key is created only when a first matching file is found, so
                            // numbers with no files never appear in the result.
                            if (!result.ContainsKey(expectedRootName)) result.Add(expectedRootName, new List<string>());
                            result[expectedRootName].Add(file);
                        }
                    }
                    i++;
                }
            }
            return result;
        }
        #endregion
        #region Nesting

        /// <summary>
        /// Builds a map from bar GUID to the value of the program-name attribute. The map is null
        /// when nothing is found.
        /// </summary>
        public static Dictionary<string, string> GetPgmNames(string agiFilePath, string[] barGuids, string pgmAttributeName = "NAMEPGM", ActcutVersion actcutVersion = ActcutVersion.V305x32f)
        {
            Dictionary<string, string> result = null;
            // For the 2024 version the AGI file path and attribute name are ignored, and the names
            // come entirely from the application proxy.
            if (actcutVersion == ActcutVersion.V2024)
            {
                // The using block disposes the proxy once the names are fetched.
                using (var agiProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance()))
                {
                    if (agiProxy != null)
                        result = agiProxy.Obj.GetPgmNames(barGuids.ToList());
                }
            }
            else if (File.Exists(agiFilePath) && barGuids != null && barGuids.Length > 0)
            {
                // For other versions the AGI file must exist and at least one GUID must be given.
                // Otherwise the result stays null.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(agiFilePath);
                // Each nesting under the project is matched through the GUID on its own OBJELEM
                // child.
                foreach (XmlNode node in xmlDoc.SelectNodes(@"/STDM4/PROJECT/NESTING"))
                {
                    var oelGuid = node[@"OBJELEM"].Attributes[@"GUID"].Value;
                    if (oelGuid != null)
                    {
                        if (barGuids.Contains(oelGuid))
                        {
                            string attributeValue = null;
                            try
                            {
                                // The name is read from the sheet's OBJELEM. A missing SHEET or
                                // OBJELEM throws and is swallowed below, and a missing attribute
                                // becomes an empty string, so either way the nesting is skipped.
                                attributeValue = node["SHEET"]["OBJELEM"].Attributes[pgmAttributeName]?.Value;
                                if (attributeValue == null) attributeValue = string.Empty;
                            }
                            catch { }
                            // Empty or whitespace-only names are never stored.
                            if (!string.IsNullOrWhiteSpace(attributeValue))
                            {
                                if (result == null) result = new Dictionary<string, string>();
                                // The indexer assignment means a GUID seen in several nestings
                                // keeps the last non-blank name found.
                                result[oelGuid] = attributeValue;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Retourne les timeInfo des SEQ d'un NesBon, un par BarGuid
        /// </summary>
        public static List<PnTimeInfo> GetTimeInfos(int nesBon, int mefId)
        {
            // Stays null until at least one record is built, so callers get null rather than an
            // empty list when no data exists.
            List<PnTimeInfo> result = null;
            // Files listed for the nesting order that no longer exist on disk are skipped
            // silently.
            var actseqFiles = SolrozoPathHelper.GetNesBonFiles(nesBon, mefId);
            if (actseqFiles != null && actseqFiles.Length > 0)
            {
                foreach (var actseqFile in actseqFiles)
                {
                    if (File.Exists(actseqFile))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(actseqFile);
                        // Every nycelem node of every file yields at most one record. A GUID
                        // repeated across files produces several records.
                        foreach (XmlNode node in xmlDoc.SelectNodes(@"/project/nycelem"))
                        {
                            var oelGuid = node[@"objelem"].Attributes[@"guid"].Value;
                            if (oelGuid != null)
                            {
                                PnTimeInfo timeInfo = null;
                                try
                                {
                                    // If traxtar is missing, indexing it throws and the outer
                                    // catch leaves timeInfo null, so that node adds nothing.
                                    XmlNode timeInfoNode = node[@"traxtar"]["objelem"];
                                    if (timeInfoNode != null)
                                    {
                                        // The record is created before any time is parsed. A node
                                        // with a timing element but no readable attributes still
                                        // yields a record, holding the bar GUID and default times.
                                        timeInfo = new PnTimeInfo();
                                        timeInfo.BarGuid = oelGuid;
                                        try
                                        {
                                            if (timeInfoNode.Attributes[@"totaltime"] != null)
                                            {
                                                var totaltime = timeInfoNode.Attributes[@"totaltime"].Value;
                                                // Attribute values are multiplied by 60 so
                                                // PnTimeInfo holds seconds. Example: totaltime "2.5"
                                                // becomes 150. Parsing uses the invariant culture, so
                                                // a value that fails to parse leaves the property at
                                                // its default.
                                                timeInfo.TotalTime = Convert.ToDouble(totaltime, CultureInfo.InvariantCulture) * 60;
                                            }
                                            else timeInfo.TotalTime = 0;
                                        }
                                        catch { }
                                        try
                                        {
                                            if (timeInfoNode.Attributes[@"cuttingtime"] != null)
                                            {
                                                var cuttingTime = timeInfoNode.Attributes[@"cuttingtime"].Value;
                                                timeInfo.CuttingTime = Convert.ToDouble(cuttingTime, CultureInfo.InvariantCulture) * 60;
                                            }
                                            else timeInfo.CuttingTime = 0;
                                        }
                                        catch { }
                                        try
                                        {
                                            if (timeInfoNode.Attributes[@"markingtime"] != null)
                                            {
                                                var drillingTime = timeInfoNode.Attributes[@"markingtime"].Value;
                                                timeInfo.MarkingTime = Convert.ToDouble(drillingTime, CultureInfo.InvariantCulture) * 60;
                                            }
                                            else timeInfo.MarkingTime = 0;
                                        }
                                        catch { }
                                        try
                                        {
                                            // The three parts start at 0, so a missing or
                                            // unparsable part simply adds nothing to the drilling
                                            // sum.
                                            double cuttingHolesTime = 0, timepoints = 0, timetop = 0;
                                            try
                                            {
                                                if (timeInfoNode.Attributes[@"_timepoints"] != null)
                                                {
                                                    timepoints = Convert.ToDouble(timeInfoNode.Attributes[@"_timepoints"].Value, CultureInfo.InvariantCulture);
                                                }
                                                else timepoints = 0;
                                            }
                                            catch { }
                                            try
                                            {
                                                if (timeInfoNode.Attributes[@"_timecuttingholes"] != null)
                                                {
                                                    cuttingHolesTime = Convert.ToDouble(timeInfoNode.Attributes[@"_timecuttingholes"].Value, CultureInfo.InvariantCulture);
                                                }
                                                else cuttingHolesTime = 0;
                                            }
                                            catch { }
                                            try
                                            {
                                                if (timeInfoNode.Attributes[@"_timetop"] != null)
                                                {
                                                    timetop = Convert.ToDouble(timeInfoNode.Attributes[@"_timetop"].Value, CultureInfo.InvariantCulture);
                                                }
                                                else timetop = 0;
                                            }
                                            catch { }
                                            // The three parts are summed before scaling. For
                                            // example, 0.5 points, 1 cutting holes and 0.5 top
                                            // give (1 + 0.5 + 0.5) × 60 = 120.
                                            timeInfo.DrillingTime = (cuttingHolesTime + timepoints + timetop) * 60;
                                        }
                                        catch { }
                                    }
                                }
                                catch { }
                                // Only nodes whose timing element was reached are added. Nodes
                                // that failed before creation leave no trace.
                                if (timeInfo != null)
                                {
                                    if (result == null) result = new List<PnTimeInfo>();
                                    result.Add(timeInfo);
                                }
                            }
                        }
                    }
                }
            }
            // The result holds records in file order, then node order within each file.
            return result;
        }
        #endregion

    }
}
