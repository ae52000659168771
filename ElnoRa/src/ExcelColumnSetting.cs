/*
 * A user control that lists the column entries of an ExcelImportColumnsInfo as tree rows, one
 * ExcelImportColumnNode per entry, and exposes that object through the bindable Value property.
 * Setting Value disposes and clears the old rows, builds new ones, moves the PropertyChanged
 * subscription from the old object to the new one, and then raises PropertyChanged for Value.
 * Ticking a row's check box writes the flag back to its column entry. Any change reported by the
 * columns object is re-raised as a change of Value.
 */
using Traduction = ValvoNia.Base.Traduction;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.UI;
using DevComponents.AdvTree;
using ValvoNia.Base;
using DevComponents.DotNetBar;

namespace ElnoRa
{
	public partial class ExcelColumnSetting : SpUserControl, INotifyPropertyChanged, ICustomTradItem
	{
		private ExcelImportColumnsInfo columnsinfo = null;

		[Browsable(true)]
		[Bindable(true)]
		[Category("Contoso"), Description("Valeur")]
		public ExcelImportColumnsInfo Value
		{
			get { return columnsinfo; }
			set { Initvalue(value); }
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public ExcelColumnSetting() : base()
		{
			InitializeComponent();
			treeColumns.AfterCheck += new AdvTreeCellEventHandler(treeColumns_AfterCheck);
			// Unhooking on dispose stops the columns object from calling back into a control that
			// no longer exists.
			this.Disposed += (s, e) =>
			{
				if (columnsinfo != null)
					columnsinfo.PropertyChanged -= new PropertyChangedEventHandler(columnsinfo_PropertyChanged);
			};
		}

		private void treeColumns_AfterCheck(object sender, AdvTreeCellEventArgs e)
		{
			// The cell's parent is the row node; the cast skips rows of any other node type.
			ExcelImportColumnNode node = e.Cell.Parent as ExcelImportColumnNode;
			if (node != null)
			{
				node.ColumnInfo.ImportColumn = node.Checked;
			}
		}

		private void Initvalue(ExcelImportColumnsInfo value)
		{
			// Assigning the same object again does nothing: there is no rebuild and no change
			// notification.
			if (columnsinfo != value)
			{
				treeColumns.BeginUpdate();
				// Each old row is disposed before the clear so that it unhooks its handlers and
				// removes its hosted input from the tree.
				foreach (ExcelImportColumnNode item in treeColumns.Nodes)
					item.Dispose();
				treeColumns.Nodes.Clear();

				if (value != null)
				{
					foreach (ExcelImportColumnInfo column in value.GetList())
					{
						ExcelImportColumnNode node = new ExcelImportColumnNode(column);
						// The node must be in the tree before LoadData, because LoadData adds its
						// input control to the node's TreeControl.
						treeColumns.Nodes.Add(node);
						node.LoadData();
					}
				}
				// Removing with a new delegate works because delegates with the same target and
				// method compare equal.
				if (columnsinfo != null)
					columnsinfo.PropertyChanged -= new PropertyChangedEventHandler(columnsinfo_PropertyChanged);
				columnsinfo = value;
				if (columnsinfo != null)
					columnsinfo.PropertyChanged += new PropertyChangedEventHandler(columnsinfo_PropertyChanged);
				treeColumns.EndUpdate();
				OnPropertyChanged(nameof(Value));
			}
		}
		private void columnsinfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(nameof(Value));
		}
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		bool ICustomTradItem.TradSubItems
		{
			get
			{
				return false;
			}
		}

		void ICustomTradItem.DoTrad()
		{
			this.columnName.Text = Traduction.TradWord("&Nom");
			this.columnIndex.Text = Traduction.TradWord("&n°");
		}
	}
}
