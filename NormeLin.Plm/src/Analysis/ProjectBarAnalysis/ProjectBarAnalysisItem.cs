/*
 * Wraps one bar row of the project bar analysis as an expandable parent in a bound grid. The
 * Expand property turns the stored open or closed state into "1", "0" or DBNull, and only bars
 * whose NB_FFC_BAR count is above zero can change it. The child rows are exposed as both a typed
 * sortable list and a plain binding list. On disposal the item collapses, removes itself from its
 * owning table, raises the base Disposing event and then empties its child list.
 */
using System;
using System.ComponentModel;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.Analysis.ProjectBarAnalysis
{
    public class ProjectBarAnalysisItem : ProjectBarAnalysis_Row, IExpandParentObject<ProjectBarAnalysisSubItem>
    {
        /// <summary>
        /// Open state behind Expand; it only becomes true while childRows holds at least one row.
        /// </summary>
        bool isExpanded = false;
        SortableBindingList<ProjectBarAnalysisSubItem> childRows = null;
        /// <summary>
        /// Only bars with at least one part (NB_FFC_BAR above zero) can expand. The getter returns
        /// "1" when expanded, "0" when collapsed, and DBNull otherwise.
        /// </summary>
        public override object Expand
        {
            get
            {
                if (NB_FFC_BAR.ToInt32(0) > 0)
                {
                    if (isExpanded)
                    {
                        return "1";
                    }
                    else
                    {
                        return "0";
                    }
                }
                else
                {
                    return System.DBNull.Value;
                }
            }
            set
            {
                // Holds the state before the change, read back through the getter, so the setter
                // can tell a real toggle from a repeated value.
                string strValueAncienP = string.Empty;
                if (NB_FFC_BAR.ToInt32(0) > 0)
                {
                    if (value != System.DBNull.Value && value != null)
                    {
                        string strValue;
                        if (Expand != System.DBNull.Value && Expand != null)
                        {
                            strValueAncienP = Expand.ToString();
                        }
                        strValue = value.ToString().Trim();
                        // Only a real change acts: "0" over "1" collapses, and "1" over "0"
                        // expands. Setting the current value again, or any other text, leaves the
                        // state as it is.
                        if (strValue == "0" && strValueAncienP == "1")
                        {
                            isExpanded = false;
                        }
                        else if (strValue == "1" && strValueAncienP == "0")
                        {
                            if (this.childRows == null || this.childRows.Count <= 0)
                            {
                                var abc = BAR_ID.ToInt32(0);
                            }
                            // A bar whose child list is null or empty stays collapsed even when
                            // "1" is requested.
                            if (this.childRows != null && this.childRows.Count > 0)
                            {
                                isExpanded = true;
                            }
                        }
                    }
                }
            }
        }
        public ProjectBarAnalysisItem(DataRow dataRow, ProjectBarAnalysis_Table projectBarAnalysisTable)
            : base(dataRow, projectBarAnalysisTable)
        {
        }
        protected override void OnDisposing()
        {
            if (childRows != null)
            {
                // Collapsing goes through the setter, so it only takes effect on a bar with
                // NB_FFC_BAR above zero.
                if(Expand.ToString().Trim() == "1")
                {
                    Expand="0";
                }
            }
            // Removes this item from its owning table before the base class raises Disposing, so
            // handlers already see it gone from the table.
            projectBarAnalysisTable.Remove(this);
            base.OnDisposing();
            if (childRows != null)
            {
                // Removes children from the last index down to the first, so no remaining child
                // shifts to an index not yet visited.
                for (int i = childRows.Count - 1; i >= 0; i--)
                {
                    childRows.Remove(childRows[i]);
                }
                childRows.Clear();
                childRows = null;
            }
            isExpanded = false;
        }
        #region IExpandParentObject Members
        public SortableBindingList<ProjectBarAnalysisSubItem> ChildRows
        {
            get
            {
                return childRows;
            }
        }
        public IBindingList ChildRowBindingList
        {
            get
            {
                return childRows;
            }
        }
        #endregion

    }
}
