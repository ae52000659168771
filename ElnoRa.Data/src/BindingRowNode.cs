/*
 * Shows one data row as a tree node whose cells are filled from a comma-separated binding
 * description. Setting BindingPropertyDescription parses it into BindingPropertyInfo entries, each
 * naming a row property and optionally a lookup written as Name<Table|Column>. Each BindingCell
 * reads its value from the row; for a lookup entry it finds the named table among the node's
 * Tables and shows one column of the row found by key. The node listens to the row's
 * PropertyChanged so cells refresh when the row changes.
 */
#region Usings

using System;
using System.ComponentModel;
using DevComponents.AdvTree;
using NormeLin;

#endregion

namespace ElnoRa.Data
{
    public class BindingRowNode : Node
    {
        private Row _Row;
        private string _BindingPropertyDescription;
        /// <summary>
        /// Property descriptors of the row's runtime type, rebuilt on every Row change; RefreshNode
        /// uses them to skip binding names the row type does not expose.
        /// </summary>
        private PropertyDescriptorCollection _PropertyDescriptorCollection;
        private BindingPropertyInfo[] _ABindingProperty;
        private SOLVEVAN_Table[] _ATables;

        public Row Row
        {
            get { return _Row; }
            set
            {
                // Assigning the same row does nothing, so the handler is never added twice; the
                // old row is unhooked first so the node listens to one row at most.
                if (_Row != value)
                {
                    if (_Row != null) _Row.PropertyChanged -= OnPropertyChanged;
                    if ((_Row = value) != null)
                    {
                        _PropertyDescriptorCollection = TypeDescriptor.GetProperties(_Row.GetType());
                        _Row.PropertyChanged += OnPropertyChanged;
                    }
                    else _PropertyDescriptorCollection = null;
                }
            }
        }

        // ..........................................................
        public string BindingPropertyDescription
        {
            get { return _BindingPropertyDescription; }
            // Parses only when the text changes; a null description leaves _ABindingProperty null.
            set { if (_BindingPropertyDescription != value)  _ABindingProperty = CreateABindingProperty(_BindingPropertyDescription = value); }
        }
        public SOLVEVAN_Table[] Tables { get { return _ATables; } }

        /// <summary>
        /// With no extra arguments tables is an empty array, so the lookup scan in BindingCell
        /// finds nothing.
        /// </summary>
        public BindingRowNode(Row row, params SOLVEVAN_Table[] tables)
        {
            Row = row;
            _ATables = tables;
        }

        // ......................................................... nested classes
        private class BindingCell : Cell
        {
            private Row _Row;
            private BindingPropertyInfo _BindingProperty;
            private SOLVEVAN_Table _Table;

            public BindingCell() { }
            public BindingCell(Row row, BindingPropertyInfo bindingProperty)
            {
                if (row == null || bindingProperty == null) throw new ArgumentNullException();
                _Table = null;
                _Row = row;
                _BindingProperty = bindingProperty;
                this.Name = bindingProperty.BindingPropertyName;
                RefreshCellValue();
            }
            public void RefreshCellValue()
            {
                // Plain binding: show the row's own value as trimmed text.
                if (_BindingProperty.BindingTableName == null)
                {
                    this.Text = _Row[_BindingProperty.BindingPropertyName].ToString().Trim();
                    return;
                }
                // The table is resolved lazily through Parent and cached; until a match is found
                // each call scans Tables again and leaves Text unchanged.
                if (_Table == null)
                {
                    BindingRowNode parentNode = this.Parent as BindingRowNode;
                    if (parentNode != null)
                    {
                        for (var i = 0; i < parentNode.Tables.Length; i++)
                        {
                            if (parentNode.Tables[i].TableName == _BindingProperty.BindingTableName)
                            {
                                _Table = parentNode.Tables[i]; break;
                            }
                        }
                    }
                }
                if (_Table != null)
                {
                    // The bound value, as trimmed text, is the key for Rows.Find; for example a
                    // CustomerId of 42 looks up key "42" and shows that row's
                    // BindingTablePropertyName column, or empty text when no row has that key.
                    var foundRow = ((SOLVEVAN_Table)_Table).GetTable().Rows.Find(_Row[_BindingProperty.BindingPropertyName].ToString().Trim());
                    this.Text = foundRow != null ? foundRow[_BindingProperty.BindingTablePropertyName].ToString().Trim() : string.Empty;
                }
            }
        }
        private class BindingPropertyInfo
        {
            private string _BindingPropertyName;
            private string _BindingTableName;
            private string _BindingTablePropertyName;
            public string BindingPropertyName { get { return _BindingPropertyName; } }
            public string BindingTableName { get { return _BindingTableName; } }
            public string BindingTablePropertyName { get { return _BindingTablePropertyName; } }

