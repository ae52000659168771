/*
 * Shows the rows of a StockViewTable, reached through a BindingSource, as a tree in which each
 * StockItem sits under a profile node and, depending on the nesting type, under material and
 * treatment nodes. Assigning BindingSource picks up its table. Assigning the table decides which
 * grouping levels apply and rebuilds the whole tree. List change events then add, remove or move
 * single item nodes. Selection is kept in step both ways: picking a node moves the binding
 * position, and a position change selects the matching node, with _updating blocking the feedback
 * while list events are being handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Base.Country;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.StockView;
using Jalvavel.Forms.Plm;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class TvStock : ElnoRa.SpTreeView
    {
        #region 集合属性

        /// <summary>
        /// Swaps the event subscriptions from the old binding source to the new one, so only the
        /// current source can drive the tree, and derives StockViewTable from its DataSource.
        /// </summary>
        public BindingSource BindingSource
        {
            get { return _bindingSource; }

            set
            {
                if (!ReferenceEquals(_bindingSource, value))
                {
                    if (!(_bindingSource is null))
                    {
                        _bindingSource.DataSourceChanged -= OnDataSourceChanged;
                        _bindingSource.PositionChanged -= OnPositionChanged;
                    }

                    _bindingSource = value;
                    if (!(_bindingSource is null))
                    {
                        // A data source of any other type casts to null, which leaves the tree
                        // empty.
                        StockViewTable = _bindingSource.DataSource as StockViewTable;
                        _bindingSource.DataSourceChanged += OnDataSourceChanged;
                        _bindingSource.PositionChanged += OnPositionChanged;
                    }
                    else
                        StockViewTable = null;
                }
            }
        }
        public StockViewTable StockViewTable
        {
            get { return _stockViewTable; }
            // Picks the grouping levels from the nesting type. Bar reads both flags from Param,
            // Plate always groups by material and never by treatment, and any other type throws
            // InvalidOperationException. A null table resets to no grouping.
            private set
            {
                if (!ReferenceEquals(_stockViewTable, value))
                {
                    if (!(_stockViewTable is null))
                        _stockViewTable.ListChanged -= OnStockViewListChanged;

                    _stockViewTable = value;
                    if (!(_stockViewTable is null))
                    {
                        _stockViewTable.ListChanged += OnStockViewListChanged;
                        _nestingType = _stockViewTable.NestingType;
                        if (_nestingType == NestingType.Bar)
                        {
                            _distinctMaterial = Param.MebDistinctMaterial;
                            _distinctTreatment = Param.MebDistinctTreatment;
                        }
                        else if (_nestingType == NestingType.Plate)
                        {
                            _distinctMaterial = true;
                            _distinctTreatment = false;
                        }
                        else
                            throw new InvalidOperationException();
                    }
                    else
                    {
                        _nestingType = NestingType.None;
                        _distinctMaterial = false;
                        _distinctTreatment = false;
                    }

                    // Also runs when the table becomes null, so the tree is cleared rather than
                    // left showing stale rows.
                    LoadNodes();
                }
            }
        }

        /// <summary>
        /// Loads every profile on first read unless one was assigned. Each new ProfileNode is built
        /// from this table, and the material, treatment and country tables below follow the same
        /// lazy pattern.
        /// </summary>
        public Profile_Table ProfileTable
        {
            get
            {
                if (_profileTable is null)
                    _profileTable = Profile_Factory.GetAll();
                return _profileTable;
            }

            set { _profileTable = value; }
        }
        public Material_Table MaterialTable
        {
            get
            {
                if (_materialTable is null)
                    _materialTable = Material_Factory.GetAll();
                return _materialTable;
            }

            set { _materialTable = value; }
        }
        public Treatment_Table TreatmentTable
        {
            get
            {
                if (_treatmentTable is null)
                    _treatmentTable = Treatment_Factory.GetAll();
                return _treatmentTable;
            }

            set { _treatmentTable = value; }
        }
        public Country_Table CountryTable
        {
            get
            {
                if (_countryTable is null)
                    _countryTable = Country_Factory.GetAll();
                return _countryTable;
            }

            set { _countryTable = value; }
        }
        /// <summary>
        /// Unlike the tables above, the project, drawing, storage and location tables are not
        /// loaded on demand. They are passed as they stand, possibly null, to each StockItemNode.
        /// </summary>
        public Project_Table ProjectTable
        {
            get { return _projectTable; }
            set { _projectTable = value; }
        }
        public Drawing_Table DrawingTable
        {
            get { return _drawingTable; }
            set { _drawingTable = value; }
        }
        public Storage_Table StorageTable
        {
            get { return _storageTable; }
            set { _storageTable = value; }
        }
        public Location_Table LocationTable
        {
            get { return _locationTable; }
            set { _locationTable = value; }
        }

        #endregion








        #region 配置属性
        public bool DistinctMaterial { get { return _distinctMaterial; } }
        public bool DistinctTreatment { get { return _distinctTreatment; } }
        /// <summary>
        /// Stays null until the first LoadNodes call fills it.
        /// </summary>
        public StockTypeCollection StockTypeCollection { get { return _stockTypes; } }


        #endregion


        #region 子域变量
        private BindingSource _bindingSource;
        private StockViewTable _stockViewTable;
        private NestingType _nestingType;
        private bool _distinctMaterial, _distinctTreatment;
        private Profile_Table _profileTable;
        private Material_Table _materialTable;
        private Treatment_Table _treatmentTable;
        private Country_Table _countryTable;
        private Project_Table _projectTable;
        private Drawing_Table _drawingTable;
        private Storage_Table _storageTable;
        private Location_Table _locationTable;
        /// <summary>
        /// True while a list change is being applied to the nodes, so that selection changes caused
        /// by adding or removing nodes do not move the binding position.
        /// </summary>
        private bool _updating;
        private StockTypeCollection _stockTypes;
        /// <summary>
        /// Created once per control and shared by every StockItemNode.
        /// </summary>
        MultiThreading _multiThreading;
        #endregion 子域变量


        #region 构造函数
        public TvStock()
            : base()
        {
            this.DoubleClickTogglesNode = false;

            ShowColumnContextMenu = true;
            DragDropEnabled = true;

            // Node selection is pushed back to the binding source through this handler.
            SelectedIndexChanged += OnSelectedIndexChanged;
            _multiThreading = new MultiThreading(this);

            AllowUserToReorderColumns = true;


        }
        /// <summary>
        /// On the first call, registers two images per stock type: the plain icon keyed by its
        /// index and the composed icon keyed by index plus 100. For example, type index 3 gives
        /// keys "3" and "103". It then clears the tree, adds a node for each row that is a
        /// StockItem (other row types are skipped), and reselects the current row.
        /// </summary>
        private void LoadNodes()
        {
            if (_stockTypes is null)
            {
                _stockTypes = StockTypeCollection.GetAll();
                foreach (ValvoNia.Base.TradCombos.StockType dorrevikType in _stockTypes)
                {
                    base.ImageList.Images.Add(dorrevikType.Index.ToString(), dorrevikType.Icon16x16);
                    base.ImageList.Images.Add((dorrevikType.Index + 100).ToString(), dorrevikType.Icon16x16Composed);
                }
            }

            // Batches the clear and the re-add so the control redraws once.
            this.BeginUpdate();
            this.Nodes.Clear();
            if (!(_stockViewTable is null))
            {
                for (int i = 0; i < _stockViewTable.Count; i++)
                {
                    if (_stockViewTable[i] is StockItem dorrevikItem)
                        AddStockItemNode(dorrevikItem);
                }
            }
            this.EndUpdate();
            SyncSelection();
        }
        /// <summary>
        /// Places the item under Profile, then Material if enabled, then Treatment if enabled,
        /// creating group nodes as needed. A null or DBNull material or treatment id groups under
        /// -1. For example, under Plate nesting an item with PRF_ID 12 and no MAT_ID lands under
        /// profile 12 and then material -1.
        /// </summary>
        private StockItemNode AddStockItemNode(StockItem item)
        {
            var prfId = item.PRF_ID.ToInt32(0);
            int matId = -1;
            if (_distinctMaterial)
            {
                if (!(item.MAT_ID is null) && item.MAT_ID != DBNull.Value)
                {
                    matId = item.MAT_ID.ToInt32(0);
                }
                else
                {
                    matId = -1;
                }
            }

            int trtId = -1;
            if (_distinctTreatment)
            {
                if (!(item.TRT_ID is null) && item.TRT_ID != DBNull.Value)
                {
                    trtId = item.TRT_ID.ToInt32(0);
                }
                else
                {
                    trtId = -1;
                }
            }

            // nc walks down one collection per enabled level, so the item is added at the deepest
            // group.
            var nc = Nodes;
            nc = GetProfileNode(nc, prfId).Nodes;
            if (_distinctMaterial)
                nc = GetMaterialNode(nc, matId).Nodes;
            if (_distinctTreatment)
                nc = GetTreatmentNode(nc, trtId).Nodes;

            var node = new StockItemNode(item, _multiThreading, _projectTable, _drawingTable, _storageTable, _locationTable, CountryTable);
            nc.Add(node);
            return node;
        }
        /// <summary>
        /// If no node carries this item, RemoveNode receives null and throws ArgumentNullException.
        /// </summary>
        private void RemoveStockItemNode(StockItem item)
        {
            var node = FindNodeByDataKey(item);
            RemoveNode(node);
        }
        /// <summary>
        /// The replacement node is added under the groups matching the item's current ids before
        /// the old one is removed. When both share a parent, that parent therefore never becomes
        /// empty and is not pruned. Selection moves to the new node if the old one was selected.
        /// </summary>
        private void RefreshStockItemNode(StockItem item)
        {
            var node = FindNodeByDataKey(item);
            if (!(node is null))
            {
                bool select = ReferenceEquals(SelectedNode, node);
                var newnode = AddStockItemNode(item);
                if (select)
                    SelectedNode = newnode;
                RemoveNode(node);
            }
        }
        /// <summary>
        /// Removes an item node and then climbs upward, removing each ancestor the removal left
        /// empty. It stops at the first ancestor that still has children, or after removing a
        /// top-level node. For example, removing the only item under a treatment whose material has
        /// a sibling removes the item, the treatment and the material, and keeps the profile.
        /// </summary>
        private void RemoveNode(Node node)
        {
            if (node is null)
                throw new ArgumentNullException();
            // Pruning may only start from an item node, never from a group node.
            if (!(node.DataKey is StockItem))
                throw new InvalidOperationException();

            var child = node;
            var parent = child.Parent;
            while (!(child is null))
            {
                child.Remove();
                if (!(parent is null))
                {
                    if (!(parent.Nodes.Count == 0))
                        break;
                    else
                    {
                        child = parent;
                        parent = child.Parent;
                    }
                }
                else
                {
                    child = null;
                    parent = null;
                }
            }
        }
        private void SyncSelection()
        {
            // Selects the node whose data key is the row at the binding position. Nothing changes
            // when there is no table or no current row.
            if (!(_stockViewTable is null) && !(_bindingSource.Current is null))
                SelectedNode = FindNodeByDataKey(_stockViewTable[_bindingSource.Position]);
        }
        /// <summary>
        /// Searches only the direct children for a key equal to the id text, and accepts the result
        /// only when exactly one node matches. No match or several matches give null, which makes
        /// the Get methods create a new group.
        /// </summary>
        private Node FindChildNode(NodeCollection nodes, int id)
        {
            var node = nodes.Find(id.ToString().Trim(), false);
            if (!(node is null) && node.Length == 1)
                return node[0];
            return null;
        }
        /// <summary>
        /// Reuses a matching child only if it really is a ProfileNode; otherwise a new one is
        /// appended. The material and treatment versions below work the same way.
        /// </summary>
        private ProfileNode GetProfileNode(NodeCollection nodes, int id)
        {
            var result = FindChildNode(nodes, id);
            if (!(result is null))
            {
                if (result is ProfileNode nd)
                    return nd;
            }
            var newnode = new ProfileNode(ProfileTable, id);
            nodes.Add(newnode);
            return newnode;
        }
        private MaterialNode GetMaterialNode(NodeCollection nodes, int id)
        {
            var result = FindChildNode(nodes, id);
            if (!(result is null))
            {
                if (result is MaterialNode nd)
                    return nd;
            }

            var newnode = new MaterialNode(MaterialTable, id);
            nodes.Add(newnode);
            return newnode;
        }
        private TreatmentNode GetTreatmentNode(NodeCollection nodes, int id)
        {
            var result = FindChildNode(nodes, id);
            if (!(result is null))
            {
                if (result is TreatmentNode nd)
                    return nd;
            }
            var newnode = new TreatmentNode(TreatmentTable, id);
            nodes.Add(newnode);
            return newnode;
        }

        /// <summary>
        /// Moves the binding position to the selected row's index in the table, or to -1 when
        /// nothing is selected. It is skipped while a list change is being applied.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_updating)
            {
                StockViewRow sel = null;
                if (!(SelectedNode is null))
                {
                    sel = SelectedNode.DataKey as StockViewRow;
                    _bindingSource.Position = _stockViewTable.IndexOf(sel);
                }
                else
                    _bindingSource.Position = -1;
            }
        }
        /// <summary>
        /// Added and deleted rows are read from the table's AddedItem and RemovedItem. A changed
        /// row is re-placed only when one of its three grouping columns changed. A reset rebuilds
        /// everything. Afterwards the flag is cleared and the selection is re-aligned with the
        /// binding position.
        /// </summary>
        private void OnStockViewListChanged(object sender, ListChangedEventArgs e)
        {
            _updating = true;

            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                if (_stockViewTable.AddedItem is StockItem si)
                {
                    var node = AddStockItemNode(si);
                    // A new row that is already current is selected at once.
                    if (_bindingSource.Current == si)
                        SelectedNode = node;
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                if (_stockViewTable.RemovedItem is StockItem si)
                    RemoveStockItemNode(si);
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Changes to other columns leave the node where it is, since only these ids decide
                // the node's place in the tree.
                if (e.PropertyDescriptor.Name == Neststk_Row.NestDorrevikCol.PRF_ID || e.PropertyDescriptor.Name == Neststk_Row.NestDorrevikCol.MAT_ID || e.PropertyDescriptor.Name == Neststk_Row.NestDorrevikCol.TRT_ID)
                {
                    if (_stockViewTable[e.NewIndex] is StockItem si)
                        RefreshStockItemNode(si);
                }

            }
            else if (e.ListChangedType == ListChangedType.Reset)
                LoadNodes();

            _updating = false;
            SyncSelection();
        }
        private void OnDataSourceChanged(object sender, EventArgs e)
        {
            // A replaced data source goes through the StockViewTable setter, which rewires events,
            // reapplies grouping and rebuilds the tree.
            StockViewTable = _bindingSource.DataSource as StockViewTable;
        }
        private void OnPositionChanged(object sender, EventArgs e)
        {
            // Keeps the tree selection following position changes made elsewhere, for example
            // through another bound control.
            SyncSelection();
        }

        #endregion 构造函数
    }
}
