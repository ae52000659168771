/*
 * Keeps one company's and one project's part-order rows, loaded from the database, in step with a
 * project's parts and with bar allocations, and suggests which free rows can cover a bar's
 * quantity. Rows form groups under a root order: the root row's own order equals its parent order,
 * and children point to the root through MPD_PODP. The constructor loads the table, so every
 * method works on that in-memory table and persists through FactorySave, and LoadFromDB can reload
 * it later. Synchronize pushes a project's orders into the table, the From methods apply single
 * bar changes, and SuggestAlloc only reads rows.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal class ProjectPartExoDataManager : IDisposable
    {
        /// <summary>
        /// In-memory rows for CpyId and ProjectName, replaced as a whole by LoadFromDB; every
        /// lookup is a linear scan comparing order numbers as strings.
        /// </summary>
        private GarvevanPartData_Table table;
        #region Properties
        internal int CpyId { get; private set; }
        internal string ProjectName { get; private set; }
        /// <summary>
        /// Stays -1 until a loaded row carries a positive COM_ID, and new rows only get COM_ID once
        /// it is positive.
        /// </summary>
        internal int ProjectId { get; private set; } = -1;
        #endregion

        #region Constructors
        internal ProjectPartExoDataManager(int cpyId, string projectName)
        {
            CpyId = cpyId;
            ProjectName = projectName;
            // Loading here means the table exists and ProjectId is resolved before any other
            // method runs.
            LoadFromDB();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Synchronize data from SpProject to Exo Data Table
        /// </summary>
        /// <param name="project"></param>
        /// <returns>
        /// True if synchronization was properly done
        /// False if unable to do it
        /// </returns>
        internal Boolean Synchronize(SpProject project)
        {
            // A project under another name is refused without touching the table, because the
            // table only holds rows loaded for ProjectName.
            if (ProjectName != project.ProjectName)
            {
                return false;
            }
            List<GarvevanPartData_Row> rows;
            //Check Parts ODPs
            foreach (SpPart part in project.Parts)
            {
                foreach (SpPartOdP odp in part.OdPs)
                {
                    // All rows of this root order's group, the root and its children, are matched
                    // by their parent order.
                    rows = table.Where(r => r.MPD_PODP.ToString() == odp.Odp).ToList();
                    if (rows.Count == 0)
                    {
                        GarvevanPartData_Row newOdpRow = new GarvevanPartData_Row(this.table.GetTable())
                        {
                            CPY_ID = this.CpyId,
                            COM_NAM = ProjectName,
                            PCE_NAM = part.PartMark,
                            MPD_ODP = odp.Odp,
                            MPD_PODP = odp.Odp,
                            MPD_QTE_CURRENT = odp.OdpQty,
                            MPD_QTE_ORIG = odp.OdpQty
                        };
                        // Bar and bon numbers are set only when positive; otherwise the column is
                        // left as the new row has it.
                        if (odp.BarId > 0) newOdpRow.MPD_ODP_BAR = odp.BarId;
                        if (odp.NumBon > 0) newOdpRow.MPD_ODP_BON = odp.NumBon;
                        if (ProjectId > 0) newOdpRow.COM_ID = ProjectId;
                        this.table.NewRow(newOdpRow);
                        foreach (SpPartOdPChild child in odp.Children)
                        {
                            // On a new root, the original quantity is the root's own quantity plus
                            // every child's, cancelled ones included as on a recreated root below.
                            // For a root of 10 with children of 4 and 6, it becomes 20, while the
                            // current quantity stays 10.
                            newOdpRow.MPD_QTE_ORIG = (decimal)newOdpRow.MPD_QTE_ORIG.ToInt32(0) + child.OdpQty;
                            // A cancelled child gets no row, as on an existing root.
                            if (child.Canceled) continue;
                            GarvevanPartData_Row newChildRow = new GarvevanPartData_Row(this.table.GetTable())
                            {
                                CPY_ID = this.CpyId,
                                COM_NAM = ProjectName,
                                PCE_NAM = part.PartMark,
                                MPD_ODP = child.Odp,
                                MPD_PODP = odp.Odp,
                                MPD_QTE_CURRENT = child.OdpQty,
                                MPD_QTE_ORIG = child.OdpQty
                            };
                            if (child.BarId > 0) newChildRow.MPD_ODP_BAR = child.BarId;
                            if (child.NumBon > 0) newChildRow.MPD_ODP_BON = child.NumBon;
                            if (ProjectId > 0) newChildRow.COM_ID = ProjectId;
                            this.table.NewRow(newChildRow);
                        }
                        continue;
                    }
                    // The group can exist without its root row, so the root is looked for as the
                    // row whose own order equals its parent order.
                    GarvevanPartData_Row odpRow = rows.FirstOrDefault(r => r.MPD_ODP.ToString() == r.MPD_PODP.ToString());
                    bool createdOdpRootInExo = false;
                    if(odpRow == null)
                    {
                        odpRow = new GarvevanPartData_Row(this.table.GetTable())
                        {
                            CPY_ID = this.CpyId,
                            COM_NAM = ProjectName,
                            PCE_NAM = part.PartMark,
                            MPD_ODP = odp.Odp,
                            MPD_PODP = odp.Odp,
                            MPD_QTE_CURRENT = odp.OdpQty,
                            MPD_QTE_ORIG = odp.OdpQty
                        };
                        if (odp.BarId > 0) odpRow.MPD_ODP_BAR = odp.BarId;
                        if (odp.NumBon > 0) odpRow.MPD_ODP_BON = odp.NumBon;
                        if (ProjectId > 0) odpRow.COM_ID = ProjectId;
                        this.table.NewRow(odpRow);
                        createdOdpRootInExo = true;
                    }
                    else
                    {
                        // Only the root's part mark follows the project here; existing children
                        // keep theirs.
                        if(odpRow.PCE_NAM.ToString() != part.PartMark)
                        {
                            odpRow.PCE_NAM = part.PartMark;
                        }
                    }
                    // Bar, bon and current quantity of the root follow the project order, while
                    // the stored original quantity is left alone.
                    UpdateExoRowWithOdp(odpRow, odp);
                    foreach (SpPartOdPChild child in odp.Children)
                    {
                        // Children are found among the group's rows by their own order number.
                        GarvevanPartData_Row childRow = rows.FirstOrDefault(r => r.MPD_ODP.ToString() == child.Odp);
                        if (childRow != null)
                        {
                            if (!child.Canceled)
                            {
                                UpdateExoRowWithOdp(childRow, child);
                            }
                            else
                            {
                                // A cancelled child that still has a row is deleted and the
                                // deletion saved at once; a cancelled child with no row is
                                // ignored.
                                this.table.Remove(childRow);
                                this.table.FactorySave(true);
                            }
                        }
                        else
                        {
                            if (!child.Canceled)
                            {
                                childRow = new GarvevanPartData_Row(this.table.GetTable())
                                {
                                    CPY_ID = this.CpyId,
                                    COM_NAM = ProjectName,
                                    PCE_NAM = part.PartMark,
                                    MPD_ODP = child.Odp,
                                    MPD_PODP = odp.Odp,
                                    MPD_QTE_CURRENT = child.OdpQty,
                                    MPD_QTE_ORIG = child.OdpQty
                                };
                                if (child.BarId > 0) childRow.MPD_ODP_BAR = child.BarId;
                                if (child.NumBon > 0) childRow.MPD_ODP_BON = child.NumBon;
                                if(ProjectId > 0) childRow.COM_ID = ProjectId;
                                this.table.NewRow(childRow);
                            }
                        }
                        // Only a recreated root gets its original quantity rebuilt from its own
                        // quantity plus every child's, cancelled ones included; an existing root
                        // keeps its stored original quantity.
                        if (createdOdpRootInExo)
                        {
                            odpRow.MPD_QTE_ORIG = (decimal)odpRow.MPD_QTE_ORIG.ToInt32(0) + child.OdpQty;
                        }
                    }
                }
            }
            // A single save persists every row created or updated for all parts.
            this.table.FactorySave(true);
            return true;
        }
        /// <summary>
        /// Clears bar and bon on the first row for the given order, so SuggestAlloc counts it as
        /// free again. Nothing changes when no row matches, and the save here passes no argument,
        /// unlike the other methods.
        /// </summary>
        internal void FreeFrom(ExoBarData deletedBarDetail)
        {
            GarvevanPartData_Row row = table.Where(r => r.MPD_ODP.ToString() == deletedBarDetail.OdP).FirstOrDefault();
            if (row != null)
            {
                row.MPD_ODP_BON = DBNull.Value;
                row.MPD_ODP_BAR = DBNull.Value;
                this.table.FactorySave();
            }
        }
        /// <summary>
        /// An existing row for the order takes bon, bar, parent order and current quantity exactly
        /// as given, zero included, and keeps its original quantity. A new row gets both quantities
        /// from Qty, and bar and bon only when positive.
        /// </summary>
        internal void UpdateFrom (ExoBarData updatedBarDetails)
        {
            GarvevanPartData_Row row = table.Where(r => r.MPD_ODP.ToString() == updatedBarDetails.OdP).FirstOrDefault();
            if (row != null)
            {
                row.MPD_ODP = updatedBarDetails.OdP;
                row.MPD_ODP_BON = updatedBarDetails.NesBon;
                row.MPD_ODP_BAR = updatedBarDetails.BarId;
                row.MPD_PODP = updatedBarDetails.RootOdP;
                row.MPD_QTE_CURRENT = updatedBarDetails.Qty;
            }
            else
            {
                row = new GarvevanPartData_Row(this.table.GetTable());
                row.CPY_ID = this.CpyId;
                row.COM_NAM = updatedBarDetails.ComNam;
                row.PCE_NAM = updatedBarDetails.PceNam;
                row.MPD_ODP = updatedBarDetails.OdP;
                row.MPD_PODP = updatedBarDetails.RootOdP;
                if (updatedBarDetails.NesBon > 0) row.MPD_ODP_BON = updatedBarDetails.NesBon;
                if (updatedBarDetails.BarId > 0) row.MPD_ODP_BAR = updatedBarDetails.BarId;
                row.MPD_QTE_CURRENT = updatedBarDetails.Qty;
                row.MPD_QTE_ORIG = updatedBarDetails.Qty;
                this.table.NewRow(row);
            }
            this.table.FactorySave(true);
        }
        /// <summary>
        /// Deletes the first row whose order matches the detail's order and saves.
        /// </summary>
        internal void RemoveFrom(ExoBarData deletedBarDetail)
        {
            GarvevanPartData_Row row = table.Where(r => r.MPD_ODP.ToString() == deletedBarDetail.OdP).FirstOrDefault();
            this.table.Remove(row);
            this.table.FactorySave(true);
        }
        /// <summary>
        /// Picks free rows of det's root group to cover det.Qty. The tries run in order: an exact
        /// quantity match other than the root (Use), an exact match that may be the root (Use), and
        /// a set of smaller non-root rows summing exactly to det.Qty (Merge). Next come the single
        /// largest row at least as big (Split) and all free rows together if their sum suffices
        /// (MergeThenSplit). Otherwise the result is OutOfOptions, with suggestion left empty.
        /// </summary>
        internal SuggestedAction SuggestAlloc(ExoBarData det, out List<ExoBarData> suggestion)
        {
            suggestion = new List<ExoBarData>();
            // A row is free when it has no positive bar and no positive bon. Sorting by ascending
            // quantity fixes the order in which candidates are tried and returned.
            var complete = table
                .Where(r => r.MPD_PODP.ToString() == det.RootOdP && r.MPD_ODP_BAR.ToInt32(-1) <= 0 && !(r.MPD_ODP_BON.ToInt32(-1) > 0))
                .OrderBy(r => r.MPD_QTE_CURRENT.ToInt32(0)).ToList();
            // Excluding the root here prefers an equal-sized child over the root; the next step
            // lets the root match too.
            List<GarvevanPartData_Row> identicalStartingOdP = complete.Where(r => r.MPD_QTE_CURRENT.ToInt32(0) == det.Qty && r.MPD_ODP.ToString() != det.RootOdP).ToList();
            if (identicalStartingOdP.Count > 0)
            {
                suggestion = identicalStartingOdP.Select(r => new ExoBarData(r)).ToList();
                return SuggestedAction.Use;
            }
            var NotStarted = complete.Where(r => r.MPD_QTE_CURRENT.ToInt32(0) == det.Qty).ToList();
            if(NotStarted.Count > 0)
            {
                suggestion = NotStarted.Select(r => new ExoBarData(r)).ToList();       
                return SuggestedAction.Use;
            }
            // Example: det.Qty 7 with free non-root rows of 2, 3 and 5 gives no exact match. Their
            // sum of 10 reaches 7, and the subset search returns {2, 5} as a Merge. The sum check
            // skips the search when the smaller rows cannot reach the total.
            var part = complete.Where(r => r.MPD_QTE_CURRENT.ToInt32(0) < det.Qty && r.MPD_ODP.ToString() != det.RootOdP).Select(r => new ExoBarData(r)).ToList();
            if (part != null && part.Count > 0 && part.Sum(r => r.Qty) >= det.Qty)
            {
                List<ExoBarDataList> sets = SetsWithPredefinedTotal(det.Qty, part);
                if(sets != null)
                {
                    if(sets.Count > 0)
                    {
                        suggestion = sets.First();
                        return SuggestedAction.Merge;
                    }
                }
            }
            // The largest qualifying row is chosen, not the smallest that suffices. With free rows
            // 4, 9 and 12 and det.Qty 8, row 4 alone cannot reach 8, so row 12 is split.
            GarvevanPartData_Row max = complete.Where(r => r.MPD_QTE_CURRENT.ToInt32(0) >= det.Qty).OrderByDescending(r => r.MPD_QTE_CURRENT.ToInt32(0)).FirstOrDefault();
            if (max != null)
            {
                suggestion = new List<ExoBarData> { new ExoBarData(max) };
                return SuggestedAction.Split;
            }
            // Reached only when every free row is smaller than det.Qty, so the last option is to
            // merge them all, root included, and split off the surplus.
            List<ExoBarData> available = complete.Select(p => new ExoBarData(p)).ToList();
            if (available.Sum(e => e.Qty) >= det.Qty)
            {
                suggestion = available;
                return SuggestedAction.MergeThenSplit;
            }
            return SuggestedAction.OutOfOptions;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Builds every subset of segment whose sum stays within total by extending each subset
        /// found so far with each new bar, then returns those that hit total exactly, in the order
        /// they were generated. Dropping subsets over total limits the search, yet the list can
        /// still double with each bar. For total 7 and bars 2, 3, 5 it keeps {}, {2}, {3}, {2,3},
        /// then {5} and {2,5}, and returns only {2,5}.
        /// </summary>
        private List<ExoBarDataList> SetsWithPredefinedTotal(int total, List<ExoBarData> segment)
        {
            List<ExoBarDataList> permutations = new List<ExoBarDataList>
            {
                //Default with a empty set to start adding it to the proper sets
                new ExoBarDataList()
            };
            foreach(var bar in segment)
            {
                var newCombinations = new List<ExoBarDataList>();
                // New subsets go into a separate list, so the loop never enumerates permutations
                // while it grows, and each bar appears at most once per subset.
                foreach (var set in permutations)
                {
                    var detailList = new ExoBarDataList();
                    detailList.AddRange(set);
                    detailList.Add(bar);
                    if(detailList.SumQty <= total)
                    {
                        newCombinations.Add(detailList);  
                    }
                }
                permutations.AddRange(newCombinations);
            }
            return permutations.Where(l => l.SumQty == total).ToList();
        }
        /// <summary>
        /// A negative bar or bon from the project clears the column, and zero or a positive value
        /// is written. The current quantity is compared as a whole number and overwritten when it
        /// differs.
        /// </summary>
        private void UpdateExoRowWithOdp(GarvevanPartData_Row row, SpPartOdPBase odp)
        {
            if(row.MPD_ODP_BAR.ToInt32(-1) != odp.BarId)
            {
                if(odp.BarId < 0)
                {
                    row.MPD_ODP_BAR = DBNull.Value;
                }
                else
                {
                    row.MPD_ODP_BAR = odp.BarId;
                }
            }
            if(row.MPD_ODP_BON.ToInt32(-1) != odp.NumBon)
            {
                if(odp.NumBon < 0)
                {
                    row.MPD_ODP_BON = DBNull.Value;
                }
                else
                {
                    row.MPD_ODP_BON = odp.NumBon;
                }
            }
            if ((decimal)row.MPD_QTE_CURRENT.ToInt32(0) != odp.OdpQty)
            {
                row.MPD_QTE_CURRENT = odp.OdpQty;
            }
        }
        /// <summary>
        /// Replaces the table with a fresh load, so in-memory changes not yet saved are no longer
        /// seen by this manager. ProjectId is resolved only while still unknown, from the first row
        /// with a positive COM_ID.
        /// </summary>
        internal void LoadFromDB()
        {
            this.table = GarvevanPartData_Factory.GetForProjectName(CpyId, ProjectName);
            if(ProjectId < 0)
            {
                int tk = table.Where(r => r.COM_ID.ToInt32(-1) > 0).Select(r => r.COM_ID.ToInt32(0)).FirstOrDefault();
                if(tk > 0)
                {
                    this.ProjectId = (int)tk;
                }
            }
        }
        #endregion

        #region IDisposable Support.
        /// <summary>
        /// Only records that disposal happened; the table is neither saved nor released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        private bool disposedValue = false; // To detect redundant calls
        #endregion
    }
}
