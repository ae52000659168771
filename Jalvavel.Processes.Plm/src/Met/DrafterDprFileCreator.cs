/*
 * Generates drawing (.dpr) files for a set of nesting detail rows. OnRun first has a
 * DrafterIniFileCreator write one .ini per row. It then drops rows whose part has no drilling-type
 * tooling and groups the remaining .ini files by WsId. Each group is converted either through a
 * workstation batch script or through the drafter proxy, and drill tools inside the produced files
 * are then swapped. Finally each row's error and status flags and its evacuation rotation rows are
 * updated. Every produced path is recorded in _filesGenerated, which Commit renames from temporary
 * to definitive and which Clean, Keep and CleanAll use to delete files, so callers set
 * NestdetUids, Mode and Overwrite before running and use those methods afterwards.
 */
using Data = NormeLin;
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Xsl;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PlateNesting;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Processes.Plm.Met
{
    /// <summary>
    /// Runs as an ApplicationProcess: OnRun is the entry point, and progress, cancellation and
    /// completion go through the base members NbProcessed, NbTotal, Cancel, OnProgressChanged,
    /// OnCancelled and OnCompleted.
    /// </summary>
    public class DrafterDprFileCreator : ApplicationProcess
    {
        #region Champs privé
        /// <summary>
        /// Built once by InitializeRun from NestdetTable.WsParamTable and reused by later runs
        /// until ClearWsParam sets it to null; it is also handed to the ini creator and supplies
        /// tool lookups, the generation method and the evacuation setting.
        /// </summary>
        private NormeLin.Plm.WSPARAM.WsParamGetter _wsParamGetter = null;
        /// <summary>
        /// Each entry is (row id from GetId, full .dpr path, mode). Item1 never carries the "_TMP"
        /// suffix while Item2 does in Temporary mode. The list is created only once, so entries
        /// from several runs accumulate until Commit, Clean, Keep or CleanAll change them.
        /// </summary>
        private List<Tuple<string, string, FileCreationMode>> _filesGenerated = null;
        /// <summary>
        /// Created fresh in each OnRun and released by UnregisterEvents; its IgnoredGuid,
        /// ManageSameGuidsAllowed and DprFileUpdater are read after its Run, so it must stay alive
        /// until the conversion loop ends.
        /// </summary>
        private DrafterIniFileCreator _drafterIniFileCreator = null;
        /// <summary>
        /// Lazily resolved on first read: the table attached to NestdetTable is preferred,
        /// otherwise it is loaded for the current company. The result is cached in _wsTable, so
        /// later changes to NestdetTable are not seen by this property.
        /// </summary>
        private NormeLin.Plm.Ws.Ws_Table WsTable
        {
            get
            {
                if (_wsTable == null)
                {
                    if (this.NestdetTable != null && this.NestdetTable.WsTable != null)
                    {
                        _wsTable = this.NestdetTable.WsTable;
                    }
                    else
                    {
                        _wsTable = NormeLin.Plm.Ws.Ws_Factory.GetByCpyId(CurrentCompany.ID, false, false, false, false);
                    }
                }
                return _wsTable;
            }
        }
        private NormeLin.Plm.Ws.Ws_Table _wsTable = null;
        /// <summary>
        /// Null means every row of NestdetTable is processed; OnRun resets it to null in its
        /// finally block, so the uids must be set again before each run.
        /// </summary>
        private string[] _nestdetUids = null;
        /// <summary>
        /// Null when the current run recorded no exception; InitializeRun resets it, so
        /// RunExceptions only reflects the latest run.
        /// </summary>
        private List<Exception> _runExceptions = null;
        private NormeLin.Plm.Fabjob.Fabjob_Row _fabjobRow = null;
        /// <summary>
        /// Passed unchanged to the ini creator as NestedItemIdList.
        /// </summary>
        private List<int> _nestItemIdList = null;
        /// <summary>
        /// Maps a row id to the .dpr path of rows considered ready, including rows whose existing
        /// file was kept without regeneration; a new dictionary is made at the start of every run.
        /// </summary>
        private Dictionary<string, string> _partListGenerated = null;
        /// <summary>
        /// Only consulted in InitializeRun: for a fabjob of PNI origin, false here forces
        /// ManageSameGuidsAllowed to false.
        /// </summary>
        private bool _newNest;
        #endregion
        #region Public properties
        public override string Name { get { return "DRAFTER_DPR_FILE_CREATOR"; } }
        public override string Text { get { return "DRAFTER_DPR_FILE_CREATOR_TEXT"; } }
        public int NestingId { get; private set; }
        /// <summary>
        /// Write-only; the value is also forwarded to the ini creator, and null selects all rows.
        /// </summary>
        public string[] NestdetUids { set { _nestdetUids = value; } }
        public NormeLin.Plm.Nestdet.Nestdet_Table NestdetTable { get; private set; }
        public NormeLin.Plm.Nestwspart.Nestwspart_Table NestwspartTable { get; private set; }
        public string DprPath { get;  private set; }
        public string IniPath { get; private set; }
        /// <summary>
        /// In Temporary mode "_TMP" is appended to the file name, so temporary and definitive files
        /// for one row can coexist until Commit.
        /// </summary>
        public FileCreationMode Mode { get; set; }
        /// <summary>
        /// When false, a row is skipped if its .dpr already exists and its NED_STA is 0.
        /// </summary>
        public bool Overwrite { get; set; }
        public List<Exception> RunExceptions { get { return _runExceptions; } }
        public int MefId { get; private set; }
        /// <summary>
        /// Forwarded to the ini creator before its run; the value the creator holds afterwards
        /// decides whether rows are deduplicated.
        /// </summary>
        public bool? ManageSameGuidsAllowed { get; set; }
        #endregion
        #region Constructeur
        /// <summary>
        /// Only stores its arguments and loads nothing; a null nestdetTable is later loaded by
        /// nestingId in InitializeRun. Cancellation through CanCancel is turned off here.
        /// </summary>
        public DrafterDprFileCreator(int mefId, int nestingId, string iniPath, string dprPath, NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable = null, Data.Plm.Nestwspart.Nestwspart_Table nestwspartTable = null, NormeLin.Plm.Fabjob.Fabjob_Row fabjobRow = null, List<int> nestItemIdList = null, bool newNest = false)
        {
            this.CanCancel = false;
            this.NestwspartTable = nestwspartTable;
            this._nestItemIdList = nestItemIdList;
            this._fabjobRow = fabjobRow;
            this._newNest = newNest;
            this.DprPath = dprPath;
            this.NestdetTable = nestdetTable;
            this.NestingId = nestingId;
            this.TradStatus = false;

            this.IniPath = iniPath;
            this.MefId = mefId;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Creates the list on first use so RunExceptions stays null for a run without errors.
        /// </summary>
        private void AddException(Exception e)
        {
            if (_runExceptions == null)
            {
                _runExceptions = new List<Exception>();
            }
            _runExceptions.Add(e);
        }
        /// <summary>
        /// The order matters: NestdetTable must be loaded before the parameter getter is built from
        /// its WsParamTable. If the load yields null, a getter without a table is used instead, and
        /// OnRun then throws because NestdetTable is still null.
        /// </summary>
        private void InitializeRun()
        {
            this.NbProcessed = 0;
            if (this.NestdetTable == null)
            {
                // Récupération via la base de données
                this.NestdetTable = Nestdet_Factory.GetByNesId(this.NestingId, true, true);
            }
            if (_wsParamGetter == null)
            {
                if (this.NestdetTable != null)
                {
                    _wsParamGetter = new NormeLin.Plm.WSPARAM.WsParamGetter(this.NestdetTable.WsParamTable);
                }
                else
                {
                    _wsParamGetter = new NormeLin.Plm.WSPARAM.WsParamGetter();
                }
            }
            if (this._filesGenerated == null)
            {
                this._filesGenerated = new List<Tuple<string, string, FileCreationMode>>();
            }
            this._runExceptions = null;
            // ManageSameGuidsAllowed is only forced to false for a PNI-origin fabjob on an
            // existing nest; in every other case the caller's value, including null, is kept.
            if (_fabjobRow != null)
            {
                if (this._fabjobRow.IsPniOrigin())
                {
                    if (!this._newNest)
                    {
                        this.ManageSameGuidsAllowed = false;
                    }
                }
            }
            // A table with no attached ws table receives the company's NestingType.Tou table;
            // because WsTable is first read later in OnRun, the property then caches this table
            // unless it was read before.
            if (this.NestdetTable != null && this.NestdetTable.WsTable == null)
            {
                this.NestdetTable.WsTable = Data.Plm.Ws.Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, NestingType.Tou);
            }
        }
        /// <summary>
        /// Only records the exception; the run continues with whatever ini files were produced.
        /// </summary>
        private void DrafterApplicationProxy_Aborted(object sender, AbortedEventArgs e)
        {
            AddException(e.Exception);
        }
        /// <summary>
        /// A pending Cancel is forwarded to the ini creator here, since its progress reports are
        /// the point at which this process sees the request while that creator is running. Each
        /// report advances NbProcessed by one.
        /// </summary>
        private void DrafterApplicationProxy_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (Cancel && this._drafterIniFileCreator != null)
            {
                this._drafterIniFileCreator.CancelProcess();
            }
            int nbProcessed = NbProcessed;

            NbProcessed = nbProcessed + 1;

            OnProgressChanged(-1, e.StatusText);
        }
        /// <summary>
        /// Suppression des fichiers
        /// </summary>
        public void CleanListFilesFromGuid(List<string> listGuid)
        {
            foreach (string selection in listGuid)
            {
                this.CleanFilesGuid(Path.Combine(this.DprPath, selection + ".dpr"));
            }
        }
        /// <summary>
        /// Derives the files to delete from a .dpr path. For "D\abc_TMP.dpr" these are
        /// IniPath\abc_TMP.ini, D\abc_TMP.dpr and D\abc_TMP.dpr.ini, plus abc_TMP.dpr and
        /// abc_TMP.dpr.ini in the MET ORI folder when it exists. Each file is handled on its own: a
        /// failure is logged and the loop goes on, and a Debug log is written only when
        /// TryDeleteFile returns true.
        /// </summary>
        private void CleanFilesGuid(string path)
        {
            string iniFile, metIniFile;
            List<string> files = new List<string>();
            iniFile = Path.Combine(IniPath, Path.ChangeExtension(Path.GetFileName(path), ".ini"));
            metIniFile = path + ".ini";

            files.AddRange(new[] { iniFile, path, metIniFile });

            if (System.IO.Directory.Exists(SolrozoPathHelper.GetMetOriPath()))
            {
                string iniPath = Path.Combine(SolrozoPathHelper.GetMetOriPath(), Path.GetFileName(path));
                string metIniPath = iniPath + ".ini";

                files.AddRange(new[] { iniPath, metIniPath });
            }

            foreach (string file in files)
            {
                try
                {
                    if (SolrozoHelper.TryDeleteFile(file))
                    {
                        OnLog(LogEventType.Debug, "NestingFile Purged " + file);
                    }
                }
                catch (Exception ex)
                {
                    OnLog(ex);
                }
            }
        }
        /// <summary>
        /// Builds a text such as "&lt;DRAFTER&gt; &lt;PROCESSED&gt; 3 / 10" from the translated
        /// words and the two counters.
        /// </summary>
        private string GetProgressStatus()
        {
            return string.Format("{0} {1} {2} / {3}", Traduction.TradWord("DRAFTER"), Traduction.TradWord("PROCESSED"), NbProcessed, NbTotal);
        }
        /// <summary>
        /// True when DprPath\&lt;ID&gt;.dpr does not exist. The ID passed in carries "_TMP" in
        /// Temporary mode, so temporary and definitive files are checked separately.
        /// </summary>
        private bool IsNewNestingGuid(string ID)
        {
            var dprFile = Path.Combine(DprPath, ID + ".dpr");
            return !File.Exists(dprFile);
        }
        /// <summary>
        /// Detaches both handlers, then disposes and clears the creator; a second call finds the
        /// field null and does nothing, which lets both OnRun and Dispose call it.
        /// </summary>
        private void UnregisterEvents()
        {
            if (_drafterIniFileCreator != null)
            {
                _drafterIniFileCreator.ProgressChanged -= DrafterApplicationProxy_ProgressChanged;
                _drafterIniFileCreator.Aborted -= DrafterApplicationProxy_Aborted;
                _drafterIniFileCreator.Dispose();
                _drafterIniFileCreator = null;
            }
        }
        /// <summary>
        /// Raised once per converted .ini by the drafter proxy; each call advances NbProcessed by
        /// one and reports the progress text.
        /// </summary>
        private void DrafterApplicationProxy_IniFileConverted(string dprGuid)
        {
            int nbProcessed = this.NbProcessed;
            this.NbProcessed = nbProcessed + 1;
            this.OnProgressChanged(-1, this.GetProgressStatus());

        }
        /// <summary>
        /// Permet de pouvoir remplacer les outillages utilisés dans la génération du .DPR 
        /// </summary>
        private void TryReplaceDprTool(Nestdet_Row[] nddList, IGrouping<int, IniFileInfo> list)
        {
            foreach (var item in list)
            {
                var nestDetRow = nddList.First(ndr => ndr.GetId() == item.Uid);
                var cam3D = nestDetRow.GetManager().GetCam3D(NormeLin.Cam3DUpdateLevel.Surfaces);

                if (cam3D.Toolings.Parts.Holes != null)
                {
                    if (cam3D.Toolings.Parts.Holes.Count > 0)
                    {
                        var mef = _filesGenerated.Find(t => t.Item1 == item.Uid && t.Item3 == this.Mode);
                        GenericToolList gtpftList = SolrozoHelper.GetDprToolList(mef.Item2);
                        List<GenericTool> gtList = null;

                        if (gtpftList != null)
                        {
                            gtList = gtpftList.GetDrillings();
                        }

                        if (gtList != null)
                        {
                            List<Tuple<GenericTool, GenericTool>> toolsToReplace = new List<Tuple<GenericTool, GenericTool>>();

                            this.ReplaceDrillTools(item, cam3D.Toolings.Parts.Holes, gtList, toolsToReplace);

                            if (toolsToReplace.Count > 0)
                            {
                                SolrozoHelper.ReplaceDprTool(mef.Item2, toolsToReplace.Select(t => t.Item1).ToList(), toolsToReplace.Select(t => t.Item2).ToList());
                            }
                        }
                    }
                }

                ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestDetRow).DisposeManager();
            }
        }

        /// <summary>
        /// Works per hole diameter and only collects (original, replacement) pairs, leaving
        /// drillings unchanged; diameters are compared with exact equality. The H rule and the
        /// standard rule exclude each other, and the coded-tool rule runs for every group, so one
        /// diameter can yield at most two pairs.
        /// </summary>
        private void ReplaceDrillTools(IniFileInfo item, IEnumerable<PartHole> holes, List<GenericTool> drillings, List<Tuple<GenericTool, GenericTool>> toolsToReplace)
        {
            // On regroupe le travail par diamètre pour ne pas se retrouver avec deux outils de mêmes caractéristiques
            foreach (var hGroup in holes.GroupBy(h => h.Diameter))
            {
                double diameter = hGroup.Key;
                GenericTool gtOriginal = null;
                GenericTool gtReplace = null;

                // A single HDrill hole puts the whole group on this path. A group with any HDrill
                // hole therefore never reaches the standard branch, because All requires every
                // hole to be plain Drilling. Example: holes of 8 with one HDrill and one Drilling,
                // no H tool of 8 in the file, and a standard tool of 8 present lead to a pair
                // swapping that standard tool for the H tool from the workstation parameters.
                if (hGroup.Any(h => h.Process == ValvoNia.Cad.Cam3D.PartHoleProcess.HDrill))
                {
                    // Perçages H : remplacement uniquement si le .DPR ne contient pas déjà un outil H
                    gtReplace = drillings.FirstOrDefault(gt => gt.Diameter == diameter && gt.IsHMilling());
                    if (gtReplace == null)
                    {
                        gtReplace = _wsParamGetter.GetTool(item.WsId, item.WsName, ToolType.Drilling, diameter, ToolProperty.HMilling);
                        if (gtReplace != null)
                        {
                            gtOriginal = drillings.FirstOrDefault(gt => gt.Diameter == diameter && !gt.IsHMilling());
                            if (gtOriginal != null)
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("On remplace {0} par l'outillage : {1}", gtOriginal.Description, gtReplace.Description));
                                toolsToReplace.Add(Tuple.Create(gtOriginal, gtReplace));
                            }
                        }
                    }
                }
                else if (hGroup.All(h => h.Process == ValvoNia.Cad.Cam3D.PartHoleProcess.Drilling))
                {
                    // Perçages standards : l'outil H du .DPR est remplacé par un foret standard
                    gtOriginal = drillings.FirstOrDefault(gt => gt.Diameter == diameter && gt.IsHMilling());
                    if (gtOriginal != null)
                    {
                        gtReplace = _wsParamGetter.GetTool(item.WsId, item.WsName, ToolType.Drilling, diameter, ToolProperty.None);
                        if (gtReplace != null)
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("On remplace {0} par l'outillage : {1}", gtOriginal.Description, gtReplace.Description));
                            toolsToReplace.Add(Tuple.Create(gtOriginal, gtReplace));
                        }
                    }
                }

                // Perçage avec un code outil imposé
                PartHole codedHole = hGroup.FirstOrDefault(h => h.Process == ValvoNia.Cad.Cam3D.PartHoleProcess.Drilling && !string.IsNullOrWhiteSpace(h.ToolCode) && !h.ToolCode.StartsWith("#TBD"));
                // Only the first qualifying hole's ToolCode is used for the group, and the tool it
                // replaces is one of that diameter with an empty DrillType.
                if (codedHole != null)
                {
                    gtOriginal = drillings.FirstOrDefault(gt => gt.Diameter == diameter && string.IsNullOrWhiteSpace(gt.DrillType));
                    if (gtOriginal != null)
                    {
                        gtReplace = _wsParamGetter.GetTool(item.WsId, item.WsName, ToolType.Drilling, diameter, null, codedHole.ToolCode);
                        if (gtReplace != null)
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("On remplace {0} par l'outillage : {1}", gtOriginal.Description, gtReplace.Description));
                            toolsToReplace.Add(Tuple.Create(gtOriginal, gtReplace));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the dictionary of the latest run whatever array is passed; it is null before the
        /// first run.
        /// </summary>
        internal Dictionary<string, string> GetPartListGenerated(string[] nestdetUids)
        {
            return _partListGenerated;
        }
        /// <summary>
        /// Deletes the files of every recorded entry in any mode and empties the list; nothing
        /// happens when no run has created the list.
        /// </summary>
        public void CleanAll()
        {
            if (this._filesGenerated != null)
            {
                foreach (var mefFile in this._filesGenerated)
                {
                    this.CleanFilesGuid(mefFile.Item2);
                }

                this._filesGenerated.Clear();
            }
        }
        /// <summary>
        /// Entries are matched by row id and, when mode is given, by mode; null matches every mode.
        /// The matches are copied with ToList first so removing them does not disturb the
        /// enumeration.
        /// </summary>
        public void Clean(string[] nestdetUids, FileCreationMode? mode = null)
        {
            if (this._filesGenerated == null)
            {
                return;
            }
            var filesToClean = this._filesGenerated.Where(t => nestdetUids.Contains(t.Item1) && (mode == null || t.Item3 == mode)).ToList();
            foreach (var mefFile in filesToClean)
            {
                this.CleanFilesGuid(mefFile.Item2);
            }
            foreach (var fileToClean in filesToClean)
            {
                this._filesGenerated.Remove(fileToClean);
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Forces the next InitializeRun to rebuild the getter from the then-current NestdetTable.
        /// </summary>
        public void ClearWsParam()
        {
            _wsParamGetter = null;
        }
        /// <summary>
        /// Matches on the row id without suffix and prefers a Temporary entry over a Definitive
        /// one. It returns null when neither exists or when no run has created the list.
        /// </summary>
        public string GetDprFilePath(NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow)
        {
            if (this._filesGenerated != null)
            {
                var tempFile = this._filesGenerated.Find(t => t.Item1 == nestdetRow.GetId() && t.Item3 == FileCreationMode.Temporary);
                if (tempFile == null)
                {
                    tempFile = this._filesGenerated.Find(t => t.Item1 == nestdetRow.GetId() && t.Item3 == FileCreationMode.Definitive);
                }
                if (tempFile != null)
                    return tempFile.Item2;
                else
                    return null;
            }
            else
                return null;
        }
        /// <summary>
        /// Takes the recorded .dpr file name, swaps its extension and places it under the met ini
        /// path for MefId, so "D\abc.dpr" gives &lt;met ini path&gt;\abc.ini. When no .dpr is
        /// recorded, the null name makes Path.Combine throw ArgumentNullException.
        /// </summary>
        public string GetIniFilePath(NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow)
        {
            string path = Path.ChangeExtension(this.GetDprFilePath(nestdetRow), ".ini");
            string fileName = Path.GetFileName(path);
            return Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetIniPath(MefId), fileName);
        }
        /// <summary>
        /// Appends to the full name, so "D\abc.dpr" gives "D\abc.dpr.emf"; with no recorded file
        /// the result is just ".emf".
        /// </summary>
        public string GetEmfFilePath(NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow)
        {
            return this.GetDprFilePath(nestdetRow) + ".emf";
        }
        /// <summary>
        /// Renames every Temporary entry's files to definitive names and then records the entry as
        /// Definitive with the new path. The entries are snapshotted with ToList because the list
        /// is changed inside the loop. An exception is logged per entry, and the other entries
        /// still go through; an entry that fails before the Remove stays Temporary.
        /// </summary>
        public void Commit()
        {
            if (this._filesGenerated != null)
            {
                foreach (var tuple in this._filesGenerated.Where(t => t.Item3 == FileCreationMode.Temporary).ToList())
                {
                    try
                    {
                        List<string[]> paths = new List<string[]>();
                        string srcDprPath = null;
                        string destDprPath = null;
                        string srcIniPath = null;
                        string destIniPath = null;
                        string srcMetIniPath = null;
                        string destMetIniPath = null;


                        // Renommage de la mise en plan temporaire en mise en plan définitive
                        srcDprPath = tuple.Item2;
                        // The drawing is renamed after its uid, without the "_TMP" suffix, and
                        // ".dpr" is kept. This gives the final drawing path that replaces the
                        // temporary one, for example "x\abc_TMP.dpr" becomes "x\abc.dpr".
                        destDprPath = Path.Combine(Path.GetDirectoryName(srcDprPath), tuple.Item1);
                        destDprPath = Path.ChangeExtension(destDprPath, ".dpr");
                        paths.Add(new[] { srcDprPath, destDprPath });

                        // Renommage du .ini associé à la mise en plan
                        srcIniPath = srcDprPath + ".ini";
                        destIniPath = destDprPath + ".ini";
                        paths.Add(new[] { srcIniPath, destIniPath });

                        // Renommage du .ini du dossier IniPath
                        srcMetIniPath = Path.Combine(IniPath, Path.ChangeExtension(Path.GetFileName(srcDprPath), ".ini"));
                        destMetIniPath = Path.Combine(IniPath, tuple.Item1 + ".ini");
                        paths.Add(new[] { srcMetIniPath, destMetIniPath });

                        // Renommage également des fichiers du répertoire MET ORI
                        if (System.IO.Directory.Exists(SolrozoPathHelper.GetMetOriPath()))
                        {
                            // The MET ORI copies keep the same file names as their counterparts,
                            // including the ".dpr.ini" one taken from srcIniPath.
                            var esOriDprPath = Path.Combine(SolrozoPathHelper.GetMetOriPath(), Path.GetFileName(srcDprPath));
                            var esOriDestDprPath = Path.Combine(SolrozoPathHelper.GetMetOriPath(), Path.GetFileName(destDprPath));
                            paths.Add(new[] { esOriDprPath, esOriDestDprPath });

                            var esOriIniPath = Path.Combine(SolrozoPathHelper.GetMetOriPath(), Path.GetFileName(srcIniPath));
                            var esOriDestIniPath = Path.Combine(SolrozoPathHelper.GetMetOriPath(), Path.GetFileName(destIniPath));
                            paths.Add(new[] { esOriIniPath, esOriDestIniPath });
                        }


                        foreach (string[] aPath in paths)
                        {
                            string src = aPath[0];
                            string dest = aPath[1];

                            // File.Move fails when the destination exists, so an older definitive
                            // file is deleted first. A missing source is skipped without error,
                            // which leaves only the deletion.
                            if (File.Exists(dest))
                            {
                                File.Delete(dest);
                            }

                            if (File.Exists(src))
                            {
                                File.Move(src, dest);

                                if (File.Exists(dest))
                                {
                                    // References inside a moved .ini are updated by replacing the
                                    // old base name with the new one. For "abc_TMP.dpr.ini" this
                                    // turns "abc_TMP.dpr" into "abc.dpr", and for "abc_TMP.ini" it
                                    // turns "abc_TMP" into "abc". The text is read and written
                                    // back as UTF-8.
                                    if (Path.GetExtension(dest) == ".ini")
                                    {
                                        File.WriteAllText(dest, File.ReadAllText(dest, Encoding.UTF8).Replace(Path.GetFileNameWithoutExtension(src), Path.GetFileNameWithoutExtension(dest)), Encoding.UTF8);
                                    }
                                }
                            }
                        }

                        // Item1 is kept, so lookups by row id still find the entry, now under
                        // Definitive.
                        this._filesGenerated.Remove(tuple);
                        this._filesGenerated.Add(new Tuple<string, string, FileCreationMode>(tuple.Item1, destDprPath, FileCreationMode.Definitive));
                    }
                    catch (Exception ex)
                    {
                        this.OnLog(ex);
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the files of every entry matching the ids and optional mode and removes each
        /// entry right after its files; null mode matches every mode.
        /// </summary>
        public void Keep(string[] nestdetUids, FileCreationMode? mode = null)
        {
            if (this._filesGenerated == null)
            {
                return;
            }
            var tuples = this._filesGenerated.Where(t => nestdetUids.Contains(t.Item1) && (mode == null || t.Item3 == mode)).ToList();
            foreach (var tuple in tuples)
            {
                this.CleanFilesGuid(tuple.Item2);
                this._filesGenerated.Remove(tuple);
            }
        }

        #endregion
        #region Public overrides
        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(LogEventType.Debug, this.Text + " / Lancement du traitement");
            this.OnStarted(Traduction.TradWord("PROGRAM_RUNNING"));
            // Created before the try block, so GetPartListGenerated returns a dictionary even when
            // the run aborts.
            _partListGenerated = new Dictionary<string, string>();

            try
            {
                this.OnInitializing(Traduction.TradWord("INITIALIZING"));

                // These throws land in the catch below, which records the exception and raises
                // OnAborted, followed by OnCompleted in the finally block.
                if (this.DprPath == null)
                {
                    throw new ArgumentNullException("La propriété DprPath n'est pas initialisée");
                }
                if (this.IniPath == null)
                {
                    throw new ArgumentNullException("La propriété IniPath n'est pas initialisée");
                }

                this.InitializeRun();

                if (this.NestdetTable == null)
                {
                    throw new ArgumentNullException("La propriété NestdetTable n'est pas initialisée");
                }

                // With uids given, ids not found in the table are simply not processed; otherwise
                // all rows are taken after CheckGuids runs on the table.
                Nestdet_Row[] list = null;
                if (_nestdetUids != null)
                {
                    OnLog(LogEventType.Information, "Liste des nestings à traiter : " + String.Join(",", _nestdetUids));
                    list = this.NestdetTable.Where(ndr => _nestdetUids.Contains(ndr.GetId())).ToArray();
                }
                else
                {
                    if (this.NestdetTable != null)
                    {
                        NormeLin.Plm.PlateNesting.NestingExtensions.CheckGuids(NestdetTable);
                        OnLog(LogEventType.Information, "Récupération des nestings d'identifiant: " + NestingId);
                        list = NestdetTable.Select();
                    }
                }
                // NbTotal counts rows before filtering and is only recomputed when deduplication
                // happens.
                this.NbTotal = list.Length;

                // The ini creator gets the same paths, mode, uids, overwrite flag, parameter
                // getter and GUID setting. Rows whose .ini is not found in IniPath after its Run
                // are left out of conversion further down.
                _drafterIniFileCreator = new DrafterIniFileCreator(MefId, NestingId, IniPath, NestdetTable, null, _fabjobRow);
                _drafterIniFileCreator.ProgressChanged += DrafterApplicationProxy_ProgressChanged;
                _drafterIniFileCreator.Aborted += DrafterApplicationProxy_Aborted;
                _drafterIniFileCreator.Mode = Mode;
                _drafterIniFileCreator.NestdetUids = _nestdetUids;
                _drafterIniFileCreator.Overwrite = Overwrite;
                _drafterIniFileCreator.WsParamGetter = _wsParamGetter;
                _drafterIniFileCreator.ManageSameGuidsAllowed = ManageSameGuidsAllowed;
                _drafterIniFileCreator.NestedItemIdList = _nestItemIdList;
                _drafterIniFileCreator.Run();
                OnLog(LogEventType.Debug, "Fichiers ini générés dans : " + IniPath);

                List<IniFileInfo> iniFileInfoCollection = new List<IniFileInfo>();

                // The value is read back from the creator after its run rather than taken from
                // this object's property. When it is true, rows that NedGuidComparer treats as
                // equal are reduced to one.
                bool? manageSameGuidsAllowed = _drafterIniFileCreator.ManageSameGuidsAllowed;
                if (manageSameGuidsAllowed.HasValue)
                {
                    manageSameGuidsAllowed = _drafterIniFileCreator.ManageSameGuidsAllowed;
                    if (manageSameGuidsAllowed.Value)
                    {
                        list = list.Distinct(new NedGuidComparer()).ToArray();
                        NbTotal = list.Length;
                    }
                }
                // Rows whose NED_GUID the ini creator reported in IgnoredGuid are dropped before
                // any file is recorded.
                list = list.Where(ndr => !_drafterIniFileCreator.IgnoredGuid.Contains(ndr.NED_GUID.ToString())).ToArray();

                // Collects the TOL_IDs of company tooling whose Usinage is exactly one of four
                // values: Percage, Percage|New_Drilling, Percage|PowerDrillNC|New_Drilling or
                // DrillJet. Other combinations, such as Percage|PowerDrillNC alone, do not count.
                List<int> cncTypes = new List<int>();
                foreach (Data.Base.Tooling.Tooling_Row row in Data.Base.Tooling.Tooling_Factory.GetToolingForCompany(CurrentCompany.ID))
                {
                    if (row.Usinage == Usinage.Percage || (int)row.Usinage == ((int)Usinage.Percage | (int)Usinage.New_Drilling) ||
                        (int)row.Usinage == ((int)Usinage.Percage | (int)Usinage.PowerDrillNC | (int)Usinage.New_Drilling) || row.Usinage == Usinage.DrillJet)
                    {
                        cncTypes.Add(row.TOL_ID.ToInt32());
                    }
                }

                var tmpArray = list;
                // Part tooling for all distinct PCE_IDs is fetched in one query instead of once
                // per row.
                var distinctPceIds = tmpArray.Select(n => n.PCE_ID.ToInt32()).Distinct();
                PartTool_Table table = PartTool_Factory.GetByPceIdList(distinctPceIds, false);

                #region Parcours dictionnaire
                foreach (var ndr in list)
                {
                    // Checked once per row; returning still runs the finally block, which
                    // unregisters events and raises OnCompleted.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Warning, this.Text + " / Traitement annulé");
                        OnCancelled("");
                        return;
                    }

                    // A row counts as supported only if its part has a tool row with PTO_USI 0
                    // whose TOL_ID is in cncTypes. An unsupported row gets NED_ERR overwritten and
                    // is not added to _filesGenerated in this run.
                    bool isUnsupported = true;
                    foreach (var item in table.Where(p => p.PCE_ID.ToInt32() == ndr.PCE_ID.ToInt32() && p.PTO_USI.ToInt32() == 0))
                    {
                        if (cncTypes.Contains(item.TOL_ID.ToInt32()))
                        {
                            isUnsupported = false;
                            break;
                        }
                    }

                    if (isUnsupported)
                    {
                        ndr.NED_ERR = NestdetError.NestingGenerationError;
                        OnLog(LogEventType.Error, this.Text + string.Format(" / Usinage non supporté PCE_ID : {0}", ndr.PCE_ID));
                        continue;
                    }

                    // Get the unique ID from the NDR file
                    string uid = ndr.GetId();

                    // If user has picked 'Temporary', Assign GUID to TMP property:
                    if (this.Mode == FileCreationMode.Temporary)
                    {
                        uid = uid + "_TMP";
                    }

                    // For id "abc" in Temporary mode this gives DprPath\abc_TMP.dpr, while Item1
                    // of the tuple stays "abc".
                    string dprFile = Path.Combine(this.DprPath, uid + ".dpr");
                    //Eliminer les doublons
                    Tuple<string, string, FileCreationMode> tempTuple = new Tuple<string, string, FileCreationMode>(ndr.GetId(), dprFile, this.Mode);
                    // Tuple equality compares the three values, so the same id, path and mode is
                    // recorded once even across runs.
                    if (!this._filesGenerated.Contains(tempTuple))
                    {
                        this._filesGenerated.Add(tempTuple);
                    }

                    // Don't recreate an existing DPR when overwrite mode is off
                    if (!Overwrite)
                        if (!IsNewNestingGuid(uid))
                            if (ndr.NED_STA.ToInt32() == 0)
                            {
                                // A skipped row is still recorded in _filesGenerated and
                                // _partListGenerated, but it gets no IniFileInfo, so it is neither
                                // converted nor passed to tool replacement.
                                OnLog(LogEventType.Information, string.Format("Dpr file already exists for {0} : Skipping Dpr generation.", uid));
                                if (!_partListGenerated.ContainsKey(tempTuple.Item1))
                                    _partListGenerated.Add(tempTuple.Item1, tempTuple.Item2);
                                continue;
                            }

                    // Compose INI FilePath
                    string iniFile = Path.Combine(IniPath, uid + ".ini");

                    // Only rows whose .ini exists are queued for conversion; the WsName comes from
                    // the WsTable row matching WS_ID.
                    if (File.Exists(iniFile))
                    {
                        IniFileInfo ini = new IniFileInfo();
                        ini.IniFilePath = iniFile;
                        ini.Uid = ndr.GetId();
                        ini.WsId = ndr.WS_ID.ToInt32();
                        ini.WsName = WsTable.FindPrimaryKey(new object[] { ndr.WS_ID }).WS_NAM.ToStringValue();
                        iniFileInfoCollection.Add(ini);
                    }
                }
                #endregion

                // The counter restarts for the conversion phase, and the ini creator's progress
                // reports no longer count.
                NbProcessed = 0;
                OnProgressChanged(-1, Traduction.TradWord(this.Text));

                // Each group shares one generation method, one workstation name and one hole
                // parameter set compared strictly; that set is passed only to the proxy
                // conversion.
                foreach (var item in iniFileInfoCollection.GroupBy(t => t.WsId))
                {
                    Data.Plm.WSPARAM.DprGenerationMethod dpm = _wsParamGetter.GetDprGenerationMethod(item.Key);
                    string workstationName = item.First().WsName;
                    var hList = NormeLin.Plm.PlateNesting.PlateNestingHelper.CreateFrom(NormeLin.Plm.WsHoleParamset.WsHoleParamset_Factory.GetByWS_ID(item.First().WsId), ToolCompareType.Strictly);

                    try
                    {
                        //Si ce n'est pas généré par ControlerDraft on appelle le script de la station
                        if (dpm != Data.Plm.WSPARAM.DprGenerationMethod.ControlDraft && dpm == Data.Plm.WSPARAM.DprGenerationMethod.Bash)
                        {
                            #region CALL BASH EXE

                            string lastFolderName = null;
                            // In Debug execution mode nothing is converted and the counter is not
                            // advanced for this group.
                            if (Variables.ExecutionMode == ExecutionMode.Debug)
                            {
                                OnLog(LogEventType.Warning, "Le module IJP->DPR est désactivé en mode Debug.");
                            }
                            else
                            {
                                IActcutBaseApplication actcutApplication = ActcutManager.GetActcutApplicationInstance(workstationName);
                                string actcutPathLocation = actcutApplication.GetKeyPath(SolrozoConstants.SolrozoKeyPathName.Met);
                                // The configured Met path is created when missing; if creation
                                // fails, the path is nulled so the list file falls back to
                                // IniPath.
                                if (!string.IsNullOrEmpty(actcutPathLocation))
                                {
                                    bool tryCreate = System.IO.Directory.Exists(actcutPathLocation);
                                    if (!tryCreate)
                                    {
                                        try { System.IO.Directory.CreateDirectory(actcutPathLocation); }
                                        catch (Exception exc) { OnLog(exc); actcutPathLocation = null; }
                                    }
                                }

                                // The script reads the ini names to convert from temp1.txt. When
                                // IniPath's LastFolderName converts to MefId, each line is "<that
                                // folder>\<ini base name>", for example "42\abc". If no key path
                                // is usable, the list then goes into IniPath's parent folder.
                                // Otherwise the folder part is empty and the lines are bare names
                                // such as "abc".
                                string path = actcutPathLocation != null ? actcutPathLocation : IniPath;
                                string tempPath = Path.Combine(path, "temp1.txt");
                                lastFolderName = IniPath.LastFolderName();
                                if (lastFolderName.ToInt32() == this.MefId)
                                {
                                    if (string.IsNullOrEmpty(actcutPathLocation))
                                    {
                                        string tpth = Path.GetDirectoryName(IniPath);
                                        tempPath = Path.Combine(tpth, "temp1.txt");
                                    }
                                }
                                else
                                {
                                    lastFolderName = string.Empty;
                                }
                                File.WriteAllLines(tempPath, item.Select(tuple => Path.Combine(lastFolderName, Path.GetFileNameWithoutExtension(tuple.IniFilePath))));
                                string arg = Path.Combine(SolrozoPathHelper.GetWsResourcesPath(workstationName), "RunDprFromIni.bat").DoubleQuotes();
                                new RunBasicApplicationProxy(ActcutManager.RunSolrozoRunBasic(workstationName, arg, 7200000, false));
                                try
                                {
                                    // Cleanup errors are only logged. When a folder prefix was
                                    // used, files named "<ini base name>*.TMP" beside the
                                    // corresponding met parts path are deleted.
                                    File.Delete(tempPath);
                                    if (!string.IsNullOrEmpty(lastFolderName))
                                    {
                                        string metPartPath = SolrozoPathHelper.GetMetPartsPath(0, -1);
                                        foreach (string partPath in item.Select(tuple => Path.Combine(metPartPath, Path.GetFileNameWithoutExtension(tuple.IniFilePath))))
                                        {
                                            var fi = new FileInfo(partPath);
                                            foreach (string file in System.IO.Directory.GetFiles(fi.DirectoryName, fi.Name + "*.TMP"))
                                            {
                                                File.Delete(file);
                                            }
                                        }
                                        SolrozoPathHelper.GetMetPartsPath(MefId, -1);
                                    }
                                }
                                catch (Exception exc) { OnLog(exc); }
                                // The script raises no per-file events, so the whole group is
                                // counted in one step.
                                NbProcessed = NbProcessed + item.Count();
                                this.OnProgressChanged(-1, this.GetProgressStatus());
                            }
                            #endregion
                        }
                        else
                        {
                            #region CALL BASE FILE

                            // The proxy converts all .ini files of the group into DprPath in one
                            // call, using the ini creator's DprFileUpdater. The finally block
                            // detaches both handlers and disposes the proxy's Obj even when
                            // conversion throws.
                            using (var mntManager = new Jalvavel.Solrozo.Base.Interfaces.DrafterApplicationProxy(Jalvavel.Solrozo.Base.Helpers.ActcutManager.GetDrafterApplicationInstance(workstationName)))
                            {
                                if (mntManager != null)
                                {
                                    try
                                    {
                                        mntManager.SolrozoMessage += new SolrozoMessage(OnSolrozoMessage);
                                        mntManager.IniFileConverted += DrafterApplicationProxy_IniFileConverted;

                                        string[] iniPath = item.Select(tuple => tuple.IniFilePath).ToArray();

                                        mntManager.Obj.ConvertIniToDpr(iniPath, this.DprPath, this._drafterIniFileCreator.DprFileUpdater, hList);
                                    }
                                    catch (Exception exc) { this.OnLog(exc); }
                                    finally
                                    {
                                        mntManager.IniFileConverted -= DrafterApplicationProxy_IniFileConverted;
                                        mntManager.SolrozoMessage -= new SolrozoMessage(OnSolrozoMessage);
                                        ((IDisposable)mntManager.Obj).Dispose();
                                        Thread.Sleep(100);
                                    }
                                }
                            }

                            #endregion
                        }

                        // Runs after either branch inside the per-group try, so a failure here is
                        // recorded and logged and the next group still runs.
                        this.TryReplaceDprTool(list, item);
                    }
                    catch (Exception ex)
                    {
                        AddException(ex);
                        this.OnLog(ex, "Erreur lors du traitement " + this.Text + ".");
                    }

                    // Checked after each group; the files of groups already converted stay
                    // recorded.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Warning, this.Text + " / Traitement annulé");
                        OnCancelled("");
                        return;
                    }
                }

                // Reconciles each row with the file recorded for the current Mode. A missing file
                // adds NestingGenerationError. An existing file clears that flag if set, and
                // otherwise resets Traited to NotTraited. Example: NED_ERR holding only that flag
                // with NED_STA Traited gives NED_ERR 0 but keeps Traited, so the row is not added
                // to _partListGenerated in this pass.
                foreach (Nestdet_Row nestdetRow in list)
                {
                    Tuple<string, string, FileCreationMode> tuple = this._filesGenerated.Find(t => t.Item1 == nestdetRow.GetId() && t.Item3 == this.Mode);
                    if (tuple != null)
                    {
                        if (!File.Exists(tuple.Item2))
                        {
                            nestdetRow.NED_ERR = nestdetRow.NED_ERR.ToEnumType<NestdetError>() | NestdetError.NestingGenerationError;
                        }
                        else
                        {
                            if (nestdetRow.NED_ERR.ToEnumType<NestdetError>().HasFlag(NestdetError.NestingGenerationError))
                            {
                                nestdetRow.NED_ERR = nestdetRow.NED_ERR.ToEnumType<NestdetError>() & ~NestdetError.NestingGenerationError;
                            }
                            else if (nestdetRow.NED_STA.ToInt32() == (int)NestdetStatus.Traited)
                            {
                                nestdetRow.NED_STA = (int)NestdetStatus.NotTraited;
                            }
                        }

                        // Only error-free rows with NotTraited status are listed as generated; a
                        // row whose file was kept by the skip path can already be present and then
                        // gets its path assigned again.
                        if (nestdetRow.NED_ERR.ToInt32() == 0 && nestdetRow.NED_STA.ToInt32() == (int)NestdetStatus.NotTraited)
                        {
                            if (!_partListGenerated.ContainsKey(tuple.Item1))
                            {
                                _partListGenerated.Add(tuple.Item1, tuple.Item2);
                            }
                            else
                            {
                                // A uid already listed, for example one added by the skip path
                                // above, keeps its entry rather than being added twice.
                                _partListGenerated[tuple.Item1] = tuple.Item2;
                            }
                        }
                    }
                    // Runs for every row, with or without a recorded file, but only when a
                    // nestwspart table was supplied.
                    if (this.NestwspartTable != null)
                    {
                        if (this._wsParamGetter.IsEvacuationEnabled(nestdetRow.WS_ID.ToInt32()))
                        {
                            // Mode de fonctionnement Evacuation
                            var nestwspartRow = this.NestwspartTable.FindPrimaryKey(nestdetRow.NES_ID, nestdetRow.WS_ID, nestdetRow.PCE_ID);
                            // Rows with neither rotation disabled are skipped, so no nestwspart
                            // row is created for them.
                            if (!nestdetRow.IsAnyRotationDisabled() && !nestdetRow.IsR90RotationDisabled())
                            {
                                continue;
                            }
                            // A missing row keyed by NES_ID, WS_ID and PCE_ID is created in the
                            // table; the disabled rotations are then copied onto it, and these
                            // flags are only ever set here, never cleared.
                            if (nestwspartRow == null)
                            {
                                nestwspartRow = new NormeLin.Plm.Nestwspart.Nestwspart_Row(NestwspartTable.GetTable());
                                nestwspartRow.NES_ID = nestdetRow.NES_ID;
                                nestwspartRow.PCE_ID = nestdetRow.PCE_ID;
                                nestwspartRow.WS_ID = nestdetRow.WS_ID;
                                this.NestwspartTable.NewRow(nestwspartRow);
                            }
                            if (nestdetRow.IsAnyRotationDisabled())
                                nestwspartRow.DisableAnyRotation();
                            if (nestdetRow.IsR90RotationDisabled())
                                nestwspartRow.DisableR90Rotation();
                        }
                    }
                }

                OnLog(LogEventType.Debug, this.Text + " / Fin du traitement");
            }
            catch (Exception e0)
            {
                // Any failure outside the per-group catch ends the run: it is recorded and logged
                // and OnAborted is raised. The finally block then always detaches the ini creator,
                // clears the uids and raises OnCompleted, also after a cancel.
                AddException(e0);
                this.OnLog(e0, "Erreur lors du traitement " + this.Text + ".");
                this.OnAborted(e0);
            }
            finally
            {
                UnregisterEvents();
                _nestdetUids = null;
                OnCompleted(Traduction.TradWord("PROGRAM_COMPLETED"));
            }
        }

        /// <summary>
        /// Logs each message from the drafter proxy at Information level with a "DrafterMessage"
        /// prefix.
        /// </summary>
        private void OnSolrozoMessage(string message)
        {
            OnLog(LogEventType.Information, "DrafterMessage : " + message);
        }

        /// <summary>
        /// Releases an ini creator left by a run before the base disposal.
        /// </summary>
        public override void Dispose()
        {
            UnregisterEvents();
            base.Dispose();
        }
        #endregion
    }
}
