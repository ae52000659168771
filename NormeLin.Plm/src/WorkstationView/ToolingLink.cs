/*
 * ToolingLink wraps a workstation-tool row and its tooling row for data binding, exposing display
 * columns and relaying selected change notifications. Its GrpFabEnabled column reads and edits a
 * removal row in the workstation view's removed-tool table, keyed by the current fabrication group
 * filter, the workstation id and the tool id, so GrpFabFilter must be set before that column does
 * anything. ToolingLinkCollection is a sortable binding list that finds links by row reference and
 * tells whether any link is, or is not, sub-assembly tooling. ProductionInfo holds production
 * figures that Add sums field by field.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using System.ComponentModel;

namespace NormeLin.Plm.WorkstationView
{
    public class ToolingLink : INotifyPropertyChanged, IDisposable
    {
        private WorkstationViewTable _workstationViewTable;
        private GrpWstoolRemoved.GrpWstoolRemoved_Row _grpWstoolRemovedRow;
        private WsTool.WsTool_Row _wsToolRow;
        private Base.Tooling.Tooling_Row _toolingRow;
        private ProductionInfo _displayedInfo;
        private GrpFab.GrpFab_Row _GrpFabFilter;

        public WsTool.WsTool_Row WsToolRow { get { return _wsToolRow; } }
        public Base.Tooling.Tooling_Row ToolingRow { get { return _toolingRow; } }

        public System.Object TOL_NAM { get { return _toolingRow.TOL_NAM; } }

        public System.Object BOO_PRM
        {
            get
            {
                // Both DBNull and null count as no value, so the column shows an empty string for
                // them and "x" for anything else.
                if (WsToolRow.WS_TOL_PRM != DBNull.Value && WsToolRow.WS_TOL_PRM != null)
                    return @"x";
                return @"";
            }
        }

        public System.Object WS_TOL_PRM
        {
            get { return _wsToolRow.WS_TOL_PRM; }
            // A change notification is raised only when the assigned value differs from the stored
            // one.
            set { if (_wsToolRow.WS_TOL_PRM != value) { _wsToolRow.WS_TOL_PRM = value; OnPropertyChanged(@"WS_TOL_PRM"); } }
        }

        public System.Object GrpFabEnabled
        {
            get
            {
                // This gives three states: DBNull when no group filter is set, an empty string
                // when no removal row was found for that group, and "x" when one exists.
                if (_GrpFabFilter == null) return DBNull.Value;
                if (_grpWstoolRemovedRow == null) return @"";
                return @"x";
            }
            set
            {
                // Without a group filter, or when the value is null or DBNull, the assignment is
                // ignored and nothing is raised.
                if (_GrpFabFilter != null)
                {
                    if (!value.IsNullOrDbNull())
                    {
                        var row = _workstationViewTable.GrpWstoolRemovedTable.FindPrimaryKey(_GrpFabFilter.GRP_ID, _wsToolRow.WS_ID, _wsToolRow.TOL_ID);
                        // After trimming, only "x" keeps or creates the removal row; any other
                        // text, such as "" or "no", deletes it, while " x " counts as "x".
                        if (value.ToString().Trim() != @"x")
                        {
                            if (row != null)
                                _workstationViewTable.GrpWstoolRemovedTable.Remove(row);
                            row = null;
                        }
                        else if (row == null)
                        {
                            // The new row carries the same three keys used in the lookup above, so
                            // a later FindPrimaryKey for this group, workstation and tool returns
                            // it.
                            row = new GrpWstoolRemoved.GrpWstoolRemoved_Row(_workstationViewTable.GrpWstoolRemovedTable.GetTable());
                            row.TOL_ID = _wsToolRow.TOL_ID;
                            row.GRP_ID = _GrpFabFilter.GRP_ID;
                            row.WS_ID = _wsToolRow.WS_ID;
                            _workstationViewTable.GrpWstoolRemovedTable.NewRow(row);
                        }
                        // The cached row and the notification change only when the row reference
                        // changes, so assigning "x" twice raises GrpFabEnabled once.
                        if (_grpWstoolRemovedRow != row)
                        {
                            _grpWstoolRemovedRow = row;
                            OnPropertyChanged(@"GrpFabEnabled");
                        }
                    }
                }
            }
        }

        public ProductionInfo DisplayedInfo { get { return _displayedInfo; } internal set { _displayedInfo = value; } }

        public GrpFab.GrpFab_Row GrpFabFilter
        {
            get { return _GrpFabFilter; }
            internal set
            {
                if (_GrpFabFilter != value)
                {
                    // The cached removal row is looked up again for the new group, so
                    // GrpFabEnabled reflects that group at once.
                    if (value != null)
                        _grpWstoolRemovedRow = _workstationViewTable.GrpWstoolRemovedTable.FindPrimaryKey(value.GRP_ID, _wsToolRow.WS_ID, _wsToolRow.TOL_ID);
                    else
                        _grpWstoolRemovedRow = null;
                    _GrpFabFilter = value;
                    OnPropertyChanged(@"GrpFabFilter");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal ToolingLink(WorkstationViewTable workstationViewTable, WsTool.WsTool_Row wsToolRow, Base.Tooling.Tooling_Row toolingRow)
        {
            _workstationViewTable = workstationViewTable;
            _wsToolRow = wsToolRow;
            _toolingRow = toolingRow;
            // These subscriptions are removed in Dispose; until then the rows hold a reference to
            // this link through their events.
            _wsToolRow.PropertyChanged += _wsToolRow_PropertyChanged;
            _toolingRow.PropertyChanged += _toolingRow_PropertyChanged;
        }

        void _toolingRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only TOL_LIB changes on the tooling row are relayed, under the same property name.
            if (e.PropertyName == @"TOL_LIB")
                OnPropertyChanged(e.PropertyName);
        }

        void _wsToolRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            _workstationViewTable = null;
            if (_wsToolRow != null)
            {
                _wsToolRow.PropertyChanged -= _wsToolRow_PropertyChanged;
                _wsToolRow = null;
            }
            if (_toolingRow != null)
            {
                _toolingRow.PropertyChanged -= _toolingRow_PropertyChanged;
                _toolingRow = null;
            }
            _displayedInfo = null;
        }

        public bool IsSubassemblyTooling()
        {
            // TOL_COR is converted to an int, with 0 as the fallback, then to the Usinage enum,
            // mapped to its main tooling and compared with SubAssembly.
            return Base.Tooling.Tooling_Row.GetMainTooling(_toolingRow.TOL_COR.ToInt32(0).ToEnumType<ValvoNia.Base.Enums.Usinage>()) == ValvoNia.Base.Enums.Usinage.SubAssembly;
        }
    }

    public class ToolingLinkCollection : SortableBindingList<ToolingLink>
    {
        /// <summary>
        /// This is a linear search by reference that returns the first matching link or null.
        /// </summary>
        public ToolingLink this[WsTool.WsTool_Row wsToowRow]
        {
            get
            {
                foreach (var link in this)
                    if (link.WsToolRow == wsToowRow)
                        return link;
                return null;
            }
        }

        public ToolingLink this[Base.Tooling.Tooling_Row toolingRow]
        {
            get
            {
                foreach (var link in this)
                    if (link.ToolingRow == toolingRow)
                        return link;
                return null;
            }
        }

        internal ToolingLinkCollection()
        {
        }

        /// <summary>
        /// This returns false on an empty list.
        /// </summary>
        public bool HaveSubAssemblyTooling()
        {
            foreach (var tooling in this)
                if (tooling.IsSubassemblyTooling())
                    return true;
            return false;
        }

        /// <summary>
        /// On a mixed list both this and HaveSubAssemblyTooling return true; on an empty list both
        /// return false.
        /// </summary>
        public bool HaveNotSubAssemblyTooling()
        {
            foreach (var tooling in this)
                if (!tooling.IsSubassemblyTooling())
                    return true;
            return false;
        }
    }

    public class ProductionInfo
    {
        private int _quantity = -1;
        private double _time = -1;
        private double _weight = -1;
        private int _workLoad = -1;
        private double _nbPart = -1;
        /// <summary>
        /// The constructor, SetInfo and Add never touch this field, so it starts at 0 and keeps
        /// whatever was set through NbPartSite.
        /// </summary>
        private double _nbPartSite;
        private bool _error;

        public int Quantity { get { return _quantity; } }
        public int WorkLoad { get { return _workLoad; } }
        public double Time { get { return _time; } }
        public double Weight { get { return _weight; } }
        public double NbPart { get { return _nbPart; } }
        public double NbPartSite { get { return _nbPartSite; } set { _nbPartSite = value; } }

        public bool Error { get { return _error; } set { _error = value; } }

        /// <summary>
        /// nbPart comes in as an int here but is stored as a double.
        /// </summary>
        public ProductionInfo(int quantity, double time, double weight, int workLoad, int nbPart)
        {
            _quantity = quantity;
            _time = time;
            _weight = weight;
            _workLoad = workLoad;
            _nbPart = nbPart;
        }

        public void SetInfo(int quantity, double time, double weight, int workLoad, double nbPart)
        {
            _quantity = quantity;
            _time = time;
            _weight = weight;
            _workLoad = workLoad;
            _nbPart = nbPart;
        }

        public void Add(ProductionInfo productionInfo)
        {
            // A null argument is ignored. Otherwise each figure is summed, e.g. quantities 3 and 4
            // give 7; Error and NbPartSite are left unchanged.
            if (productionInfo != null)
                SetInfo(Quantity + productionInfo.Quantity, Time + productionInfo.Time, Weight + productionInfo.Weight, WorkLoad + productionInfo.WorkLoad, _nbPart + productionInfo.NbPart);
        }
    }
}
