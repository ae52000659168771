/*
 * Bindable list of detail rows that keeps each row's master Expand marker in step with insertions
 * and moves. Inserting a row whose parent shows "-" sets the parent's Expand to "+", which the
 * master row's setter treats as a collapse request, so MasterTable.ExpandRow is called with false
 * for that parent before the new row is added.
 */
using System;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.Feedback.FeedbackError
{
    public class FeedbackErrorHDetailTable : SortableBindingList<FeedbackErrorHDetailRow>
    {
        #region Constructeur - ErrorsAtLvlDaTable
        private FeedbackErrorHMasterTable MasterTable;
        public FeedbackErrorHDetailTable(FeedbackErrorHMasterTable masterTable)
        {
            // A null master table throws ArgumentNullException at construction.
            MasterTable = masterTable ?? throw new ArgumentNullException();
        }
        #endregion Constructeur - ErrorsAtLvlDaTable

        #region Methode - Public - ClearDetailRow
        /// <summary>
        /// Internal entry point for emptying the list; Clear runs through ClearItems, which only
        /// defers to the base list.
        /// </summary>
        internal void BaseClear()
        {
            this.Clear();
        }
        #endregion Methode - Public - ClearDetailRow
        #region Methode - Public - MoveItem
        /// <summary>
        /// Reads through Parent; a parent showing "+" is given "-" before the move, which the
        /// parent's Expand setter ignores.
        /// </summary>
        public override void MoveItem(int index, FeedbackErrorHDetailRow item)
        {
            if (item.Parent.Expand.ToString() == "+")
                item.Parent.Expand = "-";

            base.MoveItem(index, item);
        }
        #endregion Methode - Public - MoveItem
        #region Methode - Protected - InsertItem
        protected override void InsertItem(int index, FeedbackErrorHDetailRow item)
        {
            // A parent with no detail rows reports "" and is left alone; the check runs before the
            // base insert, so it sees the count without the new row.
            if (item.Parent.Expand.ToString() == "-")
                item.Parent.Expand = "+";
            base.InsertItem(index, item);
        }
        #endregion Methode - Protected - InsertItem

        #region Methode - Protected - ClearItems
        protected override void ClearItems()
        {
            base.ClearItems();
        }
        #endregion Methode - Protected - ClearItems
    }
}
