/*
 * Turns database tables for nesting details, stock, nest bars and workstation gaps into the
 * in-memory MaterialData model used for plate nesting, and writes nesting results back into bar
 * and tool rows. FillNestParts, FillNestGaps, FillStockPlates and FillNestings each fill one part
 * of a MaterialData. FillNestings links each bar to the StockPlates that FillStockPlates left on
 * the same object, so stock plates must be filled first for that link to be made. UpdateStage
 * reads stages through the workstation's application proxy, stamps file dates through
 * UpdateAgiFileDateUTC and, for the cutting stage, rebuilds tool rows with AddNestBarDrill and
 * GetToolCodeSolrozo. The CreateFrom overloads and the equivalence lookups build deduplicated
 * lists from tables, and the class keeps no state of its own between calls.
 */
using LanguageFilteredSet = global::lm;
using Math = System.Math;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Production;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Base.ExecutionClass;
using NormeLin.Base.Profile;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using ValvoNia.Base.Collections;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Fnc.Tools;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Part;
using NormeLin.Plm.WsPlateGap;
using NormeLin.Base.Tracking;
using NormeLin.Base.Heat;
using NormeLin.Base.Certificate;
using NormeLin.Base.Supplier;
using NormeLin.Base.Equivalence;
using ValvoNia.Base.Module;
using NormeLin.Base.PlateBizLen;
using NormeLin.Plm.WsPlateBizLenExcl;
using NormeLin.Base.Location;
using NormeLin.Base.Storage;
using System.Data;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Base.MaterialEquality;

namespace NormeLin.Plm.PlateNesting
{
    using PlateNesting = Jalvavel.Solrozo.Base.Model.PlateNesting;
    public static class PlateNestingHelper
    {
        /// <summary>
        /// Builds the business-length list from its table, then registers one exclusion per
        /// exclusion row. The exclusion includes the thickness when PLBL_THK holds a value, and
        /// otherwise uses length and width alone. A missing length or width becomes 0. The null
        /// check on the exclusion table runs first, so it throws even when the factory would return
        /// null. When the factory returns null, null is returned and no exclusion row is read.
        /// </summary>
        public static PlateBizLenList CreatePlateBizLenListFrom(PlateBizLen_Table plateBizLenTable,
            WsPlateBizLenExcl_Table wsPlateBizLenExclTable)
        {
            if (wsPlateBizLenExclTable == null) throw new ArgumentNullException();
            double length = 0, width = 0;
            var plateBizLenList = PlateBizLen_Factory.CreatePlateBizLenListFrom(plateBizLenTable);
            if (plateBizLenList != null)
            {
                foreach (WsPlateBizLenExcl_Row wsPlbzLenExcl in wsPlateBizLenExclTable)
                {
                    length = wsPlbzLenExcl.PLBL_LEN.ToDouble(0);
                    width = wsPlbzLenExcl.PLBL_WDT.ToDouble(0);
                    if (!CompareFunctions.NullOrDbNull(wsPlbzLenExcl.PLBL_THK))
                        plateBizLenList.AddExclusion(length, width, wsPlbzLenExcl.PLBL_THK.ToDouble(0));
                    else
                        plateBizLenList.AddExclusion(length, width);
                }
            }
            return plateBizLenList;
        }

        /// <summary>
        /// Expands the list's Exclusion dictionary back into rows. Each length/width key yields one
        /// row per listed thickness, or a single row without thickness when its list is empty. For
        /// example, a key of 3000 x 1500 with thicknesses 10 and 12 gives two rows, and the same
        /// key with an empty list gives one. Returns null when there are no exclusions. The
        /// argument must not be null, since its Exclusion is read directly.
        /// </summary>
        public static List<PlateBizLen_Row> GetExcludedPlateBizLengths(PlateBizLenList plateBizLenList)
        {
            PlateBizLen_Row plateBizLenRow;
            PlateBizLen_Table currentTable = null;
            if (plateBizLenList.Exclusion.Count > 0)
            {
                // The table fetched for id -1 serves as the container for the new rows. The result
                // lists every row it holds after they are added, so any rows it was fetched with
                // come back too.
                currentTable = PlateBizLen_Factory.GetById(-1);
                foreach (var key in plateBizLenList.Exclusion.Keys)
                {
                    if (plateBizLenList.Exclusion[key].Count > 0)
                    {
                        foreach (var thickness in plateBizLenList.Exclusion[key])
                        {
                            plateBizLenRow = new PlateBizLen_Row(currentTable.GetTable());
                            plateBizLenRow.PLBL_LEN = key.Length;
                            plateBizLenRow.PLBL_WDT = key.Width;
                            plateBizLenRow.PLBL_THK = thickness;
                            currentTable.NewRow(plateBizLenRow);
                        }
                    }
                    else
                    {
                        plateBizLenRow = new PlateBizLen_Row(currentTable.GetTable());
                        plateBizLenRow.PLBL_LEN = key.Length;
                        plateBizLenRow.PLBL_WDT = key.Width;
                        currentTable.NewRow(plateBizLenRow);
                    }
                }
            }
            if (currentTable == null)
                return null;
            return currentTable.OfType<PlateBizLen_Row>().ToList();
        }

