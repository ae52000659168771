/*
 * Treats a bundle of nested bars as a production entity, on top of the bundle base class. It links
 * the bundle row to the bars nested in it and, through those bars, to the parts and accessory
 * items tied to them. MyBar loads the bundle's bars into a cache, along with their summed
 * quantity, and GetSubstitute, ChangeWsCutOnRowAttached and Substitute all read that cache.
 * Substitute replaces the bundle's processing step with one step per bar, copies the step's
 * entity, tooling and source links onto each new step, and then deletes the original step and its
 * links. DisableProcessingTooling either relinks the bundle's step to the bundle itself or falls
 * back to Substitute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using ZalneBex.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// The attached row is always handled as a Bundle_Row. PDE_KEY_1 holds the bundle id, and MyBar
    /// and GetRowAttached use it for their lookups.
    /// </summary>
    public class ProductionEntity_Packet : ProductionEntity_Bundle
    {
        #region Private members

        /// <summary>
        /// Sum of BAR_QTY over the cached bars, rebuilt each time MyBar reloads its cache.
        /// Substitute divides source quantities by it, and a value of 0 makes those quantities 0
        /// instead of dividing.
        /// </summary>
        private int _totalMyBar;
        /// <summary>
        /// Bars of this bundle, filled by MyBar. The list reference never changes; only its
        /// contents are reloaded.
        /// </summary>
        private readonly List<NestBar_Row> _bradavanMyBar = new List<NestBar_Row>();

        #endregion
        /// <summary>
        /// Builds from an existing production entity row, with no attached row. displayType comes
        /// from lm.iwe with a key that differs from the other constructor's.
        /// </summary>
        public ProductionEntity_Packet(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData)
            : base(productionEntityRow, processProductionData)
        {
            displayType = lm.iwe(1140579);
        }

        /// <summary>
        /// Builds with an attached row. SetDefaultValue needs that row and casts it to Bundle_Row.
        /// </summary>
        public ProductionEntity_Packet(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData)
            : base(productionEntityRow, row, processProductionData)
        {
            displayType = lm.iwe(1140438);
        }

        /// <summary>
        /// Fills the entity row from the attached bundle: type Bundle, key 1 set to the bundle id,
        /// zero parts per unit, quantity 1, and the bundle's nest id. An attached row of another
        /// type fails the cast, and a missing row throws.
        /// </summary>
        protected override void SetDefaultValue()
        {
            if (rowAttached != null)
            {
                productionEntityRow.PDE_TYP = (int)ProductionEntityType.Bundle;
                productionEntityRow.PDE_KEY_1 = ((Bundle_Row)rowAttached).BDL_ID;
                productionEntityRow.PDE_NB_PART_UNI = 0;
                productionEntityRow.PDE_QTY = 1;
                productionEntityRow.NES_ID = ((Bundle_Row)rowAttached).NES_ID;
            }
            else
            {
                throw new InvalidOperationException(lm.iwe(1141885));
            }
        }

        /// <summary>
        /// wsId is ignored; every workstation is given the Bundle processing type.
        /// </summary>
        protected override ProcessingWsTyp GetProcessingType(int wsId)
        {
            return ProcessingWsTyp.Bundle;
        }

        /// <summary>
        /// Links the accessory entities of every item nested on the bundle's bars to processingRow,
        /// adding bar quantity times an item column to each link's PPE_QTY. Returns true when the
        /// bundle has at least one bar row, and false when it has none. Links already added stay in
        /// the table if a later item throws.
        /// </summary>
        protected override bool CreateProcessingProdEntityForProcess(Processing_Row processingRow, bool check, int way, List<int> bradavanToolingAlreadyDo)
        {
            var result = false;

            var toSave = false;
            Processing_Prod_Entity_Row processingProdEntityRow = null;

            var rowBundle = GetRowAttached() as Bundle_Row;

            // Only bars whose filter matches this bundle's id are walked, so each bar contributes
            // at most once per call.
            var rowsBar = processProductionData.NestbarTable.SelectDataRows(string.Format(lm.iwe(1141817), rowBundle.BDL_ID.ToInt32(0)));
            for (var i = 0; i < rowsBar.Length; i++)
            {
                var barRow = rowsBar[i].ToSpRow<NestBar_Row>();
                if (barRow != null)
                {
                    // A null result skips this bar's items, but the bar still sets result to true
                    // further down.
                    var rowsItem = processProductionData.NestItemTable.SelectDataRows(string.Format(lm.iwe(1143223), barRow.BAR_ID), lm.iwe(1146577));
                    if (rowsItem != null)
                    {
                        for (var j = 0; j < rowsItem.Length; j++)
                        {
                            var rowItem = rowsItem[j];
                            Production_Entity_Row prodEntityItem = null;
                            var bradavanProdEntity = new List<Production_Entity_Row>();
                            // An item with no accessory key aborts the whole pass with an
                            // exception that carries no message.
                            if (rowItem[global::lm.iwe(1146434)] == DBNull.Value) throw new InvalidOperationException();
                            // The list below only ever holds this one entity. Each item therefore
                            // updates or creates exactly one link.
                            prodEntityItem = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Accessory, rowItem[global::lm.iwe(1146434)].ToInt32(0), null, false);
                            bradavanProdEntity.Add(prodEntityItem);
                            foreach (Production_Entity_Row prodEntity in bradavanProdEntity)
                            {
                                // Reset for every entity, so the decision to insert depends only
                                // on whether a link already exists.
                                toSave = true;
                                var existingRow = processProductionData.ProcessingProdEntityTable.FindDataRow(processingRow.PCS_ID.ToInt32(0), prodEntity.PDE_ID.ToInt32(0));
                                // An existing link for this step and entity is reused. Otherwise
                                // a new link row is created.
                                if (existingRow != null)
                                {
                                    processingProdEntityRow = existingRow.ToSpRow<Processing_Prod_Entity_Row>();
                                    toSave = false;
                                }
                                if (toSave)
                                {
                                    processingProdEntityRow = new Processing_Prod_Entity_Row((DataTable)processProductionData.ProcessingProdEntityTable.GetTable())
                                    {
                                        PDE_ID = prodEntity.PDE_ID,
                                        PCS_ID = processingRow.PCS_ID,
                                        WS_ID = processingRow.WS_ID
                                    };
                                }
                                // Quantities accumulate because a link that already exists is
                                // reused across bars and items. For example, an existing 2 with
                                // BAR_QTY 3 and an item column of 4 gives 2 + 3 * 4 = 14.
                                processingProdEntityRow.PPE_QTY = (processingProdEntityRow.PPE_QTY.ToInt32(0) + barRow.BAR_QTY.ToInt32(0) * rowItem[global::lm.iwe(1146412)].ToInt32(0));
                                if (toSave)
                                {
                                    // A new row is added to the table only after its quantity is
                                    // set. A reused row is updated in place.
                                    processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRow);
                                }
                            }
                        }
                    }
                }
                // Set for every bar row returned, even when its conversion to NestBar_Row gives
                // null.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds bradavanKeyAssGuid from scratch, selecting nest bars by the bundle's nest id
        /// and bundle id. For each bar it looks up the Part production entity named by a bar column
        /// and appends that entity's GUID list. Bars with no part entity are skipped, and duplicate
        /// GUIDs across parts are kept.
        /// </summary>
        protected override void GetListKeyAssGuid()
        {
            bradavanKeyAssGuid = new List<NestdetGuid>();
            var rows = processProductionData.NestbarTable.SelectDataRows(string.Format(lm.iwe(1114200), BundleRow.NES_ID, BundleRow.BDL_ID));
            if (rows != null)
            {
                for (var i = 0; i < rows.Length; i++)
                {
                    var row = rows[i];
                    var prodEntityPart = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, row[global::lm.iwe(1115109)].ToInt32(0), null, false);
                    if (prodEntityPart != null)
                    {
                        foreach (var keyAssGuid in prodEntityPart.ProductionEntity.BradavanKeyAssGUID)
                        {
                            bradavanKeyAssGuid.Add(keyAssGuid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the bundle row by PDE_KEY_1 on first use. If nothing is found it stays null, and
        /// the next call tries again.
        /// </summary>
        public override Row GetRowAttached()
        {
            if (rowAttached == null)
            {
                rowAttached = processProductionData.BundleTable.FindPrimaryKey(productionEntityRow.PDE_KEY_1);
            }
            return rowAttached;
        }

        /// <summary>
        /// Moves every bar of the bundle to the new cutting workstation by setting WS_ID on each
        /// bar's cutting-view row. It clears the cached attached row, so the next GetRowAttached
        /// reloads it. With no bundle row, nothing changes.
        /// </summary>
        public override void ChangeWsCutOnRowAttached(int newWsIdCut)
        {
            if (GetRowAttached() != null)
            {
                foreach (var myBar in MyBar())
                {
                    processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(myBar).WS_ID = newWsIdCut;
                    rowAttached = null;
                }
            }
        }

        /// <summary>
        /// Returns one Part entity per bar, looked up by BAR_ID and kept in the same order as
        /// MyBar. Once filled, the list is reused, so later changes to the bars are not picked up.
        /// </summary>
        protected override List<ProductionEntity> GetSubstitute()
        {
            if (bradavanSubstitute.Count > 0) return bradavanSubstitute;

            foreach (var myBar in MyBar())
            {
                var prodEntityPart = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, myBar.BAR_ID.ToInt32(0));
                bradavanSubstitute.Add(prodEntityPart.ProductionEntity);
            }

            return bradavanSubstitute;
        }

        /// <summary>
        /// Splits this bundle's processing step into one step per bar, each running on the bar's
        /// part entity with the bar's quantity. The new steps inherit the parent's type, operation
        /// fields, workstation, entity links, tooling and source links. The parent step's links and
        /// the step itself are then removed. Nothing happens when this entity has no step or no
        /// bars.
        /// </summary>
        public override void Substitute()
        {
            var rows = processProductionData.ProcessingTable.SelectDataRows(string.Format(lm.iwe(1114741), PDE_ID));
            if (rows != null)
            {
                if (rows.Length != 0)
                {
                    if (MyBar().Count > 0)
                    {
                        Processing_Row processingRowSrc = null;
                        // Only the first step found for this entity is split. Any others are left
                        // as they are.
                        var prodEntityParent = rows[0].ToSpRow<Processing_Row>();
                        // Looks for the step that feeds the parent step. When one is found, its
                        // links are rebuilt per bar as well.
                        var rowsSrc = processProductionData.ProcessingSrcTable.SelectDataRows(lm.iwe(1115603) + prodEntityParent.PCS_ID);
                        if (rowsSrc != null && rowsSrc.Length != 0)
                        {
                            processingRowSrc = processProductionData.ProcessingTable.FindPrimaryKey(rowsSrc[0][global::lm.iwe(1115565)]);
                            if (processingRowSrc != null) // generate process
                            {
                                // The feeding step's entity links are replaced by one link per bar
                                // part, each carrying BAR_QTY. Its old link to the bundle entity
                                // is lost.
                                rows = processProductionData.ProcessingProdEntityTable.SelectDataRows(string.Format(lm.iwe(1115576), processingRowSrc.PCS_ID));
                                if (rows != null)
                                {
                                    for (int i = 0; i < rows.Length; i++)
                                    {
                                        var prodEntityOfPart = rows[i].ToSpRow<Processing_Prod_Entity_Row>();
                                        processProductionData.ProcessingProdEntityTable.Remove(prodEntityOfPart);
                                    }
                                }
                                foreach (var nestBarRow in MyBar())
                                {
                                    var newProcessingProdEntityRow = new Processing_Prod_Entity_Row((DataTable)processProductionData.ProcessingProdEntityTable.GetTable());
                                    newProcessingProdEntityRow.PCS_ID = processingRowSrc.PCS_ID;
                                    var productionEntityPart = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestBarRow.BAR_ID.ToInt32(0));
                                    newProcessingProdEntityRow.PDE_ID = productionEntityPart.PDE_ID;
                                    newProcessingProdEntityRow.PPE_QTY = nestBarRow.BAR_QTY;
                                    newProcessingProdEntityRow.WS_ID = processingRowSrc.WS_ID;
                                    processProductionData.ProcessingProdEntityTable.NewRow(newProcessingProdEntityRow);
                                }
                            }
                        }
                        // Creates one step per bar. The loop must finish before the parent's links
                        // are deleted, because each pass copies from them.
                        foreach (var myBar in MyBar())
                        {
                            var productionEntityPart = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, myBar.BAR_ID.ToInt32(0));
                            var newProcessingRow = new Processing_Row((DataTable)processProductionData.ProcessingTable.GetTable());
                            newProcessingRow.PDE_ID = productionEntityPart.PDE_ID;
                            newProcessingRow.PCS_WS_TYP = prodEntityParent.PCS_WS_TYP;
                            newProcessingRow.PCS_QTY = myBar.BAR_QTY;
                            newProcessingRow.MEF_ID = prodEntityParent.MEF_ID;
                            newProcessingRow.PCS_OBL = prodEntityParent.PCS_OBL;
                            newProcessingRow.WS_ID = prodEntityParent.WS_ID;
                            // Part count is derived only when the workstation type is 0, as step
                            // quantity times the bar part's parts per unit. For example, 4 × 2.5
                            // gives 10. For other types, NB_PART keeps its default.
                            if (newProcessingRow.PCS_WS_TYP.ToInt32(0) == 0)
                            {
                                // Part count is only derived when the workstation type is 0, as
                                // step quantity times the parts per unit of the bar's part entity.
                                // For example, 4 × 2.5 gives 10. For other types NB_PART keeps its
                                // default.
                                newProcessingRow.NB_PART = newProcessingRow.PCS_QTY.ToInt32(0) * productionEntityPart.PDE_NB_PART_UNI.ToDouble(0);
                            }
                            processProductionData.ProcessingTable.NewRow(newProcessingRow);
                            // Records the new step as fed by the feeding step, in the bar's
                            // quantity.
                            if (processingRowSrc != null)
                            {
                                var newProcessingSrcRow = new Processing_Src_Row((DataTable)processProductionData.ProcessingSrcTable.GetTable());
                                newProcessingSrcRow.PCS_ID = newProcessingRow.PCS_ID;
                                newProcessingSrcRow.PCS_ID_SRC = processingRowSrc.PCS_ID;
                                newProcessingSrcRow.PSS_QTY = newProcessingRow.PCS_QTY;
                                processProductionData.ProcessingSrcTable.NewRow(newProcessingSrcRow);
                            }
                            //New prod entity for processing
                            rows = processProductionData.ProcessingProdEntityTable.SelectDataRows(string.Format(global::lm.iwe(1115576), prodEntityParent.PCS_ID));
                            if (rows != null)
                            {
                                for (int i = 0; i < rows.Length; i++)
                                {
                                    var prodEntityParentToEntityProd = rows[i].ToSpRow<Processing_Prod_Entity_Row>();
                                    var newProcessingProdEntityRow = new Processing_Prod_Entity_Row((DataTable)processProductionData.ProcessingProdEntityTable.GetTable());
                                    newProcessingProdEntityRow.PDE_ID = prodEntityParentToEntityProd.PDE_ID;
                                    newProcessingProdEntityRow.PCS_ID = newProcessingRow.PCS_ID;
                                    // The parent quantity is shared evenly across bars and rounded
                                    // down, so any remainder is lost. For example, 10 across 3
                                    // bars gives 3 per bar, 9 in total.
                                    newProcessingProdEntityRow.PPE_QTY = (int)Math.Floor(prodEntityParentToEntityProd.PPE_QTY.ToDouble(0) / MyBar().Count);
                                    newProcessingProdEntityRow.WS_ID = newProcessingRow.WS_ID;
                                    processProductionData.ProcessingProdEntityTable.NewRow(newProcessingProdEntityRow);
                                }
                            }
                            //New tooling for processing
                            rows = processProductionData.ProcessingToolingTable.SelectDataRows(string.Format(global::lm.iwe(1115576), prodEntityParent.PCS_ID));
                            if (rows != null)
                            {
                                for (int i = 0; i < rows.Length; i++)
                                {
                                    var prodEntityParentToTool = rows[i].ToSpRow<Processing_Tooling_Row>();
                                    var newProcessingToolingRow = new Processing_Tooling_Row((DataTable)processProductionData.ProcessingToolingTable.GetTable());
                                    newProcessingToolingRow.PCS_ID = newProcessingRow.PCS_ID;
                                    newProcessingToolingRow.TOL_ID = prodEntityParentToTool.TOL_ID;
                                    // The tool quantity comes from the part's own valid-way row
                                    // for that tool, taking the first match. Without a match,
                                    // PCT_QTY keeps its default.
                                    var rowsWwValid = productionEntityPart.ProductionEntity.WayValidTable.SelectDataRows(lm.iwe(1115574) + newProcessingToolingRow.TOL_ID);
                                    if (rowsWwValid != null)
                                    {
                                        if (rowsWwValid.Length != 0)
                                        {
                                            newProcessingToolingRow.PCT_QTY = rowsWwValid[0][lm.iwe(1115520)].ToInt32(0);
                                        }
                                    }
                                    newProcessingToolingRow.PCT_ACT = prodEntityParentToTool.PCT_ACT;
                                    processProductionData.ProcessingToolingTable.NewRow(newProcessingToolingRow);
                                }
                            }
                            //New process source for processing
                            rows = processProductionData.ProcessingSrcTable.SelectDataRows(string.Format(global::lm.iwe(1115544), prodEntityParent.PCS_ID));
                            if (rows != null)
                            {
                                for (int i = 0; i < rows.Length; i++)
                                {
                                    var prorcessParentToProcessSrc = rows[i].ToSpRow<Processing_Src_Row>();
                                    var newProcessingSrcRow = new Processing_Src_Row((DataTable)processProductionData.ProcessingSrcTable.GetTable());
                                    newProcessingSrcRow.PCS_ID = prorcessParentToProcessSrc.PCS_ID;
                                    // The source quantity is scaled by this bar's quantity before
                                    // dividing by the bar total. For example, 10 * 3 / 4 gives 7.
                                    // A zero bar total gives 0.
                                    newProcessingSrcRow.PSS_QTY = _totalMyBar != 0 ? prorcessParentToProcessSrc.PSS_QTY.ToInt32(0) * newProcessingRow.PCS_QTY.ToInt32(0) / _totalMyBar : 0;
                                    newProcessingSrcRow.PCS_ID_SRC = newProcessingRow.PCS_ID;
                                    processProductionData.ProcessingSrcTable.NewRow(newProcessingSrcRow);
                                }
                            }
                        }
                        // Cleanup runs only after every bar step exists, removing the parent's
                        // entity, tooling and source links before the parent step itself.
                        rows = processProductionData.ProcessingProdEntityTable.SelectDataRows(string.Format(global::lm.iwe(1115576), prodEntityParent.PCS_ID));
                        if (rows != null)
                        {
                            for (int i = 0; i < rows.Length; i++)
                            {
                                var prodEntityOfParent = rows[i].ToSpRow<Processing_Prod_Entity_Row>();
                                processProductionData.ProcessingProdEntityTable.Remove(prodEntityOfParent);
                            }
                        }
                        rows = processProductionData.ProcessingToolingTable.SelectDataRows(string.Format(global::lm.iwe(1115576), prodEntityParent.PCS_ID));
                        if (rows != null)
                        {
                            for (int i = 0; i < rows.Length; i++)
                            {
                                var prodEntityOfParent = rows[i].ToSpRow<Processing_Tooling_Row>();
                                processProductionData.ProcessingToolingTable.Remove(prodEntityOfParent);
                            }
                        }
                        rows = processProductionData.ProcessingSrcTable.SelectDataRows(string.Format(global::lm.iwe(1115576), prodEntityParent.PCS_ID));
                        if (rows != null)
                        {
                            for (int i = 0; i < rows.Length; i++)
                            {
                                var processingSrc = rows[i].ToSpRow<Processing_Src_Row>();
                                processProductionData.ProcessingSrcTable.Remove(processingSrc);
                            }
                        }
                        // The parent step is removed last, after all rows that point to it by
                        // PCS_ID are gone.
                        processProductionData.ProcessingTable.Remove(prodEntityParent);
                    }
                }
            }
        }

        /// <summary>
        /// For cutting tools (those in BradavanToolingCut), when the bundle row exists the base
        /// disabling runs, and then the step at wsId is relinked to this bundle alone with quantity
        /// 1. When the bundle row is missing, the step is split per bar through Substitute. Any
        /// other tool gets only the base behaviour.
        /// </summary>
        public override void DisableProcessingTooling(int wsId, int tolId)
        {
            if (processProductionData.BradavanToolingCut.IndexOf(tolId) >= 0)
            {
                if (GetRowAttached() != null)
                {
                    base.DisableProcessingTooling(wsId, tolId);
                    var rows = processProductionData.ProcessingTable.SelectDataRows(string.Format(lm.iwe(1118077), PDE_ID, wsId));
                    if (rows != null)
                    {
                        if (rows.Length != 0)
                        {
                            // All entity links of the first matching step are dropped before the
                            // single bundle link is added, so that step ends with exactly one
                            // link.
                            var processingProdEntityRows = processProductionData.ProcessingProdEntityTable.SelectDataRows(string.Format(lm.iwe(1117931), rows[0][lm.iwe(1124439)]));
                            if (processingProdEntityRows != null)
                            {
                                for (var i = 0; i < processingProdEntityRows.Length; i++)
                                {
                                    var prodEntityOfParent = processingProdEntityRows[i].ToSpRow<Processing_Prod_Entity_Row>();
                                    processProductionData.ProcessingProdEntityTable.Remove(prodEntityOfParent);
                                }
                            }
                            var newProcessingProdEntityRow = new Processing_Prod_Entity_Row((DataTable)processProductionData.ProcessingProdEntityTable.GetTable());
                            newProcessingProdEntityRow.PCS_ID = rows[0][lm.iwe(1124439)];
                            newProcessingProdEntityRow.PPE_QTY = 1;
                            newProcessingProdEntityRow.WS_ID = wsId;
                            newProcessingProdEntityRow.PDE_ID = this.PDE_ID;
                            processProductionData.ProcessingProdEntityTable.NewRow(newProcessingProdEntityRow);
                        }
                    }
                }
                else
                {
                    Substitute();
                }
            }
            else
            {
                base.DisableProcessingTooling(wsId, tolId);
            }
        }

        /// <summary>
        /// Loads this bundle's bars and sums their BAR_QTY into _totalMyBar. For example, bars of
        /// quantity 3 and 5 give a total of 8. The cache is refilled only when it is empty, so a
        /// bundle with no bars queries the table on every call.
        /// </summary>
        List<NestBar_Row> MyBar()
        {
            if (_bradavanMyBar.Count == 0)
            {
                _bradavanMyBar.Clear();
                // The total is reset before summing, so a reload does not add onto the previous
                // sum.
                _totalMyBar = 0;
                var rows = processProductionData.NestbarTable.SelectDataRows(lm.iwe(1125185) + productionEntityRow.PDE_KEY_1);
                for (int i = 0; i < rows.Length; i++)
                {
                    var myBarRow = rows[i].ToSpRow<NestBar_Row>();
                    _bradavanMyBar.Add(myBarRow);
                    _totalMyBar += myBarRow.BAR_QTY.ToInt32(0);
                }
            }
            return _bradavanMyBar;
        }
    }
}
