/*
 * Edits the options for importing a bill of materials from Excel, CSV or XML files, extending the
 * shared import options form with an Excel tab for start row, sheet, property mapping and row
 * exclusions. The caller assigns ExcelImportOptions before HandleEvents, and UpdateBinding points
 * every binding source at that instance and its parts. OnLoad builds both grids from the current
 * options. Each path or option change runs the file through the converter into a part tree, shown
 * in the tree view and copied into the shared cam3D field. A preview button opens a non-modal
 * viewer window that is reused until it is closed, and Reset empties the mapping after
 * confirmation, then rebinds and reloads.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ElnoRa;
using ElnoRa.Xls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Import.Nomenclature.Excel;
using ValvoNia.UI.Cad;
using Jalvavel.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SpCad = ValvoNia.Cad.Import.Nomenclature;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
  using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

  /// <summary>
  /// Adds Excel-specific controls and behaviour to the base import options form, which provides the
  /// tabs, binding sources, error provider and the cam3D and importOptions fields used here.
  /// </summary>
  public class FormImportExcelOptions : FormImportOptions
  {
    /// <summary>
    /// Rebuilt by the ExcelImportOptions setter from the unit and ExcelOptions, and given the
    /// current unit again before each conversion in UpdateExcel.
    /// </summary>
    private SpCad.Excel.ExcelConverter _excelConverter;
    private ExcelBomImportOptions _excelOptions;
    /// <summary>
    /// Created lazily by ShowExcel and set back to null when the preview dialog closes.
    /// </summary>
    private ExcelViewer _excelViewer;

    /// <summary>
    /// Owns bsExcelOptions, exclusionsBindingSource and tiExcel, which are created with it in
    /// InitializeComponent and disposed with it in Dispose.
    /// </summary>
    private IContainer _components;
    /// <summary>
    /// Its SelectedIndex is bound to BomType on bsOptions, so choosing an item writes the option
    /// directly.
    /// </summary>
    internal SpComboboxEnumBinded spcbBomType;
    internal BindingSource bsExcelOptions;
    internal DevComponents.DotNetBar.LabelX lblCSVSeparator;
    /// <summary>
    /// Bound to CsvSperator, limited to one character, and enabled only for CSV by UpdateForm.
    /// </summary>
    internal SPTextBox tbCSVSeparator;
    internal DevComponents.DotNetBar.LabelX lblFormat;
    internal PanelEx pnlExcel;
    internal System.Windows.Forms.Label lblModel;
    internal FileTextBox ftbModel;
    internal ElnoRa.Data.Cad.Cam3DTreeviewControl cam3DTreeviewControl;
    internal DevComponents.DotNetBar.LabelX lblFirstRowIndex;
    internal TabItem tiExcel;
    internal ButtonX btnShowExcel;
    /// <summary>
    /// Child list of bsExcelOptions with data member Exclusions, so it follows whichever
    /// ExcelOptions instance bsExcelOptions holds.
    /// </summary>
    internal BindingSource exclusionsBindingSource;
    internal DevComponents.DotNetBar.LabelX lblExcelSheet;
    /// <summary>
    /// Bound to Sheet, with a minimum of 0.
    /// </summary>
    internal SpIntegerInput spiSheetNumber;
    internal SP_DataGridViewX spdgvExcelConstraint;
    internal SP_DataGridViewX spdgvExcel;
    internal ButtonX btnReset;
    /// <summary>
    /// Bound to FirstLine, with a minimum of 0.
    /// </summary>
    internal SpIntegerInput iiLigne;
    /// <summary>
    /// Bound to UseOriginalHeaders on bsExcelOptions.
    /// </summary>
    private DevComponents.DotNetBar.Controls.CheckBoxX _cbXmlHeaders;
    internal System.Windows.Forms.Label label1;

    public ExcelBomImportOptions ExcelImportOptions
    {
      // Returns the same instance that the setter stored, not a copy.
      get => _excelOptions;
      // Setting the options rebuilds the converter with their unit and pushes the unit to the tree
      // view. Set this before HandleEvents, which subscribes to the instance held here. Call
      // UnhandleEvents before assigning another instance, so the unsubscribe reaches the same
      // object.
      set
      {
        // The next line reads value.Unit at once, so a null value cannot be assigned.
        _excelOptions = value;
        _excelConverter = new SpCad.Excel.ExcelConverter(_excelOptions.Unit, _excelOptions.ExcelOptions);
        cam3DTreeviewControl.Unit = _excelOptions.Unit;
        // The base form also holds this instance, so its own checks and bindings read the same
        // options.
        importOptions = value;
      }
    }

    public FormImportExcelOptions()
    {
      // Must run first, because the tab reordering below works on the tabs it creates.
      InitializeComponent();
      // InitializeComponent appends tiExcel at the end of the tabs. It is removed and reinserted
      // at index 1 so the Excel tab always sits second, and it is never listed twice.
      if (ts.Tabs.Contains(tiExcel))
        ts.Tabs.Remove(tiExcel);
      ts.Tabs.Insert(1, tiExcel);
      // The combo lists the values of LinkBomType.
      spcbBomType.Type = typeof (LinkBomType);
      // Hides the LinkBomType item whose integer value is 2 from the format combo.
      spcbBomType.ExcludedItems = new int[1] { 2 };
    }

    public override void HandleEvents()
    {
      // The base subscriptions are made first. Each call adds one more subscription per event, so
      // calls must be paired with UnhandleEvents.
      base.HandleEvents();
      // Requires _excelOptions to be set, otherwise this dereference fails.
      _excelOptions.PropertyChanged += new PropertyChangedEventHandler(ImportOptionsPropertyChanged);
      btnReset.Click += new EventHandler(btnReset_Click);
      ftbModel.TextChanged += new EventHandler(OnModelPathChanged);
      exclusionsBindingSource.AddingNew += new AddingNewEventHandler(OnNewConstraint);
      btnShowExcel.Click += new EventHandler(btnShowExcel_Click);
    }

    public override void UnhandleEvents()
    {
      base.UnhandleEvents();
      // The new delegates match the ones added in HandleEvents by target and method, so they
      // remove those subscriptions.
      btnReset.Click -= new EventHandler(btnReset_Click);
      exclusionsBindingSource.AddingNew -= new AddingNewEventHandler(OnNewConstraint);
      _excelOptions.PropertyChanged -= new PropertyChangedEventHandler(ImportOptionsPropertyChanged);
      ftbModel.TextChanged -= new EventHandler(OnModelPathChanged);
      btnShowExcel.Click -= new EventHandler(btnShowExcel_Click);
    }

    /// <summary>
    /// Validation fails only for CSV with an empty separator. Every other case defers to the base
    /// checks.
    /// </summary>
    public override bool Verify() => _excelOptions.BomType != LinkBomType.Csv || _excelOptions.BomType == LinkBomType.Csv && !string.IsNullOrEmpty(tbCSVSeparator.Text) ? base.Verify() : false;

    public override void UpdateForm()
    {
      base.UpdateForm();
      // Any BomType other than these three leaves the filter and the separator box as they were.
      switch (_excelOptions.BomType)
      {
        case LinkBomType.Excel:
          // The text before the bar is what the file dialog shows; the patterns after it are what
          // it matches.
          ftbModel.Filter = "Fichiers Excel (*.xlsx;*.xls;*.xlsm;*.xltx)|*.xlsx;*.xls;*.xlsm;*.xltx";
          tbCSVSeparator.Enabled = false;
          tbCSVSeparator.MandatoryField = false;
          break;
        case LinkBomType.Csv:
          ftbModel.Filter = "Fichiers CSV (.csv)|*.csv";
          tbCSVSeparator.MandatoryField = true;
          tbCSVSeparator.Enabled = true;
          break;
        case LinkBomType.Xml:
          ftbModel.Filter = "Fichiers xml (.xml)|*.xml";
          tbCSVSeparator.Enabled = false;
          tbCSVSeparator.MandatoryField = false;
          break;
      }
      // The error mark is driven by the bound option, not the text box, and only for CSV with no
      // separator.
      if (_excelOptions.BomType != LinkBomType.Csv || !string.IsNullOrEmpty(_excelOptions.ExcelOptions.CsvSperator))
        return;
      // Example: CSV with CsvSperator "" gets the mark, while CSV with ";" or Excel with ""
      // returns early.
      errorProvider.SetError((Control) tbCSVSeparator, Traduction.TradWord("Obligatoire"));
    }

    protected void LoadExcelGrid()
    {
      // Columns are cleared first because this runs on load and again after a reset. Without the
      // clear, the columns would be added twice.
      spdgvExcel.Columns.Clear();
      // Empty cells in the mapping grid display "-".
      spdgvExcel.DefaultCellStyle.NullValue = (object) "-";
      // The frozen node column indents the next column's text, which gives the property names
      // their tree layout.
      NodeColumn nodeColumn = SP_DataGridViewColumn.AddNodeColumn();
      nodeColumn.IndentNextColumnText = true;
      nodeColumn.Frozen = true;
      this.spdgvExcel.Columns.Add((DataGridViewColumn) nodeColumn);
      // Shows each property's Name as a label, so names are displayed rather than typed in.
      DevComponents.DotNetBar.Controls.DataGridViewLabelXColumn gridViewLabelXcolumn = new DevComponents.DotNetBar.Controls.DataGridViewLabelXColumn();
      gridViewLabelXcolumn.HeaderText = Traduction.TradWord("Propriété");
      gridViewLabelXcolumn.DataPropertyName = "Name";
      gridViewLabelXcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      gridViewLabelXcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      gridViewLabelXcolumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      gridViewLabelXcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.spdgvExcel.Columns.Add((DataGridViewColumn) gridViewLabelXcolumn);
      // Nullable integer columns let a cell stay empty instead of forcing a number.
      NullableIntegerInputColumn offsetInputColumn = new NullableIntegerInputColumn();
      offsetInputColumn.HeaderText = Traduction.TradWord("Offset ligne");
      offsetInputColumn.DataPropertyName = "Offset";
      offsetInputColumn.ShowUpDown = true;
      offsetInputColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      offsetInputColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      offsetInputColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      offsetInputColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.spdgvExcel.Columns.Add((DataGridViewColumn) offsetInputColumn);
      NullableIntegerInputColumn integerInputColumn1 = new NullableIntegerInputColumn();
      integerInputColumn1.DataPropertyName = "Sheet";
      integerInputColumn1.HeaderText = Traduction.TradWord("Feuille");
      integerInputColumn1.ShowUpDown = true;
      integerInputColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      integerInputColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      integerInputColumn1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      integerInputColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.spdgvExcel.Columns.Add((DataGridViewColumn) integerInputColumn1);
      // Plain text column, so Expression is edited as free text.
      DataGridViewTextBoxColumn columnToAdd = new DataGridViewTextBoxColumn();
      columnToAdd.HeaderText = Traduction.TradWord("Formule");
      columnToAdd.DataPropertyName = "Expression";
      columnToAdd.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      columnToAdd.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      columnToAdd.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      columnToAdd.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.spdgvExcel.Columns.Add((DataGridViewColumn) columnToAdd);
      NullableIntegerInputColumn integerInputColumn2 = new NullableIntegerInputColumn();
      integerInputColumn2.DataPropertyName = "RowOffset";
      integerInputColumn2.HeaderText = Traduction.TradWord("Offset ligne");
      integerInputColumn2.ShowUpDown = true;
      integerInputColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      integerInputColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      integerInputColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      integerInputColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.spdgvExcel.Columns.Add((DataGridViewColumn) integerInputColumn2);
      // Turn off auto-generation before binding, so only the columns declared above appear.
      spdgvExcel.AutoGenerateColumns = false;
      // The view table wraps whatever Properties instance is current. A reset replaces that
      // instance, so the grid must be rebound afterwards.
      spdgvExcel.DataSource = (object) new BomPropertyViewTable(_excelOptions.ExcelOptions.Properties);
    }

    /// <summary>
    /// Rebuilds the exclusion grid. It binds to exclusionsBindingSource, whose data member is
    /// Exclusions on bsExcelOptions.
    /// </summary>
    protected void LoadExcelConstraintGrid()
    {
      // Cleared first for the same reason as the mapping grid, since Reset reloads this grid as
      // well.
      spdgvExcelConstraint.Columns.Clear();
      DataGridViewTextBoxColumn columnToAdd = new DataGridViewTextBoxColumn();
      columnToAdd.DataPropertyName = "Value";
      columnToAdd.HeaderText = Traduction.TradWord("Valeur");
      columnToAdd.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      columnToAdd.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      columnToAdd.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      columnToAdd.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.spdgvExcelConstraint.Columns.Add((DataGridViewColumn) columnToAdd);
      // ExcelRow is edited with spin buttons.
      DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn integerInputColumn = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
      integerInputColumn.HeaderText = Traduction.TradWord("Ligne");
      integerInputColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      integerInputColumn.DataPropertyName = "ExcelRow";
      integerInputColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      integerInputColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      integerInputColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
      integerInputColumn.ShowUpDown = true;
      this.spdgvExcelConstraint.Columns.Add((DataGridViewColumn) integerInputColumn);
      spdgvExcelConstraint.AutoGenerateColumns = false;
      // Edits land in the current options' Exclusions list through this binding source.
      spdgvExcelConstraint.DataSource = (object) exclusionsBindingSource;
    }

    /// <summary>
    /// Rebuilds the part tree from the file path. An empty path clears the tree and leaves cam3D
    /// unchanged.
    /// </summary>
    private void UpdateExcel()
    {
      // A null or empty path takes the else branch.
      if (!string.IsNullOrEmpty(ftbModel.Text))
      {
        // Sync the converter unit before converting, so parsed lengths use the unit selected now.
        _excelConverter.Unit = _excelOptions.Unit;
        cam3DTreeviewControl.Unit = _excelOptions.Unit;
        // The converter reads the file at the path itself, and the tree view receives the
        // resulting part structure.
        cam3DTreeviewControl.SetCam3D(_excelConverter.ToCam3D(ftbModel.Text));
        // The shared result is taken from the tree view, so what the form keeps matches what is
        // shown.
        cam3D = cam3DTreeviewControl.Cam3D;
      }
      else
        cam3DTreeviewControl.SetCam3D((Cam3D) null);
    }

    /// <summary>
    /// Fires on every text change, including typing, so a conversion is attempted for each
    /// non-empty intermediate text.
    /// </summary>
    private void OnModelPathChanged(object sender, EventArgs e) => UpdateExcel();

    /// <summary>
    /// Previews the path currently in the text box, which can differ from the file last converted.
    /// </summary>
    private void btnShowExcel_Click(object sender, EventArgs e) => ShowExcel(ftbModel.Text);

    /// <summary>
    /// Reset runs only after the user answers Yes. Exclusions are cleared in place, Properties gets
    /// a new empty set, and start row and sheet return to 0.
    /// </summary>
    private void btnReset_Click(object sender, EventArgs e)
    {
      // Any answer other than Yes, including closing the box, leaves the options untouched.
      if (ElnoRa.MessageBox.Show(Traduction.TradWord("Merci de confirmer la suppression de la liste: '"), "", SP_Message_Image.Question, MessageBoxButtons.YesNo) != DialogResult.Yes)
        return;
      // Exclusions is emptied in place, so the list behind exclusionsBindingSource stays the same
      // object, whereas Properties gets a new instance that the grid must be rebound to.
      _excelOptions.ExcelOptions.Exclusions.Clear();
      _excelOptions.ExcelOptions.Properties = new BomProperties();
      _excelOptions.ExcelOptions.FirstLine = 0;
      _excelOptions.ExcelOptions.Sheet = 0;
      // Rebind before reloading the grids so they pick up the new Properties instance.
      UpdateBinding();
      // Rebuilds the mapping grid on the new empty Properties through a fresh
      // BomPropertyViewTable.
      LoadExcelGrid();
      LoadExcelConstraintGrid();
    }

    /// <summary>
    /// Opens or reuses a non-modal preview owned by this form. A path that does not exist does
    /// nothing.
    /// </summary>
    private void ShowExcel(string path)
    {
      // File.Exists also returns false for a null or empty path, so neither opens a window.
      if (File.Exists(path))
      {
        if (_excelViewer == null)
        {
          _excelViewer = new ExcelViewer();
          _excelViewer.Dock = DockStyle.Fill;
        }
        // The dialog and viewer are built once and reused. Their title is set only at creation, so
        // a later path keeps the first title.
        if (excelPreviewDialog == null)
        {
          excelPreviewDialog = new FormBaseDialog();
          excelPreviewDialog.Text = path;
          excelPreviewDialog.WindowState = FormWindowState.Maximized;
          excelPreviewDialog.pnlPrincipal.Controls.Add((Control) _excelViewer);
          excelPreviewDialog.SizeGripStyle = SizeGripStyle.Show;
          excelPreviewDialog.StartPosition = FormStartPosition.CenterScreen;
          excelPreviewDialog.Sizable = true;
          // Clearing both references on close lets the next call rebuild instead of reusing a
          // disposed window.
          excelPreviewDialog.FormClosed += new FormClosedEventHandler(ExcelPreviewDialog_FormClosed);
          // As an owned form it stays above this form and minimizes with it.
          excelPreviewDialog.Owner = (Form) this;
        }
        // Always true here, because the block above creates the dialog when it is missing.
        if (excelPreviewDialog != null)
        {
          if (excelPreviewDialog.Visible)
          {
            // BringToFront does not restore a minimized window, so the window is restored through
            // the native call instead.
            if (excelPreviewDialog.WindowState == FormWindowState.Minimized)
              WinApi.ShowWindow(excelPreviewDialog.Handle, WinApi.ShowWindowCommands.Restore);
            else
              excelPreviewDialog.BringToFront();
          }
          else
            excelPreviewDialog.Show();
          // Separator and path are reassigned on every call, so showing the preview again reflects
          // the current separator and file.
          _excelViewer.CsvSeparator = _excelOptions.ExcelOptions.CsvSperator;
          _excelViewer.ExcelFilePath = path;
        }
      }
    }

    /// <summary>
    /// A new exclusion row starts with an empty value and row 0.
    /// </summary>
    private void OnNewConstraint(object sender, AddingNewEventArgs e) => e.NewObject = (object) new BomConstraint(string.Empty, 0);

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The mapping grid reads _excelOptions, so the options must be assigned before the form
      // loads.
      LoadExcelGrid();
      LoadExcelConstraintGrid();
    }

    /// <summary>
    /// Close the preview first. It is owned by this form and would otherwise outlive the settings.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // Only a visible preview is closed; a created but hidden one is left alone.
      if (excelPreviewDialog != null && excelPreviewDialog.Visible)
        excelPreviewDialog.Close();
      base.OnFormClosing(e);
    }

    /// <summary>
    /// A unit change clears the path. That fires TextChanged, which empties the tree, and then the
    /// tree is rebuilt here too. Any other option change just rebuilds the tree from the current
    /// path.
    /// </summary>
    protected override void ImportOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The base handling runs before the path is cleared and the tree rebuilt.
      base.ImportOptionsPropertyChanged(sender, e);
      // Setting "" raises TextChanged only if the path was not already empty. In both cases the
      // UpdateExcel call below then finds an empty path and clears the tree.
      if (e.PropertyName == "Unit")
        ftbModel.Text = "";
      UpdateExcel();
    }

    /// <summary>
    /// Every sub-options binding is pointed at the current _excelOptions. Call this after replacing
    /// the options or any of their parts, or the controls stay bound to the old objects.
    /// </summary>
    protected override void UpdateBinding()
    {
      // The form-level source first, then each sub-options control. Every line dereferences a part
      // of _excelOptions, so all these parts must be non-null.
      bsOptions.DataSource = (object) _excelOptions;
      tecnometalOptionControl.bsOptions.DataSource = (object) _excelOptions.TecnometalOptions;
      bsExcelOptions.DataSource = (object) _excelOptions.ExcelOptions;
      dstvOptionsControl.DstvOptions = _excelOptions.DstvOptions;
      bsStepOptions.DataSource = (object) _excelOptions.StepImportOptions;
      stepImportOptionsControl.bsOptions.DataSource = (object) _excelOptions.StepImportOptions.StepOptions;
      // Toolings and DstvOptions are handed to their controls as properties rather than through a
      // binding source.
      autocadToolingOptionControl.Toolings = _excelOptions.AutocadOptions.Toolings;
      autocadDrillingOptionsControl.DrillingsBindingSource.DataSource = (object) _excelOptions.AutocadOptions.Drillings;
      autocadOptionControl.bsOptions.DataSource = (object) _excelOptions.AutocadOptions;
    }

    /// <summary>
    /// Disposes the container that holds the binding sources and tab item, then the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only on an explicit dispose, and only if InitializeComponent created the container.
      if (disposing && _components != null)
        this._components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the Excel tab and its bindings: the separator, header check box, sheet and start-row
    /// inputs are bound to bsExcelOptions, the format combo to bsOptions, and
    /// exclusionsBindingSource to Exclusions. bsExcelOptions starts on the ExcelOptions type until
    /// UpdateBinding gives it an instance, and tiExcel is appended to ts, where the constructor
    /// moves it.
    /// </summary>
    private void InitializeComponent()
    {
      this._components = (IContainer) new Container();
      DataGridViewCellStyle defaultCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle defaultCellStyle2 = new DataGridViewCellStyle();
      DataGridViewCellStyle defaultCellStyle3 = new DataGridViewCellStyle();
      DataGridViewCellStyle defaultCellStyle4 = new DataGridViewCellStyle();
      DataGridViewCellStyle defaultCellStyle5 = new DataGridViewCellStyle();
      DataGridViewCellStyle headersDefaultCellStyle = new DataGridViewCellStyle();
      this.lblFormat = new DevComponents.DotNetBar.LabelX();
      this.tbCSVSeparator = new SPTextBox();
      this.bsExcelOptions = new BindingSource(this._components);
      this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
      this.tiExcel = new TabItem(this._components);
      this.pnlExcel = new PanelEx();
      this.label1 = new System.Windows.Forms.Label();
      this._cbXmlHeaders = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.btnReset = new ButtonX();
      this.spdgvExcelConstraint = new SP_DataGridViewX();
      this.spdgvExcel = new SP_DataGridViewX();
      this.lblExcelSheet = new DevComponents.DotNetBar.LabelX();
      this.spiSheetNumber = new SpIntegerInput();
      this.btnShowExcel = new ButtonX();
      this.lblModel = new System.Windows.Forms.Label();
      this.ftbModel = new FileTextBox();
      this.cam3DTreeviewControl = new ElnoRa.Data.Cad.Cam3DTreeviewControl();
      this.lblFirstRowIndex = new DevComponents.DotNetBar.LabelX();
      this.iiLigne = new SpIntegerInput();
      this.spcbBomType = new SpComboboxEnumBinded();
      this.exclusionsBindingSource = new BindingSource(this._components);
      this.pnlGeneral.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.bsOptions).BeginInit();
      this.pnlDstv.SuspendLayout();
      this.pnlAutocad.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.superTabControl).BeginInit();
      this.superTabControl.SuspendLayout();
      this.superTabControlPanel1.SuspendLayout();
      this.superTabControlPanel2.SuspendLayout();
      this.superTabControlPanel3.SuspendLayout();
      this.gpGeometries.SuspendLayout();
      this.General.SuspendLayout();
      this.pnlStep.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.errorProvider).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.stcStep).BeginInit();
      this.stcStep.SuspendLayout();
      this.superTabControlPanel4.SuspendLayout();
      this.gpGeneral.SuspendLayout();
      this.superTabControlPanel5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.bsStepOptions).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.stateBar).BeginInit();
      this.pnlPrincipal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.bsExcelOptions).BeginInit();
      this.pnlExcel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.spdgvExcelConstraint).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.spdgvExcel).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.spiSheetNumber).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.iiLigne).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.exclusionsBindingSource).BeginInit();
      this.SuspendLayout();
      this.ts.Tabs.Add(this.tiExcel);
      this.pnlGeneral.Style.Alignment = StringAlignment.Center;
      this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlGeneral.Style.GradientAngle = 90;
      this.pnlDstv.Style.Alignment = StringAlignment.Center;
      this.pnlDstv.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlDstv.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlDstv.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlDstv.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlDstv.Style.GradientAngle = 90;
      this.pnlAutocad.Style.Alignment = StringAlignment.Center;
      this.pnlAutocad.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlAutocad.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlAutocad.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlAutocad.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlAutocad.Style.GradientAngle = 90;
      this.superTabControl.ControlBox.CloseBox.Name = "";
      this.superTabControl.ControlBox.MenuBox.Name = "";
      this.superTabControl.ControlBox.Name = "";
      this.superTabControl.ControlBox.SubItems.AddRange(new BaseItem[2]
      {
        (BaseItem) this.superTabControl.ControlBox.MenuBox,
        (BaseItem) this.superTabControl.ControlBox.CloseBox
      });
      this.superTabControl.Controls.SetChildIndex((Control) this.superTabControlPanel3, 0);
      this.superTabControl.Controls.SetChildIndex((Control) this.superTabControlPanel2, 0);
      this.superTabControl.Controls.SetChildIndex((Control) this.superTabControlPanel1, 0);
      this.autocadOptionControl.Size = new Size(807, 505);
      this.autocadDrillingOptionsControl.Size = new Size(807, 505);
      this.autocadToolingOptionControl.Size = new Size(807, 505);
      this.gpGeometries.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpGeometries.Style.BackColorGradientAngle = 90;
      this.gpGeometries.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpGeometries.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpGeometries.Style.BorderBottomWidth = 1;
      this.gpGeometries.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpGeometries.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpGeometries.Style.BorderLeftWidth = 1;
      this.gpGeometries.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpGeometries.Style.BorderRightWidth = 1;
      this.gpGeometries.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpGeometries.Style.BorderTopWidth = 1;
      this.gpGeometries.Style.CornerDiameter = 4;
      this.gpGeometries.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpGeometries.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.gpGeometries.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpGeometries.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpGeometries.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpGeometries.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.General.Controls.Add((Control) this.lblFormat);
      this.General.Controls.Add((Control) this.tbCSVSeparator);
      this.General.Controls.Add((Control) this.lblCSVSeparator);
      this.General.Controls.Add((Control) this.spcbBomType);
      this.General.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.General.Style.BackColorGradientAngle = 90;
      this.General.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.General.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.General.Style.BorderBottomWidth = 1;
      this.General.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.General.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.General.Style.BorderLeftWidth = 1;
      this.General.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.General.Style.BorderRightWidth = 1;
      this.General.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.General.Style.BorderTopWidth = 1;
      this.General.Style.CornerDiameter = 4;
      this.General.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.General.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.General.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.General.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.General.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.General.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.General.Controls.SetChildIndex((Control) this.spcbBomType, 0);
      this.General.Controls.SetChildIndex((Control) this.lblCSVSeparator, 0);
      this.General.Controls.SetChildIndex((Control) this.tbCSVSeparator, 0);
      this.General.Controls.SetChildIndex((Control) this.lblFormat, 0);
      this.General.Controls.SetChildIndex((Control) this.cbErrorManagement, 0);
      this.lblDstvOpt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.cbDstvGeom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblAutocadOpt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.cbAutocadGeom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.cbStepGeom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.pnlStep.Style.Alignment = StringAlignment.Center;
      this.pnlStep.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlStep.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlStep.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlStep.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlStep.Style.GradientAngle = 90;
      this.lblStepOpt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblTecnometalOpt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.cbTecnometalGeom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.stcStep.ControlBox.CloseBox.Name = "";
      this.stcStep.ControlBox.MenuBox.Name = "";
      this.stcStep.ControlBox.Name = "";
      this.stcStep.ControlBox.SubItems.AddRange(new BaseItem[2]
      {
        (BaseItem) this.stcStep.ControlBox.MenuBox,
        (BaseItem) this.stcStep.ControlBox.CloseBox
      });
      this.stcStep.Controls.SetChildIndex((Control) this.superTabControlPanel5, 0);
      this.stcStep.Controls.SetChildIndex((Control) this.superTabControlPanel4, 0);
      this.gpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpGeneral.Style.BackColorGradientAngle = 90;
      this.gpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpGeneral.Style.BorderBottomWidth = 1;
      this.gpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpGeneral.Style.BorderLeftWidth = 1;
      this.gpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpGeneral.Style.BorderRightWidth = 1;
      this.gpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpGeneral.Style.BorderTopWidth = 1;
      this.gpGeneral.Style.CornerDiameter = 4;
      this.gpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.gpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.cbShowFormImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.ignoredBlockControl.Size = new Size(791, 505);
      this.cbErrorManagement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.pnlPrincipal.Controls.Add((Control) this.pnlExcel);
      this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      this.pnlPrincipal.Controls.SetChildIndex((Control) this.ts, 0);
      this.pnlPrincipal.Controls.SetChildIndex((Control) this.pnlGeneral, 0);
      this.pnlPrincipal.Controls.SetChildIndex((Control) this.pnlDstv, 0);
      this.pnlPrincipal.Controls.SetChildIndex((Control) this.pnlAutocad, 0);
      this.pnlPrincipal.Controls.SetChildIndex((Control) this.pnlStep, 0);
      this.pnlPrincipal.Controls.SetChildIndex((Control) this.tecnometalOptionControl, 0);
      this.pnlPrincipal.Controls.SetChildIndex((Control) this.pnlExcel, 0);
      this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblFormat.Location = new Point(6, 42);
      this.lblFormat.Name = "lblFormat";
      this.lblFormat.Size = new Size(100, 23);
      this.lblFormat.TabIndex = 9;
      this.lblFormat.Text = "Type de Nomenclature";
      this.tbCSVSeparator.Border.Class = "TextBoxBorder";
      this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", (object) this.bsExcelOptions, "CsvSperator", true, DataSourceUpdateMode.OnPropertyChanged));
      this.tbCSVSeparator.DisabledBackColor = Color.White;
      this.tbCSVSeparator.Enabled = false;
      this.tbCSVSeparator.FocusHighlightColor = SystemColors.Window;
      this.tbCSVSeparator.FocusHighlightEnabled = true;
      this.tbCSVSeparator.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.tbCSVSeparator.Location = new Point(121, 81);
      this.tbCSVSeparator.MaxLength = 1;
      this.tbCSVSeparator.Name = "tbCSVSeparator";
      this.tbCSVSeparator.Size = new Size(25, 20);
      this.tbCSVSeparator.TabIndex = 3;
      this.tbCSVSeparator.TextAlign = HorizontalAlignment.Center;
      this.bsExcelOptions.DataSource = (object) typeof (ExcelOptions);
      this.lblCSVSeparator.BackColor = Color.Transparent;
      this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblCSVSeparator.Location = new Point(6, 83);
      this.lblCSVSeparator.Name = "lblCSVSeparator";
      this.lblCSVSeparator.Size = new Size(90, 18);
      this.lblCSVSeparator.TabIndex = 11;
      this.lblCSVSeparator.Text = "Séparateur CSV";
      this.tiExcel.AttachedControl = (Control) this.pnlExcel;
      this.tiExcel.Name = "tiExcel";
      this.tiExcel.Text = "Excel";
      this.pnlExcel.CanvasColor = SystemColors.Control;
      this.pnlExcel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
      this.pnlExcel.Controls.Add((Control) this.label1);
      this.pnlExcel.Controls.Add((Control) this._cbXmlHeaders);
      this.pnlExcel.Controls.Add((Control) this.btnReset);
      this.pnlExcel.Controls.Add((Control) this.spdgvExcelConstraint);
      this.pnlExcel.Controls.Add((Control) this.spdgvExcel);
      this.pnlExcel.Controls.Add((Control) this.lblExcelSheet);
      this.pnlExcel.Controls.Add((Control) this.spiSheetNumber);
      this.pnlExcel.Controls.Add((Control) this.btnShowExcel);
      this.pnlExcel.Controls.Add((Control) this.lblModel);
      this.pnlExcel.Controls.Add((Control) this.ftbModel);
      this.pnlExcel.Controls.Add((Control) this.cam3DTreeviewControl);
      this.pnlExcel.Controls.Add((Control) this.lblFirstRowIndex);
      this.pnlExcel.Controls.Add((Control) this.iiLigne);
      this.pnlExcel.DisabledBackColor = Color.Empty;
      this.pnlExcel.Dock = DockStyle.Fill;
      this.pnlExcel.Location = new Point(0, 27);
      this.pnlExcel.Name = "pnlExcel";
      this.pnlExcel.Size = new Size(876, 505);
      this.pnlExcel.Style.Alignment = StringAlignment.Center;
      this.pnlExcel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlExcel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlExcel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlExcel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlExcel.Style.GradientAngle = 90;
      this.pnlExcel.TabIndex = 43;
      this.label1.AutoSize = true;
      this.label1.Location = new Point(207, 40);
      this.label1.Name = "_lblXmlHeaders";
      this.label1.Size = new Size(114, 13);
      this.label1.TabIndex = 35;
      this.label1.Text = "Entêtes Xml Originaux";
      this._cbXmlHeaders.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this._cbXmlHeaders.Checked = true;
      this._cbXmlHeaders.CheckState = CheckState.Checked;
      this._cbXmlHeaders.CheckValue = (object) "Y";
      this._cbXmlHeaders.DataBindings.Add(new System.Windows.Forms.Binding("Checked", (object) this.bsExcelOptions, "UseOriginalHeaders", true, DataSourceUpdateMode.OnPropertyChanged));
      this._cbXmlHeaders.Location = new Point(395, 35);
      this._cbXmlHeaders.Name = "_cbXmlHeaders";
      this._cbXmlHeaders.Size = new Size(22, 23);
      this._cbXmlHeaders.Style = eDotNetBarStyle.Office2013;
      this._cbXmlHeaders.TabIndex = 4;
      this.btnReset.AccessibleRole = AccessibleRole.PushButton;
      this.btnReset.ColorTable = eButtonColor.OrangeWithBackground;
      this.btnReset.Location = new Point(782, 11);
      this.btnReset.Name = "btnReset";
      this.btnReset.Size = new Size(82, 34);
      this.btnReset.Style = eDotNetBarStyle.Office2013;
      this.btnReset.TabIndex = 5;
      this.btnReset.Text = "Réinitialiser";
      this.spdgvExcelConstraint.BackgroundColor = Color.White;
      defaultCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
      defaultCellStyle1.BackColor = SystemColors.Control;
      defaultCellStyle1.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      defaultCellStyle1.ForeColor = Color.Black;
      defaultCellStyle1.SelectionBackColor = SystemColors.Highlight;
      defaultCellStyle1.SelectionForeColor = Color.Black;
      defaultCellStyle1.WrapMode = DataGridViewTriState.True;
      this.spdgvExcelConstraint.ColumnHeadersDefaultCellStyle = defaultCellStyle1;
      this.spdgvExcelConstraint.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      defaultCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
      defaultCellStyle2.BackColor = Color.White;
      defaultCellStyle2.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      defaultCellStyle2.ForeColor = Color.Black;
      defaultCellStyle2.SelectionBackColor = SystemColors.Highlight;
      defaultCellStyle2.SelectionForeColor = Color.Black;
      defaultCellStyle2.WrapMode = DataGridViewTriState.False;
      this.spdgvExcelConstraint.DefaultCellStyle = defaultCellStyle2;
      this.spdgvExcelConstraint.EnableHeadersVisualStyles = false;
      this.spdgvExcelConstraint.EnableWaitAnim = false;
      this.spdgvExcelConstraint.GridColor = Color.FromArgb(200, 200, 200);
      this.spdgvExcelConstraint.Location = new Point(12, 296);
      this.spdgvExcelConstraint.Name = "spdgvExcelConstraint";
      this.spdgvExcelConstraint.OverSelection = false;
      defaultCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
      defaultCellStyle3.BackColor = SystemColors.Control;
      defaultCellStyle3.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      defaultCellStyle3.ForeColor = Color.Black;
      defaultCellStyle3.SelectionBackColor = SystemColors.Highlight;
      defaultCellStyle3.SelectionForeColor = Color.Black;
      defaultCellStyle3.WrapMode = DataGridViewTriState.True;
      this.spdgvExcelConstraint.RowHeadersDefaultCellStyle = defaultCellStyle3;
      this.spdgvExcelConstraint.Size = new Size(449, 202);
      this.spdgvExcelConstraint.TabIndex = 7;
      this.spdgvExcelConstraint.TradContext = 0;
      this.spdgvExcel.AllowUserToAddRows = false;
      this.spdgvExcel.AllowUserToDeleteRows = false;
      this.spdgvExcel.BackgroundColor = Color.White;
      defaultCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
      defaultCellStyle4.BackColor = SystemColors.Control;
      defaultCellStyle4.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      defaultCellStyle4.ForeColor = Color.Black;
      defaultCellStyle4.SelectionBackColor = SystemColors.Highlight;
      defaultCellStyle4.SelectionForeColor = Color.Black;
      defaultCellStyle4.WrapMode = DataGridViewTriState.True;
      this.spdgvExcel.ColumnHeadersDefaultCellStyle = defaultCellStyle4;
      this.spdgvExcel.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      defaultCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
      defaultCellStyle5.BackColor = Color.White;
      defaultCellStyle5.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      defaultCellStyle5.ForeColor = Color.Black;
      defaultCellStyle5.SelectionBackColor = SystemColors.Highlight;
      defaultCellStyle5.SelectionForeColor = Color.Black;
      defaultCellStyle5.WrapMode = DataGridViewTriState.False;
      this.spdgvExcel.DefaultCellStyle = defaultCellStyle5;
      this.spdgvExcel.EnableHeadersVisualStyles = false;
      this.spdgvExcel.EnableWaitAnim = false;
      this.spdgvExcel.GridColor = Color.FromArgb(200, 200, 200);
      this.spdgvExcel.Location = new Point(12, 64);
      this.spdgvExcel.Name = "spdgvExcel";
      this.spdgvExcel.OverSelection = false;
      headersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      headersDefaultCellStyle.BackColor = SystemColors.Control;
      headersDefaultCellStyle.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      headersDefaultCellStyle.ForeColor = Color.Black;
      headersDefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
      headersDefaultCellStyle.SelectionForeColor = Color.Black;
      headersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
      this.spdgvExcel.RowHeadersDefaultCellStyle = headersDefaultCellStyle;
      this.spdgvExcel.Size = new Size(449, 226);
      this.spdgvExcel.TabIndex = 6;
      this.spdgvExcel.TradContext = 0;
      this.lblExcelSheet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblExcelSheet.Location = new Point(12, 35);
      this.lblExcelSheet.Name = "lblExcelSheet";
      this.lblExcelSheet.Size = new Size(100, 23);
      this.lblExcelSheet.TabIndex = 33;
      this.lblExcelSheet.Text = "Feuille excel";
      this.spiSheetNumber.BackgroundStyle.Class = "DateTimeInputBackground";
      this.spiSheetNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.spiSheetNumber.ButtonFreeText.Shortcut = eShortcut.F2;
      this.spiSheetNumber.DataBindings.Add(new System.Windows.Forms.Binding("Value", (object) this.bsExcelOptions, "Sheet", true, DataSourceUpdateMode.OnPropertyChanged));
      this.spiSheetNumber.Location = new Point(122, 38);
      this.spiSheetNumber.LockUpdateCheckedObject = (object) true;
      this.spiSheetNumber.MinValue = 0;
      this.spiSheetNumber.Name = "spiSheetNumber";
      this.spiSheetNumber.ShowUpDown = true;
      this.spiSheetNumber.Size = new Size(56, 20);
      this.spiSheetNumber.TabIndex = 2;
      this.btnShowExcel.AccessibleRole = AccessibleRole.PushButton;
      this.btnShowExcel.ColorTable = eButtonColor.OrangeWithBackground;
      this.btnShowExcel.Location = new Point(631, 9);
      this.btnShowExcel.Name = "btnShowExcel";
      this.btnShowExcel.Size = new Size(23, 20);
      this.btnShowExcel.Style = eDotNetBarStyle.Office2013;
      this.btnShowExcel.Symbol = "";
      this.btnShowExcel.SymbolSize = 12f;
      this.btnShowExcel.TabIndex = 4;
      this.lblModel.AutoSize = true;
      this.lblModel.Location = new Point(207, 11);
      this.lblModel.Name = "lblModel";
      this.lblModel.Size = new Size(42, 13);
      this.lblModel.TabIndex = 29;
      this.lblModel.Text = "Fichier :";
      this.ftbModel.Border.Class = "TextBoxBorder";
      this.ftbModel.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.ftbModel.DirectoryErrorString = "Merci de faire correspondre le type de fichier à l\'extension du nom de fichier.";
      this.ftbModel.DisabledBackColor = Color.White;
      this.ftbModel.FillMode = FileTextBoxFillMode.Both;
      this.ftbModel.Filter = "";
      this.ftbModel.FocusHighlightColor = SystemColors.Window;
      this.ftbModel.FocusHighlightEnabled = true;
      this.ftbModel.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ftbModel.InitialDirectory = "";
      this.ftbModel.Location = new Point(395, 9);
      this.ftbModel.Name = "ftbModel";
      this.ftbModel.PreventEnterBeep = true;
      this.ftbModel.Size = new Size(230, 20);
      this.ftbModel.TabIndex = 3;
      this.ftbModel.ValidateOnValidPath = false;
      this.cam3DTreeviewControl.ExpandingLevel = Level.Level1;
      this.cam3DTreeviewControl.Location = new Point(467, 64);
      this.cam3DTreeviewControl.Name = "cam3DTreeviewControl";
      this.cam3DTreeviewControl.ShowAdditionnalInformations = true;
      this.cam3DTreeviewControl.ShowContextMenu = false;
      this.cam3DTreeviewControl.ShowErrors = false;
      this.cam3DTreeviewControl.Size = new Size(406, 434);
      this.cam3DTreeviewControl.Sorting = false;
      this.cam3DTreeviewControl.TabIndex = 8;
      this.cam3DTreeviewControl.Unit = Unite.Metrique;
      this.lblFirstRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblFirstRowIndex.Location = new Point(12, 6);
      this.lblFirstRowIndex.Name = "lblFirstRowIndex";
      this.lblFirstRowIndex.Size = new Size(100, 23);
      this.lblFirstRowIndex.TabIndex = 24;
      this.lblFirstRowIndex.Text = "Ligne de départ :";
      this.iiLigne.BackgroundStyle.Class = "DateTimeInputBackground";
      this.iiLigne.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.iiLigne.ButtonFreeText.Shortcut = eShortcut.F2;
      this.iiLigne.DataBindings.Add(new System.Windows.Forms.Binding("Value", (object) this.bsExcelOptions, "FirstLine", true, DataSourceUpdateMode.OnPropertyChanged));
      this.iiLigne.Location = new Point(122, 9);
      this.iiLigne.LockUpdateCheckedObject = (object) true;
      this.iiLigne.MinValue = 0;
      this.iiLigne.Name = "iiLigne";
      this.iiLigne.ShowUpDown = true;
      this.iiLigne.Size = new Size(56, 20);
      this.iiLigne.TabIndex = 1;
      this.spcbBomType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", (object) this.bsOptions, "BomType", true, DataSourceUpdateMode.OnPropertyChanged));
      this.spcbBomType.DrawMode = DrawMode.OwnerDrawFixed;
      this.spcbBomType.ForeColor = Color.Black;
      this.spcbBomType.FormattingEnabled = true;
      this.spcbBomType.ItemHeight = 15;
      this.spcbBomType.Location = new Point(121, 45);
      this.spcbBomType.Name = "spcbBomType";
      this.spcbBomType.Size = new Size(141, 21);
      this.spcbBomType.Style = eDotNetBarStyle.Office2013;
      this.spcbBomType.TabIndex = 2;
      this.exclusionsBindingSource.DataMember = "Exclusions";
      this.exclusionsBindingSource.DataSource = (object) this.bsExcelOptions;
      this.ClientSize = new Size(876, 574);
      this.Name = "FormImportExcelOptions";
      this.Controls.SetChildIndex((Control) this.stateBar, 0);
      this.Controls.SetChildIndex((Control) this.pnlPrincipal, 0);
      this.pnlGeneral.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.bsOptions).EndInit();
      this.pnlDstv.ResumeLayout(false);
      this.pnlAutocad.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.superTabControl).EndInit();
      this.superTabControl.ResumeLayout(false);
      this.superTabControlPanel1.ResumeLayout(false);
      this.superTabControlPanel2.ResumeLayout(false);
      this.superTabControlPanel3.ResumeLayout(false);
      this.gpGeometries.ResumeLayout(false);
      this.General.ResumeLayout(false);
      this.pnlStep.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.errorProvider).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.stcStep).EndInit();
      this.stcStep.ResumeLayout(false);
      this.superTabControlPanel4.ResumeLayout(false);
      this.gpGeneral.ResumeLayout(false);
      this.superTabControlPanel5.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.bsStepOptions).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.stateBar).EndInit();
      this.pnlPrincipal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.bsExcelOptions).EndInit();
      this.pnlExcel.ResumeLayout(false);
      this.pnlExcel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize) this.spdgvExcelConstraint).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.spdgvExcel).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.spiSheetNumber).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.iiLigne).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.exclusionsBindingSource).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Dropping both references makes the next ShowExcel build a fresh dialog and viewer instead of
    /// touching closed ones.
    /// </summary>
    private void ExcelPreviewDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Both are cleared together, because ShowExcel rebuilds the viewer and dialog separately,
      // each only when its own reference is null.
      _excelViewer = (ExcelViewer) null;
      excelPreviewDialog = (FormBaseDialog) null;
    }
  }
}
