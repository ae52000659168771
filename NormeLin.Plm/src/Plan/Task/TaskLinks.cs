/*
 * Keeps every TaskPred link of one task row in a bindable list, plus a second list holding only
 * the links flagged as predecessors. Add gives each link a back-reference to this collection. When
 * a link's type, lag or flag changes, it calls UpdateStatus, which updates the predecessor list
 * and rewrites the row's PRED_LIST text from ToPredList. Reading Predecessors reconciles the two
 * lists first. Enumerating as SqlDataRecord streams one row for each entry of the predecessor
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using Microsoft.SqlServer.Server;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm;

namespace NormeLin.Plm.Plan.Task
{
    /// <summary>
    ///  <para>&#8594; TaskLinks : IEnumerable&lt;SqlDataRecord&gt;</para>
    /// </summary>
    ///
    public class TaskLinks : IEnumerable<SqlDataRecord>
    {

        #region Properties
        Task_Row taskRow = null;

        private BindingList<TaskPred> all = null;

        /// <summary>
        /// Subset of all holding the links whose IsPred is true, kept in step by UpdateStatus,
        /// Remove and RefreshPredecessors.
        /// </summary>
        private List<TaskPred> predecessors = null;public List<TaskPred> Predecessors
        {
            get { RefreshPredecessors(); return this.predecessors; }
        }

        public BindingList<TaskPred> All
        {
            get { return all; }
        }

        #endregion

        #region Constructeur

        public TaskLinks(Task_Row taskRow)
        {
            this.all = new BindingList<TaskPred>();
            this.predecessors = new List<TaskPred>();
            this.taskRow = taskRow;
        }

        #endregion

        #region ovverride de ToString

        /// <summary>
        /// Joins the display text of flagged links only, because TaskPred.ToString returns an empty
        /// string for unflagged ones. The lm.iwe separator goes between items and never before the
        /// first.
        /// </summary>
        public override string ToString()
        {

            string txt = "";
            string sep = "";

            foreach (TaskPred item in all)
            {
                if (item.ToString().Length > 0)
                    txt = txt + sep + item.ToString();
                if (item.ToString().Length > 0)
                    sep = lm.iwe(1230221);

            }

            return txt;
        }
        #endregion

        #region Methodes

        #region add

        public bool Add(TaskPred item)
        {
            try
            {
                // The back-reference lets the link's setters call UpdateStatus. Adding touches
                // neither predecessors nor PRED_LIST, so a link that is already flagged appears
                // there only after RefreshPredecessors or its next change. Duplicates are not
                // checked.
                item.collection = this;
                this.all.Add(item);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Remove

        public bool Remove(TaskPred item)
        {
            try
            {
                // PRED_LIST keeps its old text until the next UpdateStatus call.
                this.all.Remove(item);
                if (this.predecessors.Contains(item))
                    this.predecessors.Remove(item);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region GetByTaskRow

        /// <summary>
        /// Linear search comparing predecessor rows by reference; the first match wins, and null is
        /// returned if none matches.
        /// </summary>
        public TaskPred GetByTaskRow(Task_Row row)
        {
            foreach (TaskPred item in all)
            {
                if (item.Predecessor == row)
                    return item;
            }

            return null;
        }
        #endregion

        #region UpdateStatus

        public void UpdateStatus(TaskPred item)
        {

            // Links not held in all are ignored, so a link taken out by Remove no longer rewrites
            // this row.
            if (this.all.Contains(item))
            {
                if (item.IsPred)
                {
                    if (!this.predecessors.Contains(item))
                        this.predecessors.Add(item);
                }
                else
                    this.predecessors.Remove(item);

                // Rewritten on every change, including type or lag edits, so the stored text
                // follows the current values.
                taskRow.PRED_LIST = ToPredList();
            }
        }
        #endregion


        #region toLogic


        private void RefreshPredecessors()
        {

           
            // The index advances only when nothing was removed, so the element that shifts into
            // slot i is checked as well.
            for (int i = 0; i < predecessors.Count; )
            {
                if (!predecessors[i].IsPred)
                {
                    predecessors.RemoveAt(i);
                }
                else
                    i++;

            }

            foreach (TaskPred item in all)
            {
                if (item.IsPred)
                {
                    if (!this.predecessors.Contains(item))
                        this.predecessors.Add(item);

                }
            }
            
        }
        #endregion

        //to pred list
        /// <returns>string</returns>
        internal string ToPredList()
        {
            string pred_list = "";
            string sep = "";
            foreach (TaskPred pred in all)
            {
                if (pred.IsPred)
                {
                    // For example, a predecessor with TSK_ID 12, type 1 and lag 2 gives "12_1_2",
                    // and entries are joined by the lm.iwe separator.
                    pred_list = pred_list + sep + string.Format("{0}_{1}_{2}", pred.Predecessor.TSK_ID.ToInt32(0), pred.PredType, pred.Lag);
                    sep = lm.iwe(1229994);
                }
            }


            return pred_list;
        }



        #endregion

        #region methodes IEnumerable<SqlDataRecord> Membres

        /// <summary>
        /// A single record is created on first use and refilled for each predecessor, so every
        /// yield returns the same object and a consumer must read its values before advancing.
        /// Values are set in the order: the predecessor's TSK_ID, this task's TSK_ID, type, lag. An
        /// empty predecessor list yields nothing.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator() { SqlDataRecord record = null; foreach (TaskPred pred in this.predecessors) { if (record == null) record = new SqlDataRecord(new SqlMetaData("TSK_ID", SqlDbType.Int), new SqlMetaData("TSK_ID_PRED", SqlDbType.Int), new SqlMetaData("PRED_TYPE", SqlDbType.Int), new SqlMetaData("PRED_LAG", SqlDbType.Float)); record.SetInt32(0, pred.Predecessor.TSK_ID.ToInt32(0)); record.SetInt32(1, taskRow.TSK_ID.ToInt32(0)); record.SetInt32(2,pred.PredType); record.SetDouble(3,pred.Lag); yield return record; } } 

        /// <summary>
        /// The non-generic path yields the TaskPred objects themselves, not records.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return this.predecessors.GetEnumerator(); }

        #endregion
    }
}
