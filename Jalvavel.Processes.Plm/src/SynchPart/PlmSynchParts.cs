/*
 * Copies data from source parts onto target parts: profile and material ids, weights, dimensions,
 * perimeters, source names, CAM geometry and part tools. OnRun first locks every part id involved,
 * then works through the pairs in chunks. For each chunk it loads the parts, their tools and,
 * depending on settings, revision and log tables into one SP_Database, copies each pair inside a
 * Cam3DPartTableManager, and saves. All chunks share one DbTransactionManager that is committed
 * once after the last chunk, and a ConcurrentBag of finished target ids drives the progress
 * percentage.
 */
using PelneRen.Common;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Part;
using NormeLin.Plm.Part_Rev;
using NormeLin.Plm.PartLog;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartTool_Rev;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.SynchPart
{
    //==============================================================
    /// <summary>
    /// Processus de synchronisation des parties
    /// </summary>
    public class PartSynchProcess : ApplicationProcess<PartSynchProcessArgs, object>, IDisposable
    {
        #region StaticMembers

        #endregion StaticMembers

        #region Members

        #endregion Members

        #region Accessors

        /// <summary>
        /// Nom processus
        /// </summary>
        public override string Name
        {
            get
            {
                return "PartSynchProcess";
            }
        }

        #endregion Accessors

        #region Methods

        /// <summary>
        /// Ctor
        /// </summary>
        public PartSynchProcess()
        {
        }

        /// <summary>
        /// Méthode principale, lance le processus
        /// </summary>
        protected override void OnRun(RunParam<PartSynchProcessArgs, object> param)
        {
            // Receives each target id once its pair is copied; its Count divided by the total
            // number of pairs gives the progress percentage.
            ConcurrentBag<int> partSynch = new ConcurrentBag<int>();
            // A single transaction spans every chunk; Commit is called once, after the last chunk
            // and after the lock is released.
            using (var transactionManager = new DbTransactionManager(ConnexionManager.PlmMain))
            {
                // Fetched once for the current company and passed to every AddParttool call below.
                var toolingTable = Tooling_Factory.GetToolingForCompany(CurrentCompany.ID);
                var partIdList = PartSynchResult.GetPartIdList(param.Args.ResultList);
                // The lock covers the ids of every pair, sources and targets alike, and is taken
                // before any row is loaded; if Add returns false, nothing is loaded or changed and
                // only a warning is logged.
                var lockCoherence = new LockRequete("TPartsCoherence", partIdList, this.Name);
                if (lockCoherence.Add(false))
                {
                    try
                    {
                        int nbComplete = 0;
                        var item = param.Args.ResultList;

                        // Each chunk returned by SplitBy(100) gets its own SP_Database, CAM
                        // manager and save.
                        foreach (var itemList in item.SplitBy(100))
                        {
                            // Both the source and target ids of the chunk are loaded, because the
                            // loop below looks up both rows of each pair in prtTable.
                            var valBradavanTrg = PartSynchResult.GetPartIdList(itemList);
                            using (var sprDb = new SP_Database(transactionManager))
                            {
                                Part_Table prtTable = Part_Factory.GetByIdList(valBradavanTrg);
                                // Weight calculation is switched off on this table before it is
                                // registered; the target weights are copied from the source rows
                                // in the loop below.
                                prtTable.CalculateWeightPart = false;
                                sprDb.Add(prtTable);

                                var pprTbl = PartTool_Factory.GetByPceIdList(valBradavanTrg);
                                sprDb.Add(pprTbl);

                                // With revisions enabled, empty revision tables are attached to
                                // the part and part-tool tables, and each tool row takes ComNbRev
                                // from its part row; that lookup needs each tool's PCE_ID among
                                // the loaded parts, which holds because both tables were loaded
                                // from the same id list.
                                if (Param.GestionRevision)
                                {
                                    Part_Rev_Table prrTable = Part_Rev_Factory.GetPartRevEmpty();
                                    prtTable.PartRevTable = prrTable;
                                    sprDb.Add(prrTable);

                                    var pprrTbl = PartTool_Rev_Factory.GetPartToolRevEmpty();
                                    foreach (PartTool_Row partTollRow in pprTbl)
                                        partTollRow.ComNbRev = prtTable.FindPrimaryKey(partTollRow.PCE_ID).ComNbRev;
                                    pprTbl.ParttoolRevTable = pprrTbl;
                                    sprDb.Add(pprrTbl);
                                }

                                if (Param.GestionLogPiece)
                                {
                                    var prlTbl = PartLog_Factory.GetEmpty();
                                    prtTable.PartLogTable = prlTbl;
                                    sprDb.Add(prlTbl);
                                    // Links the log rows to the part rows through PCE_ID, using
                                    // "PCE_ID = {0}" as the filter format.
                                    sprDb.AddDependency(prlTbl, new string[] { "PCE_ID" }, prtTable, new string[] { "PCE_ID" }, "PCE_ID = {0}");
                                }

                                using (Cam3DPartTableManager mgr = new Cam3DPartTableManager(prtTable, null))
                                {
                                    mgr.Context.Level = Cam3DUpdateLevel.Eqp | Cam3DUpdateLevel.Brut;
                                    mgr.Context.ToolingsSource = Cam3DUpdateToolingsSource.PartTool;
                                    mgr.Context.Mode = NormeLin.Cam3DUpdateMode.DataOnly; // the other version's Table mode: the rows' data only
                                    // After Load, the next two lines take Rows[0] of the Profile
                                    // and Material context tables only to reach their typed
                                    // tables, so each of those context tables must hold at least
                                    // one row.
                                    mgr.Load();
                                    // Récupération des tables de la bdd
                                    Profile_Table prfTbl = (Profile_Table)mgr.Context.GetTable(Cam3DUpdateContextSource.Profile).Rows[0].ToSpRow<Profile_Row>().Table;
                                    Material_Table matTbl = (Material_Table)mgr.Context.GetTable(Cam3DUpdateContextSource.Material).Rows[0].ToSpRow<Material_Row>().Table;

                                    base.OnProgressChanged(nbComplete, "Update", null);
                                    // Synchronisation des parties
                                    foreach (PartSynchResult result in itemList)
                                    {
                                        // Both rows come from prtTable, which was loaded from this
                                        // chunk's ids, so each pair's source and target must be
                                        // among the parts that Part_Factory returned.
                                        Part_Row srcRow = prtTable.FindPrimaryKey(result.SourcePart);
                                        Part_Row trgRow = prtTable.FindPrimaryKey(result.TargetPart);

                                        var trgPrfRow = prfTbl.FindPrimaryKey(srcRow.PRF_ID);
                                        // Profile and material ids are compared as integers
                                        // through ToInt32(0) and written to the target only when
                                        // they differ.
                                        if (trgRow.PRF_ID.ToInt32(0) != srcRow.PRF_ID.ToInt32(0))
                                        {
                                            trgRow.PRF_ID = srcRow.PRF_ID.ToInt32(0);
                                        }

                                        //Materiau
                                        var matRows = matTbl.FindPrimaryKey(srcRow.MAT_ID);
                                        if (trgRow.MAT_ID.ToInt32(0) != srcRow.MAT_ID.ToInt32(0))
                                        {
                                            trgRow.MAT_ID = srcRow.MAT_ID.ToInt32(0);
                                        }

                                        // Updating is suspended on the target's manager while the
                                        // fields are copied, and resumed just before
                                        // UpdateCam3DWithCam is called.
                                        trgRow.GetManager(false).Context.SuspendUpdating = true;
                                        trgRow.GetManager(false).Context.Level = Cam3DUpdateLevel.Eqp | Cam3DUpdateLevel.Brut;
                                        trgRow.PCE_SRC = srcRow.PCE_NAM;
                                        trgRow.PCE_PDS = srcRow.PCE_PDS;
                                        trgRow.PCE_PDS_BRUT = srcRow.PCE_PDS_BRUT;

                                        trgRow.PCE_WDT = srcRow.PCE_WDT;
                                        trgRow.PCE_LEN = srcRow.PCE_LEN;
                                        trgRow.PCE_PERI_EXT = srcRow.PCE_PERI_EXT;
                                        trgRow.PCE_PERI_INT = srcRow.PCE_PERI_INT;
                                        trgRow.COM_SRC = srcRow.COM_NAM;
                                        List<CamMark> autoMark = null;
                                        // With KeepAutoMark, the target's own auto marks are read
                                        // before its CAM is replaced; the source CAM copy then
                                        // loses its auto marks and receives the target's, so the
                                        // target keeps its marks and takes everything else from
                                        // the source. Without it, autoMark stays null and the
                                        // source CAM is applied as returned by Copy(false).
                                        if (param.Args.KeepAutoMark)
                                            autoMark = trgRow.GetAutoMarks();
                                        // Edits go to the CAM returned by Copy(false), not to the
                                        // Cam property of the source manager.
                                        CCam srcCam = srcRow.GetManager(false).Cam.Copy(false);
                                        if (autoMark != null)
                                        {
                                            if (CCam.HaveAutoMarks(srcCam))
                                                CCam.DeleteAutoMark(srcCam);
                                            srcCam.Mark.AddRange(autoMark);
                                        }
                                        trgRow.GetManager(false).Context.SuspendUpdating = false;
                                        trgRow.UpdateCam3DWithCam(srcCam, true);
                                        // Tools are added with the target's ComNbRev and the
                                        // company tooling table fetched at the start.
                                        trgRow.AddParttool(pprTbl, trgRow.ComNbRev, toolingTable);
                                        partSynch.Add(result.TargetPart);
                                        // Progression
                                        nbComplete = (int)Math.Round(((double)partSynch.Count / (double)param.Args.ResultList.Count) * 100);
                                        base.OnProgressChanged(nbComplete, "Update", null);

                                    }
                                    // The manager update runs once per chunk, after every pair in
                                    // it is copied and before the database save.
                                    mgr.Update(true, true, false);

                                    sprDb.Save();
                                }

                                // Clears the table's metadata once the manager for this chunk has
                                // been disposed.
                                prtTable.ClearMetaData();
                            }
                        }
                    }
                    finally
                    {
                        // Dévérouillage requète
                        if (lockCoherence.IsSet)
                            lockCoherence.Delete();

                    }

                    // Reached only when no chunk threw; by then the finally block above has
                    // released the lock, and it releases it even when a chunk does throw.
                    transactionManager.Commit();
                }
                else
                {
                    // Lock not obtained: a warning is logged, and the transaction manager is
                    // disposed without Commit.
                    base.OnLog(LogEventType.Warning, "d895e514-5e8c-433f-a55b-13cbb4104fd4", "");
                }
            }
        }


        #endregion Methods
    }

    /// <summary>
    /// Arguments
    /// </summary>
    public class PartSynchProcessArgs
    {
        #region StaticMembers

        #endregion StaticMembers

        #region Members

        /// <summary>
        /// Set only by the constructor; OnRun reads the list's Count for progress and hands it to
        /// PartSynchResult.GetPartIdList, so a null list makes OnRun throw before the lock is
        /// taken.
        /// </summary>
        private IReadOnlyCollection<PartSynchResult> _resultList;
        private bool _keepAutoMark;

        #endregion Members

        #region Accessors

        /// <summary>
        /// Résultat de la recherche
        /// </summary>
        public IReadOnlyCollection<PartSynchResult> ResultList
        {
            get
            {
                return this._resultList;
            }
        }

        /// <summary>
        /// Conserver les marques automatiques de la partie cible
        /// </summary>
        public bool KeepAutoMark
        {
            get
            {
                return this._keepAutoMark;
            }
        }

        #endregion Accessors

        #region Methods

        /// <summary>
        /// Ctor
        /// </summary>
        public PartSynchProcessArgs(IReadOnlyCollection<PartSynchResult> resultList, bool keepAutoMark)
        {
            this._resultList = resultList;
            this._keepAutoMark = keepAutoMark;

        }

        #endregion Methods
    }
    //==============================================================
}
