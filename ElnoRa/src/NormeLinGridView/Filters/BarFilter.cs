/*
 * Provides a toolbar that filters one column of a DataGridView. The user picks the column, then a
 * filter type, and the bar exposes the resulting filter text and SQL text. Assigning DataGridView
 * fills the column combo with a "No selection" placeholder plus every eligible column, and the
 * grid's ColumnAdded and ColumnRemoved events keep that list in step. Choosing a column rebuilds
 * the filter-type list from the column's kind, and choosing a type loads that IFilter's editor
 * onto this bar. Every change of column, type, filter value or enable checkbox passes through
 * _addSelectedfilterColumn, which recomputes Filter and SqlFilter and raises FilterChanged. Config
 * read and write store the selected indexes, the enabled flag and the filter's serialized value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ElnoRa.Properties;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Filters.DateTimeFilter;
using ElnoRa.NormeLinGridView.Filters.IntegerInputFilter;
using ElnoRa.NormeLinGridView.Filters.ProgressBarFilter;
using ElnoRa.NormeLinGridView.Filters.TextBoxFilter;

namespace ElnoRa.NormeLinGridView.Filters {
	public class BarFilter : Bar {

	    /// <summary>
	    /// Raised by the Add button with no other action here, so whatever adding means is up to
	    /// the subscriber.
	    /// </summary>
	    public event EventHandler AddNewFilterClick;
        public event EventHandler DeleteFilterClick;
        /// <summary>
        /// Raised only after Filter or SqlFilter has actually changed value, not on every edit.
        /// </summary>
        public event EventHandler FilterChanged;

        private DpiManager dpiMangaer;

        #region Controls

        /// <summary>
        /// Holds DataGridViewColumn objects shown by HeaderText; once a grid is set, its first
        /// entry is the placeholder column.
        /// </summary>
        private SelectFilterFieldComboBox _comboBoxItemColumnSelectors;
        private CheckBoxItem _checkBoxItemEnableFilter;
        /// <summary>
        /// Holds IFilter objects built for the selected column; it is hidden until a real column is
        /// chosen.
        /// </summary>
        private ComboBoxItem _comboBoxItemFilterType;
        private ButtonItem _buttonItemAdd;
        private ButtonItem _buttonItemDelete;

        #endregion

        #region Fields

        private DataGridView _dgv;
        /// <summary>
        /// A column that never belongs to the grid; it is compared by reference to mean "no column
        /// chosen, no filter".
        /// </summary>
        private DataGridViewColumn CbiNonSelectionColumn;
        /// <summary>
        /// The filter whose editor is currently on the bar; its FilterChanged is subscribed while
        /// it is held here.
        /// </summary>
        private IFilter iFilter;
        /// <summary>
        /// Cached results of the last recompute; null means this bar contributes no filter.
        /// </summary>
        private string _filter;
        private string _filterSql;
        /// <summary>
        /// Last non-null column picked in the combo, which may be the placeholder.
        /// </summary>
        private DataGridViewColumn _selectedColumn;

        #endregion

        #region Constructor

        /// <summary>
        /// Items are added in this order: enable checkbox, column combo, hidden filter-type combo,
        /// Add and Delete buttons.
        /// </summary>
        public BarFilter() {
            dpiMangaer = DpiManager.GetDefault();

            RoundCorners = false;

            #region CheckBoxItemEnableFilter

            _checkBoxItemEnableFilter = new CheckBoxItem();
            _checkBoxItemEnableFilter.ItemAlignment = eItemAlignment.Near;
            _checkBoxItemEnableFilter.Name = "checkBoxItemEnableFilter";
            // Starts checked so a filter is active as soon as a column and type are chosen.
            _checkBoxItemEnableFilter.Checked = true;
            _checkBoxItemEnableFilter.CheckedChanged += (CheckBoxItemEnableFilter_CheckedChanged);
            Items.Add(_checkBoxItemEnableFilter);

            #endregion

            #region ComboBoxItemColumnSelectors

            _comboBoxItemColumnSelectors = new SelectFilterFieldComboBox();
            _comboBoxItemColumnSelectors.SelectedIndexChanged += ComboBoxItemColumnSelectors_SelectedIndexChanged;
            _comboBoxItemColumnSelectors.Width = dpiMangaer.GetX(150);
            _comboBoxItemColumnSelectors.Name = "comboBoxItemColumnSelectors";
            _comboBoxItemColumnSelectors.DisplayMember = "HeaderText";
            _comboBoxItemColumnSelectors.Text = "Filter field";
            // The column combo is a control rather than a bar item, so it is hosted in a
            // ControlContainerItem.
            ControlContainerItem cc = new ControlContainerItem();
            cc.Control = _comboBoxItemColumnSelectors;
            Items.Add(cc);
            #endregion

            #region ComboBoxItemFilterType

            _comboBoxItemFilterType = new ComboBoxItem();
            _comboBoxItemFilterType.SelectedIndexChanged += ComboBoxItemFilterType_SelectedIndexChanged;
            _comboBoxItemFilterType.Visible = false;
            // Unlike the column combo, this width is not passed through the DPI manager.
            _comboBoxItemFilterType.ComboWidth = 150;
            _comboBoxItemFilterType.Name = "comboBoxItemFilterType";
            _comboBoxItemFilterType.Text = "Filter type";
            _comboBoxItemFilterType.DisplayMember = "FilterSelected";
            // DropDownList blocks free typing, so SelectedItem is either one of the listed filters
            // or null.
            _comboBoxItemFilterType.DropDownStyle = ComboBoxStyle.DropDownList;
            #endregion

            Items.Add(_comboBoxItemFilterType);

            #region ButtonItemAdd

            _buttonItemAdd = new ButtonItem();
            _buttonItemAdd.Icon = Resources.AddIco;
            _buttonItemAdd.ItemAlignment = eItemAlignment.Center;
            _buttonItemAdd.Name = "buttonItemAdd";
            _buttonItemAdd.Text = "Add";
            _buttonItemAdd.Click += (ButtonItemAdd_Click);

            #endregion

            Items.Add(_buttonItemAdd);

            #region ButtonItemDelete

            _buttonItemDelete = new ButtonItem();
            _buttonItemDelete.Icon = Resources.RemoveIco;
            _buttonItemDelete.ItemAlignment = eItemAlignment.Center;
            _buttonItemDelete.Name = "buttonItemDelete";
            _buttonItemDelete.Text = "Delete";
            _buttonItemDelete.Click += ButtonItemDelete_Click;

            #endregion

            Items.Add(_buttonItemDelete);
        }

        #endregion

        private void _dgv_ColumnRemoved(object sender, DataGridViewColumnEventArgs e) {
            if (_comboBoxItemColumnSelectors.Items.Contains(e.Column)) {
                _comboBoxItemColumnSelectors.Items.Remove(e.Column);
            }
        }

        /// <summary>
        /// Selects the first entry only when the list went from empty to non-empty, so an existing
        /// selection is left alone.
        /// </summary>
        private void _dgv_ColumnAdded(object sender, DataGridViewColumnEventArgs e) {
            bool IsEmpty = _comboBoxItemColumnSelectors.Items.Count == 0;
            _addDataColmn(e.Column);
            if(IsEmpty && _comboBoxItemColumnSelectors.Items.Count>0) {
				_comboBoxItemColumnSelectors.SelectedItem = _comboBoxItemColumnSelectors.Items[0];
			}
        }

        public DataGridView DataGridView {
            get {
                return this._dgv;
            }

            // Works only when the grid actually changes. It drops the old list and moves the
            // column event subscriptions from the old grid to the new one, so a replaced grid no
            // longer edits this list. A new placeholder is created for each grid, and selecting
            // Items[0] runs the column handler, which hides the type combo and clears the filter.
            set {
                if(_dgv != value) {
                    _comboBoxItemColumnSelectors.Items.Clear();
                    if (_dgv != null) {
                        _dgv.ColumnAdded -= _dgv_ColumnAdded;
                        _dgv.ColumnRemoved -= _dgv_ColumnRemoved;
                    }
                    this._dgv = value;
                    if (_dgv != null) {
                        _dgv.ColumnAdded += _dgv_ColumnAdded;
                        _dgv.ColumnRemoved += _dgv_ColumnRemoved;
                        CbiNonSelectionColumn = new DataGridViewColumn();
                        CbiNonSelectionColumn.HeaderText = Traduction.TradWord("No selection");
                        _comboBoxItemColumnSelectors.Items.Add(CbiNonSelectionColumn);
                        for (int i = 0; i < _dgv.Columns.Count; i++) {
                            _addDataColmn(_dgv.Columns[i]);
                        }
                        if (_comboBoxItemColumnSelectors.Items.Count > 0) {
                            _comboBoxItemColumnSelectors.SelectedItem = _comboBoxItemColumnSelectors.Items[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// May return the placeholder column, and stays null until a column has been selected.
        /// </summary>
        public DataGridViewColumn Column { get { return _selectedColumn; } }

        public string Filter {
            get {
                return _filter;
            }
        }

        public string SqlFilter {
            get {
                return _filterSql;
            }
        }



        /// <summary>
        /// Lets code in this assembly enable or disable the Delete button without reaching the item
        /// itself.
        /// </summary>
        internal bool BtnDeleteEnable {
            get {
                return this._buttonItemDelete.Enabled;
            }
            set {
                this._buttonItemDelete.Enabled = value;
            }
        }


        /// <summary>
        /// False when no column is selected or the placeholder is selected.
        /// </summary>
        public bool IsVirtualFilter {
            get {
                return Column is VirtualColumnFilter;
            }
        }
        #region Method

        /// <summary>
        /// Adds a column only if it is not already listed and passes _isAvailableColumn. A
        /// VirtualColumnFilter replaces any listed entries whose trimmed HeaderText matches its
        /// own. Example: with [No selection, "Name ", "Age"], adding a virtual column headed "Name"
        /// removes index 1 and appends the virtual column. A plain column added later is never
        /// removed this way.
        /// </summary>
        private void _addDataColmn(DataGridViewColumn typedColumn) {
            if((_comboBoxItemColumnSelectors.Items.Contains(typedColumn)) == false) {
			if(this._isAvailableColumn(typedColumn)) {


					if(typedColumn is VirtualColumnFilter) {
						// Walks backward so RemoveAt does not shift the indexes still to be
						// checked.
						for (int i = _comboBoxItemColumnSelectors.Items.Count - 1; i >=0; i--) {
							if (((DataGridViewColumn)_comboBoxItemColumnSelectors.Items[i]).HeaderText.Trim() == typedColumn.HeaderText.Trim()) {
								this._comboBoxItemColumnSelectors.Items.RemoveAt(i);
							}
						}
					}
					this._comboBoxItemColumnSelectors.Items.Add(typedColumn);
				}
			}
		}

        /// <summary>
        /// Runs on each column pick. It first unloads the previous filter's editor and unsubscribes
        /// from it, so that filter can no longer change this bar's result. Branches are tested in
        /// order and the first match wins, so a column matching several kinds gets the earliest
        /// list. Selecting Items[0] in the type combo goes through its SelectedIndexChanged
        /// handler, which loads that filter.
        /// </summary>
        void ComboBoxItemColumnSelectors_SelectedIndexChanged(object sender, EventArgs e) {
            DataGridViewColumn column = _comboBoxItemColumnSelectors.SelectedItem as DataGridViewColumn;
            if (column != null) {
                _selectedColumn = column;
                if (this.iFilter != null) {
                    if (iFilter.IsLoad) {
                        this.iFilter.RemoveFromBar();
                    }
                    this.iFilter.FilterChanged -= _iFilter_FilterChanged;
                    this.iFilter = null;
                }


                // The placeholder only hides the type combo. The old type list stays, but
                // _addSelectedfilterColumn returns null for the placeholder.
                if (column == CbiNonSelectionColumn) {
                    _comboBoxItemFilterType.Visible = false;

                } else {
                    if (column is VirtualColumnFilter) {
                        _comboBoxItemFilterType.Items.Clear();
                        var virtualColumn = (VirtualColumnFilter)column;
                        // With a null or empty FilterList, the type list stays cleared and the
                        // combo is shown empty, so no filter is loaded.
                        if (virtualColumn.FilterList != null && virtualColumn.FilterList.Length > 0) {
                            for (int i = 0; i < virtualColumn.FilterList.Length; i++) {
                                _comboBoxItemFilterType.Items.Add(virtualColumn.FilterList[i]);
                            }
                            _comboBoxItemFilterType.SelectedItem = _comboBoxItemFilterType.Items[0];
                        }
                    } else if (column is DataGridViewDateTimeInputColumn || column is DateTimeColumn) {
                        _comboBoxItemFilterType.Items.Clear();
                        this._comboBoxItemFilterType.Items.Add(new DateTimeEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new DateTimeNotEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new DateTimeAfterFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new DateTimeBeforeFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new DateTimeThisMonthFilter(column));
                        this._comboBoxItemFilterType.SelectedItem = _comboBoxItemFilterType.Items[0];
                    } else if (column is DataGridViewProgressBarXColumn) {
                        _comboBoxItemFilterType.Items.Clear();
                        this._comboBoxItemFilterType.Items.Add(new ProgressEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressNotEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressSupFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressSupOrEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressInfFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressInfOrEqualFilter(column));
                        this._comboBoxItemFilterType.SelectedItem = _comboBoxItemFilterType.Items[0];
                    } else if (column is DataGridViewIntegerInputColumn || column is IntegerInputColumn) {
                        _comboBoxItemFilterType.Items.Clear();
                        this._comboBoxItemFilterType.Items.Add(new IntEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new IntNotEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new IntSupFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new IntSupOrEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new IntInfFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new IntInfOrEqualFilter(column));
                        this._comboBoxItemFilterType.SelectedItem = _comboBoxItemFilterType.Items[0];
                    } else if (column is DataGridViewDoubleInputColumn || column is DoubleInputColumn) {
                        _comboBoxItemFilterType.Items.Clear();
                        this._comboBoxItemFilterType.Items.Add(new ProgressEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressNotEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressSupFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressSupOrEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressInfFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new ProgressInfOrEqualFilter(column));
                        this._comboBoxItemFilterType.SelectedItem = _comboBoxItemFilterType.Items[0];
                    } else if (column is DataGridViewTextBoxColumn) {
                        _comboBoxItemFilterType.Items.Clear();
                        this._comboBoxItemFilterType.Items.Add(new TextEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new TextNotEqualFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new TextContientFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new TextEndByFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new TextNotStartByFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new TextStartByFilter(column));
                        this._comboBoxItemFilterType.Items.Add(new TextNotEndByFilter(column));
                        this._comboBoxItemFilterType.SelectedItem = _comboBoxItemFilterType.Items[0];
                    } else if (column is SolveVanDataGridViewDataColumn) {
                        var typedColumn = column as SolveVanDataGridViewDataColumn;

                        // When CanAddFilters returns false, the type list is not cleared and keeps
                        // the previous column's entries.
                        if (typedColumn.CanAddFilters()) {
                            _comboBoxItemFilterType.Items.Clear();
                            IFilter[] filters = typedColumn.GetFilters();
                            for (int i = 0; i < filters.Length; i++) {
                                var filter = filters[i];
                                this._comboBoxItemFilterType.Items.Add(filter);
                            }
                            this._comboBoxItemFilterType.SelectedItem = _comboBoxItemFilterType.Items[0];
                        }
                    }

                    _comboBoxItemFilterType.Visible = true;
                }
                // Recomputing here covers the paths where no type selection ran, such as the
                // placeholder or an empty virtual filter list.
                this.Refresh();
                this._addSelectedfilterColumn();
            }
        }
        /// <summary>
        /// Unloads the previous filter only if it is loaded, then loads the chosen one onto this
        /// bar and subscribes, so edits made in its editor flow back through
        /// _iFilter_FilterChanged.
        /// </summary>
        void ComboBoxItemFilterType_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.iFilter != null) {
                if (iFilter.IsLoad) {
                    this.iFilter.RemoveFromBar();
                    this.iFilter.FilterChanged -= _iFilter_FilterChanged;
                    this.iFilter = null;
                }
            }
            IFilter selectedFilter = this._comboBoxItemFilterType.SelectedItem as IFilter;
            if (selectedFilter != null) {
                this.iFilter = selectedFilter;
                selectedFilter.LoadOnBar(this);
                this.iFilter.FilterChanged += _iFilter_FilterChanged;
            }
            this._addSelectedfilterColumn();
        }

        void _iFilter_FilterChanged(object sender, EventArgs e) {
            this._addSelectedfilterColumn();
        }

        /// <summary>
        /// Single place where Filter and SqlFilter are derived. The result is null when the
        /// checkbox is off, no column or type is selected, or the placeholder is selected.
        /// Otherwise the column's DataPropertyName is copied into the filter before its strings are
        /// read, so the expression names the bound property. Because several handlers call this
        /// during one column change, the event fires only when a value differs. Example: going from
        /// the placeholder to disabled leaves both values null, so nothing is raised.
        /// </summary>
        private void _addSelectedfilterColumn() {
            IFilter filterSelected = this._comboBoxItemFilterType.SelectedItem as IFilter;
            DataGridViewColumn column = this._comboBoxItemColumnSelectors.SelectedItem as DataGridViewColumn;

            string filter;
            string filterSql;
            if (this._checkBoxItemEnableFilter.Checked == false || column == null || filterSelected == null || column == CbiNonSelectionColumn) {
                filter = null;
                filterSql = null;
            } else {
                filterSelected.DataPropertyName = column.DataPropertyName;
                filter = filterSelected.StringFilter;
                filterSql = filterSelected.SqlStringFilter;
            }
            // String != compares by value here, so an identical rebuilt expression raises no
            // event.
            if (this._filter != filter || this._filterSql != filterSql) {
                this._filter = filter;
                this._filterSql = filterSql;
                this.OnFilterChanged();
            }
        }

        void CheckBoxItemEnableFilter_CheckedChanged(object sender, CheckBoxChangeEventArgs e) {
            _addSelectedfilterColumn();
        }

        void ButtonItemAdd_Click(object sender, EventArgs e) {
            OnAddNewFilterClick();
        }

        void ButtonItemDelete_Click(object sender, EventArgs e) {
            OnDeleteFilterClick();
        }


        /// <summary>
        /// A column is eligible if it is one of the kinds the column handler can build filters for,
        /// is not tagged with the string "noFilter", and has a non-empty header, since the combo
        /// shows headers. A SolveVanDataGridViewDataColumn is eligible even if CanAddFilters later
        /// returns false.
        /// </summary>
        private bool _isAvailableColumn(DataGridViewColumn column) {
            if (column is DataGridViewDateTimeInputColumn ||
                column is DateTimeColumn ||
                column is DataGridViewProgressBarXColumn ||
                column is DataGridViewIntegerInputColumn ||
                column is IntegerInputColumn ||
                column is DataGridViewDoubleInputColumn ||
                column is DoubleInputColumn ||
                column is DataGridViewTextBoxColumn ||
                column is SolveVanDataGridViewDataColumn) {

                if (column.Tag != null && column.Tag is string && column.Tag.ToString() == "noFilter") {
                    return false;
                }
                return !string.IsNullOrEmpty(column.HeaderText);
            }
            return false;
        }

        #region Events method

        /// <summary>
        /// Each raiser passes this bar as sender, so a handler can tell which of several bars
        /// fired.
        /// </summary>
        protected virtual void OnDeleteFilterClick() {
            DeleteFilterClick?.Invoke(this, new EventArgs());
        }

        protected virtual void OnFilterChanged() {
            FilterChanged?.Invoke(this, new EventArgs());
        }

        protected virtual void OnAddNewFilterClick() {
            AddNewFilterClick?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Handlers are detached before each item is disposed, so no handler runs against a
        /// half-torn-down bar. Detaching from the grid stops the grid from holding and calling this
        /// bar. A loaded filter editor is removed from the bar before the reference is dropped.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (_comboBoxItemColumnSelectors != null) {
                    _comboBoxItemColumnSelectors.SelectedIndexChanged -= (ComboBoxItemColumnSelectors_SelectedIndexChanged);
                    _comboBoxItemColumnSelectors.Dispose();
                    _comboBoxItemColumnSelectors = null;
                }

                if (_comboBoxItemFilterType != null) {
                    _comboBoxItemFilterType.SelectedIndexChanged -= (ComboBoxItemFilterType_SelectedIndexChanged);
                    _comboBoxItemFilterType.Dispose();
                    _comboBoxItemFilterType = null;
                }

                if (_buttonItemAdd != null) {
                    _buttonItemAdd.Click -= (ButtonItemAdd_Click);
                    _buttonItemAdd.Dispose();
                    _buttonItemAdd = null;
                }

                if (_buttonItemDelete != null) {
                    _buttonItemDelete.Click -= (ButtonItemDelete_Click);
                    _buttonItemDelete.Dispose();
                    _buttonItemDelete = null;
                }

                if(Items != null) {
					Items.Clear();
				}

                if (this._dgv != null) {
                    this._dgv.ColumnAdded -= _dgv_ColumnAdded;
                    this._dgv.ColumnRemoved -= _dgv_ColumnRemoved;
                    this._dgv = null;
                }

                this.CbiNonSelectionColumn = null;

                this._selectedColumn = null;

                this._filter = null;
                if (this.iFilter != null) {
                    if (iFilter.IsLoad) {
                        this.iFilter.RemoveFromBar();
                    }
                    this.iFilter = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Read values for serialisation
        /// </summary>
        /// <param name="element"></param>
        internal void ReadValueFromConfigFile(NormeLinGridView.Config.FilterElement element) {
            // Order matters: selecting the column rebuilds the type list, selecting the type loads
            // the iFilter that then receives the value, and the checkbox is set last so its
            // CheckedChanged recomputes with everything in place. Negative or out-of-range indexes
            // are skipped. Example: PropertyIndex 3 with only 2 listed columns leaves the column
            // unchanged. Exceptions are swallowed so one bad entry does not stop the rest from
            // loading.
            if (element.PropertyIndex >= 0) {
                if (element.PropertyIndex < _comboBoxItemColumnSelectors.Items.Count) {
                    try {
                        _comboBoxItemColumnSelectors.SelectedIndex = element.PropertyIndex;
                    } catch { }
                }
            }
            if (element.FilterTypeIndex >= 0) {
                if (element.FilterTypeIndex < _comboBoxItemFilterType.Items.Count) {
                    try {
                        _comboBoxItemFilterType.SelectedIndex = element.FilterTypeIndex;
                    } catch { }

                }
            }
            // If the stored type index was skipped, the value goes to whatever filter is currently
            // loaded.
            if (this.iFilter != null) {
                try {
                    this.iFilter.SerializedFilterValue = element.FilterValue;
                } catch {  }
            }
            _checkBoxItemEnableFilter.Checked = element.Enabled;
        }

        /// <summary>
        /// Write values for serialization
        /// </summary>
        /// <param name="element"></param>
        internal void WriteValueInConfigFile(NormeLinGridView.Config.FilterElement element) {
            // Indexes are stored, not names, so reading back depends on the column list being
            // built in the same order. An index is -1 when nothing is selected.
            element.Enabled = _checkBoxItemEnableFilter.Checked;
            element.PropertyIndex = _comboBoxItemColumnSelectors.SelectedIndex;
            element.FilterTypeIndex = _comboBoxItemFilterType.SelectedIndex;
            // With no filter loaded, FilterValue keeps whatever the element already held.
            if (this.iFilter != null) {
                element.FilterValue = this.iFilter.SerializedFilterValue;
            }
        }
        #endregion
    }
}
