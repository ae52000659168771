/*
 * Builds a flat, sortable master/detail list for data binding from four raw feedback tables and
 * one csl feedback table. BuildTable clears the list and fills it from the raw tables. ShowGood,
 * ShowManual and ShowErrors switch subsets on or off, either by removing the list entries backed
 * by rows of a given type code or by adding a table again. AddRawRows and AddCslRows turn runs of
 * related source rows into master rows that each own a detail table. Every bulk operation runs
 * between BeginProcess and EndProcess with InitMode set to true, then reapplies the sort saved by
 * ApplySortCore, or TargetID ascending if no sort has been applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.Feedback
{
    public class FeedbackHMasterTable : SortableExpandBindingList<FeedbackHBaseRow, FeedbackHMasterRow, FeedbackHDetailRow>, IDisposable, IBindingListView
    {
        #region Properties

        /// <summary>
        /// Set only by ApplySortCore, so ApplyCurrentSort can restore the user's sort after rows
        /// are added or removed; sortProperty stays null until a sort has been applied.
        /// </summary>
        PropertyDescriptor sortProperty;
        ListSortDirection sortDirection;

        FeedbackFbkRaw_Table goodFFRTable;

        /// <summary>
        /// The setter ignores null and the instance already held, so this property cannot clear the
        /// table. Assigning a table does not rebuild the list; BuildTable or a Show method must run
        /// afterwards.
        /// </summary>
        public FeedbackFbkRaw_Table GoodFFRTable
        {
            get { return this.goodFFRTable; }
            set
            {
                if (value != null && value != this.goodFFRTable)
                {
                    this.goodFFRTable = value;
                }
            }
        }
        FeedbackFbkRaw_Table manualFFRTable;


        /// <summary>
        /// Same setter rules as GoodFFRTable; BuildTable and ShowManual read this table.
        /// </summary>
        public FeedbackFbkRaw_Table ManualFFRTable
        {
            get { return this.manualFFRTable; }
            set
            {
                if (value != null && value != this.manualFFRTable)
                {
                    this.manualFFRTable = value;
                }
            }
        }
        FeedbackFbkRaw_Table allErrorsTable;


        /// <summary>
        /// Same setter rules as GoodFFRTable; BuildTable and ShowErrors read this table.
        /// </summary>
        public FeedbackFbkRaw_Table AllErrorsTable
        {
            get { return this.allErrorsTable; }
            set
            {
                if (value != null && value != this.allErrorsTable)
                {
                    this.allErrorsTable = value;
                }
            }
        }
        FeedbackFbkRaw_Table lonePartWarnTable;
        /// <summary>
        /// Same setter rules as GoodFFRTable. NullTables does not reset this field.
        /// </summary>
        public FeedbackFbkRaw_Table LonePartWarnTable
        {
            get { return this.lonePartWarnTable; }
            set
            {
                if (value != null && value != this.lonePartWarnTable)
                {
                    this.lonePartWarnTable = value;
                }
            }
        }

        FeedbackFbkCsl_Table goodFFCTable;
        /// <summary>
        /// Only ShowGood reads the csl table; BuildTable does not add its rows.
        /// </summary>
        public FeedbackFbkCsl_Table GoodFFCTable
        {
            get { return this.goodFFCTable; }
            set
            {
                if (value != null && value != this.goodFFCTable)
                {
                    this.goodFFCTable = value;
                }
            }
        }

        DataTable barDetailDataTable;
        /// <summary>
        /// Unlike the table properties, this setter accepts null and any value.
        /// </summary>
        public DataTable BarDetailDataTable
        {
            get { return barDetailDataTable; }
            set { barDetailDataTable = value; }
        }
        bool initMode;
        /// <summary>
        /// True only while BuildTable or a Show method is running; code outside this class can read
        /// it but not set it.
        /// </summary>
        public bool InitMode
        {
            get { return initMode; }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// All source tables are still null here, so the list starts empty.
        /// </summary>
        public FeedbackHMasterTable()
        {
            this.BuildTable();

            this.AllowEdit = true;
            this.AllowNew = true;
            this.AllowRemove = true;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Adds the raw tables in a fixed order (good, manual, errors, lone-part warnings) and
        /// applies the latest-bar check to each.
        /// </summary>
        public void BuildTable()
        {
            initMode = true;

            this.BeginProcess();

            this.Clear();

            // Fetched once and shared by every AddRawRows call in this build. It maps a
            // workstation id to that workstation's latest bar time.
            Dictionary<int, DateTime> wsLatestBarDatetime = FeedbackFbkRaw_Factory.GetLatestWsBarDatetime();

            if (this.goodFFRTable != null && this.goodFFRTable.Count > 0)
                this.AddRawRows(this.goodFFRTable, wsLatestBarDatetime);

            if (this.manualFFRTable != null && this.manualFFRTable.Count > 0)
                this.AddRawRows(this.manualFFRTable, wsLatestBarDatetime);

            if (this.allErrorsTable != null && this.allErrorsTable.Count > 0)
                this.AddRawRows(this.allErrorsTable, wsLatestBarDatetime);

            if (this.lonePartWarnTable != null && this.lonePartWarnTable.Count > 0)
                this.AddRawRows(this.lonePartWarnTable, wsLatestBarDatetime);

            // Sorts once after all tables are added, not after each table.
            this.ApplyCurrentSort();

            this.EndProcess();

            initMode = false;
        }

        /// <summary>
        /// Empties the list and drops the good, manual, error and csl tables. The lone-part warning
        /// table is left as it is.
        /// </summary>
        public void NullTables()
        {
            this.Clear();

            this.manualFFRTable = null;
            this.goodFFRTable = null;
            this.allErrorsTable = null;
            this.goodFFCTable = null;
        }
        /// <summary>
        /// When show is false, removes the list entries backed by good raw rows typed CALW and by
        /// csl rows typed RWAR. When show is true, adds both good tables again; raw masters are
        /// then always expanded because the latest-bar check is off.
        /// </summary>
        public void ShowGood(bool show, Dictionary<int, DateTime> wsLatestBarDatetime)
        {
            initMode = true;

            this.BeginProcess();

            if (show == false)
            {
                //delete all CALW rows
                if (this.goodFFRTable != null)
                {
                    // RemoveRawRow skips rows that have no entry in the list, so calling this on a
                    // list that is already hidden does nothing.
                    foreach (FeedbackFbkRaw_Row r in this.goodFFRTable.Where(ffr => ffr.FFR_TYP.ToString() == "CALW"))
                    {
                        this.RemoveRawRow(r);
                    }
                }

                //delete all RW warnings
                if (this.goodFFCTable != null)
                {
                    foreach (FeedbackFbkCsl_Row r in this.goodFFCTable.Where(ffr => ffr.FFC_TYP.ToString() == "RWAR"))
                    {
                        this.RemoveCslRow(r);
                    }
                }
            }
            else
            {
                // AddRawRows returns at once if the table's first row is already in the list, so
                // showing twice adds no duplicates.
                if (this.goodFFRTable != null)
                    this.AddRawRows(this.goodFFRTable, wsLatestBarDatetime, false);

                if (this.goodFFCTable != null)
                    this.AddCslRows(this.goodFFCTable);
            }

            this.ApplyCurrentSort();

            this.EndProcess();

            initMode = false;
        }
        /// <summary>
        /// Same pattern as ShowGood, limited to the manual table and the MANU type code.
        /// </summary>
        public void ShowManual(bool show, Dictionary<int, DateTime> wsLatestBarDatetime)
        {
            initMode = true;

            this.BeginProcess();

            if (show == false)
            {
                //delete all MANU rows
                if (this.manualFFRTable != null)
                {
                    foreach (FeedbackFbkRaw_Row r in this.manualFFRTable.Where(ffr => ffr.FFR_TYP.ToString() == "MANU"))
                    {
                        this.RemoveRawRow(r);
                    }
                }
            }
            else
            {
                if (this.manualFFRTable != null)
                {
                    this.AddRawRows(this.manualFFRTable, wsLatestBarDatetime, false);
                }
            }

            this.ApplyCurrentSort();

            this.EndProcess();

            initMode = false;
        }
        /// <summary>
        /// Unlike ShowGood and ShowManual, adding back here keeps the latest-bar check, so
        /// expansion depends on each workstation's latest bar time.
        /// </summary>
        public void ShowErrors(bool show, Dictionary<int, DateTime> wsLatestBarDatetime)
        {
            initMode = true;

            this.BeginProcess();

            if (show == false)
            {
                //delete all ERR & NBAR rows
                if (this.allErrorsTable != null)
                {
                    foreach (FeedbackFbkRaw_Row r in this.allErrorsTable.Where(ffr => ffr.FFR_TYP.ToString() == "ERR"))
                    {
                        this.RemoveRawRow(r);
                    }
                }

                if (this.lonePartWarnTable != null)
                {
                    foreach (FeedbackFbkRaw_Row r in this.lonePartWarnTable.Where(ffr => ffr.FFR_TYP.ToString() == "NBAR"))
                    {
                        this.RemoveRawRow(r);
                    }
                }
            }
            else
            {
                if (this.allErrorsTable != null)
                {
                    this.AddRawRows(this.allErrorsTable, wsLatestBarDatetime);
                }

                if (this.lonePartWarnTable != null && this.lonePartWarnTable.Count > 0)
                {
                    this.AddRawRows(this.lonePartWarnTable, wsLatestBarDatetime);
                }
            }

            this.ApplyCurrentSort();

            this.EndProcess();

            initMode = false;
        }

        /// <summary>
        /// Empties the list and releases only the good raw table reference.
        /// </summary>
        public void Dispose()
        {
            this.Clear();

            this.goodFFRTable = null;
        }


        /// <summary>
        /// Sorts through base.Sort with the saved property and direction. If nothing is saved,
        /// looks up TargetID by name on FeedbackHBaseRow and sorts ascending.
        /// </summary>
        void ApplyCurrentSort()
        {
            if (this.sortProperty != null)
                base.Sort(this.sortProperty, this.sortDirection);
            else
            {
                var p = TypeDescriptor.GetProperties(typeof(FeedbackHBaseRow))["TargetID"];
                base.Sort(p, ListSortDirection.Ascending);
            }
        }
        /// <summary>
        /// Walks the rows in table order and groups them into masters. Rows with an empty GUID or
        /// the RW type GUID group by PseudoBarSignature: for signatures A, A, B you get two
        /// masters, A with two details and B with one. A LONE row with a new GUID opens its own
        /// master; later RW rows with the same GUID become its details. Each master is added to the
        /// list only when its group ends.
        /// </summary>
        void AddRawRows(FeedbackFbkRaw_Table ffrTable, Dictionary<int, DateTime> wsLatestBarDatetime, bool checkLatestBar = true)
        {
            // missing holds the GUID of the latest LONE master and starts out empty. Rows carrying
            // the rw GUID are grouped by signature like rows without a GUID.
            Guid missing = Guid.Empty;
            Guid rw = new Guid(FeedbackTypeTable.RW.TypeGuid);
            PseudoBarSignature prevSignature = new PseudoBarSignature(0, "", "", "", "");
            // prevSignature and prevMaster carry the open group from one row to the next.
            FeedbackHMasterRow prevMaster = null;

            // Checks only the first row: if it already backs a list entry, the whole table counts
            // as loaded and nothing is added. Callers must not pass a null table, because the
            // foreach below would fail.
            if (ffrTable != null && ffrTable.Count > 0)
            {
                if (ffrTable.Count > 0)
                {
                    var rowFound = this.Where(r => r.DataRow == ffrTable[0]);

                    if (rowFound != null && rowFound.Count() > 0)
                        return;
                }
            }


            foreach (FeedbackFbkRaw_Row ffr_row in (SortableBindingList<FeedbackFbkRaw_Row>)ffrTable)
            {
                // Whitespace-only GUID text maps to Guid.Empty and sends the row to the signature
                // branch. Text that is not a valid GUID makes the Guid constructor throw.
                if (ffr_row.FFR_GUID == null)
                    throw new ArgumentNullException("ffr_row.FFR_GUID");

                Guid rowGuid = Guid.Empty;

                if (string.IsNullOrWhiteSpace(ffr_row.FFR_GUID.ToString()) == false)
                    rowGuid = new Guid(ffr_row.FFR_GUID.ToString());

                if (rowGuid == Guid.Empty || rowGuid == rw)
                {
                    var signature = new PseudoBarSignature(ffr_row.FFR_DAT.ToInt32(), ffr_row.FFR_CNC.ToString(), ffr_row.FFR_PRF.ToString(), ffr_row.FFR_MAT.ToString(), ffr_row.FFR_NEST.ToString());

                    // A change in any of the five fields closes the current group and adds its
                    // master to the list.
                    if (signature.Equals(prevSignature) == false)
                    {
                        if (prevMaster != null)
                            Add(prevMaster);

                        var detailTable = new FeedbackHDetailTable(this); // lone & rw dummy

                        bool expand = false;

                        // With the check on, expand is true only if the workstation has an entry
                        // and the row finished strictly earlier. Latest 10:00 and finish 09:55
                        // gives true, finish 10:00 gives false, and an unknown workstation gives
                        // false. With the check off, expand is always true.
                        if (checkLatestBar == true)
                        {
                            if (wsLatestBarDatetime.ContainsKey(ffr_row.WS_ID.ToInt32()))
                                expand = ffr_row.FFR_DAT_FIN.ToDateTime() < wsLatestBarDatetime[ffr_row.WS_ID.ToInt32()];
                        }
                        else
                            expand = true;

                        prevMaster = new FeedbackHMasterRow(ffr_row, this, detailTable, expand, true);

                        // Empties the detail table right after the master is built, so it holds
                        // only the rows added for this group.
                        prevMaster.DetailTable.BaseClear();

                        prevSignature = signature;
                    }

                    // Every row in the group becomes a detail row, including the one that opened
                    // the group.
                    var detailRow = new FeedbackHDetailRow(ffr_row, prevMaster);
                    prevMaster.DetailTable.Add(detailRow);
                }
                else if (rowGuid != missing)
                {
                    // Rows with an unseen GUID whose type code is not LONE are skipped and do not
                    // change missing.
                    if (ffr_row.FFR_TYP.ToString() != FeedbackTypeTable.LONE.TypeCode)
                        continue;

                    if (prevMaster != null)
                        Add(prevMaster);

                    var detailTable = new FeedbackHDetailTable(this);

                    bool expand = false;

                    if (checkLatestBar == true)
                    {
                        if (wsLatestBarDatetime.ContainsKey(ffr_row.WS_ID.ToInt32()))
                            expand = ffr_row.FFR_DAT_FIN.ToDateTime() < wsLatestBarDatetime[ffr_row.WS_ID.ToInt32()];
                    }
                    else
                        expand = true;

                    // The LONE row itself backs the master; it is not also added as a detail.
                    prevMaster = new FeedbackHMasterRow(ffr_row, this, detailTable, expand, false);

                    prevMaster.DetailTable.BaseClear();

                    // Marks this GUID as current, so later rows with the same GUID go to the RW
                    // branch below.
                    missing = rowGuid;
                }
                else if (ffr_row.FFR_TYP.ToString() == FeedbackTypeTable.RW.TypeCode)
                {
                    var detailRow = new FeedbackHDetailRow(ffr_row, prevMaster);
                    prevMaster.DetailTable.Add(detailRow);
                }
            }

            // The last group is never added inside the loop, so it is added here, once.
            if (prevMaster != null)
            {
                if (this.Contains(prevMaster) == false)
                {
                    this.Add(prevMaster);
                }
            }
        }

        /// <summary>
        /// Groups csl rows by GUID alone. A CALW row with a new GUID opens a master, and RWAR rows
        /// with the same GUID become its details. Because missing starts out empty, rows with a
        /// null GUID before any master go to the else branch and are dropped, since no master
        /// exists yet.
        /// </summary>
        void AddCslRows(FeedbackFbkCsl_Table ffcTable)
        {
            if (ffcTable != null && ffcTable.Count > 0)
            {
                var rowFound = this.Where(r => r.DataRow == ffcTable[0]);

                if (rowFound != null && rowFound.Count() > 0)
                    return;
            }


            Guid missing = Guid.Empty;
            FeedbackHMasterRow prevMasterRow = null;

            foreach (FeedbackFbkCsl_Row ffc_row in (SortableBindingList<FeedbackFbkCsl_Row>)ffcTable)
            {
                // Rows whose GUID property is null are skipped; DBNull values count as Guid.Empty.
                if (ffc_row.FFC_GUID != null)
                {
                    Guid rowGuid;
                    if (ffc_row.FFC_GUID.IsNullOrDbNull())
                        rowGuid = Guid.Empty;
                    else
                        rowGuid = new Guid(ffc_row.FFC_GUID.ToString());


                    // A new GUID whose row is not CALW opens nothing and leaves missing unchanged,
                    // so its following RWAR rows stay attached to the previous master.
                    if (rowGuid != missing)
                    {

                        if (ffc_row.FFC_TYP.ToString() == "CALW")
                        {
                            if (prevMasterRow != null)
                            {
                                this.Add(prevMasterRow);
                            }

                            var detailTable = new FeedbackHDetailTable(this);
                            prevMasterRow = new FeedbackHMasterRow(ffc_row, this, detailTable);
                            prevMasterRow.DetailTable.BaseClear();
                            missing = rowGuid;
                        }
                    }
                    else
                    {
                        if (ffc_row.FFC_TYP.ToString() == "RWAR")
                        {
                            if (prevMasterRow != null)
                            {
                                FeedbackHDetailRow detailRow = new FeedbackHDetailRow(ffc_row, prevMasterRow);
                                prevMasterRow.DetailTable.Add(detailRow);
                            }
                        }
                    }
                }
            }

            if (prevMasterRow != null)
            {
                if (this.Contains(prevMasterRow) == false)
                {
                    this.Add(prevMasterRow);
                }
            }
        }

        /// <summary>
        /// Finds the first entry backed by this raw row, sets its Expand value to CLOSE if it is
        /// not already, and only then removes it by index. Rows with no entry are ignored.
        /// </summary>
        void RemoveRawRow(FeedbackFbkRaw_Row row)
        {
            FeedbackHBaseRow foundRow = this.Where(r => r.DataRow == row).FirstOrDefault();
            
            if (foundRow != null)
            {
                if (foundRow.Expand.ToString() != "CLOSE")
                    foundRow.Expand = "CLOSE";

                this.RemoveItem(this.IndexOf(foundRow));
            }
        }
        /// <summary>
        /// Same steps as RemoveRawRow, matched against a csl row.
        /// </summary>
        void RemoveCslRow(FeedbackFbkCsl_Row row)
        {
            FeedbackHBaseRow foundRow = this.Where(r=> r.DataRow == row).FirstOrDefault();

            if (foundRow != null)
            {
                if (foundRow.Expand.ToString() != "CLOSE")
                    foundRow.Expand = "CLOSE";

                this.RemoveItem(this.IndexOf(foundRow));

            }
        }


        /// <summary>
        /// These wrappers let other types in the assembly use the protected list operations.
        /// </summary>
        internal void BaseRemoveItem(int index)
        {
            RemoveItem(index);
        }

        internal void BaseInsertItem(int index, FeedbackHMasterRow item)
        {
            InsertItem(index, item);
        }

        /// <summary>
        /// The target index applies to the list after removal: moving A to index 2 in [A, B, C]
        /// gives [B, C], then [B, C, A].
        /// </summary>
        internal void BaseMoveItem(int index, FeedbackHMasterRow item)
        {
            RemoveItem(IndexOf(item));
            InsertItem(index, item);
        }
        #endregion

        #region IBindingListView

        /// <summary>
        /// Filtering is not supported: Filter reads as empty, setting it throws, and RemoveFilter
        /// does nothing.
        /// </summary>
        public override bool SupportsFiltering
        {
            get { return false; }
        }

        public override string Filter
        {
            get
            {
                return String.Empty;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override void RemoveFilter()
        {
        }

        /// <summary>
        /// Only single-property sorting works; ApplySort with a collection and SortDescriptions
        /// both throw.
        /// </summary>
        public override bool SupportsAdvancedSorting
        {
            get { return false; }
        }

        public override void ApplySort(ListSortDescriptionCollection sorts)
        {
            throw new NotSupportedException();
        }

        public override ListSortDescriptionCollection SortDescriptions
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Saves the property and direction before delegating, so every later rebuild sorts the
        /// same way.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            this.sortProperty = prop;
            this.sortDirection = direction;
            base.ApplySortCore(prop, direction);
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Immutable key of five raw-row fields that decides whether consecutive rows belong to the
        /// same master.
        /// </summary>
        internal class PseudoBarSignature : IEquatable<PseudoBarSignature>
        {
            #region Properties

            int ffrDat;
            internal int FFR_DAT
            {
                get { return this.ffrDat; }
                private set { this.ffrDat = value; }
            }
            string ffrCnc;
            internal string FFR_CNC
            {
                get { return this.ffrCnc; }
                private set { this.ffrCnc = value; }
            }
            string ffrPrf;
            internal string FFR_PRF
            {
                get { return this.ffrPrf; }
                private set { this.ffrPrf = value; }
            }
            string ffrMat;
            internal string FFR_MAT
            {
                get { return this.ffrMat; }
                private set { this.ffrMat = value; }
            }
            string ffrNest;
            internal string FFR_NEST
            {
                get { return this.ffrNest; }
                private set { this.ffrNest = value; }
            }
            #endregion

            internal PseudoBarSignature(int FFR_DAT, string FFR_CNC, string FFR_PRF, string FFR_MAT, string FFR_NEST)
            {
                this.FFR_DAT = FFR_DAT;
                this.FFR_CNC = FFR_CNC;
                this.FFR_PRF = FFR_PRF;
                this.FFR_MAT = FFR_MAT;
                this.FFR_NEST = FFR_NEST;
            }

            #region IEquatable<PseudoBarSignature> Members

            /// <summary>
            /// Compares the five fields in order, stopping at the first mismatch; strings use
            /// ordinal equality.
            /// </summary>
            public bool Equals(PseudoBarSignature other)
            {
                if (this.FFR_DAT == other.FFR_DAT)
                    if (this.FFR_CNC == other.FFR_CNC)
                        if (this.FFR_PRF == other.FFR_PRF)
                            if (this.FFR_MAT == other.FFR_MAT)
                                if (this.FFR_NEST == other.FFR_NEST)
                                    return true;
                return false;
            }

            #endregion

            public override string ToString()
            {
                return string.Format("DAT: {0}, CNC: {1}, PRF: {2}, MAT: {3}, NEST: {4}", FFR_DAT.ToString(), FFR_CNC, FFR_PRF, FFR_MAT, FFR_NEST);
            }
            /// <summary>
            /// Hashes the formatted text of all five fields, so signatures that are equal also have
            /// equal hash codes.
            /// </summary>
            public override int GetHashCode()
            {
                return this.ToString().GetHashCode();
            }

            
        }

        #endregion
    }
}