        /// <summary>
        /// Fills md.NestParts with one NestPart per nesting-detail row selected for this material.
        /// The row filter is built only when md.NedIds has entries, and the excluded profile ids
        /// are appended only in that case, so an empty NedIds passes an empty filter. NestParts is
        /// replaced only when at least one row is selected; otherwise whatever md already held
        /// stays.
        /// </summary>
        public static void FillNestParts(MaterialData md,
            Nestdet_Table nestdetTable,
            PlateParameter autoPlateParameters,
            DataTable nestDetStandartEdgeGap, int mefId = 0, PlateNestingDataManager plateNestingDataManager = null)
        {
            if (nestdetTable != null)
            {
                // Logs every NED_ID of the whole table before filtering, then the filter and the
                // ids it selected, so the two sets can be compared in the log.
                var infos = LanguageFilteredSet.iwe(1051992) + string.Join(LanguageFilteredSet.iwe(1051922),
                    nestdetTable.Select(n => n.NED_ID.ToString())) + LanguageFilteredSet.iwe(1053658);
                Log.WriteLog(LogEventType.Information, infos);
                var filter = "";
                if (md.NedIds != null && md.NedIds.Count > 0)
                {
                    filter = String.Format(LanguageFilteredSet.iwe(1053660), String.Join(LanguageFilteredSet.iwe(1051922), md.NedIds.ToArray()));
                    if (autoPlateParameters != null)
                        if (autoPlateParameters.ExcludedProfileIds != null)
                            filter += String.Format(LanguageFilteredSet.iwe(1053612), String.Join(LanguageFilteredSet.iwe(1051922), autoPlateParameters.ExcludedProfileIds.ToArray()));
                }

                // SelectDataRows runs the filter against the table and gives raw DataRows, which
                // are turned back into typed rows with ToSpRow where needed.
                var arrr = nestdetTable.SelectDataRows(filter);
                Log.WriteLog(LogEventType.Information, LanguageFilteredSet.iwe(1053621) + filter + LanguageFilteredSet.iwe(1053658));

                Log.WriteLog(LogEventType.Information, LanguageFilteredSet.iwe(1053562) + string.Join(LanguageFilteredSet.iwe(1051922), arrr.Select(n => n.ToSpRow<Nestdet_Row>().NED_ID.ToString())) + LanguageFilteredSet.iwe(1053658));
                if (arrr.Length != 0)
                {
                    // Caches auto symmetry and rotation flags per part and workstation pair. The
                    // key is an anonymous type, whose Equals and GetHashCode compare PceId and
                    // WsId by value. Two rows for the same pair therefore hit the same entry, even
                    // though each row builds a new key object.
                    var dicPieces = new Dictionary<object, NestDetRowDistinctPartWs>();
                    var converter = new UnitConverter();

                    converter.SP_Unite = Param.Unite;
                    // Converted lengths are shown with two decimals. The unit set here is
                    // overwritten per row from PCE_UNI before it is used.
                    converter.SP_Nb_Decimale = 2;
                    converter.SP_Type = MeasurementType.Length;

                    // A fresh list is made here, so parts from an earlier call are dropped once
                    // any row is selected.
                    md.NestParts = new List<NestPart>();

                    foreach (var nestDetRow in arrr)
                    {
                        var nestdetRow = nestDetRow.ToSpRow<Nestdet_Row>();
                        var np = new NestPart();

                        // PCE_ID and WS_ID go through Convert.ToInt32, which throws on DBNull, so
                        // both must be set on every selected row.
                        NestDetRowDistinctPartWs nestDetRowDistinctPartWs = new NestDetRowDistinctPartWs(Convert.ToInt32(nestdetRow.PCE_ID), Convert.ToInt32(nestdetRow.WS_ID));

                        var keyObj = new {
                            PceId = nestDetRowDistinctPartWs.PCE_ID,
                            WsId = nestDetRowDistinctPartWs.WS_ID
                        };
                        object hKey = keyObj;
                        // Later rows of the same part and workstation reuse the flags computed
                        // from the first such row instead of evaluating their own.
                        if (dicPieces.TryGetValue(hKey, out var nestDetRowDistinctPartWsValue))
                        {
                            nestDetRowDistinctPartWs.AutoSymetrieX = nestDetRowDistinctPartWsValue.AutoSymetrieX;
                            nestDetRowDistinctPartWs.AutoSymetrieY = nestDetRowDistinctPartWsValue.AutoSymetrieY;
                            nestDetRowDistinctPartWs.AutoSymetrieXY = nestDetRowDistinctPartWsValue.AutoSymetrieXY;
                            nestDetRowDistinctPartWs.AutoRot = nestDetRowDistinctPartWsValue.AutoRot;
                            nestDetRowDistinctPartWs.AutoRot90 = nestDetRowDistinctPartWsValue.AutoRot90;
                        }
                        else
                        {
                            nestDetRowDistinctPartWs.AutoSymetrieX = nestdetRow.AutoSymetrieX();
                            nestDetRowDistinctPartWs.AutoSymetrieY = nestdetRow.AutoSymetrieY();
                            nestDetRowDistinctPartWs.AutoSymetrieXY = nestdetRow.AutoSymetrieXY();
                            nestDetRowDistinctPartWs.AutoRot = nestdetRow.AutoRotation();
                            nestDetRowDistinctPartWs.AutoRot90 = nestdetRow.AutoRotation90();
                            dicPieces.Add(hKey, nestDetRowDistinctPartWs);
                        }

                        // The part file path is the parts folder for mefId, with a name made of
                        // the row GUID plus a fixed suffix.
                        np.DprFilePath = Path.Combine(SolrozoPathHelper.GetMetPartsPath(mefId), nestdetRow.NED_GUID.ToStringValue() + LanguageFilteredSet.iwe(1053478));
                        // CheckReverseToBool is called with expected -1. It returns the stored
                        // value when one is present, and otherwise 1 or 0 from the auto flag.
                        // ToBoolean then turns that number into the permission.
                        np.AllowSymX = CheckReverseToBool(nestdetRow.GetSymX(), -1, nestDetRowDistinctPartWs.AutoSymetrieX).ToBoolean();
                        np.AllowSymY = CheckReverseToBool(nestdetRow.GetSymY(), -1, nestDetRowDistinctPartWs.AutoSymetrieY).ToBoolean();
                        np.AllowSymXY = CheckReverseToBool(nestdetRow.GetSymXY(), -1, nestDetRowDistinctPartWs.AutoSymetrieXY).ToBoolean();

                        // Rotation states of 3 are refused explicitly before the
                        // numeric-to-boolean step, and any other value goes through ToBoolean. For
                        // example, a stored 3 gives false, and a null with AutoRot true gives 1
                        // and so true.
                        int partRetState = CheckReverseToBool(nestdetRow.GetRot(), -1, nestDetRowDistinctPartWs.AutoRot);
                        np.AllowAnyRotation = (partRetState != 3) && partRetState.ToBoolean();
                        partRetState = CheckReverseToBool(nestdetRow.NWP_R90, -1, nestDetRowDistinctPartWs.AutoRot90);
                        np.AllowRotation90 = (partRetState != 3) && partRetState.ToBoolean();
                        np.NestdetId = nestdetRow.NED_ID.ToInt32(0);
                        // GapType is 1 when NWP_ECA is null and 2 otherwise. Only type 1 may take
                        // the standard edge gap below.
                        np.GapType = nestdetRow.NWP_ECA.IsNullOrDbNull() ? 1 : 2;
                        np.ProjectName = nestdetRow.COM_NAM.ToStringValue();
                        np.ProjectDescription = nestdetRow.COM_DES.ToStringValue();
                        np.ProjectComment1 = nestdetRow.COM_CMT1.ToStringValue();
                        np.ProjectComment2 = nestdetRow.COM_CMT2.ToStringValue();
                        np.ProjectComment3 = nestdetRow.COM_CMT3.ToStringValue();
                        np.ProjectSource = nestdetRow.COM_SRC.ToStringValue();
                        np.ContractName = nestdetRow.CNT_NAM.ToStringValue();
                        np.ContractDescription = nestdetRow.CNT_DES.ToStringValue();
                        np.AssemblyName = nestdetRow.ASS_NAM.ToStringValue();
                        np.DrawingName = nestdetRow.DWG_NAM.ToStringValue();
                        np.PartId = nestdetRow.PCE_ID.ToInt32();
                        np.PartName = nestdetRow.PCE_NAM.ToStringValue();
                        np.Description = nestdetRow.PCE_DES.ToStringValue();
                        np.Comment1 = nestdetRow.PCE_CMT1.ToStringValue();
                        np.Comment2 = nestdetRow.PCE_CMT2.ToStringValue();
                        np.Comment3 = nestdetRow.PCE_CMT3.ToStringValue();
                        np.Comment4 = nestdetRow.PCE_APP.ToStringValue();
                        np.Quantity = nestdetRow.NED_QTY.ToInt32(0);
                        np.UsedQuantity = nestdetRow.QTY_USE.ToInt32(0);
                        np.MaterialName = nestdetRow.MAT_NAM.ToStringValue();
                        np.JobName = nestdetRow.JOB_NAM.ToStringValue();
                        np.PhaseName = nestdetRow.FAS_NAM.ToStringValue();
                        np.CustomerName = nestdetRow.CLI_NAM.ToStringValue();
                        np.PartSource = nestdetRow.PCE_SRC.ToStringValue();
                        np.FinishName = nestdetRow.PNT_NOM.ToStringValue();
                        np.TreatmentName = nestdetRow.TRT_NOM.ToStringValue();
                        // Extra data from the data manager is read only when one of the three
                        // parameters is on and a manager is given. The first nest part row with
                        // the same PCE_ID is used.
                        if (Param.PreparationDegreeManagement || Param.GestionNormeEN1090 || Param.DisplayToolingCod)
                        {
                            if (plateNestingDataManager != null)
                            {
                                var currentNestPart = plateNestingDataManager.NestpartTable.FirstOrDefault(plmPart => plmPart.PCE_ID.ToInt32(0) == nestdetRow.PCE_ID.ToInt32(0));
                                if (currentNestPart != null)
                                {
                                    if (Param.PreparationDegreeManagement)
                                    {
                                        np.PreparationDegree = currentNestPart.PCE_DEG_PREP.ToStringValue();
                                    }

                                    // The execution class id is compared with DBNull before the
                                    // lookup, so an unset class leaves ExecutionClass untouched.
                                    if (Param.GestionNormeEN1090 && currentNestPart.EXC_CLS_ID != DBNull.Value)
                                    {
                                        ExecutionClass_Row exClassRow = plateNestingDataManager.ExecutionClassTable.FindPrimaryKey(currentNestPart.EXC_CLS_ID.ToInt32(0));
                                        if (exClassRow != null)
                                        {
                                            np.ExecutionClass = exClassRow.EXC_CLS_NAM.ToStringValue();
                                        }
                                    }

                                    if (Param.DisplayToolingCod)
                                    {
                                        np.ToolNameList = currentNestPart.TOL_NAM_LIST.ToString();
                                    }
                                }
                            }
                        }
                        np.Guid = nestdetRow.NED_GUID.ToStringValue();
                        // The converter switches to the part's own unit on each row, so length and
                        // width are formatted in that unit with its translated label.
                        converter.SP_Unite = (Unite)nestdetRow.PCE_UNI.ToInt32(0);
                        np.LengthUnit = String.Format("{0} {1}", converter.SetVal(nestdetRow.PCE_LEN.ToDouble(0)), Traduction.TradWord(converter.sLibUnit()));
                        np.WidthUnit = String.Format("{0} {1}", converter.SetVal(nestdetRow.PCE_WDT.ToDouble(0)), Traduction.TradWord(converter.sLibUnit()));

                        DataRow row = null;
                        // The assignment inside the condition keeps the found row. Rows.Find needs
                        // a primary key on the standard gap table. When a row is found, its gap
                        // column applies to all four sides.
                        if (np.GapType == 1 && nestDetStandartEdgeGap != null && (row = nestDetStandartEdgeGap.Rows.Find(nestdetRow.NED_ID)) != null)
                        {
                            var gap = row[LanguageFilteredSet.iwe(1053411)].ToDouble(0);
                            np.GapTop = np.GapBottom = np.GapRight = np.GapLeft = gap;
                        }
                        else
                        {
                            // Otherwise each side takes half of the row's edge gap; for example,
                            // an NWP_ECH of 10 gives a GapTop of 5.
                            np.GapTop = nestdetRow.NWP_ECH.ToDouble(0) / 2;
                            np.GapBottom = nestdetRow.NWP_ECB.ToDouble(0) / 2;
                            np.GapRight = nestdetRow.NWP_ECD.ToDouble(0) / 2;
                            np.GapLeft = nestdetRow.NWP_ECG.ToDouble(0) / 2;
                        }

                        // Catalog parts from WS projects get 1000 added to their priority, so a
                        // priority of 5 becomes 1005.
                        np.Priority = nestdetRow.NED_PRIORITY.ToInt32(0);
                        if (nestdetRow.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.WS)
                        {
                            np.Priority += 1000;
                            np.IsCatalogPart = true;
                        }
                        md.NestParts.Add(np);
                    }
                }
            }
        }