            /// <summary>
            /// Example: "CustomerId&lt;Customers|Name&gt;" gives property CustomerId, table
            /// Customers and column Name; "Amount" gives property Amount with a null table name.
            /// </summary>
            public BindingPropertyInfo(string bindingPropertyDescription)
            {
                _BindingPropertyName = null;
                bool success = false;
                // The body runs at most once; each break drops to the fallback below, which uses
                // the whole trimmed text as a plain property name.
                while (!success)
                {
                    int openIndex = bindingPropertyDescription.IndexOf('<'), closeIndex;
                    // A '<' missing or at position 0 leaves no property name, so no lookup is
                    // parsed.
                    if ((openIndex <= 0)) break;
                    _BindingPropertyName = bindingPropertyDescription.Substring(0, openIndex).Trim();

                    if ((closeIndex = bindingPropertyDescription.IndexOf('>')) < 0) break;
                    // At least three characters must sit between the brackets, the shortest form
                    // being x|y.
                    if (closeIndex <= openIndex + 3) break;

                    string[] split = bindingPropertyDescription.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim().Split('|');
                    if (split.Length != 2) break;
                    if (split[0].Length <= 0) break;
                    if (split[1].Length <= 0) break;
                    _BindingTableName = split[0].Trim();
                    _BindingTablePropertyName = split[1].Trim();

                    success = true;
                }
                if (!success) _BindingPropertyName = bindingPropertyDescription.Trim();
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name is taken as "everything changed", so every binding
            // cell is refreshed.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                foreach (Cell c in Cells)
                {
                    BindingCell bc = c as BindingCell;
                    if (bc != null) bc.RefreshCellValue();
                }
                return;
            }
            // Cells are found by Name, which BindingCell sets to the binding property name.
            BindingCell iCell = Cells[e.PropertyName.Trim()] as BindingCell;
            if (iCell != null) iCell.RefreshCellValue();
        }

        private void RefreshNode()
        {
            string sPropertyName;

            Cells.Clear();
            if (_Row != null && _PropertyDescriptorCollection != null && _ABindingProperty != null)
            {
                for (int i = 0; i < _ABindingProperty.Length; i++)
                {
                    if (_PropertyDescriptorCollection[(sPropertyName = _ABindingProperty[i].BindingPropertyName)] != null)
                    {
                        BindingCell iCell = new BindingCell(_Row, _ABindingProperty[i]);
                        Cells.Add(iCell);
                        // The constructor's refresh ran before the cell was in Cells; this call
                        // runs after Add, when Parent can reach the node's Tables.
                        iCell.RefreshCellValue();
                    }
                }
            }
        }

        private BindingPropertyInfo[] CreateABindingProperty(string bindingPropertyDescription)
        {
            if (bindingPropertyDescription == null) return null;
            // Example: "CustomerId<Customers|Name>, Amount" yields two entries.
            string[] split = bindingPropertyDescription.Split(',');
            BindingPropertyInfo[] result = new BindingPropertyInfo[split.Length];
            for (int i = 0; i < split.Length; i++) result[i] = new BindingPropertyInfo(split[i].Trim());
            return result;
        }
    }
}
