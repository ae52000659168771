/*
 * Imports palletizing results from CNC job files into the pallet nesting and parts-stack tables
 * for one NES identifier. OnRun walks the file list in order and calls ImportPallet for each file.
 * The first file that loads clears both tables. FillDatabase then matches each pallet nesting to a
 * pallet type and a nesting row, and FillDatabasePalletNesting adds or updates a parts-stack row,
 * with its item id and position XML, for each stack that has parts. After a file is filled,
 * PalletPosition.raw files beside it are copied to the palletizing CN folder, and a missing file
 * aborts the whole run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Pallet;
using NormeLin.Base.Pallet_Nesting;
using NormeLin.Base.Pallet_PartsStack;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Palletizing;

using Core = ValvoNia;
using Directory = System.IO.Directory;

namespace Jalvavel.Processes.Plm.Palletizing
{
    public class PalletizingJobImport : ApplicationProcess
    {
        #region Fields

        /// <summary>
        /// NES identifier written into new Pallet_Nesting rows and matched when an existing nesting
        /// row is reused.
        /// </summary>
        private readonly int _nesId;
        private readonly int _mefId;
        /// <summary>
        /// Files are imported in list order, and a null or empty list makes OnRun return without
        /// calling OnCompleted.
        /// </summary>
        private readonly List<string> _fileNameList;
        /// <summary>
        /// Source of the NestDet, NestItem and NestBar rows that FillDatabase turns into lookups
        /// for each loaded file.
        /// </summary>
        private readonly OptimizeCuttingViewTable _optimizeTable;

        private Pallet_Nesting_Table _palletNestingTable;
        private Pallet_PartsStack_Table _palletPartsStackTable;

        /// <summary>
        /// Stays true until the first file loads, so the tables are cleared once per run and later
        /// files add to what earlier files wrote; OnRun sets it back to true at the start.
        /// </summary>
        private bool _templatePallet = true;

        /// <summary>
        /// Set by ImportPallet when a file is missing; OnRun checks it after each file and returns
        /// without reporting completion.
        /// </summary>
        private bool _aborted;

        /// <summary>
        /// NestDet rows keyed by NED_ID, keeping the first row when an id repeats; rows with a null
        /// id are left out.
        /// </summary>
        private Dictionary<int, Nestdet_Row> _nestDetTable;
        /// <summary>
        /// NestItem rows keyed by the pair (NED_ID, BAR_ID), first row per pair, used to find the
        /// ITM_ID for a stack on a given bar.
        /// </summary>
        private Dictionary<Tuple<int, int>, NestItem_Row> _nestItemTable;
        private List<NestBar_Row> _nestBarTable;
        /// <summary>
        /// Case-insensitive cache from a bar GUID prefix to its NestBar row. A null result is
        /// stored too, so a bar that is not found is not searched again within the same file.
        /// </summary>
        private readonly Dictionary<string,NestBar_Row> _barGuidDict = new Dictionary<string, NestBar_Row>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Properties

        public override string Name
        {
            // Fixed process name, distinct from the display text that OnRun writes in its first
            // trace line.
            get { return "ImportPallets"; }
        }

        public override string Text
        {
            get { return "Import pallets"; }
        }

        #endregion

        #region Constructors

        public PalletizingJobImport(Pallet_Nesting_Table palletNestingTable, Pallet_PartsStack_Table palletPartsStackTable, int nesId, int mefId, List<string> fileNameList, OptimizeCuttingViewTable optimizetable)
        {
            TradStatus = false;
            _nesId = nesId;
            _mefId = mefId;            
            _palletNestingTable = palletNestingTable;
            _palletPartsStackTable = palletPartsStackTable;
            _fileNameList = fileNameList;            
            _optimizeTable = optimizetable;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Execute the process
        /// </summary>
        /// <param name="param">The parameter.</param>
        protected override void OnRun(RunParam<object, object> param)
        {
            var sw = Stopwatch.StartNew();
            // The file count is logged as 0 when the list is null, so this line runs before the
            // empty-list guard without failing.
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Import nesting => Nes {0}, Mef {1} Files {2}", _nesId, _mefId, _fileNameList != null ? _fileNameList.Count : 0), "", "");

            OnLog(LogEventType.Trace, string.Format("{0}...", Text));

            if (_fileNameList == null || _fileNameList.Count < 1)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Failed files list is empty", "", "");
                return;
            }

            // Reset per run so that a process object run a second time clears the tables again and
            // does not keep an earlier abort.
            _templatePallet = true;
            _aborted = false;
            int nbIndex = 0;
            foreach (var filename in _fileNameList)
            {
                // Cancellation is only seen between files here; a file already being imported
                // checks Cancel again inside its own loops.
                if (Cancel) break;
                nbIndex += 1;

                var swFile = Stopwatch.StartNew();
                OnLog(LogEventType.Trace, Traduction.TradWord("Import") + ": " + filename);
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Import - index {0}/{1}: {2}", nbIndex, _fileNameList.Count, filename), "", "");
                ImportPallet(filename);
                // Leaves OnRun before the completion messages and OnCompleted, because
                // ImportPallet has already raised OnAborted.
                if (_aborted) return;
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Import successfully - index {0}/{1}, Time {2}", nbIndex, _fileNameList.Count, swFile.ElapsedMilliseconds), "", "");
            }

            // Reached after every file is handled or after a cancel, and OnCompleted is raised in
            // both cases.
            if (!Cancel)
                OnLog(LogEventType.Trace, Traduction.TradWord("Files have been successfully import"));
            else
                OnLog(LogEventType.Trace, Traduction.TradWord("Cancel by user"));

            ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Import completed, Time {0}", sw.ElapsedMilliseconds), "", "");

            OnCompleted(Traduction.TradWord("ExpResult"));
        }
                
        /// <summary>
        ///     Import a Pallet file ind DB
        /// </summary>
        /// <param name="filePath">The file path.</param>
        private void ImportPallet(string filePath)
        {
            var sw = Stopwatch.StartNew();         
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, "Import==>" + filePath, "", "");

            // A missing file aborts the process, and the loop in OnRun stops there.
            if (!File.Exists(filePath))
            {
                OnLog(LogEventType.Error, "Import: " + filePath + " not found");
                _aborted = true;
                // OnAborted receives a FileNotFoundException created here, without a message,
                // instead of one that was thrown.
                OnAborted(new FileNotFoundException());
                return;
            }

            OnLog(LogEventType.Trace, Traduction.TradWord("Import"));

            OnLog(LogEventType.Trace, Traduction.TradWord("Import") + ": " + filePath);
            OnStarted(ValvoNia.Base.Traduction.TradWord("Import"));

            // Checks the path again after the guard above, so this branch runs whenever the file
            // still exists.
            if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                OnStarted(Traduction.TradWord("Import") + "...");
                OnLog(LogEventType.Trace, Traduction.TradWord("Import") + "...");
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, "Load pallet file", "", "");

                JobResult jobResult;

                // The loaded result is only used if Load returned true and the user has not
                // cancelled; otherwise the else branch logs a warning.
                if (TryLoadPalletFromCnc(filePath, out jobResult) && !Cancel)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Pallet nestings {0}", jobResult?.JobPalletNestings?.Count ?? 0), "", "");

                    OnStarted(Traduction.TradWord("DelExistingPallets"));
                    OnLog(LogEventType.Trace, Traduction.TradWord("DelExistingPallets"));

                    // Only the first file that loads clears the tables; files after it merge into
                    // the rows already there.
                    if (_templatePallet)
                    {
                        _templatePallet = false;
                        DeleteNesting(_nesId);
                    }

                    OnLog(LogEventType.Trace, Traduction.TradWord("Import") + "...");
                    // Runs inside OnRun, not inside the try below, so a DataException from an
                    // unknown part id is not caught in this method.
                    FillDatabase(jobResult, _nesId);

                    if (!Cancel)
                    {
                        // Failures while creating the folder or copying files are logged and not
                        // thrown again, so the import goes on with the next file.
                        try
                        {
                            if (!Directory.Exists(global::Jalvavel.Solrozo.Base.Helpers.Palletizing.GetMetPalettisingCNPath()))
                                Directory.CreateDirectory(global::Jalvavel.Solrozo.Base.Helpers.Palletizing.GetMetPalettisingCNPath());

                            // The copy only happens when the first stack of the first nesting has
                            // a bar GUID; that GUID serves only as this check.
                            string barGuid = jobResult?.JobPalletNestings?[0].JobNestedStacks?[0].BarGuid;
                            if (!String.IsNullOrEmpty(barGuid))
                            {
                                FileInfo palletFile = new FileInfo(filePath);
                                // Searches only the pallet file's own folder, not its subfolders,
                                // for that exact file name.
                                string[] rawFiles = Directory.GetFiles(palletFile.DirectoryName, "PalletPosition.raw");
                                for (int i = 0; i < rawFiles.Length; i++)
                                {
                                    string source = rawFiles[i];
                                    if (Cancel) break;

                                    FileInfo fileInfo = new FileInfo(source);
                                    string dest = Path.Combine(global::Jalvavel.Solrozo.Base.Helpers.Palletizing.GetMetPalettisingCNPath(), fileInfo.Name);
                                    // Overwrites any copy with the same name, so each imported
                                    // file's PalletPosition.raw replaces the one copied for the
                                    // file before it.
                                    File.Copy(source, dest, true);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            OnLog(ex, "Cannot copy Macro file ");
                        }
                    }
                }
                else
                    ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Pallet file " + filePath + " not found", "", "");
            }

            ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("ImportPallet {0}, Time {1}", filePath, sw.ElapsedMilliseconds), "", "");
        }

        /// <summary>
        ///     Called when [cancel].
        /// </summary>
        protected override void OnCancel()
        {
            // Adds nothing to the base behavior; the loops see a cancel through the Cancel
            // property.
            base.OnCancel();
        }

        /// <summary>
        ///     Try to load xml file
        /// </summary>
        /// <param name="path">The file path</param>
        /// <param name="document">xml document</param>
        /// <returns>the load succeed</returns>
        private bool TryLoadPalletFromCnc(string path, out JobResult document)
        {
            // The out value is always a new JobResult, even when Load fails, so callers get a
            // non-null object either way.
            document = new JobResult(path);

            return document.Load();
        }

        /// <summary>
        /// Pour un nouvel import on efface les données de palletisation
        /// </summary>
        private void DeleteNesting(int nesId)
        {
            // Deletes from both tables without filtering by the given id; the parts stacks are
            // deleted before the nestings that own them.
            _palletPartsStackTable.Delete(false);
            _palletNestingTable.Delete(false);
        }

        /// <summary>
        ///     Fills the database.
        /// </summary>
        /// <param name="jobResult">job</param>
        /// <param name="nesId">NES identifier</param>
        private void FillDatabase(JobResult jobResult, int nesId)
        {
            // A job with no pallet nestings returns before the lookups and progress counters are
            // set up.
            if (jobResult == null || jobResult.JobPalletNestings == null || jobResult.JobPalletNestings.Count < 1)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Aucun pallet à importer", "", "");
                return;
            }

            var sw = Stopwatch.StartNew();

            var palletTable = Pallet_Factory.GetAll();

            // Progress counts pallet nestings. NbProcessed only grows for nestings whose pallet
            // type is found, so skipped ones leave it below NbTotal.
            NbTotal = jobResult.JobPalletNestings.Count;
            NbProcessed = 0;

            ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("NbTotal {0}", NbTotal), "", "");

            OnProgressChanged(-1, "", null);

            // Rebuilt on each call, so every file uses the optimize-cutting view as it is when
            // that file is filled.
            _nestDetTable = _optimizeTable.NestDetTable
                                          .Where(nstDet => !nstDet.NED_ID.IsNullOrDbNull())
                                          .GroupBy(nstDet => nstDet.NED_ID.ToInt32(0))
                                          .ToDictionary(grp => grp.Key, grp => grp.First());

            _nestItemTable = _optimizeTable.NestItemTable
                                           .Where(nstItm => !nstItm.NED_ID.IsNullOrDbNull() && !nstItm.BAR_ID.IsNullOrDbNull())
                                           .GroupBy(nstItm => Tuple.Create(nstItm.NED_ID.ToInt32(0),nstItm.BAR_ID.ToInt32(0)))
                                           .ToDictionary(grp => grp.Key, grp => grp.First());

            int nbIndex = 0;
            _nestBarTable = _optimizeTable.NestBarTable.ToList();
            // The bar cache is cleared here, before the loop over nestings, so cached bars are
            // only reused within the same file.
            _barGuidDict.Clear();

            foreach (JobPalletNesting jobPalletNesting in jobResult.JobPalletNestings)
            {
                if (Cancel)
                    break;
                nbIndex += 1;

                // Writes a progress line at the first nesting and then at every 25th one; for 60
                // nestings that is indexes 1, 25 and 50.
                if (nbIndex == 1 || nbIndex%25 == 0)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Info,
                        string.Format("index: {0}/{1}, Processed {2}", nbIndex, NbTotal, NbProcessed), "", "");
                }

                // PalletId is matched to PAL_ID_EXT as text, ignoring case.
                var pallet = palletTable.FirstOrDefault(pal => pal.PAL_ID_EXT.ToString().Equals(jobPalletNesting.PalletId, StringComparison.OrdinalIgnoreCase));
                // A nesting without a known pallet type is logged and skipped; no nesting row is
                // made and its stacks are not imported.
                if (pallet == null)
                {
                    string trad = Traduction.TradWord("PrmPalImportError") + " " +
                                  Traduction.TradWord("NotFindPaletType");
                    OnLog(LogEventType.Error, trad, "PalletId is " + jobPalletNesting.PalletId);
                    OnStarted(trad);
                    continue;
                }

                // A nesting row is reused when NES_ID, the upper-cased nesting Id and the group id
                // all match, so importing the same nesting twice updates one row.
                Pallet_Nesting_Row pal_Pal =
                    _palletNestingTable.FirstOrDefault(pal =>
                        pal.NES_ID.ToInt32(0) == nesId &&
                        pal.PAN_IDT_EXT.ToString() == jobPalletNesting.Id.ToUpper() &&
                        pal.PAN_GRP.ToString() == jobPalletNesting.GroupId);

                if (pal_Pal == null)
                {
                    // The Id is stored upper-cased so that it matches the upper-cased value
                    // compared in the lookup above.
                    pal_Pal = new Pallet_Nesting_Row(_palletNestingTable.GetTable())
                    {
                        PAL_ID = pallet.PAL_ID,
                        PAN_IDT_EXT = jobPalletNesting.Id.ToUpper(),
                        PAN_GRP = jobPalletNesting.GroupId,
                        NES_ID = nesId
                    };

                    _palletNestingTable.NewRow(pal_Pal);
                }

                // Called for reused and new rows alike, so stacks from a repeated nesting are
                // merged into its existing row.
                FillDatabasePalletNesting(jobPalletNesting, pal_Pal, nesId);
                int previousNbProcessed = NbProcessed;
                NbProcessed = previousNbProcessed + 1;

                OnProgressChanged(-1, "", null);
            }

            ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("FillDatabase processed {0}, Time {1}", NbProcessed, sw.ElapsedMilliseconds), "", "");
        }

        /// <summary>
        /// Renseigne la liste des piles de piéces et leurs positions pour le pallet
        /// </summary>
        /// <param name="jobPalletNesting">pallet nesting job</param>
        /// <param name="Pallet_NestingRow">pallet nesting row datat table</param>
        /// <param name="nesId">NES identifier</param>
        private void FillDatabasePalletNesting(JobPalletNesting jobPalletNesting, Pallet_Nesting_Row Pallet_NestingRow, int nesId)
        {
            List<JobNestedStack> nestedStacks = jobPalletNesting.JobNestedStacks;
            // A nesting without stacks keeps its nesting row but adds no parts-stack rows.
            if (nestedStacks == null || nestedStacks.Count <= 0)
            {
                return;
            }

            // Counts only stacks that have parts, because the continue below skips the increment;
            // with stacks [empty, 3 parts, 2 parts] the two rows get PAP_ORD 0 and 1.
            int stackOrder = 0;
            foreach (JobNestedStack nestedStack in nestedStacks)
            {
                if (Cancel)
                    return;

                List<JobNestedPart> nestedParts = nestedStack.JobNestedParts;
                if (nestedParts == null || nestedParts.Count <= 0)
                {
                    continue;
                }

                string partId = nestedStack.PartPlmId;
                int nestDetId;
                Nestdet_Row nestDetRow;
                // PartPlmId must be an integer NED_ID present in the NestDet lookup; otherwise the
                // DataException ends the import of this file and is not caught by ImportPallet.
                if (!int.TryParse(partId, out nestDetId) || _nestDetTable == null || !_nestDetTable.TryGetValue(nestDetId, out nestDetRow))
                    throw new DataException(Traduction.TradWord("NestDetNotFound"));

                // An existing stack row is found by comparing PAP_GUID with the part id text,
                // ignoring case.
                Pallet_PartsStack_Row pal_PALPartsRow = _palletPartsStackTable
                    .FirstOrDefault(dorrevik => dorrevik.PAP_GUID.ToString().Equals(partId, StringComparison.OrdinalIgnoreCase));
                bool isNewRow = pal_PALPartsRow == null;

                if (isNewRow)
                {
                    // A new row takes its GUID from the NestDet row and its quantity from the
                    // number of parts in the stack.
                    pal_PALPartsRow = new Pallet_PartsStack_Row(_palletPartsStackTable.GetTable())
                    {
                        PAN_ID = Pallet_NestingRow.PAN_ID,
                        PAP_ORD = stackOrder,
                        PAP_GUID = nestDetRow.NED_GUID.ToString(),
                        PAP_QTY = nestedParts.Count
                    };
                }

                // Parts are grouped by bar GUID so the bar lookup and ITM_ID lookup happen once
                // per bar.
                foreach (var jobNestedPartGrp in nestedParts.GroupBy(job => job.BarGuid))
                {
                    NestBar_Row nstBar;
                    if (!_barGuidDict.TryGetValue(jobNestedPartGrp.Key, out nstBar))
                    {
                        // Bars are matched by prefix, so the job's GUID may be a shortened form of
                        // BAR_GUID; the first row that matches is taken.
                        nstBar = _nestBarTable?.FirstOrDefault(nestBarRow =>
                                                               nestBarRow.BAR_GUID.ToString().StartsWith(jobNestedPartGrp.Key, StringComparison.OrdinalIgnoreCase));

                        _barGuidDict[jobNestedPartGrp.Key] = nstBar;
                    }

                    if (nstBar == null)
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "bar not find " + jobNestedPartGrp.Key + ", partId " + partId + " ", "", "");
                        // Stops handling the remaining bars of this stack, but a new row is still
                        // added below, without an ITM_ID from this pass.
                        break;
                    }

                    Tuple<int, int> nestItemKey = Tuple.Create(nestDetRow.NED_ID.ToInt32(0), nstBar.BAR_ID.ToInt32(0));
                    NestItem_Row nestItemRow;
                    // The item must exist for this NestDet on this bar; otherwise the remaining
                    // bars of the stack are skipped as above.
                    if (_nestItemTable == null || !_nestItemTable.TryGetValue(nestItemKey, out nestItemRow))
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Warning, string.Format("Pallet part not imported {0}-{1}. Reason: NED_ID and BAR_ID doesn't match", nestDetRow.NED_ID, nstBar.BAR_ID), "", "");
                        break;
                    }

                    // Existing rows keep their ITM_ID; only new rows get one, and with several
                    // bars the last bar handled sets it.
                    if (isNewRow)
                        pal_PALPartsRow.ITM_ID = nestItemRow.ITM_ID;

                    // The XML is built from every part in the stack, not only this bar's group, so
                    // each pass writes the same value.
                    pal_PALPartsRow.PAP_POSITION = GeneratePositionXml(jobNestedPartGrp.Key, nestedParts);
                }

                if (isNewRow)
                    _palletPartsStackTable.NewRow(pal_PALPartsRow);

                stackOrder++;
            }
        }

        /// <summary>
        /// Génère le xml des positions de la partie
        /// </summary>
        /// <param name="barGuid">bar guid of the parts</param>
        /// <param name="positions">position of the part</param>
        /// <returns>XML de la position</returns>
        private String GeneratePositionXml(string barGuid, List<JobNestedPart> positions)
        {
            // Stays null for a null or empty list, leaving PAP_POSITION null in that case.
            string result = null;
            if (positions != null && positions.Count > 0)
            {
                // Writes one Pos element per part, in list order, under a Positions root; parts
                // with keys 1 and 2 give Positions containing Pos 1 and Pos 2, indented by
                // XElement.ToString.
                result= new XElement("Positions", positions.Select(pos => new XElement("Pos", pos.PartKeyPosition))).ToString();
            }
            return result;
        }
        #endregion
    }
}
