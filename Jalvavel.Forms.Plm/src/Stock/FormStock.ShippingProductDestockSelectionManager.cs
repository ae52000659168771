/*
 * Drives a dialog where the user chooses which stock levels supply a shipping product's quantity.
 * SetupForm fills read-only fields and shows either the contract or the project filter, depending
 * on the context's stock level management mode. A search asks the grid to load, and its
 * LoadingDataAuto handler calls GetStockData. GetStockData builds a filter from the selection
 * boxes, queries the stock API and turns the results into view models, subtracting quantities
 * already taken by other selections. When loading completes, the list is kept in a field and its
 * ListChanged event is watched, so row edits call ValidateAndClose silently, while OK calls it
 * with an error shown; the dialog closes with OK only when the selected quantities add up to the
 * quantity to ship.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Contient toute la logique de la fenêtre <see cref="FormShippingProductDestockSelection"/> .
    /// </summary>
    public sealed class FormShippingProductDestockSelectionManager : FormManager<FormShippingProductDestockSelection>
    {
        /// <summary>
        /// Holds the shipping product, the API callers, the company id and the rows already
        /// selected elsewhere; every handler and data method reads from it.
        /// </summary>
        private readonly ShippingProductDestockContext _shippingProductDestockContext;

        /// <summary>
        /// Liste des articles disponibles dans le stock.
        /// </summary>
        private ShippingProductStockLevelBookingViewModelList stockLevelBookingViewModelList;

        internal FormShippingProductDestockSelectionManager(ShippingProductDestockContext shippingProductDestockContext)
        {
            // A null context fails here at construction rather than later inside an event handler.
            _shippingProductDestockContext = shippingProductDestockContext ?? throw new ArgumentNullException("shippingProductDestockContext");
        }

        /// <summary>
        /// Setup the form.
        /// </summary>
        public override void Load()
        {
            base.Load();
            SetupForm();
        }

        /// <summary>
        /// Gère les événements suivants :
        /// - Validation de la sélection / valeurs renseignées et fermeture de la fenêtre.
        /// - Chargement de la DataGrid de Stock.
        /// - Filtre de chargement à l'aide des SelectTextBox.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Each subscription below has a matching removal in UnhandleEvents, so adding a
            // handler here means removing it there too.
            Form.dgvAvailableStock.BeginLoadDataAuto += dgvAvailableStock_BeginLoadDataAuto;
            Form.stbcFilterLocation.EntitiesListRequired += stbcFilterLocation_EntitiesListRequired;
            Form.btnCancel.Click += btnCancel_Click;
            Form.btnOk.Click += btnOk_Click;
            Form.dgvAvailableStock.LoadDataAutoCompleted += dgvAvailableStock_LoadDataAutoCompleted;
            Form.btnSearch.Click += btnSearch_Click;
            Form.stbcFilterProject.EntitiesListRequired += stbcFilterProject_EntitiesListRequired;
            Form.stbcFilterContract.EntitiesListRequired += stbcFilterContract_EntitiesListRequired;
            Form.dgvAvailableStock.LoadingDataAuto += dgvAvailableStock_LoadingDataAuto;
        }

        /// <summary>
        /// Se désabonne des événements déclenchés par les contrôles.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.dgvAvailableStock.BeginLoadDataAuto -= dgvAvailableStock_BeginLoadDataAuto;
            Form.btnSearch.Click -= btnSearch_Click;
            Form.btnOk.Click -= btnOk_Click;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.stbcFilterLocation.EntitiesListRequired -= stbcFilterLocation_EntitiesListRequired;
            Form.stbcFilterContract.EntitiesListRequired -= stbcFilterContract_EntitiesListRequired;
            Form.dgvAvailableStock.LoadingDataAuto -= dgvAvailableStock_LoadingDataAuto;
            Form.stbcFilterProject.EntitiesListRequired -= stbcFilterProject_EntitiesListRequired;
            Form.dgvAvailableStock.LoadDataAutoCompleted -= dgvAvailableStock_LoadDataAutoCompleted;
        }

        private void stbcFilterContract_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // The contract picker gets its list only when it asks for one, using the company's
            // contracts from the stock API.
            var contractDtos = _shippingProductDestockContext.StockMgrApiCaller.GetContractsList(_shippingProductDestockContext.CompanyId);
            e.Entities = ContractViewModelList.ToViewModelObjectList(contractDtos, false);
        }

        private void stbcFilterProject_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // Only projects in an active status are offered as filters.
            var projectDtos = _shippingProductDestockContext.StockMgrApiCaller.GetProjectsList(_shippingProductDestockContext.CompanyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.AnyActive);
            e.Entities = ProjectViewModelList.ToViewModelObjectList(projectDtos, false);
        }

        private void stbcFilterLocation_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            List<ZalneBex.Base.ILocationDto> locationDtos;
            // Locations come from the base info API rather than the stock API used by the other
            // two pickers.
            locationDtos = _shippingProductDestockContext.BaseInfoApiCaller.GetLocationsList(_shippingProductDestockContext.CompanyId, 0);
            e.Entities = LocationViewModelList.ToViewModelObjectList(locationDtos, false);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Search does not query directly; it asks the grid to load, and the query itself runs
            // in the LoadingDataAuto handler.
            RetrieveStockData();
        }

        private void dgvAvailableStock_BeginLoadDataAuto(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            // Disables the toolbar, grid editing and OK while the wait animation runs, so no
            // selection is validated against a list that is about to be replaced.
            SetFilterControlsEnabling();
            // Detaches from the current list before a new one arrives, so edits on a stale list no
            // longer trigger ValidateAndClose; the null check covers the first load.
            if (stockLevelBookingViewModelList != null)
                stockLevelBookingViewModelList.ListChanged -= StockLevelBookingViewModelList_ListChanged;
        }

        private void dgvAvailableStock_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // GetStockData never returns null, so the grid always receives a list, which is empty
            // when nothing matches or the query fails.
            var dataSource = GetStockData();
            e.DataSource = dataSource;
        }

        private void dgvAvailableStock_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            // The list is taken from the binding source rather than from the event. It is stored
            // only when loading succeeded or the API answered not found; for other errors the
            // message is shown and the field keeps its earlier list.
            if (e.Error != null)
            {
                if (e.Error is ApiException apiExc)
                {
                    // A not found result counts as an empty stock rather than an error, so no
                    // message is shown.
                    if (((ApiException<string>)apiExc).Result != ErrorCode.NotFound.ToString())
                        ElnoRa.Data.MessageBox.Show(e.Error);
                    else
                        stockLevelBookingViewModelList = Form.bsAvailableStock.DataSource as ShippingProductStockLevelBookingViewModelList;
                }
            }
            else
            {
                stockLevelBookingViewModelList = Form.bsAvailableStock.DataSource as ShippingProductStockLevelBookingViewModelList;
            }

            // Subscribes to the new list so that editing a selected quantity in the grid can close
            // the dialog once the total matches.
            if (stockLevelBookingViewModelList != null)
                stockLevelBookingViewModelList.ListChanged += StockLevelBookingViewModelList_ListChanged;
            if (Form.bsAvailableStock.DataSource != null)
                Form.bsAvailableStock.ResetCurrentItem();
            // Runs after loading has finished, so the toolbar, editing and OK come back on; then
            // the count label is refreshed.
            SetFilterControlsEnabling();
            SetState();
            Form.ActiveControl = Form.dgvAvailableStock;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Uses the default displayErrorMessage of true, so a wrong total marks the quantity
            // box with an error.
            ValidateAndClose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves SelectedStockLevelBookingViewModels on the shipping product as it was.
            Form.DialogResult = DialogResult.Cancel;
            Form.Close();
        }

        private void StockLevelBookingViewModelList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only edits of an existing row count; added, removed or reset rows are ignored. The
            // silent call closes the dialog as soon as the typed quantities reach the quantity to
            // ship, without flagging an error while the user is still typing.
            if (e.ListChangedType == ListChangedType.ItemChanged)
                ValidateAndClose(false);
        }
        #region Initialisation of controls

        private void SetupForm()
        {
            // The management mode chooses both the grid columns and which filter is shown. The
            // current contract or project is preselected as a filter, so the first search is
            // limited to it.
            var stockLevelManagement = _shippingProductDestockContext.StockLevelManagement;
            BuildStockColumns.StockShippingProductStockLevel(Form.dgvAvailableStock, stockLevelManagement);

            if (stockLevelManagement == StockLevelManagement.Contract)
            {
                // In contract mode the project fields are hidden, and the contract label and box
                // are moved up into the project's place.
                Form.lblContract.Top = Form.lblProject.Top;
                Form.tbxProject.Visible = false;
                Form.lblFilterProject.Visible = false;
                Form.lblProject.Visible = false;
                Form.tbxContract.Top = Form.tbxProject.Top;
                Form.lblFilterContract.Visible = true;
                Form.controlContainerContract.Visible = true;
                Form.controlContainerProject.Visible = false;
                Form.stbcFilterContract.SelectedEntity = _shippingProductDestockContext.ShippingProductViewModel.Contract;
            }
            else if (stockLevelManagement == StockLevelManagement.Project)
            {
                // In project mode the contract fields are hidden; in any other mode the layout
                // stays as designed and neither filter is preselected.
                Form.lblContract.Visible = false;
                Form.tbxContract.Visible = false;
                Form.lblFilterContract.Visible = false;
                Form.controlContainerContract.Visible = false;
                Form.lblFilterProject.Visible = true;
                Form.controlContainerProject.Visible = true;
                Form.stbcFilterProject.SelectedEntity = _shippingProductDestockContext.ShippingProductViewModel.Project;
            }

            Form.tbxShipment.Text = _shippingProductDestockContext.ShippingProductViewModel.ShipmentName;
            Form.tbxAssembly.Text = _shippingProductDestockContext.ShippingProductViewModel.AssemblyName;
            Form.tbxProject.Text = _shippingProductDestockContext.ShippingProductViewModel.ProjectName;
            Form.tbxPackage.Text = _shippingProductDestockContext.ShippingProductViewModel.PackageNumber;
            Form.tbxDrawing.Text = _shippingProductDestockContext.ShippingProductViewModel.DrawingName;
            Form.tbxContract.Text = _shippingProductDestockContext.ShippingProductViewModel.ContractName;
            // Sets the count label before any search has been made.
            SetState();
            Form.tbxProduct.Text = _shippingProductDestockContext.ShippingProductViewModel.ProductName;
            Form.tbxQuantity.Text = _shippingProductDestockContext.ShippingProductViewModel.QuantityToShip.ToString();
        }
        #endregion Initialisation of controls

        #region Methods


        /// <summary>
        /// Mets à jour les informations en bas à gauche de la fenêtre :
        /// Nombre d'éléments dans la liste sur la datagridview.
        /// </summary>  
        private void SetState()
        {
            // The label is the binding source count, a space, and a translated word; for example,
            // three loaded rows show 3 followed by that word.
            var stockMode = Traduction.TradWord("26");
            var state = string.Empty;

            state = $"{Form.bsAvailableStock.Count} {stockMode}";
            Form.lblState.Text = state;
        }

        private void RetrieveStockData()
        {
            Form.dgvAvailableStock.LoadDataAuto();
        }

        private bool IsLoadInProgress()
        {
            // The grid's wait animation flag is the only sign of a running load used here.
            return Form.dgvAvailableStock.EnableWaitAnim;
        }

        private void SetFilterControlsEnabling()
        {
            // Controls are enabled exactly when no load is in progress, so the same method serves
            // both the start and the end of a load.
            var enabled = !IsLoadInProgress();

            // On met à jour les contrôles du formulaire (outils, EditGrid, bouton OK)
            Form.InvokeMethod(() =>
            {
                Form.barTools.Enabled = enabled;
                Form.dgvAvailableStock.EditGrid = enabled;
                Form.btnOk.Enabled = enabled;
            });
        }

        /// <summary>
        /// Retrieves stock data for <see cref="Form.dgvAvailableStock"/> control.
        /// </summary>
        /// <returns></returns>
        private ISortableBindingList GetStockData()
        {
            ShippingProductStockLevelBookingViewModelList viewModelObjectList = null;
            // Without a stock article id no query is made and an empty list is returned.
            var stockArticleId = _shippingProductDestockContext.ShippingProductViewModel.StockArticleId;

            if (stockArticleId.HasValue)
            {
                try
                {
                    // The filter is built inside the try, so any exception raised while building
                    // it is shown like a query error.
                    var stockLevelFilterDto = GetStockLevelFilterDtoFromFilters(stockArticleId.Value);

                    var stockLevelDtos = _shippingProductDestockContext.StockMgrApiCaller.GetStockLevelsAndBookingsByStaIds(stockLevelFilterDto);
                    viewModelObjectList = FillStockLevelInfos(stockLevelDtos);
                }
                catch (ApiException ex)
                {
                    // Not found means that no stock matched, and it stays silent; other API errors
                    // and any other exception are shown. The method still returns an empty list in
                    // all these cases.
                    if (ex.StatusCode != HttpStatusCode.NotFound)
                        ElnoRa.MessageBox.Show(ex);
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }

            // A null from FillStockLevelInfos for no results, or a caught error, both end as an
            // empty list here.
            return viewModelObjectList ?? new ShippingProductStockLevelBookingViewModelList(false);

        }

        /// <summary>
        /// Convertit la collection <see cref="IStockLevelDto"/> en <see cref="ShippingProductStockLevelBookingViewModelList"/>.
        /// </summary>
        /// <param name="stockLevelDtos"></param>
        /// <returns></returns>
        private ShippingProductStockLevelBookingViewModelList FillStockLevelInfos(List<IStockLevelDto> stockLevelDtos)
        {
            // Returns null for a missing or empty result; GetStockData turns that into an empty
            // list.
            if (stockLevelDtos == null)
                return null;
            if (!stockLevelDtos.Any())
                return null;

            var viewModelObjectList = new ShippingProductStockLevelBookingViewModelList(false);

            foreach (var stockLevelDto in stockLevelDtos)
            {
                // Available quantity starts at the stock quantity and is reduced by what another
                // selection already takes from the same stock level.
                var availableQuantity = stockLevelDto.StockQuantity;

                if (_shippingProductDestockContext.OtherSelectedStockLevelBookingViewModelList != null)
                {
                    if (_shippingProductDestockContext.OtherSelectedStockLevelBookingViewModelList.Any())
                    {
                        // A selection matches when tracking id, location id, project id and
                        // contract id are all equal; a null project or contract matches another
                        // null. Only the first match is subtracted. Example: stock 10 and another
                        // selection of 4 leave 6 available, while a selection of 10 leaves 0 and
                        // the row is dropped.
                        foreach (var item in _shippingProductDestockContext.OtherSelectedStockLevelBookingViewModelList)
                        {
                            // Utilisation de la TrackingId de l'entrée en stock
                            // En cas de plusieurs entrées en stock différentes avec la même TrackingId, on considère alors la formule "StockTrackingId+LocationId" pour faire la soustraction.
                            if (item.ModelObject.TrackingId == stockLevelDto.TrackingId && item.ModelObject.LocationId == stockLevelDto.LocationId
                                // On ajoute la comparaison des chantiers/projets
                                && item.ModelObject.Project?.Id == stockLevelDto.Project?.Id && item.ModelObject.Contract?.Id == stockLevelDto.Contract?.Id)
                            {
                                availableQuantity = availableQuantity - item.SelectedQuantity;
                                break;
                            }

                        }
                    }
                }

                // Rows with zero or a negative quantity left are not offered.
                if (availableQuantity > 0)
                {
                    var itemStockLevelBookingViewModel = new ShippingProductStockLevelBookingViewModel(stockLevelDto)
                    {
                        AvailableQuantity = availableQuantity
                    };

                    // Restores the quantity this shipping product had already selected, using the
                    // same four-field match, so the grid shows the earlier choice.
                    if (_shippingProductDestockContext.ShippingProductViewModel.SelectedStockLevelBookingViewModels != null)
                    {
                        if (_shippingProductDestockContext.ShippingProductViewModel.SelectedStockLevelBookingViewModels.Any())
                        {
                            foreach (var selectStockLevel in _shippingProductDestockContext.ShippingProductViewModel.SelectedStockLevelBookingViewModels)
                            {
                                if (selectStockLevel.ModelObject.TrackingId == stockLevelDto.TrackingId
                                    && selectStockLevel.ModelObject.LocationId == stockLevelDto.LocationId
                                    && selectStockLevel.ModelObject.Project?.Id == stockLevelDto.Project?.Id
                                    && selectStockLevel.ModelObject.Contract?.Id == stockLevelDto.Contract?.Id
                                )
                                {
                                    itemStockLevelBookingViewModel.SelectedQuantity = selectStockLevel.SelectedQuantity;
                                    break;
                                }
                            }
                        }
                    }

                    viewModelObjectList.Add(itemStockLevelBookingViewModel);
                }
            }

            return viewModelObjectList;
        }

        private IStockLevelFilterDto GetStockLevelFilterDtoFromFilters(int stockArticleId)
        {
            // An empty selection box gives a null id for that filter.
            var locationId = Form.stbcFilterLocation.SelectedEntity?.Id;
            var contractId = Form.stbcFilterContract.SelectedEntity?.Id;
            var projectId = Form.stbcFilterProject.SelectedEntity?.Id;
            var stockLevelFilterDto = new StockLevelFilterDto();
            stockLevelFilterDto.CompanyId = _shippingProductDestockContext.CompanyId;
            // Only the shipping product's own stock article is queried.
            stockLevelFilterDto.StockArticleIds = new HashSet<int>() { stockArticleId };
            stockLevelFilterDto.LocationId = locationId.ToInt32();
            stockLevelFilterDto.ContractId = contractId.ToInt32();
            stockLevelFilterDto.ProjectId = projectId.ToInt32();

            // When the product belongs to a shipment, or else to a package, the stock is read as
            // of its prepared date time; with neither id no date is set on the filter.
            if (_shippingProductDestockContext.ShippingProductViewModel.ModelObject.ShipmentId != null)
            {
                if (_shippingProductDestockContext.ShippingProductViewModel.ModelObject.PreparedDateTime != null
                    && _shippingProductDestockContext.ShippingProductViewModel.ModelObject.PreparedDateTime > DateTime.MinValue)
                    stockLevelFilterDto.DateTime = _shippingProductDestockContext.ShippingProductViewModel.ModelObject.PreparedDateTime;
                else
                    throw new ArgumentNullException("TODO");
            }
            else if (_shippingProductDestockContext.ShippingProductViewModel.ModelObject.PackageId != null)
            {
                if (_shippingProductDestockContext.ShippingProductViewModel.ModelObject.PreparedDateTime != null
                   && _shippingProductDestockContext.ShippingProductViewModel.ModelObject.PreparedDateTime > DateTime.MinValue)
                    stockLevelFilterDto.DateTime = _shippingProductDestockContext.ShippingProductViewModel.ModelObject.PreparedDateTime;
                else
                    throw new ArgumentNullException("TODO");
            }

            return stockLevelFilterDto;
        }

        /// <summary>
        /// Valide la sélection des utilisateurs effectuée sur l'écran puis ferme le formulaire.
        /// </summary>
        private void ValidateAndClose(bool displayErrorMessage = true)
        {
            // Starts false, so an invalid grid, no loaded list, or an empty list keeps the dialog
            // open.
            var isQuantityValid = false;
            var selectedStockLevelBookingViewModels = new List<ShippingProductStockLevelBookingViewModel>();

            if (Form.dgvAvailableStock.Validate())
            {
                if (stockLevelBookingViewModelList?.Any() == true)
                {
                    var selectedQuantitySum = 0;
                    foreach (var stockLevelBooking in stockLevelBookingViewModelList)
                    {
                        // Only rows with a positive selected quantity are added to the sum and
                        // kept, so null or zero quantities are left out.
                        if (stockLevelBooking.SelectedQuantity > 0)
                        {
                            selectedQuantitySum += stockLevelBooking.SelectedQuantity.ToInt32(0);
                            selectedStockLevelBookingViewModels.Add(stockLevelBooking);
                        }
                    }
                    // The sum must equal the quantity to ship exactly. For a quantity of 5,
                    // selections of 3 and 2 pass, while 3 and 3, or 4 alone, do not.
                    isQuantityValid = _shippingProductDestockContext.ShippingProductViewModel.QuantityToShip == selectedQuantitySum;
                }
            }

            if (isQuantityValid)
            {
                // Replaces the product's previous selection with the new rows, which
                // FillStockLevelInfos reads back when stock is loaded again.
                _shippingProductDestockContext.ShippingProductViewModel.SelectedStockLevelBookingViewModels = selectedStockLevelBookingViewModels;
                Form.DialogResult = DialogResult.OK;
                Form.Close();
                return;
            }

            if (displayErrorMessage)
            {
                // Clears earlier errors first, so only the quantity box carries the message.
                Form.errorProviderForm.Clear();
                Form.errorProviderForm.SetError(Form.tbxQuantity, Traduction.TradWord("373"));
            }

        }
        #endregion Methods
    }
}
