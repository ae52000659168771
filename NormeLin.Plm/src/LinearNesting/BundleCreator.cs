/*
 * Groups the bars of a cutting view's NestBar table into bar bundles and numbers them. The
 * constructor stores the tables and runs Initialize, which installs column expressions and
 * collects the distinct nest ids. Initialize also rebuilds BarBundle objects from existing Bundle
 * rows and lists every bar outside a fixed bundle as free. Generate then walks the bars and
 * resolves each one's workstation lot. It expands BAR_QTY into units and puts each unit into the
 * first bundle that accepts it, or into a new bundle. Validate works per nest on what Generate
 * leaves behind: it writes BDL_ORD, LOT_ORD and BAR_IDT and creates missing Bundle rows. Dispose
 * strips the expressions Initialize installed; lot ids, shot-blasting values and WsBundle objects
 * are cached per instance.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Math = System.Math;

namespace NormeLin.Plm.LinearNesting
{
    /// <summary>
    /// Implements IDisposable only to remove the DataColumn expressions that Initialize puts on the
    /// shared NestBar table and to reset new bars in the cutting view. The tables themselves are
    /// not released.
    /// </summary>
    public class BundleCreator : IDisposable
    {
        /// <summary>
        /// When true, each bundle Generate creates gets a sort read from the workstation parameter
        /// WS_LOT_NEST_OPT, falling back to LengthAsc. Bundles rebuilt in Initialize always get a
        /// null sort.
        /// </summary>
        private readonly bool isAutoSort = true;
        /// <summary>
        /// Caches the lot id for each workstation id. The value is WS_LOT_ID of the first matching
        /// wsBeforeTable row, or -1 when no row matches. Misses are cached too, so the table is
        /// scanned at most once per workstation.
        /// </summary>
        private Dictionary<int, int> wsLotIds = new Dictionary<int, int>();
        /// <summary>
        /// Caches, per group id, the value from Ws_Factory.GetShotBlastingForGroup. It serves as
        /// the lot id for bars that have no WS_ID.
        /// </summary>
        private Dictionary<int, int> shotBlastingByGroup = new Dictionary<int, int>();
        private WsBundleData wsBundleData;
        private NestBar_Table nestBarTable;
        private DataTable wsBeforeTable;
        private OptimizeCuttingViewTable cuttingView;
        private DataTable stockageWsCutTable;
        /// <summary>
        /// Order matters: Generate tries bundles first-fit in this order, and writes a bar's
        /// 1-based position in this list into BDL_LSID.
        /// </summary>
        private List<BarBundle> barBundles = new List<BarBundle>();
        /// <summary>
        /// WsBundle cache keyed by WsIDCut and queried with a workstation id. The lot id and data
        /// passed when a workstation's entry is first created stay with it for later calls.
        /// </summary>
        private BarBundleCollection wsBundles = new BarBundleCollection();
        /// <summary>
        /// Bars left outside any bundle. They are numbered in Validate and exposed through
        /// BradavanNestBar.
        /// </summary>
        private List<NestBar_Row> freeNestBars = new List<NestBar_Row>();
        /// <summary>
        /// Handed to every WsBundle as BradavanPaintingLotUnit. A non-empty list makes Generate
        /// look up a painting id even for bundles whose Painting flag is off.
        /// </summary>
        private List<int> paintingUnitIds;
        private NewBarBundleEventHandler newBarBundleHandler;

        private MoveBarBundleEventHandler moveBarBundleHandler;

        private NewNestBarRowEventHandler newNestBarRowHandler;

        /// <summary>
        /// When true, Initialize turns BDL_ORD and LOT_ORD into computed columns that give
        /// 999999999 to bars without a positive NST_ID. Dispose clears them again.
        /// </summary>
        private bool manageStorage;

        private Bundle_Table bundlesTable;

        /// <summary>
        /// When true, Initialize leaves the MAX_BAR_IDT, BDL_ORD1, BDL_ORD and LOT_ORD expressions
        /// alone, and true is passed to ForceAddNestBarRow when bundles are rebuilt.
        /// </summary>
        private bool isCheckMode;
        /// <summary>
        /// Distinct NES_ID values in table order, filled by Initialize; Validate numbers each nest
        /// separately. A null NES_ID is taken as 0 by ToInt32(0).
        /// </summary>
        private List<int> nestIds = new List<int>();

        /// <summary>
        /// Backing delegate for ProgressChanged, swapped atomically by the event accessors.
        /// </summary>
        private ProgressChangedEventHandler progressChangedHandler;

        /// <summary>
        /// Initialize runs last because it reads isCheckMode, manageStorage, bundlesTable and
        /// cuttingView. All fields must be assigned before it is called.
        /// </summary>
        public BundleCreator(
            OptimizeCuttingViewTable optimizeCuttingViewTable,
            DataTable dtWsBefore,
            DataTable dtStockageWsCut,
            List<int> bradavanPaintingUnit,
            Bundle_Table bundleTable,
            bool gestStorage,
            bool checkMode = false,
            bool autoSort = true)
        {

            isAutoSort = autoSort;
            cuttingView = optimizeCuttingViewTable;
            nestBarTable = cuttingView.NestBarTable;
            // The index is added only when absent, so building several creators over the same
            // table does not add it twice.
            if (nestBarTable.GetIndex("NbReALId") == null)
            {
                nestBarTable.AddIndex("NbReALId");
            }

            wsBeforeTable = dtWsBefore;
            bundlesTable = bundleTable;
            stockageWsCutTable = dtStockageWsCut;
            paintingUnitIds = bradavanPaintingUnit;
            manageStorage = gestStorage;
            isCheckMode = checkMode;
            Initialize();
        }

        /// <summary>
        /// Mirrors Initialize under the same isCheckMode and manageStorage conditions. BDL_ORD and
        /// LOT_ORD may be cleared twice, which only sets an empty expression again.
        /// </summary>
        public void Dispose()
        {
            if (!isCheckMode)
            {
                nestBarTable.GetTable().Columns["MAX_BAR_IDT"].Expression = "";
                nestBarTable.GetTable().Columns["BDL_ORD1"].Expression = "";
                nestBarTable.GetTable().Columns["BDL_ORD"].Expression = "";
                nestBarTable.GetTable().Columns["LOT_ORD"].Expression = "";
            }

            nestBarTable.GetTable().Columns["SORT_BDL_ORD"].Expression = "";
            if (manageStorage)
            {
                nestBarTable.GetTable().Columns["BDL_ORD"].Expression = "";
                nestBarTable.GetTable().Columns["LOT_ORD"].Expression = "";
            }

            cuttingView.ResetNewBar();
        }

        /// <summary>
        /// Walks the bars sorted by NES_ID then BAR_IDT and skips bars with no NST_ID. Each
        /// remaining bar needs a positive lot id and is expanded into BAR_QTY units. A unit joins
        /// the first bundle that accepts it; otherwise a new bundle is created for it, and a unit
        /// that bundle refuses becomes free. Progress is raised only when the rounded percentage
        /// changes.
        /// </summary>
        public void Generate()
        {
            NestBar_Row[] nestBarSortedRows;
            NestBar_Row nestBarRow;
            int wsId;
            int wsLotId;
            int nestBarCount;
            int lastProgress;
            // wsId and wsLotId carry over between iterations, so a bar with the same WS_ID as the
            // previous one reuses the lot id without another lookup.
            wsId = -1;
            wsLotId = -1;
            cuttingView.SetBarGrp();
            OnProgressChanged(-1, "Préparer les barres...");
            nestBarSortedRows = cuttingView.NestBarTable.Select("", "NES_ID,BAR_IDT");
            OnProgressChanged(0, "Gérer toles brutes...");
            nestBarCount = 0;
            lastProgress = 0;

            for (var i = 0; i < nestBarSortedRows.Length; i++)
            {
                nestBarRow = nestBarSortedRows[i];
                nestBarCount++;
                System.Console.WriteLine(nestBarCount);
                if (!nestBarRow.NST_ID.IsNullOrDbNull())
                {
                    Bundle_Row dataRow = null;
                    if (nestBarRow.BDL_ID != DBNull.Value)
                    {
                        dataRow = bundlesTable.FindPrimaryKey(nestBarRow.BDL_ID);
                    }
                    // A bar is handled when it has no bundle row, when its bundle has BDL_TYP 2,
                    // or when BAR_QTY is above 1. For example, a single bar in a type 1 bundle is
                    // left alone, because Initialize already placed it.
                    if (dataRow == null || dataRow.BDL_TYP.ToInt32(0) == 2 || nestBarRow.BAR_QTY.ToInt32(0) > 1)
                    {
                        int paintingId;
                        int treatmentId;
                        // A value of -1 means not yet looked up. Each id is fetched at most once
                        // per source row, on first need, and reused for every unit made from that
                        // row.
                        paintingId = -1;
                        treatmentId = -1;
                        // With no WS_ID, the lot comes from the shot blasting of the group of the
                        // first child's NestDetRow, but only for cut-to-length rows; otherwise the
                        // lot stays -1. wsId is reset so the next bar with a WS_ID triggers a
                        // fresh lookup.
                        if (nestBarRow.WS_ID == DBNull.Value)
                        {
                            wsId = -1;
                            wsLotId = -1;
                            OptimizeCutting wsRow;
                            wsRow = cuttingView.FindByNestBarRow(nestBarRow);
                            if ((wsRow != null) && wsRow.IsCutToLength && (wsRow.ChildRows[0].NestDetRow != null))
                            {
                                int grpId;
                                grpId = wsRow.ChildRows[0].NestDetRow.GRP_ID.ToInt32(0);
                                wsLotId = GetShotBlasting(grpId);
                            }
                        }
                        else if (nestBarRow.WS_ID.ToInt32(0) != wsId)
                        {
                            wsId = nestBarRow.WS_ID.ToInt32(0);
                            wsLotId = GetWsLotId(nestBarRow.WS_ID.ToInt32(0));
                        }
                        // A lot id of 0 or less skips the bar completely: it stays in freeNestBars
                        // and no unit is created.
                        if (wsLotId > 0)
                        {
                            Profile_Row profileRow;
                            double nestBarWeight;
                            profileRow = cuttingView.ProfileTable.FindPrimaryKey(nestBarRow["PRF_ID"]);
                            nestBarWeight = 0;
                            // The weight stays 0 when MAT_ID is missing or not positive, or when
                            // no material row matches. That 0 then goes to GetBarsPerPacket.
                            if (nestBarRow["MAT_ID"].ToInt32(-1) > 0)

                            {
                                var materialRow = cuttingView.MaterialTable.FindPrimaryKey(nestBarRow["MAT_ID"]);
                                if (materialRow != null)
                                {
                                    nestBarWeight = profileRow.GetWeight(nestBarRow["PRF_LEN"].ToDouble(0), 0, materialRow.MAT_DENS.ToDouble(0.0));
                                }
                            }
                            // The bar is taken off the free list before placement. A unit goes
                            // back onto it only if even a freshly created bundle refuses it, so a
                            // BAR_QTY of 0 removes the bar without placing anything.
                            freeNestBars.Remove(nestBarRow);
                            var nestBarToCreate = nestBarRow.BAR_QTY.ToInt32(0);
                            // Upper bound on the bar count of a bundle, applied only to BAR_CTL 2
                            // bars when an existing bundle is tried.
                            var barPackBalcon = GetBarsPerPacket(profileRow, nestBarRow.WS_ID.ToInt32(0), nestBarWeight);
                            // The first unit is the original row; later units are temporary rows
                            // made by CreateNewTemporyBarUnit from it.
                            for (var indexNestBar = 1; indexNestBar <= nestBarToCreate; indexNestBar++)
                            {
                                BarBundle newBarBundle = null;
                                NestBar_Row tmpBarRow = nestBarRow;

                                if (indexNestBar > 1)
                                {
                                    tmpBarRow = cuttingView.CreateNewTemporyBarUnit(nestBarRow);
                                }

                                // Skips units that already belong to a bundle whose type is not 2.
                                // For a BAR_QTY 3 bar in a type 1 bundle, unit 1 (the original
                                // row) is skipped. Units 2 and 3 are skipped only if
                                // CreateNewTemporyBarUnit gave them a BDL_ID.
                                if (dataRow != null && tmpBarRow.BDL_ID != DBNull.Value && dataRow.BDL_TYP.ToInt32(0) != 2)
                                {
                                    continue;
                                }

                                for (var barBundleCount = 0; barBundleCount < barBundles.Count; barBundleCount++)
                                {
                                    // Ids are looked up lazily, only once some bundle under test
                                    // needs painting or treatment.
                                    if (paintingId < 0 && (barBundles[barBundleCount].WsBundle.Painting || paintingUnitIds.Count > 0))
                                    {
                                        paintingId = GetPaintingId(tmpBarRow);
                                    }

                                    if (treatmentId < 0 && barBundles[barBundleCount].WsBundle.Treatment)
                                    {
                                        treatmentId = GetTreatmentId(tmpBarRow);
                                    }

                                    // For BAR_CTL 2 bars the bundle must also hold fewer bars than
                                    // barPackBalcon. With a limit of 4, a bundle that already
                                    // holds 4 such bars is passed over, and the next bundle or a
                                    // new one is tried.
                                    if (barBundles[barBundleCount].CanAddNestBarRow(tmpBarRow, profileRow, paintingId, treatmentId, IsBarListed(tmpBarRow), cuttingView.NestItemTable) && (tmpBarRow.BAR_CTL.ToInt32(0) != 2 || barBundles[barBundleCount].GetListNestBarRow().Count < barPackBalcon))
                                    {
                                        newBarBundle = barBundles[barBundleCount];
                                        // When the source bar came from a type 2 bundle, an empty
                                        // matching bundle is announced through NewBarBundle just
                                        // before it receives its first bar.
                                        if ((dataRow != null) && dataRow.BDL_TYP.ToInt32(0) == 2)
                                        {
                                            if (newBarBundle.GetListNestBarRow().Count == 0)
                                            {
                                                RaiseNewBarBundle(newBarBundle);
                                            }
                                        }
                                        newBarBundle.AddNestBarRow(tmpBarRow, profileRow, paintingId, treatmentId);
                                        tmpBarRow["BDL_LSID"] = barBundleCount + 1;
                                        RaiseMoveBarBundle(newBarBundle, tmpBarRow);
                                        break;
                                    }
                                }

                                // No existing bundle accepted the unit. A new bundle for the
                                // unit's workstation is appended and announced before the unit is
                                // tested, so it stays in the list even if it refuses the unit. The
                                // BAR_CTL 2 limit is not applied here.
                                if (newBarBundle == null)
                                {
                                    WsBundle wsBundle;
                                    wsBundle = GetWsBundle(tmpBarRow.WS_ID.ToInt32(0), wsLotId, SharedWsBundleData);
                                    if (paintingId < 0 && (wsBundle.Painting || paintingUnitIds.Count > 0))
                                    {
                                        paintingId = GetPaintingId(tmpBarRow);
                                    }

                                    if (treatmentId < 0 && wsBundle.Treatment)
                                    {
                                        treatmentId = GetTreatmentId(tmpBarRow);
                                    }

                                    BundleSort? bundleSort = null;
                                    if (isAutoSort)
                                    {
                                        // The numeric parameter is converted to BundleSort;
                                        // LengthAsc is used when it cannot be converted.
                                        bundleSort = cuttingView.WsParamTable.GetParameterValue(tmpBarRow.WS_ID.ToInt32(0), "WS_LOT_NEST_OPT", WsParamType.Numeric).ToEnumVal<BundleSort>(BundleSort.LengthAsc);
                                    }
                                    newBarBundle = new BarBundle(wsBundle, null, bundleSort);
                                    barBundles.Add(newBarBundle);
                                    RaiseNewBarBundle(newBarBundle);
                                    if (newBarBundle.CanAddNestBarRow(tmpBarRow, profileRow, paintingId, treatmentId, IsBarListed(tmpBarRow), cuttingView.NestItemTable))
                                    {
                                        newBarBundle.AddNestBarRow(tmpBarRow, profileRow, paintingId, treatmentId);
                                        // The new bundle was just appended, so Count is its
                                        // 1-based position.
                                        tmpBarRow["BDL_LSID"] = barBundles.Count;
                                        RaiseMoveBarBundle(newBarBundle, tmpBarRow);
                                    }
                                    else
                                    {
                                        freeNestBars.Add(tmpBarRow);
                                    }
                                }
                            }

                        }
                    }
                }
                int percentProgress;
                // Math.Round rounds halves to even by default: 1 of 8 rows gives 12.5, reported as
                // 12. With 250 rows, bar 3 gives 1.2, reported as 1.
                percentProgress = (int)Math.Round(((double)nestBarCount / nestBarSortedRows.Length) * 100);

                if (percentProgress != lastProgress)
                {
                    lastProgress = percentProgress;
                    OnProgressChanged(lastProgress, "Gérer toles brutes...");
                }
            }

            // Sent even when there are no rows; the loop body, and its division, never runs then.
            OnProgressChanged(100, "Gérer toles brutes...");
        }

        /// <summary>
        /// Works nest by nest. Exported bundles keep their order; only their LOT_ORD is rewritten,
        /// and they set the highest BDL_ORD and BAR_IDT used so far. Exported free bars can also
        /// raise that highest BAR_IDT. Non-exported bundles then get Bundle rows and consecutive
        /// orders. Finally unexported bars without an identifier receive the next BAR_IDT values.
        /// </summary>
        public void Validate()
        {
            int bundleOrder;
            int lotOrder;
            int maxBarIdt;
            int nestbarsCount;
            int lastProgress;
            HashSet<int> numberedBarIds;
            HashSet<int> bundledBarIds;
            Bundle_Row bundleRow;
            List<BarBundle> barBundleWithoutNestId;
            List<NestBar_Row> listNestBar;
            int percentProgress;
            OnProgressChanged(0, "Gérer les ponts et identifications des tôles bruts...");
            foreach (var nestBarIdx in nestIds)
            {
                OnProgressChanged(-1, "Gérer les ponts et identifications des tôles bruts...");
                // All counters and sets restart for each nest, so BDL_ORD, LOT_ORD and new BAR_IDT
                // values are numbered within a nest.
                bundleOrder = 0;
                lotOrder = 0;
                maxBarIdt = 0;
                numberedBarIds = new HashSet<int>();
                bundleRow = null;
                barBundleWithoutNestId = new List<BarBundle>();
                foreach (var barBundle in barBundles)
                {
                    if (barBundle.NesId == nestBarIdx)
                    {
                        if (barBundle.Export)
                        {
                            bundleRow = barBundle.BundleRow;
                            // bundleOrder ends as the highest BDL_ORD among exported bundles of
                            // this nest. With orders 1 and 3, the new bundles below get 4, 5 and
                            // so on.
                            if ((bundleRow != null) && bundleRow.BDL_ORD.ToInt32(0) > bundleOrder)
                            {
                                bundleOrder = bundleRow.BDL_ORD.ToInt32(0);
                            }

                            listNestBar = barBundle.GetListNestBarRow();
                            // Exported bundles get LOT_ORD 1..n in list order. Their BAR_IDT
                            // values are kept and only raise maxBarIdt.
                            lotOrder = 0;

                            for (var nestBar = 0; nestBar < listNestBar.Count; nestBar++)
                            {
                                lotOrder += 1;
                                if (listNestBar[nestBar]["BAR_IDT"].ToInt32(0) > maxBarIdt)
                                {
                                    maxBarIdt = listNestBar[nestBar]["BAR_IDT"].ToInt32(0);
                                }

                                listNestBar[nestBar]["LOT_ORD"] = lotOrder;
                            }
                        }
                        else
                        {
                            barBundleWithoutNestId.Add(barBundle);
                        }
                    }
                }
                // Holds the BAR_ID of every bar placed in a non-exported bundle, so the final
                // sweep does not number those bars again.
                bundledBarIds = new HashSet<int>();
                foreach (var nestBarRow in freeNestBars)
                {
                    if (nestBarRow.NES_ID.ToInt32(0) == nestBarIdx
                                        && nestBarRow.BAR_EXP.ToInt32(0) == 1)
                    {
                        if (nestBarRow.BAR_IDT.ToInt32(0) > maxBarIdt)
                        {
                            maxBarIdt = nestBarRow.BAR_IDT.ToInt32(0);
                        }
                    }
                }
                nestbarsCount = 0;

                lastProgress = 0;
                OnProgressChanged(0, "Gérer les ponts et identifications des tôles bruts...");
                foreach (var nestsBarBundle in barBundleWithoutNestId)
                {
                    nestbarsCount++;
                    System.Console.WriteLine(nestbarsCount.ToString() + " / " + barBundleWithoutNestId.Count.ToString());
                    bundleRow = nestsBarBundle.BundleRow;
                    listNestBar = nestsBarBundle.GetListNestBarRow();
                    // Only bundles whose first bar is in this nest are handled. Empty bundles get
                    // no Bundle row but still count toward progress.
                    if (listNestBar.Count > 0 && listNestBar[0].NES_ID.ToInt32(0) == nestBarIdx)
                    {
                        // A missing Bundle row is created for this nest with a placeholder BDL_ORD
                        // of -1, replaced at once. Its BDL_ID is then copied into each bar.
                        if (bundleRow == null)
                        {
                            bundleRow = new Bundle_Row(bundlesTable.GetTable());
                            bundleRow.NES_ID = listNestBar[0].NES_ID;
                            bundleRow.BDL_ORD = -1;
                            bundlesTable.NewRow(bundleRow);
                        }
                        bundleOrder++;
                        bundleRow.BDL_ORD = bundleOrder;
                        lotOrder = 0;
                        NestBar_Row nestBarRowloop = null;
                        for (var i = 0; i < listNestBar.Count; i++)
                        {
                            nestBarRowloop = listNestBar[i];
                            nestBarRowloop.BDL_ID = bundleRow.BDL_ID;
                            bundledBarIds.Add(nestBarRowloop.BAR_ID.ToInt32(0));
                            // One BAR_CTL 2 bar is enough to make the bundle type 1. No branch
                            // here sets any other type.
                            if (nestBarRowloop.BAR_CTL.ToInt32(0) == 2)
                            {
                                bundleRow.BDL_TYP = 1;
                            }
                            // Later writes go to the row this call returns, which is why BDL_ID is
                            // assigned again below.
                            nestBarRowloop = cuttingView.AddNewOptimizeCuttingForTemporyBarIfNecessary(nestBarRowloop);
                            // Unexported bars continue the nest's sequence: with maxBarIdt 12, the
                            // next two get 13 and 14.
                            if (nestBarRowloop.BAR_EXP.ToInt32(0) == 0)
                            {
                                maxBarIdt += 1;
                                nestBarRowloop.BAR_IDT = maxBarIdt;
                                numberedBarIds.Add(nestBarRowloop.BAR_ID.ToInt32(0));
                            }
                            lotOrder += 1; nestBarRowloop.BDL_ID = bundleRow.BDL_ID;
                            nestBarRowloop["BDL_ORD"] = bundleRow.BDL_ORD;
                            nestBarRowloop.LOT_ORD = lotOrder;
                        }

                        // Treatment and painting are read from the bundle's last bar. Only
                        // positive ids are written; otherwise the Bundle row keeps its current
                        // value.
                        if (nestsBarBundle.WsBundle.Treatment)
                        {
                            var treatmentId = GetTreatmentId(nestBarRowloop);
                            if (treatmentId > 0)
                            {
                                bundleRow.TRT_ID = treatmentId;
                            }
                        }

                        if (nestsBarBundle.WsBundle.Painting)
                        {
                            var paintingId = GetPaintingId(nestBarRowloop);
                            if (paintingId > 0)
                            {
                                bundleRow.PNT_ID = paintingId;
                            }
                        }
                        // For type 1 bundles, the packet size comes from the profile of the last
                        // bar's cutting row. Inputs are the bar count and that row's packet width,
                        // height and CncPacketImbU. The row count goes to BDL_QTY_WDT and the
                        // column count to BDL_QTY_HEI.
                        if (bundleRow.BDL_TYP.ToInt32(0) == 1)
                        {
                            var wsRow = cuttingView.FindByNestBarRow(nestBarRowloop);
                            if (wsRow != null)
                            {

                                Profile_Row prfRow = cuttingView.ProfileTable.FindPrimaryKey(wsRow.NestDorrevikRow.PRF_ID);
                                double widthPacket = 0;
                                double heightPacket = 0;
                                int nbRow = 0;
                                int nbCol = 0;
                                prfRow.GetWidthHeightPacket(listNestBar.Count, wsRow.CncPacketWidth, wsRow.CncPacketHeight,
                                    wsRow.CncPacketImbU, out widthPacket, out heightPacket, out nbRow, out nbCol);
                                bundleRow.BDL_HEI = heightPacket;
                                bundleRow.BDL_QTY_HEI = nbCol;
                                bundleRow.BDL_WDT = widthPacket;
                                bundleRow.BDL_QTY_WDT = nbRow;
                                bundleRow.BDL_DIM_MAN = 0;
                            }
                        }
                    }

                    percentProgress = (int)Math.Round(((double)nestbarsCount / barBundleWithoutNestId.Count) * 100);

                    if (percentProgress != lastProgress)
                    {
                        lastProgress = percentProgress;
                        OnProgressChanged(lastProgress, "Gérer les ponts et identifications des tôles bruts...");
                    }
                }
                OnProgressChanged(-1, "Gérer les ponts et identifications des tôles bruts...");
                // Free, unexported bars of this nest are numbered after the bundled ones.
                for (var i = 0; i < freeNestBars.Count; i++)
                {
                    var nestBar = freeNestBars[i];
                    if (nestBar.NES_ID.ToInt32(0) == nestBarIdx)
                    {
                        if (nestBar.BAR_EXP.ToInt32(0) == 0)
                        {
                            nestBar = cuttingView.AddNewOptimizeCuttingForTemporyBarIfNecessary(nestBar);

                            maxBarIdt += 1;
                            nestBar.BAR_IDT = maxBarIdt;
                            numberedBarIds.Add(nestBar.BAR_ID.ToInt32(0));
                        }
                    }
                }
                // Sweeps every bar of this nest. Any unexported bar that is neither in a
                // non-exported bundle nor already numbered gets the next BAR_IDT. This includes
                // unexported bars in exported bundles.
                foreach (var nestBarRow in nestBarTable)
                {
                    int barId = nestBarRow.BAR_ID.ToInt32(0);
                    if (nestBarRow.NES_ID.ToInt32(0) == nestBarIdx)
                    {
                        if (nestBarRow.BAR_EXP.ToInt32(0) == 0)
                        {
                            if (!bundledBarIds.Contains(barId))
                            {
                                if (!numberedBarIds.Contains(barId))
                                {
                                    maxBarIdt += 1;
                                    nestBarRow.BAR_IDT = maxBarIdt;
                                }
                            }
                        }
                    }
                }
            }
            OnProgressChanged(100, "Gérer les ponts et identifications des tôles bruts...");
        }
        /// <summary>
        /// Returns the first bundle in list order that reports the bar, or null.
        /// </summary>
        public BarBundle FindBarBundle(NestBar_Row nestBarRow)
        {
            BarBundle result = null;
            foreach (var barBundle in barBundles)
            {
                if (barBundle.FindNestBar(nestBarRow))
                {
                    result = barBundle;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// A null bundle is ignored and a negative index becomes 0. A bundle with no bars first
        /// takes the WsBundle of the bar's workstation. paintnewSectorId carries the painting id
        /// and maxBarId the treatment id; both stay -1 when the WsBundle does not call for them.
        /// </summary>
        public void AddNestBarToBarBundle(BarBundle bundle, NestBar_Row nestBarRow, int index = 999)
        {
            if (bundle != null)
            {
                if (index < 0)
                {
                    index = 0;
                }

                if (!bundle.HaveBar)
                {
                    bundle.SetWsBundle(GetWsBundle(nestBarRow.WS_ID.ToInt32(0), GetWsLotId(nestBarRow.WS_ID.ToInt32(0)), SharedWsBundleData));
                }

                var paintnewSectorId = -1;
                var maxBarId = -1;

                if (bundle.WsBundle.Painting || bundle.WsBundle.BradavanPaintingLotUnit.Count > 0)
                {
                    paintnewSectorId = GetPaintingId(nestBarRow);
                }

                if (bundle.WsBundle.Treatment)
                {
                    maxBarId = GetTreatmentId(nestBarRow);
                }
                bundle.ForceAddNestBarRow(nestBarRow, cuttingView.ProfileTable.FindPrimaryKey(nestBarRow["PRF_ID"]), paintnewSectorId, maxBarId, IsBarListed(nestBarRow), cuttingView.NestItemTable, index, false);
            }
        }

        /// <summary>
        /// Does nothing for a null bundle.
        /// </summary>
        public void RemoveNestBarToBarBundle(BarBundle bundle, NestBar_Row nestBarRow)
        {
            if (bundle != null)
            {
                bundle.RemoveNestBarRow(nestBarRow, cuttingView, IsBarListed(nestBarRow));
            }
        }

        /// <summary>
        /// Only changes the list; no event is raised and BDL_LSID values already written stay as
        /// they were.
        /// </summary>
        public void RemoveBarBundle(BarBundle bundle)
        {
            barBundles.Remove(bundle);
        }

        /// <summary>
        /// The position chosen here decides where the bundle falls in Generate's first-fit scan and
        /// in Validate's numbering.
        /// </summary>
        public void InsertBarBundle(BarBundle bundle, int index)
        {
            barBundles.Insert(index, bundle);
        }

        /// <summary>
        /// Memoizes the factory result for each group, whatever its value, so each group is queried
        /// once.
        /// </summary>
        private int GetShotBlasting(int groupId)
        {
            int shotBlasting;
            if (shotBlastingByGroup.ContainsKey(groupId))
            {
                shotBlasting = shotBlastingByGroup[groupId];
            }
            else
            {
                shotBlasting = Ws.Ws_Factory.GetShotBlastingForGroup(groupId);
                shotBlastingByGroup.Add(groupId, shotBlasting);
            }
            return shotBlasting;
        }

        /// <summary>
        /// MAX_BAR_IDT and BDL_ORD1 default a null source to 0. SORT_BDL_ORD puts bars without a
        /// positive BDL_ORD1 last: 3 stays 3, while 0 becomes 999999999. The manageStorage
        /// expressions are set after the clearing step and replace it.
        /// </summary>
        private void Initialize()
        {
            if (!isCheckMode)
            {
                nestBarTable.GetTable().Columns["MAX_BAR_IDT"].Expression = "IsNull(MAX_BAR_IDT1,0)";
                nestBarTable.GetTable().Columns["BDL_ORD1"].Expression = "IsNull(BDL_ORD,0)";
                nestBarTable.GetTable().Columns["BDL_ORD"].Expression = "";
                nestBarTable.GetTable().Columns["LOT_ORD"].Expression = "";
            }
            nestBarTable.GetTable().Columns["SORT_BDL_ORD"].Expression = "IIF(BDL_ORD1>0, BDL_ORD1,999999999)";
            if (manageStorage)
            {
                nestBarTable.GetTable().Columns["BDL_ORD"].Expression = "IIF(NST_ID>0, BDL_ORD1,999999999)";
                nestBarTable.GetTable().Columns["LOT_ORD"].Expression = "IIF(NST_ID>0, LOT_ORD1,999999999)";
            }
            // Collects the distinct nest ids. SORT_BDL_ORD is copied into the plain column
            // SORT_BDL_ORD1, so the default view's sort keeps a stored value after Dispose clears
            // the expression.
            foreach (var nestBarRow in nestBarTable)
            {
                if (nestIds.IndexOf(nestBarRow.NES_ID.ToInt32(0)) < 0)
                {
                    nestIds.Add(nestBarRow.NES_ID.ToInt32(0));
                }
                nestBarRow["SORT_BDL_ORD1"] = nestBarRow["SORT_BDL_ORD"];
            }
            nestBarTable.GetTable().DefaultView.Sort = "SORT_BDL_ORD1";
            // Rebuilds a BarBundle for each Bundle row in BDL_ORD order, with its bars sorted by
            // SORT_BDL_ORD. The lot is found from the first bar as in Generate. Rows with no bars
            // or no positive lot get no BarBundle. Type 2 bundles are created empty for Generate
            // to fill.
            if (bundlesTable != null)
            {
                DataRow[] bundleRows = bundlesTable.SelectDataRows("", "BDL_ORD");
                for (var bundleIndex = 0; bundleIndex < bundleRows.Length; bundleIndex++)
                {
                    Bundle_Row bundleRow = bundleRows[bundleIndex].ToSpRow<Bundle_Row>();

                    DataRow[] bundleNestBarRows = nestBarTable.SelectDataRows("BDL_ID=" + bundleRow.BDL_ID?.ToString(), "SORT_BDL_ORD");
                    if (bundleNestBarRows != null)
                    {
                        if (bundleNestBarRows.Length != 0)
                        {
                            NestBar_Row nestBarRow = bundleNestBarRows[0].ToSpRow<NestBar_Row>();
                            int wsLotId = -1;
                            if (nestBarRow.WS_ID == DBNull.Value)
                            {
                                OptimizeCutting wsRow = cuttingView.FindByNestBarRow(nestBarRow);
                                if (wsRow != null)
                                {
                                    if (wsRow.IsCutToLength)
                                    {
                                        OptimizeCuttingItem wsItem = wsRow.ChildRows[0];
                                        if (wsItem.NestDetRow != null)
                                        {
                                            wsLotId = GetShotBlasting(wsItem.NestDetRow.GRP_ID.ToInt32(0));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                wsLotId = GetWsLotId(nestBarRow.WS_ID.ToInt32(0));
                            }
                            if (wsLotId > 0)
                            {
                                int paintingId = -1;
                                int treatmentId = -1;
                                BundleSort? bundleSort = null;
                                // NewBarBundle fires before the bundle is appended to barBundles.
                                BarBundle barBundle = new BarBundle(GetWsBundle(nestBarRow.WS_ID.ToInt32(0), wsLotId, SharedWsBundleData), bundleRow, bundleSort);
                                RaiseNewBarBundle(barBundle);
                                barBundles.Add(barBundle);
                                if (barBundle.WsBundle.Painting)
                                {
                                    paintingId = GetPaintingId(nestBarRow);
                                }
                                if (barBundle.WsBundle.Treatment)
                                {
                                    treatmentId = GetTreatmentId(nestBarRow);
                                }
                                if (bundleRow.BDL_TYP.ToInt32(0) < 2)
                                {
                                    // One profile, taken through the first bar's NST_ID, is used
                                    // for every bar of the bundle.
                                    Profile_Row profileRow = cuttingView.ProfileTable.FindPrimaryKey(cuttingView.NestDorrevikTable.FindPrimaryKey(nestBarRow.NST_ID).PRF_ID);
                                    for (var barIndex = 0; barIndex < bundleNestBarRows.Length; barIndex++)
                                    {
                                        nestBarRow = bundleNestBarRows[barIndex].ToSpRow<NestBar_Row>();
                                        barBundle.ForceAddNestBarRow(nestBarRow, profileRow, paintingId, treatmentId, IsBarListed(nestBarRow), cuttingView.NestItemTable, 999, isCheckMode);
                                        RaiseMoveBarBundle(barBundle, nestBarRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Seeds the free list with bars that have no Bundle row or a type 2 one, ordered by
            // BDL_ORD1, MAX_BAR_IDT1, LOT_ORD1, BAR_IDT. Bars without NST_ID are included.
            NestBar_Row[] sortedNestBarRows = nestBarTable.Select("", "BDL_ORD1,MAX_BAR_IDT1,LOT_ORD1,BAR_IDT");

            for (var i = 0; i < sortedNestBarRows.Length; i++)
            {
                NestBar_Row nestBarRow = sortedNestBarRows[i];
                Bundle_Row bundleRow = null;
                if (nestBarRow.BDL_ID != DBNull.Value)
                {
                    bundleRow = bundlesTable.FindPrimaryKey(nestBarRow.BDL_ID);
                }
                if (bundleRow == null || bundleRow.BDL_TYP.ToInt32(0) == 2)
                {
                    freeNestBars.Add(nestBarRow);
                }
            }
        }

        /// <summary>
        /// Returns the cached WsBundle for the workstation or builds one. The filter uses both ids
        /// when wsId is positive, otherwise only the lot. CanBundleExplosion comes from LOT_BDL_EXP
        /// of the first match and keeps its default when nothing matches.
        /// </summary>
        private WsBundle GetWsBundle(int wsId, int wsLotId, WsBundleData data = null)
        {
            string filter;
            WsBundle wsBundle = null;
            if (wsBundles.Contains(wsId))
            {
                wsBundle = wsBundles[wsId];
            }
            else
            {
                wsBundle = new WsBundle(wsId, wsLotId, data);
                if (wsId > 0)
                {
                    filter = string.Format("WS_Id={0} And WS_LOT_ID={1}", wsId, wsLotId);
                }
                else
                {
                    filter = "WS_LOT_ID=" + wsLotId.ToString();
                }

                var paintingOrBundleExpl = wsBeforeTable.Select(filter);
                if (paintingOrBundleExpl != null)
                {
                    if (paintingOrBundleExpl.Length != 0)
                    {
                        wsBundle.CanBundleExplosion = paintingOrBundleExpl[0]["LOT_BDL_EXP"].ToInt32(0) > 0;
                    }
                }
                wsBundle.BradavanPaintingLotUnit = paintingUnitIds;
                wsBundles.Add(wsBundle);
            }
            return wsBundle;
        }

        /// <summary>
        /// Takes the first wsBeforeTable row whose WS_Id matches. A null WS_Id reads as 0, so a
        /// wsId of 0 can match such rows.
        /// </summary>
        private int GetWsLotId(int wsId)
        {
            int wsLotId;
            if (wsLotIds.ContainsKey(wsId))
            {
                return wsLotIds[wsId];
            }
            for (var rowIndex = 0; rowIndex < wsBeforeTable.Rows.Count; rowIndex++)
            {
                if (wsBeforeTable.Rows[rowIndex]["WS_Id"].ToInt32(0) == wsId)
                {
                    wsLotId = wsBeforeTable.Rows[rowIndex]["WS_LOT_ID"].ToInt32(0);
                    wsLotIds.Add(wsId, wsLotId);
                    return wsLotId;
                }
            }
            wsLotIds.Add(wsId, -1);
            return -1;
        }

        /// <summary>
        /// Only when MebRegroupPainting is on does it return PNT_ID of the first child's
        /// NestDetRow, with a null PNT_ID read as 0. Every other path gives -1.
        /// </summary>
        private int GetPaintingId(NestBar_Row nestBarRow)
        {
            OptimizeCutting wsRow;
            if (ValvoNia.Base.Param.MebRegroupPainting)
            {
                wsRow = cuttingView.FindByNestBarRow(nestBarRow);
                if (wsRow != null)
                {
                    if (wsRow.ChildRows.Count > 0 && wsRow.ChildRows[0].NestDetRow != null)
                    {
                        return wsRow.ChildRows[0].NestDetRow.PNT_ID.ToInt32(0);
                    }
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// MebDistinctTreatment takes precedence and uses the bar's own TRT_ID, or -1 when missing.
        /// Otherwise MebRegroupTreatment reads TRT_ID from the first child's NestDetRow, and all
        /// else gives -1.
        /// </summary>
        private int GetTreatmentId(NestBar_Row nestBarRow)
        {
            OptimizeCutting wsRow;
            if (ValvoNia.Base.Param.MebDistinctTreatment)
            {
                return nestBarRow["TRT_ID"].ToInt32(-1);
            }
            if (ValvoNia.Base.Param.MebRegroupTreatment)
            {
                wsRow = cuttingView.FindByNestBarRow(nestBarRow);
                if (wsRow != null)
                {
                    if (wsRow.ChildRows.Count > 0 && wsRow.ChildRows[0].NestDetRow != null)
                    {
                        return wsRow.ChildRows[0].NestDetRow.TRT_ID.ToInt32(0);
                    }
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// A bar is listed when the storage row for its workstation, profile and MAX_BAR_IDT has
        /// BAR_BRADAVAN 1. A missing MAX_BAR_IDT is looked up as -1. With no storage rows or no profile,
        /// the result is false.
        /// </summary>
        private bool IsBarListed(NestBar_Row nestBarRow)
        {
            int maxBarIDT;
            bool result;
            DataRow[] storageRows;
            result = false;
            if (stockageWsCutTable != null && stockageWsCutTable.Rows.Count > 0)
            {
                if (nestBarRow["PRF_ID"] == DBNull.Value)
                {
                    return result;
                }
                maxBarIDT = -1;
                if (!CompareFunctions.NullOrDbNull(nestBarRow["MAX_BAR_IDT"]))
                {
                    maxBarIDT = nestBarRow["MAX_BAR_IDT"].ToInt32(0);
                }
                // Example filter for WS_ID 5, PRF_ID 12 and no MAX_BAR_IDT: "WS_Id=5 And PRF_ID=12
                // And MAX_BAR_IDT=-1". The first matching row decides.
                storageRows = stockageWsCutTable.Select((nestBarRow.WS_ID.IsNullOrDbNull() ? "WS_Id IS NULL" : "WS_Id=" + nestBarRow.WS_ID.ToString()) + " And PRF_ID=" + nestBarRow["PRF_ID"]?.ToString() + " And MAX_BAR_IDT=" + maxBarIDT.ToString());
                if (storageRows.Length != 0)
                {
                    result = storageRows[0]["BAR_BRADAVAN"].ToInt32(0) == 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Each raise helper invokes its delegate only when at least one handler is attached.
        /// </summary>
        private void RaiseNewBarBundle(BarBundle barBundle)
        {
            if (newBarBundleHandler != null)
            {
                newBarBundleHandler(this, new NewBarBundleEventArgs(barBundle));
            }
        }

        private void RaiseMoveBarBundle(BarBundle barBundle, NestBar_Row nestBarRow)
        {
            if (moveBarBundleHandler != null)
            {
                moveBarBundleHandler(this, new MoveBarBundleEventArgs(barBundle, nestBarRow));
            }
        }

        private void RaiseNewNestBarRow(NestBar_Row sourceRow, NestBar_Row newRow)
        {
            if (newNestBarRowHandler != null)
            {
                newNestBarRowHandler(this, new NewNestBarRowEventArgs(sourceRow, newRow));
            }
        }

        /// <summary>
        /// Prefers the cutting view's current NestingRow and otherwise looks the nesting up by the
        /// bar's NES_ID.
        /// </summary>
        private bool IsNestingTypeOne(NestBar_Row nestBarRow)
        {
            Nesting_Row result;
            result = cuttingView.NestingRow;
            if (result == null)
            {
                if (cuttingView.NestingTable != null)
                {
                    result = cuttingView.NestingTable.FindPrimaryKey(nestBarRow.NES_ID);
                }
            }
            return result.NES_TYP.ToInt32(0) == 1;
        }

        /// <summary>
        /// Reads the workstation's bundle height, width, explosion flags and spider arm length; the
        /// arm length defaults to 99999. It returns the last entry of the profile's list, so [2, 4,
        /// 6] gives 6, and an empty list gives 1.
        /// </summary>
        private int GetBarsPerPacket(Profile_Row profileRow, int wsId, double barWeight)
        {
            List<int> result;
            double maxBundleWidth;
            bool explosiblePack;
            bool singleSizeExplosiblePack;
            bool singlePackFormat;
            double spiderArmLength;
            var packMaxHeight = cuttingView.WsParamTable.GetParameterValue(wsId, "WS_BDL_HEI", WsParamType.Numeric).ToDouble(0);
            maxBundleWidth = cuttingView.WsParamTable.GetParameterValue(wsId, "WS_BDL_WDT", WsParamType.Numeric).ToDouble(0);
            explosiblePack = cuttingView.WsParamTable.GetParameterValue(wsId, "WS_BDL_EXP", WsParamType.Numeric).ToBoolean(false);
            singleSizeExplosiblePack = cuttingView.WsParamTable.GetParameterValue(wsId, "WS_BDL_EXP_ONE", WsParamType.Numeric).ToBoolean(false);
            singlePackFormat = cuttingView.WsParamTable.GetParameterValue(wsId, "WS_BDL_ONE_FMT", WsParamType.Numeric).ToBoolean(false);
            spiderArmLength = cuttingView.WsParamTable.GetParameterValue(wsId, "WS_SPI_ARM_LEN", WsParamType.Numeric).ToDouble(99999);
            result = profileRow.GetNbBarOnPacket(packMaxHeight, maxBundleWidth, explosiblePack, singleSizeExplosiblePack, singlePackFormat, barWeight, spiderArmLength);
            if (result.Count <= 0)
            {
                return 1;
            }
            return result[result.Count - 1];
        }
        #region ProgressChangedEventHandler
        /// <summary>
        /// Combines or removes the handler and retries until CompareExchange confirms no other
        /// thread changed the delegate in between. The other two events use plain += and -=.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            add
            {
                ProgressChangedEventHandler d;
                var a = progressChangedHandler;
                ProgressChangedEventHandler b;
                do
                {
                    b = a;
                    d = (ProgressChangedEventHandler)Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref progressChangedHandler, d, b);
                } while (a != b);
            }
            remove
            {
                ProgressChangedEventHandler d;
                var a = progressChangedHandler;
                ProgressChangedEventHandler b;
                do
                {
                    b = a;
                    d = (ProgressChangedEventHandler)Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref progressChangedHandler, d, b);
                } while (a != b);
            }
        }

        /// <summary>
        /// Percent -1 is sent before indeterminate phases and 0 to 100 during loops; the user state
        /// is always null.
        /// </summary>
        protected virtual void OnProgressChanged(int percent, string statusText)
        {
            if (progressChangedHandler != null)
            {
                progressChangedHandler(this, new ProgressChangedEventArgs(percent, statusText, null));
            }
        }

        #endregion

        #region NewBarBundleEventHandler

        public event NewBarBundleEventHandler NewBarBundle
        {
            add
            {
                newBarBundleHandler += value;
            }
            remove
            {
                newBarBundleHandler -= value;
            }
        }

        #endregion

        #region MoveBarBundleEventHandler

        public event MoveBarBundleEventHandler MoveBarBundle

        {

            add
            {
                moveBarBundleHandler += value;
            }
            remove
            {
                moveBarBundleHandler -= value;
            }
        }

        #endregion

        #region BarBundleCollection

        /// <summary>
        /// Keys each WsBundle by its WsIDCut, which GetWsBundle tests against workstation ids.
        /// </summary>
        private class BarBundleCollection : KeyedCollection<int, WsBundle>
        {


            protected override int GetKeyForItem(WsBundle item)
            {
                return item.WsIDCut;
            }
        }

        #endregion

        /// <summary>
        /// Returns the live list rather than a copy, so callers see later changes and can alter it.
        /// </summary>
        public List<BarBundle> BradavanBarBundle
        {
            get
            {
                return barBundles;
            }
        }

        /// <summary>
        /// Returns the live free-bar list, including temporary units Generate added.
        /// </summary>
        public List<NestBar_Row> BradavanNestBar
        {
            get
            {
                return freeNestBars;
            }
        }

        /// <summary>
        /// Sorts by the columns Validate fills: bundle order, then position within the bundle, then
        /// bar identifier.
        /// </summary>
        public const string DefaultSortString = "BDL_ORD,LOT_ORD,BAR_IDT";

        /// <summary>
        /// Created on first use. Every WsBundle built by GetWsBundle in this instance receives this
        /// same object.
        /// </summary>
        private WsBundleData SharedWsBundleData
        {
            get
            {
                if (wsBundleData == null)
                {
                    wsBundleData = new WsBundleData();
                }

                return wsBundleData;
            }
        }
    }
}
