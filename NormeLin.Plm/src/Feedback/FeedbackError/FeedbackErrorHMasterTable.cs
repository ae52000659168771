/*
 * Builds a bindable, sortable list of feedback error master rows, each holding its own detail
 * table, from up to three error tables: all errors, lone-part warnings and bundle errors.
 * ShowErrors and ShowBundles add or remove each source's rows. Adding goes through FillErrorsList,
 * which groups consecutive source rows by FFE_GUID into master and detail rows. Removing goes
 * through UpdateMaster, which drops the list row bound to each source row. Every change runs
 * between BeginProcess and EndProcess and ends with Sort. Sort reapplies the last sort recorded by
 * ApplySortCore, or sorts on DataRow by default.
 */
using System;
using System.Linq;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin;
using NormeLin.Plm.Feedback.FeedBackFbkError;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;
using Jalvavel.Fnc;

namespace NormeLin.Plm.Feedback.FeedbackError
{
    public class FeedbackErrorHMasterTable : SortableExpandBindingList<FeedbackErrorHBaseRow, FeedbackErrorHMasterRow, FeedbackErrorHDetailRow>, IDisposable, IBindingListView
    {

        #region Properties

        /// <summary>
        /// The three table setters ignore null and an unchanged value, so NullTables is the only
        /// way to drop a reference.
        /// </summary>
        private FeedBackFbkError_Table _AllErrorsTable = null; 

        public FeedBackFbkError_Table AllErrorsTable
        {
            get { return _AllErrorsTable; }
            set
            {
                if (value != null && _AllErrorsTable != value)
                    _AllErrorsTable = value;
            }
        }

        private FeedBackFbkError_Table _LonePartWarnTable = null;

        public FeedBackFbkError_Table LonePartWarnTable
        {
            get { return _LonePartWarnTable; }
            set
            {
                if (value != null && _LonePartWarnTable != value)
                    _LonePartWarnTable = value;
            }
        }

        private FeedBackFbkError_Table _BundleErrorsTable = null;

        public FeedBackFbkError_Table BundleErrorsTable
        {
            get { return _BundleErrorsTable; }
            set
            {
                if (value != null && _BundleErrorsTable != value)
                    _BundleErrorsTable = value;
            }
        }

        /// <summary>
        /// Set in ApplySortCore so that Sort can reapply the user's last sort after rows are added
        /// or removed.
        /// </summary>
        private PropertyDescriptor sortedColumn;

        private ListSortDirection sortOrder;

        #endregion

        #region Constructor 

