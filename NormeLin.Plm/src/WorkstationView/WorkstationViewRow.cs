/*
 * Wraps one Ws_Row as a bindable row: its columns are exposed as properties that raise
 * PropertyChanged, and changes the Ws_Row reports itself are relayed under chosen property names.
 * It also keeps a ToolingLinkCollection that pairs each child WsTool_Row with its parent
 * Tooling_Row. The collection is built once by the constructor and then kept in step through
 * WsToolTable ListChanged events, which also switch the matching WSPARAM WPM_N flag on or off. It
 * sums processing rows into ProductionInfo values for progress bars and displayed load, recursing
 * through rows whose FWS_LOAD_WS_ID points at a WS_TYP_DOUBLE or WS_TYP_UNITE row. The shared
 * WorkstationViewTable supplies every table and relation used here. The constructor subscribes to
 * table and row events, and Dispose must be called to unsubscribe them.
 */
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using NormeLin.Base.Tooling;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.GrpWstoolRemoved;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsTool;
using NormeLin.Plm.WSPARAM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;

namespace NormeLin.Plm.WorkstationView
{
    using Usinage = ValvoNia.Base.Enums.Usinage;
    /// <summary>
    /// Shows WS_NAM in the debugger so rows can be told apart in watch windows and collections.
    /// </summary>
    [DebuggerDisplay("WS_NAM={this.WS_NAM}")]
    public class WorkstationViewRow : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Filter pushed down to every ToolingLink when it changes; null until set by the owning
        /// table code.
        /// </summary>
        private GrpFab_Row grpFabFilter;
        private Ws_Row wsRow;
        private WorkstationViewTable workstationViewTable;
        /// <summary>
        /// Total for the production entities selected for display; set by UpdateDisplayedWay,
        /// cleared by ResetDisplayedInfo.
        /// </summary>
        private ProductionInfo displayedInfo;
        private ProgressMonitorData progressValue;
        /// <summary>
        /// Backing delegates for the two events, updated through the lock-free accessors further
        /// down.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;
        private ListChangedEventHandler toolingCollectionChanged;
        /// <summary>
        /// Created with the object and never reassigned, so members that read it need no null
        /// check; its contents are rebuilt by LoadToolings and then tracked through
        /// WsToolTable_ListChanged.
        /// </summary>
        private ToolingLinkCollection toolingLinkCollection = new ToolingLinkCollection();

        public GrpFab_Row GrpFabFilter
        {
            get
            {
                return this.grpFabFilter;
            }
            internal set
            {
                // Only a different reference triggers the push to the links, and no
                // PropertyChanged is raised for this property.
                if (this.grpFabFilter != value)
                {
                    this.grpFabFilter = value;
                    // Every current link gets the same filter, so all toolings of this row are
                    // filtered alike.
                    foreach (ToolingLink toolingLink in toolingLinkCollection)
                        toolingLink.GrpFabFilter = this.grpFabFilter;
                }
            }
        }

        public ProgressMonitorData ProgressValue
        {
            get
            {
                return this.progressValue;
            }
            internal set
            {
                // Setting the same reference again raises nothing; UpdateProgressMonitor relies on
                // this setter to notify bound views.
                if (this.progressValue != value)
                {
                    this.progressValue = value;
                    OnPropertyChanged("ProgressValue");
                }
            }
        }

        public ProductionInfo DisplayedInfo
        {
            get
            {
                return this.displayedInfo;
            }
        }

        public Ws_Row WsRow
        {
            get
            {
                return this.wsRow;
            }
        }

        public ToolingLinkCollection ToolingLinkCollection
        {
            get
            {
                return this.toolingLinkCollection;
            }
        }

        public WorkstationViewTable WorkstationViewTable
        {
            get
            {
                return this.workstationViewTable;
            }
        }

        public bool IsRensarenCnc
        {
            get
            {
                // Each of these CNC tests delegates to the wrapped Ws_Row, so it reflects the
                // row's current data on every read.
                return this.wsRow.IsRensarenCnc();
            }
        }

        public bool IsPegasoCnc(bool trueIfNotDefined = false)
        {
            // trueIfNotDefined is passed through unchanged to the Ws_Row check.
            return this.wsRow.IsPegasoCnc(trueIfNotDefined);
        }

        public bool IsRensarenOrXBladeCnc
        {
            get
            {
                return this.wsRow.IsRensarenOrXBladeCnc();
            }
        }

        public bool IsXBladeCnc
        {
            get
            {
                return this.wsRow.IsXBladeCnc();
            }
        }

        public bool IsBookmarked
        {
            get
            {
                // Any index of 0 or more counts as bookmarked; the -1 fallback used by
                // BookmarkIndex gives false.
                return BookmarkIndex >= 0;
            }
        }

        public int BookmarkIndex
        {
            get
            {
                // -1 is the fallback passed to ToInt32, the value used when WS_BKMRK does not
                // convert to a number.
                return WS_BKMRK.ToInt32(-1);
            }
        }

        public object WS_ID
        {
            get
            {
                return this.wsRow.WS_ID;
            }
        }

        public object WS_PID
        {
            get
            {
                return this.wsRow.WS_PID;
            }
        }

        public object WS_BKMRK
        {
            get
            {
                return this.wsRow.WS_BKMRK;
            }
        }

        public object WS_NAM
        {
            get
            {
                return this.wsRow.WS_NAM;
            }
            set
            {
                // Compared as strings, so assigning a value whose text matches the current one
                // leaves the row untouched and raises no event.
                if (this.wsRow.WS_NAM.ToStringValue() != value.ToStringValue())
                {
                    this.wsRow.WS_NAM = value;
                    OnPropertyChanged("WS_NAM");
                }
            }
        }

        public object WS_DES
        {
            get
            {
                return this.wsRow.WS_DES;
            }
            set
            {
                if (this.wsRow.WS_DES.ToStringValue() != value.ToStringValue())
                {
                    this.wsRow.WS_DES = value;
                    OnPropertyChanged("WS_DES");
                }
            }
        }

        public object WS_TYP
        {
            get
            {
                return this.wsRow.WS_TYP;
            }
            set
            {
                // Compared as integers, so only a different numeric type code is written and
                // announced.
                if (this.wsRow.WS_TYP.ToInt32() != value.ToInt32())
                {
                    this.wsRow.WS_TYP = value;
                    OnPropertyChanged("WS_TYP");
                }
            }
        }

        public object WS_GAP
        {
            get
            {
                // Unlike the other getters, this one hands back the integer conversion rather than
                // the raw column value.
                return this.wsRow.WS_GAP.ToInt32();
            }
        }

        public object WS_GAP_DATE
        {
            get
            {
                return this.wsRow.WS_GAP_DATE;
            }
        }

