/*
 * Shows stock levels fetched from the backend in a grid and opens the stock forms that act on
 * them. The constructor that takes a stock context builds the filter criteria. On open the form
 * sets the display unit and loads the grid. Each load goes through BeginLoadDataAuto, then
 * LoadingDataAuto (which calls LoadStockLevels), then LoadDataAutoCompleted, which rebuilds the
 * columns and the button states. Right-clicks, buttons and the context menu pass the chosen rows
 * in a new context to a modal child form, and closing a child that recorded an action reloads the
 * grid.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.BackendApi;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;
using static ValvoNia.Base.Param;
using static ValvoNia.Base.Traduction;
using static Jalvavel.Forms.Plm.Stock.Contexts.StockContext;
namespace Jalvavel.Forms.Plm.Stock;
public partial class FormStockLevelsManager : FormStandardForApiManager<FormStockLevels>
{
    /// <summary>
    /// Used for the reference lists (profiles, materials, treatments, products, storages,
    /// locations) that fill the select criteria.
    /// </summary>
    private IBackendApiCallerBaseInfo _bkdApiCallerInfo;
    /// <summary>
    /// Used for the stock level query and for the contract and project lists.
    /// </summary>
    private BackendApiCallerStockMgr _bkdApiCaller;
    /// <summary>
    /// The list bound by the last successful load. It stays unchanged when a load reports an error,
    /// and it is null until the first load succeeds.
    /// </summary>
    private StockLevelViewModelList _stockLevels;
    /// <summary>
    /// Holds the rights, options and display unit shared with every child form. Only the
    /// constructor that takes a context sets it, and most members read it without a null check.
    /// </summary>
    private StockContext _stockContext;
    /// <summary>
    /// Only one of this field and _critProject is ever created, chosen by the context's
    /// StockLevelManagement. Both stay null when it is neither Contract nor Project, and
    /// LoadStockLevels checks for null before reading them.
    /// </summary>
    private CriteriaSelectTextBoxType _critContract;
    private CriteriaSelectTextBoxType _critProject;
    private CriteriaCheckBoxXType _critProfile;
    private CriteriaProfileCatComboType _critFamilyProfile;
    private CriteriaSelectTextBoxType _critProfileSelect;
    private CriteriaSelectTextBoxType _critMaterial;
    private CriteriaSelectTextBoxType _critTreatment;
    private CriteriaCheckBoxXType _critProduct;
    private CriteriaSelectTextBoxType _critProductSelect;
    private CriteriaSpTextBoxType _critTrackingNumber;
    private CriteriaSelectTextBoxType _critStorage;
    private CriteriaSelectTextBoxType _critLocation;
    private CriteriaCheckBoxXType _critTrackingDetail;
    private CriteriaCheckBoxXType _critStorageDetail;
    private CriteriaCheckBoxXType _critDimensionDetail;
    private CriteriaCheckBoxXType _critEqualityDetail;
    /// <summary>
    /// These three flags copy the detail checkboxes at the end of each load, so they describe the
    /// rows on screen even after the user changes the checkboxes without reloading. The internal
    /// movement and bookings forms receive them.
    /// </summary>
    private bool _isDimDetSsResultForSendScan;
    private bool _isTrkDetSstResultForSendScan;
    private bool _isStrDetSstResultForSendScan;
    /// <summary>
    /// Read once when the instance is created, so a later change of CurrentCompany does not affect
    /// this form.
    /// </summary>
    private int _companyId = CurrentCompany.ID;

    public FormStockLevelsManager()
    {
        SetTradControlRecursifException(Form.filterTreeView);
        Form.dgvStockLevels.SP_ContextMenuBar = Form.cmbLevels;
        Form.dgvStockLevels.SP_ContextMenuName = nameof(Trad.StockLevels);
        // Both fields are null at this point, so these ??= assignments always create new callers.
        _bkdApiCallerInfo ??= new BackendApiCallerBaseInfo(PlmContext, ContributorRole.User);
        _bkdApiCaller ??= new BackendApiCallerStockMgr(PlmContext, ContributorRole.User);
        // Binding to the list type before any data is loaded gives the binding source its item
        // shape for the grid.
        Form.bsStockLevels.DataSource = typeof(StockLevelViewModelList);
        SetFirstControl(Form.dgvStockLevels);
        // When Param.UniteDefaut is set, the user cannot pick a display unit.
        if (Param.UniteDefaut)
            Form.btnSetUnit.Visible = false;
        SetReadOnlyControlsException(Form.filterTreeView);
    }
    public FormStockLevelsManager(StockContext stockContext) : this()
    {
        // The context must be assigned before BuildFilterTreeView, which reads its product
        // management and StockLevelManagement settings.
        _stockContext = stockContext;
        BuildFilterTreeView();
    }
    private void FormStockLevelsManager_ToolStripSave_Click(object a, EventArgs b)
    {
        // Wired to btnRefresh. The grid reloads only while the save button is disabled, so the
        // click does nothing while a save is pending.
        if (!Form.tsBtnSave.Enabled)
            RefreshList();
    }
    private void FormStockLevelsManager_DataGrid_BeginLoadDataAuto(object a, BeginLoadDataAutoEventArgs b)
    {
        // Detaches from the list that is about to be replaced, so it no longer raises events here.
        // LoadDataAutoCompleted attaches to the new list.
        if (_stockLevels != null)
            _stockLevels.ListChanged -= _stockLevels_ListChanged;
        // The grid's wait animation is active at this point, so this call disables the ribbon tab
        // and the tracking labels button during the load.
        RefreshChkStateDisplayUnit();
    }
    private void FormStockLevelsManager_DataGrid_LoadingDataAuto(object a, LoadingDataAutoEventArgs b)
    {
        var list = LoadStockLevels();
        // The grid binds whatever LoadStockLevels returns, including an empty list when the query
        // failed or returned nothing.
        b.DataSource = list;
    }
    private void FormStockLevelsManager_DataGrid_LoadDataAutoCompleted(object a, LoadDataAutoCompletedEventArgs b)
    {
        // On error the message is shown and _stockLevels keeps the previous list, so the handlers
        // below work on the old rows.
        if (b.Error != null)
            ElnoRa.Data.MessageBox.Show(b.Error);
        else
            _stockLevels = b.DataSource as StockLevelViewModelList;
        // Columns are rebuilt after every load because their visibility depends on the detail
        // checkboxes that applied to this query.
        FillColumnsDisplayUnit();
        if (Form.bsStockLevels.DataSource != null)
            Form.bsStockLevels.ResetCurrentItem();
        if (_stockLevels != null)
            _stockLevels.ListChanged += _stockLevels_ListChanged;
        RefreshChkStateDisplayUnit();
        // Updates the status text with the new row count.
        RefreshStateString();
    }
    private void FormStockLevelsManager_dataGridView1_CellDoubleClick(object a, DataGridViewCellEventArgs b)
    {
    }
    private void FormStockLevelsManager_DataGrid_MouseDown(object a, MouseEventArgs b)
    {
        // Right-clicking a quantity or count cell opens a modal drill-down form for that row.
        // Right-clicks on other columns, on headers or on empty space do nothing here.
        if (b.Button == MouseButtons.Right)
        {
            var info = Form.dgvStockLevels.HitTest(b.X, b.Y);
            if (info.Type == DataGridViewHitTestType.Cell)
            {
                var cell = Form.dgvStockLevels.Rows[info.RowIndex].Cells[info.ColumnIndex];
                string colName = Form.dgvStockLevels.Columns[info.ColumnIndex].Name;
                if (colName == nameof(StockLevelViewModel.StockQuantity)
                    || colName == StockLevel.colAvailableQuantityString
                    || colName == nameof(StockLevelViewModel.OptionQuantity)
                    || colName == StockLevel.colPurchaseRequestDetailsCount
                    || colName == StockLevel.colOrderDetailsCount)
                {
                    if (cell.Value.ToDouble(0) <= 0 && (colName == StockLevel.colAvailableQuantityString || colName == nameof(StockLevelViewModel.OptionQuantity)))
                        return;
                    var dorrevikArtContext = new StockArticleContext(_stockContext);
                    // The row view model is taken from _stockLevels by the grid row index, not
                    // from the cell's bound item.
                    var levelRow = _stockLevels[info.RowIndex];
                    dorrevikArtContext.StockArticle = levelRow.ModelObject.StockArticle;
                    dorrevikArtContext.PlateOffcut = levelRow.ModelObject.PlateOffcut;
                    dorrevikArtContext.Width = levelRow.ModelObject.Width;
                    dorrevikArtContext.Length = levelRow.ModelObject.Length;
                    // Tracking and location may be absent on a row, so their ids and names pass
                    // through as null.
                    dorrevikArtContext.TrackingId = levelRow.ModelObject.Tracking?.Id;
                    dorrevikArtContext.TrackingNumber = levelRow.ModelObject.Tracking?.Number;
                    dorrevikArtContext.StorageId = levelRow.ModelObject.Location?.StorageId;
                    dorrevikArtContext.StorageName = levelRow.StorageName;
                    dorrevikArtContext.LocationId = levelRow.ModelObject.Location?.Id;
                    dorrevikArtContext.LocationName = levelRow.LocationName;
                    // Rows with a profile show profile, material and optional treatment names, for
                    // example "IPE100 S235 Galva", while product rows show the product name.
                    if (levelRow.Profile != null)
                        dorrevikArtContext.StockArticleNameDisplay = $"{levelRow.ProfileNameDisplay} {levelRow.ModelObject.StockArticle.Material.Name} {levelRow.ModelObject.StockArticle.Treatment?.Name}";
                    else
                        dorrevikArtContext.StockArticleNameDisplay = levelRow.ProductName;

                    // The tracking list opens read-only because every right is set to false.
                    if (colName == nameof(StockLevelViewModel.StockQuantity))
                    {
                        var formTrk = new FormStockArticleTrackingsManager(dorrevikArtContext);
                        try
                        {
                            formTrk.SetDroits(new Function() { bCreation = false, bDelete = false, bModification = false });
                            formTrk.Load();
                            OpenModalManagedForm(formTrk);
                        }
                        finally { formTrk?.Dispose(); }
                    }
                    else if (colName == StockLevel.colAvailableQuantityString
                        && levelRow.StockQuantity > 0)
                    {
                        var formBk = new FormStockArticleBookingsManager(dorrevikArtContext);
                        try
                        {
                            // The booking rights come from the context, starting from full rights.
                            var fct = _stockContext.GetBookingFunction(new Function() { bCreation = true, bDelete = true, bModification = true });
                            formBk.SetDroits(fct);
                            formBk.Load();
                            OpenModalManagedForm(formBk);
                        }
                        finally { formBk?.Dispose(); }
                    }
                    else if (colName == nameof(StockLevelViewModel.OptionQuantity))
                    {
                        var formOpt = new FormStockArticleOptionsManager(dorrevikArtContext);
                        try
                        {
                            // The option rights also come from the context, starting from full
                            // rights.
                            var fct = _stockContext.GetOptionFunction(new Function() { bCreation = true, bDelete = true, bModification = true });
                            formOpt.SetDroits(fct);
                            formOpt.Load();
                            OpenModalManagedForm(formOpt);
                        }
                        finally { formOpt?.Dispose(); }
                    }
                    else if (colName == StockLevel.colPurchaseRequestDetailsCount)
                    {
                        var formPrd = new FormStockArticlePurchaseRequestDetailsManager(dorrevikArtContext);
                        try
                        {
                            // Purchase request details open read-only.
                            formPrd.SetDroits(new Function() { bCreation = false, bDelete = false, bModification = false });
                            formPrd.Load();
                            OpenModalManagedForm(formPrd);
                        }
                        finally { formPrd?.Dispose(); }
                    }
                    else if (colName == StockLevel.colOrderDetailsCount)
                    {
                        var formOrd = new FormStockArticleOrderDetailsManager(dorrevikArtContext);
                        try
                        {
                            // Order details open read-only.
                            formOrd.SetDroits(new Function() { bCreation = false, bDelete = false, bModification = false });
                            formOrd.Load();
                            OpenModalManagedForm(formOrd);
                        }
                        finally { formOrd?.Dispose(); }
                    }
                }
            }
        }
    }
    private void FormStockLevelsManager_DataGrid_CellFormatting(object a, NormeLinGridViewCellFormattingEventArgs b)
    {
        // Highlights the available quantity cell in red, with the threshold message as tooltip,
        // when dimension detail is checked and the row carries a non-blank threshold message.
        // Thresholds are requested only in that mode, see LoadStockLevels.
        if (_stockLevels != null && _stockLevels.Any())
            if (_critDimensionDetail.Checked && Form.dgvStockLevels.Columns[b.ColumnIndex].Name == StockLevel.colAvailableQuantity)
            {
                var item = Form.dgvStockLevels.Rows[b.RowIndex];
                if (item.DataBoundItem != null)
                {
                    var dorrevikLvl = item.DataBoundItem as StockLevelViewModel;
                    if (dorrevikLvl != null && !string.IsNullOrWhiteSpace(dorrevikLvl.ModelObject.StockQuantityThresholdMessage))
                    {
                        DataGridViewCell cell = item.Cells[b.ColumnIndex];
                        b.CellStyle.BackColor = Color.Red;
                        // The tooltip is written only while empty, so formatting passes that
                        // repeat on the same cell keep the first text.
                        if (string.IsNullOrWhiteSpace(cell.ToolTipText))
                            cell.ToolTipText = dorrevikLvl.ModelObject.StockQuantityThresholdMessage;
                    }
                }
            }
    }
    private void _stockLevels_ListChanged(object a, ListChangedEventArgs b)
    {
    }
    private void FormStockLevelsManager_bsStockLevel_CurrentItemChanged(object a, EventArgs b)
    {
        // Reevaluates the ribbon tab and the tracking labels button whenever the current row
        // changes.
        RefreshChkStateDisplayUnit();
    }
    private void FormStockLevelsManager_cmbLevels_PopupOpen(object a, PopupOpenEventArgs b)
    {
        // Runs as the context menu opens, so the enabled state reflects the current row, the
        // selection and the rights at that moment.
        StockLevelViewModel dorrevikLvl = Form.bsStockLevels.Current as StockLevelViewModel;
        Form.btnStockInput.Enabled = dorrevikLvl != null;
        Form.btnStockOutput.Enabled = dorrevikLvl != null;
        // Each button also needs creation rights on its function. A null function counts as no
        // right, because null == true is false.
        Form.btnStockInput.Enabled = Form.btnStockInput.Enabled && _stockContext.GetStockInputFunction()?.bCreation == true;
        Form.btnStockOutput.Enabled = Form.btnStockOutput.Enabled && _stockContext.GetStockOutputFunction()?.bCreation == true;
        Form.btnStockInternal.Enabled = Form.btnStockInternal.Enabled && _stockContext.GetMovementFunction()?.bCreation == true;
        Form.btnBookings.Enabled = Form.btnBookings.Enabled && _stockContext.GetBookingFunction()?.bCreation == true;
        // Label printing from the menu starts from the same report, detail and column conditions
        // as the toolbar button.
        bool isTrkToPrk = PrintLabel_IsTrkToPrk();
        if (isTrkToPrk && Form.dgvStockLevels.SelectedRow.Count > 0)
        {
            foreach (DataGridViewRow rw in Form.dgvStockLevels.SelectedRow)
            {
                var rowDorrevikLvl = rw.DataBoundItem as StockLevelViewModel;
                if (rowDorrevikLvl != null)
                {
                    // Every selected row must have a non-blank tracking number and a tracking id
                    // above 0. The loop stops at the first row that fails, or at the first row
                    // with no bound stock level, and leaves the button disabled.
                    isTrkToPrk = !string.IsNullOrWhiteSpace(rowDorrevikLvl.TrackingNumber) && rowDorrevikLvl.Tracking?.Id > 0;
                }
                else
                    isTrkToPrk = false;
                if (!isTrkToPrk)
                    break;
            }
        }
        Form.btnCmbTrackingLabels.Enabled = isTrkToPrk;
    }
    private void FormStockLevelsManager_btnCmbTrackingLabels_Click(object a, EventArgs b)
    {
        var dorrevikLvls = new List<StockLevelViewModel>();
        // With no selected rows no form opens. Rows without a bound stock level are skipped.
        if (Form.dgvStockLevels.SelectedRow.Count > 0)
        {
            foreach (DataGridViewRow rw in Form.dgvStockLevels.SelectedRow)
            {
                var dorrevikLvl = rw.DataBoundItem as StockLevelViewModel;
                if (dorrevikLvl != null)
                    dorrevikLvls.Add(dorrevikLvl);
            }
            PrintLabel_Click(dorrevikLvls);
        }
    }
    private void PrintLabel_Click(IEnumerable<StockLevelViewModel> dorrevikLvls)
    {
        // Does nothing for a null or empty input. Otherwise it merges the printable rows into
        // tracking DTOs and opens the label print form with them.
        if (dorrevikLvls != null && dorrevikLvls.Any())
        {
            List<ITrackingDto> trackings = new();
            foreach (var dorrevik in dorrevikLvls)
            {
                // Only rows with a tracking number, a tracking id above 0, positive stock and
                // positive length give a label entry. The print form still opens when no row
                // qualifies, with an empty list.
                if (dorrevik != null && !string.IsNullOrWhiteSpace(dorrevik.TrackingNumber) && dorrevik.Tracking?.Id > 0 && dorrevik.StockQuantity > 0 && dorrevik.Length > 0)
                {
                    var trkItem = new TrackingDto()
                    {
                        Id = dorrevik.Tracking.Id,
                        Width = dorrevik.Width,
                        Length = dorrevik.Length,
                        LocationId = dorrevik.Location?.Id,
                        PlateOffcut = dorrevik.PlateOffcut?.ModelObject as ZalneBex.Nesting.PlateOffcutDto,
                        Quantity = (int?)dorrevik.StockQuantity
                    };
                    var item = trackings.FirstOrDefault(trk => trk.Id == trkItem.Id && trk.LocationId == trkItem.LocationId
                        && trk.PlateOffcut?.Id == trkItem.PlateOffcut?.Id && trk.Length == trkItem.Length
                        && trk.Width.ToDouble(0) == trkItem.Width.ToDouble(0));
                    if (item == null)
                    {
                        // Article, number and location are filled only on the first entry of each
                        // group, because merged rows only add their quantity.
                        trkItem.StockArticle = dorrevik.ModelObject.StockArticle as StockArticleDto;
                        trkItem.Number = dorrevik.Tracking.Number;
                        trkItem.Location = new LocationDto()
                        {
                            Id = dorrevik.Location?.Id ?? 0,
                            Name = dorrevik.LocationName
                        };
                        trackings.Add(trkItem);
                    }
                    else
                        item.Quantity += trkItem.Quantity;
                }
            }
            var formPrint = new FormStockPrintTrackingsManager(new StockCertificateContext(_stockContext) { Trackings = trackings });
            try
            {
                // The print form opens in creation mode with full rights. Its delete button and
                // next-input button are disabled, and it is set to close on another input.
                formPrint.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
                formPrint.CreationMode = true;
                formPrint.DisableBtnDelete = true;
                formPrint.DisableBtnNextDbInput = true;
                formPrint.FermetureSurAutreSaisie = true;
                formPrint.Load();
                OpenModalManagedForm(formPrint);
            }
            finally { formPrint?.Dispose(); }
        }
    }

    private void FormStockLevelsManager_btnStockInput_Click(object a, EventArgs b)
    {
        // Acts only while the cancel button is disabled, and only on the current row.
        if (Form.tsBtnCancel.Enabled == false)
        {
            var dorrevikLvl = Form.bsStockLevels.Current as StockLevelViewModel;
            if (dorrevikLvl != null)
            {
                var ctx = new StockLevelContext(_stockContext);
                ctx.Material = dorrevikLvl.Material;
                ctx.Location = dorrevikLvl.Location;
                ctx.Profile = dorrevikLvl.Profile;
                ctx.Product = dorrevikLvl.Product;
                ctx.Width = dorrevikLvl.Width;
                // The tracking and the plate offcut are copied only when present, so otherwise the
                // new context keeps its own default.
                if (dorrevikLvl.Tracking != null)
                    ctx.Tracking = dorrevikLvl.Tracking;
                ctx.Length = dorrevikLvl.Length;
                // A row without a location leaves the storage unset.
                ctx.Storage = dorrevikLvl.Location?.Storage;
                ctx.Treatment = dorrevikLvl.Treatment;
                if (dorrevikLvl.PlateOffcut != null)
                    ctx.PlateOffcut = dorrevikLvl.PlateOffcut;
                // The context copies the row's material, location, profile, product, dimensions
                // and treatment so the input form opens prefilled for the same article. Closing it
                // with an action reloads the grid through OnOpenFormClosed.
                var formDorrevikIn = new FormStockInputManager(ctx);
                try
                {
                    formDorrevikIn.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
                    formDorrevikIn.CreationMode = true;
                    formDorrevikIn.DisableBtnNextDbInput = true;
                    formDorrevikIn.FermetureSurAutreSaisie = true;
                    formDorrevikIn.Load();
                    OpenModalManagedForm(formDorrevikIn);
                }
                finally { formDorrevikIn?.Dispose(); }
            }
        }
    }
    private void FormStockLevelsManager_btnStockOutput_Click(object a, EventArgs b)
    {
        if (Form.tsBtnCancel.Enabled == false)
        {
            var dorrevikLvl = Form.bsStockLevels.Current as StockLevelViewModel;
            if (dorrevikLvl != null)
            {
                var ctx = new StockLevelContext(_stockContext);
                // Marks the output as started from stock levels. The equality profile is wrapped
                // in a new view model only when the article has one.
                ctx.IsOriginStockLevels = true;
                ctx.Profile = dorrevikLvl.Profile;
                if (dorrevikLvl.ModelObject.StockArticle?.EqualityProfile != null)
                    ctx.EqualityProfile = new ProfileViewModel(dorrevikLvl.ModelObject.StockArticle?.EqualityProfile);
                else
                    ctx.EqualityProfile = null;
                ctx.Material = dorrevikLvl.Material;
                ctx.Product = dorrevikLvl.Product;
                ctx.Width = dorrevikLvl.Width;
                ctx.Length = dorrevikLvl.Length;
                ctx.Location = dorrevikLvl.Location == null ? null : new LocationViewModel(((ICloneable)dorrevikLvl.Location.ModelObject).Clone() as ILocationDto); // Copy new instance for edition to avoid modify the origin
                ctx.Treatment = dorrevikLvl.Treatment;
                if (dorrevikLvl.Tracking != null)
                    ctx.Tracking = dorrevikLvl.Tracking;
                ctx.Storage = dorrevikLvl.Location?.Storage == null ? null : new StorageViewModel(((ICloneable)dorrevikLvl.Location.Storage.ModelObject).Clone() as IStorageDto); // Copy new instance for edition to avoid modify the origin
                if (dorrevikLvl.PlateOffcut != null)
                    ctx.PlateOffcut = dorrevikLvl.PlateOffcut;
                // The output form gets its own copies of location and storage, while the other
                // values are passed as they are.
                var formDorrevikOut = new FormStockOutputManager(ctx);
                try
                {
                    formDorrevikOut.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
                    formDorrevikOut.CreationMode = true;
                    formDorrevikOut.DisableBtnNextDbInput = true;
                    formDorrevikOut.FermetureSurAutreSaisie = true;
                    formDorrevikOut.Load();
                    OpenModalManagedForm(formDorrevikOut);
                }
                finally { formDorrevikOut?.Dispose(); }
            }
        }
    }
    private void FormStockLevelsManager_btnInternalMovement_Click(object a, EventArgs b)
    {
        if (Form.tsBtnCancel.Enabled == false)
        {
            var dorrevikLvls = new List<StockLevelViewModel>();
            // Only selected rows with positive stock are moved. When no row qualifies, no form
            // opens.
            foreach (DataGridViewRow rw in Form.dgvStockLevels.SelectedRow)
            {
                var dorrevikLvl = rw.DataBoundItem as StockLevelViewModel;
                if (dorrevikLvl != null && dorrevikLvl.StockQuantity > 0)
                    dorrevikLvls.Add(dorrevikLvl);
            }
            if (dorrevikLvls != null && dorrevikLvls.Any())
            {
                // The detail flags come from the last load, so the movement form reads the rows in
                // the shape they were queried.
                var formDorrevikOut = new FormStockInternalMovementManager(new StockInternalMovementContext(_stockContext) { StockLevels = dorrevikLvls, HasDimensionsDetail = _isDimDetSsResultForSendScan, HasTrackingDetail = _isTrkDetSstResultForSendScan, HasStorageDetail = _isStrDetSstResultForSendScan });
                try
                {
                    formDorrevikOut.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
                    formDorrevikOut.CreationMode = true;
                    formDorrevikOut.DisableBtnNextDbInput = true;
                    formDorrevikOut.FermetureSurAutreSaisie = true;
                    formDorrevikOut.Load();
                    OpenModalManagedForm(formDorrevikOut);
                }
                finally { formDorrevikOut?.Dispose(); }
            }
        }
    }
    private void FormStockLevelsManager_btnBookings_Click(object a, EventArgs b)
    {
        if (Form.tsBtnCancel.Enabled == false)
        {
            var dorrevikLvls = new List<StockLevelViewModel>();
            // Only selected rows with a positive available quantity can be booked. When none
            // qualify, nothing opens.
            foreach (DataGridViewRow rw in Form.dgvStockLevels.SelectedRow)
            {
                var dorrevikLvl = rw.DataBoundItem as StockLevelViewModel;
                if (dorrevikLvl != null && dorrevikLvl.AvailableQuantity > 0)
                    dorrevikLvls.Add(dorrevikLvl);
            }
            if (dorrevikLvls != null && dorrevikLvls.Any())
            {
                // The bookings form gets the same last-load detail flags as the internal movement
                // form.
                var formBookingMvt = new FormStockLevelsBookingsManager(new StockLevelsBookingsContext(_stockContext) { StockLevels = dorrevikLvls, HasDimensionsDetail = _isDimDetSsResultForSendScan, HasTrackingDetail = _isTrkDetSstResultForSendScan, HasStorageDetail = _isStrDetSstResultForSendScan });
                try
                {
                    formBookingMvt.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
                    formBookingMvt.CreationMode = true;
                    formBookingMvt.DisableBtnNextDbInput = true;
                    formBookingMvt.FermetureSurAutreSaisie = true;
                    formBookingMvt.Load();
                    OpenModalManagedForm(formBookingMvt);
                }
                finally { formBookingMvt?.Dispose(); }
            }
        }
    }

    private void FormStockLevelsManager_btnSetUnit_PropertyChanged(object a, PropertyChangedEventArgs b)
    {
        // Reacts only to a change of the selected unit and ignores the button's other property
        // notifications.
        if (b.PropertyName == nameof(Form.btnSetUnit.SelectedUnit))
        {
            // The unit is stored for this form's name and read back, with false as the second
            // argument, into the context that the profile list and the view models use.
            SetDisplayUnit(Form.Name, Form.btnSetUnit.SelectedUnit);
            _stockContext.DisplayUnit = GetDisplayUnit(Form.Name, false);
            // The profile list is fetched for the display unit, so the selection and the cached
            // list are cleared to force a refetch in the new unit.
            _critProfileSelect.SelectedEntity = null;
            _critProfileSelect.ClearEntitiesCache();
            // The columns are rebuilt for the new unit and the loaded rows are converted in place,
            // without a new backend query.
            FillColumnsDisplayUnit();
            if (_stockLevels != null && _stockLevels.Any())
            {
                foreach (var dorrevikLvl in _stockLevels)
                    dorrevikLvl.ChangeDisplayUnit(_stockContext.DisplayUnit);
            }
        }
    }
    private void RefreshList()
    {
        // Starts the grid's load sequence. The three LoadDataAuto handlers above do the work.
        Form.dgvStockLevels.LoadDataAuto();
    }
    /// <summary>
    /// Builds the filter from the criteria, calls the backend and wraps the result in view models.
    /// Errors are shown rather than thrown, so the method always returns a list to bind.
    /// </summary>
    private ISortableBindingList LoadStockLevels()
    {
        IEnumerable<IStockLevelDto> stockLevels = null;
        // Thresholds are requested only in dimension detail mode, and the negated flag is passed
        // as the last argument to the view model conversion.
        bool withThresholds = _critDimensionDetail.Checked;
        try
        {
            // For the id criteria, -1 means that criterion is not applied, which happens when
            // nothing with an id above 0 is selected.
            var filter = new StockLevelFilterDto()
            {
                CompanyId = _companyId,
                WithProfiles = _stockContext.IsProductManagementEnabled ? _critProfile.Checked : true,
                ProfileCategory =
                    !string.IsNullOrEmpty(_critFamilyProfile.PrfCat)
                    ? _critFamilyProfile.PrfCat.ToProfileCategory(Profile_Category.None) : (Profile_Category?)null,
                ProfileId = _critProfileSelect.Id > 0 ? _critProfileSelect.Id.Value : -1,
                MaterialId = _critMaterial.Id > 0 ? _critMaterial.Id.Value : -1,
                TreatmentId = _critTreatment.Id > 0 ? _critTreatment.Id.Value : -1,
                WithProducts = _stockContext.IsProductManagementEnabled ? _critProduct.Checked : false,
                ProductId = !_stockContext.IsProductManagementEnabled || _critProductSelect.Id <= 0 ? -1 : _critProductSelect.Id.Value,
                ProjectManagerDetail = false,
                TrackingNumber = _critTrackingNumber.Text,
                StorageId = _critStorage.Id > 0 ? _critStorage.Id.Value : -1,
                LocationId = _critLocation.Id > 0 ? _critLocation.Id.Value : -1,
                WithThresholds = withThresholds,
                TrackingDetail = _critTrackingDetail.Checked,
                StorageDetail = _critStorageDetail.Checked,
                LanguageNumber = (int)Variables.Langue,
                WithEqualityProfile = !Param.UniteDefaut
            };
            // Contract or project filters are set only when that criterion exists for the
            // context's StockLevelManagement.
            if (_critContract != null)
                filter.ContractId = _critContract.Id > 0 ? _critContract.Id.Value : -1;
            if (_critProject != null)
                filter.ProjectId = _critProject.Id > 0 ? _critProject.Id.Value : -1;

            var bradavan = _bkdApiCaller.GetStockLevelsList(filter);

            // Keeps only the items that are IStockLevelDto. A null response stays null.
            var res = bradavan?.OfType<IStockLevelDto>();

            stockLevels = res;
        }
        catch (ApiException ex)
        {
            // A 404 means no stock levels match and is treated as an empty result without a
            // message. Any other API error, and any other exception, is shown to the user.
            if (ex.StatusCode != System.Net.HttpStatusCode.NotFound)
                MessageBox.Show(ex);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex);
        }
        // These flags are updated even when the query failed, so they always follow the last
        // attempt.
        _isDimDetSsResultForSendScan = _critDimensionDetail.Checked;
        // Tracking detail also counts as on when a tracking number is typed, the same rule
        // FillColumnsDisplayUnit uses to show the tracking columns.
        _isTrkDetSstResultForSendScan = _critTrackingDetail.Checked || !string.IsNullOrEmpty(_critTrackingNumber.Text);
        _isStrDetSstResultForSendScan = _critStorageDetail.Checked;

        return StockLevelViewModelList.ToViewModelObjectList(stockLevels, Form.dgvStockLevels.Function, _stockContext.IsValuationEnabled, _stockContext.DisplayUnit, !withThresholds);
    }
    private void RefreshStateString()
    {
        string language = Traduction.TradWord(nameof(Trad.StockLevels));
        // The message is formatted with the bound row count first and the translated word second.
        SetStateString(string.Format(StockLevel.StateStringMessage, Form.bsStockLevels.Count, language));
    }
    private bool IsBill()
    {
        // True while the grid's wait animation is enabled, which the load handlers treat as a load
        // in progress.
        return Form.dgvStockLevels.EnableWaitAnim;
    }
    private void RefreshChkStateDisplayUnit()
    {
        // The ribbon tab and the labels button are enabled only when no load is running and no
        // save is pending. The UI change goes through InvokeExtensions.InvokeMethod on the form.
        bool billNotInProgress = IsBill() == false && Form.tsBtnSave.Enabled == false;
        InvokeExtensions.InvokeMethod(Form, new MethodInvoker(() =>
        {
            RibbonToolPanel.TabEnabled = billNotInProgress;
            PrintTrackingsChkStateDisplayUnit(billNotInProgress);
        }));
    }
    private void PrintTrackingsChkStateDisplayUnit(bool baseCondition = true)
    {
        // The labels button needs both the base condition and the tracking label conditions.
        bool isFunction = PrintLabel_IsTrkToPrk();
        Form.btnTrackingLabels.Enabled = baseCondition && isFunction;
    }
    private bool PrintLabel_IsTrkToPrk()
    {
        // Labels can be printed only when a labels report is set (id above 0), tracking and
        // storage detail are both checked, and the report label column exists and is visible.
        return _stockContext.StockReportLabelsId > 0 && _critTrackingDetail.Checked && _critStorageDetail.Checked && Form.dgvStockLevels.Columns.Contains(colReportLabelData) && Form.dgvStockLevels.Columns[colReportLabelData].Visible;
    }
    private void FillColumnsDisplayUnit()
    {
        // All columns are removed and rebuilt for the unit, so any visibility set earlier is lost
        // and must be applied again below.
        Form.dgvStockLevels.Columns.Clear();
        BuildColumns(_stockContext.DisplayUnit);
        // The tracking columns follow the same rule as the tracking detail flag, either the
        // checkbox or a non-empty tracking number.
        if (_critTrackingDetail.Checked || !string.IsNullOrEmpty(_critTrackingNumber.Text))
        {
            Form.dgvStockLevels.Columns[colReportLabelData].Visible = true;
            Form.dgvStockLevels.Columns[colPositionData].Visible = true;
            Form.dgvStockLevels.Columns[colPalletData].Visible = true;
            Form.dgvStockLevels.Columns[colQuantitySheetCountData].Visible = true;
        }
        else
        {
            Form.dgvStockLevels.Columns[colReportLabelData].Visible = false;
            Form.dgvStockLevels.Columns[colPositionData].Visible = false;
            Form.dgvStockLevels.Columns[colPalletData].Visible = false;
            Form.dgvStockLevels.Columns[colQuantitySheetCountData].Visible = false;
        }
        Form.dgvStockLevels.Columns[colStorageData].Visible = _critStorageDetail.Checked;
        Form.dgvStockLevels.Columns[colStockArtEqualityLinearsData].Visible = _critDimensionDetail.Checked;
        Form.dgvStockLevels.Columns[colStockArtEqualityPlatesData].Visible = _critDimensionDetail.Checked;
        Form.dgvStockLevels.Columns[colStockArtEqualityPolyhedronsData].Visible = _critDimensionDetail.Checked;
        Form.dgvStockLevels.Columns[colStockArtEqualityDetailData].Visible = _critEqualityDetail.Checked;
        // Columns whose names end with K3 follow dimension detail. Columns whose names end with
        // the kg unit need both equality and dimension detail. The K3 test comes first, so a name
        // that matches both follows the K3 rule.
        foreach (var col in Form.dgvStockLevels.Columns)
        {
            if ((col as DataGridViewColumn).Name.EndsWith(nameof(NumericExtensions.K3)))
                (col as DataGridViewColumn).Visible = _critDimensionDetail.Checked;
            else if ((col as DataGridViewColumn).Name.EndsWith(Param.DspUnitKg))
                (col as DataGridViewColumn).Visible = _critEqualityDetail.Checked && _critDimensionDetail.Checked;
        }
    }
    private void FormStockLevelsManager_filterTreeView_FilterApplyButtonClick(object a, EventArgs b)
    {
        RefreshList();
    }
    private void FormStockLevelsManager_filterTreeView_FilterResetButtonClick(object a, EventArgs b)
    {
        // Reset reloads with whatever values the filter tree leaves after its reset.
        RefreshList();
    }
    private void _critStorage_PropertyChanged(object sender, EventArgs e)
    {
        // A new storage makes the old location invalid, so the location value and its cached list
        // are cleared.
        _critLocation.ClearEntitiesCache();
        _critLocation.Clear();
        if (_critStorage.Id > 0)
        {
            // The location list is offered only once a storage is chosen, and it is filtered by
            // that storage.
            _critLocation.CriteriaControl.EntitiesListRequired += TrSelect_LocationList_EntitiesListRequired;
            _critLocation.CriteriaControl.Enabled = true;
        }
        else
        {
            _critLocation.CriteriaControl.EntitiesListRequired -= TrSelect_LocationList_EntitiesListRequired;
            _critLocation.CriteriaControl.Enabled = false;
        }
    }

    private void _critCb_StockBrut_CheckedChanged(object a, EventArgs b)
    {
        // The family, profile, material and treatment criteria are usable only with profiles
        // checked. Unchecking clears them so the filter does not send values the user can no
        // longer see.
        _critFamilyProfile.CriteriaControl.Enabled = _critProfile.Checked;
        _critProfileSelect.CriteriaControl.Enabled = _critProfile.Checked;
        _critMaterial.CriteriaControl.Enabled = _critProfile.Checked;
        _critTreatment.CriteriaControl.Enabled = _critProfile.Checked;
        if (!_critProfile.Checked)
        {
            _critFamilyProfile.PrfCat = null;
            _critProfileSelect.SelectedEntity = null;
            _critMaterial.SelectedEntity = null;
            _critTreatment.SelectedEntity = null;
        }
    }
    private void _critCb_Product_CheckedChanged(object a, EventArgs b)
    {
        // The product selection follows the product checkbox and is cleared when it is unchecked.
        _critProductSelect.CriteriaControl.Enabled = _critProduct.Checked;
        if (!_critProduct.Checked)
            _critProductSelect.SelectedEntity = null;
    }
    /// <summary>
    /// Creates every criterion and adds it to the filter tree under its category. Handlers that
    /// fill the lists are attached here, while the handlers for checkbox and storage changes are
    /// attached later in HandleEvents. This needs _stockContext to be set.
    /// </summary>
    private void BuildFilterTreeView()
    {
        var bradavan = new FilterCriteriaList();
        _critProfile = new CriteriaCheckBoxXType(nameof(Trad.Profile), true);
        _critFamilyProfile = new CriteriaProfileCatComboType();
        _critProfileSelect = new CriteriaSelectTextBoxType();
        _critMaterial = new CriteriaSelectTextBoxType();
        _critTreatment = new CriteriaSelectTextBoxType();
        _critProduct = new CriteriaCheckBoxXType(nameof(Trad.Product), true);
        _critProductSelect = new CriteriaSelectTextBoxType();
        _critTrackingNumber = new CriteriaSpTextBoxType();
        _critStorage = new CriteriaSelectTextBoxType();
        _critLocation = new CriteriaSelectTextBoxType();
        _critTrackingDetail = new CriteriaCheckBoxXType(nameof(Trad.TrackingDetail));
        _critStorageDetail = new CriteriaCheckBoxXType(nameof(Trad.StorageAndLocation), true);
        _critDimensionDetail = new CriteriaCheckBoxXType(nameof(Trad.DimensionDetail), true);
        _critEqualityDetail = new CriteriaCheckBoxXType(nameof(Trad.EqualityDetail), false);
        // This subscription is made here and not in HandleEvents, so UnhandleEvents does not
        // remove it.
        _critDimensionDetail.PropertyChanged += Critcb_DimensionDetail_PropertyChanged;

        // The profile checkbox appears only with product management, because without it
        // LoadStockLevels always includes profiles.
        if (_stockContext.IsProductManagementEnabled)
            bradavan.Add(new FilterCriteria(nameof(_critProfile), _critProfile, nameof(Trad.Category_ProfileMaterialTreatment), nameof(Trad.Profile)));
        bradavan.Add(new FilterCriteria(nameof(_critFamilyProfile), _critFamilyProfile, nameof(Trad.Category_ProfileMaterialTreatment), nameof(Trad.Family)));
        bradavan.Add(new FilterCriteria(nameof(_critProfileSelect), _critProfileSelect, nameof(Trad.Category_ProfileMaterialTreatment), nameof(Trad.Profile)));
        _critProfileSelect.CriteriaControl.EntitiesListRequired += TrSelect_ProfileList_EntitiesListRequired;
        bradavan.Add(new FilterCriteria(nameof(_critMaterial), _critMaterial, nameof(Trad.Category_ProfileMaterialTreatment), nameof(Trad.Material)));
        _critMaterial.CriteriaControl.EntitiesListRequired += TrSelect_MaterialList_EntitiesListRequired;
        bradavan.Add(new FilterCriteria(nameof(_critTreatment), _critTreatment, nameof(Trad.Category_ProfileMaterialTreatment), nameof(Trad.Treatment)));
        _critTreatment.CriteriaControl.EntitiesListRequired += TrSelect_TreatmentList_EntitiesListRequired;
        if (_stockContext.IsProductManagementEnabled)
        {
            bradavan.Add(new FilterCriteria(nameof(_critProduct), _critProduct, nameof(Trad.Category_ProfileMaterialTreatment), nameof(Trad.Product)));
            bradavan.Add(new FilterCriteria(nameof(_critProductSelect), _critProductSelect, nameof(Trad.Category_ProfileMaterialTreatment), nameof(Trad.Product)));
            _critProductSelect.CriteriaControl.EntitiesListRequired += TrSelect_ProductList_EntitiesListRequired;
        }
        CriteriaSelectTextBoxType critProjectContract = null;
        string projectContractLabel = null;
        // One shared criterion is shown for contract or for project, with its label and its list
        // handler chosen by the same setting.
        if (_stockContext.StockLevelManagement == StockLevelManagement.Contract)
        {
            _critContract = new CriteriaSelectTextBoxType();
            critProjectContract = _critContract;
            projectContractLabel = nameof(Trad.Contract);
        }
        else if (_stockContext.StockLevelManagement == StockLevelManagement.Project)
        {
            _critProject = new CriteriaSelectTextBoxType();
            critProjectContract = _critProject;
            projectContractLabel = nameof(Trad.Project);
        }
        if (critProjectContract != null)
        {
            bradavan.Add(new FilterCriteria(nameof(critProjectContract), critProjectContract, nameof(Trad.ProjectContract), projectContractLabel));
            critProjectContract.CriteriaControl.EntitiesListRequired += onCriteriaEntitiesListRequired;
        }
        bradavan.Add(new FilterCriteria(nameof(_critTrackingNumber), _critTrackingNumber, nameof(Trad.TrackingDetail), nameof(Trad.TrackingNumber)));
        bradavan.Add(new FilterCriteria(nameof(_critStorage), _critStorage, nameof(Trad.Category_Stock), nameof(Trad.Storage)));
        _critStorage.CriteriaControl.EntitiesListRequired += TrSelect_StorageList_EntitiesListRequired;
        bradavan.Add(new FilterCriteria(nameof(_critLocation), _critLocation, nameof(Trad.Category_Stock), nameof(Trad.StorageAndLocation)));
        // The location stays disabled until a storage is picked, see _critStorage_PropertyChanged.
        _critLocation.CriteriaControl.Enabled = false;
        bradavan.Add(new FilterCriteria(nameof(_critDimensionDetail), _critDimensionDetail, nameof(Trad.Details), nameof(Trad.DimensionDetail)));
        bradavan.Add(new FilterCriteria(nameof(_critEqualityDetail), _critEqualityDetail, nameof(Trad.Details), nameof(Trad.EqualityDetail)));
        bradavan.Add(new FilterCriteria(nameof(_critTrackingDetail), _critTrackingDetail, nameof(Trad.Details), nameof(Trad.TrackingDetail)));
        bradavan.Add(new FilterCriteria(nameof(_critStorageDetail), _critStorageDetail, nameof(Trad.Details), nameof(Trad.StorageDetail)));
        Form.filterTreeView.BuildFilterTreeView(bradavan);
        // The labels button starts disabled until a load evaluates its conditions.
        Form.btnTrackingLabels.Enabled = false;
    }

    private void Critcb_DimensionDetail_PropertyChanged(object a, PropertyChangedEventArgs b)
    {
        if (b.PropertyName == nameof(CriteriaCheckBoxXType.Checked))
            _critEqualityDetail.Enabled = _critDimensionDetail.Checked;
    }
    private void TrSelect_ProfileList_EntitiesListRequired(object a, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs b)
    {
        // Profiles are fetched for the current display unit, which is why a unit change clears
        // this list's cache.
        var bradavan = _bkdApiCallerInfo.GetProfilesForUnit(_stockContext.DisplayUnit);
        b.Entities = ProfileViewModelList.ToViewModelObjectList(bradavan);
    }
    private void TrSelect_MaterialList_EntitiesListRequired(object a, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs b)
    {
        var bradavan = _bkdApiCallerInfo.GetMaterialsList(MaterialExpandMode.None);
        b.Entities = MaterialViewModelList.ToViewModelObjectList(bradavan);
    }
    private void TrSelect_TreatmentList_EntitiesListRequired(object a, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs b)
    {
        var bradavan = _bkdApiCallerInfo.GetTreatmentsList(TreatmentExpandMode.None);
        b.Entities = TreatmentViewModelList.ToViewModelObjectList(bradavan);
    }
    private void TrSelect_ProductList_EntitiesListRequired(object a, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs b)
    {
        var bradavan = _bkdApiCallerInfo.GetProductList(ProductExpandMode.None);
        b.Entities = ProductViewModelList.ToViewModelObjectList(bradavan);
    }
    private void TrSelect_StorageList_EntitiesListRequired(object a, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs b)
    {
        var bradavan = _bkdApiCallerInfo.GetStoragesList(_companyId);
        b.Entities = StorageViewModelList.ToViewModelObjectList(bradavan);
    }
    private void TrSelect_LocationList_EntitiesListRequired(object a, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs b)
    {
        // Locations are requested for the selected storage id, or with 0 when no storage is
        // chosen.
        var bradavan = _bkdApiCallerInfo.GetLocationsList(_companyId, _critStorage != null && _critStorage.Id > 0 ? _critStorage.Id.Value : 0);
        b.Entities = LocationViewModelList.ToViewModelObjectList(bradavan);
    }
    private void onCriteriaEntitiesListRequired(object a, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs b)
    {
        // The list type follows the same StockLevelManagement setting that chose which criterion
        // was built, and these lists are requested with CpyId.
        if (_stockContext.StockLevelManagement == StockLevelManagement.Contract)
        {
            var bradavan = _bkdApiCaller.GetContractsList(CpyId, ContractExpandMode.None);
            b.Entities = ContractViewModelList.ToViewModelObjectList(bradavan);
        }
        else if (_stockContext.StockLevelManagement == StockLevelManagement.Project)
        {
            var bradavan = _bkdApiCaller.GetProjectsList(CpyId, ProjectStatusFilter.AnyActive);
            b.Entities = ProjectViewModelList.ToViewModelObjectList(bradavan);
        }
    }
    protected virtual void BuildColumns(Unite displayUnit)
    {
        // Derived forms can override this method to build other columns. FillColumnsDisplayUnit
        // calls it after clearing the grid's columns.
        BuildStockColumns.StockLevels(Form.dgvStockLevels, _stockContext.IsProductManagementEnabled, UniteDefaut, displayUnit);
    }
    protected override void AfterOpenAndNew()
    {
        base.AfterOpenAndNew();
        // The button gets the unit read with true and the context the unit read with false, and
        // only then does the first load run, so the rows are converted with the context's unit.
        Form.btnSetUnit.SelectedUnit = GetDisplayUnit(Form.Name, true);
        _stockContext.DisplayUnit = GetDisplayUnit(Form.Name, false);
        RefreshList();
    }
    /// <summary>
    /// Every subscription here has a matching removal in UnhandleEvents. It reads _critStorage,
    /// _critProfile and _critProduct, which exist only after BuildFilterTreeView.
    /// </summary>
    protected override void HandleEvents()
    {
        base.HandleEvents();
        Form.filterTreeView.FilterResetButtonClick += FormStockLevelsManager_filterTreeView_FilterResetButtonClick;
        _critStorage.PropertyChanged += _critStorage_PropertyChanged;
        Form.btnStockInput.Click += FormStockLevelsManager_btnStockInput_Click;
        Form.btnBookings.Click += FormStockLevelsManager_btnBookings_Click;
        Form.dgvStockLevels.CellDoubleClick += FormStockLevelsManager_dataGridView1_CellDoubleClick;
        Form.bsStockLevels.CurrentItemChanged += FormStockLevelsManager_bsStockLevel_CurrentItemChanged;
        Form.btnRefresh.Click += FormStockLevelsManager_ToolStripSave_Click;
        _critProfile.PropertyChanged += _critCb_StockBrut_CheckedChanged;
        _critProduct.PropertyChanged += _critCb_Product_CheckedChanged;
        Form.dgvStockLevels.BeginLoadDataAuto += FormStockLevelsManager_DataGrid_BeginLoadDataAuto;
        Form.dgvStockLevels.LoadingDataAuto += FormStockLevelsManager_DataGrid_LoadingDataAuto;
        Form.dgvStockLevels.LoadDataAutoCompleted += FormStockLevelsManager_DataGrid_LoadDataAutoCompleted;
        Form.btnSetUnit.PropertyChanged += FormStockLevelsManager_btnSetUnit_PropertyChanged;
        Form.dgvStockLevels.MouseDown += FormStockLevelsManager_DataGrid_MouseDown;
        Form.btnStockOutput.Click += FormStockLevelsManager_btnStockOutput_Click;
        Form.dgvStockLevels.CellFormatting += FormStockLevelsManager_DataGrid_CellFormatting;
        Form.cmbLevels.PopupOpen += FormStockLevelsManager_cmbLevels_PopupOpen;
        Form.filterTreeView.FilterApplyButtonClick += FormStockLevelsManager_filterTreeView_FilterApplyButtonClick;
        Form.btnCmbTrackingLabels.Click += FormStockLevelsManager_btnCmbTrackingLabels_Click;
        Form.btnTrackingLabels.Click += FormStockLevelsManager_btnTrackingLabels_Click;
        Form.btnStockInternal.Click += FormStockLevelsManager_btnInternalMovement_Click;
    }
    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();
        _critStorage.PropertyChanged -= _critStorage_PropertyChanged;
        Form.dgvStockLevels.CellDoubleClick -= FormStockLevelsManager_dataGridView1_CellDoubleClick;
        _critProduct.PropertyChanged -= _critCb_Product_CheckedChanged;
        Form.btnStockInput.Click -= FormStockLevelsManager_btnStockInput_Click;
        Form.dgvStockLevels.BeginLoadDataAuto -= FormStockLevelsManager_DataGrid_BeginLoadDataAuto;
        Form.btnStockInternal.Click -= FormStockLevelsManager_btnInternalMovement_Click;
        Form.dgvStockLevels.CellFormatting -= FormStockLevelsManager_DataGrid_CellFormatting;
        Form.cmbLevels.PopupOpen -= FormStockLevelsManager_cmbLevels_PopupOpen;
        Form.dgvStockLevels.LoadDataAutoCompleted -= FormStockLevelsManager_DataGrid_LoadDataAutoCompleted;
        Form.btnSetUnit.PropertyChanged -= FormStockLevelsManager_btnSetUnit_PropertyChanged;
        Form.filterTreeView.FilterApplyButtonClick -= FormStockLevelsManager_filterTreeView_FilterApplyButtonClick;
        Form.btnTrackingLabels.Click -= FormStockLevelsManager_btnTrackingLabels_Click;
        Form.btnBookings.Click -= FormStockLevelsManager_btnBookings_Click;
        Form.bsStockLevels.CurrentItemChanged -= FormStockLevelsManager_bsStockLevel_CurrentItemChanged;
        _critProfile.PropertyChanged -= _critCb_StockBrut_CheckedChanged;
        Form.dgvStockLevels.LoadingDataAuto -= FormStockLevelsManager_DataGrid_LoadingDataAuto;
        Form.btnStockOutput.Click -= FormStockLevelsManager_btnStockOutput_Click;
        Form.btnRefresh.Click -= FormStockLevelsManager_ToolStripSave_Click;
        Form.btnCmbTrackingLabels.Click -= FormStockLevelsManager_btnCmbTrackingLabels_Click;
        Form.dgvStockLevels.MouseDown -= FormStockLevelsManager_DataGrid_MouseDown;
        Form.filterTreeView.FilterResetButtonClick -= FormStockLevelsManager_filterTreeView_FilterResetButtonClick;
    }

    protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
    {
        // This manager supplies no list for that key criterion.
        return null;
    }
    protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
    {
        // Reloads only when the closed child recorded an action. Closing without one keeps the
        // grid as it is.
        base.OnOpenFormClosed(formManager, managedForm);
        if (managedForm is FormStockInputManager frmStockInputManager)
        {
            if (frmStockInputManager.LastAction != FormStandardAction.Undefined)
                RefreshList();
        }
        else if (managedForm is FormStockOutputManager frmStockOutputManager)
        {
            if (frmStockOutputManager.LastAction != FormStandardAction.Undefined)
                RefreshList();
        }
        else if (managedForm is FormStockInternalMovementManager frmStockInternalMovementManager)
        {
            if (frmStockInternalMovementManager.LastAction != FormStandardAction.Undefined)
                RefreshList();
        }
        else if (managedForm is FormStockLevelsBookingsManager frmStockBookingsMvtManager)
        {
            if (frmStockBookingsMvtManager.LastAction != FormStandardAction.Undefined)
                RefreshList();
        }
        else if (managedForm is FormStockArticlePurchaseRequestDetailsManager frmStockArtPurchaseRequestDetailsManager)
        {
            if (frmStockArtPurchaseRequestDetailsManager.OpenFormLastAction != FormStandardAction.Undefined)
                RefreshList();
        }
        else if (managedForm is FormStockArticleOrderDetailsManager frmStockArktOrderDetailsManager)
        {
            if (frmStockArktOrderDetailsManager.OpenFormLastAction != FormStandardAction.Undefined)
                RefreshList();
        }
        else if (managedForm is FormStockArticleBookingsManager frmStockArticleBookingsManager)
        {
            // Bookings and options also reload when their own LastAction is set, not only on an
            // action in a form they opened.
            if (frmStockArticleBookingsManager.OpenFormLastAction != FormStandardAction.Undefined || frmStockArticleBookingsManager.LastAction != FormStandardAction.Undefined)
                RefreshList();
        }
        else if (managedForm is FormStockArticleOptionsManager frmStockArticleOptionsManager)
        {
            if (frmStockArticleOptionsManager.OpenFormLastAction != FormStandardAction.Undefined || frmStockArticleOptionsManager.LastAction != FormStandardAction.Undefined)
                RefreshList();
        }
    }

    private void FormStockLevelsManager_btnTrackingLabels_Click(object sender, EventArgs e)
    {
        // Prints labels for every loaded row, not only the selected ones. Rows go through the same
        // filtering and merging as the menu command.
        PrintLabel_Click(_stockLevels);
    }
}
