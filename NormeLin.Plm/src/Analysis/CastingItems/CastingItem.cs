/*
 * Top-level casting row that owns a list of CastingSubItem children and can be expanded or
 * collapsed in a grid. Expand shows "+" or "-" only while children exist, and writing it asks the
 * owning CastingItems_Table to show or hide the children. The part naming and count columns are
 * blanked at this level. Disposal collapses the row, removes it from its table, raises the base
 * Disposing event and then empties the child list. History rows are read by filtering the table's
 * history data on this row's TBH_ID value.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Tbl_Histo_Rev;
using System;
using System.Data;

namespace NormeLin.Plm.Analysis.CastingItems
{
    public class CastingItem : CastingItems_Row, IExpandParentObject<CastingSubItem>, IHistoRow<FeedbackFbkCsl_Histo_Rev_Table>
    {
        #region Propriétées

        /// <summary>
        /// True while the children are shown; only the Expand setter and disposal change it.
        /// </summary>
        private bool expanded = false;

        /// <summary>
        /// Created empty in the constructor and set to null on disposal; while it is null or empty,
        /// Expand reads as DBNull and writes to it are ignored.
        /// </summary>
        private SortableBindingList<CastingSubItem> childRows = null;
        public override object Expand
        {
            get
            {
                if (childRows != null && childRows.Count > 0)
                {
                    if (this.expanded)
                    {
                        return "-";
                    }
                    else
                    {
                        return "+";
                    }
                }
                return DBNull.Value;
            }
            set
            {
                if (childRows != null)
                {
                    if (value != null && value != DBNull.Value)
                    {
                        if (childRows.Count > 0)
                        {
                            // The current symbol comes from the getter and stays "" when the
                            // getter returns DBNull.
                            string curValue = "";
                            if (Expand != DBNull.Value)
                            {
                                if (Expand != null)
                                {
                                    curValue = Expand.ToString();
                                }
                            }
                            // A change happens only when the written symbol differs from the
                            // current one: "+" over a current "-" collapses, "-" over a current
                            // "+" expands, and any other value is ignored.
                            if ((value.ToString().Trim() == "+" && curValue == "-"))
                            {
                                this.castingItemsTable.ExpandRow(this, false);
                                this.expanded = false;

                            }
                            else if ((value.ToString().Trim() == "-" && curValue == "+"))
                            {
                                this.castingItemsTable.ExpandRow(this, true);
                                this.expanded = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The TBH_ID value selects this row's history rows in GetHistoDataTableForRow.
        /// </summary>
        public virtual object TBH_ID => this[this.CastingItemsTable.TBH_ID];

        /// <summary>
        /// Sub-items do not override these columns, so these values appear on the child rows
        /// instead of on this one.
        /// </summary>
        public override object COM_NAM => DBNull.Value;

        public override object DWG_NAM => DBNull.Value;

        public override object ASS_NAM => DBNull.Value;

        public override object PCE_NAM => DBNull.Value;

        public override object NB => DBNull.Value;


        #endregion



        #region Création / Destruction


        public CastingItem(DataRow dataRow, CastingItems_Table castingItemsTable) :
            base(dataRow, castingItemsTable)
        {
            this.childRows = new SortableBindingList<CastingSubItem>();
        }

        /// <summary>
        /// The row is collapsed through the Expand setter while the child list still exists, before
        /// it is removed from the table and the base raises Disposing. An empty list reads as
        /// DBNull, whose string is "", so no collapse is attempted.
        /// </summary>
        protected override void OnDisposing()
        {
            if (this.childRows != null)
            {
                if (Expand.ToString().Trim() == "-") Expand = "+";
            }

            this.castingItemsTable.Remove(this);
            base.OnDisposing();

            if (this.childRows != null)
            {
                // Each child is removed from the end backwards, then the list is cleared and
                // dropped.
                for (int i = this.childRows.Count - 1; i >= 0; i--)
                {
                    this.childRows.Remove(this.childRows[i]);
                }
                this.childRows.Clear();
                this.childRows = null;
            }
            this.expanded = false;
        }

        #endregion

        #region Interface IExpandParentObject<CastingSubItem>

        public SortableBindingList<CastingSubItem> ChildRows => this.childRows;

        public System.ComponentModel.IBindingList ChildRowBindingList => this.childRows;

        #endregion


        #region IHistoRow<FeedbackFbkCsl_Histo_Rev_Table>

        protected override SP_DataTable GetHistoDataTableForRow()
        {
            if (this.CastingItemsTable.GetTable().Columns.Contains(this.CastingItemsTable.TBH_ID))
            {
                // The filter takes the form TBH_ID_column='value', with the column name supplied
                // by the table.
                return this.CastingItemsTable.HistoDataTable.GetSubDataTable($"{this.CastingItemsTable.TBH_ID}='{this.TBH_ID}'");
            }

            // Reached when the table has no history id column.
            throw new InvalidOperationException("Colonne TBL_HISTO_ID manquante !");
        }

        /// <summary>
        /// Hides the base method with one that wraps the filtered history rows in the typed
        /// revision table.
        /// </summary>
        public new FeedbackFbkCsl_Histo_Rev_Table GetHistoTableForRow()
        {
            return new FeedbackFbkCsl_Histo_Rev_Table(GetHistoDataTableForRow());
        }

        /// <summary>
        /// Forwards the untyped interface call to the typed method above.
        /// </summary>
        ITblHisto IHistoRow.GetHistoTableForRow()
        {
            return this.GetHistoTableForRow();
        }

        Type IHistoRow.RowType => typeof(FeedbackFbkCsl_Histo_Rev_Row);



        #endregion

    }
}