        public FeedbackErrorHMasterTable()
            : base()
        {
            Init();
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Removes all list rows first, then drops the three source references that the setters
        /// cannot set to null.
        /// </summary>
        public void NullTables()
        {
            this.Clear();
            _AllErrorsTable = null;
            _BundleErrorsTable = null;
            _LonePartWarnTable = null;
        }

        /// <summary>
        /// Showing loads the bundle rows, and FillErrorsList adds nothing if they are already
        /// bound. Hiding removes the list row bound to each bundle row.
        /// </summary>
        public void ShowBundles(bool show)
        {
            BeginProcess();
            if (show)
            {
                if (BundleErrorsTable != null)
                    FillErrorsList(BundleErrorsTable);
            }
            else
            {
                if (BundleErrorsTable != null)
                {
                    foreach (FeedBackFbkError_Row row in BundleErrorsTable) UpdateMaster(row);
                }
            }
            Sort();
            EndProcess();
        }

        /// <summary>
        /// Handles the all-errors and lone-part warning tables together. Hiding removes the bound
        /// row for each source row, and showing loads each non-null table.
        /// </summary>
        public void ShowErrors(bool show)
        {
            BeginProcess();
            if (!show)
            {
                if (AllErrorsTable != null)
                    foreach (FeedBackFbkError_Row row in AllErrorsTable) UpdateMaster(row);
                if (LonePartWarnTable != null)
                    foreach (FeedBackFbkError_Row row in LonePartWarnTable) UpdateMaster(row);
            }
            else
            {
                if (AllErrorsTable != null)
                    FillErrorsList(AllErrorsTable);

                if (LonePartWarnTable != null && LonePartWarnTable.Count > 0)
                    FillErrorsList(LonePartWarnTable);
            }
            Sort();
            EndProcess();
        }      

        #endregion

        #region Private

        private void Init()
        {
            BeginProcess();

            if (AllErrorsTable != null && AllErrorsTable.Count > 0)
                FillErrorsList(AllErrorsTable);

            if (LonePartWarnTable != null && LonePartWarnTable.Count > 0)
                FillErrorsList(LonePartWarnTable);

            if (BundleErrorsTable != null && BundleErrorsTable.Count > 0)
                FillErrorsList(BundleErrorsTable);
            Sort();
            EndProcess();
        }

        /// <summary>
        /// Walks the rows in order and keeps a current master, identified by editorID_titleRow. A
        /// row with a new GUID of type "Bar", "Nom" or "Bundle" starts a new master, and the
        /// previous master is added to the list only then. A following row with the same GUID and
        /// type "Nom" becomes a detail of the current master. For example, the rows Bar/g1, Nom/g1,
        /// Nom/g1, Nom/g2 give a Bar master with two details, then a Part master with none.
        /// </summary>
        private void FillErrorsList(FeedBackFbkError_Table errorsTable)
        {
            Guid guid = default(Guid), editorID_titleRow = default(Guid);
            FeedbackErrorHMasterRow row_MasterRow = null;

            if (errorsTable != null && errorsTable.Count > 0)
            {
                // If any row of the table is already bound to a row of this list, the
                // whole table is taken as already loaded and nothing is added again.
                if (errorsTable.Cast<FeedBackFbkError_Row>().Any(er => this.Any(r => r.DataRow == er))) return;

                // Rows carrying this fixed GUID, or an empty GUID, are skipped entirely.
                guid = new Guid("968c35f4-3f70-4e9f-a3e3-9dcf21440ff0");
                editorID_titleRow = Guid.Empty;

                foreach (FeedBackFbkError_Row row in errorsTable)
                {
                    // A null FFE_GUID aborts the whole load. A blank value gives Guid.Empty and
                    // the row is skipped, while a value that is not a GUID makes the Guid
                    // constructor throw FormatException.
                    if (row.FFE_GUID == null) throw new MissingFieldException("Le champ FFE_GUID est absent", "'Nom.FFE_GUID'.");

                    Guid rowGUID = Guid.Empty;
                    if (!string.IsNullOrWhiteSpace(row.FFE_GUID.ToString())) rowGUID = new Guid(row.FFE_GUID.ToString());

                    if (rowGUID != Guid.Empty && rowGUID != guid)
                    {                                              
                        // A new GUID of unknown type is skipped by the continue, and the current
                        // master stays open, so later rows that share its GUID still join it.
                        if (rowGUID != editorID_titleRow)
                        {
                            #region Titre master                            

                            FeedbackErrorHBaseRow.FbkErrorRowType errorRowType = FeedbackErrorHBaseRow.FbkErrorRowType.Unknown;
                            string t = row.FFE_TYP.ToString();
                            if (t == "Bar") errorRowType = FeedbackErrorHBaseRow.FbkErrorRowType.Bar;
                            else if (t == "Nom") errorRowType = FeedbackErrorHBaseRow.FbkErrorRowType.Part;
                            else if (t == "Bundle") errorRowType = FeedbackErrorHBaseRow.FbkErrorRowType.Bundle;

                            if ((errorRowType == FeedbackErrorHBaseRow.FbkErrorRowType.Bar) ||
                                (errorRowType == FeedbackErrorHBaseRow.FbkErrorRowType.Part) ||
                                (errorRowType == FeedbackErrorHBaseRow.FbkErrorRowType.Bundle))
                            {
                                if (row_MasterRow != null) this.Add(row_MasterRow);
                                FeedbackErrorHDetailTable detailTable = new FeedbackErrorHDetailTable(this);

                                editorID_titleRow = rowGUID;

                                row_MasterRow = new FeedbackErrorHMasterRow(row, this, detailTable, errorRowType);
                                row_MasterRow.DetailTable.BaseClear();

                                #endregion
                            }
                            else continue;
                        }
                        else
                        {
                            if (row.FFE_TYP.ToString() == "Nom")
                            {
                                #region Detail

                                FeedbackErrorHDetailRow row_DetailRow = new FeedbackErrorHDetailRow(row, row_MasterRow);
                                row_MasterRow.DetailTable.Add(row_DetailRow);

                                #endregion
                            }
                        }
                    }
                }

                // The last master has no following title row to trigger its Add, so it is added
                // here. The Contains check keeps it from being added twice.
                if (row_MasterRow != null)
                    if (!this.Contains(row_MasterRow))
                        this.Add(row_MasterRow);
            }
        }

        /// <summary>
        /// With no recorded sort, the list is sorted ascending on the DataRow property. The method
        /// throws if FeedbackErrorHBaseRow exposes no such property.
        /// </summary>
        private void Sort()
        {
            if (this.sortedColumn != null)
                base.Sort(this.sortedColumn, this.sortOrder);
            else
            {
                PropertyDescriptor defaultSortedColumn = TypeDescriptor.GetProperties(typeof(FeedbackErrorHBaseRow))["DataRow"];
                if (defaultSortedColumn == null) throw new MissingFieldException("La colonne DataRow est absente", "DataRow");
                this.Sort(defaultSortedColumn, ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// Finds the first list row bound to this source row and removes it, and does nothing if
        /// there is none. An expanded row is marked "Selected" before removal.
        /// </summary>
        private void UpdateMaster(FeedBackFbkError_Row row)
        {
            FeedbackErrorHBaseRow myRow = null;

            // Makes hiding fail with the same exception that loading would raise on the same data.
            if (row.FFE_GUID == null) throw new MissingFieldException("Le champ FFE_GUID est absent", "'Nom.FFE_GUID'.");

            FeedBackFbkError_Row rowFFE = row;
            if (rowFFE == null) return;
            myRow = this.Where(r =>r.DataRow == rowFFE).FirstOrDefault();
            if (myRow != null)
            {
                if (myRow.Expand.ToString() == "Expanded") myRow.Expand = "Selected";
                this.RemoveItem(this.IndexOf(myRow));
            }
        }

        #endregion

        #endregion

        #region Interfaces Implementations

        /// <summary>
        /// Clears only the list rows. The source table references stay set until NullTables is
        /// called.
        /// </summary>
        public void Dispose()
        {
            this.Clear();
        }

        /// <summary>
        /// Records the column and direction before delegating, so that the private Sort can repeat
        /// them.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            sortedColumn = prop;
            sortOrder = direction;
            base.ApplySortCore(prop, direction);
        }

        #endregion
    }
}
