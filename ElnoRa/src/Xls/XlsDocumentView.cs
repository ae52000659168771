/*
 * Shows a spreadsheet document as tabbed grids, with a toolbar holding a range-name box and a text
 * box bound to the selected cell. Read loads the document from a stream, builds a sheet view for
 * each of the first three sheets, and wires their edit, selection and formula-error events to this
 * control. Close unwinds that wiring in reverse, and Save writes the document back. A selection
 * change, from a grid or from the tab strip, looks up the matching cell and makes it the binding's
 * data source, so the toolbar text box edits that cell. isOpen sets the order of calls: Read acts
 * only when closed, and Save and Close act only when open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Xls;
using ValvoNia.UI;

namespace ElnoRa.Xls
{
	public class XlsDocumentView : SpUserControl
	{
		/// <summary>
		/// Created in the constructor and set to null only by NewDispose or Dispose; once it is
		/// null, HasName returns false.
		/// </summary>
		private XlsDocument xlsDocument;
		private DataGridViewX currentGrid;
		private XlsCell currentCell;
		private List<XlsSheetView> sheetViews;
		private bool isOpen;
		private bool isReadOnly;
		private IContainer components;
		private Bar toolBar;
		private TabStrip sheetTabStrip;
		private TextBoxItem cellTextBox;
		private PanelEx sheetPanel;
		private ComboBoxItem namesComboBox;
		private ButtonItem btnFunction;
		private ButtonItem btnOk;
		private BindingSource cellBindingSource;

		public bool ReadOnly
		{
			get
			{
				return this.isReadOnly;
			}
			// The flag is pushed to every grid that already exists, and Read applies it to the
			// grids it creates, so it can be set before or after loading.
			set
			{
				this.isReadOnly = value;
				foreach (XlsSheetView current in this.sheetViews)
				{
					current.DataGridView.ReadOnly = this.isReadOnly;
				}
			}
		}

		public XlsDocument XlsDocument
		{
			get
			{
				return this.xlsDocument;
			}
		}

		public XlsDocumentView()
		{
			this.InitializeComponent();
			this.cellTextBox.TextBox.Validated += new EventHandler(this.OnCellTextValidated);
			this.btnOk.Enabled = false;
			this.sheetViews = new List<XlsSheetView>();
			this.xlsDocument = new XlsDocument();
		}

		public bool HasName(string rangeName)
		{
			return this.xlsDocument != null && this.xlsDocument.HasName(rangeName);
		}

		public void Read(Stream stream)
		{
			if (!this.isOpen)
			{
				this.SuspendLayout();
				this.xlsDocument.Read(stream);
				this.xlsDocument.RecalcAuto = true;
				// Exactly three sheet views are built, for indexes 0 to 2, whatever the number of
				// sheets the document holds.
				for (int i = 0; i < 3; i++)
				{
					XlsSheetView xlsSheetView = new XlsSheetView(this.xlsDocument[i]);
					xlsSheetView.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.OnCellBeginEdit);
					xlsSheetView.CellEndEdit += new DataGridViewCellEventHandler(this.OnCellEndEdit);
					xlsSheetView.DataGridView.CurrentCellChanged += new EventHandler(this.OnCurrentCellChanged);
					xlsSheetView.XlsTable.CellFormulaValueError += new XlsCellValueChangingEventHandler(this.OnCellFormulaValueError);
					xlsSheetView.DataGridView.ReadOnly = this.isReadOnly;
					TabItem tabItem = new TabItem();
					tabItem.Name = xlsSheetView.XlsTable.Name;
					tabItem.Text = xlsSheetView.XlsTable.Name;
					// With AutoSelectAttachedControl set, choosing this tab shows the attached
					// grid, and OnSelectedTabChanged reads that grid back as the current grid.
					tabItem.AttachedControl = xlsSheetView.DataGridView;
					this.sheetViews.Add(xlsSheetView);
					this.sheetPanel.Controls.Add(xlsSheetView.DataGridView);
					this.sheetTabStrip.Tabs.Add(tabItem);
				}
				// The first sheet's grid becomes current, so OnCurrentCellChanged has a grid to
				// read even if no tab change is raised.
				this.currentGrid = this.sheetViews[0].DataGridView;
				this.sheetTabStrip.SelectedTabIndex = 0;
				this.namesComboBox.Items.AddRange(this.xlsDocument.GetNames());
				this.ResumeLayout();
				// isOpen is set last, so a second Read before Close does nothing.
				this.isOpen = true;
			}
		}

		public void Save(Stream stream)
		{
			if (this.isOpen)
			{
				this.xlsDocument.Save(stream);
			}
		}

		public void Close()
		{
			if (this.isOpen)
			{
				if (this.sheetViews != null)
				{
					this.sheetTabStrip.Tabs.Clear();
					this.currentGrid = null;
					// The document object is closed but kept, and the next Read loads into the
					// same instance.
					this.xlsDocument.Close();
					// Each view has the handlers Read added taken off, and its grid removed from
					// the panel, before the view is disposed.
					for (int i = this.sheetViews.Count - 1; i >= 0; i--)
					{
						XlsSheetView xlsSheetView = this.sheetViews[i];
						xlsSheetView.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.OnCellBeginEdit);
						xlsSheetView.CellEndEdit -= new DataGridViewCellEventHandler(this.OnCellEndEdit);
						xlsSheetView.DataGridView.CurrentCellChanged -= new EventHandler(this.OnCurrentCellChanged);
						xlsSheetView.XlsTable.CellFormulaValueError -= new XlsCellValueChangingEventHandler(this.OnCellFormulaValueError);
						this.sheetPanel.Controls.Remove(xlsSheetView.DataGridView);
						xlsSheetView.Dispose();
					}
					this.sheetViews.Clear();
					this.namesComboBox.Items.Clear();
				}
				this.isOpen = false;
			}
		}

		/// <summary>
		/// Unlike Close, this disposes the views and the document and sets both fields to null, and
		/// it leaves the tab strip and isOpen unchanged.
		/// </summary>
		public void NewDispose()
		{
			this.currentGrid = null;
			if (this.sheetViews != null)
			{
				for (int i = 0; i < this.sheetViews.Count; i++)
				{
					XlsSheetView xlsSheetView = this.sheetViews[i];
					xlsSheetView.DataGridView.CurrentCellChanged -= new EventHandler(this.OnCurrentCellChanged);
					xlsSheetView.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.OnCellBeginEdit);
					xlsSheetView.CellEndEdit -= new DataGridViewCellEventHandler(this.OnCellEndEdit);
					xlsSheetView.Dispose();
				}
				this.sheetViews.Clear();
				this.sheetViews = null;
			}
			if (this.xlsDocument != null)
			{
				this.xlsDocument.Dispose();
				this.xlsDocument = null;
			}
		}

		private void OnCellTextValidated(object sender, EventArgs e)
		{
			base.Refresh();
		}

		private void OnCurrentCellChanged(object sender, EventArgs e)
		{
			// Each check covers a state with no selected cell: no grid after Close, or no current
			// row or cell in an empty grid.
			if (this.currentGrid != null)
			{
				if (this.currentGrid.CurrentRow != null)
				{
					if (this.currentGrid.CurrentCell != null)
					{
						// The sheet is chosen by the current grid's index in sheetViews, which follows
						// the document order, and the row and column come from the grid's current position.
						this.currentCell = this.xlsDocument[this.sheetViews.FindIndex(v => v.DataGridView == this.currentGrid)][this.currentGrid.CurrentRow.Index][this.currentGrid.CurrentCell.ColumnIndex];
						string name = this.currentCell.GetName();
						// The names box changes only when the cell has a name, so an unnamed cell
						// leaves the previous text in place.
						if (!string.IsNullOrEmpty(name))
						{
							this.namesComboBox.Text = name;
						}
						// Swapping the data source rebinds the toolbar text box to the newly
						// selected cell.
						this.cellBindingSource.DataSource = this.currentCell;
					}
				}
			}
		}

		private void OnSelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			// The as cast yields null if the attached control is not a DataGridViewX, and
			// OnCurrentCellChanged then does nothing.
			this.currentGrid = (e.NewTab.AttachedControl as DataGridViewX);
			this.OnCurrentCellChanged(this, new EventArgs());
		}

		private void OnFunctionClick(object sender, EventArgs e)
		{
		}

		private void OnOkClick(object sender, EventArgs e)
		{
		}

		private void OnCellTextLostFocus(object sender, EventArgs e)
		{
			// Paired with OnCellTextGotFocus, this keeps the Ok button enabled only while the cell
			// text box has focus.
			this.btnOk.Enabled = false;
		}

		private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
		}

		private void OnCellTextGotFocus(object sender, EventArgs e)
		{
			this.btnOk.Enabled = true;
		}

		private void OnCellFormulaValueError(object sender, XlsCellValueChangingEventArgs e)
		{
			MessageBox.Show(cp.eab(29205) + e.NewValue, string.Empty);
			// Setting Cancel rejects the new value after the message, with that value appended,
			// has been shown.
			e.Cancel = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
				// Close runs first, so the views are unhooked and disposed before the document
				// itself is disposed.
				if (this.isOpen)
				{
					this.Close();
				}
				if (this.xlsDocument != null)
				{
					this.xlsDocument.Dispose();
				}
				this.xlsDocument = null;
				this.sheetViews = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The cell text box has two bindings: one writes back to the cell on validation and the
		/// other on every property change, and OnCellTextValidated then refreshes the control so
		/// the grids repaint.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(XlsDocumentView));
			this.components = new Container();
			this.toolBar = new Bar();
			this.namesComboBox = new ComboBoxItem();
			this.btnFunction = new ButtonItem();
			this.btnOk = new ButtonItem();
			this.cellTextBox = new TextBoxItem();
			this.cellBindingSource = new BindingSource(this.components);
			this.sheetTabStrip = new TabStrip();
			this.sheetPanel = new PanelEx();
			((ISupportInitialize)this.toolBar).BeginInit();
			((ISupportInitialize)this.cellBindingSource).BeginInit();
			base.SuspendLayout();
			this.toolBar.AntiAlias = true;
			this.toolBar.Dock = DockStyle.Top;
			this.toolBar.Font = new Font(cp.eab(29028), 9f);
			this.toolBar.IsMaximized = false;
			this.toolBar.Items.AddRange(new BaseItem[]
			{
				this.namesComboBox,
				this.btnFunction,
				this.btnOk,
				this.cellTextBox
			});
			this.toolBar.Location = new Point(0, 0);
			this.toolBar.Name = cp.eab(28785);
			this.toolBar.RoundCorners = false;
			this.toolBar.Size = new Size(723, 29);
			this.toolBar.Stretch = true;
			this.toolBar.Style = eDotNetBarStyle.Office2007;
			this.toolBar.TabIndex = 0;
			this.toolBar.TabStop = false;
			this.toolBar.Text = cp.eab(29357);
			this.namesComboBox.ComboWidth = 160;
			this.namesComboBox.DropDownHeight = 106;
			this.namesComboBox.DropDownStyle = ComboBoxStyle.DropDown;
			this.namesComboBox.ItemHeight = 18;
			this.namesComboBox.Name = cp.eab(28744);
			this.btnFunction.Icon = (Icon)componentResourceManager.GetObject(cp.eab(28736));
			this.btnFunction.Name = cp.eab(29073);
			this.btnFunction.Tooltip = cp.eab(28781);
			this.btnFunction.Click += new EventHandler(this.OnFunctionClick);
			this.btnOk.Icon = (Icon)componentResourceManager.GetObject(cp.eab(28772));
			this.btnOk.Name = cp.eab(29375);
			this.btnOk.Text = cp.eab(29365);
			this.btnOk.Tooltip = cp.eab(29365);
			this.btnOk.Click += new EventHandler(this.OnOkClick);
			this.cellTextBox.ButtonCustom2.DisplayPosition = eButtonDisplayPosition.Right;
			this.cellTextBox.DataBindings.Add(new Binding(cp.eab(29376), this.cellBindingSource, cp.eab(29383), true, DataSourceUpdateMode.OnValidation));
			this.cellTextBox.DataBindings.Add(new Binding(cp.eab(29394), this.cellBindingSource, cp.eab(29394), true, DataSourceUpdateMode.OnPropertyChanged));
			this.cellTextBox.Name = cp.eab(29436);
			this.cellTextBox.Stretch = true;
			this.cellTextBox.TextBoxWidth = 150;
			this.cellTextBox.WatermarkColor = SystemColors.GrayText;
			this.cellTextBox.GotFocus += new EventHandler(this.OnCellTextGotFocus);
			this.cellTextBox.LostFocus += new EventHandler(this.OnCellTextLostFocus);
			this.cellBindingSource.DataSource = typeof(XlsCell);
			this.sheetTabStrip.AutoSelectAttachedControl = true;
			this.sheetTabStrip.CanReorderTabs = true;
			this.sheetTabStrip.CloseButtonVisible = false;
			this.sheetTabStrip.Cursor = Cursors.Default;
			this.sheetTabStrip.Dock = DockStyle.Bottom;
			this.sheetTabStrip.ForeColor = Color.Black;
			this.sheetTabStrip.Location = new Point(0, 378);
			this.sheetTabStrip.Name = cp.eab(28950);
			this.sheetTabStrip.SelectedTab = null;
			this.sheetTabStrip.SelectedTabFont = new Font(cp.eab(29183), 8.25f, FontStyle.Bold);
			this.sheetTabStrip.Size = new Size(723, 23);
			this.sheetTabStrip.Style = eTabStripStyle.Office2007;
			this.sheetTabStrip.TabIndex = 1;
			this.sheetTabStrip.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			this.sheetTabStrip.Text = cp.eab(29081);
			this.sheetTabStrip.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(this.OnSelectedTabChanged);
			this.sheetPanel.CanvasColor = SystemColors.Control;
			this.sheetPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.sheetPanel.DisabledBackColor = Color.Empty;
			this.sheetPanel.Dock = DockStyle.Fill;
			this.sheetPanel.Location = new Point(0, 29);
			this.sheetPanel.Name = cp.eab(29344);
			this.sheetPanel.Size = new Size(723, 349);
			this.sheetPanel.Style.Alignment = StringAlignment.Center;
			this.sheetPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.sheetPanel.Style.Border = eBorderType.SingleLine;
			this.sheetPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.sheetPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.sheetPanel.Style.GradientAngle = 90;
			this.sheetPanel.TabIndex = 2;
			base.Controls.Add(this.sheetPanel);
			base.Controls.Add(this.sheetTabStrip);
			base.Controls.Add(this.toolBar);
			base.Name = cp.eab(29136);
			base.Size = new Size(723, 401);
			((ISupportInitialize)this.toolBar).EndInit();
			((ISupportInitialize)this.cellBindingSource).EndInit();
			base.ResumeLayout(false);
		}
	}
}
