/*
 * Top-level row of the master–detail view: it wraps a Raw FeedBackFbkError_Row of a given type and
 * owns a detail table of child rows, exposed as both ChildRows and ChildRowBindingList. Expand
 * reports and toggles the expanded state kept in DetailTableIsExpanded, calling
 * MasterTable.ExpandRow with the new state before flipping the flag and raising PropertyChanged.
 * The type picks BAR_SRC and ITM_SUM, and SetStatus writes a flag to this row and then to each
 * child.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedBackFbkError;

namespace NormeLin.Plm.Feedback.FeedbackError
{
    public class FeedbackErrorHMasterRow : FeedbackErrorHBaseRow, IExpandParentObject<FeedbackErrorHDetailRow>, IDataErrorInfo
    {
        #region Property - Local - DetailTable
        /// <summary>
        /// Replacing it changes ChildRows, ChildRowBindingList and the Expand marker, which all
        /// read this table; the expanded flag is not reset.
        /// </summary>
        private FeedbackErrorHDetailTable detailTable;

        public FeedbackErrorHDetailTable DetailTable
        {
            get { return detailTable; }
            set { detailTable = value; }
        }
		#endregion Property - Local - DetailTable

		#region Property - Local - DetailTableIsExpanded
		/// <summary>
		/// Starts false, so a new row with children reports "+".
		/// </summary>
		private Boolean DetailTableIsExpanded;
		#endregion Property - Local - DetailTableIsExpanded

		#region Constructeur - ErrorAtLvlDaRow
		public FeedbackErrorHMasterRow(FeedBackFbkError_Row ffrSource, FeedbackErrorHMasterTable masterTable, FeedbackErrorHDetailTable detailTable, FbkErrorRowType rowType) : base(ffrSource, FbkErrorRowSource.Raw, rowType, masterTable)
        {
            this.DetailTable = detailTable;

        }
        #endregion Constructeur - ErrorAtLvlDaRow

        #region Prop - Ext - IExpandObject
        /// <summary>
        /// Both child views return the same DetailTable instance.
        /// </summary>
        public SortableBindingList<FeedbackErrorHDetailRow> ChildRows
        {
            get { return DetailTable; }
        }

        public IBindingList ChildRowBindingList
        {
            get { return DetailTable; }
        }
        #endregion Prop - Ext - IExpandObject

        #region IDataErrorInfo Members
        String IDataErrorInfo.Error
        {
            get { return null; }
        }

        String IDataErrorInfo.this[String columnName]
        {
            get { return null; }
        }

        #endregion IDataErrorInfo Members

        #region Property - Local - Expand
        public override Object Expand
        {
            get
            {
                // No children gives "", so the row shows no marker; otherwise "+" means collapsed
                // and "-" expanded.
                if (DetailTable.Count > 0)
                {
                    if (DetailTableIsExpanded == false)
                        return "+";
                    else
                        return "-";
                }
                else
                    return "";
            }
            set
            {
                if (DetailTable.Count > 0)
                {
                    // Only two inputs toggle: "+" while expanded collapses and "" while collapsed
                    // expands; for example a collapsed row with three children given "" calls
                    // ExpandRow(this, true) and then reports "-". Any other value, or a row with
                    // no children, is ignored, and a null value throws on ToString.
                    String temp = value.ToString().Trim();
                    if (DetailTableIsExpanded && temp == "+" || DetailTableIsExpanded == false && temp == "")
                    {
                        // ExpandRow runs before the flag flips, so while it runs Expand still
                        // reports the old state.
                        MasterTable.ExpandRow(this, !DetailTableIsExpanded);
                        DetailTableIsExpanded = !DetailTableIsExpanded;
                        OnPropertyChanged("Expand"); //Notify the change of Expand for event won't be fire by expandObjectRow
                    }
                }
            }
        }
        #endregion Property - Local - Expand
        #region Property - Local - BAR_SRC
        public override Object BAR_SRC
        {
            get
            {
                // Unknown and any unlisted type give DBNull.
                switch (Type)
                {
                    case FbkErrorRowType.Bar:
                        return "Acier brute stock client";
                    case FbkErrorRowType.Bundle:
                        return "Bundle broche";
                    case FbkErrorRowType.Part:
                        return "B";
                    default:
                        return DBNull.Value;

                }

            }
        }
        #endregion Property - Local - BAR_SRC
        #region Property - Local - ITM_SUM
        public override Object ITM_SUM
        {
            get
            {
                // Bar and Bundle rows show the BAR_ALIAS field, Part rows a four-field summary
                // with blanks as single spaces, and other types DBNull.
                if (Type == FbkErrorRowType.Bar || Type == FbkErrorRowType.Bundle)
                {
                    var valueRetour = this["Properties.BAR_ALIAS"];
                    if (valueRetour == null)
                        valueRetour = DBNull.Value;
                    return valueRetour;
                }
                else if (Type == FbkErrorRowType.Part)
                {
                    return String.Format(@"Fanuc:{0} - Dessin:{1} - Assemblé:{2} - Piece{3}", COM_DIS.IsNullOrDbNull() || COM_DIS.ToString().Length <= 0 ? " " : COM_DIS.ToString(), DWG_DIS.IsNullOrDbNull() || DWG_DIS.ToString().Length <= 0 ? " " : DWG_DIS.ToString(), ASS_DIS.IsNullOrDbNull() || ASS_DIS.ToString().Length <= 0 ? " " : ASS_DIS.ToString(), PCE_DIS.IsNullOrDbNull() || PCE_DIS.ToString().Length <= 0 ? " " : PCE_DIS.ToString());
                }
                else
                    return DBNull.Value;
            }
        }
        #endregion Property - Local - ITM_SUM
        #region Property - Local - ITM_LEN
        /// <summary>
        /// ITM_LEN and ITM_SCR both come from the same QTT_MIN field.
        /// </summary>
        public override Object ITM_LEN
        {
            get
            {
                var valueRetour = this["Properties.QTT_MIN"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
        #endregion Property - Local - ITM_LEN
        #region Property - Local - ITM_SCR
        public override Object ITM_SCR
        {
            get
            {
                var valueRetour = this["Properties.QTT_MIN"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
        #endregion Property - Local - ITM_SCR
        #region Override - Public - SetStatus
        public override void SetStatus(FbkErrorRowTrtFlag flag)
        {
            // This row is Raw, so base.SetStatus writes its own FFE_FLG first; each child is Raw
            // on a FeedBackFbkError_Row too, so SetStatus(Ignore) stores 1 on the master and on
            // every detail row.
            base.SetStatus(flag);
            foreach (var item in this.ChildRows)
            {
                item.SetStatus(flag);
            }
        }
        #endregion Override - Public - SetStatus
    }
}
