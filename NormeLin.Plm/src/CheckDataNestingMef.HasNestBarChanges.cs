/*
 * Decides whether the nest-bar rows hold changes that matter, answers cached sub-assembly lookups,
 * raises an export callback after a save, builds row filters for nesting-detail rows from a
 * fabrication-detail row, and lowers nesting-detail quantities. Lowering a quantity shrinks or
 * removes nesting-detail rows and can also shrink or remove their nest items and bars and flag
 * production entities for checking. The methods share the class's tables (nestdetTable,
 * nestBarTable, nestItemTable, nestingTable) and its lazily filled caches (subAssemblyTable,
 * mefFlags, nestdetWsToolTable). ReduceNestdetQuantity removes rows through RemoveNestdet, so tool
 * rows go before their detail row.
 */
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestdet_Ws_Tool;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.Production;
using NormeLin.Plm.SubAssembly;
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm
{
    public partial class CheckDataNestingMef
    {
        /// <summary>
        /// Returns true at the first changed row that matters and false otherwise. A null or empty
        /// change set also gives false.
        /// </summary>
        private bool HasNestBarChanges(OptimizeCuttingViewTable table)
        {
            DataTable changes = table.NestBarTable.GetChanges(true);
            if (changes != null && changes.Rows != null && changes.Rows.Count > 0)
            {
                foreach (DataRow current in changes.Rows)
                {
                    NestBar_Row nestBar = current.ToSpRow<NestBar_Row>();
                    // Modified rows are checked field by field, while an added or deleted row
                    // counts at once. Rows in any other state are passed over.
                    if (current.RowState == DataRowState.Modified)
                    {
                        // A change to this field counts whatever the type of the parent nesting.
                        if (nestBar.IsFieldUpdate(lm.iwe(163428)))
                        {
                            return true;
                        }
                        // A modified bar whose nesting row is not found in nestingTable is skipped
                        // rather than treated as a change.
                        Nesting_Row nesting_Row = nestingTable.FindPrimaryKey(new object[] { nestBar.NES_ID });
                        if (nesting_Row == null)
                        {
                            continue;
                        }
                        // For nestings of type 1 only this one field decides, and every other
                        // change on the bar is ignored.
                        if (nesting_Row.NES_TYP.ToInt32(0) == 1)
                        {
                            if (nestBar.IsFieldUpdate(lm.iwe(163386)))
                            {
                                return true;
                            }
                            continue;
                        }
                        // Rows with a positive value in this field are skipped before the
                        // remaining field and plate checks.
                        if (current[lm.iwe(132892)].ToInt32(0) > 0)
                        {
                            continue;
                        }
                        if (nestBar.IsFieldUpdate(lm.iwe(132845)) || nestBar.IsFieldUpdate(lm.iwe(132861)))
                        {
                            return true;
                        }
                        // Compares the serialized PlateResult in the original and current versions
                        // of the row. Both values being null counts as equal under lifted nullable
                        // equality, while null against a value counts as different. For example,
                        // the same file date with version 3 against 4 returns true, and two null
                        // results continue.
                        PlateResult currentResult = PlateResult.Deserialize(current[lm.iwe(132707), DataRowVersion.Current].ToString());
                        PlateResult originalResult = PlateResult.Deserialize(current[lm.iwe(132707), DataRowVersion.Original].ToString());
                        DateTime? originalDate = (originalResult == null) ? null : new DateTime?(originalResult.FileDateUTC);
                        DateTime? currentDate = (currentResult == null) ? null : new DateTime?(currentResult.FileDateUTC);
                        if (originalDate == currentDate)
                        {
                            int? originalVersion = (originalResult == null) ? null : new int?(originalResult.Version);
                            int? currentVersion = (currentResult == null) ? null : new int?(currentResult.Version);
                            if (originalVersion == currentVersion)
                            {
                                continue;
                            }
                        }
                        return true;
                    }
                    else if ((current.RowState == DataRowState.Added) || (current.RowState == DataRowState.Deleted))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Loads the sub-assemblies for mefId on first use and keeps them in subAssemblyTable.
        /// Later calls reuse that table without reloading.
        /// </summary>
        private SubAssembly_Table GetSubAssemblies() { if (subAssemblyTable == null) { subAssemblyTable = SubAssembly_Factory.GetForMefId(mefId); } return subAssemblyTable; }

        /// <summary>
        /// Memoizes the answer per id in mefFlags, both hits and misses. Each id therefore queries
        /// the sub-assembly table at most once for the life of the cache.
        /// </summary>
        private bool HasSubAssembly(int id)
        {
            if (mefFlags == null) { mefFlags = new Dictionary<int, bool>(); } if (mefFlags.ContainsKey(id)) { return mefFlags[id]; }
            DataRow[] rows = GetSubAssemblies().SelectDataRows(string.Format(lm.iwe(133887), id)); bool found = rows != null && rows.Length != 0;
            mefFlags.Add(id, found); return found;
        }

        private void OnAfterSave(object sender, EventArgs e)
        {
            // num acts as a skip flag: 1 skips the call and 0 lets it run. The callback runs only
            // when lnkIdExport is positive and both dataExport and dataExportEventArgs are set,
            // and BeforeSave is cleared first so the handler sees an after-save call.
            int num; if (lnkIdExport > 0) { if (dataExport == null) { num = 1; } else { num = 0; } if (num == 0) { if (dataExportEventArgs == null) { num = 1; } else { num = 0; } if (num == 0) { dataExportEventArgs.BeforeSave = false; dataExport(sender, dataExportEventArgs); } } }
        }

        /// <summary>
        /// The grouping level picks how many keys of the fabrication row go into the filter. Levels
        /// outside 0 to 3 leave the filter empty.
        /// </summary>
        private string BuildGroupingFilter(Nestdet_Row nestdet, Fabdet_Row fabdet)
        {
            int phaseLevel = 0;
            string filter = string.Empty;
            int groupingLevel = nestdet.NiveauRegroupementActuel(true);
            // The phase level is read only when phases are on and LAN_ID has a value. Otherwise it
            // stays 0, so the level 0 suffix is still appended whenever Param.bPhase is true.
            if (Param.bPhase && fabdet.LAN_ID != DBNull.Value)
            {
                phaseLevel = nestdet.NiveauRegroupementActuel(false);
            }
            switch (groupingLevel)
            {
                case 0:
                    filter = lm.iwe(133828) + fabdet.PCE_ID;
                    break;
                case 1:
                    // Example: at level 1 with phases off, the result is the DWG_ID clause
                    // followed by the PCE_ID clause, with no phase suffix.
                    filter = lm.iwe(133760) + fabdet.DWG_ID + lm.iwe(133777) + fabdet.PCE_ID;
                    break;
                case 2:
                    filter = lm.iwe(133711) + fabdet.ASS_ID + lm.iwe(135595) + fabdet.PCE_ID;
                    break;
                case 3:
                    filter = lm.iwe(133760) + fabdet.DWG_ID + lm.iwe(135606) + fabdet.ASS_ID + lm.iwe(135595) + fabdet.PCE_ID;
                    break;
            }
            if (Param.bPhase)
            {
                switch (phaseLevel)
                {
                    case 0:
                        filter += lm.iwe(135581);
                        break;
                    case 1:
                        filter = filter + lm.iwe(135512) + fabdet.FAS_ID + lm.iwe(135471);
                        break;
                    case 2:
                        filter = filter + lm.iwe(135432) + fabdet.JOB_ID;
                        break;
                    case 3:
                        filter = filter + lm.iwe(135406) + fabdet.JOB_ID;
                        break;
                }
            }
            return filter;
        }

        /// <summary>
        /// Works in two passes over the rows that match the filter and always takes view[0]. The
        /// first pass adds an extra condition to the filter and removes only the part of the first
        /// field that exceeds the second. The second pass uses the plain filter and reduces both
        /// fields, trimming nest items and bars as well. Each loop advances only when the update or
        /// removal takes view[0] out of the filtered view.
        /// </summary>
        private void ReduceNestdetQuantity(int quantity, string filter, int state, SP_Database database, int groupId, int subGroupId, int extraId, List<NestdetUpdateInfo> updates)
        {
            int remaining = quantity;
            DataView view = new DataView(nestdetTable.GetTable());
            try
            {
                view.RowFilter = filter + lm.iwe(136132);
                while (view.Count > 0 && remaining > 0)
                {
                    // Example: with remaining 5 and field values 8 and 2, the surplus is 6, which
                    // is more than 5. The first field becomes 3 and remaining becomes 0.
                    if (view[0][lm.iwe(136107)].ToInt32(0) - view[0][lm.iwe(136099)].ToInt32(0) > remaining)
                    {
                        view[0][lm.iwe(136107)] = view[0][lm.iwe(136107)].ToInt32(0) - remaining;
                        Production_Entity_Row productionEntityRow = Production_Factory.GetProductionEntityRow(ProductionEntityType.ACT_QTY, view[0][lm.iwe(136123)].ToInt32(0));
                        if (productionEntityRow != null)
                        {
                            productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                        }
                        remaining = 0;
                        continue;
                    }
                    // Otherwise the whole surplus is consumed. For example, values 6 and 2 leave
                    // remaining at 1 from 5.
                    remaining -= view[0][lm.iwe(136107)].ToInt32(0) - view[0][lm.iwe(136099)].ToInt32(0);
                    Nestdet_Row nestdet = view[0].Row.ToSpRow<Nestdet_Row>();
                    // Equals setting the first field to the second one's value, since x - (x - y)
                    // = y. The row is removed only when that value is 0.
                    nestdet[lm.iwe(136107)] = nestdet[lm.iwe(136107)].ToInt32(0) - (nestdet[lm.iwe(136107)].ToInt32(0) - nestdet[lm.iwe(136099)].ToInt32(0));
                    Production_Entity_Row nestdetEntity = Production_Factory.GetProductionEntityRow(ProductionEntityType.ACT_QTY, nestdet[lm.iwe(136123)].ToInt32(0));
                    if (nestdetEntity != null)
                    {
                        nestdetEntity.PDE_BOO_NEED_CHECK = 1;
                    }
                    if (nestdet[lm.iwe(136107)].ToInt32(0) == 0)
                    {
                        RemoveNestdet(nestdet);
                    }
                }
                // Runs only if the first pass could not cover the whole quantity.
                if (remaining > 0)
                {
                    view.RowFilter = filter;
                    while ((remaining > 0) && (view.Count > 0))
                    {
                        // Here the row holds more than is still to remove, so it is partly reduced
                        // and its nest items are trimmed by the same amount.
                        if (view[0][lm.iwe(136107)].ToInt32(0) > remaining)
                        {
                            int toRemove = remaining;
                            string str = string.Empty;
                            // A value of -1 for subGroupId or extraId leaves the matching
                            // condition out of the item filter.
                            if (subGroupId > -1) { str = lm.iwe(136114) + groupId.ToString() + lm.iwe(136067) + subGroupId.ToString(); }
                            if (extraId > -1) { str = str + lm.iwe(135846) + extraId.ToString(); }
                            DataRow[] items = PartWithId().SelectDataRows(string.Format(lm.iwe(135817), view[0][lm.iwe(136123)]) + str, lm.iwe(135814));
                            if (items != null)
                            {
                                for (int i = 0; i < items.Length; i++)
                                {
                                    DataRow item = items[i];
                                    NestBar_Row nestBar = Nestbar().FindPrimaryKey(new object[] { item[lm.iwe(137365)] });
                                    DataRow[] barItems = PartWithId().SelectDataRows(string.Format(lm.iwe(137332), nestBar.BAR_ID));
                                    // A bar repeated more than once that holds exactly one item
                                    // with count 1 is reduced through its own quantity. Example:
                                    // BAR_QTY 4 with toRemove 3 leaves 1 and flags a recalc, while
                                    // toRemove 5 leaves 1 still to remove and the bar is removed.
                                    if ((nestBar.BAR_QTY.ToInt32(0) > 1) && (barItems.Length == 1) && (barItems[0][lm.iwe(137281)].ToInt32(0) == 1))
                                    {
                                        if (nestBar.BAR_QTY.ToInt32(0) > toRemove)
                                        {
                                            nestBar.BAR_QTY = nestBar.BAR_QTY.ToInt32(0) - toRemove;
                                            toRemove = 0;
                                        }
                                        else
                                        {
                                            toRemove -= nestBar.BAR_QTY.ToInt32(0);
                                            nestBar.BAR_QTY = 0;
                                        }
                                        if (nestBar.BAR_QTY.ToInt32(0) <= 0) { nestBarTable.Remove(nestBar); } else { nestBar.BAR_NEED_RECALC = 1; }
                                        continue;
                                    }
                                    // Otherwise each step drops one from the item count and covers
                                    // up to BAR_QTY pieces. Example: with count 2, BAR_QTY 3 and
                                    // toRemove 4, the first step leaves count 1 and toRemove 1,
                                    // and the second leaves both at 0.
                                    while ((item[lm.iwe(137281)].ToInt32(0) > 0) && (toRemove > 0))
                                    {
                                        item[lm.iwe(137281)] = item[lm.iwe(137281)].ToInt32(0) - 1;
                                        toRemove -= Math.Min(toRemove, nestBar.BAR_QTY.ToInt32(0));
                                        nestBar.BAR_NEED_RECALC = 1;
                                    }
                                    if (item[lm.iwe(137281)].ToInt32(0) == 0) { nestItemTable.Remove(item.ToSpRow<NestItem_Row>()); }
                                    if (toRemove == 0) { break; }
                                }
                            }
                            // Both fields drop by the full remaining amount, even if the item loop
                            // ended with toRemove above zero.
                            view[0][lm.iwe(136107)] = view[0][lm.iwe(136107)].ToInt32(0) - remaining;
                            view[0][lm.iwe(136099)] = view[0][lm.iwe(136099)].ToInt32(0) - remaining;
                            Production_Entity_Row productionEntityRow = Production_Factory.GetProductionEntityRow(ProductionEntityType.ACT_QTY, view[0][lm.iwe(136123)].ToInt32(0));
                            if (productionEntityRow != null)
                            {
                                productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                            }
                            remaining = 0;
                            continue;
                        }
                        // The whole row is consumed here. Every nest item of the row is removed,
                        // and each bar is flagged for recalc and for a production check.
                        DataRow[] nestItems = PartWithId().SelectDataRows(string.Format(lm.iwe(135817), view[0][lm.iwe(136123)]));
                        if (nestItems != null)
                        {
                            for (int i = 0; i < nestItems.Length; i++)
                            {
                                DataRow nestItem = nestItems[i];
                                NestBar_Row nestBar = Nestbar().FindPrimaryKey(new object[] { nestItem[lm.iwe(137365)] });
                                nestItemTable.Remove(nestItem.ToSpRow<NestItem_Row>());
                                nestBar.BAR_NEED_RECALC = 1;
                                Production_Entity_Row barEntity = Production_Factory.GetProductionEntityRow(ProductionEntityType.NEST_BAR, nestBar.BAR_ID.ToInt32(0));
                                if (barEntity != null)
                                {
                                    barEntity.PDE_BOO_NEED_CHECK = 1;
                                }
                            }
                        }
                        remaining -= view[0][lm.iwe(136107)].ToInt32(0);
                        Nestdet_Row row = view[0].Row.ToSpRow() as Nestdet_Row;
                        // With the PlateNesting module present and this field equal to 2, the
                        // row's identifiers are recorded in updates before the row is removed,
                        // because they cannot be read after removal.
                        if (ModuleManager.Manager.HaveModule(Features.PlateNesting) && (row[lm.iwe(137297)].ToInt32(0) == 2))
                        {
                            updates.Add(new NestdetUpdateInfo(row.NES_BON.ToInt32(0), row.NED_ID.ToInt32(0), row.NED_GUID.ToString(), state, 0));
                        }
                        RemoveNestdet(row);
                    }
                }
            }
            finally
            {
                // Disposes the view on every exit path, including exceptions thrown by the loops.
                if (view != null)
                {
                    view.Dispose();
                }
            }
        }

        /// <summary>
        /// On first use, loads the tool rows for mefId, adds them to Database and registers their
        /// dependency on nestdetTable. The detail row's tool rows are then removed before the row
        /// itself.
        /// </summary>
        private void RemoveNestdet(Nestdet_Row nestdet)
        {
            if (nestdetWsToolTable == null)
            {
                nestdetWsToolTable = Nestdet_Ws_Tool_Factory.GetByMefId(mefId); Database.Add(nestdetWsToolTable); Database.AddDependency(nestdetWsToolTable, new string[] { lm.iwe(137834) }, nestdetTable, new string[] { lm.iwe(137834) }, lm.iwe(138352));
            }
            Nestdet_Ws_Tool_Row[] rowArray = nestdetWsToolTable.Select(lm.iwe(138334) + nestdet.NED_ID);
            for (int i = rowArray.Length - 1; i >= 0; i--)
            {
                nestdetWsToolTable.Remove(rowArray[i]);
            }
            nestdetTable.Remove(nestdet);
        }
    }
}
