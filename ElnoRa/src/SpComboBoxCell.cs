/*
 * Displays an item from a filterable combo-box collection as plain text in a DataGridView cell,
 * and cascades selections between columns. Each cell clones its column's collection and filters it
 * by the item selected in the same row's cell of an attached column. Painting calls
 * GetFormattedValue, which runs ProcessValue, which in turn runs Initialize, so the list and
 * attached item are set up lazily on first format. When the user picks an item in the editing
 * control, UpdateValue stores it and calls the column's UpdateAttachedColumns so that dependent
 * cells re-filter through UpdateValues.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ElnoRa
{
    public class SpComboBoxCell : DataGridViewTextBoxCell, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Non-null only during an edit session of this cell, so InitializeEditingControl wires the
        /// control once per session and DetachEditingControl clears it.
        /// </summary>
        private SpComboBoxEditingControl editingControl;
        /// <summary>
        /// When false, the next GetFormattedValue call recomputes the text even if the value is
        /// unchanged; UpdateValues clears it to force a refresh.
        /// </summary>
        private bool dataIsFormatted;
        /// <summary>
        /// Filled by the first AttachedGridColumn lookup and never reset afterwards.
        /// </summary>
        private DataGridViewColumn attachedGridColumn;
        private SolveVanComboBoxDataItem selItem;
        private SolveVanComboBoxDataItem attachedItem;
        private SolveVanComboBoxDataCollection items;
        /// <summary>
        /// Overwritten by Initialize from the column's EmptyIfNull; when true, ProcessValue shows
        /// items whose ValueInt is 0 as empty text.
        /// </summary>
        private bool setDefaultItem = true;
        /// <summary>
        /// Holds the last text computed by ProcessValue, which GetFormattedValue returns while the
        /// value stays the same.
        /// </summary>
        private object nullValue = DBNull.Value;
        /// <summary>
        /// The raw value that was last formatted, compared in GetFormattedValue to decide whether
        /// the cached text is stale.
        /// </summary>
        private object oldValue = 0;
        private PropertyChangedEventHandler propertyChanged;

        #endregion

        #region Properties

        public override Type FormattedValueType =>  base.FormattedValueType;

        public override Type ValueType => typeof(string);

        public override Type EditType => typeof(SpComboBoxEditingControl);

        /// <summary>
        /// Dependent cells read this through GetAttachedItem to choose the filter for their own
        /// lists.
        /// </summary>
        public SolveVanComboBoxDataItem SelectedItem
        {
            get => selItem;
            set => selItem = value;
        }

        public SolveVanComboBoxDataItem AttachedItem
        {
            get => attachedItem;
            set
            {
                // Skips re-filtering when the same item is assigned again; Initialize's later path
                // writes the field directly and so never re-filters.
                if (attachedItem != value)
                {
                    attachedItem = value;
                    UpdateCollection();
                }
            }
        }

        #endregion

        #region Constructor

        public SpComboBoxCell() : base()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Binds the grid's editing control to this cell's filtered list, hooks its selection
        /// event, and fills an empty list from the attached column before editing starts.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
                                                      DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            if (editingControl == null)
            {
                editingControl = DataGridView.EditingControl as SpComboBoxEditingControl;
                if (OwningColumn is SpComboBoxDataGridViewColumn)
                {
                    // An empty list with an attached column means Initialize cleared it because
                    // nothing was selected upstream; copying the column's SelectedItem into the
                    // attached cell and calling UpdateValues re-filters this list from that item.
                    if (items != null && items.Count == 0 && attachedGridColumn != null)
                    {
                        ((SpComboBoxCell)DataGridView.Rows[RowIndex].Cells[attachedGridColumn.Name])
                            .SelectedItem =
                            ((SpComboBoxDataGridViewColumn)DataGridView.Columns[attachedGridColumn.Name])
                            .SelectedItem;
                        UpdateValues(RowIndex);
                    }

                    editingControl.StartEditing = true;
                    editingControl.OwnerCell = this;
                    editingControl.DataSource = items;
                    // The dropdown shows each item's Text, while FullText serves as the selected
                    // value.
                    editingControl.DisplayMember = "Text";
                    editingControl.ValueMember = "FullText";
                    // Paired with the unsubscribe in DetachEditingControl; without that pairing,
                    // handlers would pile up on the shared editing control.
                    editingControl.SelectedIndexChanged += ControlSelectedIndexChanged;
                }
            }
        }

        public override void DetachEditingControl()
        {
            if (editingControl != null)
            {
                if (DataGridView.EditingControl is SpComboBoxEditingControl cbEditingControl)
                {
                    cbEditingControl.SelectedIndexChanged -= ControlSelectedIndexChanged;
                }

                editingControl = null;
            }

            base.DetachEditingControl();
        }
        
        /// <summary>
        /// The base call's result is discarded, and the returned text always comes from the
        /// nullValue cache. For example, formatting the same item twice runs ProcessValue only once
        /// unless UpdateValues has cleared dataIsFormatted in between.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                                                    TypeConverter valueTypeConverter,
                                                    TypeConverter formattedValueTypeConverter,
                                                    DataGridViewDataErrorContexts context)
        {
            if (!object.Equals(oldValue, value) || !dataIsFormatted)
            {
                dataIsFormatted = true;
                oldValue = value;
                nullValue = ProcessValue(rowIndex, value);
            }

            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter,
                                   context);
            return nullValue;
        }

        protected override void OnDataGridViewChanged()
        {
            if (DataGridView != null)
            {
                // Sets the edit mode of the whole grid, not just this column, each time the cell
                // joins a grid.
                DataGridView.EditMode = DataGridViewEditMode.EditOnKeystroke;
            }

            base.OnDataGridViewChanged();
        }

        /// <summary>
        /// Clears the format cache and re-reads the attached item, which re-filters the list
        /// through the AttachedItem setter. It then repaints the cell, clears its value and lets
        /// UpdateValue(true) choose the column default or null.
        /// </summary>
        internal void UpdateValues(int rowIndex)
        {
            dataIsFormatted = false;
            AttachedItem = GetAttachedItem(rowIndex);

            if (DataGridView != null)
            {
                DataGridView.UpdateCellValue(ColumnIndex, rowIndex);

                if (DataGridView.Rows[rowIndex].Cells[ColumnIndex] is SpComboBoxCell cell)
                {
                    cell.Value = null;
                    cell.UpdateValue(true);
                }
            }
        }

        internal void SetColumnCollection(SolveVanComboBoxDataCollection collection)
        {
            // Cloning lets every cell filter its own copy without changing the column's shared
            // collection.
            items = (SolveVanComboBoxDataCollection)collection.Clone();
        }

        internal void UpdateCollection()
        {
            if (items != null)
            {
                // The filter is reset first so that filters don't stack; with no attached item the
                // full list stays visible.
                items.ResetFilter();
                if (attachedItem != null) items.ApplyFilter(attachedItem);
            }
        }

        #endregion

        #region Do Not Refactor

        internal void ControlSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        /// <summary>
        /// Has two paths. During an edit of this column, the editor's selection is copied in and
        /// propagated, and the method returns without resetting. Otherwise, with reset set, the
        /// cell takes the column's default item if that index is in range, else null.
        /// </summary>
        internal void UpdateValue(bool reset = false)
        {
            var owningCol = OwningColumn as SpComboBoxDataGridViewColumn;
            if (owningCol != null)
            {
                if ((editingControl != null) && (owningCol.Name == editingControl.ColumnName))
                {
                    // Propagation runs only on an actual change, so repeated index-changed events
                    // don't refresh dependent columns again.
                    if (editingControl.SelectedItem != selItem)
                    {
                        selItem = editingControl.SelectedItem;
                        Value = SelectedItem;
                        DataGridView.UpdateCellValue(owningCol.Index, RowIndex);
                        owningCol.UpdateAttachedColumns(RowIndex, owningCol.Name);
                    }

                    return;
                }
            }

            if (reset)
            {
                // With 3 items, DefaultSelectedIndex 0 selects items[0], while -1 or 3 falls
                // through to null.
                if (owningCol != null && items != null && owningCol.DefaultSelectedIndex > -1 &&
                    owningCol.DefaultSelectedIndex < items.Count)
                {
                    selItem = items[owningCol.DefaultSelectedIndex];
                    Value = items[owningCol.DefaultSelectedIndex];
                }
                else
                {
                    selItem = null;
                    Value = null;
                }

                DataGridView.UpdateCellValue(owningCol.Index, RowIndex);
                owningCol.UpdateAttachedColumns(RowIndex, owningCol.Name);
            }
        }

        /// <summary>
        /// Runs on every recompute of the formatted text. The first run clones the column's list
        /// and resolves the stored value to an item by its string. Later runs only refresh
        /// attachedItem and empty the list when the attached cell has no selection.
        /// </summary>
        private void Initialize(int rowIndex)
        {
            // Shared cells have RowIndex -1, so no per-row state is built for them.
            if (OwningColumn is SpComboBoxDataGridViewColumn owningCol && RowIndex >= 0)
            {
                setDefaultItem = owningCol.EmptyIfNull;
                if (items == null)
                {
                    SetColumnCollection(owningCol.Collection);

                    if (Value != null)
                    {
                        // If the value's text isn't found in the list, selItem becomes null and
                        // Value stays unchanged.
                        selItem = items.Find(Value.ToString());
                        if (selItem != null) Value = SelectedItem.ToString();
                        AttachedItem = GetAttachedItem(rowIndex);
                        DataGridView.UpdateCellValue(owningCol.Index, RowIndex);
                    }
                }
                else
                {
                    attachedItem = GetAttachedItem(rowIndex);
                    if (attachedGridColumn != null)
                    {
                        if (attachedItem == null) items.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the SelectedItem of the SpComboBoxCell in the attached column of the given row.
        /// Any lookup exception is swallowed and yields null, but an owning column of another type
        /// throws.
        /// </summary>
        private SolveVanComboBoxDataItem GetAttachedItem(int rowIndex)
        {
            if (OwningColumn is SpComboBoxDataGridViewColumn owningCol)
            {
                try
                {
                    if (!string.IsNullOrEmpty(owningCol.AttachedColumnName))
                    {
                        DataGridViewColumn attachedGridCol = AttachedGridColumn();
                        if (attachedGridCol != null)
                        {
                            if (DataGridView.Rows[rowIndex].Cells[attachedGridCol.Name] is SpComboBoxCell cell)
                            {
                                return cell.SelectedItem;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            else
            {
                throw new InvalidOperationException("MESSAGE1");
            }

            return null;
        }

        /// <summary>
        /// Finds the first grid column whose DataPropertyName equals the owning column's
        /// AttachedColumnName and caches it. Returns null when nothing matches or the owning column
        /// is of another type.
        /// </summary>
        private DataGridViewColumn AttachedGridColumn()
        {
            if (OwningColumn is SpComboBoxDataGridViewColumn owningCol)
            {
                if (attachedGridColumn == null)
                {
                    foreach (DataGridViewColumn col in DataGridView.Columns)
                    {
                        if (col.DataPropertyName == owningCol.AttachedColumnName)
                        {
                            attachedGridColumn = col;
                            break;
                        }
                    }
                }

                return attachedGridColumn;
            }

            return null;
        }

        /// <summary>
        /// Unwraps a DataRowView to its row, passes a DataRow through, and returns null for
        /// anything else.
        /// </summary>
        private DataRow GetDataRow(object item)
        {
            if (item is DataRowView view)
            {
                return view.Row;
            }

            if (item is DataRow row)
            {
                return row;
            }

            return null;
        }

        /// <summary>
        /// Maps the cell value to display text. A null value or an item with an empty Name gives an
        /// empty string. With EmptyIfNull on, an item with ValueInt 0 also gives an empty string;
        /// with it off, the same item shows its Text.
        /// </summary>
        private object ProcessValue(int rowIndex, object value)
        {
            object newValue = DBNull.Value;
            Initialize(rowIndex);
            if (value == null)
            {
                newValue = string.Empty;
            }
            else
            {
                // Any non-null value must be an SolveVanComboBoxDataItem, or this cast throws.
                var itm = (SolveVanComboBoxDataItem)value;
                if (itm.Name == string.Empty)
                {
                    newValue = string.Empty;
                }
                else
                {
                    if (setDefaultItem && itm.ValueInt == 0)
                    {
                        newValue = string.Empty;
                    }
                    else
                    {
                        newValue = itm.Text;
                    }
                }
            }

            return newValue;
        }

        #endregion

        #region INotifyProperties

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldHandler;
                // Lock-free subscription: the delegate is rebuilt from a snapshot and swapped in
                // only if no other thread changed it meanwhile, otherwise the loop retries with
                // the newer value.
                PropertyChangedEventHandler prevHandler = propertyChanged;
                do
                {
                    oldHandler = prevHandler;
                    PropertyChangedEventHandler newHandler = oldHandler + value;
                    prevHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler,
                                                                               oldHandler);
                }
                while (oldHandler != prevHandler);
            }
            remove
            {
                PropertyChangedEventHandler oldHandler;
                // Same compare-and-swap retry loop as add, removing the handler instead of adding
                // it.
                PropertyChangedEventHandler prevHandler = propertyChanged;
                do
                {
                    oldHandler = prevHandler;
                    PropertyChangedEventHandler newHandler = oldHandler - value;
                    prevHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler,
                                                                               oldHandler);
                }
                while (oldHandler != prevHandler);
            }
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name when no argument is
        /// given.
        /// </summary>
        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName =
                null)
        {
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
