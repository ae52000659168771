/*
 * Holds bar rows and their part rows, and keeps their check and enabled states consistent. When a
 * row's check flag changes, OnListChanged first copies a bar's state to the part rows that follow
 * it. It then either disables rows of other projects, if the row was checked, or re-enables every
 * row once nothing is checked. EnableChanged is raised only when at least one Enabled flag
 * actually changed. Each added row's BeforeRowChecked is forwarded through the table's own event,
 * and FindIds resolves missing ids from FabdetInfoTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Plm.OptimizeCuttingView;

using Jalvavel.Logic.Objects;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.ViewFeedbackPackaging 
{
	public class ViewFeedbackPackaging_Table : Table<ViewFeedbackPackaging_Row> 
	{
        public event EventHandler EnableChanged;
        public event System.ComponentModel.CancelEventHandler BeforeRowChecked;

        /// <summary>
        /// Reset to false by SelectAllOfProject and UnselectAll; only SelectAllOfProject reads it,
        /// and it stops as soon as the flag is true.
        /// </summary>
        public bool HasCancelChecked { get; internal set; }
        /// <summary>
        /// When this is null, FindIds returns without touching its ref arguments.
        /// </summary>
        private DataTable _fabdetInfoTable = null;
        public DataTable FabdetInfoTable
        { 
            get { return _fabdetInfoTable; }
            internal set { _fabdetInfoTable = value; }
        }

        public ViewFeedbackPackaging_Table( SP_DataTable dt ) : base( dt ) { }
		public ViewFeedbackPackaging_Table() {}

        protected override void SetDescription()
        {
            this.nomTable = ServerTable.ViewFeedbackPackaging;

            sChampId = string.Empty;

            base.CreateColumn( 
                  "BLOC_UNIQ_1" 
                , "INDOCK_1" 
                , "IS_PROD" 
                , "IS_SHIP"

                , "PCE_ID" 
                , "FBK_HOME_CODE" 
                , "FBK_WORK_CODE"
                , "FBK_ITEM" 
                , "BAR_NOM_FAB"
                , "BAR_NUM"
                , "FBK_POS_FAB"

                , "FBK_POS"
                , "FBK_POS_1"
                , "POS_NAME"
                , "PCE_NAME_FILTER"

                , "FBK_WGT"
                , "FBK_LEN"
                , "FBK_WID"
                , "FBK_THI"

                , "ACIER_NAME"
                , "FBK_SURF"
                , "FBK_COMMENT"
            );

            base.CreateKey();

            base.CreateStandardColumn();
        }

        /// <summary>
        /// Relies on a bar's parts being stored directly after it. The scan starts at the next
        /// index and copies the bar's CheckState until it meets a row that is not a part or has a
        /// different FBK_GUID. Example: bar at index 3, parts with its GUID at 4 and 5, and another
        /// bar at 6, so only rows 4 and 5 are updated. A bar with a null or blank GUID propagates
        /// nothing.
        /// </summary>
        public void ApplyCheckState(ViewFeedbackPackaging_Row feedbackPackagingBarRow)
        {
            var guid = feedbackPackagingBarRow.FBK_GUID.ToStringValue(null);
            if (string.IsNullOrWhiteSpace(guid))
                return;

            for (int i = this.IndexOf(feedbackPackagingBarRow) + 1; i < this.Count; i++)
            {
                // break if the next row is no longer a part
                if (!this[i].IsPart())
                    break;

                // break if the part belongs to another item
                if (this[i].FBK_GUID.ToStringValue(null) != guid)
                    break;

                this[i].CheckState = feedbackPackagingBarRow.CheckState;
            }

        }

        protected override void OnListChanged(System.ComponentModel.ListChangedEventArgs e) {
		    switch (e.ListChangedType) {
                case System.ComponentModel.ListChangedType.ItemChanged:

                    //Si Checked
                    if (e.PropertyDescriptor.Name == ViewFeedbackPackaging_Cols.IsChecked)
                    {
                        ViewFeedbackPackaging_Row row = this[e.NewIndex];
                        if (row != null)
                        {
                            // Propagate to the parts of a bar
                            if (row.IsBar())
                                ApplyCheckState(row);

                            // A checked row with a positive project id disables rows of other
                            // projects, which keeps the selection inside one project. An id of
                            // zero or less leaves the enabled states untouched.
                            if (row.IsChecked())
                            {
                                int comId = row.GetComId();
                                //Verifier si cela concerne un projet
                                if (comId > 0)
                                    Invalidate(comId);
                            }
                            else
                            {
                                // Unchecking re-enables rows only after the last checked row is
                                // gone, so unchecking one of several checked rows changes nothing.
                                if (this.NoSelection())
                                    EnableAll();
                            }
                        }
                    }
                    break;
                case System.ComponentModel.ListChangedType.Reset:
                    break;
                case System.ComponentModel.ListChangedType.ItemAdded:
                    break;
                case System.ComponentModel.ListChangedType.ItemDeleted:
                    break;
                case System.ComponentModel.ListChangedType.ItemMoved:
                    break;
                default:
                    break;
            }
            // Runs after the local handling for every change type, so listeners are notified only
            // after the Enabled flags have been updated.
            base.OnListChanged(e);
        }

        /// <summary>
        /// Disables each enabled row for which IsProject(comId) is false. It never enables a row,
        /// and it raises EnableChanged at most once per call.
        /// </summary>
        private void Invalidate(int comId)
        {
            bool changed = false;
            using (IEnumerator<ViewFeedbackPackaging_Row> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ViewFeedbackPackaging_Row row = enumerator.Current;
                    if (row.Enabled && !row.IsProject(comId))
                    {
                        row.Enabled = false;
                        if (!changed)
                            changed = true;
                    }
                }
            }

            if (changed)
                this.OnEnableChanged();
        }

        /// <summary>
        /// Mirror of Invalidate: it enables every disabled row and raises EnableChanged once, only
        /// if some row changed.
        /// </summary>
        private void EnableAll()
        {
            bool changed = false;
            using (IEnumerator<ViewFeedbackPackaging_Row> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ViewFeedbackPackaging_Row row = enumerator.Current;
                    if (!row.Enabled)
                    {
                        row.Enabled = true;
                        if (!changed)
                            changed = true;
                    }
                }
            }

            if (changed)
                this.OnEnableChanged();
        }

        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed between
        /// the check and the call cannot cause a null invocation.
        /// </summary>
        private void OnEnableChanged()
        {
            EventHandler eventHandler = EnableChanged;
            if (eventHandler == null)
                return;
            eventHandler(this, new EventArgs());
        }
        /// <summary>
        /// Passes on the original sender, the row that raised the event, rather than the table.
        /// </summary>
        private void OnBeforeRowChecked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.ComponentModel.CancelEventHandler cancelEventHandler = BeforeRowChecked;
            if (cancelEventHandler == null)
                return;
            cancelEventHandler(sender, e);
        }

        public bool NoSelection()
        {
            // Also returns true for an empty table, which is why unchecking can trigger EnableAll.
            return !Enumerable.Any(this, (Func<ViewFeedbackPackaging_Row, bool>)(row => row.IsChecked()));
        }
        /// <summary>
        /// A negative comId means "use the first row's project". The first row is checked
        /// unconditionally, then every later row of its project is checked. Example: comId = -1 and
        /// the first row's project is 12, so that row and all later rows where IsProject(12) holds
        /// are checked. HasCancelChecked is tested before each row, so once it turns true no
        /// further rows are checked.
        /// </summary>
        public void SelectAllOfProject(int comId)
        {
            this.HasCancelChecked = false;
            bool pickFirst = comId < 0;
            using( var rs = this.GetEnumerator() )
            {
                while( rs.MoveNext() )
                {
                    var row = rs.Current;
                    if (this.HasCancelChecked)
                        return;
                    if (pickFirst)
                    {
                        pickFirst = false;
                        comId = row.GetComId();
                        row.CheckState = CheckState.Checked;
                    }
                    else if (row.IsProject(comId))
                    {
                        row.CheckState = CheckState.Checked;
                    }
                }
            }
        }
        /// <summary>
        /// Assigns only to rows not already Unchecked, so Indeterminate rows are cleared too. It
        /// resets HasCancelChecked but never reads it.
        /// </summary>
        public void UnselectAll()
        {
            this.HasCancelChecked = false;
            using (var rs = this.GetEnumerator())
            {
                while (rs.MoveNext())
                {
                    var r = rs.Current;
                    if (r.CheckState != CheckState.Unchecked)
                    {
                        r.CheckState = CheckState.Unchecked;
                    }
                }
            }
        }


        protected override void OnRowAdded(ViewFeedbackPackaging_Row row)
        {
            // Subscribing here forwards the BeforeRowChecked event of every row added through
            // OnRowAdded to the table's BeforeRowChecked event.
            row.BeforeRowChecked += OnBeforeRowChecked;
            base.OnRowAdded(row);
        }

        internal HashSet<int> GetBarIds()
        {
            // Collects distinct BAR_ID values; values that convert to 0 or less are excluded.
            return new HashSet<int>(this.Where(row => row.BAR_ID.ToInt32(0) > 0).Select(row => row.BAR_ID.ToInt32(0)));
        }
        internal HashSet<int> GetComIds()
        {
            // Same as GetBarIds, but for COM_ID.
            return new HashSet<int>(this.Where(row => row.COM_ID.ToInt32(0) > 0).Select(row => row.COM_ID.ToInt32(0)));
        }

        /// <summary>
        /// Fills dwgId or assId only when it is zero or negative, so positive ids passed in are
        /// kept. Only the first matching row is used. Each call that finds a row lowers that row's
        /// COL_NUMCOPY by one. If nothing matches, both refs are left unchanged.
        /// </summary>
        public void FindIds(int pceId, ref int dwgId, ref int assId)
        {
            if (_fabdetInfoTable == null)
                return;

            var filter = ViewFeedbackPackaging_Factory.GetPartFilter(dwgId, assId, pceId, false);

            DataRow[] rows;
            // Restricts the part filter to rows that have a group id.
            filter += " AND [GRP_ID] IS NOT NULL";
            rows = _fabdetInfoTable.Select(filter);

            if (rows.Length > 0) {
                if (assId <= 0)
                    assId = rows[0][FDT_INFO_ADD.COL_ASS_ID].ToInt32(0);
                if (dwgId <= 0)
                    dwgId = rows[0][FDT_INFO_ADD.COL_DWG_ID].ToInt32(0);
                rows[0][FDT_INFO_ADD.COL_NUMCOPY] = rows[0][FDT_INFO_ADD.COL_NUMCOPY].ToInt32(0) - 1;
            }
      
        }
    }
}
