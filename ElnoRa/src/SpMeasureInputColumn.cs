/*
 * Defines a DataGridView column of SpMeasureInputCell cells that stores measurement display
 * settings: unit, decimal separator, decimal digits, measurement type, a unit property name and a
 * flag for showing the unit. The column follows whichever grid holds it and subscribes to that
 * grid's DataSourceChanged event. When the grid's data source is a BindingSource, it also
 * subscribes to that source's ListChanged event. When a bound item's property named by
 * DataPropertyUniteName changes, the cell of that row in this column is told to update its unit.
 * Old subscriptions are removed before new ones are added, so moving the column or changing the
 * source leaves a single handler.
 */
namespace ElnoRa
{
    using ValvoNia.Base.Enums;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SpMeasureInputColumn : DataGridViewColumn
    {
        private Unite unit;
        private DecimalSeparator decimalSeparator;
        /// <summary>
        /// Two digits are used unless DecimalDigits is set.
        /// </summary>
        private int decimalDigits = 2;
        private MeasurementType measureType;
        private string dataPropertyUniteName = string.Empty;
        private bool displayUnit = false;
        private System.Windows.Forms.DataGridView dataGridView = null;
        private BindingSource bindingSource = null;

        public SpMeasureInputColumn()
            : base(new SpMeasureInputCell())
        {
            this.SortMode = DataGridViewColumnSortMode.Automatic;
        }

        public int DecimalDigits
        {
            get
            {
                return this.decimalDigits;
            }
            set
            {
                // A value above 10 is ignored without error and the old value is kept, so setting
                // 12 leaves 2. Negative values are accepted.
                if (value <= 10)
                {
                    this.decimalDigits = value;
                }
            }
        }

        public DecimalSeparator DecimalSeparator
        {
            get
            {
                return this.decimalSeparator;
            }
            set
            {
                this.decimalSeparator = value;
            }
        }

        public Unite Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                this.unit = value;
            }
        }

        public MeasurementType MeasureType
        {
            get
            {
                return this.measureType;
            }
            set
            {
                this.measureType = value;
            }
        }

        public string DataPropertyUniteName
        {
            get
            {
                return this.dataPropertyUniteName;
            }
            set
            {
                this.dataPropertyUniteName = value;
            }
        }

        public bool DisplayUnit
        {
            get
            {
                return this.displayUnit;
            }
            set
            {
                this.displayUnit = value;
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Lets through only SpMeasureInputCell or a cell type derived from it.
                if ((value != null) && !typeof(SpMeasureInputCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Provided cell type has to derive from SpMeasureInputCell");
                }
                base.CellTemplate = value;
            }
        }

        protected override void OnDataGridViewChanged()
        {
            // The base handler runs first so that base.DataGridView already holds the new grid.
            // The column reattaches only when that grid differs from the one it is tracking.
            base.OnDataGridViewChanged();
            DataGridView dataGridView = base.DataGridView;
            if (this.dataGridView != dataGridView)
            {
                this.AttachDataGridView(dataGridView);
            }
        }

        private void AttachDataGridView(DataGridView grid)
        {
            if (this.dataGridView != null)
            {
                // Removal works with a new delegate because delegates compare equal by target and
                // method.
                this.dataGridView.DataSourceChanged -= new EventHandler(this.DataGridView_DataSourceChanged);
            }
            this.dataGridView = grid;
            if (this.dataGridView != null)
            {
                this.dataGridView.DataSourceChanged += new EventHandler(this.DataGridView_DataSourceChanged);
                // Any data source that is not a BindingSource gives null here, so no unit updates
                // happen for it.
                this.AttachBindingSource(this.dataGridView.DataSource as BindingSource);
            }
            else
            {
                this.AttachBindingSource(null);
            }
        }

        private void AttachBindingSource(BindingSource source)
        {
            // Attaching the same source again does nothing, which avoids subscribing twice.
            if (this.bindingSource != source)
            {
                if (this.bindingSource != null)
                {
                    this.bindingSource.ListChanged -= new ListChangedEventHandler(this.BindingSource_ListChanged);
                }
                this.bindingSource = source;
                if (this.bindingSource != null)
                {
                    this.bindingSource.ListChanged += new ListChangedEventHandler(this.BindingSource_ListChanged);
                }
            }
        }

        private void DataGridView_DataSourceChanged(object sender, EventArgs e)
        {
            // The grid's data source is read again on each change, so replacing the grid's
            // BindingSource moves the ListChanged subscription to the new one.
            this.AttachBindingSource(this.dataGridView.DataSource as BindingSource);
        }

        private void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only ItemChanged events that name the unit property pass this check; added, deleted
            // and reset events are ignored.
            if (((e.ListChangedType == ListChangedType.ItemChanged) && (e.PropertyDescriptor != null)) && (e.PropertyDescriptor.Name == this.DataPropertyUniteName))
            {
                // The list index is used as the grid row index. The as cast yields null when that
                // row's cell in this column is not an SpMeasureInputCell, and such a cell is
                // skipped.
                SpMeasureInputCell cell = this.dataGridView.Rows[e.NewIndex].Cells[base.Index] as SpMeasureInputCell;
                if (cell != null)
                {
                    cell.UpdateUnit(e.NewIndex);
                }
            }
        }
    }
}