        public object WS_END
        {
            get
            {
                return this.wsRow.WS_END;
            }
            set
            {
                // Same integer comparison as WS_TYP: an equal number, even in another boxed type,
                // causes no write.
                if (this.wsRow.WS_END.ToInt32() != value.ToInt32())
                {
                    this.wsRow.WS_END = value;
                    OnPropertyChanged("WS_END");
                }
            }
        }

        public object LNK_ID
        {
            get
            {
                return this.wsRow.LNK_ID;
            }
            set
            {
                if (this.wsRow.LNK_ID.ToInt32() != value.ToInt32())
                {
                    this.wsRow.LNK_ID = value;
                    OnPropertyChanged("LNK_ID");
                }
            }
        }

        public object FWS_LOAD_QTY
        {
            get
            {
                // These FWS_ columns are read through the string indexer rather than typed
                // accessors; the *_TOTAL ones are written by GetProgressData for WS_TYP_DOUBLE and
                // WS_TYP_UNITE rows.
                return this.wsRow["FWS_LOAD_QTY"];
            }
        }

        public object FWS_LOAD_QTY_TOTAL
        {
            get
            {
                return this.wsRow["FWS_LOAD_QTY_TOTAL"];
            }
        }

        public object FWS_LOAD_TIM
        {
            get
            {
                return this.wsRow["FWS_LOAD_TIM"];
            }
        }

        public object FWS_LOAD_TIM_TOTAL
        {
            get
            {
                return this.wsRow["FWS_LOAD_TIM_TOTAL"];
            }
        }

        public object FWS_LOAD_PDS
        {
            get
            {
                return this.wsRow["FWS_LOAD_PDS"];
            }
        }

        public object FWS_LOAD_PDS_TOTAL
        {
            get
            {
                return this.wsRow["FWS_LOAD_PDS_TOTAL"];
            }
        }

        public object FWS_QTY
        {
            get
            {
                return this.wsRow["FWS_QTY"];
            }
        }

        public object FWS_QTY_TOTAL
        {
            get
            {
                return this.wsRow["FWS_QTY_TOTAL"];
            }
        }

        public object FWS_PDS
        {
            get
            {
                return this.wsRow["FWS_PDS"];
            }
        }

        public object FWS_PDS_TOTAL
        {
            get
            {
                return this.wsRow["FWS_PDS_TOTAL"];
            }
        }

        public object FWS_TIM
        {
            get
            {
                return this.wsRow["FWS_TIM"];
            }
        }

        public object FWS_TIM_TOTAL
        {
            get
            {
                return this.wsRow["FWS_TIM_TOTAL"];
            }
        }

        public object WS_CSH_TEMP
        {
            get
            {
                return this.wsRow.WS_CSH_TEMP;
            }
            set
            {
                // The only setter here that raises no PropertyChanged, so bound views are not told
                // about this change.
                this.wsRow.WS_CSH_TEMP = value;
            }
        }

        public object BENCH_ENTRY
        {
            get
            {
                return this.wsRow.BENCH_ENTRY;
            }
            set
            {
                // From here on the setters write and notify without comparing to the current
                // value, so every assignment raises PropertyChanged.
                this.wsRow.BENCH_ENTRY = value;
                OnPropertyChanged("BENCH_ENTRY");
            }
        }

        public object BENCH_EXIT
        {
            get
            {
                return this.wsRow.BENCH_EXIT;
            }
            set
            {
                this.wsRow.BENCH_EXIT = value;
                OnPropertyChanged("BENCH_EXIT");
            }
        }

        public object WS_BUNDLE
        {
            get
            {
                return this.wsRow.WS_BUNDLE;
            }
            set
            {
                this.wsRow.WS_BUNDLE = value;
                OnPropertyChanged("WS_BUNDLE");
            }
        }

        public object WS_END_CTL
        {
            get
            {
                return this.wsRow.WS_END_CTL;
            }
            set
            {
                this.wsRow.WS_END_CTL = value;
                OnPropertyChanged("WS_END_CTL");
            }
        }

        public object WS_IMG
        {
            get
            {
                return this.wsRow.WS_IMG;
            }
            set
            {
                this.wsRow.WS_IMG = value;
                OnPropertyChanged("WS_IMG");
            }
        }

        public object WS_CON
        {
            get
            {
                return this.wsRow.WS_CON;
            }
            set
            {
                this.wsRow.WS_CON = value;
                OnPropertyChanged("WS_CON");
            }
        }

        public object WS_CON_CPY_ID
        {
            get
            {
                return this.wsRow.WS_CON_CPY_ID;
            }
            set
            {
                this.wsRow.WS_CON_CPY_ID = value;
                OnPropertyChanged("WS_CON_CPY_ID");
            }
        }

        public object WS_CON_FBK_DETAIL
        {
            get
            {
                return this.wsRow.WS_CON_FBK_DETAIL;
            }
            set
            {
                this.wsRow.WS_CON_FBK_DETAIL = value;
                OnPropertyChanged("WS_CON_FBK_DETAIL");
            }
        }

