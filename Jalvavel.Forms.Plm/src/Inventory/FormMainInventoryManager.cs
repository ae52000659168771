/*
 * Drives an inventory form: it loads product, functional family and storage tables, fills the
 * form's three dual-list selectors from them, and wires the form's background workers, inventory
 * grid and view selector to handlers. BeforeOpenAndNew loads the tables and sets the selector
 * headers. AfterOpenAndNew then resolves the project and fills the lists. Once the form is shown,
 * FormVisible runs InitializeDisplay to adjust docking. BeforeClose cancels any running background
 * work and detaches the dock panel handler before the base close runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Inventory;
using ValvoNia.Base;
using NormeLin.Base.Funct_Fam;
using NormeLin.Base.Product;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;

namespace Jalvavel.Forms.Plm.Inventory;

public sealed class FormMainInventoryManager : FormStandardManager<FormMainInventory>
{
    /// <summary>
    /// Resolved lazily in AfterOpenAndNew and kept afterwards, so reopening through the same
    /// manager reuses the project first found.
    /// </summary>
    private Project_Table projectSelected;
    private Funct_Fam_Table functionalFamilies;
    private Product_Table products;
    private Storage_Table storages;
    /// <summary>
    /// Held so BeforeClose can remove the VisibilityChanged handler attached in
    /// AttachTreeDockPanel; it stays null when the tree panel has no docking properties.
    /// </summary>
    private ElnoRa.DockPanel treeDockPanel;
    /// <summary>
    /// Last data source produced by the inventory grid's automatic load, stored when that load
    /// completes.
    /// </summary>
    private object inventoryData;

    public FormMainInventoryManager()
    {
        // Grid columns for both the input and inventory grids are built once per manager, at
        // construction, rather than on each open.
        BuildColumns();
    }

    protected override void BeforeOpenAndNew()
    {
        // Headers are set and all three tables are loaded here, before AfterOpenAndNew reads them
        // in the Fill methods; those methods need these tables to be non-null.
        base.BeforeOpenAndNew();
        base.Form.sdLocation.EnTeteSource = ValvoNia.Base.Traduction.TradWord(aps.aicm(99921));
        base.Form.sdFamily.EnTeteDestination = ValvoNia.Base.Traduction.TradWord(aps.aicm(100003));
        base.Form.sdProduct.EnTeteDestination = ValvoNia.Base.Traduction.TradWord(aps.aicm(100026));
        base.Form.sdProduct.EnTeteSource = ValvoNia.Base.Traduction.TradWord(aps.aicm(99660));
        base.Form.sdFamily.EnTeteSource = ValvoNia.Base.Traduction.TradWord(aps.aicm(99745));
        products = Product_Factory.GetAll();
        functionalFamilies = Funct_Fam_Factory.GetAllSorted();
        storages = Storage_Factory.GetAllSorted();
        base.Form.sdLocation.EnTeteDestination = ValvoNia.Base.Traduction.TradWord(aps.aicm(99766));
    }

    protected override void AfterOpenAndNew()
    {
        base.AfterOpenAndNew();
        // A progress value of -1 is passed with a message here, and FormVisible later passes 100
        // with no message.
        base.ReportLoadingProgress(-1, aps.aicm(99370));
        if (projectSelected == null)
        {
            projectSelected = GetProject();
        }
        // Each Fill method returns early on an empty table without calling Clear, so a selector
        // keeps whatever entries it already had when its table has no rows.
        FillFamilies();
        FillLocations();
        FillProducts();
    }

    protected override void BeforeClose()
    {
        // Exceptions raised while cancelling work or detaching the handler are swallowed, so
        // base.BeforeClose is still reached.
        try
        {
            // Only a busy worker is cancelled; cancellation is cooperative and takes effect only
            // if its DoWork checks for it.
            if (form.bgwTreeSelection.IsBusy)
                form.bgwTreeSelection.CancelAsync();
            if (form.bgwStateString.IsBusy)
                form.bgwStateString.CancelAsync();
            if (form.shipExplorer.IsLoading)
                form.shipExplorer.CancelLoading();
            // Null when AttachTreeDockPanel found no docking properties, in which case there is
            // nothing to detach.
            if (treeDockPanel != null)
                treeDockPanel.VisibilityChanged -= TreeDockPanel_VisibilityChanged;
        }
        catch
        {
        }

        base.BeforeClose();
    }

    protected override void HandleEvents()
    {
        base.HandleEvents();
        // Every subscription here has a matching removal in UnhandleEvents; adding one without the
        // other would attach the handler again on each pass.
        form.bgwStateString.DoWork += StateString_DoWork;
        form.bgwStateString.RunWorkerCompleted += StateString_RunWorkerCompleted;
        form.bgwTreeSelection.DoWork += TreeSelection_DoWork;
        form.bgwTreeSelection.RunWorkerCompleted += TreeSelection_RunWorkerCompleted;
        form.dgvInventory.BeginLoadDataAuto += Inventory_BeginLoadDataAuto;
        form.dgvInventory.LoadingDataAuto += Inventory_LoadingDataAuto;
        form.dgvInventory.LoadDataAutoCompleted += Inventory_LoadDataAutoCompleted;
        ((EnumSelectorItem<InventoryView>)base.Form.inventoryViewSelector).ValueChanged += InventoryView_ValueChanged;
        base.Form.sdFamily.DestAdd += Family_DestAdd;
        base.Form.sdFamily.DestRemove += Family_DestRemove;
        base.Form.sdLocation.DestAdd += Location_DestAdd;
        base.Form.sdLocation.DestRemove += Location_DestRemove;
        base.Form.sdProduct.DestAdd += Product_DestAdd;
        base.Form.sdProduct.DestRemove += Product_DestRemove;
    }

    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();
        form.bgwStateString.DoWork -= StateString_DoWork;
        form.bgwStateString.RunWorkerCompleted -= StateString_RunWorkerCompleted;
        form.bgwTreeSelection.DoWork -= TreeSelection_DoWork;
        form.bgwTreeSelection.RunWorkerCompleted -= TreeSelection_RunWorkerCompleted;
        form.dgvInventory.BeginLoadDataAuto -= Inventory_BeginLoadDataAuto;
        form.dgvInventory.LoadingDataAuto -= Inventory_LoadingDataAuto;
        form.dgvInventory.LoadDataAutoCompleted -= Inventory_LoadDataAutoCompleted;
        ((EnumSelectorItem<InventoryView>)base.Form.inventoryViewSelector).ValueChanged -= InventoryView_ValueChanged;
        base.Form.sdFamily.DestAdd -= Family_DestAdd;
        base.Form.sdFamily.DestRemove -= Family_DestRemove;
        base.Form.sdLocation.DestAdd -= Location_DestAdd;
        base.Form.sdLocation.DestRemove -= Location_DestRemove;
        base.Form.sdProduct.DestAdd -= Product_DestAdd;
        base.Form.sdProduct.DestRemove -= Product_DestRemove;
    }

    protected override void FormVisible()
    {
        base.FormVisible();
        // InitializeDisplay goes through the base InvokeMethod instead of being called directly,
        // and loading progress is reported complete only after that call returns.
        base.InvokeMethod(new MethodInvoker(InitializeDisplay));
        base.ReportLoadingProgress(100, null);
    }

    private void RefreshView(bool reload)
    {
    }

    private Project_Table GetProject()
    {
        return Project_Factory.GetProjectWithoutStandardWithPri(CurrentCompany.ID, false, false);
    }

    private void AttachTreeDockPanel()
    {
        // The docking extender is asked for the tree panel's properties; a null result leaves
        // treeDockPanel null and no handler attached.
        SpDockingExtenderProperties spDockProperties = form.spDockingExtender.GetSpDockProperties(form.pnlTree);
        treeDockPanel = null;
        if (spDockProperties != null && treeDockPanel == null)
        {
            treeDockPanel = spDockProperties.DockPanel;
            treeDockPanel.VisibilityChanged += TreeDockPanel_VisibilityChanged;
        }
    }

    private void HideDockTabs()
    {
        // Only Bar controls that are direct children of the fill dock site are affected, and
        // nothing is done when the bar manager has no fill dock site.
        if (GetBarManager().FillDockSite != null)
        {
            IEnumerator<DevComponents.DotNetBar.Bar> enumerator =
                ((Control)GetBarManager().FillDockSite).Controls.OfType<DevComponents.DotNetBar.Bar>().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.AlwaysDisplayDockTab = false;
                }
            }
            finally
            {
                // The explicit enumerator is disposed in finally so it is released even if setting
                // AlwaysDisplayDockTab throws.
                enumerator?.Dispose();
            }
        }
    }

    private void StateString_DoWork(object sender, DoWorkEventArgs e)
    {
    }

    private void StateString_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // The worker result is cast straight to string, so a null result is passed through as a
        // null state string.
        SetStateString((string)e.Result);
    }

    private void InitializeView()
    {
    }

    private void BuildColumns()
    {
        BuildInventoryColumns.Input(form.dgvInput);
        BuildInventoryColumns.Inventory(form.dgvInventory);
    }

    private void Inventory_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
    {
        // Control state is refreshed at the start of a load and again when it completes.
        UpdateControlsState();
    }

    private void Inventory_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
    {
        Funct_Fam_Table all = LoadFunctionalFamilies();
        if (all != null)
        {
            // The event's filter value becomes the table's filter before the table is handed to
            // the grid; when loading returns null, a null data source is passed on.
            all.Filter = e.Filter.Value;
        }

        e.DataSource = all;
    }

    /// <summary>
    /// A fresh full table is fetched on every call, separate from the sorted functionalFamilies
    /// field that feeds the family selector.
    /// </summary>
    private Funct_Fam_Table LoadFunctionalFamilies()
    {
        return Funct_Fam_Factory.GetAll();
    }

    private void Inventory_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
    {
        inventoryData = e.DataSource;
        RefreshInventoryGrid();
        UpdateControlsState();
    }

    private void RefreshInventoryGrid()
    {
        try
        {
            form.dgvInventory.Refresh();
        }
        catch
        {
        }
    }

    private void UpdateControlsState()
    {
        UpdateRibbonState();
        UpdateShipExplorerState();
    }

    private void UpdateRibbonState()
    {
        // Ribbon tab and ship explorer are enabled exactly opposite to the Save button: Save
        // enabled true gives TabEnabled false, and Save disabled gives TabEnabled true.
        bool enabled = !form.tsBtnSave.Enabled;
        base.RibbonToolPanel.TabEnabled = enabled;
    }

    private void UpdateShipExplorerState()
    {
        // The null check lets this run even when no ship explorer control is present.
        if (form.shipExplorer != null)
        {
            form.shipExplorer.Enabled = !form.tsBtnSave.Enabled;
        }
    }

    private void InventoryView_ValueChanged(object sender, EventArgs e)
    {
        // A change of view selection starts a new automatic load of the inventory grid, which then
        // raises the Begin, Loading and Completed events handled above.
        LoadInventory();
        RefreshView(false);
    }

    private void LoadInventory()
    {
        form.dgvInventory.LoadDataAuto();
    }

    private void Family_DestAdd(object sender, SPRowMoveEventArgs e)
    {
    }

    private void Family_DestRemove(object sender, SPRowMoveEventArgs e)
    {
    }

    private void FillLocations()
    {
        if (storages.Count <= 0)
        {
            return;
        }

        // The table is walked with GetFirst and GetNext until a null row; each storage is added by
        // its ID and name, passing false as the third argument.
        Storage_Row first = storages.GetFirst();
        base.Form.sdLocation.Clear();
        while (first != null)
        {
            base.Form.sdLocation.AddToListView(first.STR_ID.ToString(), first.STR_NAM.ToString(), false);
            first = storages.GetNext();
        }
    }

    private void FillProducts()
    {
        if (products.Count <= 0)
        {
            return;
        }

        Product_Row first = products.GetFirst();
        base.Form.sdProduct.Clear();
        while (first != null)
        {
            base.Form.sdProduct.AddToListView(first.PRD_ID.ToString(), first.PRD_NAME.ToString(), false);
            first = products.GetNext();
        }
    }

    private void Product_DestRemove(object sender, SPRowMoveEventArgs e)
    {
    }

    private void Location_DestRemove(object sender, SPRowMoveEventArgs e)
    {
    }

    private void Location_DestAdd(object sender, SPRowMoveEventArgs e)
    {
    }

    private void Product_DestAdd(object sender, SPRowMoveEventArgs e)
    {
    }

    private void TreeSelection_DoWork(object sender, DoWorkEventArgs e)
    {
        NodeShipExplorerEventArgs nodeShipExplorerEventArgs = e.Argument as NodeShipExplorerEventArgs;
        // The argument is passed through as the result; the as cast yields null when the argument
        // is not a NodeShipExplorerEventArgs.
        e.Result = nodeShipExplorerEventArgs;
    }

    private void TreeSelection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        object result = e.Result;
    }

    private void TreeDockPanel_VisibilityChanged(object sender, EventArgs e)
    {
        // Ship explorer loading is cancelled when the tree panel becomes hidden; a load started
        // while the panel is visible is left running.
        if (!treeDockPanel.Visible && form.shipExplorer.IsLoading)
        {
            form.shipExplorer.CancelLoading();
        }
    }

    private void InitializeDisplay()
    {
        // Dock tabs are hidden and the tree dock panel is attached before the view refresh and
        // initialization steps run.
        HideDockTabs();
        AttachTreeDockPanel();
        RefreshView(false);
        InitializeView();
    }

    private void FillFamilies()
    {
        if (functionalFamilies.Count <= 0)
        {
            return;
        }

        // Same walk as FillLocations, keyed by family ID with the family name as display text.
        Funct_Fam_Row first = functionalFamilies.GetFirst();
        base.Form.sdFamily.Clear();
        while (first != null)
        {
            base.Form.sdFamily.AddToListView(first.FAM_ID.ToString(), first.FAM_NAME.ToString(), false);
            first = functionalFamilies.GetNext();
        }
    }
}
