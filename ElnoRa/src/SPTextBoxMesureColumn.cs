/*
 * Defines a DataGridView column whose cells are SPTextBoxMesureCell. The column stores the
 * settings they format by: decimals, unit, measurement type, empty-for-zero, unit display, bounds
 * and null support. When it is attached to a grid, it follows that grid's BindingSource through
 * DataSourceChanged. When the unit property named by DataPropertyUniteName changes in a row, it
 * asks that row's cell to refresh its unit. Through SolveVanDataGridViewDataColumn it supplies the
 * comparison filters offered for the column.
 */
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Filters.TextBoxMesure;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SPTextBoxMesureColumn : DataGridViewColumn, SolveVanDataGridViewDataColumn
    {
        /// <summary>
        /// Defaults to 2. The setter ignores any value above 10 and keeps the previous one, while
        /// negative values are stored as given.
        /// </summary>
        private int _nbDecimale = 2;
        private Unite _Unite;
        /// <summary>
        /// Holds the name of the bound property carrying a row's unit. ListChanged notifications
        /// are matched against it.
        /// </summary>
        private string _uniteName = string.Empty;

        private MeasurementType _measurementType;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        private bool _emptyOfZero = true;
        private bool _displayUnit;
        /// <summary>
        /// The grid whose DataSourceChanged event is currently handled. It is compared with
        /// DataGridView to detect a move to another grid.
        /// </summary>
        private DataGridView _datagridview;
        /// <summary>
        /// The binding source whose ListChanged event is currently handled.
        /// </summary>
        private BindingSource _bindingsource;
        /// <summary>
        /// The defaults span the whole double range, so no bound applies until one is set.
        /// </summary>
        private double _minValue = Double.MinValue;
        private double _maxValue = Double.MaxValue;

        public int NbDecimale
        {
            get { return _nbDecimale; }
            set
            {
                if (value <= 10)
                    _nbDecimale = value;
            }
        }

        public Unite Unite
        {
            get { return _Unite; }
            set { _Unite = value; }
        }

        public MeasurementType Type
        {
            get { return _measurementType; }
            set { _measurementType = value; }
        }

        public string DataPropertyUniteName
        {
            get { return _uniteName; }
            set { _uniteName = value; }
        }

        public bool VideSiZero
        {
            get { return _emptyOfZero; }
            set { _emptyOfZero = value; }
        }

        public bool AffichageUnite
        {
            get { return _displayUnit; }
            set { _displayUnit = value; }
        }

        [Browsable(true)]
        [Category("Fabrikam")]
        [Description("Valeur maximum autorisée par le contrôle.")]
        [DefaultValue(Double.MinValue)]
        public double MinimumValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        [Browsable(true)]
        [Category("Fabrikam")]
        [Description("Valeur maximum autorisée par le contrôle.")]
        [DefaultValue(Double.MaxValue)]
        public double MaximumValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public SPTextBoxMesureColumn()
        {
            var e = new SPTextBoxMesureCell();
            CellTemplate = e;
            // Automatic sorting lets a header click sort the column by its cell values.
            SortMode = DataGridViewColumnSortMode.Automatic;
        }
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template is passed through. A non-null one is accepted only when
                // SPTextBoxMesureCell is assignable to its runtime type. That holds for
                // SPTextBoxMesureCell itself or one of its base types; any other type throws.
                if (value != null)
                {
                    if (value.GetType().IsAssignableFrom(typeof(SPTextBoxMesureCell)) == false)
                    {
                        throw new System.InvalidCastException("Must be a DataGridViewTextBoxCell.");
                    }
                }
                base.CellTemplate = value;
            }
        }

        bool _supportnullvalue;

        public bool SupportNullValue
        {
            get { return this._supportnullvalue; }
            set { this._supportnullvalue = value; }
        }
        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            // Rewires only when the grid actually changed, so the same handler is never attached
            // twice.
            if (_datagridview != DataGridView)
            {
                this.SetDG1(DataGridView);
            }
        }

        private void SetDG1(System.Windows.Forms.DataGridView dataGridView)
        {
            // Detaches from the previous grid first, so its data source changes no longer reach
            // this column.
            if (this._datagridview != null)
            {
                this._datagridview.DataSourceChanged -= this.Datagridview_DataSourceChanged;
            }
            this._datagridview = dataGridView;
            if (this._datagridview != null)
            {
                this._datagridview.DataSourceChanged += Datagridview_DataSourceChanged;
                // A DataSource that is not a BindingSource becomes null, and unit changes are then
                // not tracked.
                this.SetDatasource(this._datagridview.DataSource as BindingSource);
            }
            else
            {
                this.SetDatasource(null);
            }
        }

        private void SetDatasource(BindingSource bindingSource)
        {
            // Assigning the same source again does nothing, which keeps ListChanged from being
            // subscribed twice.
            if (this._bindingsource != bindingSource)
            {
                if (this._bindingsource != null)
                {
                    this._bindingsource.ListChanged -= this._bindingsource_ListChanged;
                }
                this._bindingsource = bindingSource;
                if (_bindingsource != null)
                {
                    this._bindingsource.ListChanged += this._bindingsource_ListChanged;
                }
            }
        }

        private void _bindingsource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only an item change that names the unit property triggers a refresh. Editing the
            // unit of list item 3, for example, calls UpdateUnit(3) on row 3's cell in this
            // column. The list index is used directly as the grid row index.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (e.PropertyDescriptor != null)
                {
                    if (e.PropertyDescriptor.Name == DataPropertyUniteName)
                    {
                        if (_datagridview.Rows[e.NewIndex].Cells[this.Index] is SPTextBoxMesureCell cell)
                        {
                            cell.UpdateUnit(e.NewIndex);
                        }
                    }
                }
            }
        }

        private void Datagridview_DataSourceChanged(object sender, EventArgs e)
        {
            // Called when the grid's data source is replaced. It moves the ListChanged
            // subscription to the new BindingSource, or drops it.
            this.SetDatasource(this._datagridview.DataSource as BindingSource);
        }


        #region SolveVanDataGridViewColumn Members

        bool SolveVanDataGridViewDataColumn.CanAddFilters()
        {
            return this != null;
        }

        IFilter[] SolveVanDataGridViewDataColumn.GetFilters()
        {
            // Builds a new array on each call with six filters, each bound to this column: equal,
            // not equal, less than, less or equal, greater than, and greater or equal.
            return new System.Collections.Generic.List<IFilter>() { 
            new MesureEqualFilter(this),
            new MesureNotEqualFilter(this),
            new MesureInfFilter(this),
            new MesureInfOrEqualFilter(this),
            new MesureSupFilter(this),
            new MesureSupOrEqualFilter(this),
            }.ToArray();
        }

        #endregion
    }
}
