/*
 * Wraps one workstation-path data row as a bindable view row: getters read through to the
 * WsPath_Row, or to the link row for the current GrpFab filter, and setters write back, raising
 * PropertyChanged only when the text form of the value changes. Changes raised by the underlying
 * row and by the current link row are forwarded as notifications for a fixed set of property
 * names. Setting GrpFabFilter picks the matching link row from this row's own GrpFabLinkTable.
 * AddAsGrpFabPath and RemoveGrpFabPath create or drop that link and renumber WSG_ORD on related
 * WsPathGrp rows. Dispose detaches from the underlying row and empties the link table.
 */
namespace NormeLin.Plm.WsPathViewView
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Threading;

    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.GrpFab;
    using NormeLin.Plm.WsPath;
    using NormeLin.Plm.WsPathGrp;

    public class WsPathViewRow : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Underlying data row; set in the constructor and nulled by Dispose, after which the
        /// null-checking getters return DBNull.Value.
        /// </summary>
        private WsPath_Row _wsPathRow;

        /// <summary>
        /// Owning table; supplies ConnectionTypeCollection, CanSetWspObl, WsPathGrpTable and the
        /// relation used in the WSG_ORD filters.
        /// </summary>
        private WsPathViewTable _workstationViewTable;

        /// <summary>
        /// Link table built for this path row in the constructor; GrpFabFilter looks up the current
        /// link in it.
        /// </summary>
        private GrpFabLinkTable _grpFabLinkCollection;

        private GrpFab_Row _grpFabFilter;

        /// <summary>
        /// Link row matching _grpFabFilter, or null when that filter has no link yet; while
        /// non-null, GrpFabLinkRowChanged is subscribed to it.
        /// </summary>
        private GrpFabLinkRow _currGrpFabLinkRow;

        private PropertyChangedEventHandler PropertyChangedHandler;

        public GrpFabLinkRow CurrentGrpFabLinkRow { get { return _currGrpFabLinkRow; } }

        /// <summary>
        /// WSP_TYP is converted to an int and used as the index into the owning table's connection
        /// type collection.
        /// </summary>
        public ValvoNia.Base.TradCombos.ConnectionType ConnectionType { get { return this._workstationViewTable.ConnectionTypeCollection[Convert.ToInt32(this.WSP_TYP)]; } }

        public WsPath_Row WsPathRow { get { return _wsPathRow; } }

        public GrpFabLinkTable GrpFabLinkCollection { get { return this._grpFabLinkCollection; } }

        public GrpFab_Row GrpFabFilter
        {
            get
            {
                return _grpFabFilter;
            }

            internal set
            {
                // Only a differing filter does anything: the old link is unsubscribed first so it
                // stops forwarding WSG_USI changes, then the link for the new filter (if any) is
                // looked up and subscribed.
                if (this._grpFabFilter != value)
                {
                    if (_currGrpFabLinkRow != null)
                    {
                        _currGrpFabLinkRow.PropertyChanged -= GrpFabLinkRowChanged;
                        _currGrpFabLinkRow = null;
                    }

                    _grpFabFilter = value;

                    if (_grpFabFilter != null)
                    {
                        this._currGrpFabLinkRow = _grpFabLinkCollection[_grpFabFilter];
                        if (_currGrpFabLinkRow != null)
                        {
                            _currGrpFabLinkRow.PropertyChanged += GrpFabLinkRowChanged;
                        }
                    }
                    // Only CurrentGrpFabLinkRow is announced; bindings to WSG_ORD and WSG_USI are
                    // not notified by a filter change.
                    this.OnPropertyChanged("CurrentGrpFabLinkRow");
                }
            }
        }

        public object CanSetAsObl
        {
            get
            {
                // Yields a fixed non-zero string literal when the owning table allows this row to
                // be set as WSP_OBL, otherwise "0"; RowChanged re-announces it whenever WSP_OBL
                // changes.
                return this._workstationViewTable.CanSetWspObl(this) ? (object)"شابلقم" : "0";
            }
        }


        public object WSP_ID
        {
             get { return WsPathRow.WSP_ID; }
        }

        public object WSP_NAM
        {
            get { return this._wsPathRow != null ? WsPathRow.WSP_NAM : DBNull.Value; }
            set
            {
                // Values are compared by their ToString form, so writing 5 over a stored "5"
                // neither updates the row nor raises an event.
                if (WsPathRow.WSP_NAM.ToString() != value.ToString())
                {
                    this.WsPathRow.WSP_NAM = value;
                    this.OnPropertyChanged("WSP_NAM");
                }
            }
        }

        public object WSP_DES
        {
            get { return this._wsPathRow != null ? WsPathRow.WSP_DES : DBNull.Value; }
            set
            {
                if (this.WsPathRow.WSP_DES.ToString() != value.ToString())
                {
                    this.WsPathRow.WSP_DES = value;
                    this.OnPropertyChanged("WSP_DES");
                }
            }
        }

        public object WS1_ID { 
            get { return WsPathRow.WS1_ID; } }
        
        public object WS2_ID { 
            get { return WsPathRow.WS2_ID; } }

        public object WSP_OBL
        {
            get { return this._wsPathRow != null ? WsPathRow.WSP_OBL : DBNull.Value; }
            set
            {
                if (this.WsPathRow.WSP_OBL.ToString() != value.ToString())
                {
                    this.WsPathRow.WSP_OBL = value;
                    this.OnPropertyChanged("WSP_OBL");
                }
            }
        }

        public object WSP_LOO
        {
            get { return this.WsPathRow.WSP_LOO; }
            set
            {
                if (this.WsPathRow.WSP_LOO.ToString() != value.ToString())
                {
                    this.WsPathRow.WSP_LOO = value;
                    this.OnPropertyChanged("WSP_LOO");
                }
            }
        }
        public object WSG_ORD
        {
            get { return _currGrpFabLinkRow != null ? _currGrpFabLinkRow.WSG_ORD : DBNull.Value; }
            set
            {
                // Without a current link row, assignments to WSG_ORD are silently ignored.
                if (_currGrpFabLinkRow != null)
                {
                    if (this._currGrpFabLinkRow.WSG_ORD.ToString() != value.ToString())
                    {
                        this._currGrpFabLinkRow.WSG_ORD = value;
                        this.OnPropertyChanged("WSG_ORD");
                    }
                }
            }
        }

        public object WSG_USI
        {
            get { return _currGrpFabLinkRow != null ? _currGrpFabLinkRow.WSG_USI : DBNull.Value; }
            set
            {
                if (_currGrpFabLinkRow != null)
                {
                    if (this._currGrpFabLinkRow.WSG_USI.ToString() != value.ToString())
                    {
                        this._currGrpFabLinkRow.WSG_USI = value;
                        this.OnPropertyChanged("WSG_USI");
                    }
                }
            }
        }

        public object WSP_PRM
        {
            get { return this.WsPathRow.WSP_PRM; }
            // Unlike the other setters this always writes and notifies, and it also announces
            // BOO_PRM because that value is derived from WSP_PRM.
            set { 
                this.WsPathRow.WSP_PRM = value;
                this.OnPropertyChanged("BOO_PRM");
                this.OnPropertyChanged("WSP_PRM");
            }
        }

        public object BOO_PRM
        {
            // DBNull.Value after Dispose; "0" when WSP_PRM is null or DBNull.Value; otherwise the
            // same fixed string literal used by CanSetAsObl.
            get { return this._wsPathRow != null ? (this.WsPathRow.WSP_PRM != DBNull.Value && this.WsPathRow.WSP_PRM != null ? "شابلقم" : "0") : DBNull.Value; }
            
        }

        public object WSP_TYP
        {
            get { return this._wsPathRow != null ? this.WsPathRow.WSP_TYP : DBNull.Value; }
            set
            {
                // A null assignment is ignored here rather than written to the row.
                if (value != null)
                {
                    if (this.WsPathRow.WSP_TYP.ToString() != value.ToString())
                    {
                        this.WsPathRow.WSP_TYP = value;
                        this.OnPropertyChanged("WSP_TYP");
                    }
                }
            }
        }

        public object WSP_LEN
        {
            get { return this._wsPathRow != null ? this.WsPathRow.WSP_LEN : DBNull.Value; }
            set
            {
                if (value != null)
                {
                    if (this.WsPathRow.WSP_LEN.ToString() != value.ToString())
                    {
                        this.WsPathRow.WSP_LEN = value;
                        this.OnPropertyChanged("WSP_LEN");
                    }
                }
            }
        }

        public object WSP_VIT
        {
            get { return this._wsPathRow != null ? this.WsPathRow.WSP_VIT : DBNull.Value; }
            set
            {
                if (value != null)
                {
                    if (this.WsPathRow.WSP_VIT.ToString() != value.ToString())
                    {
                        this.WsPathRow.WSP_VIT = value;
                        this.OnPropertyChanged("WSP_VIT");
                    }
                }
            }
        }

         public object WSP_LAT
        {
            get { return this._wsPathRow != null ? this.WsPathRow.WSP_LAT : DBNull.Value; }
            set
            {
                if (value != null)
                {
                    if (this.WsPathRow.WSP_LAT.ToString() != value.ToString())
                    {
                        this.WsPathRow.WSP_LAT = value;
                        this.OnPropertyChanged("WSP_LAT");
                    }
                }
            }
        }

         public object WSP_LEN_MIN
         {
             get { return this._wsPathRow != null ? this.WsPathRow.WSP_LEN_MIN : DBNull.Value; }
             set
             {
                 if (value != null)
                 {
                     if (this.WsPathRow.WSP_LEN_MIN.ToString() != value.ToString())
                     {
                         this.WsPathRow.WSP_LEN_MIN = value;
                         this.OnPropertyChanged("WSP_LEN_MIN");
                     }
                 }
             }
         }
        
        /// <summary>
        /// Handlers are combined into the delegate field with a compare-and-swap loop instead of a
        /// lock: if another thread replaced the field between the read and the swap,
        /// CompareExchange returns that newer value and the combine is retried on it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChangedHandler;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = propertyChangedEventHandler;
                    propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedHandler, (PropertyChangedEventHandler)Delegate.Combine(comparand, value), comparand);
                }
                while (propertyChangedEventHandler != comparand);
            }

            // Same retry loop as add, removing the handler from whichever delegate is current at
            // the moment of the swap.
            remove
            {
                var propertyChangedEventHandler = this.PropertyChangedHandler;
                PropertyChangedEventHandler comparand;

                do
                {
                    comparand = propertyChangedEventHandler;
                    var remaining = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.PropertyChangedHandler, remaining, comparand);
                }
                while (propertyChangedEventHandler != comparand);
            }
        }

        internal WsPathViewRow(WsPathViewTable workstationViewTable, WsPath_Row wsPathRow)
        {
            this._workstationViewTable = workstationViewTable;
            this._wsPathRow = wsPathRow;
            // The link table is built from both the owning table and this path row, so each view
            // row owns its own GrpFabLinkTable.
            this._grpFabLinkCollection = new GrpFabLinkTable(_workstationViewTable, _wsPathRow);
           
            // Subscription undone in Dispose; without that, the underlying row would keep this
            // view row reachable.
            this._wsPathRow.PropertyChanged += this.RowChanged;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChangedHandler != null)
            {
                this.PropertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void RowChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these names are forwarded from the underlying row; changes to other columns
            // such as WSP_NAM reach listeners only through this class's own setters.
            if (e.PropertyName == "WSH_ID" || e.PropertyName == "WS1_ID" || e.PropertyName == "WSP_TYP" || e.PropertyName == "WSP_LOO")
            {
                OnPropertyChanged(e.PropertyName);
                return;
            }

            if (e.PropertyName == "WSP_OBL")
            {
                OnPropertyChanged("WSP_OBL");
                // CanSetAsObl depends on WSP_OBL, so both are announced together.
                OnPropertyChanged("CanSetAsObl");
            }
        }

        private void GrpFabLinkRowChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only WSG_USI changes on the current link row are forwarded; WSG_ORD is announced
            // only by this class's own setter.
            if (e.PropertyName == "WSG_USI")
            {
                OnPropertyChanged(e.PropertyName);
            }
        }

        public void Dispose()
        {
            // Both blocks null their field afterwards, so a second Dispose call does nothing.
            if (this._wsPathRow != null)
            {
                this._wsPathRow.PropertyChanged -= this.RowChanged;
                this._wsPathRow = null;
            }
            if (_grpFabLinkCollection != null)
            {
                // List change events are switched off while the link table is cleared and its rows
                // disposed, so bound lists are not notified of each removal, then switched back on
                // before the table is released.
                this._grpFabLinkCollection.RaiseListChangedEvents = false;
                this._grpFabLinkCollection.Clear();
                this._grpFabLinkCollection.DisposeAllRow();
                this._grpFabLinkCollection.RaiseListChangedEvents = true;
                this._grpFabLinkCollection = null;
            }
        }
        
        public void AddAsGrpFabPath(int parentid)
        {
            // Acts only with a filter selected and no existing link for it, so calling it twice
            // adds a single link.
            if (_grpFabFilter != null)
            {
                if (this._currGrpFabLinkRow == null)
                {
                    int wsp_Typ = -1;

                    // For a WSP_TYP of 99, or a missing type that ToInt32 maps to 0, the value
                    // passed is decided here: 99 is passed straight through, otherwise the related
                    // WsPathGrp rows are renumbered and the next free position is passed.
                    if (this._wsPathRow.WSP_TYP.ToInt32(0) != 99)
                    {
                        wsp_Typ = AddWsPathGrp(parentid);
                    }
                    else
                    {
                        wsp_Typ = 99;
                    }

                    this._currGrpFabLinkRow = this._grpFabLinkCollection.AddGrpFab(this._grpFabFilter, wsp_Typ);
                    if (this._currGrpFabLinkRow != null)
                    {
                        this._currGrpFabLinkRow.PropertyChanged += GrpFabLinkRowChanged;
                    }

                    // Announced under the method's name rather than a property name; listeners
                    // must match this string.
                    OnPropertyChanged("AddAsGrpFabPath");

                }
            }
        }

        public void RemoveGrpFabPath(int parentid)
        {
            if (_grpFabFilter != null)
            {
                if (this._currGrpFabLinkRow != null)
                {
                    // Renumbering runs before the link is removed, so the removed row still takes
                    // a position in the sequence.
                    AddWsPathGrp(parentid);

                    _currGrpFabLinkRow.PropertyChanged -= GrpFabLinkRowChanged;
                    this._grpFabLinkCollection.Remove(_currGrpFabLinkRow);
                    _currGrpFabLinkRow = null;
                }
            }
        }

        /// <summary>
        /// Renumbers the selected WsPathGrp rows, in their current WSG_ORD order, to 1, 2, 3 and so
        /// on, then returns the next free position; stored orders 2, 5, 9 become 1, 2, 3 and 4 is
        /// returned, no matching rows returns 1, and no filter returns -1 without touching any row.
        /// </summary>
        private int AddWsPathGrp(int parentId)
        {
            if (_grpFabFilter != null)
            {
                int wspId = this._wsPathRow.WS1_ID.ToInt32(-1);
                string filter = string.Format("{0} = {1} AND {2} = '{3}' AND OPR_TIM_PARENT_ID = {4}",
                    _grpFabFilter.GRP_ID, _workstationViewTable.DataRelationWsPathWsPathGrpWspId.RelationName, wspId, 99, parentId);

                // The counter starts at 1 and ends one past the last row written, which is what
                // the method returns.
                int i = 1;

                DataRow[] rows1 = _workstationViewTable.WsPathGrpTable.SelectDataRows(filter, "WSG_ORD");
               
                for (int j = 0; (j < rows1.Length); j = j + 1)
                {

                    rows1[j].ToSpRow<WsPathGrp_Row>().WSG_ORD = i;
                    i++;

                }
                return i;
            }
            return -1;
        }

        public void ReorderAllPriority(int parentId)
        {
            int wspId = this._wsPathRow.WS1_ID.ToInt32(-1);
            string filter = string.Format("{0} = {1} AND {2} = '{3}' AND OPR_TIM_PARENT_ID = {4}",
                    this._workstationViewTable.DataRelationWsPathWsPathGrpWspId.RelationName, wspId, 99, parentId);

            // orderid1 holds the WSG_ORD of the previous row; -1 ensures the first row always
            // starts a new group.
            int i = 1, orderid1 = -1, orderid2 = -1;

            DataRow[] rows1 = _workstationViewTable.WsPathGrpTable.SelectDataRows(filter, "WSG_ORD");
            // The counter restarts at 1 whenever a row's stored WSG_ORD differs from the previous
            // row's, so rows that shared an order are spread out within their group: stored orders
            // 1, 1, 2 become 1, 2, 1.
            for (int j = 0; (j < rows1.Length); j = j + 1)
            {
                DataRow row = rows1[j];
                orderid2 = row["WSG_ORD"].ToInt32(0);

                if (orderid2 != orderid1)
                {
                    i = 1;
                    orderid1 = orderid2;
                }

                row.ToSpRow<WsPathGrp_Row>().WSG_ORD = i;
                i++;
            }
        }

    }



}
