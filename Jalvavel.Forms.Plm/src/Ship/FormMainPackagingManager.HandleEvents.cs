/*
 * Connects the packaging manager's handlers to the controls of its FormMainPackaging form and to
 * its progress and late-loading helpers, then disconnects them again, and starts form data
 * initialization once the form becomes visible. HandleEvents and UnhandleEvents are built as
 * mirror images, with subscriptions added in one and removed in the other in the same groups. Most
 * grids follow a three-stage automatic loading pattern of begin, loading and completed handlers.
 * Parts and assemblies act as drag sources for the composition grid. Calling HandleEvents twice
 * without UnhandleEvents in between makes each handler run twice per event, because C# events keep
 * duplicate subscriptions.
 */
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
      // The base call comes first, so if the base class subscribes to any of the same events, its
      // handlers run before these, since multicast delegates are invoked in subscription order.
      base.HandleEvents();


      // One handler serves three filter buttons, so anything it does differently per button can
      // only come from the sender argument.
      form.btnMefFilter.Click += this.FmFilterClick;
      form.btnRefresh.Click += this.ReloadPackages;
      form.btnAnyFilter.Click += this.FmFilterClick;
      form.btnProjectFilter.Click += this.FmFilterClick;
      // The set quantity, edition and find buttons use explicit EventHandler construction, which
      // subscribes exactly like the method-group form used elsewhere.
      form.btnSetQty.Click += new System.EventHandler(this.dgvComposition_DE);
      form.btnEdition.Click += new System.EventHandler(this.RefreshPackages_Click);
      form.btnFind.Click += new System.EventHandler(this.PackagingSearch);

      // Control refresh is tied to the save button's enabled state, so any code that enables or
      // disables tsBtnSave also runs RefreshControls.
      form.tsBtnSave.EnabledChanged += this.RefreshControls;


      // Each worker's work handler and completion handler are added together here and removed
      // together in UnhandleEvents.
      form.bgwStateString.DoWork += this.bgwStateString_DoWork;
      form.bgwStateString.RunWorkerCompleted += this.bgwStateString_RunWorkerCompleted;

      // BeginLoad and EndLoad bracket the explorer's loading, with node selection handled by its
      // own handler in between.
      form.shipExplorer.BeginLoad += this.shipExplorer_BeginLoad;
      // Selecting a node and double-clicking it go to the same handler, so a double-click triggers
      // no behavior here beyond what selection does.
      form.shipExplorer.SelectionChanged += this.OnShipExplorerNodeSelected;
      form.shipExplorer.NodeDoubleClick += this.OnShipExplorerNodeSelected;
      form.shipExplorer.EndLoad += this.shipExplorer_EndLoad;

      // Tree selection has its own worker, separate from bgwStateString, and each worker reports
      // to its own pair of handlers.
      form.bgwTreeSelection.DoWork += this.bgwTreeSelection_DoWork;
      form.bgwTreeSelection.RunWorkerCompleted += this.bgwTreeSelection_RunWorkerCompleted;

      // Pressing Enter in any of the four grids goes to the same validation action.
      form.dgvParts.DataGridViewKeyPressEnter += this.FmValidateAction;
      form.dgvComposition.DataGridViewKeyPressEnter += this.FmValidateAction;
      form.dgvPackages.DataGridViewKeyPressEnter += this.FmValidateAction;
      form.dgvAssemblies.DataGridViewKeyPressEnter += this.FmValidateAction;

      // Double-clicks on the packages grid have their own handler, while parts, assemblies and
      // composition share Grid_CellDoubleClick.
      form.dgvPackages.CellDoubleClick += this.FmCellContentChangedPackage;
      form.dgvParts.CellDoubleClick += this.Grid_CellDoubleClick;
      form.dgvAssemblies.CellDoubleClick += this.Grid_CellDoubleClick;

      // Only the parts and assemblies grids react to cell content clicks.
      form.dgvParts.CellContentClick += this.FmCellContentChanged;
      form.dgvAssemblies.CellContentClick += this.FmCellContentChanged;

      // The level package button reacts on MouseDown rather than Click, so its handler fires as
      // soon as the button is pressed, before release.
      form.btnLevelPackage.MouseDown += this.FmLibraryManagerTreePreview;
      form.btnControl.Click += this.FmLibraryManagerPreview;
      form.btnCmControl.Click += this.FmLibraryManagerPreview;

      form.btnCmStatusPending.Click += this.FmStatusMenuItemClick1;

      // The project filter grid and the dgvMefFilter grid each get begin, loading and completed
      // handlers for their automatic data loading.
      form.dgvProjectFilter.LoadingDataAuto += this.projects_LoadingDataAuto;
      form.dgvProjectFilter.LoadDataAutoCompleted += this.projects_LoadDataAutoCompleted;
      form.dgvProjectFilter.BeginLoadDataAuto += this.projects_BeginLoadDataAuto;

      form.dgvMefFilter.BeginLoadDataAuto += this.packages_BeginLoadDataAuto;
      form.dgvMefFilter.LoadingDataAuto += this.LoadingFabJobs;
      form.dgvMefFilter.LoadDataAutoCompleted += this.LoadFabJobsCompleted;

      // Package cell edits are bracketed by begin and end handlers, and the grid's new button
      // creates a package through CreatePackage.
      form.dgvPackages.CellBeginEdit += this.dgvPackages_CellBeginEdit;
      form.dgvPackages.CellEndEdit += this.dgvPackages_CellEndEdit;
      form.dgvPackages.CellFormatting += this.FmFormatting;
      form.dgvPackages.ClickBtnNew += this.CreatePackage;

      // UserDeletingRow gives a hook while the user deletes a row, and EndRowsRemoved gives a
      // second hook after the rows are gone.
      form.dgvPackages.EndRowsRemoved += this.dgvPackages_EndRemoved;
      form.dgvPackages.UserDeletingRow += this.dgvPackages_UserDeletingRow;


      // Composition cell edits are bracketed the same way as package edits, and its new button
      // goes to Action_NbPkt_0 rather than to a creation handler.
      form.dgvComposition.CellBeginEdit += this.dgvComposition_CellBeginEdit;
      form.dgvComposition.CellEndEdit += this.dgvComposition_CellEndEdit;
      form.dgvComposition.CellDoubleClick += this.Grid_CellDoubleClick;
      form.dgvComposition.CellFormatting += this.FmFormatting;

      form.dgvComposition.ClickBtnNew += this.Action_NbPkt_0;

     
      // Composition is the drop target and pairs with the drag-start and DragOver wiring on
      // dgvParts and dgvAssemblies below. The drop handler carries a packages name but is attached
      // to the composition grid.
      form.dgvComposition.DragOver += this.FmEditManagerDragOver;
      form.dgvComposition.DragDrop += this.dgvPackages_DragDrop;

      form.dgvComposition.ClickEditGrid += this.dgvComposition_UpdateNewButton;

      // Changing the current package row runs DgvPackages_SelectionChanged, while composition,
      // parts and assemblies each have their own current-row handler.
      form.dgvPackages.CurrentRowChanged += this.DgvPackages_SelectionChanged;

      form.dgvComposition.Load += this.btnProduction_CheckedChangedComposition;

      form.dgvComposition.EndRowsRemoved += this.dataGridViewCompositions_EndRemovedEvent;
      form.dgvComposition.BeforeDelete += this.dataGridViewCompositions_CellBeginEdit;

      // Composition loading follows the same begin, loading and completed pattern as the packages
      // and parts grids.
      form.dgvComposition.BeginLoadDataAuto += this.DatabaseCompositions_BeginLoadData;
      form.dgvComposition.LoadingDataAuto += this.LoadingCompositions;
      form.dgvComposition.LoadDataAutoCompleted += this.compositions_LoadDataAutoCompleted;


      
      form.dgvComposition.CurrentRowChanged += this.PositionChanged_PackageDetTable;

      form.dgvPackages.BeginLoadDataAuto += this.Packages_BeginLoadData;
      form.dgvPackages.LoadingDataAuto += this.LoadingPackages;
      form.dgvPackages.LoadDataAutoCompleted += this.LoadPackagesCompleted;


      // The parts grid gets its loading stages, formatting, Load and current-row handlers in one
      // group, which UnhandleEvents mirrors in the same order.
      form.dgvParts.BeginLoadDataAuto += this.dgvParts_BeginLoadDataAuto;
      form.dgvParts.LoadingDataAuto += this.dgvParts_LoadingDataAuto;
      form.dgvParts.LoadDataAutoCompleted += this.dgvParts_LoadDataAutoCompleted;
      form.dgvParts.CellFormatting += this.FmFormatting;
      form.dgvParts.Load += this.btnProduction_CheckedChangedParts;
      form.dgvParts.CurrentRowChanged += this.PositionChanged_PartPackageDetTable;

      // For assemblies, the loading handler is subscribed before the begin handler. The order of
      // subscription across different events does not decide which fires first, since that is set
      // by when the grid raises them.
      form.dgvAssemblies.LoadingDataAuto += this.assemblies_LoadingData;
      form.dgvAssemblies.DataGridViewDragStart += this.FmDragOver;
      form.dgvAssemblies.DragOver += this.FmDragEnter;
      form.dgvAssemblies.Load += this.btnProduction_CheckedChangedAssemblies;
      form.dgvAssemblies.CurrentRowChanged += this.PositionChanged_AssemblyPackageDetTable;
      form.dgvAssemblies.CellFormatting += this.FmFormatting;
      form.dgvAssemblies.BeginLoadDataAuto += this.assemblies_BeginLoadData;
      form.dgvAssemblies.LoadDataAutoCompleted += this.assemblies_LoadDataAutoCompleted;

      // Parts act as a drag source just like assemblies, using the same FmDragOver and FmDragEnter
      // handlers.
      form.dgvParts.DataGridViewDragStart += this.FmDragOver;
      form.dgvParts.DragOver += this.FmDragEnter;

      form.btnBarCodeInput.Click += this.BtnBarCodeInput_Click;

      // Binding source current-item changes for fab jobs, packages, package details and projects
      // each have a handler separate from the grid row-change handlers above.
      form.bsFabJobTable.CurrentItemChanged += this.bsFabJobTable_CurrentItemChanged;

      form.bsPackageTable.CurrentItemChanged += this.bsPackageTable_CurrentItemChanged;
      form.bsPackageDetTable.CurrentItemChanged += this.bsPackageDetTable_CurrentItemChanged;


      form.bsProject.CurrentItemChanged += this.bsProject_CurrentItemChanged;

      // The project state filter handler is attached by method group without this, but it still
      // binds to the same instance.
      form.projectMgrStateFilterSelector.ValueChanged += Plm_ProjectMgrStateFilterChanged;

      // SelectedTabChanging is raised before the tab switch and SelectedTabChanged after it, so
      // both stages of a tab change reach the manager.
      form.spTabStrip1.SelectedTabChanged += this.spTabStrip1_SelectedTabChanged;
      form.spTabStrip1.SelectedTabChanging += this.spTabStrip1_SelectedTabChanging;

      form.btnProduction.Click += this.FmProductionClick;
      form.btnCmStatusPrepared.Click += this.FmChangeAnyFilter1;
      form.btnCmStatusChecked.Click += this.FmChangeProjectFilter1;

      form.cmbPackages.PopupOpen += this.FmItemMenuOpen;
      form.cmbProject.PopupOpen += this.FmRootsMenuOpen;

      form.btnCmbNewEmptyPackages.Click += this.QuantityChanged;
      form.btnCmbDeleteEmptyPackages.Click += this.TabCaptionChanged;

      form.barManager.ActiveDockContainerChanged += this.ActiveTabChanged_DockSite;

      


      // These helpers are fields of the manager rather than controls on the form. A publisher's
      // delegate list keeps a reference to this manager for as long as it holds the handler, which
      // is why UnhandleEvents detaches them too.
      _progressMonitor.DataReqired += this.PlmFormInterface_OnBeforeDataRequired;
      _progressMonitor.ProgressCompleted += this.ProgressMonitorManager_DataRowStateChanged;

      // Late loading reports a data request and an end of load, each to its own handler.
      _lateLoadingManager.DataRequired += this.PlmFormInterface_OnLateLoadingDataRequiredEigen;
      _lateLoadingManager.EndLoad += this.PlmFormInterface_OnPostLateLoadingDataRequiredEigen;
     
    }

    /// <summary>
    /// Reverses HandleEvents group by group. A -= only detaches a handler when the source, event
    /// and method match the original += exactly.
    /// </summary>
    protected override void UnhandleEvents()
    {
      // As in HandleEvents, the base call comes before this class's own subscriptions are handled.
      base.UnhandleEvents();

      form.btnMefFilter.Click -= this.FmFilterClick;
      form.btnRefresh.Click -= this.ReloadPackages;
      form.btnAnyFilter.Click -= this.FmFilterClick;
      form.btnProjectFilter.Click -= this.FmFilterClick;
      // A newly constructed delegate still removes the one added in HandleEvents, because delegate
      // equality compares target and method, not instance identity.
      form.btnSetQty.Click -= new System.EventHandler(this.dgvComposition_DE);
      form.btnEdition.Click -= new System.EventHandler(this.RefreshPackages_Click);
      form.btnFind.Click -= new System.EventHandler(this.PackagingSearch);

      form.tsBtnSave.EnabledChanged -= this.RefreshControls;


      form.bgwStateString.DoWork -= this.bgwStateString_DoWork;
      form.bgwStateString.RunWorkerCompleted -= this.bgwStateString_RunWorkerCompleted;

      form.shipExplorer.SelectionChanged -= this.OnShipExplorerNodeSelected;
      form.shipExplorer.NodeDoubleClick -= this.OnShipExplorerNodeSelected;
      form.shipExplorer.EndLoad -= this.shipExplorer_EndLoad;

      form.bgwTreeSelection.DoWork -= this.bgwTreeSelection_DoWork;
      form.bgwTreeSelection.RunWorkerCompleted -= this.bgwTreeSelection_RunWorkerCompleted;

      form.dgvParts.DataGridViewKeyPressEnter -= this.FmValidateAction;
      form.dgvComposition.DataGridViewKeyPressEnter -= this.FmValidateAction;
      form.dgvPackages.DataGridViewKeyPressEnter -= this.FmValidateAction;
      form.dgvAssemblies.DataGridViewKeyPressEnter -= this.FmValidateAction;

      form.dgvPackages.CellDoubleClick -= this.FmCellContentChangedPackage;
      form.dgvParts.CellDoubleClick -= this.Grid_CellDoubleClick;
      form.dgvAssemblies.CellDoubleClick -= this.Grid_CellDoubleClick;

      form.dgvParts.CellContentClick -= this.FmCellContentChanged;
      form.dgvAssemblies.CellContentClick -= this.FmCellContentChanged;

      form.btnLevelPackage.MouseDown -= this.FmLibraryManagerTreePreview;
      form.btnControl.Click -= this.FmLibraryManagerPreview;
      form.btnCmControl.Click -= this.FmLibraryManagerPreview;

      form.btnCmStatusPending.Click -= this.FmStatusMenuItemClick1;

      form.dgvProjectFilter.LoadingDataAuto -= this.projects_LoadingDataAuto;
      form.dgvProjectFilter.LoadDataAutoCompleted -= this.projects_LoadDataAutoCompleted;
      form.dgvProjectFilter.BeginLoadDataAuto -= this.projects_BeginLoadDataAuto;

      form.dgvMefFilter.BeginLoadDataAuto -= this.packages_BeginLoadDataAuto;
      form.dgvMefFilter.LoadingDataAuto -= this.LoadingFabJobs;
      form.dgvMefFilter.LoadDataAutoCompleted -= this.LoadFabJobsCompleted;

      form.dgvPackages.CellBeginEdit -= this.dgvPackages_CellBeginEdit;
      form.dgvPackages.CellEndEdit -= this.dgvPackages_CellEndEdit;
      form.dgvPackages.CellFormatting -= this.FmFormatting;
      form.dgvPackages.ClickBtnNew -= this.CreatePackage;

      form.dgvPackages.EndRowsRemoved -= this.dgvPackages_EndRemoved;
      form.dgvPackages.UserDeletingRow -= this.dgvPackages_UserDeletingRow;


      form.dgvComposition.CellBeginEdit -= this.dgvComposition_CellBeginEdit;
      form.dgvComposition.CellEndEdit -= this.dgvComposition_CellEndEdit;
      form.dgvComposition.CellDoubleClick -= this.Grid_CellDoubleClick;
      form.dgvComposition.CellFormatting -= this.FmFormatting;

      form.dgvComposition.ClickBtnNew -= this.Action_NbPkt_0;
     
      form.dgvComposition.DragOver -= this.FmEditManagerDragOver;
      form.dgvComposition.DragDrop -= this.dgvPackages_DragDrop;

      form.dgvComposition.ClickEditGrid -= this.dgvComposition_UpdateNewButton;

      form.dgvPackages.CurrentRowChanged -= this.DgvPackages_SelectionChanged;

      form.dgvComposition.Load -= this.btnProduction_CheckedChangedComposition;

      form.dgvComposition.EndRowsRemoved -= this.dataGridViewCompositions_EndRemovedEvent;
      form.dgvComposition.BeforeDelete -= this.dataGridViewCompositions_CellBeginEdit;

      form.dgvComposition.BeginLoadDataAuto -= this.DatabaseCompositions_BeginLoadData;
      form.dgvComposition.LoadingDataAuto -= this.LoadingCompositions;
      form.dgvComposition.LoadDataAutoCompleted -= this.compositions_LoadDataAutoCompleted;

     
      form.dgvComposition.CurrentRowChanged -= this.PositionChanged_PackageDetTable;

      form.dgvPackages.BeginLoadDataAuto -= this.Packages_BeginLoadData;
      form.dgvPackages.LoadingDataAuto -= this.LoadingPackages;
      form.dgvPackages.LoadDataAutoCompleted -= this.LoadPackagesCompleted;


      form.dgvParts.BeginLoadDataAuto -= this.dgvParts_BeginLoadDataAuto;
      form.dgvParts.LoadingDataAuto -= this.dgvParts_LoadingDataAuto;
      form.dgvParts.LoadDataAutoCompleted -= this.dgvParts_LoadDataAutoCompleted;
      form.dgvParts.CellFormatting -= this.FmFormatting;
      form.dgvParts.Load -= this.btnProduction_CheckedChangedParts;
      form.dgvParts.CurrentRowChanged -= this.PositionChanged_PartPackageDetTable;

      form.dgvAssemblies.LoadingDataAuto -= this.assemblies_LoadingData;
      form.dgvAssemblies.DataGridViewDragStart -= this.FmDragOver;
      form.dgvAssemblies.DragOver -= this.FmDragEnter;
      form.dgvAssemblies.Load -= this.btnProduction_CheckedChangedAssemblies;
      form.dgvAssemblies.CurrentRowChanged -= this.PositionChanged_AssemblyPackageDetTable;
      form.dgvAssemblies.CellFormatting -= this.FmFormatting;
      form.dgvAssemblies.BeginLoadDataAuto -= this.assemblies_BeginLoadData;
      form.dgvAssemblies.LoadDataAutoCompleted -= this.assemblies_LoadDataAutoCompleted;

      form.dgvParts.DataGridViewDragStart -= this.FmDragOver;
      form.dgvParts.DragOver -= this.FmDragEnter;

      form.btnBarCodeInput.Click -= this.BtnBarCodeInput_Click;

      form.bsFabJobTable.CurrentItemChanged -= this.bsFabJobTable_CurrentItemChanged;

      form.bsPackageTable.CurrentItemChanged -= this.bsPackageTable_CurrentItemChanged;
      form.bsPackageDetTable.CurrentItemChanged -= this.bsPackageDetTable_CurrentItemChanged;


      form.bsProject.CurrentItemChanged -= this.bsProject_CurrentItemChanged;

      form.projectMgrStateFilterSelector.ValueChanged -= Plm_ProjectMgrStateFilterChanged;

      form.spTabStrip1.SelectedTabChanged -= this.spTabStrip1_SelectedTabChanged;
      form.spTabStrip1.SelectedTabChanging -= this.spTabStrip1_SelectedTabChanging;

      form.btnProduction.Click -= this.FmProductionClick;
      form.btnCmStatusPrepared.Click -= this.FmChangeAnyFilter1;
      form.btnCmStatusChecked.Click -= this.FmChangeProjectFilter1;

      form.cmbPackages.PopupOpen -= this.FmItemMenuOpen;
      form.cmbProject.PopupOpen -= this.FmRootsMenuOpen;

      form.btnCmbNewEmptyPackages.Click -= this.QuantityChanged;
      form.btnCmbDeleteEmptyPackages.Click -= this.TabCaptionChanged;

      form.barManager.ActiveDockContainerChanged -= this.ActiveTabChanged_DockSite;


      // Detaching from the helpers stops them from calling into this manager after UnhandleEvents.
      _progressMonitor.DataReqired -= this.PlmFormInterface_OnBeforeDataRequired;
      _progressMonitor.ProgressCompleted -= this.ProgressMonitorManager_DataRowStateChanged;

      _lateLoadingManager.DataRequired -= this.PlmFormInterface_OnLateLoadingDataRequiredEigen;
      _lateLoadingManager.EndLoad -= this.PlmFormInterface_OnPostLateLoadingDataRequiredEigen;

    }
    #endregion HandleEvent
    //----------------------------------------------------------------
    #region MotorMethod
    //----------------------------------------------------------------
    protected override void FormVisible()
    {
      // Base visibility handling runs before form data initialization starts.
      base.FormVisible();

      // InitializeFormData is passed to InvokeMethod as a MethodInvoker rather than being called
      // directly.
      InvokeMethod(new MethodInvoker(this.InitializeFormData));

      // Progress is set to 100 with no message only after InvokeMethod returns, which marks
      // loading as finished.
      ReportLoadingProgress(100, null);
    }
    #endregion MotorMethod
    //----------------------------------------------------------------
  }
}
