/*
 * Detail rows are built from raw or consolidated feedback rows, each tied to a master row, and are
 * held in a sortable binding list. Each row hands its source, its source kind, the Part row type,
 * and the parent's master table and fixable flag to the base row, then overrides several columns
 * with empty or composed values. Before inserts and moves, the list may switch the parent's Expand
 * state to UpdateActive, then runs the base list operation.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;

namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Note: the row name is <see cref="FeedbackHDetailRow"/> to avoid conflict
    /// </summary>
    public class FeedbackHDetailRow : FeedbackHBaseRow, IExpandChildObject, IDataErrorInfo
    {
        FeedbackHMasterRow parentRow;

        /// <summary>
        /// Parent master row
        /// </summary>
        public FeedbackHMasterRow Parent { get { return parentRow; } }

        /// <summary>
        /// The parent must not be null, since its MasterTable and Fixable are read while calling
        /// the base constructor.
        /// </summary>
        public FeedbackHDetailRow(FeedbackFbkRaw_Row ffrSource, FeedbackHMasterRow parent)
            : base(ffrSource, FbkRowSource.Raw, FbkRowType.Part, parent.MasterTable, parent.Fixable)
        { parentRow = parent; }

        public FeedbackHDetailRow(FeedbackFbkCsl_Row ffcSource, FeedbackHMasterRow parent)
            : base(ffcSource, FbkRowSource.Consolidated, FbkRowType.Part, parent.MasterTable, parent.Fixable)
        { parentRow = parent; }

        #region IExpandRow Members

        /// <summary>
        /// Provides a version of the parent that cam be set
        /// </summary>
        public IExpandParentObject<IExpandChildObject> ParentRow
        {
            get
            {
                // Casting through object lets any parent type compile; a failed cast breaks into
                // the debugger and the exception is thrown again.
                try { return (IExpandParentObject<IExpandChildObject>)(object)Parent; }
                catch (Exception ex)
                {
                    System.Diagnostics.Debugger.Break();
                    throw ex;
                }
            }
        }
        #endregion

        public int SecondOrder
        {
            // Reads FFX_TIM through the ToInt32 extension, passing 0.
            get { return this.FFX_TIM.ToInt32(0); }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Detail rows give DBNull for the workstation name, as they do for ITM_SCR and BAR_SRC.
        /// </summary>
        public override object WS_NAM { 
            get { return DBNull.Value;  }
        }

        public override object ITM_SUM { 
			// Four values are joined by " / " with a trailing space; a null, DBNull or empty value
			// shows "No $$", so COM_DIS "A" with the rest null gives "A / No $$ / No $$ / No $$ ".
			get { return String.Format("{0} / {1} / {2} / {3} ",
				(this.COM_DIS.IsNullOrDbNull() || this.COM_DIS.ToString().Length <= 0 ? "No $$" : this.COM_DIS.ToString()),
				(this.DWG_DIS.IsNullOrDbNull() || this.DWG_DIS.ToString().Length <= 0 ? "No $$" : this.DWG_DIS.ToString()),
				(this.ASS_DIS.IsNullOrDbNull() || this.ASS_DIS.ToString().Length <= 0 ? "No $$" : this.ASS_DIS.ToString()),
				(this.PCE_DIS.IsNullOrDbNull() || this.PCE_DIS.ToString().Length <= 0 ? "No $$" : this.PCE_DIS.ToString()) ); }
        }

        public override object ITM_LEN
        {
            get { return this.PCE_LEN; }
        }

        public override object ITM_SCR {
            get { return DBNull.Value; }
        }

        public override object BAR_SRC {
            get { return DBNull.Value; }
        }

		/// <summary>
		/// Reports no error for the row or for any column.
		/// </summary>
		string IDataErrorInfo.Error {
			get { return null; }
		}

		string IDataErrorInfo.this[string columnName] {
			get { return null; }
		}
		#endregion
		
		/// <summary>
		/// Always reads "waiting" and discards any assigned value.
		/// </summary>
		override public object Expand {
			get { return "waiting"; }
			set {}
		}
    }

	/// <summary>
	/// This is the detail for the feedback master
	/// </summary>
	public class FeedbackHDetailTable : SortableBindingList<FeedbackHDetailRow>
	{
        FeedbackHMasterTable _masterTable;

		internal FeedbackHDetailTable(FeedbackHMasterTable masterTable)
		{
			if (masterTable == null) throw new ArgumentNullException();
			_masterTable = masterTable;
		}

        internal void BaseClear() { base.ClearItems(); }

        /// <summary>
        /// Calling the base remove and insert directly bypasses this class's InsertItem check;
        /// index applies to the list after removal, so moving the item at 1 to 3 in five items
        /// leaves it at position 3.
        /// </summary>
        public override void MoveItem(int index, FeedbackHDetailRow item)
        {
            if (item.Parent.Expand.ToString() == "waiting")  item.Parent.Expand = FeedbackBoxExpand.UpdateActive;
            base.RemoveItem(IndexOf(item));
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
        }

        protected override void InsertItem(int index, FeedbackHDetailRow item)
        {
            // Only a parent whose Expand text is "never" is switched before the row is added.
            if (item.Parent.Expand.ToString() == "never") 
                item.Parent.Expand = FeedbackBoxExpand.UpdateActive;
            base.InsertItem(index, item);
        }

		/// <summary>
		/// Clearing leaves the rows in place because the base clear is never called; BaseClear
		/// calls the base clear directly, so it removes the rows.
		/// </summary>
		protected override void ClearItems()
		{
			// do not call the base clear.
		}
	}
}
