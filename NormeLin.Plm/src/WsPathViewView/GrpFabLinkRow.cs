/*
 * Presents a WsPathGrp row and its parent GrpFab row as one bindable object. The constructor finds
 * the parent through the view table's DataRelation and subscribes to PropertyChanged on both rows.
 * WSG_ORD changes from the WsPathGrp row, and BLOCK and PAINT changes from the GrpFab row, are
 * raised again under the same name. GRP_ID, WSG_ORD and WSG_USI are read from the WsPathGrp row,
 * and GRP_NAM from the GrpFab row. Dispose unsubscribes and clears both references, after which
 * the getters can no longer reach either row.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace NormeLin.Plm.WsPathViewView
{
    public class GrpFabLinkRow: INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Owning view table, which supplies the relation used to find the parent GrpFab row.
        /// </summary>
        WsPathViewTable _wsPathRowViewTable;
        public WsPathViewTable WsPathRowViewTable => _wsPathRowViewTable;

        WsPathGrp.WsPathGrp_Row _wsPathGrpRow;
        public WsPathGrp.WsPathGrp_Row WsPathGrpRow => _wsPathGrpRow;


        GrpFab.GrpFab_Row _grpFabRow;
        public GrpFab.GrpFab_Row GrpFabRow => _grpFabRow;

        public object GRP_ID
        {
            // GRP_ID is read from the WsPathGrp row, not from the GrpFab row.
            get => WsPathGrpRow.GRP_ID;
        }

        public object GRP_NAM
        {
            get => GrpFabRow.GRP_NAM;
        }

        public object WSG_ORD
        {
            get => WsPathGrpRow.WSG_ORD;
            internal set
            {
                // Using != on two objects compares references, so two separately boxed 3 values
                // count as different and the assignment and event still happen.
                if (WsPathGrpRow.WSG_ORD != value)
                {
                    WsPathGrpRow.WSG_ORD = value;
                    OnPropertyChanged("WSG_ORD");
                }

            }
        }

        public object WSG_USI
        {
            get => WsPathGrpRow.WSG_USI;
            internal set
            {
                // RowProperty_Changed does not forward WSG_USI, so this setter is the place where
                // its change event is raised.
                if (WsPathGrpRow.WSG_USI != value)
                {
                    WsPathGrpRow.WSG_USI = value;
                    OnPropertyChanged("WSG_USI");
                }

            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal GrpFabLinkRow(WsPathViewTable wsPathRowViewTable, WsPathGrp.WsPathGrp_Row wsPathGrp)
        {
            _wsPathRowViewTable = wsPathRowViewTable;
            _wsPathGrpRow = wsPathGrp;
            // When the WsPathGrp row has no parent, GetParentRow returns null; the cast still
            // succeeds, but reading .Row then throws a NullReferenceException.
            _grpFabRow = (GrpFab.GrpFab_Row)((SP_DataRow)_wsPathGrpRow.DataRow.GetParentRow(_wsPathRowViewTable.DataRelationWsPathGrpGrpFabGrpId)).Row;
            _wsPathGrpRow.PropertyChanged += new PropertyChangedEventHandler(RowProperty_Changed);
            _grpFabRow.PropertyChanged += new PropertyChangedEventHandler(GrpFabRow_PropertyChanged);

        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local first means an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only BLOCK and PAINT are passed through, so changes to GRP_NAM raise nothing on this
        /// object.
        /// </summary>
        private void GrpFabRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "BLOCK":
                case "PAINT":
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
        }


        /// <summary>
        /// Only WSG_ORD is forwarded from the WsPathGrp row.
        /// </summary>
        private void RowProperty_Changed(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "WSG_ORD":
                    OnPropertyChanged(e.PropertyName);
                    break;
            }

        }

        /// <summary>
        /// The null checks mean a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_wsPathGrpRow != null)
            {
                // A new delegate with the same target and method is equal to the one added in the
                // constructor, so this removes that subscription.
                _wsPathGrpRow.PropertyChanged -= new PropertyChangedEventHandler(RowProperty_Changed);
                _wsPathGrpRow = null;
            }

            if (_grpFabRow != null)
            {
                _grpFabRow.PropertyChanged -= new PropertyChangedEventHandler(GrpFabRow_PropertyChanged);
                _grpFabRow = null;
            }
        }
    }
}
