/*
 * Checks the parts folder for plate nesting and, in Correct mode, sorts the files into one
 * subfolder per MefId, then rewrites the matching nesting XML files and the dates stored in plate
 * results. OnRun either fixes one AGI file (two-argument constructor) or runs CollectFiles, which
 * ends by calling MoveFiles, and then a PlateNestingFilesChecker pass. CollectFiles looks up each
 * part's file name in the cached Nestdet, Nesting, NestItem and NestBar tables and groups the part
 * guids, ini guids and bar guids by MefId. MoveFiles moves the files, rebuilds XML through
 * BuildAgiContent and BuildId3pContent, edits NestBars rows and saves them once at the end. Parts
 * with no Nestdet row are moved to a separate subfolder in Correct mode and only logged otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.NestBar;
using System.Xml;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Extensions;
using Directory = System.IO.Directory;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{

    /// <summary>
    /// There are two run modes: the parameterless constructor leaves targetMefId at -1, which
    /// selects the full scan in OnRun, while the two-argument constructor makes OnRun fix a single
    /// file and return.
    /// </summary>
    [ApplicationProcessDescription("Mise en tole", "Verification des fichiers ini et dpr", true, true)]
    public class PartSubDirMover : DataCheckerProcess
    {

        #region Proprietes
        /// <summary>
        /// Collects the files to handle for one MefId. CollectFiles creates one instance for each
        /// distinct non-zero MefId, and every part on that MefId adds to it. NesBon comes from the
        /// nesting row that created the entry.
        /// </summary>
        protected class AgiFileStructure
		{
            public string NesBon { get; set;}
			public int MefId { get; set; }
			/// <summary>
			/// Each of these lists is kept free of duplicates by a Contains check before every Add.
			/// </summary>
			public List<string> BarGuidList { get; set; } = new List<string>();
			public List<string> IniFileList { get; set; } = new List<string>();
			public List<string> PartFileList {get; set;} = new List<string>();
		}

        /// <summary>
        /// Set by CollectFiles when a part file has no Nestdet row. OnRun reads it in its finally
        /// block to add the orphan summary log line.
        /// </summary>
        bool hasOrphanParts;
        /// <summary>
        /// Loads only bar-type rows on first use and keeps them for the object's lifetime, so later
        /// changes in the database are not seen by this run.
        /// </summary>
        Nestdet_Table Nestdets
        {
            get 
            {
                if(nestdetTable == null)
                {
                    nestdetTable = Nestdet_Factory.GetByNesTyp(NestingType.Bar);
                }
                return nestdetTable;
            }
        }

        /// <summary>
        /// Unlike the other cached tables, this one loads every row with no nesting-type filter.
        /// </summary>
        NestItem_Table NestItems
        {
            get 
            {
                if(nestItemTable == null)
                {
                    nestItemTable = NestItem_Factory.GetAll();
                }
                return nestItemTable;
            }
        }

        /// <summary>
        /// The same cached instance is edited in MoveFiles and saved there with FactorySave, so all
        /// row changes accumulate in this one table before the save.
        /// </summary>
        NestBar_Table NestBars
        {
            get 
            {
                if(nestBarTable == null)
                {
                    nestBarTable = NestBar_Factory.GetByNesTyp(NestingType.Bar);
                }
                return nestBarTable;
            }
        }

        Nesting_Table Nestings
        {
            get 
            {
                if(nestingTable == null)
                {
                    nestingTable = Nesting_Factory.GetByNesTyp(NestingType.Bar);
                }
                return nestingTable;
            }
        }

        Nesting_Table nestingTable;
        Nestdet_Table nestdetTable;
        NestItem_Table nestItemTable;
        NestBar_Table nestBarTable;
        /// <summary>
        /// Comments and insignificant whitespace in the source XML are not reported by the reader,
        /// so they are dropped from the copy built by BuildAgiContent.
        /// </summary>
        readonly XmlReaderSettings readerSettings = new XmlReaderSettings { IgnoreComments = true, IgnoreWhitespace = true };
        /// <summary>
        /// No XML declaration is written and newlines pass through unchanged. With CheckCharacters
        /// off, characters copied from the source are written even when they are not valid XML
        /// characters.
        /// </summary>
        readonly XmlWriterSettings writerSettings = new XmlWriterSettings
        {
            CheckCharacters = false,
            NewLineHandling = NewLineHandling.None,
            OmitXmlDeclaration = true
        };

        public override string Name => "PartSubDirMover" ;
        public override string Text => "Pour tole";

        /// <summary>
        /// Set only by the two-argument constructor. FixAgiFile cuts agiFileName at its first dot
        /// and stores the result back here.
        /// </summary>
        string agiFileName;
        int targetMefId = -1;
        /// <summary>
        /// Set by BuildId3pContent when an attribute value is rewritten. No shown code resets it,
        /// so once true it stays true for this object.
        /// </summary>
        bool contentChanged;

        #endregion

        #region Constructions
        public PartSubDirMover()
        {
        }
        public PartSubDirMover(string agiFile, int mefId)
        {
            agiFileName = agiFile;
            targetMefId = mefId;
        }
        #endregion

        #region Process Actions
        /// <summary>
        /// OnRun is the single-file path when both targetMefId and agiFileName were given. In that
        /// case an exception is only logged, and neither OnAborted nor OnCompleted is raised.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            var descr = ApplicationProcessTools.GetDescription(GetType());

            #region Parametrage du module
            OnStarted($"{Traduction.TradWord(descr.Category)} : {Traduction.TradWord(descr.DisplayName)}");

            if (targetMefId != -1 && !string.IsNullOrEmpty(agiFileName))
            {
                try
                {
                    FixAgiFile();
                }
                catch (Exception ex)
                {
                    OnLog(ex, $"{"abc.lch(77925)"}{Name}{"abc.lch(77835)"}");
                }
                return;
            }
            #endregion

            #region Core du module
            // Becomes true only when file collection and the checker pass both finish without an
            // exception. A cancel or an error leaves it false, so OnCompleted is not raised.
            bool completed = false;
            try
            {
                // initializing
                OnInitializing(Traduction.TradWord("Initialisation..."));
                // A cancelled scan moves no result files either.
                if (!CollectFiles())
                    return;

                // After the files are moved, the checker works on result files only. It runs Fix
                // in Correct mode and Analyze otherwise, and its log output is routed through
                // OnLog.
                var plateNestingAnalyser = new PlateNestingFilesChecker();
                try
                {
                    plateNestingAnalyser.MoveResulOnly = true;
                    plateNestingAnalyser.Log += OnLog;

                    if (Mode == DataCheckerMode.Correct)
                    {
                        // Fix
                        plateNestingAnalyser.Fix();
                    }
                    else
                    {
                        // Analyze
                        plateNestingAnalyser.Analyze();
                    }

                    // This unsubscribe is reached only when Fix or Analyze returns normally. On an
                    // exception the handler stays attached until Dispose.
                    plateNestingAnalyser.Log -= OnLog;
                }
                finally
                {
                    plateNestingAnalyser?.Dispose();
                }

                completed = true;
            }
            catch (Exception ex)
            {
                OnLog(ex, $"{"abc.lch(77925)"}{Name}{"abc.lch(77835)"}");
                OnAborted(ex);

            }
            finally
            {
                // This finally block also runs when CollectFiles returns false after a cancel, so
                // progress still reaches 100 and the orphan summary is still logged.
                OnProgressChanged(100, "");
                if (hasOrphanParts)
                {
                    OnLog(LogEventType.Info, "", "");
                    if (Mode == DataCheckerMode.Correct)
                    {
                        OnLog(LogEventType.Debug, $"{Traduction.TradWord("abc.lch(77868)")}{"abc.lch(79823)"}", "");
                    }
                    else
                    {
                        OnLog(LogEventType.Debug, $"{Traduction.TradWord("abc.lch(79838)")}{"abc.lch(79823)"}", "");
                    }
                }
                OnLog(LogEventType.Info, "", "");
            }
            if (completed)
            {
                OnCompleted(Traduction.TradWord("abc.lch(79859)"));
            }
            #endregion
        }

        /// <summary>
        /// NbProcessed and NbTotal are passed as format arguments 0 and 1 of the progress text.
        /// </summary>
        string GetProgressText() => string.Format("abc.lch(79756)", NbProcessed, NbTotal);

        #endregion

        #region Methods
        /// <summary>
        /// Returns false if the user cancels during the part scan, and in that case MoveFiles is
        /// never called. Otherwise it returns the result of MoveFiles, which is false only if the
        /// user cancels during the move.
        /// </summary>
        bool CollectFiles()
        {
            #region Initialisation des propriétés

            OnLog(LogEventType.Info, "", "");
            OnLog(LogEventType.Info, Traduction.TradWord("abc.lch(79800)"), "");

            // The ini root is held in an anonymous object so that the Find lambda below can reach
            // it through partInfo.
            var paths = new
            {
                iniRoot = SolrozoPathHelper.GetMetIniPath()
            };

            string partRoot = SolrozoPathHelper.GetMetPartsPath();

            // Only the top level of the parts folder is listed, so files already moved into MefId
            // subfolders are not scanned again.
            List<string> iniFileList = Directory.GetFiles(partRoot, "abc.lch(79760)", SearchOption.TopDirectoryOnly).ToList();

            List<string> agiFileList;
            // For sp19, agiFileList stays empty. The nestBon lookup then never matches, and no ini
            // files are queued for moving.
            if (ActcutManager.DetectedVersion == ActcutVersion.sp19)
            {
                agiFileList = new List<string>();
            }
            else
            {
                agiFileList = Directory.GetFiles(paths.iniRoot, "abc.lch(79770)", SearchOption.TopDirectoryOnly).ToList();
            }

            // Result files are searched in all subfolders, but only their count is used here, to
            // add to NbTotal.
            IEnumerable<string> resultAgiFileList = Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), "abc.lch(79797)", SearchOption.AllDirectories).ToList();


            #endregion
            List<AgiFileStructure> oAGIFileList = new List<AgiFileStructure>();

            //introduction du nombre total des fichiers; les ini dans nbtotal
            NbTotal = iniFileList.Count + resultAgiFileList.Count();

            // The part guid is the file name without its extension, e.g. "ABC.ext" gives "ABC".
            // Each guid is matched against the Nestdet rows.
            foreach(string iniPart in iniFileList)
            {
                var partInfo = new
                {
                    partGuid = Path.GetFileNameWithoutExtension(iniPart),
                    paths = paths
                };

                // Recherche by itemGuid
                var ldList = Nestdets.SelectDataRows(string.Format("abc.lch(79691)", partInfo.partGuid));
                // A part with no Nestdet row is an orphan and is not added to any MefId group.
                if (ldList.Length == 0)
                {

                    hasOrphanParts = true;
                    if (Mode == DataCheckerMode.Correct)
                    {
                        // Every file in the parts root that matches the guid-based pattern is
                        // moved into the orphan subfolder. A file of the same name already there
                        // is deleted first, so MoveTo does not fail on it. A failure on one file
                        // is logged and the loop goes on.
                        var partsPath = SolrozoPathHelper.GetMetPartsPath();
                        var diversModelPath = Path.Combine(partsPath, "abc.lch(79708)");
                        if (!Directory.Exists(diversModelPath))
                        {
                            Directory.CreateDirectory(diversModelPath);
                        }
                        var files = Directory.GetFiles(partsPath, $"{partInfo.partGuid}{"abc.lch(79720)"}");
                        for(int i = 0;i < files.Length;i++)
                        {
                            FileInfo fi = new FileInfo(files[i]);
                            try
                            {
                                if (File.Exists(Path.Combine(diversModelPath, fi.Name)))
                                {
                                    File.Delete(Path.Combine(diversModelPath, fi.Name));
                                }
                                fi.MoveTo(Path.Combine(diversModelPath, fi.Name));
                                OnLog(LogEventType.Debug, $"{Traduction.TradWord("abc.lch(79723)")}{"abc.lch(79715)"}{iniPart}", "");
                            }
                            catch (Exception ex)
                            {
                                OnLog(ex, "");
                            }
                        }
                    }
                    else
                    {
                        OnLog(LogEventType.Debug, $"{Traduction.TradWord("abc.lch(79719)")}{"abc.lch(79715)"}{iniPart}", "");
                    }

                }
                else
                {

                    // Reset for each part but kept across that part's Nestdet rows. Bar guids
                    // found on a row go to the group set by this row or an earlier one. If no row
                    // yields a non-zero MefId, afs stays null and the bar guids are dropped.
                    AgiFileStructure afs = null;

                    foreach (DataRow dr in ldList)
                    {
                        // Rows whose nesting id converts to 0 are skipped for grouping but still
                        // go through the item and bar lookup below.
                        int nestingId = dr["abc.lch(79731)"].ToInt32(0);
                        if (nestingId != 0)
                        {
                            foreach (DataRow nr in Nestings.SelectDataRows(string.Format("abc.lch(79626)", nestingId)))
                            {

                                var nestingInfo = new
                                {
                                    mefId = nr["abc.lch(79644)"].ToInt32(0),
                                    nesBon = nr["abc.lch(79333)"].ToString()
                                };

                                // The search compares full path strings for exact equality against
                                // the ini-root listing, so case and separators must match. The
                                // result depends only on the part guid, not on the nesting row.
                                var nestBon = agiFileList.Find(ini =>
                                {
                                    return ini.Equals(Path.Combine(partInfo.paths.iniRoot, $"{partInfo.partGuid}{"abc.lch(85712)"}"));
                                });

                                // A MefId of 0 gives no group. A non-zero one reuses an existing
                                // group, so parts nested on the same MefId collect in one entry.
                                if (nestingInfo.mefId != 0)
                                {
                                    afs = oAGIFileList.FirstOrDefault(fs => fs.MefId == nestingInfo.mefId);
                                    if (afs == null)
                                    {
                                        afs = new AgiFileStructure()
                                        {
                                            MefId = nestingInfo.mefId,
                                            NesBon = nestingInfo.nesBon
                                        };
                                        oAGIFileList.Add(afs);
                                    }

                                    // if ini exist, add nestling file if not exist
                                    if (!string.IsNullOrEmpty(nestBon))
                                    {
                                        if (!afs.IniFileList.Contains(partInfo.partGuid))
                                        {
                                            afs.IniFileList.Add(partInfo.partGuid);
                                        }
                                    }

                                    // add part file encore
                                    if (!afs.PartFileList.Contains(partInfo.partGuid))
                                    {
                                        afs.PartFileList.Add(partInfo.partGuid);
                                    }
                                }
                            }
                        }

                        // Bar guids are reached in three steps: Nestdet row item id, then NestItem
                        // rows, then NestBar rows for each non-zero nest id.
                        var itemId = dr["abc.lch(79357)"].ToInt32(0);
                        if (itemId != 0)
                        {
                            foreach (DataRow diNestIDRow in NestItems.SelectDataRows(string.Format("abc.lch(79348)", itemId)))
                            {
                                var nestID = diNestIDRow["abc.lch(79233)"].ToInt32(0);
                                if (nestID != 0)
                                {
                                    foreach (DataRow ndr in NestBars.SelectDataRows(string.Format("abc.lch(79256)", nestID)))
                                    {
                                        string barGuid = ndr["abc.lch(79253)"].ToString();
                                        if (!string.IsNullOrEmpty(barGuid))
                                        {
                                            // Keeps only the text before the first dot, e.g.
                                            // "abc.def.x" gives "abc". A value that starts with a
                                            // dot is left unchanged.
                                            int hypPos = barGuid.IndexOf('.');
                                            if (hypPos > 0)
                                            {
                                                barGuid = barGuid.Substring(0, hypPos);
                                            }

                                            if (afs != null && !afs.BarGuidList.Contains(barGuid))
                                            {
                                                afs.BarGuidList.Add(barGuid);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // Progress counts every part file, orphans included.
                NbProcessed++;

                OnProgressChanged(-1, GetProgressText());

                if (Cancel)
                {
                    OnLog(LogEventType.Warning, $"{Text}{"abc.lch(79278)"}{Traduction.TradWord("abc.lch(79264)")}", "");
                    OnCancelled("");
                    return false;
                }
            }

            OnLog(LogEventType.Info, "", "");
            OnLog(LogEventType.Info, Traduction.TradWord("abc.lch(79281)"), "");

            return MoveFiles(oAGIFileList);
        }

        /// <summary>
        /// Works on each MefId group in turn. In Correct mode it moves the part and ini files into
        /// a MefId subfolder, then rebuilds and writes each bar guid's XML and updates its plate
        /// result dates. In Analyze mode it only logs and builds content. A cancel returns false
        /// before FactorySave, so row edits made so far are not saved.
        /// </summary>
        bool MoveFiles(List<AgiFileStructure> agiFiles)
        {
            var partRootSuperDirMessage = Traduction.TradWord("abc.lch(78905)");

            foreach(AgiFileStructure agiFile in agiFiles)
            {

                OnLog(LogEventType.Info, $"{partRootSuperDirMessage} : {agiFile.MefId}", "");

                /*****************************************************************/
                /*Déplacet copie le ini et part dans le sous-repertoire du MefId*/
                /*renommer pour supprimer plus tard.                            */
                /*****************************************************************/

                if (Mode == DataCheckerMode.Correct && agiFile.PartFileList.Count > 0)
                {
                    string partDestRoot = SolrozoPathHelper.GetMetPartsPath();
                    var partMefIdDir = Path.Combine(partDestRoot, $"{agiFile.MefId}");
                    if (!Directory.Exists(partMefIdDir))
                    {
                        Directory.CreateDirectory(partMefIdDir);
                    }

                    // Each part is moved twice: the main file first, then a companion file named
                    // by appending ".Z" to the source. The companion gets its own destination
                    // suffix. If the main move throws, the companion is skipped.
                    foreach (string partGuid in agiFile.PartFileList)
                    {
                        string sourcePart = Path.Combine(SolrozoPathHelper.GetMetPartsPath(), $"{partGuid}{"abc.lch(84956)"}");
                        string destPart = Path.Combine(SolrozoPathHelper.GetMetPartsPath(), $"{agiFile.MefId}", $"{partGuid}{"abc.lch(84956)"}");
                        try
                        {
                            MoveWithBackup(sourcePart, destPart);
                        }
                        catch (Exception ex)
                        {
                            OnLog(ex, "");
                            continue;
                        }

                        sourcePart += ".Z";
                        destPart = Path.Combine(SolrozoPathHelper.GetMetPartsPath(), $"{agiFile.MefId}", $"{partGuid}{"abc.lch(84950)"}");
                        
                        try
                        {
                            MoveWithBackup(sourcePart, destPart);
                        }
                        catch (Exception ex)
                        {
                            OnLog(ex, "");
                        }
                    }
                }

                /*****************************************************************/
                /*Déplacet copie le ini et part dans le sous-repertoire du MefId*/
                /*renommer pour supprimer plus tard.                            */
                /*****************************************************************/

                if (Mode == DataCheckerMode.Correct && agiFile.IniFileList.Count > 0)
                {
                    var iniDestRoot = SolrozoPathHelper.GetMetIniPath();
                    var iniMefIdDir = Path.Combine(iniDestRoot, $"{agiFile.MefId}");
                    if (!Directory.Exists(iniMefIdDir))
                    {
                        Directory.CreateDirectory(iniMefIdDir);
                    }
                    // A failure on one ini file is logged and the loop moves on to the next file.
                    foreach (string iniPartId in agiFile.IniFileList)
                    {
                        string sourceIni = Path.Combine(SolrozoPathHelper.GetMetIniPath(), $"{iniPartId}{"abc.lch(84975)"}");
                        string destIni = Path.Combine(SolrozoPathHelper.GetMetIniPath(), $"{agiFile.MefId}", $"{iniPartId}{"abc.lch(84975)"}");
                        try
                        {
                            MoveWithBackup(sourceIni, destIni);
                        }
                        catch (Exception ex)
                        {
                            OnLog(ex, "");
                            continue;
                        }
                    }
                }

                // Bar guids are handled in both modes. Progress and the cancel check advance once
                // for each bar guid.
                foreach (string barGuid in agiFile.BarGuidList)
                {
                    // Stays MinValue unless a file is actually written below, for example in
                    // Analyze mode.
                    DateTime modificationDateUTC = DateTime.MinValue;

                    // Returns null when the bar guid is empty or no source XML exists, and then
                    // the guid is only counted.
                    var content = BuildAgiContent(agiFile.MefId, barGuid);
                    if (content != null)
                    {
                        var writeIt = false;
                        // When the AGI file exists at its main path, writeIt is set and nesBonPath
                        // keeps that path. The file is then deleted and rewritten in place.
                        // Otherwise GetNesBonPath gives the result-folder path under the MefId,
                        // which is written only if that file already exists.
                        var nesBonPath = SolrozoPathHelper.GetAgiFilePath(barGuid);
                        if (!File.Exists(nesBonPath))
                        {
                            nesBonPath = GetNesBonPath(agiFile.MefId, barGuid);
                        }
                        else
                        {
                            writeIt = true;
                        }

                        if (File.Exists(nesBonPath))
                        {
                            if (Mode == DataCheckerMode.Correct)
                            {
                                if (writeIt)
                                {
                                    // Delete AgiFile
                                    try
                                    {
                                        // If the delete throws, continue skips this guid's
                                        // progress increment and cancel check.
                                        File.Delete(SolrozoPathHelper.GetAgiFilePath(barGuid));
                                    }
                                    catch (Exception ex)
                                    {
                                        OnLog(ex, "");
                                        continue;
                                    }
                                }
                                // write nesBon with new content
                                using (StreamWriter sw = new StreamWriter(nesBonPath, false))    // false : écrase le fichier
                                {
                                    sw.Write(content.ToString());
                                }
                                // Read date modified du nouveau fichier
                                FileInfo info = new FileInfo(nesBonPath);
                                modificationDateUTC = info.LastWriteTimeUtc;
                                // Drops the fractional seconds but keeps the Kind, e.g.
                                // 10:15:30.750 becomes 10:15:30.
                                modificationDateUTC = new DateTime(modificationDateUTC.Year, modificationDateUTC.Month, modificationDateUTC.Day, modificationDateUTC.Hour, modificationDateUTC.Minute, modificationDateUTC.Second, modificationDateUTC.Kind);
                            }
                        }

                        // update le plateresult dans la DB, si DataChecker en mode correction
                        if (Mode == DataCheckerMode.Correct)
                        {
                            var currentNbrows = NestBars.SelectDataRows($"abc.lch(84964)" + barGuid + "abc.lch(84980)");

                            if (currentNbrows.Length != 0)
                            {
                                foreach (var currentNbrow in currentNbrows)
                                {
                                    object resultObject = currentNbrow["abc.lch(84983)"];
                                    string result = resultObject == null ? null : resultObject.ToString();

                                    // Only results that already carry a non-MinValue file date get
                                    // the new date. The row is then written back as reserialized
                                    // text.
                                    if (!string.IsNullOrEmpty(result))
                                    {
                                        var oResult = PlateResult.Deserialize(result);
                                        if (oResult.FileDateUTC != DateTime.MinValue)
                                        {
                                            oResult.FileDateUTC = modificationDateUTC;
                                            currentNbrow["abc.lch(84983)"] = PlateResult.Serialize(oResult);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    NbProcessed++;

                    OnProgressChanged(-1, GetProgressText());

                    if (Cancel)
                    {
                        OnLog(LogEventType.Warning, $"{Text}{"abc.lch(84808)"}{Traduction.TradWord("abc.lch(84803)")}", "");
                        OnCancelled("");
                        return false;
                    }
                }
            }
            // Saved once, after all groups. This point is not reached when the user cancels.
            if (Mode == DataCheckerMode.Correct)
            {
                NestBars.FactorySave();
            }
            return true;
        }

        /// <summary>
        /// Does nothing if the source is missing. If the destination exists, it is renamed with the
        /// backup suffix first, after any older backup is deleted, so only one backup is kept. E.g.
        /// with dest and backup present: the backup is deleted, dest becomes the backup, and the
        /// source becomes dest. Exceptions reach the caller.
        /// </summary>
        void MoveWithBackup(string source, string destination)
        {
            FileInfo fi = new FileInfo(source);
            if (fi.Exists)
            {
                if (File.Exists(destination))
                {
                    if (File.Exists(destination + "abc.lch(84506)"))
                    {
                        File.Delete(destination + "abc.lch(84506)");
                    }

                    File.Move(destination, destination + "abc.lch(84506)");
                }

                fi.MoveTo(destination);
            }
        }

        /// <summary>
        /// Streams the XML at GetNesBonPath into a StringBuilder and copies elements, attributes
        /// and text. For the one element name matched without regard to case, it hands the reader
        /// to BuildId3pContent, which reads that element's children, and writes the returned markup
        /// raw. Returns null for an empty bar guid or a missing file.
        /// </summary>
        StringBuilder BuildAgiContent(int mefId, string barGuid)
        {
            if (string.IsNullOrEmpty(barGuid))
            {
                return null;
            }

            string ner = GetNesBonPath(mefId, barGuid);
            if (File.Exists(ner))
            {
                var sb = new StringBuilder();
                using (var writer = XmlWriter.Create(sb, writerSettings))
                {
                    using (var reader = XmlReader.Create(ner, readerSettings))
                    {
                        while (reader.Read())
                        {
                            switch (reader.NodeType)
                            {
                                case XmlNodeType.Element:

                                    writer.WriteStartElement(reader.Name);

                                    // recopie les attributs de l'element
                                    if (reader.HasAttributes)
                                    {
                                        writer.WriteAttributes(reader, defattr: true);
                                    }

                                    // modifier le PartGuid en Path PartsBuffer dans la chaine des ID3P
                                    if (reader.Name.ToLowerInvariant() == "abc.lch(84497)")
                                    {
                                        string id3pXmlString = BuildId3pContent(reader, mefId);
                                        if (!string.IsNullOrEmpty(id3pXmlString))
                                        {
                                            writer.WriteRaw(id3pXmlString);
                                        }
                                        writer.WriteEndElement();
                                    }

                                    // For non-empty elements, the end tag comes later as an
                                    // EndElement node. An empty element like <x/> gives no such
                                    // node, so it is closed right here.
                                    if (!reader.IsEmptyElement)
                                    {
                                        continue;
                                    }

                                    writer.WriteEndElement();
                                    continue;

                                case XmlNodeType.EndElement:
                                    writer.WriteEndElement();
                                    continue;
                                case XmlNodeType.Text:
                                    writer.WriteString(reader.Value);
                                    continue;
                                case XmlNodeType.Whitespace:
                                    writer.WriteWhitespace(reader.Value);
                                    continue;
                                // Any other node type, such as CDATA or processing instructions,
                                // is left out of the copy.
                                default:
                                    continue;
                            }
                        }
                    }
                }

                return sb;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the AGI path from the helper when that file exists. Otherwise it builds a path in
        /// the result folder's MefId subfolder from the guid cut at its first dot plus a fixed
        /// suffix. The fallback path is returned whether or not the file exists.
        /// </summary>
        static string GetNesBonPath(int mefId, string barGuid)
        {
            string nesBonPath = SolrozoPathHelper.GetAgiFilePath(barGuid);
            if (!File.Exists(nesBonPath))
            {
                var guid3PS = barGuid;
                int hypPos = guid3PS.IndexOf('.');
                if (hypPos > 0)
                {
                    guid3PS = guid3PS.Substring(0, hypPos);
                }
                nesBonPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{mefId}", $"{guid3PS}{"abc.lch(84342)"}");
            }
            return nesBonPath;
        }

        /// <summary>
        /// Reads forward from the reader's current position and builds a start tag as text for each
        /// matching child element, escaping attribute values with SecurityElement.Escape. sw is
        /// reassigned rather than appended on each match, so only the last matching tag before the
        /// closing end tag is returned.
        /// </summary>
        string BuildId3pContent(XmlReader reader, int mefId)
        {
            int d = default;
            var sw = string.Empty;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() == "abc.lch(84284)")
                {
                    sw = $"{"abc.lch(84197)"}{reader.Name}{"abc.lch(85982)"}";
                    d = 0;
                    while (d < reader.AttributeCount)
                    {
                        reader.MoveToAttribute(d);

                        if (reader.Name.ToLowerInvariant() == "abc.lch(86004)")
                        {
                            var aValue = reader.Value;
                            // The replacement happens only when the search text is found after
                            // index 0 and the MefId-formatted text is not already present. Replace
                            // changes every occurrence, and contentChanged records whether the
                            // value actually changed.
                            if (aValue.IndexOf("abc.lch(85901)") > 0 && aValue.IndexOf(string.Format("abc.lch(85903)", mefId)) < 0)
                            {
                                aValue = aValue.Replace("abc.lch(85901)", string.Format("abc.lch(85903)", mefId));
                                contentChanged |= !aValue.Equals(reader.Value);
                            }
                            sw = $"{sw}{reader.Name}{"abc.lch(85893)"}{System.Security.SecurityElement.Escape(aValue)}{"abc.lch(85912)"}";
                        }
                        else
                        {
                            sw = $"{sw}{reader.Name}{"abc.lch(85893)"}{System.Security.SecurityElement.Escape(reader.Value)}{"abc.lch(85912)"}";
                        }

                        d++;
                    }

                    continue;
                }

                // Stops on this end tag and leaves the reader there for BuildAgiContent. If the
                // tag never appears, the loop reads to the end of the document.
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name.ToLowerInvariant() == "abc.lch(85915)")
                {
                    sw = $"{sw}{"abc.lch(85904)"}";
                    break;
                }
            }

            // Returns an empty string when no matching element was found, and BuildAgiContent then
            // writes no raw markup.
            return sw;
        }

        /// <summary>
        /// Single-file fix that runs only if the parts folder already has a subfolder for
        /// targetMefId. It writes to the same target path that MoveFiles would choose. Unlike
        /// MoveFiles, it updates no plate results and saves nothing to the database, and exceptions
        /// from the delete or the write go to OnRun's catch.
        /// </summary>
        void FixAgiFile()
        {
            var hypPos = default(int);

            bool writeIt;
            string nesBonPath;
            StreamWriter sw;

            if (Directory.Exists(Path.Combine(SolrozoPathHelper.GetMetPartsPath(), $"{targetMefId}")))
            {
                hypPos = agiFileName.IndexOf('.');
                if (hypPos > 0)
                {
                    agiFileName = agiFileName.Substring(0, hypPos);
                }

                var content = BuildAgiContent(targetMefId, agiFileName);
                // OnRun returns after this call, so here contentChanged can only come from this
                // call's BuildId3pContent.
                if (contentChanged)
                {
                    if (content != null)
                    {
                        writeIt = false;
                        nesBonPath = SolrozoPathHelper.GetAgiFilePath(agiFileName);
                        if (!File.Exists(nesBonPath))
                        {
                            nesBonPath = GetNesBonPath(targetMefId, agiFileName);
                        }
                        else
                        {
                            writeIt = true;
                        }

                        if (File.Exists(nesBonPath))
                        {
                            if (writeIt)
                            {
                                File.Delete(SolrozoPathHelper.GetAgiFilePath(agiFileName));
                            }

                            using (sw = new StreamWriter(nesBonPath, false))
                            {
                                sw.Write(content.ToString());
                            }
                        }

                        // These log lines are written whenever content was built and changed, even
                        // if no target file existed to write to.
                        OnLog(LogEventType.Info, "abc.lch(85843)", "");
                        OnLog(LogEventType.Info, string.Format("abc.lch(85769)", agiFileName, targetMefId), "");
                    }
                }
            }
        }
        #endregion
    }
}
