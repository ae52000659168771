/*
 * Presents one parent row of a subcontracting table whose children are SubcontractingPart_SubItem
 * objects held in a sortable binding list. Most column getters return the DataRow value only while
 * the owning table's SubcontractingFilterView matches one grouping (Part, Subcontractor, Tooling
 * or Shipping), and DBNull otherwise. Several columns are always DBNull at this level. Expand
 * reports one of two image tokens. When it is assigned the token that matches the current state,
 * it asks the table to expand or collapse the row and flips isExpanded. OnDisposing collapses an
 * expanded row, removes it from the table, raises Disposing through the base class and empties the
 * child list.
 */
using ZalneBex.Enums;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;


namespace NormeLin.Plm.Subcontracting
{
    public class SubcontractingPart_Item : SubcontractingPart_Row, IExpandParentObject<SubcontractingPart_SubItem>, IExpandParentObject, IExpandObject
    {
        #region Fields
        /// <summary>
        /// Tracks whether the table was last told to show the children; it flips only through the
        /// Expand setter and is reset to false on disposal.
        /// </summary>
        bool isExpanded = false;
        /// <summary>
        /// Set only by the four-argument constructor, so the two-argument one leaves it false. When
        /// true, COM_NAM is shown in any view while PRF_NAM, MAT_NAM and MEF_NAM are blanked.
        /// </summary>
        private readonly bool subContractorBinding;

        /// <summary>
        /// Created empty by both constructors and set to null at the end of OnDisposing. After
        /// that, ChildRows and ChildRowBindingList return null and Expand reads DBNull.
        /// </summary>
        private SortableBindingList<SubcontractingPart_SubItem> childRows;
        #endregion Fields


        public override Object Expand
        {
            // With no children the getter yields DBNull, so no toggle token is shown. Otherwise
            // "collapser.Image" means the row is currently expanded and "expander.Image" means it
            // is collapsed.
            get 
            {
                if (this.childRows != null && this.childRows.Count > 0)
                {
                    if (this.isExpanded)
                        return "collapser.Image";
                    else
                        return "expander.Image";
                }
                else
                    return DBNull.Value;
            }
            set 
            {
                if (this.childRows != null)
                {
                    if (this.childRows.Count > 0)
                    {
                        // Nothing happens for null, DBNull, an empty child list or a token that
                        // does not match the current state, so writing the same token again right
                        // after a toggle is ignored.
                        if (value != null && value != DBNull.Value)
                        {
                            string cmp = value.ToTrim();
                            // The setter acts only when the incoming token equals the one the
                            // getter would return. Example: a collapsed row with children shows
                            // "expander.Image"; writing that token back calls ExpandRow(this,
                            // true) and sets isExpanded, after which the getter shows
                            // "collapser.Image".
                            if (this.isExpanded && cmp == "collapser.Image"
                                || !this.isExpanded && cmp == "expander.Image")
                            {
                                // ExpandRow is given the new state before the flag flips, so
                                // during that call isExpanded still holds the old state.
                                this.subcontractingPartTable.ExpandRow(this, !this.isExpanded);
                                this.isExpanded = !this.isExpanded;
                            }
                        }
                    }
                }
            }
        }