        /// <summary>
        /// Copies common-cut, part and skeleton gaps from the first matching row. A row matches
        /// when its workstation and material code equal md's and its thickness differs by less than
        /// Param.ProfileThicknessTolerance. With a tolerance of 0.01, a 10.005 row matches a
        /// thickness of 10. With no match or no table, md keeps its current gaps.
        /// </summary>
        public static void FillNestGaps(MaterialData md, WsPlateGap_Table wspgTable)
        {
            if (wspgTable != null)
            {
                var wspgRow = wspgTable.FirstOrDefault(gapRow => gapRow.WS_ID.ToInt32(0) == md.WsId &&
                                                                 Math.Abs(gapRow.MCTH_THK.ToDouble(0) - md.Thickness) < Param.ProfileThicknessTolerance &&
                                                                 gapRow.MAT_COD_NAM.ToStringValue() == md.MaterialCode);
                if (wspgRow != null)
                {
                    md.CommonCutGap = wspgRow.WSPG_COMMON_CUT.ToDouble(0);
                    md.StandardGap = wspgRow.WSPG_PART.ToDouble(0);
                    md.SkeletonGap = wspgRow.WSPG_SKELETON.ToDouble(0);
                }
            }
        }

        /// <summary>
        /// Builds one PlateNesting per distinct bar referenced by the nest items of md.NedIds and
        /// appends each to md.PlateNestings, creating that list if needed. Both tables must be
        /// non-null and non-empty, or nothing happens. md.NedIds must be set. Each bar runs in its
        /// own try block, so an error on one bar is logged and the rest continue.
        /// </summary>
        public static void FillNestings(MaterialData md,
            NestBar_Table nestBarTable,
            NestItem_Table nestItemTable,
            Bundle_Table bundleTable)
        {
            if (nestBarTable != null && nestBarTable.Count > 0)
                if (nestItemTable != null && nestItemTable.Count > 0)
                {
                    if (md.PlateNestings == null) md.PlateNestings = new List<PlateNesting>();
                    // Counter for generated names. It advances only when a bar has no GUID, so
                    // generated names are numbered 1, 2, 3 among the GUID-less bars alone.
                    int nbToBeTreated = 1;

                    foreach (var nestBarId in nestItemTable.Where(nestItem => md.NedIds.Contains(nestItem.NED_ID.ToInt32(0))).
                                 Select(nestItem => nestItem.BAR_ID.ToInt32(0)).
                                 Distinct())
                    {
                        try
                        {
                            // Bar ids that are not found in the bar table are skipped.
                            var nestBar = nestBarTable.FindPrimaryKey(nestBarId);
                            if (nestBar != null)
                            {
                                PlateNesting plateNesting = new PlateNesting();

                                plateNesting.BarId = nestBar.BAR_ID.ToInt32(0);
                                plateNesting.FormatIdentifier = nestBar.NST_ID.ToString();
                                plateNesting.Multiplicity = nestBar.BAR_QTY.ToInt32(0);
                                plateNesting.LengthUsed = nestBar.BAR_LENGTH_USED.ToDouble(0);
                                plateNesting.FrontWaste = nestBar.BAR_FRONT_WASTE.ToDouble(0);
                                plateNesting.TotalWaste = nestBar.BAR_TOTAL_WASTE.ToDouble(0);
                                // Stage falls back to NestingStage.Nesting when BAR_STAGE cannot
                                // be read as the enum.
                                plateNesting.Stage = nestBar.BAR_STAGE.ToEnumType(NestingStage.Nesting);

                                // The bar GUID text becomes the nesting name, which UpdateStage
                                // later matches against BAR_GUID. Only a bar without a GUID gets a
                                // name generated from the material's root name and the counter.
                                plateNesting.Name = nestBar.BAR_GUID.ToString();
                                if (string.IsNullOrEmpty(plateNesting.Name))
                                {
                                    plateNesting.Name = md.GetRootName() +
                                                    LanguageFilteredSet.iwe(1058523) + (nbToBeTreated++).ToString(LanguageFilteredSet.iwe(1058526));
                                }

                                if (md.StockPlates != null && md.StockPlates.Count > 0)
                                {
                                    // The stock plate is matched by comparing its Id text with the
                                    // bar's NST_ID text. No match leaves StockPlate null.
                                    plateNesting.StockPlate = md.StockPlates.Find(match => match.Id.ToString() == plateNesting.FormatIdentifier);
                                }

                                if (bundleTable != null)
                                {
                                    var bundleRow = bundleTable.FindPrimaryKey(nestBar.BDL_ID.ToInt32(0));
                                    // BundleId takes the bundle's order value rather than its id,
                                    // and 0 when the bundle row is missing.
                                    plateNesting.BundleId = (bundleRow != null) ? bundleRow.BDL_ORD.ToInt32(0) : 0;
                                }

                                // When BAR_LOC deserializes, its direction and waste figures
                                // replace the bar column values read above.
                                if (!nestBar.BAR_LOC.IsNullOrDbNull())
                                {
                                    var barLoc = nestBar.BAR_LOC.ToStringValue();
                                    var pr = PlateResult.Deserialize(barLoc);
                                    if (pr != null)
                                    {
                                        plateNesting.LeftSideFrontLine = pr.RightToLeft;
                                        // The deserialized result holds percentages, so 12.5
                                        // becomes 0.125 here.
                                        plateNesting.FrontWaste = pr.BarFrontRemnantPercent / 100;
                                        plateNesting.TotalWaste = pr.BarTotalRemnantPercent / 100;

                                        // Items are sorted by Order, then Index. The loop below
                                        // depends on this order, because every non-root item is
                                        // credited to the latest root position seen.
                                        var items = pr.Items.OfType<PartPlateItem>().OrderBy(item => item.Order)
                                            .ThenBy(item => item.Index).ToList();

                                        if (items != null && items.Count > 0)
                                        {
                                            PnPosition currentFlames = null;
                                            foreach (var item in items)
                                            {
                                                // A root item (Index not negative, no parent) starts
                                                // a new position. Its nest item row is found with a
                                                // filter formatted from the bar id and the item's
                                                // Order, and the first match gives the part key.
                                                if (item.Index >= 0 && item.ParentIndex < 0)
                                                {
                                                    DataRow[] dr = nestItemTable.SelectDataRows(String.Format(LanguageFilteredSet.iwe(1058513), nestBar.BAR_ID.ToInt32(0), item.Order));
                                                    if (dr.Length > 0)
                                                    {
                                                        var nestItemRow = dr[0].ToSpRow<NestItem_Row>();
                                                        currentFlames = new PnPosition();
                                                        currentFlames.PartKey = nestItemRow.NED_ID.ToString();

                                                        // The result's SymY state sets SymX on the position,
                                                        // and SymX sets SymY. SymXY sets both, and any other
                                                        // rotation state leaves both false.
                                                        switch (item.Rotation)
                                                        {
                                                            case PartRetState.SymY:
                                                                currentFlames.SymX = true;
                                                                break;
                                                            case PartRetState.SymX:
                                                                currentFlames.SymY = true;
                                                                break;
                                                            case PartRetState.SymXY:
                                                                currentFlames.SymX = true;
                                                                currentFlames.SymY = true;
                                                                break;
                                                        }

                                                        currentFlames.PosX = item.Position.X;
                                                        currentFlames.PosY = item.Position.Y;
                                                        currentFlames.Angle = item.Angle;

                                                        // With both mirrors set, the angle is shifted by
                                                        // half a turn. Values from -360 up to just below 180
                                                        // gain 180, and the rest lose 180. For example, 90
                                                        // becomes 270 and 200 becomes 20.
                                                        if (currentFlames.SymX && currentFlames.SymY)
                                                        {
                                                            if (currentFlames.Angle >= -360.0 && currentFlames.Angle < 180.0)
                                                                currentFlames.Angle += 180.0;
                                                            else
                                                                currentFlames.Angle -= 180.0;
                                                        }

                                                        // Positions is created on the first root item that
                                                        // finds its nest item row, so a nesting with none
                                                        // keeps it null.
                                                        if (plateNesting.Positions == null)
                                                            plateNesting.Positions = new List<PnPosition>();
                                                        plateNesting.Positions.Add(currentFlames);
                                                    }
                                                }
                                                else
                                                {
                                                    // Any other item counts as an extra flame of the
                                                    // latest root position. Items before the first root
                                                    // are ignored.
                                                    if (currentFlames != null)
                                                    {
                                                        currentFlames.FlamesNb++;

                                                        double flamesGap = 0.0;

                                                        // The gap is taken from the Y offset to the
                                                        // position. When that offset is within 0.1, the X
                                                        // offset is used instead. The offset is then divided
                                                        // by the flame count minus one, so with 3 flames and
                                                        // a Y offset of 50 the gap is 25.
                                                        if (flamesGap == 0.0)
                                                            flamesGap = item.Position.Y - currentFlames.PosY;
                                                        if (Math.Abs(flamesGap) <= 0.1)
                                                        {
                                                            flamesGap = currentFlames.PosX - item.Position.X;
                                                        }

                                                        flamesGap /= currentFlames.FlamesNb - 1;

                                                        if (currentFlames.FlamesGap != flamesGap)
                                                            currentFlames.FlamesGap = flamesGap;
                                                    }
                                                }
                                            }
                                        }

                                        // Now deal with cutlines

                                        var cutlines = pr.CutLines;
                                        // Any cut line sets KeepRightWaste to true and replaces
                                        // AdvFrontLines. Each copied line has its type cast by
                                        // numeric value, and its points keep X, Y and the Cut
                                        // flag.
                                        if (cutlines != null && cutlines.Count > 0)
                                        {
                                            plateNesting.AdvFrontLines = new List<AdvFrontLine>();
                                            plateNesting.KeepRightWaste = true;

                                            foreach (var currentLine in pr.CutLines)
                                            {
                                                var advLine = new AdvFrontLine();
                                                advLine.Type = (Jalvavel.Solrozo.Base.Model.AdvFrontLineType)currentLine.Type;

                                                foreach (var point in currentLine.Points)
                                                {
                                                    var advLinePoint = new AdvFrontLinePoint();
                                                    advLinePoint.X = point.Position.X;
                                                    advLinePoint.Y = point.Position.Y;
                                                    advLinePoint.Cut = point.Cut;

                                                    advLine.Points.Add(advLinePoint);
                                                }
                                                plateNesting.AdvFrontLines.Add(advLine);
                                            }
                                        }

                                        // Here deal with clamps and zones

                                        var zones = pr.Zones;
                                        // Zones and their clamps are copied into model objects. A
                                        // zone without clamps keeps Clamps unset.
                                        if (zones != null && zones.Count > 0)
                                        {
                                            plateNesting.Zones = new List<PnZone>();

                                            foreach (var zone in pr.Zones)
                                            {
                                                var newZone = new PnZone()
                                                    { Length = zone.Length, Position = zone.Position, Width = zone.Width };
                                                if (zone.Clamps != null && zone.Clamps.Count > 0)
                                                {
                                                    newZone.Clamps = new List<PnClamp>();

                                                    foreach (var clamp in zone.Clamps)
                                                    {
                                                        var newClamp = new PnClamp()
                                                            { IsActive = clamp.IsActive, Position = clamp.Position };
                                                        newZone.Clamps.Add(newClamp);
                                                    }
                                                }

                                                plateNesting.Zones.Add(newZone);
                                            }
                                        }
                                    }
                                }

                                // The nesting is added even when BAR_LOC is empty or fails to
                                // deserialize, keeping only the bar column values.
                                md.PlateNestings.Add(plateNesting);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                        }
                    }
                }


        }

        /// <summary>
        /// Maps a nullable column to a state number. The state is the stored value converted to int
        /// when present, and otherwise 1 or 0 from autoValue. When expected is -1, that state is
        /// returned as is. Otherwise a state that differs from expected returns 2, and a matching
        /// one is returned unchanged. For example, DBNull with autoValue true gives 1, and expected
        /// 1 with a stored 0 gives 2.
        /// </summary>
        private static int CheckReverseToBool(Object value, int expected, bool autoValue)
        {
            var result = expected;
            int current;

            if (value != DBNull.Value)
            {
                current = Convert.ToInt32(value);
            }
            else if (autoValue)
            {
                current = 1;
            }
            else
            {
                current = 0;
            }

            if (expected != -1 && expected != current)
                result = 2;
            else
                result = current;

            return result;
        }

        /// <summary>
        /// Rebuilds md.StockPlates from the stock rows that NestingFilterHelper accepts for this
        /// material, after removing duplicate NST_IDs. StockPlates is set to null first and stays
        /// null when the table is null or no row passes. A row whose plate compares equal to one
        /// already listed is merged into it, adding its quantities. Tracking data is loaded once
        /// for all rows and applied per row, only when the supplies module and company stock
        /// management are both on.
        /// </summary>
        public static void FillStockPlates(MaterialData md,
            Neststk_Table neststkTable,
            Storage_Table storageTable,
            Location_Table locationTable,
            Equivalence_Table equivalenceMaterialTable = null,
            MaterialEqualityList materialEqualityList = null,
            List<int> excludeStockdMatId = null,
            bool isRefresh = false,
            Dictionary<int, int> stockAvailableQty = null,
            Dictionary<int, string> updateBarCst = null,
            Profile_Table plateProfilTable = null,
            Equivalence_Table equivalenceProfileTable = null)
        {
            md.StockPlates = null;
            if (neststkTable != null)
            {
                // NeststkUniqueItems keeps the first row for each NST_ID text, so a row repeated
                // in the table is counted once before quantities are summed.
                var uniqueItems = neststkTable.Where(row => NestingFilterHelper.IsStockGoodForMaterialDataRow(md, row, plateProfilTable, equivalenceProfileTable, equivalenceMaterialTable, excludeStockdMatId, materialEqualityList, isRefresh, stockAvailableQty)).Distinct(new NeststkUniqueItems()).ToList();

                if (uniqueItems.Count > 0)
                {
                    Heat_Table heatTable = null;
                    Tracking_Table trackingTable = null;

                    Heat_Table heatTableProd = null;
                    Tracking_Table trackingTableProd = null;
                    Certificate_Table certificateTableProd = null;
                    Supplier_Table supplierTableProd = null;

                    // The tracking tables stay null unless both conditions hold. UpdateStockPlate
                    // is called under the same test, so it runs only after they are loaded.
                    if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement)
                    {
                        GetTrackingFromStockRow(uniqueItems, updateBarCst, out heatTable, out trackingTable, out heatTableProd, out trackingTableProd, out certificateTableProd, out supplierTableProd);
                    }


                    md.StockPlates = new List<StockPlate>();
                    // Rows are walked in their filtered order, which decides which row creates a
                    // plate and which rows merge into it.
                    foreach (var row in uniqueItems)
                    {
                        var stock = new StockPlate();

                        // Only FormatReference is assigned before the Contains check, so that
                        // check sees a plate whose other fields are still at their defaults.
                        stock.FormatReference = ConversionFunctions.EmptySiNull(row.NST_FORMAT);
                        if (!md.StockPlates.Contains(stock))
                        {
                            stock.Id = row.NST_ID.ToInt32(0);
                            stock.Length = row.NST_LEN.ToDouble(0);
                            stock.Width = row.NST_WDT.ToDouble(0);
                            // On refresh, the raw quantity and used quantity are kept. Otherwise
                            // the plate starts with what remains, so 10 in stock with 3 used gives
                            // a Quantity of 7 and a UsedQuantity of 0.
                            if (isRefresh)
                            {
                                stock.Quantity = row.NST_QTY.ToInt32(0);
                                stock.UsedQuantity = row.NST_USED_QTY.ToInt32(0);
                            }
                            else
                            {
                                stock.Quantity = row.NST_QTY.ToInt32(0) - row.NST_USED_QTY.ToInt32(0);
                                stock.UsedQuantity = 0;
                            }
                            stock.StockType = row.NST_TYP.ToEnumType(StockType.Physical);

                            // The location comes from NST_LOC when set, and otherwise from the
                            // location table by LOC_ID. When NST_LOC is missing and no location
                            // table is given, the null NST_LOC is converted as is.
                            if (row.NST_LOC != DBNull.Value)
                            {
                                stock.StorageLocation = row.NST_LOC.ToStringValue();
                            }
                            else if (locationTable != null)
                            {
                                var loc = locationTable.FindPrimaryKey( row.LOC_ID.ToInt32(0));
                                if (loc != null)
                                    stock.StorageLocation = loc.LOC_NAM.ToStringValue();
                            }
                            else
                            {
                                stock.StorageLocation = row.NST_LOC.ToStringValue();
                            }

                            // The warehouse name comes from the storage table only when the stock
                            // table reports storage data. Otherwise the NST_STR text is used.
                            if (storageTable != null && neststkTable.WithStorageTable())
                            {
                                var store = storageTable.FindPrimaryKey(row.STR_ID.ToInt32(0));
                                if (store != null)
                                    stock.Warehouse = store.STR_NAM.ToStringValue();
                            }
                            else
                            {
                                stock.Warehouse = row.NST_STR.ToStringValue();
                            }

                            stock.Casting = row.NST_CST.ToStringValue();
                            // A production casting given for this stock id is stored apart from
                            // Casting, which holds the row's own NST_CST.
                            if (updateBarCst != null && updateBarCst.TryGetValue(row.NST_ID.ToInt32(0), out string newStockCasting))
                                stock.CastingProduction = newStockCasting;

                            stock.Comment1 = row.NST_CMT1.ToStringValue();
                            // Thickness is read from the profile's PRF_A column.
                            stock.Thickness = row.PRF_A.ToDouble(0);
                            stock.GapTop = row.NST_GAP_TOP.ToDouble(0);
                            stock.GapBottom = row.NST_GAP_BOTTOM.ToDouble(0);
                            stock.GapLeft = row.NST_GAP_LEFT.ToDouble(0);
                            stock.GapRight = row.NST_GAP_RIGHT.ToDouble(0);
                            // The offcut gap is the larger of the two side gaps, so left 5 and
                            // right 8 give 8.
                            stock.GapOffcut = Math.Max(stock.GapLeft, stock.GapRight);
                            stock.MaterialName = row.MAT_NAM.ToString();
                            stock.MaterialCode = row.MAT_COD_NAM.ToString();
                            stock.TreatmentName = row.TRT_NOM.ToStringValue();
                            stock.FinishName = row.PNT_NOM.ToStringValue();
                            stock.Commande = row.NST_ORD.ToStringValue();
                            stock.Comment2 = row.NST_CMT2.ToStringValue();
                            stock.Comment3 = row.NST_CMT3.ToStringValue();

                            // Priority is set only for positive values; 0 or less leaves the
                            // plate's default.
                            if (row.NST_PRI.ToInt32(0) > 0)
                            {
                                stock.Priority = row.NST_PRI.ToInt32(0);
                            }

                            // The file name joins a fixed stock folder with NST_FILENAME. A
                            // nonzero rotation is inserted before the .mcf extension, so a
                            // rotation of 90 turns a.mcf into a - Rot-90.mcf.
                            if (!string.IsNullOrWhiteSpace(row.NST_FILENAME.ToStringValue(string.Empty)))
                            {
                                stock.FileName = System.IO.Path.Combine(@"C:\Cadmeca\Nesting\Stock", row.NST_FILENAME.ToStringValue());
                                if (row.NST_ROT.ToInt32(0) != 0)
                                {
                                    stock.FileName = stock.FileName.Replace(".mcf", String.Format(" - Rot-{0}", row.NST_ROT.ToInt32(0)) + ".mcf");
                                }
                            }

                            //// HERE WE'LL GET TRACKING INFO, IF COMPANY HAS STOCK MANAGEMENT
                            if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement)
                            {
                                UpdateStockPlate(updateBarCst, heatTable, trackingTable, heatTableProd, trackingTableProd, certificateTableProd, supplierTableProd, row, stock);
                            }

                            // Standard and virtual plates go to the end of the list. Every other
                            // type is inserted at index 0, so those types come first, with the
                            // latest inserted at the front. A business-length row among standard
                            // and virtual plates gets a quantity of 9999.
                            if (stock.StockType == StockType.Standard || stock.StockType == StockType.Virtual)
                            {
                                //specific for bizLength on calc
                                if (row.IsBizLength())
                                    stock.Quantity = 9999;
                                md.StockPlates.Add(stock);
                            }
                            else
                            {
                                md.StockPlates.Insert(0, stock);
                            }
                        }
                        else
                        {
                            // In the merge branch, the existing plate adds the row's quantities in
                            // full, whatever isRefresh is. Casting is overwritten by the latest
                            // row.
                            stock = md.StockPlates[md.StockPlates.IndexOf(stock)];

                            stock.UsedQuantity = stock.UsedQuantity + row.NST_USED_QTY.ToInt32(0);
                            stock.Quantity = stock.Quantity + row.NST_QTY.ToInt32(0);

                            if (updateBarCst != null && updateBarCst.TryGetValue(row.NST_ID.ToInt32(0), out string newStockCasting))
                                stock.CastingProduction = newStockCasting;
                            stock.Casting = row.NST_CST.ToString();

                            //// HERE WE'LL GET TRACKING INFO, IF COMPANY HAS STOCK MANAGEMENT
                            if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement)
                            {
                                // Tracking fields are applied again, so the last merged row's
                                // certificate, supplier and heat values win.
                                UpdateStockPlate(updateBarCst, heatTable, trackingTable, heatTableProd, trackingTableProd, certificateTableProd, supplierTableProd, row, stock);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies certificate, supplier and heat text from the row, then fills the control and
        /// rolling numbers from the heat and tracking tables. The stock's Casting must be set
        /// before the call. The production part runs only when updateBarCst has an entry for this
        /// NST_ID. Tracking by that name gives the rolling number, its certificate gives the number
        /// and supplier, and a heat row with the same tracking id gives the production heat and
        /// control numbers. Each production step stops when its row is missing.
        /// </summary>
        private static void UpdateStockPlate(Dictionary<int, string> updateBarCst, Heat_Table heatTable, Tracking_Table trackingTable, Heat_Table heatTableProd, Tracking_Table trackingTableProd, Certificate_Table certificateTableProd, Supplier_Table supplierTableProd, Neststk_Row row, StockPlate stock)
        {
            stock.CertificateNumber = row.NST_CER.ToStringValue();
            stock.Supplier = row.NST_SUP.ToStringValue();
            stock.HeatNumber = row.NST_REF.ToStringValue();
            if (!String.IsNullOrEmpty(stock.HeatNumber))
            {
                // heatTable is searched directly, so it must be loaded whenever the row carries a
                // heat number.
                var heat = heatTable.FirstOrDefault(h => h.HEA_NUMBER.ToString() == stock.HeatNumber);
                if (heat != null) stock.ControlNumber = heat.HEA_CTRL_NUMBER.ToStringValue();
            }
            // The rolling number is looked up by matching the casting name against TRK_NAM.
            if (!String.IsNullOrEmpty(stock.Casting))
            {
                var tracking = trackingTable.FirstOrDefault(t => t.TRK_NAM.ToString() == stock.Casting);
                if (tracking != null) stock.RollingNumber = tracking.TRK_ROL_NUM.ToStringValue();
            }
            // HERE WE GET CASTING PRODUCTION INFO
            if (updateBarCst != null && updateBarCst.Count > 0 && updateBarCst.TryGetValue(row.NST_ID.ToInt32(0), out string castingProd))
            {
                var trackingRowProd = trackingTableProd?.FirstOrDefault(t => t.TRK_NAM.ToString() == castingProd);
                if (trackingRowProd != null)
                {
                    stock.RollingNumberProd = trackingRowProd.TRK_ROL_NUM.ToStringValue();
                    var certificateRowProd = certificateTableProd?.FirstOrDefault(c => c.CRT_ID.ToInt32(0) == trackingRowProd.CRT_ID.ToInt32(0));
                    if (certificateRowProd != null)
                    {
                        stock.CertificateNumberProd = certificateRowProd.CRT_NUMBER.ToString();
                        var supplier = supplierTableProd?.FirstOrDefault(s => s.SUP_ID.ToInt32(0) == certificateRowProd.SUP_ID.ToInt32(0));
                        if (supplier != null) stock.SupplierProd = supplier.SUP_NAM.ToString();
                    }
                    var heatRow = heatTableProd?.FirstOrDefault(h => h.TRK_ID.ToInt32(0) == trackingRowProd.TRK_ID.ToInt32(0));
                    if (heatRow != null)
                    {
                        stock.HeatNumberProd = heatRow.HEA_NUMBER.ToString();
                        stock.ControlNumberProd = heatRow.HEA_CTRL_NUMBER.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Loads tracking data in bulk for the stock rows. It first loads tracking rows for the
        /// distinct non-null NST_CST names, then heats for those tracking ids, or every heat when
        /// no tracking row is found. Production tables are loaded only when updateBarCst has
        /// entries: tracking by the production names, then heats and certificates for those
        /// tracking ids, then suppliers for certificates that have one. Every out table is
        /// assigned, and a production table stays null when an earlier step finds nothing.
        /// </summary>
        private static void GetTrackingFromStockRow(List<Neststk_Row> uniqueItems, Dictionary<int, string> updateBarCst, out Heat_Table heatTable, out Tracking_Table trackingTable, out Heat_Table heatTableProd, out Tracking_Table trackingTableProd, out Certificate_Table certificateTableProd, out Supplier_Table supplierTableProd)
        {
            var trkNamSet = uniqueItems
                .Where(s => s.NST_CST != DBNull.Value)
                .Select(s => s.NST_CST.ToStringValue())
                .Distinct()
                .ToHashSet();

            // The lookup is scoped to the current company and the casting names collected from the
            // rows.
            trackingTable = Tracking_Factory.GetByNumbers(CurrentCompany.ID, trkNamSet);

            if (trackingTable != null && trackingTable.Count > 0)
            {
                var trkIds = trackingTable.Select(t => t.TRK_ID.ToInt32(0)).ToHashSet();
                heatTable = Heat_Factory.GetByTrkIds(trkIds);
            }
            else
            {
                // Without matching tracking rows, every heat is loaded, since UpdateStockPlate
                // still looks up heats by number.
                heatTable = Heat_Factory.GetAll();
            }
            trackingTableProd = null;
            heatTableProd = null;
            supplierTableProd = null;
            certificateTableProd = null;
            if (updateBarCst != null && updateBarCst.Count > 0)
            {
                var trkNamSetProd = updateBarCst.Values.ToHashSet();
                trackingTableProd = Tracking_Factory.GetByNumbers(CurrentCompany.ID, trkNamSetProd);
                if (trackingTableProd != null && trackingTableProd.Count > 0)
                {
                    var trkIds = trackingTableProd.Select(t => t.TRK_ID.ToInt32(0)).ToHashSet();
                    heatTableProd = Heat_Factory.GetByTrkIds(trkIds);
                    var crtIds = trackingTableProd.Select(t => t.CRT_ID.ToInt32(0)).ToHashSet();
                    certificateTableProd = Certificate_Factory.GetByIds(crtIds);
                    if (certificateTableProd != null && certificateTableProd.Count > 0)
                    {
                        var supIds = certificateTableProd
                            .Where(c => c.SUP_ID != DBNull.Value)
                            .Select(c => c.SUP_ID.ToInt32(0))
                            .ToHashSet();
                        supplierTableProd = Supplier_Factory.GetByIds(supIds);
                    }
                }
            }
        }

        /// <summary>
        /// Collects, per equivalent material id, the nesting details not yet used. Only the
        /// selected MaterialData is examined when one is given, and otherwise the whole list. For
        /// each, the equivalence rows naming it in MAT_ID_EQUIV are tried by ascending EQU_PRI. An
        /// entry of the full list with that MAT_ID and the same workstation, thickness, code and
        /// profile contributes its NED_IDs whose nestdet row exists and has a QTY_USE of 0. Returns
        /// null when nothing is found.
        /// </summary>
        public static List<PnMaterialEquiv> GetEquivalences(List<MaterialData> bradavanMaterialData, Equivalence_Table equivalenceMaterialTable, Nestdet_Table nestdetTable, MaterialData selectedMaterialData = null)
        {
            List<PnMaterialEquiv> materialsEquiv = null;
            if (equivalenceMaterialTable != null && equivalenceMaterialTable.Count > 0)
            {
                // When a selected entry is given, only that entry is examined, but its matches are
                // still searched in the whole list.
                var materialDataListTreated = selectedMaterialData != null ? new List<MaterialData> { selectedMaterialData } : bradavanMaterialData;

                foreach (var grp in materialDataListTreated.GroupBy(md => new { md.WsId, md.Thickness, md.MaterialCode, md.ProfileName }))
                {
                    foreach (var selectedMd in grp)
                    {
                        var equivRows = equivalenceMaterialTable.Where(row => row.MAT_ID_EQUIV.ToInt32(0) == selectedMd.MaterialId);
                        List<Base.Equivalence.Equivalence_Row> equivRowsSorted = equivRows.OrderBy(row => row.EQU_PRI.ToInt32(0)).ToList();
                        MaterialData md = null;
                        if (equivRowsSorted != null && equivRowsSorted.Count > 0)
                        {
                            foreach (var equivRow in equivRowsSorted)
                            {
                                md = bradavanMaterialData.Find(data => data.MaterialId == equivRow.MAT_ID.ToInt32(0) &&
                                                                  data.WsId == selectedMd.WsId &&
                                                                  data.Thickness == selectedMd.Thickness &&
                                                                  data.MaterialCode == selectedMd.MaterialCode &&
                                                                  data.ProfileName == selectedMd.ProfileName);
                                if (md != null)
                                {
                                    var nedIds = new List<int>();
                                    // Detail ids with no nestdet row are dropped, along with those
                                    // already partly used.
                                    foreach (var ni in md.NedIds)
                                    {
                                        var nedRow = nestdetTable.FindPrimaryKey(ni);
                                        if (nedRow != null && nedRow.QTY_USE.ToInt32(0) == 0)
                                            nedIds.Add(ni);
                                    }

                                    if (nedIds.Count > 0)
                                    {
                                        if (materialsEquiv == null)
                                            materialsEquiv = new List<PnMaterialEquiv>();

                                        // Entries are keyed only by MaterialId, so two selected
                                        // materials with the same equivalent share one entry, and
                                        // the first one seeds its PnMaterialEquiv and name. For
                                        // example, ids 4 and 5 already listed plus new ids 5 and 6
                                        // leave 4, 5 and 6.
                                        var itm = materialsEquiv.FirstOrDefault(equiv => equiv.MaterialId == equivRow.MAT_ID.ToInt32(0));
                                        if (itm == null)
                                        {
                                            itm = new PnMaterialEquiv(selectedMd);
                                            materialsEquiv.Add(itm);
                                            itm.MaterialId = equivRow.MAT_ID.ToInt32(0);
                                            itm.NedIds = nedIds;
                                            itm.MaterialName = md.MaterialName;
                                        }
                                        else
                                        {
                                            itm.NedIds.AddRange(nedIds.Except(itm.NedIds));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return materialsEquiv;
        }

        /// <summary>
        /// Builds a tool list from hole parameter rows, skipping any tool the list already
        /// Contains. ToolCompareType is assigned before that check runs. A null table gives null,
        /// while an empty table gives an empty list.
        /// </summary>
        public static GenericToolList CreateFrom(WsHoleParamset_Table wshpTable, ToolCompareType toolCompareType = ToolCompareType.ByToolCode)
        {
            GenericToolList generiqueToolList = null;
            if (wshpTable != null)
            {
                generiqueToolList = new GenericToolList();

                foreach (var row in wshpTable)
                {
                    var currentTool = row.ToGenericTool();
                    currentTool.ToolCompareType = toolCompareType;

                    if (generiqueToolList.Contains(currentTool)) continue;
                    generiqueToolList.Add(currentTool);
                }
            }

            return generiqueToolList;
        }

        /// <summary>
        /// Works like the overload above, except that a null or empty input gives null, and rows
        /// whose conversion returns null are skipped.
        /// </summary>
        public static GenericToolList CreateFrom(List<FncToolFileRow> fncFileRows)
        {
            GenericToolList generiqueToolList = null;
            if (fncFileRows != null)
            {
                if (fncFileRows.Count > 0)
                {
                    generiqueToolList = new GenericToolList();

                    foreach (var fncToolFileRow in fncFileRows)
                    {
                        var currentTool = fncToolFileRow.ToGenericTool();

                        if (currentTool != null)
                        {
                            if (generiqueToolList.Contains(currentTool)) continue;
                            generiqueToolList.Add(currentTool);
                        }
                    }
                }
            }
            return generiqueToolList;
        }

        /// <summary>
        /// Builds technology parameters from gap rows that have a workstation id, skipping rows
        /// without one and any set already in the list. Missing numbers become 0. MaterialCode uses
        /// Convert.ToString, which turns DBNull into an empty string. A null table gives null.
        /// </summary>
        public static GenericTechnoParamsList CreateFrom(WsPlateGap_Table wsPlateGapTable)
        {
            GenericTechnoParamsList generiqueTechnoParamsList = null;
            if (wsPlateGapTable != null)
            {
                generiqueTechnoParamsList = new GenericTechnoParamsList();

                foreach (WsPlateGap_Row wspgRow in wsPlateGapTable)
                {
                    if (!wspgRow.WS_ID.IsNullOrDbNull())
                    {
                        var technoParams = new GenericTechnoParams();

                        technoParams.SkeletonGap = wspgRow.WSPG_SKELETON.ToDouble(0);
                        technoParams.EdgeGapRight = wspgRow.WSPG_RIGHT.ToDouble(0);
                        technoParams.MaterialCode = Convert.ToString(wspgRow.MAT_COD_NAM);
                        technoParams.EdgeGapBottom = wspgRow.WSPG_BOTTOM.ToDouble(0);
                        technoParams.CommonCut = wspgRow.WSPG_COMMON_CUT.ToDouble(0);
                        technoParams.EdgeGapLeft = wspgRow.WSPG_LEFT.ToDouble(0);
                        technoParams.EdgeGapTop = wspgRow.WSPG_TOP.ToDouble(0);
                        technoParams.DefaultGap = wspgRow.WSPG_PART.ToDouble(0);
                        technoParams.Thickness = wspgRow.MCTH_THK.ToDouble(0);

                        if (generiqueTechnoParamsList.Contains(technoParams)) continue;
                        generiqueTechnoParamsList.Add(technoParams);
                    }
                }
            }

            return generiqueTechnoParamsList;
        }

        /// <summary>
        /// Multiplies density, thickness and area, dividing by 100 cubed. For example, a density of
        /// 7.85, a thickness of 10 and an area of 1,000,000 give 7.85 * 10 * 1 = 78.5.
        /// </summary>
        public static double GetPlateWeight(double density, double thickness, double area)
        {
            return density * thickness * (area / Math.Pow(100, 3));
        }

        /// <summary>
        /// Returns the given equivalence table as is when every project (COM_ID) among md's nesting
        /// details has at least one row in it. It returns null as soon as one project has none. A
        /// null table gives null. When md has no matching details, the table is returned unchanged.
        /// md.NedIds must not be null.
        /// </summary>
        public static Equivalence_Table GetEquivalences(MaterialData md,
            Nestdet_Table nestDetTable,
            Equivalence_Table equivalenceTable)
        {
            Equivalence_Table gEquivalenceTable = null;

            if (equivalenceTable != null)
            {
                gEquivalenceTable = equivalenceTable;

                var comIds = nestDetTable
                            .Where(nd => md.NedIds.Contains(nd.NED_ID.ToInt32(0)))
                            .Select(nd => nd.COM_ID.ToInt32(0)).Distinct();

                foreach (var comId in comIds)
                {
                    if (gEquivalenceTable.Select("COM_ID = " + comId).Length == 0)
                    {
                        gEquivalenceTable = null;
                        break;
                    }
                }
            }
            return gEquivalenceTable;
        }

        /// <summary>
        /// Writes each nesting's FileDateUTC and Version into the serialized BAR_LOC of the
        /// matching optimize-cutting row. A row is rewritten only when its stored date or version
        /// differs, and the return value says whether any row was. Rows whose BAR_LOC does not
        /// deserialize are left as they are.
        /// </summary>
        public static bool UpdateAgiFileDateUTC(List<MaterialData> bradavanMaterialData, OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            var updated = false;
            foreach (var md in bradavanMaterialData)
            {
                if (md.PlateNestings != null && md.PlateNestings.Count > 0)
                {
                    foreach (var plateNesting in md.PlateNestings)
                    {
                        // IsEqualTo decides which row belongs to a nesting, and only the first
                        // match is updated.
                        OptimizeCutting oc = optimizeCuttingViewTable.OptimizeCuttingList.FirstOrDefault(cutting => cutting.IsEqualTo(plateNesting));

                        if (oc != null)
                        {
                            PlateResult plateResult = PlateResult.Deserialize(oc.BAR_LOC.ToString());

                            if (plateResult != null && (plateResult.FileDateUTC != plateNesting.FileDateUTC || plateResult.Version != plateNesting.Version))
                            {
                                plateResult.FileDateUTC = plateNesting.FileDateUTC;
                                plateResult.Version = plateNesting.Version;
                                oc.BAR_LOC = PlateResult.Serialize(plateResult);

                                updated = true;
                            }
                        }
                    }
                }
            }
            return updated;
        }

        /// <summary>
        /// Performs the same update against nest bar rows. A null row list matches nothing and
        /// returns false.
        /// </summary>
        public static bool UpdateAgiFileDateUTC(List<MaterialData> bradavanMaterialData, List<NestBar_Row> nestBarRows)
        {
            var updated = false;
            foreach (var md in bradavanMaterialData)
            {
                if (md.PlateNestings != null && md.PlateNestings.Count > 0)
                {
                    foreach (var plateNesting in md.PlateNestings)
                    {
                        var nestBarRow = nestBarRows?.FirstOrDefault(nbr => nbr.IsEqualTo(plateNesting));

                        if (nestBarRow != null)
                        {
                            PlateResult plateResult = PlateResult.Deserialize(nestBarRow.BAR_LOC.ToString());

                            if (plateResult != null && (plateResult.FileDateUTC != plateNesting.FileDateUTC || plateResult.Version != plateNesting.Version))
                            {
                                plateResult.FileDateUTC = plateNesting.FileDateUTC;
                                plateResult.Version = plateNesting.Version;
                                nestBarRow.BAR_LOC = PlateResult.Serialize(plateResult);

                                updated = true;
                            }
                        }
                    }
                }
            }
            return updated;
        }

        /// <summary>
        /// Returns the last write time in UTC of md's result file, cut to whole seconds with its
        /// Kind kept, or DateTime.MinValue when the file is missing. For example, 10:15:30.789
        /// becomes 10:15:30.
        /// </summary>
        public static DateTime GetAgiFileDate(MaterialData md)
        {
            var filePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
            if (!File.Exists(filePath)) return DateTime.MinValue;

            var fileInfo = new FileInfo(filePath);
            var dateModif = fileInfo.LastWriteTimeUtc;

            return new DateTime(dateModif.Year, dateModif.Month, dateModif.Day, dateModif.Hour, dateModif.Minute, dateModif.Second, dateModif.Kind);
        }

        /// <summary>
        /// Reads the stages for materialData from its result file and stamps file dates when
        /// needed. It then syncs each nest bar whose BAR_GUID equals a nesting's Name: stage,
        /// optional recalc flag and lead count, plus tool rows for the cutting stage. Returns true
        /// when dates were stamped or any bar stage changed. Changes to lead counts or tool rows
        /// alone do not set it.
        /// </summary>
        public static bool UpdateStage(MaterialData materialData, NestingStage stage, List<NestBar_Row> nestBarRows, NestBar_Tool_Table nestBarToolTable, int barNeedRecalcFlag = -1)
        {
            Log.WriteLog(LogEventType.Information, LanguageFilteredSet.iwe(1098814));

            var ret = false;
            // The proxy is created for the workstation named by materialData and disposed when the
            // block ends.
            using (var agiApplicationProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(materialData.WsName)))
            {
                if (agiApplicationProxy != null)
                {
                    DateTime agiDateModif;

                    var bradavanMd = agiApplicationProxy.Obj.ReadStages(materialData, SolrozoPathHelper.GetMetResulPath());

                    agiDateModif = GetAgiFileDate(materialData);

                    // Dates are stamped when the result file exists and some nesting's date
                    // differs from it, or when no nesting has a nonzero version. The second
                    // condition also holds for an empty list, and in that case a missing file
                    // stamps DateTime.MinValue.
                    if ((agiDateModif != DateTime.MinValue && bradavanMd.Exists(plate => plate.FileDateUTC != agiDateModif)) || !bradavanMd.Exists(plate => plate.Version != 0))
                    {
                        bradavanMd.ForEach(plate => plate.FileDateUTC = agiDateModif);
                        // UpdateAgiFileDateUTC reads the PlateNestings held on materialData and
                        // writes their dates and versions into the matching BAR_LOC values.
                        PlateNestingHelper.UpdateAgiFileDateUTC(new List<MaterialData>() { materialData }, nestBarRows);
                        ret = true;
                    }

                    // Hole parameters for the workstation are loaded once before the loops, for
                    // the tool codes used by AddNestBarDrill.
                    var wsHoleParamsetTable = WsHoleParamset_Factory.GetByWS_ID(materialData.WsId);

                    foreach (var plateNesting in bradavanMd)
                    {
                        foreach (var nestBar in nestBarRows)
                        {
                            // A bar belongs to a nesting when its GUID text equals the nesting
                            // name, which FillNestings also takes from BAR_GUID.
                            if (plateNesting.Name == nestBar.BAR_GUID.ToStringValue())
                            {
                                // An unreadable BAR_STAGE is read as -1 for this comparison.
                                if (nestBar.BAR_STAGE.ToInt32(-1) != (int)plateNesting.Stage)
                                {
                                    nestBar.BAR_STAGE = (int)plateNesting.Stage;
                                    // The recalc flag is written only together with a stage
                                    // change, and only when a value other than -1 was passed.
                                    if (barNeedRecalcFlag != -1)
                                        nestBar.BAR_NEED_RECALC = barNeedRecalcFlag;
                                    ret = true;
                                }

                                // On a cutting-stage call, tool rows are rebuilt for every matched
                                // bar, whether or not its stage changed.
                                if (stage == NestingStage.Cutting)
                                {
                                    AddNestBarDrill(materialData.WsId, wsHoleParamsetTable, plateNesting, nestBar.BAR_ID.ToInt32(0), nestBarToolTable);
                                }

                                // The lead count is copied for every matched bar, whether or not
                                // its stage changed.
                                nestBar.BAR_LEAD_NB = plateNesting.LeadCutNumber;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Replaces the tool rows of one bar. This happens when the nesting has a turret tool list
        /// or nesting infos and a table is given. RemoveBar is called for barId before any row is
        /// added. Turret tools get their code and, when a hole parameter row matches, its length
        /// and width. Info rows get type -1, geometry 0 and the time spent.
        /// </summary>
        public static void AddNestBarDrill(int wsId,
            WsHoleParamset_Table wsHoleParamsetTable,
            PlateNesting plateNesting,
            int barId,
            NestBar_Tool_Table nestBarToolTable)
        {
            if (plateNesting != null &&
                (plateNesting.TurretToolList != null || plateNesting.PlateNestingInfos != null) &&
                nestBarToolTable != null)
            {
                // Removal runs even when both lists turn out to be empty, as long as one of them
                // is not null.
                nestBarToolTable.RemoveBar(barId);if (plateNesting.TurretToolList != null && plateNesting.TurretToolList.Count > 0)
                {
                    foreach (var tool in plateNesting.TurretToolList)
                    {
                        var nestBarTool = new NestBar_Tool_Row(nestBarToolTable.GetTable());

                        nestBarTool.BAR_ID = barId;
                        nestBarTool.BAT_DIA = tool.Diameter;

                        // The matched hole parameter row also supplies the description stored in
                        // BAT_DES; without a match, tool.Code is stored.
                        var wshTool = GetToolCodeSolrozo(wsId, wsHoleParamsetTable, tool, out string toolCode);

                        nestBarTool.BAT_TYP = (int)tool.Type;
                        // Geometry 2 is stored for a zero-width tool and 3 otherwise. The same
                        // width test chooses the lookup pattern in GetToolCodeSolrozo.
                        nestBarTool.BAT_GEO = (tool.Width == 0 ? 2 : 3);

                        nestBarTool.BAT_NAM = tool.Name;
                        nestBarTool.BAT_DES = toolCode;
                        nestBarTool.BAT_QTY = tool.Quantity;

                        if (wshTool != null)
                        {
                            nestBarTool.BAT_LEN = wshTool.WSH_LEN;
                            nestBarTool.BAT_WDT = wshTool.WSH_WID;
                        }

                        nestBarToolTable.NewRow(nestBarTool);
                    }
                }

                // Nesting info rows need no tool lookup; their length and duration come straight
                // from the info.
                if (plateNesting.PlateNestingInfos != null && plateNesting.PlateNestingInfos.Count > 0)
                {
                    foreach (var nestInfo in plateNesting.PlateNestingInfos)
                    {
                        var nestBarTool = new NestBar_Tool_Row(nestBarToolTable.GetTable());

                        nestBarTool.BAR_ID = barId;
                        nestBarTool.BAT_NAM = nestInfo.Name;
                        nestBarTool.BAT_DES = nestInfo.Description;
                        nestBarTool.BAT_QTY = nestInfo.Quantity;
                        nestBarTool.BAT_LEN = nestInfo.Length;
                        nestBarTool.BAT_TYP = -1;
                        nestBarTool.BAT_GEO = 0;
                        nestBarTool.BAT_DUR = nestInfo.TimeSpend;

                        nestBarToolTable.NewRow(nestBarTool);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the workstation's hole parameter row whose WSH_DES starts, ignoring case, with a
        /// prefix built from the tool. It returns the first match, with that row's WSH_DES as
        /// toolCode. With no table or no match, it returns null and toolCode stays tool.Code.
        /// </summary>
        public static WsHoleParamset_Row GetToolCodeSolrozo(int wsId,
            WsHoleParamset_Table wsHoleParamsetTable,
            GenericTool tool,
            out string toolCode)
        {
            toolCode = tool.Code;
            // An out parameter cannot be used inside a query or lambda, so the code is copied to a
            // local first.
            var localToolCode = toolCode;
            List<WsHoleParamset_Row> list;
            
            // Tools with a width use a prefix of code, diameter and width joined by fixed text and
            // formatted with en-US, which writes 12.5 as 12.5. Tools without a width use code and
            // diameter formatted with fr-FR, which writes 12.5 as 12,5.
            if (tool.Width != 0)
            {
                list = wsHoleParamsetTable == null ? null : (from wshTool in wsHoleParamsetTable
                    where wshTool.WS_ID.ToInt32(0) == wsId && 
                          wshTool.WSH_DES.ToString().StartsWith( localToolCode + LanguageFilteredSet.iwe(1051160) + tool.Diameter.ToString(new CultureInfo("en-US")) + LanguageFilteredSet.iwe(1051160) + tool.Width.ToString(new CultureInfo("en-US")) + LanguageFilteredSet.iwe(1051160), StringComparison.OrdinalIgnoreCase)
                    select wshTool).ToList();
            }
            else
            {
                list = wsHoleParamsetTable == null ? null : (from wshTool in wsHoleParamsetTable
                    where wshTool.WS_ID.ToInt32(0) == wsId && 
                          wshTool.WSH_DES.ToString().StartsWith(localToolCode + LanguageFilteredSet.iwe(1051266) + tool.Diameter.ToString(new CultureInfo("fr-FR")) + LanguageFilteredSet.iwe(1051266), StringComparison.OrdinalIgnoreCase)
                    select wshTool).ToList();
            }

            WsHoleParamset_Row wshRow = null;

            // When several rows match, the first in table order is used, the same as for a single
            // match.
            if (list != null && list.Count > 0)
            {
                if (list.Count == 1)
                {
                    wshRow  = list.First();
                    toolCode = wshRow.WSH_DES.ToString();
                }
                else
                {
                    wshRow  = list.First();
                    toolCode = wshRow.WSH_DES.ToString();
                }
            }
            return wshRow;
        }

        /// <summary>
        /// Compares stock rows by the text of NST_ID, so Distinct keeps one row per stock id. The
        /// hash uses the same text, with null mapped to empty so that equal rows hash alike.
        /// </summary>
        private class NeststkUniqueItems : IEqualityComparer<Neststk_Row>
        {
            public bool Equals(Neststk_Row left, Neststk_Row right)
            {
                return left.NST_ID.ToStringValue() == right.NST_ID.ToStringValue();
            }

            public int GetHashCode(Neststk_Row obj)
            {
                return (obj.NST_ID.ToStringValue() ?? string.Empty).GetHashCode();
            }
        }
    }
}
