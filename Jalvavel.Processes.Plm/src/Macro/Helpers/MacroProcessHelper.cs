/*
 * Takes and releases database table locks for macro builds, and builds the file and folder paths
 * used for macro imports and images. AddLocks takes one lock per table and records it under a
 * correlation id in a shared static dictionary. ReleaseAllLocks deletes the locks of one id or of
 * all ids, so each AddLocks call should be paired with a release of the id it returns.
 * GetImportMacroFileType maps an import file name to a MacroFileType. GetFilePath and
 * RebuildBmpImageFilePath turn that type into paths.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin.Base.Lock;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;

namespace Jalvavel.Processes.Plm.Macro.Helpers
{
    public static class MacroProcessHelper
    {
        // _lockListByCorrelation : KEY[GUID]-> LIST[TableName upper, LockRequete]
        private static Dictionary<string, List<(string, LockRequete)>> _lockListByCorrelation = new Dictionary<string, List<(string, LockRequete)>>() ;

        /// <summary>
        /// Default tables locked when AddLocks receives null or an empty sequence of table names.
        /// </summary>
        private static string[] _nomDesTables = new[]
        {
            "MACRO_IMG",
            "MACRO",
            "MAC_FONCTION",
            "MAC_OPERATION",
            "SOLUTION"
        };
        // Alloue des LOCKS dans les tables souhaitées.
        public static string AddLocks( IEnumerable<String> tableNames=null, string correlationId =null)
        {
            // The set is case-sensitive, so exact duplicates are dropped but "macro" and "MACRO"
            // both stay; whichever comes first is locked, and IsTableAlreadyLocked then skips the
            // other.
            HashSet<String> totalTableList = new HashSet<string>();
            if ((tableNames == null) || (tableNames.Count() == 0))
            {
                totalTableList.UnionWith(_nomDesTables);
            } else
            {
                totalTableList.UnionWith(tableNames);
            }

            if (correlationId == null)
            {
                correlationId = Guid.NewGuid().ToString();
            }
            // Only ids that already own a recorded lock are rejected; an id whose tables were all
            // skipped was never stored and may be passed again.
            if (_lockListByCorrelation.ContainsKey(correlationId) == true)
            {
                throw new InvalidOperationException("Add locks: clé déjà existante => [cle=" + correlationId + "] !!!");
            }

            foreach (string tableName in totalTableList)
            {
                var lockRequete = new LockRequete(tableName, new[] { -1 }, "Macro build");

                // A table locked under any correlation id, including this one, is skipped
                // silently, so the returned id can own fewer tables than requested.
                if (IsTableAlreadyLocked(tableName) == false) {
                    // On failure the method throws, but locks taken earlier in this loop stay
                    // recorded under correlationId. A generated id is not returned in that case,
                    // so only ReleaseAllLocks with no id reaches them.
                    if (lockRequete.Add(true))
                    {
                        List<(string, LockRequete)> tupleList = null;
                        if (_lockListByCorrelation.ContainsKey(correlationId) == true)
                        {
                            tupleList = _lockListByCorrelation[correlationId];
                        }
                        else
                        {
                            tupleList = new List<(string, LockRequete)>();
                            _lockListByCorrelation[correlationId] = tupleList;
                        }
                        // The name is stored in upper case so IsTableAlreadyLocked matches it
                        // whatever casing callers use.
                        tupleList.Add((tableName.ToUpper(), lockRequete));
                    }
                    else
                    {
                        throw new Exception("Impossible to add/setlock " + tableName + " Table" + "...");
                    }
                }
            }

            return correlationId;
        }

        private static bool IsTableAlreadyLocked(string tableName)
        {
            string tableTableUpper = tableName.ToUpper();
            return _lockListByCorrelation.Values.Any( lockList => lockList.Any( (LockTup) => LockTup.Item1 == tableTableUpper) );
        }

        public static void ReleaseAllLocks(string correlationId = null)
        {
            // A null or empty id releases every lock of every correlation, and an unknown id does
            // nothing; if a Delete throws, the dictionary is neither cleared nor the entry
            // removed.
            if (String.IsNullOrEmpty(correlationId))
            {
                // On supprime la totalité des locks
                foreach (var lockList in _lockListByCorrelation.Values)
                {
                    foreach (var lockTup in lockList)
                    {
                        lockTup.Item2.Delete();
                    }
                }
                _lockListByCorrelation.Clear();
                return;
            }

            if (_lockListByCorrelation.ContainsKey(correlationId))
            {
                foreach (var lockTup in _lockListByCorrelation[correlationId])
                {
                    lockTup.Item2.Delete();
                }
                _lockListByCorrelation.Remove(correlationId);
            }
        }

        public static string GetFilePath(MacroFileType macroFileType, string baseFolder = null)
        {
            // A null or empty baseFolder falls back to Param.sBaseFolder, and the file name is the
            // text GetDescription returns for the enum member.
            string baseFolderUsed = string.IsNullOrEmpty(baseFolder) ? Param.sBaseFolder : baseFolder;
            switch (macroFileType)
            {
                case MacroFileType.MACRO:
                    return Path.Combine(baseFolderUsed, MacroFileType.MACRO.GetDescription());
                case MacroFileType.MACFONCTION:
                    return Path.Combine(baseFolderUsed, MacroFileType.MACFONCTION.GetDescription());
                case MacroFileType.MACOPERATION:
                    return Path.Combine(baseFolderUsed, MacroFileType.MACOPERATION.GetDescription());
                case MacroFileType.CONSOMMABLE:
                    return Path.Combine(baseFolderUsed, MacroFileType.CONSOMMABLE.GetDescription());
                default:
                    // Only the four listed members are handled; any other value throws.
                    throw new Exception("Error Generate Macro File Path");
            }
        }
        
        

        public static MacroFileType GetImportMacroFileType(string iniFileName)
        {
            if (string.IsNullOrEmpty(iniFileName))
            {
                throw new ArgumentException("Error GetImportMacroFileType" + iniFileName);
            }

            // Matching is case-insensitive. A name matches when it contains the type's description
            // or the part of it before the first '.'. Types are tested in the order MACRO,
            // MACFONCTION, MACOPERATION, CONSOMMABLE, and the first match wins.
            if (iniFileName.ToLower().Contains(MacroFileType.MACRO.GetDescription().ToLower()) || (iniFileName.ToLower().Contains(MacroFileType.MACRO.GetDescription().ToLower().Split('.')[0])))
            { return MacroFileType.MACRO; }
            if (iniFileName.ToLower().Contains(MacroFileType.MACFONCTION.GetDescription().ToLower()) || (iniFileName.ToLower().Contains(MacroFileType.MACFONCTION.GetDescription().ToLower().Split('.')[0])))
            { return MacroFileType.MACFONCTION; }
            if (iniFileName.ToLower().Contains(MacroFileType.MACOPERATION.GetDescription().ToLower()) || (iniFileName.ToLower().Contains(MacroFileType.MACOPERATION.GetDescription().ToLower().Split('.')[0])))
            { return MacroFileType.MACOPERATION; }
            if (iniFileName.ToLower().Contains(MacroFileType.CONSOMMABLE.GetDescription().ToLower()) || (iniFileName.ToLower().Contains(MacroFileType.CONSOMMABLE.GetDescription().ToLower().Split('.')[0])))
            { return MacroFileType.CONSOMMABLE; }

            throw new ArgumentException("Error GetImportMacroFileType: unexpected iniFileName");
        }

        /// <summary>
        /// Builds rootPath, then the enum member's own name as a subfolder (not its description, as
        /// GetFilePath uses), then imageFileName; under Path.Combine, a rooted imageFileName
        /// replaces the earlier parts.
        /// </summary>
        public static string RebuildBmpImageFilePath(string rootPath, string imageFileName, MacroFileType macroFileType)
        {
            var path = "";
            if (macroFileType == MacroFileType.MACRO)
            {
                path = Path.Combine(rootPath, Enum.GetName(typeof(MacroFileType), MacroFileType.MACRO), imageFileName);
            }
            else if (macroFileType ==  MacroFileType.MACFONCTION)
            {
                path = Path.Combine(rootPath, Enum.GetName(typeof(MacroFileType), MacroFileType.MACFONCTION), imageFileName);
            }
            else if (macroFileType == MacroFileType.CONSOMMABLE)
            {
                path = Path.Combine(rootPath, Enum.GetName(typeof(MacroFileType), MacroFileType.CONSOMMABLE), imageFileName);
            }
            else if (macroFileType == MacroFileType.MACOPERATION)
            {
                path = Path.Combine(rootPath, Enum.GetName(typeof(MacroFileType), MacroFileType.MACOPERATION), imageFileName);
            }
            else
            {
                throw new ArgumentException("Error GetFilePathExportMacro");
            }

            return path;
        }
        public static string BaseMacroImageFolderPath => Path.Combine(Param.sBaseFolder, MacroImageFolderName);

        /// <summary>
        /// True when at least one MacroFolderNames folder exists directly under Param.sBaseFolder.
        /// </summary>
        public static bool BaseSourceMacroImageFoldersFound => MacroFolderNames.Select(folderName => Path.Combine(Param.sBaseFolder, folderName)).Any(path => Directory.Exists(path));

        /// <summary>
        /// Falls back to Variables.ExecutableFolder when none of those folders exist under the base
        /// folder.
        /// </summary>
        public static string SourceMacroImageFoldersPath => BaseSourceMacroImageFoldersFound ? Param.sBaseFolder : Variables.ExecutableFolder;

        public static string MacroImageFolderName => "MACRO_IMG";

        /// <summary>
        /// Each access builds a new array holding three enum member names plus "MACROSCEMO";
        /// CONSOMMABLE is not included.
        /// </summary>
        public static string[] MacroFolderNames => new[] { Enum.GetName(typeof(MacroFileType), MacroFileType.MACFONCTION), Enum.GetName(typeof(MacroFileType), MacroFileType.MACRO), Enum.GetName(typeof(MacroFileType), MacroFileType.MACOPERATION), "MACROSCEMO" };
    }
}