        public override object WS_NAM
        {
            get
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// The view is read from the table on every call, so changing SubcontractingFilterView on
        /// the table changes what existing items show. COM_NAM appears when subContractorBinding is
        /// true or the view is Part.
        /// </summary>
        public override object COM_NAM
        {
            get
            {
                if (this.subContractorBinding)
                    return this.DataRow["COM_NAM"];
                else
                {
                    if (this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Part)
                        return this.DataRow["COM_NAM"];
                }

                return DBNull.Value;
            }
        }
        /// <summary>
        /// Unlike most columns here, PRF_NAM ignores the view and depends only on
        /// subContractorBinding; MAT_NAM below follows the same rule.
        /// </summary>
        public override object PRF_NAM
        {
            get
            {
                if (this.subContractorBinding)
                    return DBNull.Value;
                else
                {
                    return this.DataRow["PRF_NAM"];
                }
            }
        }
        public override object MAT_NAM
        {
            get
            {
                if (this.subContractorBinding)
                    return DBNull.Value;
                else
                {
                    return this.DataRow["MAT_NAM"];
                }
            }
        }
        /// <summary>
        /// Needs both a false subContractorBinding and the Subcontractor view. The base DisplayName
        /// falls back to MEF_NAM when PCE_NAM is DBNull, so in the Shipping and Tooling views,
        /// where PCE_NAM is blanked, this row's display name is built from a DBNull MEF_NAM.
        /// </summary>
        public override object MEF_NAM
        {
            get
            {
                if (this.subContractorBinding)
                    return DBNull.Value;
                else
                {
                    if (this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Subcontractor)
                        return this.DataRow["MEF_NAM"];
                }
                return DBNull.Value;
                
            }
        }

        /// <summary>
        /// DWG_NAM, ASS_NAM and PCE_NAM are filled only in the Part view. The base IsPce tests
        /// PCE_NAM, so only in that view is DisplayName built from the part names.
        /// </summary>
        public override object DWG_NAM
        {
            get
            {
                if (this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Part)
                    return this.DataRow["DWG_NAM"];
                return DBNull.Value;
            }
        }

        public override object ASS_NAM
        {
            get
            {
                if (this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Part)
                    return this.DataRow["ASS_NAM"];
                return DBNull.Value;
            }
        }

        public override object PCE_NAM
        {
            get
            {
                if (this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Part)
                    return this.DataRow["PCE_NAM"];
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Only the getter is overridden, so assignments still go through the base setter to the
        /// SUP_ID column, even in views where this getter returns DBNull.
        /// </summary>
        public override object SUP_ID
        {
            get
            {
                if (this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Subcontractor)
                    return this.DataRow["SUP_ID"];
                return DBNull.Value;
            }
        }

        /// <summary>
        /// PCE_LEN, PCE_WDT and NED_QTY, like WS_NAM above and BAR_NAM, FAS_NAM, JOB_NAM,
        /// PM_FIN_ICON and PM_QTY below, are DBNull at this level in every view.
        /// </summary>
        public override object PCE_LEN
        {
            get
            {

                return DBNull.Value;
            }
        }

        public override object PCE_WDT
        {
            get
            {
                return DBNull.Value;
            }
        }

        public override object NED_QTY
        {
            get
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Filled only in the Tooling view. The base IsReadOnlyProperty reads this TOL_ID, so
        /// outside Tooling the SUP_ID and SUP_NAM rule sees DBNull instead of the stored value.
        /// </summary>
        public override object TOL_ID
        {
            get
            {
                if (this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Tooling)
                    return this.DataRow["TOL_ID"];
                return DBNull.Value;
            }
        }

        public override object TOL_NAM
        {
            get
            {
                if (this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Tooling)
                    return this.DataRow["TOL_NAM"];
                return DBNull.Value;
            }
        }

        public override object BAR_NAM
        {
            get
            {
                return DBNull.Value;
            }
        }

        public override object FAS_NAM
        {
            get
            {
                return DBNull.Value;
            }
        }

        public override object JOB_NAM
        {
            get
            {
                return DBNull.Value;
            }
        }

        public override object PM_FIN_ICON
        {
            get
            {
                return DBNull.Value;
            }
        }

        public override object PM_QTY
        {
            get
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// The carrier and shipment columns show only in the Shipping view. Their setters are not
        /// overridden, so writes reach the base columns in any view.
        /// </summary>
        public override object CAR_NAM { get => this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Shipping ? this.DataRow[ "CAR_NAM" ] : DBNull.Value ; }
		public override object CAR_STA { get => this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Shipping ? this.DataRow[ "CAR_STA" ] : DBNull.Value ; }
		public override object CAR_STA_DATE { get => this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Shipping ? this.DataRow[ "CAR_STA_DATE" ] : DBNull.Value ; }
		public override object SHP_NAM { get => this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Shipping ? this.DataRow[ "SHP_NAM" ] : DBNull.Value ; }
		public override object SHP_STA { get => this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Shipping ? this.DataRow[ "SHP_STA" ] : DBNull.Value ; }
		public override object SHP_STA_DATE { get => this.subcontractingPartTable.SubcontractingFilterView == SubcontractingGrouping.Shipping ? this.DataRow[ "SHP_STA_DATE" ] : DBNull.Value ; }
		#region Konstruktor

		/// <summary>
		/// Leaves subContractorBinding false, so the columns follow the view rules alone.
		/// </summary>
		public SubcontractingPart_Item(DataRow dataRow, SubcontractingPart_Table subcontractingPartTable)
            : base(dataRow, subcontractingPartTable)
		{
            this.childRows = new SortableBindingList<SubcontractingPart_SubItem>();
		}

        public SubcontractingPart_Item(DataRow dataRow, SubcontractingPart_Table subcontractingPartTable, 
            bool subContractorBinding, SubcontractingGrouping subcontractingFilterView)
            : base(dataRow, subcontractingPartTable)
		{
            this.subContractorBinding = subContractorBinding;
            this.childRows = new SortableBindingList<SubcontractingPart_SubItem>();
		}
		#endregion
        /// <summary>
        /// Runs from the base Dispose while subcontractingPartTable is still set, which the
        /// collapse and Remove calls below need; the base clears it only after this returns.
        /// </summary>
        protected override void  OnDisposing()
        {
            if (this.childRows != null)
            {
                // Writing back the token the getter just returned triggers the setter's toggle, so
                // an expanded row is collapsed through ExpandRow before it leaves the table. A
                // collapsed row, or one without children, returns a different value and is left as
                // it is.
                if (this.Expand.ToString().Trim() == "collapser.Image")
                    this.Expand = "collapser.Image";
            }
            this.subcontractingPartTable.Remove(this);
            // Raises the Disposing event after the row has left the table and before its children
            // are dropped.
            base.OnDisposing();
            if (this.childRows != null)
            {
                // Removes from back to front so each Remove leaves the lower indexes unchanged;
                // the Clear that follows runs on a list that is already empty.
                for (int idx = childRows.Count - 1; idx >= 0; idx--)
                {
                    this.childRows.Remove(this.childRows[idx]);
                }
                this.childRows.Clear();
                this.childRows = null;
            }
            this.isExpanded = false;
        }

        #region IExpandParentObject Members

        /// <summary>
        /// ChildRows and ChildRowBindingList return the same list instance, once typed and once as
        /// IBindingList, and both return null after disposal.
        /// </summary>
        public SortableBindingList<SubcontractingPart_SubItem> ChildRows
        {
            get { return this.childRows; }
        }

        public IBindingList ChildRowBindingList
        {
            get { return this.childRows; }
        }
        #endregion
    }
}
