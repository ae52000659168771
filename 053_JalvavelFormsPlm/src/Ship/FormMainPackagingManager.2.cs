using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using ZalneBex;
using Jalvavel.Processes.Base;

namespace Jalvavel.Forms.Plm.Ship
{
  public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
  {
    #region HandleEvent
    //----------------------------------------------------------------
    protected override void HandleEvents()
    {
      // Base subscriptions come first so the standard manager's handlers run before the ones added
      // below on any event both attach to.
      base.HandleEvents();


      // One handler serves the MEF, any and project filter buttons, so it has to work out from the
      // sender which filter was asked for; a new filter button needs that handler to recognise it.
      form.btnMefFilter.Click += this.BtnNewFilter_Click;
      // Refresh reruns the current filter instead of opening a new one, which is why it takes a
      // different handler from the filter buttons.
      form.btnRefresh.Click += this.RuntimeFilter_Click;
      form.btnAnyFilter.Click += this.BtnNewFilter_Click;
      form.btnProjectFilter.Click += this.BtnNewFilter_Click;
      form.btnSetQty.Click += new System.EventHandler(this.BtnClick_SetQty);
      form.btnEdition.Click += new System.EventHandler(this.btnEdit_Click);
      form.btnFind.Click += new System.EventHandler(this.BtnControl_Click);

      form.tsBtnSave.EnabledChanged += this.TsBtnSave_EnabledChanged;


      // Background workers raise DoWork on a pool thread and RunWorkerCompleted on the thread that
      // started them, so control access belongs in the completed handlers only.
      form.bgwStateString.DoWork += this.BgwStateString_DoWork;
      form.bgwStateString.RunWorkerCompleted += this.BgwStateString_RunWorkerCompleted;

      form.shipExplorer.BeginLoad += this.ShipExplorer_BeginLoad;
      form.shipExplorer.SelectionChanged += this.ShipExplorer_SelectionChanged;
      // A double click on a tree node goes through the same path as a selection change, so both
      // gestures load the same content.
      form.shipExplorer.NodeDoubleClick += this.ShipExplorer_SelectionChanged;
      form.shipExplorer.EndLoad += this.ShipExplorer_EndLoad;

      form.bgwTreeSelection.DoWork += this.BgwTreeSelection_DoWork;
      form.bgwTreeSelection.RunWorkerCompleted += this.BgwTreeSelection_RunWorkerCompleted;

      // Parts, composition and assemblies share one Enter handler, while packages has its own; a
      // change to the shared handler affects all three grids.
      form.dgvParts.DataGridViewKeyPressEnter += this.dgvEdit_DataGridViewKeyPressEnter;
      form.dgvComposition.DataGridViewKeyPressEnter += this.dgvEdit_DataGridViewKeyPressEnter;
      form.dgvPackages.DataGridViewKeyPressEnter += this.DgvPackages_DataGridViewKeyPressEnter;
      form.dgvAssemblies.DataGridViewKeyPressEnter += this.dgvEdit_DataGridViewKeyPressEnter;

      form.dgvPackages.CellDoubleClick += this.DgvPackages_CellDoubleClick;
      // The composition grid's double click is attached further down to this same handler, so it
      // must cope with rows from parts, assemblies and composition.
      form.dgvParts.CellDoubleClick += this.DgvCell_DoubleClick;
      form.dgvAssemblies.CellDoubleClick += this.DgvCell_DoubleClick;

      // The level link is only wired on parts and assemblies, not on composition or packages.
      form.dgvParts.CellContentClick += this.DgvCell_LevelLink;
      form.dgvAssemblies.CellContentClick += this.DgvCell_LevelLink;

      form.btnLevelPackage.MouseDown += this.MetroTileLevel_MouseDown;
      form.btnControl.Click += this.ShowButtonControl;
      form.btnCmControl.Click += this.ShowButtonControl;

      // The pending status item calls a handler of its own, while prepared and checked use
      // separate handlers further down; keep the three in line when status rules change.
      form.btnCmStatusPending.Click += this.BtnSendToNtotificare_Click;

      form.dgvProjectFilter.LoadingDataAuto += this.dgvLoadingDataAuto;
      form.dgvProjectFilter.LoadDataAutoCompleted += this.dgvLoadDataAutoCompleted;
      form.dgvProjectFilter.BeginLoadDataAuto += this.dgvBeginLoadDataAuto;

      form.dgvMefFilter.BeginLoadDataAuto += this.DgvMefFilter_BeginLoadDataAuto;
      form.dgvMefFilter.LoadingDataAuto += this.DgvMefFilter_LoadingDataAuto;
      form.dgvMefFilter.LoadDataAutoCompleted += this.DgvMefFilter_LoadDataAutoCompleted;

      form.dgvPackages.CellBeginEdit += this.dgvPackages_CellBeginEdit;
      form.dgvPackages.CellEndEdit += this.dgvPackages_CellEndEdit;
      form.dgvPackages.CellFormatting += this.DgvCell_Formatting;
      form.dgvPackages.ClickBtnNew += this.DgvPackage_ClickBtnNew;

      form.dgvPackages.EndRowsRemoved += this.dgvPackages_After_DeleteRow;
      // UserDeletingRow fires before the row goes and EndRowsRemoved after, so a cancel in the
      // deleting handler keeps the after-delete handler from running.
      form.dgvPackages.UserDeletingRow += this.dgvGeneric_UserDeletingRow;


      form.dgvComposition.CellBeginEdit += this.DgvCell_BeginEdit;
      form.dgvComposition.CellEndEdit += this.DgvCompoosition_CellEndEdit;
      form.dgvComposition.CellDoubleClick += this.DgvCell_DoubleClick;
      form.dgvComposition.CellFormatting += this.DgvCell_Formatting;

      form.dgvComposition.ClickBtnNew += this.DgvComposition_ClickBtnNew;

     
      // Drag and drop is split across grids: parts and assemblies start drags and handle DragOver,
      // and only composition takes the drop.
      form.dgvComposition.DragOver += this.DgvCompostion_DragOver;
      form.dgvComposition.DragDrop += this.DgvCompostion_DragDrop;

      // ClickEditGrid on the composition grid is routed to a handler named for the
      // rows-added-before step, so that handler runs when the edit button is pressed.
      form.dgvComposition.ClickEditGrid += this.DgvComposition_CellEditRowsAddedBefore;

      form.dgvPackages.CurrentRowChanged += this.DgvPackages_CurrentRowChanged;

      form.dgvComposition.Load += this.dgvComposition_Load;

      form.dgvComposition.EndRowsRemoved += this.dgvComposition_DeleteRow;
      // BeforeDelete on composition runs ahead of EndRowsRemoved, the place to check a deletion
      // before the rows leave the grid.
      form.dgvComposition.BeforeDelete += this.dgvComposition_BeforeDelete;

      // Each auto-loading grid takes a begin, loading and completed trio; adding a grid needs all
      // three wired here and removed in UnhandleEvents.
      form.dgvComposition.BeginLoadDataAuto += this.DgvComposition_BeginLoadDataAuto;
      form.dgvComposition.LoadingDataAuto += this.DgvComposition_LoadingDataAuto;
      form.dgvComposition.LoadDataAutoCompleted += this.DgvComposition_LoadDataAutoCompleted;


      
      form.dgvComposition.CurrentRowChanged += this.DgvComposition_CurrentRowChanged;

      form.dgvPackages.BeginLoadDataAuto += this.DgvPackages_BeginLoadDataAuto;
      form.dgvPackages.LoadingDataAuto += this.DgvPackages_LoadingDataAuto;
      form.dgvPackages.LoadDataAutoCompleted += this.DgvPackages_LoadDataAutoCompleted;


      form.dgvParts.BeginLoadDataAuto += this.DgvParts_BeginLoadDataAuto;
      form.dgvParts.LoadingDataAuto += this.DgvParts_LoadingDataAuto;
      form.dgvParts.LoadDataAutoCompleted += this.DgvParts_LoadDataAutoCompleted;
      form.dgvParts.CellFormatting += this.DgvCell_Formatting;
      form.dgvParts.Load += this.DgvParts_Load;
      form.dgvParts.CurrentRowChanged += this.DgvParts_CurrentRowChanged;

      // The assemblies grid registers LoadingDataAuto before BeginLoadDataAuto, which makes no
      // difference since each event has its own list.
      form.dgvAssemblies.LoadingDataAuto += this.DgvAssemblies_LoadingDataAuto;
      form.dgvAssemblies.DataGridViewDragStart += this.dgvDragStart;
      form.dgvAssemblies.DragOver += this.DgvDragOver;
      form.dgvAssemblies.Load += this.dgvAssemblies_Load;
      form.dgvAssemblies.CurrentRowChanged += this.DgvAssemblies_CurrentRowChanged;
      form.dgvAssemblies.CellFormatting += this.DgvCell_Formatting;
      form.dgvAssemblies.BeginLoadDataAuto += this.DgvAssemblies_BeginLoadDataAuto;
      form.dgvAssemblies.LoadDataAutoCompleted += this.DgvAssemblies_LoadDataAutoCompleted;

      form.dgvParts.DataGridViewDragStart += this.dgvDragStart;
      form.dgvParts.DragOver += this.DgvDragOver;

      form.btnBarCodeInput.Click += this.BtnBarCodeInput_Click;

      // Current-item changes on the binding sources fire on any position or value change, so their
      // handlers run again when the underlying lists are reloaded.
      form.bsFabJobTable.CurrentItemChanged += this.BsFabJobTable_CurrentItemChanged;

      form.bsPackageTable.CurrentItemChanged += this.BsPackageTable_CurrentItemChanged;
      form.bsPackageDetTable.CurrentItemChanged += this.BsPackageDetTable_CurrentItemChanged;


      form.bsProject.CurrentItemChanged += this.BsProject_CurrentItemChanged;

      form.projectMgrStateFilterSelector.ValueChanged += ProjectMgrStateFilterSelector_ValueChanged;

      form.spTabStrip1.SelectedTabChanged += this.spTabStrip1_SelectedTabChanged;
      // SelectedTabChanging comes before SelectedTabChanged and is the point where a tab switch
      // can still be stopped.
      form.spTabStrip1.SelectedTabChanging += this.spTabStrip1_SelectedTabChanging;

      form.btnProduction.Click += this.BtnProduction_Click;
      form.btnCmStatusPrepared.Click += this.cmbMenuStatus_Click;
      form.btnCmStatusChecked.Click += this.BtnCmStatusChecked_Click;

      form.cmbPackages.PopupOpen += this.CmbPackages_PopupOpen;
      form.cmbProject.PopupOpen += this.CmbProject_PopupOpen;

      // Creating and deleting empty packages go through separate context items, each with its own
      // handler.
      form.btnCmbNewEmptyPackages.Click += this.BtnCmbNewEmptyPackages_Click;
      form.btnCmbDeleteEmptyPackages.Click += this.BtnCmbDeleteEmptyPackages_Click;

      form.barManager.ActiveDockContainerChanged += this.BarManager_ActiveDockContainerChanged;

      


      _progressMonitor.DataReqired += this.DataReqired_LoadingCell;
      _progressMonitor.ProgressCompleted += this._shippingProgressMonitorManager_ProgressCompleted;

      _lateLoadingManager.DataRequired += this._lateLoadingManager_DataRequired;
      _lateLoadingManager.EndLoad += this._lateLoadingManager_EndLoad;
     
    }

    /// <summary>
    /// Each subscription made in HandleEvents should be removed here with the same handler, or the
    /// handler keeps running after the manager lets go of the form and the form keeps this manager
    /// reachable.
    /// </summary>
    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();

      form.btnMefFilter.Click -= this.BtnNewFilter_Click;
      form.btnRefresh.Click -= this.RuntimeFilter_Click;
      form.btnAnyFilter.Click -= this.BtnNewFilter_Click;
      form.btnProjectFilter.Click -= this.BtnNewFilter_Click;
      // A new EventHandler built here still removes the one added earlier, because delegate
      // equality compares target object and method rather than instance identity.
      form.btnSetQty.Click -= new System.EventHandler(this.BtnClick_SetQty);
      form.btnEdition.Click -= new System.EventHandler(this.btnEdit_Click);
      form.btnFind.Click -= new System.EventHandler(this.BtnControl_Click);

      form.tsBtnSave.EnabledChanged -= this.TsBtnSave_EnabledChanged;


      form.bgwStateString.DoWork -= this.BgwStateString_DoWork;
      form.bgwStateString.RunWorkerCompleted -= this.BgwStateString_RunWorkerCompleted;

      form.shipExplorer.SelectionChanged -= this.ShipExplorer_SelectionChanged;
      form.shipExplorer.NodeDoubleClick -= this.ShipExplorer_SelectionChanged;
      form.shipExplorer.EndLoad -= this.ShipExplorer_EndLoad;

      form.bgwTreeSelection.DoWork -= this.BgwTreeSelection_DoWork;
      form.bgwTreeSelection.RunWorkerCompleted -= this.BgwTreeSelection_RunWorkerCompleted;

      form.dgvParts.DataGridViewKeyPressEnter -= this.dgvEdit_DataGridViewKeyPressEnter;
      form.dgvComposition.DataGridViewKeyPressEnter -= this.dgvEdit_DataGridViewKeyPressEnter;
      form.dgvPackages.DataGridViewKeyPressEnter -= this.DgvPackages_DataGridViewKeyPressEnter;
      form.dgvAssemblies.DataGridViewKeyPressEnter -= this.dgvEdit_DataGridViewKeyPressEnter;

      form.dgvPackages.CellDoubleClick -= this.DgvPackages_CellDoubleClick;
      form.dgvParts.CellDoubleClick -= this.DgvCell_DoubleClick;
      form.dgvAssemblies.CellDoubleClick -= this.DgvCell_DoubleClick;

      form.dgvParts.CellContentClick -= this.DgvCell_LevelLink;
      form.dgvAssemblies.CellContentClick -= this.DgvCell_LevelLink;

      form.btnLevelPackage.MouseDown -= this.MetroTileLevel_MouseDown;
      form.btnControl.Click -= this.ShowButtonControl;
      form.btnCmControl.Click -= this.ShowButtonControl;

      form.btnCmStatusPending.Click -= this.BtnSendToNtotificare_Click;

      form.dgvProjectFilter.LoadingDataAuto -= this.dgvLoadingDataAuto;
      form.dgvProjectFilter.LoadDataAutoCompleted -= this.dgvLoadDataAutoCompleted;
      form.dgvProjectFilter.BeginLoadDataAuto -= this.dgvBeginLoadDataAuto;

      form.dgvMefFilter.BeginLoadDataAuto -= this.DgvMefFilter_BeginLoadDataAuto;
      form.dgvMefFilter.LoadingDataAuto -= this.DgvMefFilter_LoadingDataAuto;
      form.dgvMefFilter.LoadDataAutoCompleted -= this.DgvMefFilter_LoadDataAutoCompleted;

      form.dgvPackages.CellBeginEdit -= this.dgvPackages_CellBeginEdit;
      form.dgvPackages.CellEndEdit -= this.dgvPackages_CellEndEdit;
      form.dgvPackages.CellFormatting -= this.DgvCell_Formatting;
      form.dgvPackages.ClickBtnNew -= this.DgvPackage_ClickBtnNew;

      form.dgvPackages.EndRowsRemoved -= this.dgvPackages_After_DeleteRow;
      form.dgvPackages.UserDeletingRow -= this.dgvGeneric_UserDeletingRow;


      form.dgvComposition.CellBeginEdit -= this.DgvCell_BeginEdit;
      form.dgvComposition.CellEndEdit -= this.DgvCompoosition_CellEndEdit;
      form.dgvComposition.CellDoubleClick -= this.DgvCell_DoubleClick;
      form.dgvComposition.CellFormatting -= this.DgvCell_Formatting;

      form.dgvComposition.ClickBtnNew -= this.DgvComposition_ClickBtnNew;
     
      form.dgvComposition.DragOver -= this.DgvCompostion_DragOver;
      form.dgvComposition.DragDrop -= this.DgvCompostion_DragDrop;

      form.dgvComposition.ClickEditGrid -= this.DgvComposition_CellEditRowsAddedBefore;

      form.dgvPackages.CurrentRowChanged -= this.DgvPackages_CurrentRowChanged;

      form.dgvComposition.Load -= this.dgvComposition_Load;

      form.dgvComposition.EndRowsRemoved -= this.dgvComposition_DeleteRow;
      form.dgvComposition.BeforeDelete -= this.dgvComposition_BeforeDelete;

      form.dgvComposition.BeginLoadDataAuto -= this.DgvComposition_BeginLoadDataAuto;
      form.dgvComposition.LoadingDataAuto -= this.DgvComposition_LoadingDataAuto;
      form.dgvComposition.LoadDataAutoCompleted -= this.DgvComposition_LoadDataAutoCompleted;

     
      form.dgvComposition.CurrentRowChanged -= this.DgvComposition_CurrentRowChanged;

      form.dgvPackages.BeginLoadDataAuto -= this.DgvPackages_BeginLoadDataAuto;
      form.dgvPackages.LoadingDataAuto -= this.DgvPackages_LoadingDataAuto;
      form.dgvPackages.LoadDataAutoCompleted -= this.DgvPackages_LoadDataAutoCompleted;


      form.dgvParts.BeginLoadDataAuto -= this.DgvParts_BeginLoadDataAuto;
      form.dgvParts.LoadingDataAuto -= this.DgvParts_LoadingDataAuto;
      form.dgvParts.LoadDataAutoCompleted -= this.DgvParts_LoadDataAutoCompleted;
      form.dgvParts.CellFormatting -= this.DgvCell_Formatting;
      form.dgvParts.Load -= this.DgvParts_Load;
      form.dgvParts.CurrentRowChanged -= this.DgvParts_CurrentRowChanged;

      form.dgvAssemblies.LoadingDataAuto -= this.DgvAssemblies_LoadingDataAuto;
      form.dgvAssemblies.DataGridViewDragStart -= this.dgvDragStart;
      form.dgvAssemblies.DragOver -= this.DgvDragOver;
      form.dgvAssemblies.Load -= this.dgvAssemblies_Load;
      form.dgvAssemblies.CurrentRowChanged -= this.DgvAssemblies_CurrentRowChanged;
      form.dgvAssemblies.CellFormatting -= this.DgvCell_Formatting;
      form.dgvAssemblies.BeginLoadDataAuto -= this.DgvAssemblies_BeginLoadDataAuto;
      form.dgvAssemblies.LoadDataAutoCompleted -= this.DgvAssemblies_LoadDataAutoCompleted;

      form.dgvParts.DataGridViewDragStart -= this.dgvDragStart;
      form.dgvParts.DragOver -= this.DgvDragOver;

      form.btnBarCodeInput.Click -= this.BtnBarCodeInput_Click;

      form.bsFabJobTable.CurrentItemChanged -= this.BsFabJobTable_CurrentItemChanged;

      form.bsPackageTable.CurrentItemChanged -= this.BsPackageTable_CurrentItemChanged;
      form.bsPackageDetTable.CurrentItemChanged -= this.BsPackageDetTable_CurrentItemChanged;


      form.bsProject.CurrentItemChanged -= this.BsProject_CurrentItemChanged;

      form.projectMgrStateFilterSelector.ValueChanged -= ProjectMgrStateFilterSelector_ValueChanged;

      form.spTabStrip1.SelectedTabChanged -= this.spTabStrip1_SelectedTabChanged;
      form.spTabStrip1.SelectedTabChanging -= this.spTabStrip1_SelectedTabChanging;

      form.btnProduction.Click -= this.BtnProduction_Click;
      form.btnCmStatusPrepared.Click -= this.cmbMenuStatus_Click;
      form.btnCmStatusChecked.Click -= this.BtnCmStatusChecked_Click;

      form.cmbPackages.PopupOpen -= this.CmbPackages_PopupOpen;
      form.cmbProject.PopupOpen -= this.CmbProject_PopupOpen;

      form.btnCmbNewEmptyPackages.Click -= this.BtnCmbNewEmptyPackages_Click;
      form.btnCmbDeleteEmptyPackages.Click -= this.BtnCmbDeleteEmptyPackages_Click;

      form.barManager.ActiveDockContainerChanged -= this.BarManager_ActiveDockContainerChanged;


      // These removals pair with the ron and ros subscriptions at the end of HandleEvents; keep
      // both lists in step when adding or renaming handlers.
      _progressMonitor.DataReqired -= this.DataReqired_LoadingCell;
      _progressMonitor.ProgressCompleted -= this._shippingProgressMonitorManager_ProgressCompleted;

      _lateLoadingManager.DataRequired -= this._lateLoadingManager_DataRequired;
      _lateLoadingManager.EndLoad -= this._lateLoadingManager_EndLoad;

    }
    #endregion HandleEvent
    //----------------------------------------------------------------
    #region MotorMethod
    //----------------------------------------------------------------
    protected override void FormVisible()
    {
      base.FormVisible();

      // InitializeFormData runs through InvokeMethod instead of being called directly, and only
      // after base.FormVisible has run, so the base class has finished its own visibility work
      // before the grids and filters are filled.
      InvokeMethod(new MethodInvoker(this.InitializeFormData));

      // Progress goes to 100 only after the initialization call returns, so the loading indicator
      // does not close before the form data is in place.
      ReportLoadingProgress(100, null);
    }
    #endregion MotorMethod
    //----------------------------------------------------------------
  }
}