        public object WS_IP_ADDRESS
        {
            get
            {
                return this.wsRow.WS_IP_ADDRESS;
            }
        }


        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free add: retry until CompareExchange stores the combined delegate over the
            // exact value that was read, so concurrent subscribers do not overwrite each other.
            add
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler currentHandler = default;
                do
                {
                    currentHandler = handler;
                    handler = Interlocked.CompareExchange(ref this.propertyChanged,
                                                          (PropertyChangedEventHandler)Delegate.Combine(currentHandler, value),
                                                          currentHandler);
                }
                while (handler != currentHandler);
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove; removing a handler that is not
                // subscribed leaves the delegate as it was.
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler currentHandler = default;
                do
                {
                    currentHandler = handler;
                    handler = Interlocked.CompareExchange(ref this.propertyChanged,
                                                          (PropertyChangedEventHandler)Delegate.Remove(currentHandler, value),
                                                          currentHandler);
                }
                while (handler != currentHandler);
            }
        }
        /// <summary>
        /// Raised with the collection's own ListChangedEventArgs whenever toolingLinkCollection
        /// changes.
        /// </summary>
        public event ListChangedEventHandler ToolingCollectionChanged
        {
            add
            {
                ListChangedEventHandler handler = this.toolingCollectionChanged;
                ListChangedEventHandler currentHandler = default;
                do
                {
                    currentHandler = handler;
                    handler = Interlocked.CompareExchange(ref this.toolingCollectionChanged,
                                                          (ListChangedEventHandler)Delegate.Combine(currentHandler, value),
                                                          currentHandler);
                }
                while (handler != currentHandler);
            }
            remove
            {
                ListChangedEventHandler handler = this.toolingCollectionChanged;
                ListChangedEventHandler currentHandler = default;
                do
                {
                    currentHandler = handler;
                    handler = Interlocked.CompareExchange(ref this.toolingCollectionChanged,
                                                          (ListChangedEventHandler)Delegate.Remove(currentHandler, value),
                                                          currentHandler);
                }
                while (handler != currentHandler);
            }
        }

        /// <summary>
        /// Order matters: the table reference must be set before the WorkstationViewTable property
        /// is read, and wsRow before LoadToolings. The collection subscription comes first so the
        /// initial adds also go through OnToolingLinkCollectionChanged.
        /// </summary>
        internal WorkstationViewRow(WorkstationViewTable workstationViewTable, Ws_Row wsRow)
        {
            this.workstationViewTable = workstationViewTable;
            // WsToolTable may be null; the same check guards the unsubscribe in Dispose.
            if (this.WorkstationViewTable.WsToolTable != null)
                this.WorkstationViewTable.WsToolTable.ListChanged += WsToolTable_ListChanged;
            this.WorkstationViewTable.WsTable.OnAfterInsertRowInDatabase += WsTable_OnAfterInsertRowInDatabase;
            this.wsRow = wsRow;
            this.wsRow.PropertyChanged += WsRow_PropertyChanged;
            this.toolingLinkCollection.ListChanged += OnToolingLinkCollectionChanged;
            LoadToolings();
        }



        protected virtual void OnToolingCollectionChanged(ListChangedEventArgs e)
        {
            // Reads the field once in the check and again in the call; with no subscribers nothing
            // is raised.
            if (this.toolingCollectionChanged != null)
                this.toolingCollectionChanged(this, e);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadToolings()
        {
            // The collection is cleared first so calling this again rebuilds it rather than adding
            // duplicates.
            if (this.wsRow != null)
            {
                toolingLinkCollection.Clear();
                // Child WsTool rows come from the FkWstoolItWs relation, and each one's tooling
                // from the FkWstoolItTooling parent relation; the casts assume both rows are
                // wrapped as SP_DataRow.
                foreach (DataRow dataRow in this.wsRow.DataRow.GetChildRows(this.WorkstationViewTable.FkWstoolItWs))
                {
                    SP_DataRow parentRow = (SP_DataRow)dataRow.GetParentRow(this.WorkstationViewTable.FkWstoolItTooling);
                    Tooling_Row toolingRow = (Tooling_Row)parentRow.Row;
                    WsTool_Row wsToolRow = (WsTool_Row)((SP_DataRow)dataRow).Row;

                    toolingLinkCollection.Add(new ToolingLink(this.workstationViewTable, wsToolRow, toolingRow));
                }
            }
            else
            {
                throw new Exception("DataRow is null");
            }
        }

        /// <summary>
        /// Re-raises collection changes as ToolingCollectionChanged with the same args, so
        /// listeners see this row as the sender.
        /// </summary>
        private void OnToolingLinkCollectionChanged(object sender, ListChangedEventArgs e)
        {
            OnToolingCollectionChanged(e);
        }

        private void WsRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Most names pass through unchanged, but FWS_QTY is announced as FWS_LOAD_QTY and
            // FWS_TIM as FWS_LOAD_TIM, the names the FWS_LOAD_ getters expose. Any property not
            // listed here is not relayed.
            if (e.PropertyName == "WS_NAM")
                OnPropertyChanged("WS_NAM");
            else if (e.PropertyName == "WS_DES")
                OnPropertyChanged("WS_DES");
            else if (e.PropertyName == "WS_GAP")
                OnPropertyChanged("WS_GAP");
            else if (e.PropertyName == "WS_END")
                OnPropertyChanged("WS_END");
            else if (e.PropertyName == "FWS_QTY")
                OnPropertyChanged("FWS_LOAD_QTY");
            else if (e.PropertyName == "FWS_LOAD_QTY")
                OnPropertyChanged("FWS_LOAD_QTY");
            else if (e.PropertyName == "FWS_TIM")
                OnPropertyChanged("FWS_LOAD_TIM");
            else if (e.PropertyName == "WS_ID")
                OnPropertyChanged("WS_ID");
            else if (e.PropertyName == "WS_PID")
                OnPropertyChanged("WS_PID");
            else if (e.PropertyName == "BENCH_ENTRY")
                OnPropertyChanged("BENCH_ENTRY");
            else if (e.PropertyName == "BENCH_EXIT")
                OnPropertyChanged("BENCH_EXIT");
            else if (e.PropertyName == "WS_BUNDLE")
                OnPropertyChanged("WS_BUNDLE");
            else if (e.PropertyName == "WS_TYP")
                OnPropertyChanged("WS_TYP");
            else if (e.PropertyName == "WS_END_CTL")
                OnPropertyChanged("WS_END_CTL");
        }

        private void WsTable_OnAfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            // The event fires for every row of WsTable, so only the insert of this row's own
            // Ws_Row is acted on.
            Ws_Row row = (Ws_Row)e.Row;
            if (row == this.wsRow)
            {
                // Copies the WS_ID the row holds after insertion into each linked WsTool row,
                // keeping their WS_ID equal to this row's.
                foreach (ToolingLink toolingLink in this.toolingLinkCollection)
                    toolingLink.WsToolRow.WS_ID = row.WS_ID;
            }
        }

        /// <summary>
        /// Keeps toolingLinkCollection in step with the shared WsToolTable, then adjusts the
        /// matching WSPARAM row. toolingRow ends up set only when a link was added or removed for
        /// this row, and only then is the parameter touched. ListChangedType values other than the
        /// three handled here do nothing.
        /// </summary>
        private void WsToolTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            WsTool_Row wsToolRow = default;
            Tooling_Row toolingRow = null;

            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The table is a SortableBindingList whose AddedItem holds the row just added;
                // WS_ID values are compared as integers because the boxed types may differ.
                wsToolRow = ((SortableBindingList<WsTool_Row>)this.WorkstationViewTable.WsToolTable).AddedItem;
                if (Convert.ToInt32(wsToolRow.WS_ID) == Convert.ToInt32(this.wsRow.WS_ID))
                {
                    toolingRow = (Tooling_Row)((SP_DataRow)wsToolRow.DataRow.GetParentRow(this.WorkstationViewTable.FkWstoolItTooling)).Row;
                    this.toolingLinkCollection.Add(new ToolingLink(this.workstationViewTable, wsToolRow, toolingRow));
                }
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // A Reset only rebuilds when AddedItem is set, no link exists yet and the table
                // has rows, so a Reset does not duplicate links already present.
                if (this.WorkstationViewTable != null)
                {
                    if (this.WorkstationViewTable.WsToolTable != null)
                    {
                        if (((SortableBindingList<WsTool_Row>)this.WorkstationViewTable.WsToolTable).AddedItem != null)
                        {
                            if (this.wsRow != null)
                            {
                                if (this.toolingLinkCollection.Count == 0 && ((System.Collections.ObjectModel.Collection<WsTool_Row>)this.WorkstationViewTable.WsToolTable).Count > 0)
                                {
                                    foreach (WsTool_Row row in ((SortableBindingList<WsTool_Row>)this.WorkstationViewTable.WsToolTable))
                                    {
                                        // Rows of other WS_ID values are skipped; toolingRow ends
                                        // as the tooling of the last matching row, and that row
                                        // alone drives the parameter update below.
                                        if (Convert.ToInt32(row.WS_ID) != Convert.ToInt32(this.wsRow.WS_ID))
                                            continue;
                                        wsToolRow = row;
                                        toolingRow = (Tooling_Row)((SP_DataRow)wsToolRow.DataRow.GetParentRow(this.WorkstationViewTable.FkWstoolItTooling)).Row;
                                        this.toolingLinkCollection.Add(new ToolingLink(this.workstationViewTable, wsToolRow, toolingRow));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // RemovedItem gives the deleted WsTool row; the collection indexer returns null
                // when no link wraps it, and toolingRow then stays null.
                wsToolRow = ((SortableBindingList<WsTool_Row>)this.WorkstationViewTable.WsToolTable).RemovedItem;
                ToolingLink toolingLink = this.toolingLinkCollection[wsToolRow];
                if (toolingLink != null)
                    toolingRow = this.toolingLinkCollection[wsToolRow].ToolingRow;
                // The link is removed before the counts below are taken, so GetNbWsToolOfTypes
                // already excludes it.
                this.toolingLinkCollection.Remove(toolingLink);
            }

            WSPARAM_Row wsParamRow = null;
            int paramN = 0;
            if (toolingRow != null)
            {
                // TOL_COR picks which WsParamList key applies. For the grouped cases, paramN
                // counts the links still in the same main family; the single-type cases (LAT,
                // POINC, SAWL, ROB_STAT) leave it at 0.
                Usinage usinage = (Usinage)toolingRow.TOL_COR;
                DataRow wsParamListRow;
                switch (usinage)
                {
                    case Usinage.LAT:
                        // WsParamList is searched by its key, and the found row's WPL_TYPE
                        // together with this row's WS_ID then locates the WSPARAM row; an unknown
                        // key leaves wsParamRow null and nothing changes.
                        wsParamListRow = this.WorkstationViewTable.WsParamList.Rows.Find("LAT_F3_ESP_DJA_NST");
                        if (wsParamListRow != null)
                            wsParamRow = this.WorkstationViewTable.WsParamTable.FindPrimaryKey(this.wsRow.WS_ID.ToInt32(), wsParamListRow["WPL_TYPE"]);
                        break;
                    case Usinage.POINC:
                        wsParamListRow = this.WorkstationViewTable.WsParamList.Rows.Find("POI_F3_ESP_DJA_NST");
                        if (wsParamListRow != null)
                            wsParamRow = this.WorkstationViewTable.WsParamTable.FindPrimaryKey(this.wsRow.WS_ID.ToInt32(), wsParamListRow["WPL_TYPE"]);
                        break;
                    case Usinage.SAWL:
                        wsParamListRow = this.WorkstationViewTable.WsParamList.Rows.Find("SCL_F3_ESP_DJA_NST");
                        if (wsParamListRow != null)
                            wsParamRow = this.WorkstationViewTable.WsParamTable.FindPrimaryKey(this.wsRow.WS_ID.ToInt32(), wsParamListRow["WPL_TYPE"]);
                        break;
                    case Usinage.POIL:
                    case Usinage.POILS:
                    case Usinage.POILN:
                        wsParamListRow = this.WorkstationViewTable.WsParamList.Rows.Find("POL_NST");
                        if (wsParamListRow != null)
                            wsParamRow = this.WorkstationViewTable.WsParamTable.FindPrimaryKey(this.wsRow.WS_ID.ToInt32(), wsParamListRow["WPL_TYPE"]);
                        // All the POIL variants share one count, taken through the POIL main
                        // family.
                        paramN = GetNbWsToolOfTypes(Usinage.POIL);
                        break;
                    case Usinage.PLAS:
                    case Usinage.REP:
                    case Usinage.REW:
                    case Usinage.REWF:
                    case Usinage.LUW:
                    case Usinage.KAL:
                    case Usinage.PAL:
                    case Usinage.SQU3:
                    case Usinage.PAINW:
                    case Usinage.PAPC:
                    case Usinage.PAWC:
                    case Usinage.PLAS_TAS:
                        wsParamListRow = this.WorkstationViewTable.WsParamList.Rows.Find("OUF_NST");
                        if (wsParamListRow != null)
                            wsParamRow = this.WorkstationViewTable.WsParamTable.FindPrimaryKey(this.wsRow.WS_ID.ToInt32(), wsParamListRow["WPL_TYPE"]);
                        // Every tooling type in this group shares the OUF_NST parameter, counted
                        // through the PLAS main family.
                        paramN = GetNbWsToolOfTypes(Usinage.PLAS);
                        break;
                    case Usinage.SAW:
                    case Usinage.POWN:
                    case Usinage.POWND:
                    case Usinage.GAL:
                    case Usinage.SQU:
                    case Usinage.TAS:
                        wsParamListRow = this.WorkstationViewTable.WsParamList.Rows.Find("SCI_NST");
                        if (wsParamListRow != null)
                            wsParamRow = this.WorkstationViewTable.WsParamTable.FindPrimaryKey(this.wsRow.WS_ID.ToInt32(), wsParamListRow["WPL_TYPE"]);
                        // These types share SCI_NST and are counted through the SAW main family.
                        paramN = GetNbWsToolOfTypes(Usinage.SAW);
                        break;
                    case Usinage.CPO:
                    case Usinage.CORD:
                    case Usinage.HCUT:
                    case Usinage.CORD2:
                        wsParamListRow = this.WorkstationViewTable.WsParamList.Rows.Find("COR_NST");
                        if (wsParamListRow != null)
                            wsParamRow = this.WorkstationViewTable.WsParamTable.FindPrimaryKey(this.wsRow.WS_ID.ToInt32(), wsParamListRow["WPL_TYPE"]);
                        // These types share COR_NST and are counted through the CPO main family.
                        paramN = GetNbWsToolOfTypes(Usinage.CPO);
                        break;
                    case Usinage.USI4:
                    case Usinage.CORDON:
                    case Usinage.CPORF:
                    case Usinage.PLAS_COR:
                    case Usinage.CPOT:
                        wsParamListRow = this.WorkstationViewTable.WsParamList.Rows.Find("CPO_NST");
                        if (wsParamListRow != null)
                            wsParamRow = this.WorkstationViewTable.WsParamTable.FindPrimaryKey(this.wsRow.WS_ID.ToInt32(), wsParamListRow["WPL_TYPE"]);
                        // These types share CPO_NST and are counted through the USI4 main family.
                        paramN = GetNbWsToolOfTypes(Usinage.USI4);
                        break;
                    case Usinage.ROB_STAT:
                        wsParamListRow = this.WorkstationViewTable.WsParamList.Rows.Find("ROS_F3_ESP_DJA_NST");
                        if (wsParamListRow != null)
                            wsParamRow = this.WorkstationViewTable.WsParamTable.FindPrimaryKey(this.wsRow.WS_ID.ToInt32(), wsParamListRow["WPL_TYPE"]);
                        break;
                    // Types not listed leave wsParamRow null, so WPM_N is never touched for them.
                    default:
                        break;
                }

                if (wsParamRow != null)
                {
                    // An add always sets WPM_N to 1. A delete or reset clears it only when no link
                    // of the family remains. Example: two SAW links, delete one: paramN is 1 and
                    // WPM_N stays. Delete the last: paramN is 0 and WPM_N becomes 0.
                    if (e.ListChangedType == ListChangedType.ItemAdded)
                    {
                        wsParamRow.WPM_N = 1;
                    }
                    else
                    {
                        if (paramN == 0)
                            wsParamRow.WPM_N = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Counts links whose TOL_COR, converted to Usinage with 0 as the fallback, is in the list
        /// GetListForMainTooling returns for t. Returns 0 when WsToolTable is null or empty, or
        /// when links have no tooling or no TOL_COR.
        /// </summary>
        private int GetNbWsToolOfTypes(Usinage t)
        {
            int n = 0;
            if (this.WorkstationViewTable != null)
            {
                if (this.WorkstationViewTable.WsToolTable != null)
                {
                    // The emptiness test is on the whole shared table, not on this row's links.
                    if (this.WorkstationViewTable.WsToolTable.Count > 0)
                    {
                        if (this.ToolingLinkCollection != null)
                        {
                            foreach (ToolingLink toolingLink in this.ToolingLinkCollection)
                            {
                                if (toolingLink.ToolingRow != null)
                                    if (toolingLink.ToolingRow.TOL_COR != null)
                                        if (Tooling_Row.GetListForMainTooling(t).Contains(toolingLink.ToolingRow.TOL_COR.ToInt32(0).ToEnumType<Usinage>()))
                                            n++;
                            }
                        }
                    }
                }
            }

            return n;
        }

        /// <summary>
        /// Matches each link by its tooling's TOL_ID against the keys of infoByMachine, which
        /// GetInfoFromTooling fills from PCST_MAFST_ID. Example: a link with TOL_ID 7 gets
        /// infoByMachine[7] if that key exists, otherwise null, so stale values are cleared.
        /// </summary>
        private void UpdateDisplayedInfo(Dictionary<int, ProductionInfo> infoByMachine)
        {
            int id;
            for (int i = 0; i < toolingLinkCollection.Count; i++)
            {
                id = toolingLinkCollection[i].ToolingRow.TOL_ID.ToInt32(-1);
                if (infoByMachine.ContainsKey(id))
                    toolingLinkCollection[i].DisplayedInfo = infoByMachine[id];
                else
                    toolingLinkCollection[i].DisplayedInfo = null;
            }
        }

        /// <summary>
        /// Clears both the per-link values and this row's total; UpdateDisplayedWay calls it when
        /// no production entity is selected.
        /// </summary>
        private void ResetDisplayedInfo()
        {
            for (int i = 0; i < toolingLinkCollection.Count; i++)
                toolingLinkCollection[i].DisplayedInfo = null;
            this.displayedInfo = null;
        }

        /// <summary>
        /// Returns a summed ProductionInfo, or null when nothing contributed. WS_TYP_DOUBLE and
        /// WS_TYP_UNITE rows recurse into every row whose FWS_LOAD_WS_ID is wsId, passing wsId down
        /// as the filter source. Other types are summed from their own processing rows.
        /// infoByMachine is replaced by each nested call, so after the loop it holds only the last
        /// nested row's values.
        /// </summary>
        private ProductionInfo GetInfo(List<ProductionEntity> pdeList, int wsId, out Dictionary<int, ProductionInfo> infoByMachine, int wsIdFilterSource = -1, string[] workstationFilter = null)
        {
            infoByMachine = new Dictionary<int, ProductionInfo>();
            WsType wsType = (WsType)this.workstationViewTable.WsTable.FindById(wsId).WS_TYP;
            ProductionInfo info = default;
            switch (wsType)
            {
                case WsType.WS_TYP_DOUBLE:
                case WsType.WS_TYP_UNITE:

                    // Récupère tous les ordos dont l'unité de charge est le poste de travail
                    DataRow[] ordoRows = this.workstationViewTable.WsTable.SelectDataRows(String.Format("FWS_LOAD_WS_ID = {0}", wsId));
                    info = null;
                    // Built only when a filter source was passed; a top-level call (source -1)
                    // gives null here.
                    string[] workstationIdFilter = null;

                    if (wsIdFilterSource > 0)
                        workstationIdFilter = this.workstationViewTable.WsTable.GetWorkstationFilter(wsIdFilterSource).Split(',');

                    foreach (DataRow ordoRow in ordoRows)
                    {
                        ProductionInfo ordoInfo = GetInfo(pdeList, ordoRow["WS_ID"].ToInt32(-1), out infoByMachine, wsId, workstationIdFilter);
                        if (ordoInfo != null)
                        {
                            // info starts at zeros on the first result, so it stays null when
                            // every nested row returns null.
                            if (info == null)
                                info = new ProductionInfo(0, 0, 0, 0, 0);

                            if (wsIdFilterSource > 0)
                            {
                                ordoInfo.SetInfo(ordoInfo.Quantity, ordoInfo.Time, ordoInfo.Weight, ordoInfo.WorkLoad, ordoInfo.NbPartSite);
                            }

                            info.Add(ordoInfo);
                        }
                    }
                    break;
                default:
                    // Filter source and filter array are forwarded unchanged to the tooling-based
                    // sum.
                    info = GetInfoFromTooling(pdeList, wsId, out infoByMachine, wsIdFilterSource, workstationFilter);
                    break;
            }

            return info;
        }

        /// <summary>
        /// Sums the processing rows of wsId, limited to pdeList unless it is empty, and fills
        /// infoByMachine with the time per PCST_MAFST_ID key. Only rows whose time counts as
        /// absolute are used. Returns null when no row qualifies.
        /// </summary>
        private ProductionInfo GetInfoFromTooling(List<ProductionEntity> pdeList, int wsId, out Dictionary<int, ProductionInfo> infoByMachine, int wsIdFilterSource = -1, string[] workstationFilter = null)
        {
            ProductionInfo workstationInfo = null;
            bool hasError = default;
            string[] workstationIdFilter = null;

            if (wsIdFilterSource > 0)
                workstationIdFilter = this.workstationViewTable.WsTable.GetWorkstationFilter(wsIdFilterSource).Split(',');

            List<Processing_Row> processingList = new List<Processing_Row>();
            DataRow[] processingRows;

            if (pdeList.Count == 0)
            {
                //On ne peut pas passer par parent-child car le lien existe que si la PDE existe, or elle peut ne pas exister pour wDisplayWorkshop
                processingRows = this.workstationViewTable.ProcessProductionData.ProcessingTable.SelectDataRows("PCS_WS_ID=" + wsId.ToString());
                for (int j = 0; j < processingRows.Length; j++)
                {
                    Processing_Row processingRow = ((DataRow)processingRows[j]).ToSpRow<Processing_Row>();
                    if (processingRow != null)
                        processingList.Add(processingRow);
                }
            }
            else
            {
                // One query per production entity, so each PDE_ID's processing rows are appended
                // in pdeList order.
                foreach (ProductionEntity pdeEntity in pdeList)
                {
                    processingRows = this.workstationViewTable.ProcessProductionData.ProcessingTable.SelectDataRows("PCS_WS_ID=" + wsId.ToString() + " AND PDE_ID=" + pdeEntity.PDE_ID);
                    for (int j = 0; j < processingRows.Length; j++)
                    {
                        Processing_Row processingRow = ((DataRow)processingRows[j]).ToSpRow<Processing_Row>();
                        if (processingRow != null)
                            processingList.Add(processingRow);
                    }
                }
            }

            infoByMachine = new Dictionary<int, ProductionInfo>();

            foreach (Processing_Row processingRow in processingList)
            {
                int qte = 0;
                double weight = 0;
                double nbPart = 0;
                double nbPartSite = 0;

                // Once any row has PCS_KO above 0 the flag stays true for the rest of the loop.
                if (!hasError)
                    hasError = processingRow.PCS_KO.ToInt32(0) > 0;

                DataRow[] childRows = processingRow.DataRow.GetChildRows("PRODUCTION_TIME");

                //S'il n'y a pas de ligne dans la table des temps en tache ou qu'un des temps est défini à l'origine
                bool processingTimeIsAbsolute = childRows.Length == 0 || processingRow.PCS_OBL.ToInt32(0) == 1;

                //S'il reste des temps relatif on restera sur une calcul de temps relatif
                if (!processingTimeIsAbsolute)
                    for (int i = 0; i < childRows.Length; i++)
                        if (childRows[i]["PCST_ABS"].ToInt32(0) == 1)
                        {
                            processingTimeIsAbsolute = true;
                            break;
                        }

                // Rows whose times are all relative are skipped entirely: they add neither
                // quantity nor time nor load.
                if (!processingTimeIsAbsolute)
                    continue;

                int wsIdFilter = -1;
                Processing_Row processingRowToFilter = null;

                // Starting from this processing row, follows the first ProcessingSrcTable link per
                // step until a row with PCS_WS_TYP 0 is found. Its WS_ID's position in the filter
                // list becomes wsIdFilter. The walk stops with -1 when the chain ends or a
                // PCS_PCS_ID has no processing row.
                if (workstationIdFilter != null)
                {
                    //On recherche su ce poste existe une tâche parente sur un autre poste fils de un des poste de workstationIdFilter
                    DataRow[] childWsFilterSourceRows = this.workstationViewTable.ProcessProductionData.ProcessingSrcTable.SelectDataRows("PCS_SRC_PCS_ID" + "=" + processingRow.PCS_ID);
                    while (childWsFilterSourceRows.Length > 0)
                    {
                        processingRowToFilter = this.workstationViewTable.ProcessProductionData.ProcessingTable.FindPrimaryKey(childWsFilterSourceRows[0]["PCS_PCS_ID"]);
                        if (processingRowToFilter == null)
                            break;
                        else if (processingRowToFilter.PCS_WS_TYP.ToInt32(0) == 0)
                        {
                            wsIdFilter = Array.IndexOf(workstationIdFilter, processingRowToFilter.WS_ID.ToInt32(0).ToString());
                            break;
                        }
                        childWsFilterSourceRows = this.workstationViewTable.ProcessProductionData.ProcessingSrcTable.SelectDataRows("PCS_SRC_PCS_ID" + "=" + processingRowToFilter.PCS_ID);
                    }
                }

                // Quantity and part count are added only when the walk found no matching ancestor,
                // and only for rows whose production entity exists and is in pdeList, any entity
                // when pdeList is empty.
                if (wsIdFilter == -1)
                {
                    Production_Entity_Row pdeRow = this.workstationViewTable.ProcessProductionData.ProductionEntityTable.FindPrimaryKey(processingRow.PDE_ID);
                    if (pdeRow != null)
                    {
                        if (pdeList.Count == 0 || pdeList.Contains(pdeRow.ProductionEntity))
                        {
                            qte += processingRow.PCS_QTY.ToInt32(0);
                            nbPart += processingRow.NB_PART.ToDouble(0);
                            // Reset so the second lookup below, against workstationFilter, starts
                            // clean.
                            wsIdFilter = -1;

                            if (workstationFilter != null)
                            {
                                if (processingRowToFilter != null)
                                    wsIdFilter = Array.IndexOf(workstationFilter, processingRowToFilter.WS_ID.ToInt32(0).ToString());
                                // Parts count towards NbPartSite only when a workstationFilter was
                                // passed and the ancestor found above is not in it, or no ancestor
                                // was found.
                                if (wsIdFilter == -1)
                                    nbPartSite += processingRow.NB_PART.ToDouble(0);
                            }
                        }
                    }
                }

                // Time uses the row's own PCS_QTY even when quantity was not counted above.
                // Example: PCS_TIM 2.5 and PCS_QTY 4 give 10.
                double time = processingRow.PCS_TIM.ToDouble(0) * processingRow.PCS_QTY.ToInt32(0);
                // FWS_LOAD_TIM of the row is read only while workstationInfo is still null, so it
                // is added once per call, with the first qualifying row.
                int workLoad = workstationInfo == null ? this.workstationViewTable.WsTable.FindPrimaryKey(wsId).FWS_LOAD_TIM.ToInt32(0) : 0;

                if (workstationInfo == null)
                    workstationInfo = new ProductionInfo(0, 0, 0, 0, 0);

                // Error mirrors the sticky flag, true if any row so far had PCS_KO set.
                workstationInfo.Error = hasError;
                workstationInfo.SetInfo(workstationInfo.Quantity + qte, workstationInfo.Time + time, workstationInfo.Weight + weight, workstationInfo.WorkLoad + workLoad, workstationInfo.NbPart + nbPart);
                if (nbPartSite > 0)
                    workstationInfo.NbPartSite = workstationInfo.NbPartSite + nbPartSite;

                // Machine times are multiplied by qte, the quantity counted above, so rows
                // filtered out add 0. Example: PCST_TIM 3 with qte 4 adds 12 to that PCST_MAFST_ID
                // entry; -1 fills the fields this dictionary does not track.
                for (int i = 0; i < childRows.Length; i++)
                {
                    if (childRows[i]["PCST_ABS"].ToInt32(0) == 1)
                    {
                        int id = childRows[i]["PCST_MAFST_ID"].ToInt32(-1);
                        double machineTime = childRows[i]["PCST_TIM"].ToDouble(0) * qte;
                        if (infoByMachine.ContainsKey(id))
                        {
                            ProductionInfo info = infoByMachine[id];
                            info.SetInfo(-1, info.Time + machineTime, -1, -1, 1);
                        }
                        else
                            infoByMachine.Add(id, new ProductionInfo(-1, machineTime, -1, -1, -1));
                    }
                }
            }
            return workstationInfo;
        }

        /// <summary>
        /// Builds the progress bars from the FWS_QTY_TOTAL and FWS_LOAD_TIM_TOTAL columns. For
        /// WS_TYP_DOUBLE and WS_TYP_UNITE rows those totals are first recomputed over all
        /// production entities; other types use whatever totals the row already holds.
        /// </summary>
        private ProgressMonitorData GetProgressData()
        {
            WsType wsType = (WsType)this.wsRow.WS_TYP.ToInt32(0);
            ProductionInfo info = null;
            Dictionary<int, ProductionInfo> infoByMachine = null;
            switch (wsType)
            {
                case WsType.WS_TYP_DOUBLE:
                case WsType.WS_TYP_UNITE:
                    info = GetInfo(new List<ProductionEntity>(), WS_ID.ToInt32(0), out infoByMachine);

                    // List change events are turned off while the four total columns are written
                    // and turned back on afterwards, so the writes do not each raise a WsTable
                    // notification.
                    this.workstationViewTable.WsTable.RaiseListChangedEvents = false;
                    if (info != null)
                    {
                        wsRow["FWS_QTY_TOTAL"] = info.NbPart;
                        wsRow["FWS_LOAD_PDS_TOTAL"] = info.Weight;
                        wsRow["FWS_LOAD_TIM_TOTAL"] = info.Time;
                        wsRow["FWS_OBJ_TIM_TOTAL"] = info.WorkLoad;
                    }
                    else
                    {
                        // No nested row contributed, so the totals are zeroed rather than left at
                        // old values.
                        wsRow["FWS_QTY_TOTAL"] = 0;
                        wsRow["FWS_LOAD_PDS_TOTAL"] = 0;
                        wsRow["FWS_LOAD_TIM_TOTAL"] = 0;
                        wsRow["FWS_OBJ_TIM_TOTAL"] = 0;
                    }

                    this.workstationViewTable.WsTable.RaiseListChangedEvents = true;
                    break;
            }

            ProgressMonitorData progressData = new ProgressMonitorData(this.WS_NAM.ToString().Trim());
            // A bar is added only for a total that is neither null nor DBNull; the value is
            // converted to float with -1 as the fallback.
            if (!CompareFunctions.NullOrDbNull(FWS_QTY_TOTAL))
                progressData.AddValues(new ProgressMonitorValues(Traduction.TradWord("Quantité"), (ProgressMonitorPercentValue)(float)FWS_QTY_TOTAL.ToDouble(-1), Color.Green.ToArgb(), Traduction.TradWord("Progression")));

            if (!CompareFunctions.NullOrDbNull(wsRow["FWS_LOAD_TIM_TOTAL"]))
            {
                progressData.AddValues(new ProgressMonitorValues(Traduction.TradWord("Temps"), (ProgressMonitorPercentValue)(float)FWS_LOAD_TIM_TOTAL.ToDouble(-1), Color.Green.ToArgb(), Traduction.TradWord("Progression")));
                // Console trace of the load time per row; it does not change the returned data.
                Console.WriteLine(String.Format("{0} - Tps Charge(s)  = {1}", WS_NAM.ToStringValue(), (float)FWS_LOAD_TIM_TOTAL.ToDouble(-1)));
            }
            else
            {
                Console.WriteLine(String.Format("{0} - Charge Tps(s)  = INDEFINI", WS_NAM.ToStringValue(), (float)FWS_LOAD_TIM_TOTAL.ToDouble(-1)));
            }

            return progressData;
        }

        /// <summary>
        /// Met a jour la machine principal liée a ce poste de travail
        /// </summary>
        public void UpdateWsTyp()
        {
            // Rebuilds this row's tooling links. It gathers the tooling rows linked to WS_ID
            // across the whole WsToolTable, removes every link, then adds each tooling again
            // through AddTooling.
            Tooling_Row toolLigne = default;
            List<Tooling_Row> toolingRows = new List<Tooling_Row>();

            // The list is gathered before RemoveAllTooling because that call deletes the WsTool
            // rows being read here.
            foreach (WsTool_Row wsToolRow in this.workstationViewTable.WsToolTable)
            {
                toolLigne = this.workstationViewTable.ToolingTable.FindPrimaryKey(wsToolRow.TOL_ID);
                if (toolLigne != null && wsToolRow.WS_ID.ToInt32(0) == WS_ID.ToInt32(0))
                    toolingRows.Add(toolLigne);
            }

            // AddTooling's return value is ignored, so a tooling it refuses under its ZFREE rules
            // is not linked again.
            RemoveAllTooling();
            foreach (Tooling_Row toolingRow in toolingRows)
            {
                AddTooling(toolingRow);
            }
        }

        public void ResetGapStats()
        {
            // Clears WS_GAP and stamps WS_GAP_DATE with the current local time.
            if (this.wsRow != null)
            {
                this.wsRow.WS_GAP_DATE = DateTime.Now;
                this.wsRow.WS_GAP = DBNull.Value;
            }
        }

        /// <summary>
        /// Finds the entry in WorkstationTypeCollection whose Index equals WS_TYP, with -1 as the
        /// fallback. Returns null when none matches.
        /// </summary>
        public WorkstationType GetWorkstationType()
        {
            int id = default;
            foreach (WorkstationType workstationType in this.workstationViewTable.WorkstationTypeCollection)
            {
                // A deleted DataRow has no current values to read, so WS_TYP is read from its
                // Original version instead.
                if (this.wsRow.DataRow.RowState == DataRowState.Deleted)
                    id = this.wsRow.DataRow[this.wsRow.DataRow.Table.Columns["WS_TYP"], DataRowVersion.Original].ToInt32(-1);
                else
                    id = this.wsRow.WS_TYP.ToInt32(-1);

                if (workstationType.Index == id)
                    return workstationType;
            }

            return null;
        }

        /// <summary>
        /// Links a tooling by adding a new WsTool row to the shared table. The tooling must be in
        /// ToolingTable and not yet linked, otherwise an exception is thrown. Returns false when
        /// the ZFREE rules refuse it. The link itself is not created here: it appears when
        /// WsToolTable raises ItemAdded and WsToolTable_ListChanged matches the WS_ID.
        /// </summary>
        public bool AddTooling(Tooling_Row toolingRow)
        {
            if (this.WorkstationViewTable.ToolingTable.Contains(toolingRow))
            {
                if (this.ToolingLinkCollection[toolingRow] == null)
                {
                    // A tooling whose main family is ZFREE is accepted only on a row with no
                    // links. Any other tooling is refused once HaveSubAssemblyTooling reports true
                    // for the current links.
                    if (Tooling_Row.GetMainTooling(toolingRow.TOL_COR.ToInt32().ToEnumType<Usinage>()) == Usinage.ZFREE)
                    {
                        if (this.ToolingLinkCollection.Count > 0)
                            return false;
                    }
                    else if (this.ToolingLinkCollection.HaveSubAssemblyTooling())
                        return false;

                    // The new row is created against the shared table's DataTable so it has the
                    // right columns before its ids are set.
                    WsTool_Row wsToolRow = new WsTool_Row((DataTable)this.WorkstationViewTable.WsToolTable.GetTable());

                    wsToolRow.WS_ID = this.wsRow.WS_ID;
                    wsToolRow.TOL_ID = toolingRow.TOL_ID;
                    this.WorkstationViewTable.WsToolTable.NewRow(wsToolRow);

                    return true;
                }
                else
                    throw new Exception("Element already exist");
            }
            else
                throw new Exception("Element already exist in table");
        }

        /// <summary>
        /// Deletes the tooling's GrpWstoolRemoved child rows first, then the WsTool row itself; the
        /// link leaves the collection through the ItemDeleted handler. Throws when the tooling is
        /// not in ToolingTable or has no link on this row.
        /// </summary>
        public void RemoveTooling(Tooling_Row toolingRow)
        {
            if (this.WorkstationViewTable.ToolingTable.Contains(toolingRow))
            {
                ToolingLink toolingLink = this.toolingLinkCollection[toolingRow];
                if (toolingLink != null)
                {
                    DataRow[] removedRows = toolingLink.WsToolRow.DataRow.GetChildRows(this.WorkstationViewTable.FkGrpWstoolRemovedItWstool);
                    if (removedRows != null)
                    {
                        GrpWstoolRemoved_Row grpWsToolRemovedRow;
                        for (int i = 0; i < removedRows.Length; i++)
                        {
                            grpWsToolRemovedRow = (GrpWstoolRemoved_Row)removedRows[i].ToSpRow();
                            this.workstationViewTable.GrpWstoolRemovedTable.Remove(grpWsToolRemovedRow);
                        }
                    }
                    this.WorkstationViewTable.WsToolTable.Remove(toolingLink.WsToolRow);
                }
                else
                    throw new Exception("ToolingLink not found");
            }
            else
                throw new Exception("Element already exist");
        }

        public void RemoveAllTooling()
        {
            // Counting down keeps the remaining indices valid when each removal also shrinks
            // toolingLinkCollection through the ItemDeleted handler.
            for (int i = this.toolingLinkCollection.Count - 1; i >= 0; i--)
            {
                this.WorkstationViewTable.WsToolTable.Remove(this.toolingLinkCollection[i].WsToolRow);
            }
        }

        /// <summary>
        /// Undoes the constructor's subscriptions so the shared tables and the Ws_Row stop calling
        /// this object, and disposes every link before clearing the collection.
        /// </summary>
        public void Dispose()
        {
            // The collection handler is detached before Clear, so clearing raises no
            // ToolingCollectionChanged.
            this.toolingLinkCollection.ListChanged -= OnToolingLinkCollectionChanged;
            foreach (ToolingLink toolingLink in toolingLinkCollection)
                toolingLink.Dispose();
            this.toolingLinkCollection.Clear();
            this.wsRow.PropertyChanged -= WsRow_PropertyChanged;
            this.WorkstationViewTable.WsTable.OnAfterInsertRowInDatabase -= WsTable_OnAfterInsertRowInDatabase;
            if (this.WorkstationViewTable.WsToolTable != null)
                this.WorkstationViewTable.WsToolTable.ListChanged -= WsToolTable_ListChanged;
        }

        public void UpdateProgressMonitor()
        {
            // Goes through the ProgressValue setter so bound views receive a PropertyChanged for
            // the new data.
            this.ProgressValue = GetProgressData();
        }

        public void RemoveBookmark()
        {
            // Sets WS_BKMRK to DBNull; IsBookmarked reads it back through BookmarkIndex.
            this.wsRow.WS_BKMRK = DBNull.Value;
        }

        /// <summary>
        /// With production entities selected for display, recomputes DisplayedInfo for those
        /// entities only; otherwise clears every displayed value. DisplayedInfo is announced in
        /// both cases.
        /// </summary>
        internal void UpdateDisplayedWay()
        {
            if (this.workstationViewTable.BradavanProductionEntityDisplay.Count > 0)
            {
                Dictionary<int, ProductionInfo> infoByMachine = null;

                WsType wsType = GetWorkstationType().Type;
                this.displayedInfo = GetInfo(this.workstationViewTable.BradavanProductionEntityDisplay, WS_ID.ToInt32(0), wsIdFilterSource: -1, workstationFilter: null, infoByMachine: out infoByMachine);

                // Per-link values are skipped for WS_TYP_DOUBLE and WS_TYP_UNITE, whose
                // infoByMachine holds only the last nested row's values.
                switch (wsType)
                {
                    case WsType.WS_TYP_DOUBLE:
                    case WsType.WS_TYP_UNITE:
                        break;
                    default:
                        UpdateDisplayedInfo(infoByMachine);
                        break;
                }
            }
            else
                ResetDisplayedInfo();

            OnPropertyChanged("DisplayedInfo");
        }
    }
}
