/*
 * Manages linear (bar) nesting by extending the generic nesting manager and overriding its build
 * and load hooks. The constructors choose which grid layout is built and set a fixed label in
 * _analyze. After a nesting is opened or created, AfterOpenAndNew gives a GestionT helper the
 * current parameter, detail and nesting tables. It can also load offcut tables, subscribe to
 * nesting-row and cutting-list events, and set button visibility. Each control builder creates its
 * control once by calling the base builder and then attaching drag-and-drop and stock handlers.
 * CreateDockControls fills the progress dock panel that LoadDockPanels creates.
 */
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Base.BundleStock;
using NormeLin.Base.Lock;
using NormeLin.Plm;
using NormeLin.Plm.Bundle_Nesting;
using NormeLin.Plm.Bundle_Nestitem;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.WSPARAM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
  public partial class FormLinearNestingManager 
    : FormNestingManager<FormLinearNesting>
  {
    private bool _isForceOFFCUTIN;
    private bool _isUpdatingStock;
    private DataTable _stockDataTable;
    private bool _isBundleLoaded;
    private SP_DataTable _stockSourceTable;
    private SP_DataTable _offcutSourceTable;
    private Bundle_Nestitem_Table _bundleNestitemTable;
    private BundleStock_Table _bundleStockTable;
    private Bundle_Nesting_Table _bundleNestingTable;
    private bool _isDragging;
    private bool _isDropping;
    private DataTable _dtPartOKForPacket;
    private List<string> _messages;
    private bool _isSaving;
    private WSPARAM_Table _wsParamTableCopy;
    private bool _hasWsParamChanged;
    private WSPARAM_Table _wsParamTableBackup;
    private Dictionary<int, bool> _tubeEditStates;
    public LockRequete lockImportOffcut;
    private ManagedForm _managedForm;
    private List<NestingTubeEditResponse> _tubeEditResponses;
    private SP_ImageColumn _imageColumn;
    private Nestdet_Table _nestdet3DCuttingTable;
    private WsParamGetter _wsParamGetter;

    /// <summary>
    /// Starts true through the initializer, and every constructor leaves it true.
    /// </summary>
    private bool _isReverseStock = true;
    /// <summary>
    /// The default constructor keeps this initializer value, while each other constructor
    /// overwrites it with its own label.
    /// </summary>
    private string _analyze = "FormLinearNestingManager";
    private string _sum = string.Empty;

    /// <summary>
    /// Loaded on first access and then cached. While nestingRow is null it returns null and tries
    /// again on the next access. Once loaded, it is not reloaded if nestingRow changes.
    /// </summary>
    private Nestdet_Table Nestdet3DCuttingTable
    {
      get
      {
        // A MEF_ID that cannot be converted falls back to 0 before the factory call.
        if (_nestdet3DCuttingTable == null && nestingRow != null)
          _nestdet3DCuttingTable = Nestdet_Factory.GetByMefIdFor3DCutting(nestingRow.MEF_ID.ToInt32(0), false);
        return _nestdet3DCuttingTable;
      }
    }

    /// <summary>
    /// Built once from the WsParamTable that nestdetTable holds at first access. A table assigned
    /// to nestdetTable later is not seen by the cached getter.
    /// </summary>
    private WsParamGetter ParamGetter
    {
      get
      {
        if (_wsParamGetter == null)
          _wsParamGetter = new WsParamGetter(nestdetTable.WsParamTable);
        return _wsParamGetter;
      }
    }

    /// <summary>
    /// Returns false for a null or empty dictionary, otherwise true if any tube has a true state.
    /// For example, {1: false, 2: true} gives true and {1: false} gives false.
    /// </summary>
    private bool HasAnyTrueState()
    {
      if (_tubeEditStates != null && _tubeEditStates.Count > 0)
        return _tubeEditStates.Values.Any(v => v);
      return false;
    }

    /// <summary>
    /// Builds the nesting-loop grid and disables the New button.
    /// </summary>
    public FormLinearNestingManager()
    {
      BuildDgvNestingLoop();
      base.DisableBtnNew = true;
    }

    /// <summary>
    /// Passes the nesting number to the base and builds the same loop-grid layout as the default
    /// constructor.
    /// </summary>
    public FormLinearNestingManager(int nesBon) : base(nesBon)
    {
      _isReverseStock = true;
      _analyze = "FormLinearNestingManager.cs";
      _sum = string.Empty;
      BuildDgvNestingLoop();
      base.DisableBtnNew = true;
    }

    /// <summary>
    /// Builds the part grid instead of the loop grid and leaves DisableBtnNew as the base sets it.
    /// </summary>
    public FormLinearNestingManager(int iNoMef, string mefName)
      : base(iNoMef, mefName)
    {
      _isReverseStock = true;
      _analyze = "PlNesting_FormLinearNestingManager";
      _sum = string.Empty;
      BuildDgvNestingPart();
    }

    /// <summary>
    /// Same as the MEF id and name constructor, but also hands a preloaded Nestdet table to the
    /// base.
    /// </summary>
    public FormLinearNestingManager(int iNoMef, string mefName, NormeLin.Plm.Nestdet.Nestdet_Table table)
      : base(iNoMef, mefName, table)
    {
      _isReverseStock = true;
      _analyze = "PlNesting_Form3DCuttingNestingManager";
      _sum = string.Empty;
      BuildDgvNestingPart();
    }

    protected override void AfterOpenAndNew()
    {
      // A new helper is created on every open or new. It gets the current tables before the base
      // step runs, and its OptimizeCuttingViewTable is attached only after the offcut tables below
      // are set up.
      gestionTObject = new GestionT(SpDatabase);
      gestionTObject.WsParamTable = this.wsParamTable;
      gestionTObject.NestdetTable = this.nestdetTable;
      gestionTObject.NestingRow = this.nestingRow;
      base.AfterOpenAndNew();

      // NES_ID falls back to -1 here, so only an exact 0 selects the empty table. Any other value,
      // including one that cannot be converted, goes to the factory lookup.
      if (Param.NstScrapOptionsManagement)
      {
        if (this.nestingRow.NES_ID.ToInt32(-1) == 0)
          plateOffcutTable = PlateOffcut_Factory.GetEmptyTable();
        else
          plateOffcutTable = PlateOffcut_Factory.GetBarGeneratedByNestingByNesId(this.nestingRow.NES_ID.ToInt32());
        SpDatabase.Add(plateOffcutTable);
        // Registers the offcut table in SpDatabase and ties it to nestBarTable, so it follows that
        // table through the database's dependency handling.
        SpDatabase.AddDependency(plateOffcutTable, new [] { "\u000FnestBarTable\u0014MEF_ID" }, nestBarTable, new [] { "\u000FnestBarTable\u0014MEF_ID" }, "\u000FnestingTable\u0007MEF_ID");
        // The view gets the bars used by this nesting's stock, which is a separate set from the
        // generated bars loaded above.
        optimizeCuttingViewTable.PlateOffcutTable = PlateOffcut_Factory.GetBarUsedByNeststkByNesId(this.nestingRow.NES_ID.ToInt32());
      }
      gestionTObject.OptimizeCuttingViewTable = optimizeCuttingViewTable;

      RefreshNestingState();
      nestingRow.PropertyChanged += new PropertyChangedEventHandler(this.nestingPropertiesCtrl_PropertyChanged);
      // LoadBundleStockControls is passed to the base InvokeMethod as a MethodInvoker delegate,
      // not called directly.
      base.InvokeMethod(new System.Windows.Forms.MethodInvoker(this.LoadBundleStockControls));
      if (Param.BundleStock)
      {
        // The tree is loaded only if it has already been built. The grid and list events below are
        // subscribed either way.
        if (tvBundleStock != null)
          tvBundleStock.LoadTv(this.optimizeCuttingViewTable, _bundleNestingTable, storageTable);
        dgvOptimizeCutting.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.optimizeCuttingViewTable_EndRemoved);
        this.optimizeCuttingViewTable.OptimizeCuttingList.ListChanged += new ListChangedEventHandler(this.optimizeCuttingViewTable_ListChanged);
        this.optimizeCuttingViewTable.OptimizeCuttingNestDorrevikRowChanged += new OptimizeCuttingNestDorrevikRowChangedEventHandler(this.optimizeCuttingViewTable_NestDorrevikRowChanged);
      }
      // Packet parts are fetched only when at least one parameter row matches the selection, and
      // the same table is shared with the cutting view.
      if (this.wsParamTable.SelectDataRows("\u0007partbatchTab\u0017lLimitationSheetWidth").Length > 0)
      {
        this._dtPartOKForPacket = Nestdet_Factory.GetPartOKForPacket(this.nestingRow.MEF_ID.ToInt32());
        optimizeCuttingViewTable.DtPartOKForPacket = _dtPartOKForPacket;
      }
      // Ordering is disabled whenever the SectionNestingLight module is present.
      this.form.btnOrder.Enabled = !ModuleManager.Manager.HaveModule(Features.SectionNestingLight);
      // The drafter button needs the 3D cutting authorisation and also either nesting export or 3D
      // cutting enabled.
      base.Form.btnPartDrafter.Visible = VelviLor.Manager.HaveAutorisation(Features._3DCutting)
        && (ExportSolrozoNestingButtonEnabled(false) || Is3DCuttingEnabled(false));
      base.Form.btnDDX.Visible = WSPARAM_Factory.IsDDXEnabled();
    }

    protected override void DgvOptimizeCuttingAddColumn(System.Windows.Forms.DataGridViewColumn dataGridViewColumn)
    {
      // For the nest-type column, an image column is added first, so it appears just before that
      // column.
      if (dataGridViewColumn == this.dgvOptimizeCuttingNstTypColumn)
      {
        SP_ImageColumn imageColumn = SP_DataGridViewColumn.AddImageColumn("q\xE004s\u2CA9d", SP_ImageColumnType.IMAGE24, true);
        imageColumn.ToolTipText = Traduction.TradWord("iq\xE004#s\x0D0E\x0B87n");
        base.DgvOptimizeCuttingAddColumn(imageColumn);
      }
      base.DgvOptimizeCuttingAddColumn(dataGridViewColumn);
    }

    protected override System.Windows.Forms.Control BuildDgvPart()
    {
      // Building happens once. The drag handler is attached only on the first build, so repeated
      // calls return the same grid without extra subscriptions.
      if (dgvPart == null)
      {
        base.BuildDgvPart();
        dgvPart.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.DgvPart_DataGridViewDragStart);
      }
      return dgvPart;
    }

    protected override System.Windows.Forms.Control BuildPreviewControl()
    {
      if (preview == null)
      {
        // The base result is cast and may be null, in which case no viewports are added and null
        // is returned.
        preview = (PreviewControl) base.BuildPreviewControl();
        if (preview != null)
        {
          preview.AddManager(ManagerType.Part);
          preview.CreateViewports(ViewportType.NestingInfo, ManagerType.BarNestingPreview, "", DataType.None, "", "");
          // The same flag chooses the 2D viewport type twice: first for the bar nesting preview,
          // then for the part preview.
          if (Param.PreviewEyeshot2D)
            preview.CreateViewports(ViewportType.ViewportEyeshot2D, ManagerType.BarNestingPreview, "", DataType.None, "", "");
          else
            preview.CreateViewports(ViewportType.Solid2D, ManagerType.BarNestingPreview, "", DataType.None, "", "");
          preview.CreateViewports(ViewportType.Info, ManagerType.NestingStockPreview, "", DataType.None, "", "");
          if (Param.PreviewEyeshot2D)
            preview.CreateViewports(ViewportType.ViewportEyeshot2D, ManagerType.Part, "", DataType.None, "", "");
          else
            preview.CreateViewports(ViewportType.Solid2D, ManagerType.Part, "", DataType.None, "", "");
          preview.CreateViewports(ViewportType.Solid3D, ManagerType.Part, "", DataType.None, "", "");
          // The document viewport is added only when Solrozo export or DDX is enabled.
          if (ExportSolrozoNestingButtonEnabled(false) || NormeLin.Plm.WSPARAM.WSPARAM_Factory.IsDDXEnabled())
            preview.CreateViewports(ViewportType.Document, ManagerType.Part, Traduction.TradWord("q\x0247\U000EBAF4q\x0C7D"), DataType.Document, "sО", "sО");
        }
      }
      return preview;
    }

    protected override System.Windows.Forms.Control BuildTreeViewStockControl()
    {
      // The drag handlers are attached only when the tree is first built.
      if (treeViewStock == null)
      {
        base.BuildTreeViewStockControl();
        treeViewStock.DragStart += new EventHandler(this.treeViewStock_MouseDown);
        treeViewStock.QueryContinueDrag += new QueryContinueDragEventHandler(this.treeViewStock_QueryContinueDrag);
      }
      return treeViewStock;
    }

    protected override void LoadDockPanels()
    {
      base.LoadDockPanels();
      // A new dock panel is created on every call, using the configured size key and a translated
      // title.
      nestingProgressStockStateDockPanel = new DockPanel(GetBarManager(), config_NestingProgressStockStateDockPanelSize, Traduction.TradWord("Nesting progress stock state"));
      nestingProgressStockStateDockPanel.Initialize(-1, DevComponents.DotNetBar.eOrientation.Horizontal);
      nestingProgressStockStateDockPanel.CanDockFullScreen = false;
      nestingProgressStockStateDockPanel.DockItem.Control.VisibleChanged += new System.EventHandler(this.NestingProgressStockStateDockPanel_VisibleChanged);
      // When the panel was restored from a saved layout, only its stored size is applied. The
      // method returns early and skips the default docking setup below.
      if (nestingProgressStockStateDockPanel.HasBeenReloaded)
      {
        nestingProgressStockStateDockPanel.SetDockPanelSize(this.GetPanelSize(config_NestingProgressStockStateDockPanelSize));
        return;
      }
      nestingProgressStockStateDockPanel.CanDockLeft = true;
      nestingProgressStockStateDockPanel.CanDockRight = true;
      nestingProgressStockStateDockPanel.CanDockTop = true;
      nestingProgressStockStateDockPanel.CanDockBottom = true;
      nestingProgressStockStateDockPanel.CanDockDocument = false;
      // For a panel that was not restored, it is docked on the right and shown.
      nestingProgressStockStateDockPanel.DockRight(null);
      nestingProgressStockStateDockPanel.SetVisibility(true);
    }

    protected override void CreateDockControls()
    {
      base.CreateDockControls();
      // The panel's controls are cleared before the tree is added, so repeated calls leave a
      // single progress-stock tree.
      nestingProgressStockStateDockPanel.DockItem.Control.Controls.Clear();
      nestingProgressStockStateDockPanel.DockItem.Control.Controls.Add(this.BuildTvNestingProgressStockControl());
      ((DevComponents.DotNetBar.PanelDockContainer) nestingProgressStockStateDockPanel.DockItem.Control).AutoScroll = true;
    }

    protected override System.Windows.Forms.Control BuildCurrentNestingInfoControl()
    {
      // Handlers are attached only when the panel is first built. Drag-over and drop on the panel
      // go to the same handlers used for the optimize-cutting grid.
      if (currentNestingPreviewPanel == null)
      {
        base.BuildCurrentNestingInfoControl();
        currentNestingPreviewPanel.PanelDragOver += new System.Windows.Forms.DragEventHandler(this.FormLinearNestingManager_dgvOptimizeCutting_DragEnter);
        currentNestingPreviewPanel.PanelDragDrop += new System.Windows.Forms.DragEventHandler(this.FormLinearNestingManager_dgvOptimizeCutting_DragDrop);
        // Child-row removal, drops on the child tree and stock-change requests each go to their
        // own handlers.
        currentNestingPreviewPanel.ChildRowRemoving += new ChildRowRemovingEventHandle(this.nestbar_Task_ChildRowRemoving);
        currentNestingPreviewPanel.tvChildRows.DragDrop += new System.Windows.Forms.DragEventHandler(this.formLinearCutting_refresh_DragDrop);
        currentNestingPreviewPanel.ChangeStockRequired += new ChangeStockRequiredEventHandler(this.optimizeCutting_ChangeStockRequired);
      }
      return currentNestingPreviewPanel;
    }
  }
}
