/*
 * Rebuilds a bindable two-level list from a data table. Consecutive rows that share an ASS_ID
 * become one item, and rows with a positive PRT_ID become its child rows. A rebuild runs on
 * construction and whenever Filter changes. It first parks existing items' ProgressMonitor entries
 * as metadata on matching table rows, then clears the list, regroups the selected rows, and
 * finally copies the parked entries back onto the new items.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Analysis.AssemblyAnalysis
{
    public class AssemblyAnalysis_Table : SortableExpandBindingList<AssemblyAnalysis_Row, AssemblyAnalysisItem, AssemblyAnalysisSubItem>
    {
        /// <summary>
        /// Source table read by every rebuild; only the constructor that takes a table sets it.
        /// </summary>
        private SP_DataTable dt;

        override public bool SupportsFiltering => true;
        private string filter = string.Empty;
        public AssemblyAnalysis_Table(SP_DataTable dt)
        {
            this.dt = dt;
            this.BuildTable();
        }
        public AssemblyAnalysis_Table() : base() { }

        public override string Filter {
            get => filter;
            // Rebuilds only when the text changes, so assigning the same filter again keeps the
            // current items.
            set { if (filter != value) { filter = value; BuildTable(); } }
        }

        public void BuildTable()
        {
            this.BeginProcess();
            // This reads the full table, not the filtered view, so monitor data is also parked on
            // rows the new filter may hide.
            var rws = dt.Select();
            // Collects every monitor key parked in this pass; the restore step at the end is
            // skipped when it stays empty.
            var firstAss = new HashSet<string>();
            for (int i = 0; i < rws.Length; i++)
            {
                var ar = (SP_DataRow)rws[i];
                foreach (var dw in this)
                {
                    // An item matches a row only when both ASS_ID and DWG_ID agree, and the first
                    // match with a monitor ends the search for that row.
                    if ((dw.ASS_ID.ToInt32() != ar["ASS_ID"].ToInt32())|| (dw.DWG_ID.ToInt32() != ar["DWG_ID"].ToInt32()))
                        continue;
                    if (dw.ProgressMonitor == null)
                        continue;

                    foreach (var kp in dw.ProgressMonitor)
                    {
                        ar.SetMetaData(kp.Key, kp.Value);
                        firstAss.Add(kp.Key);
                    }
                    break;
                }
            }
            // Clearing comes only after the monitor data is parked on table rows, because the
            // items holding it are dropped here.
            this.Clear();

            if (string.IsNullOrWhiteSpace(this.Filter))
                rws = dt.Select();
            else
                rws = dt.Select(this.filter);

            AssemblyAnalysisItem ai = null;
            int lastAssId = -1;
            // Grouping relies on row order: only a change from the previous ASS_ID starts a new
            // item, so ASS_IDs 5, 5, 7 give two items while 5, 7, 5 give three.
            for (int i = 0; i < rws.Length; i++)
            {
                int assId = rws[i]["ASS_ID"].ToInt32();
                if (lastAssId != assId)
                {
                    ai = new AssemblyAnalysisItem(rws[i], this);
                    this.InsertItem(this.Count, ai);
                    lastAssId = assId;
                }
                // The row that opens an item also becomes its child when its PRT_ID is positive; a
                // row with PRT_ID zero or below adds no child.
                if (rws[i]["PRT_ID"].ToInt32() > 0)
                {
                    if (ai != null)
                    {
                        var us = new AssemblyAnalysisSubItem(rws[i], this, ai);
                        ai.ChildRows.Add(us);
                    }
                }
            }


            if (firstAss.Count > 0)
            {
                rws = dt.Select();
                for (int i = 0; i < rws.Length; i++)
                {
                    var ar = (SP_DataRow)rws[i];
                    foreach (var dw in this)
                    {
                        if (dw.ASS_ID.ToInt32() != ar["ASS_ID"].ToInt32())
                            continue;
                        if (dw.DWG_ID.ToInt32() != ar["DWG_ID"].ToInt32())
                            continue;

                        // A matching item that already has entries stops the search for this row,
                        // so what it holds is not overwritten.
                        if (dw.ProgressMonitor != null && dw.ProgressMonitor.Count() > 0)
                            break;
                        dw.ProgressMonitor = new Dictionary<string, ValvoNia.Base.ProgressMonitor.ProgressMonitorData>();
                        foreach (var m in firstAss)
                        {
                            // Every collected key is read from this row, including keys that were
                            // parked from other rows.
                            dw.ProgressMonitor.Add(m, (ValvoNia.Base.ProgressMonitor.ProgressMonitorData)ar.GetMetaData(m));
                        }
                        break;
                    }
                }



            }
            this.EndProcess();
        }
    }
}
