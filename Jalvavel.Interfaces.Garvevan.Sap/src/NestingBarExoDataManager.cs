/*
 * Loads the stored bar rows for one company and nesting number once, at construction, and compares
 * them with a current list of bar details. The comparison finds bars that were removed, added, or
 * changed in composition, quantity or index. Bars are matched by BarId, and the details within a
 * bar are paired in NedId order. Remove and UpdateFrom edit the loaded table in place and save it
 * at once, so later comparisons on the same instance see those edits. The table field is shared by
 * every method and is assigned only in LoadFromDB.
 */
using NormeLin;
using Jalvavel.Interfaces.Garvevan.Sap;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin.Base;


namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal class NestingBarExoDataManager: IDisposable
    {
        /// <summary>
        /// Holds the rows for CpyId and NesBon as loaded, plus any edits made through Remove and
        /// UpdateFrom.
        /// </summary>
        private GarvevanBarData_Table table;
        internal int NesBon { get; private set; }
        internal int CpyId { get; private set; }

        internal NestingBarExoDataManager(int cpyId, int nesBon)
        {
            NesBon = nesBon;
            CpyId = cpyId;
            // Both properties must be set before this call, because LoadFromDB reads them; every
            // other method then queries the loaded table.
            LoadFromDB();
        }

        internal List<string> GetProjects()
        {
            // Names are trimmed before de-duplication, so "A " and "A" give one entry, and the
            // result is sorted.
            return table.Select(r => r.COM_NAM.ToString().Trim()).Distinct().OrderBy(p => p).ToList();
        }

        internal List<ExoBarData> GetDeletedBars(List<ExoBarData> currentNestingState)
        {
            // A bar counts as deleted only when no current detail carries its BarId; all of its
            // stored rows are then returned, ordered by bar and then by detail.
            var currentBars = currentNestingState.Select(r => r.BarId).Distinct().ToList();
            return table.Where(r => !currentBars.Contains(r.BAR_ID.ToInt32())).OrderBy(r => r.BAR_ID.ToInt32()).ThenBy(r => r.NED_ID.ToInt32()).Select(r => new ExoBarData(r)).ToList(); 
        }
        internal List<ExoBarData> GetAddedBars(List<ExoBarData> currentNestingState)
        {
            // Returns the current details whose BarId has no stored row at all; bars present on
            // both sides are left to GetChangedBars.
            var prevBars = table.Select(r => r.BAR_ID.ToInt32()).Distinct().ToList();
            return currentNestingState.Where(r => !prevBars.Contains(r.BarId)).OrderBy(r => r.BarId).ThenBy(r => r.NedId).ToList();
        }


        internal bool GetChangedBars(List<ExoBarData> currentNestingState, out List<ExoBarData> compostionChangedBars, out List<ExoBarData> quantityChangedBars, out List<ExoBarData> indexChangedBars)
        {
            // Each out list stays null when its category has no bar, so callers must null-check
            // each list even when the method returns true.
            compostionChangedBars = null;
            quantityChangedBars = null;
            indexChangedBars = null;
            var currentBars = currentNestingState.Select(r => r.BarId).Distinct().ToList();
            var existingBars = table.Select(r => r.BAR_ID.ToInt32()).Distinct().ToList();
            // Keeps only the bars found on both sides; for example, current {1,2,3} and stored
            // {2,3,4} give {2,3}.
            existingBars = currentBars.Intersect(existingBars).ToList();
            // Returns false, with all three lists null, when no bar appears on both sides.
            if (!(existingBars?.Count > 0))
            {
                return false;
            }
            var changedBars = new List<int>();
            var qtyChangedBars = new List<int>();
            var idxChangedBars = new List<int>();
            var tableBars = table.Where(r => existingBars.Contains(r.BAR_ID.ToInt32())).Select(r => new ExoBarData(r)).ToList();
            foreach (var barId in existingBars)
            {
                // Details with NedId 0 or less are left out of the comparison on both sides.
                var currentNestingBars = currentNestingState.Where(d => d.BarId == barId && d.NedId > 0).OrderBy(d => d.NedId).ToList();
                var tableNestingBars = tableBars.Where(d => d.BarId == barId && d.NedId > 0).OrderBy(d => d.NedId).ToList();
                // A different detail count marks a composition change and skips the quantity and
                // index checks for that bar.
                if (currentNestingBars.Count != tableNestingBars.Count)
                {
                    changedBars.Add(barId);
                }
                else
                {
                    for (int i = 0; i < currentNestingBars.Count; i++)
                    {
                        // Details are paired by position after sorting by NedId; the first
                        // mismatch marks the bar and stops the scan.
                        if (!currentNestingBars[i].IsSameDetailSAPWise(tableNestingBars[i]))
                        {
                            changedBars.Add(barId);
                            break;
                        }
                    }
                    // Only the first detail (lowest NedId) is compared for BarQty and BarIdt, so a
                    // bar's quantity and index are taken as the same on all its rows. If neither
                    // side has rows with NedId > 0, both values are null and compare as equal.
                    if(currentNestingBars.FirstOrDefault()?.BarQty != tableNestingBars.FirstOrDefault()?.BarQty)
                    {
                        qtyChangedBars.Add(barId);
                    }
                    if(currentNestingBars.FirstOrDefault()?.BarIdt != tableNestingBars.FirstOrDefault()?.BarIdt)
                    {
                        idxChangedBars.Add(barId);
                    }
                }
            }
            if(changedBars.Count > 0)
            {
                // The returned lists hold the stored rows, that is the previous state, including
                // rows with NedId 0 or less.
                compostionChangedBars = table.Where(r => changedBars.Contains(r.BAR_ID.ToInt32())).Select(r => new ExoBarData(r)).ToList();
            }
            if(qtyChangedBars.Count > 0)
            {
                quantityChangedBars = table.Where(r => qtyChangedBars.Contains(r.BAR_ID.ToInt32())).Select(r => new ExoBarData(r)).ToList();
            }
            if (idxChangedBars.Count > 0)
            {
                indexChangedBars = table.Where(r => idxChangedBars.Contains(r.BAR_ID.ToInt32())).Select(r => new ExoBarData(r)).ToList();
            }
            return compostionChangedBars?.Count > 0 || quantityChangedBars?.Count > 0 || indexChangedBars?.Count > 0;
        }


        /// <summary>
        /// Returns the stored row with the lowest NED_ID for the bar, or null when the bar has no
        /// stored row.
        /// </summary>
        internal ExoBarData GetMainOdP(int barId)
        {
            return table.Where(r => r.BAR_ID.ToInt32() == barId).OrderBy(r => r.NED_ID.ToInt32()).Select(r => new ExoBarData(r)).FirstOrDefault();
        }

        internal List<ExoBarData> GetAllBars4Delete()
        {
            return table.OrderBy(r => r.BAR_ID.ToInt32()).ThenBy(r => r.NED_ID.ToInt32()).Select(r => new ExoBarData(r)).ToList();
        }

        internal void Remove(ExoBarData deletedBarDetails)
        {
            // Every row matching the nesting number, bar and detail is removed, and the save runs
            // even when nothing matched.
            var items = table.Where(r => r.NES_BON.ToInt32() == deletedBarDetails.NesBon && r.BAR_ID.ToInt32() == deletedBarDetails.BarId && r.NED_ID.ToInt32() == deletedBarDetails.NedId).ToList();
            items.ForEach(r => table.Remove(r));
            table.FactorySave(true);
        }

        internal void UpdateFrom(ExoBarData updatedBarDetails)
        {
            var list = table.Where(r => r.NES_BON.ToInt32() == updatedBarDetails.NesBon && r.BAR_ID.ToInt32() == updatedBarDetails.BarId && r.NED_ID.ToInt32() == updatedBarDetails.NedId).ToList();
            // Only an exact single match is updated in place; any other count, zero or several,
            // goes to the insert branch.
            if(list.Count == 1)
            {
                var toBeChanged = list.First();
                // Each column is written only when its stored value differs, compared as a string
                // or an Int32; COM_NAM and CPY_ID keep their stored values.
                if (toBeChanged.PCE_NAM.ToString() != updatedBarDetails.PceNam)
                {
                    toBeChanged.PCE_NAM = updatedBarDetails.PceNam;
                }

                if (toBeChanged.MBD_ODP.ToString() != updatedBarDetails.OdP)
                {
                    toBeChanged.MBD_ODP = updatedBarDetails.OdP;
                }

                if (toBeChanged.MBD_PODP.ToString() != updatedBarDetails.RootOdP)
                {
                    toBeChanged.MBD_PODP = updatedBarDetails.RootOdP;
                }

                if (toBeChanged.MBD_QTE.ToInt32() != updatedBarDetails.Qty)
                {
                    toBeChanged.MBD_QTE = updatedBarDetails.Qty;
                }

                if (toBeChanged.BAR_QTY.ToInt32() != updatedBarDetails.BarQty)
                {
                    toBeChanged.BAR_QTY = updatedBarDetails.BarQty;
                }

                if (toBeChanged.MBD_COM_POS.ToString() != updatedBarDetails.ComPos)
                {
                    toBeChanged.MBD_COM_POS = updatedBarDetails.ComPos;
                }

                if(toBeChanged.BAR_IDT.ToInt32() != updatedBarDetails.BarIdt)
                {
                    toBeChanged.BAR_IDT = updatedBarDetails.BarIdt;
                }
            }
            else
            {
                // The row is built against the table's schema, and a blank or whitespace ComPos is
                // stored as DBNull.
                var row = new GarvevanBarData_Row(table.GetTable())
                {
                    CPY_ID = updatedBarDetails.CpyId,
                    NES_BON = updatedBarDetails.NesBon,
                    BAR_ID = updatedBarDetails.BarId,
                    NED_ID = updatedBarDetails.NedId,
                    COM_NAM = updatedBarDetails.ComNam,
                    PCE_NAM = updatedBarDetails.PceNam,
                    MBD_QTE = updatedBarDetails.Qty,
                    BAR_QTY = updatedBarDetails.BarQty,
                    MBD_ODP = updatedBarDetails.OdP,
                    MBD_PODP = updatedBarDetails.RootOdP,
                    BAR_IDT = updatedBarDetails.BarIdt,
                    MBD_COM_POS = string.IsNullOrWhiteSpace(updatedBarDetails.ComPos) ? (object)DBNull.Value : updatedBarDetails.ComPos
                };
                table.NewRow(row);
            }
            // The save runs after either branch.
            table.FactorySave(true);
        }

        private void LoadFromDB()
        {
            table = GarvevanBarData_Factory.GetForNesBon(CpyId, NesBon);
        }


        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// A second call finds disposedValue already set and does nothing more.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

    }
}
