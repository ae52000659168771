/*
 * Defines a grid column whose cells are SpComboBoxCell, fed from a shared
 * SolveVanComboBoxDataCollection. When the column joins a grid, it tracks that grid's DataSource.
 * If the source is a BindingSource, it listens for item changes on the property named by
 * AttachedColumnName. Such a change, or a call to UpdateAttachedColumns, tells the matching
 * SpComboBoxCell in that row to refresh through UpdateValues. Dependent columns can therefore
 * follow the value of the column they are attached to.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElnoRa
{
	[ToolboxItem(false)]
	[ComVisible(false)]
	public class SpComboBoxDataGridViewColumn : DataGridViewColumn
	{
		/// <summary>
		/// Holds the grid whose DataSourceChanged event this column is subscribed to, so the
		/// handler can be removed when the column moves or leaves.
		/// </summary>
		private DataGridView dataGridView;
		/// <summary>
		/// The BindingSource whose ListChanged event is currently hooked; null when the grid's
		/// source is not a BindingSource.
		/// </summary>
		private BindingSource bindingSource;
		private bool supportNullValue;
		private SolveVanComboBoxDataCollection collection;
		private SolveVanComboBoxDataItem selectedItem;
		public string AttachedColumnName
		{
			get
			{
				return this.attachedColumnName;
			}
			set
			{
				this.attachedColumnName = value;
			}
		}
		public SolveVanComboBoxDataCollection Collection
		{
			get
			{
				return this.collection;
			}
		}
		public SolveVanComboBoxDataItem SelectedItem
		{
			get
			{
				return this.selectedItem;
			}
			set
			{
				this.selectedItem = value;
			}
		}
		public bool EmptyIfNull
		{
			get
			{
				return this.emptyIfNull;
			}
			set
			{
				this.emptyIfNull = value;
			}
		}
		public bool SupportNullValue
		{
			get
			{
				return this.supportNullValue;
			}
			set
			{
				this.supportNullValue = value;
			}
		}
		public int DefaultSelectedIndex
		{
			get
			{
				return this.defaultSelectedIndex;
			}
			set
			{
				this.defaultSelectedIndex = value;
				// An out-of-range index is stored but leaves SelectedItem unchanged. With three
				// items, 1 selects collection[1], while 3 or -1 selects nothing new.
				if (value > -1 && this.collection != null && value < this.collection.Count)
				{
					this.selectedItem = this.collection[value];
				}
			}
		}
		private bool emptyIfNull = true;
		private string attachedColumnName = string.Empty;
		private int defaultSelectedIndex = -1;
		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// Null is allowed; any non-null template must be an SpComboBoxCell or a subclass,
				// since the rest of the column casts cells to that type.
				if (value != null && !typeof(SpComboBoxCell).IsAssignableFrom(value.GetType()))
				{
					throw new InvalidCastException(cp.eab(7806));
				}
				base.CellTemplate = value;
			}
		}
		public SpComboBoxDataGridViewColumn(SolveVanComboBoxDataCollection collection)
		{
			this.collection = collection;
			// The template receives the collection, so the cells the grid clones from it share the
			// same item list.
			SpComboBoxCell cellTemplate = new SpComboBoxCell();
			cellTemplate.SetColumnCollection(this.collection);
			base.SortMode = DataGridViewColumnSortMode.Automatic;
			base.CellTemplate = cellTemplate;
		}
		protected override void OnDataGridViewChanged()
		{
			base.OnDataGridViewChanged();
			// Rehooks events only when the owning grid really changed.
			if (!object.Equals(this.dataGridView, base.DataGridView))
			{
				this.AttachDataGridView(base.DataGridView);
			}
		}
		private void AttachDataGridView(DataGridView dataGridView)
		{
			// Detaches from the previous grid first, so a column moved between grids does not keep
			// reacting to the old grid's source.
			if (this.dataGridView != null)
			{
				this.dataGridView.DataSourceChanged -= new EventHandler(this.DataGridView_DataSourceChanged);
			}
			this.dataGridView = dataGridView;
			if (this.dataGridView != null)
			{
				this.AttachBindingSource(this.dataGridView.DataSource as BindingSource);
				this.dataGridView.DataSourceChanged += new EventHandler(this.DataGridView_DataSourceChanged);
				return;
			}
			// With no grid, passing null unhooks any BindingSource still attached.
			this.AttachBindingSource(null);
		}
		private void AttachBindingSource(BindingSource bindingSource)
		{
			if (!object.Equals(this.bindingSource, bindingSource))
			{
				if (this.bindingSource != null)
				{
					this.bindingSource.ListChanged -= new ListChangedEventHandler(this.BindingSource_ListChanged);
				}
				this.bindingSource = bindingSource;
				if (this.bindingSource != null)
				{
					this.bindingSource.ListChanged += new ListChangedEventHandler(this.BindingSource_ListChanged);
				}
			}
		}
		private void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Reacts only to an edit of one row's property named by AttachedColumnName; additions,
			// deletions, resets and other properties are ignored. e.NewIndex is used directly as
			// the grid row index.
			if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null && e.PropertyDescriptor.Name == this.AttachedColumnName)
			{
				SpComboBoxCell spComboBoxCell = this.dataGridView.Rows[e.NewIndex].Cells[base.Index] as SpComboBoxCell;
				if (spComboBoxCell != null)
				{
					spComboBoxCell.UpdateValues(e.NewIndex);
				}
			}
		}
		/// <summary>
		/// Scans every column of the grid, this one included, and refreshes row rowIndex in each
		/// SpComboBoxDataGridViewColumn whose AttachedColumnName equals columnName. Cells that are
		/// not SpComboBoxCell are skipped.
		/// </summary>
		internal void UpdateAttachedColumns(int rowIndex, string columnName)
		{
			foreach (DataGridViewColumn dataGridViewColumn in this.dataGridView.Columns)
			{
				if (dataGridViewColumn is SpComboBoxDataGridViewColumn && ((SpComboBoxDataGridViewColumn)dataGridViewColumn).AttachedColumnName == columnName)
				{
					SpComboBoxCell spComboBoxCell = this.dataGridView.Rows[rowIndex].Cells[dataGridViewColumn.Name] as SpComboBoxCell;
					if (spComboBoxCell != null)
					{
						spComboBoxCell.UpdateValues(rowIndex);
					}
				}
			}
		}
		/// <summary>
		/// A new DataSource on the same grid is rechecked, so a new BindingSource is hooked and the
		/// old one released.
		/// </summary>
		private void DataGridView_DataSourceChanged(object sender, EventArgs e)
		{
			this.AttachBindingSource(this.dataGridView.DataSource as BindingSource);
		}
	}
}
