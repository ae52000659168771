/*
 * Represents a top-level assembly row that can own a list of sub-item rows and shows a toggle text
 * in its Expand column. The Expand getter derives "[+]", "[-]" or DBNull from the child list and
 * an expanded flag. The setter turns a change of that text into a call to the owning table's
 * ExpandRow and then updates the flag. Disposal collapses an expanded row, removes it from the
 * table and releases its children.
 */
namespace NormeLin.Plm.Analysis.AssemblyAnalysis
{
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    public class AssemblyAnalysisItem : AssemblyAnalysis_Row, IExpandParentObject<AssemblyAnalysisSubItem>, IExpandParentObject, IExpandObject
    {
        /// <summary>
        /// Changed only by the Expand setter, after the table call, and reset by OnDisposing.
        /// </summary>
        private bool localExpanded;
        /// <summary>
        /// Created empty in the constructor and set to null on disposal, after which Expand reads
        /// DBNull and its setter does nothing.
        /// </summary>
        private SortableBindingList<AssemblyAnalysisSubItem> localChildRows;

        public override object Expand
        {
            get
            {
                // A row without children shows no toggle, so an empty or released list reads as
                // DBNull rather than "[+]".
                if (this.localChildRows != null && this.localChildRows.Count > 0)
                {
                    if (this.localExpanded == true)
                    {
                        return "[-]";
                    }
                    return "[+]";
                }
                return DBNull.Value;
            }

            set
            {
                if (this.localChildRows != null)
                {
                    if (value != DBNull.Value)
                    {
                        if (value != null)
                        {
                            if (this.localChildRows.Count > 0)
                            {
                                string text = string.Empty;
                                if (this.Expand != DBNull.Value)
                                {
                                    if (this.Expand != null)
                                    {
                                        text = this.Expand.ToString();
                                    }
                                }
                                // Only a real transition reaches the table. Requesting " [-] " on
                                // a collapsed row trims to "[-]", finds "[+]", calls
                                // ExpandRow(this, true) and sets the flag; asking for the state
                                // already shown does nothing. During ExpandRow, Expand still reads
                                // the old state.
                                string text2 = value.ToString().Trim();
                                if (text2 == "[+]")
                                {
                                    if (text == "[-]")
                                    {
                                        this.assemblyAnalysisTable.ExpandRow(this, false);
                                        this.localExpanded = false;
                                        return;
                                    }
                                }
                                if (text2 == "[-]")
                                {
                                    if (text == "[+]")
                                    {
                                        this.assemblyAnalysisTable.ExpandRow(this, true);
                                        this.localExpanded = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public override object PCE_NAM => DBNull.Value;

        public AssemblyAnalysisItem(DataRow dataRow, AssemblyAnalysis_Table assemblyAnalysisTable)
            : base(dataRow, assemblyAnalysisTable)
        {
            this.localChildRows = new SortableBindingList<AssemblyAnalysisSubItem>();
        }

        protected override void OnDisposing()
        {
            // Collapse while the children are still present, because the setter ignores requests
            // on an empty list; this calls ExpandRow(this, false) before the row leaves the table.
            if (this.localChildRows != null)
            {
                if (this.Expand.ToString().Trim() == "[-]")
                {
                    this.Expand = "[+]";
                }
            }
            this.assemblyAnalysisTable.Remove(this);
            base.OnDisposing();
            // Children are released only after the base raises Disposing, so handlers still see
            // the full list.
            if (this.localChildRows != null)
            {
                for (int num = this.localChildRows.Count - 1; num >= 0; num--)
                {
                    this.localChildRows.Remove(this.localChildRows[num]);
                }
                this.localChildRows.Clear();
                this.localChildRows = null;
            }
            this.localExpanded = false;
        }

        public SortableBindingList<AssemblyAnalysisSubItem> ChildRows => this.localChildRows;

        public IBindingList ChildRowBindingList => this.localChildRows;
    }
}
