/*
 * Lists the stock that is still available for the stock levels passed in through a context, and
 * lets the user attach a contract or a project to chosen lines and book them. The internal
 * constructor stores the context, builds the grid columns and shows either the contract controls
 * or the project controls. Opening or creating an entity builds a header view model and starts the
 * grid's auto-load chain. That chain runs BuildStockLevelsBookings and keeps the resulting rows in
 * a field, which the selection buttons, Apply, BeforeSave and Save all read. Apply copies the
 * header contract or project onto the selected rows, BeforeSave checks them, Save sends the
 * qualifying rows as bookings, and AfterSave closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Collections;
using ElnoRa.Data;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Bookings management.
    /// </summary>
    public sealed class FormStockLevelsBookingsManager : FormStandardForApiManager<FormStockLevelsBookings>
    {
        /// <summary>
        /// Header view model holding the booking date, contract and project. It is created anew in
        /// AfterOpenAndNew, Save reads its Datetime for every booking, and UnhandleEvents detaches
        /// from it.
        /// </summary>
        private StockLevelsBookingsViewModel _stockLevelsBookingsViewModel;

        /// <summary>
        /// Grid rows from the last load that completed without error. It stays null until then,
        /// which is why every handler that reads it checks for null first.
        /// </summary>
        private StockLevelsBookingViewModelList _stockLevelsBookingViewModelList;

        /// <summary>
        /// Source of the selected stock levels, company, management mode, detail flags, display
        /// unit and API caller. Only the internal constructor sets it.
        /// </summary>
        private StockLevelsBookingsContext _stockLevelsBookingsContext;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FormStockLevelsBookingsManager()
        {
        }

        internal FormStockLevelsBookingsManager(StockLevelsBookingsContext stockLevelsBookingsContext) : this()
        {
            _stockLevelsBookingsContext = stockLevelsBookingsContext;

            InitializeFormGui();

            // Contract mode hides the project controls. Project mode hides the contract controls
            // and moves the project label and box to the contract's left edge, so no gap is left.
            // Any other mode leaves both pairs visible.
            switch (_stockLevelsBookingsContext.StockLevelManagement)
            {
                case StockLevelManagement.Contract:
                    Form.lblProject.Visible = false;
                    Form.stbcProject.Visible = false;
                    break;
                case StockLevelManagement.Project:
                    Form.lblContract.Visible = false;
                    Form.stbcContract.Visible = false;
                    Form.lblProject.Left = Form.lblContract.Left;
                    Form.stbcProject.Left = Form.stbcContract.Left;
                    break;
            }
        }

        private void InitializeFormGui()
        {
            // The column set depends on the management mode, whether product management is
            // enabled, and the display unit, so it is built only after the context is stored.
            BuildStockColumns.StockLevelsBookings(Form.dgvLevelsBookings,
                                                  Form.ilCheckBoxImages,
                                                  _stockLevelsBookingsContext.StockLevelManagement,
                                                  _stockLevelsBookingsContext.IsProductManagementEnabled,
                                                  _stockLevelsBookingsContext.DisplayUnit);
        }

        private void OnstbcContractEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // Fills the contract picker on demand for the company in CpyId, which New and Open set
            // through SetCpyId.
            List<IContractDto> contracts = _stockLevelsBookingsContext.StockMgrApiCaller.GetContractsList(CpyId);
            e.Entities = ContractViewModelList.ToViewModelObjectList(contracts);
        }

        private void OnstbcProjectEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // Only projects matching the AnyActive status filter are offered.
            List<IProjectDto> projects = _stockLevelsBookingsContext.StockMgrApiCaller.GetProjectsList(CpyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.AnyActive);
            e.Entities = ProjectViewModelList.ToViewModelObjectList(projects);
        }

        private void OndgvLevelsBookingsBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            EnableAll();
        }

        private void OndgvLevelsBookingsLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The list built here becomes the grid's data source. BuildStockLevelsBookings catches
            // its own exceptions, so on a failed query this is an empty list rather than an error.
            e.DataSource = BuildStockLevelsBookings();
        }
        
        private void OndgvLevelsBookingsLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // On error the previously stored rows are kept, which means null after a first failed
            // load.
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                // BuildStockLevelsBookings creates a StockLevelsBookingViewModelList, so this cast
                // succeeds for that loader. Any other source type would leave the field null.
                _stockLevelsBookingViewModelList = e.DataSource as StockLevelsBookingViewModelList;
            }

            EnableAll();
            // After every load the status bar shows a translated hint telling the user to validate
            // all lines and then click Apply to take the stock out.
            SomeProcess();
        }

        private void SomeProcess()
        {
			string warningMessage = Traduction.TradWord("Une fois toutes les lignes validées, cliquez sur appliquer afin de déstocker.");
			
			SetStateString(warningMessage);
        }

		private void Oncm_ApplyClicked(object sender, EventArgs e)
        {
			// Does nothing before a successful load or when the load found no stock.
			if (_stockLevelsBookingViewModelList is not null && _stockLevelsBookingViewModelList.Any())
            {
				// The filter is lazy, so the Selected flags are read at the moment the loop runs.
				IEnumerable<StockLevelsBookingViewModel> selectedItems = _stockLevelsBookingViewModelList.Where(x => x.Selected);
				switch (_stockLevelsBookingsContext.StockLevelManagement)
                {
                    case StockLevelManagement.Contract:
                        foreach (StockLevelsBookingViewModel selectedItem in selectedItems)
                        {
							// Selected lines get the model of the contract chosen in the header.
							// If no contract is chosen, their contract is cleared to null.
							// Unselected lines keep whatever they already had.
							selectedItem.Contract = Form.stbcContract.SelectedEntity as ContractViewModel != null ? ((ContractViewModel)Form.stbcContract.SelectedEntity).ModelObject : null;
                        }
                        break;
                    case StockLevelManagement.Project:
                        foreach (StockLevelsBookingViewModel selectedItem in selectedItems)
                        {
							selectedItem.Project = Form.stbcProject.SelectedEntity as ProjectViewModel != null ? ((ProjectViewModel)Form.stbcProject.SelectedEntity).ModelObject : null;
                        }
                        break;
                    default:
                        break;
                }

				// Redraws the grid so the newly assigned contract or project values appear.
				Form.dgvLevelsBookings.Refresh();
			}
		}

		/// <summary>
		/// This and the other two selection buttons do nothing until a load has stored the rows.
		/// </summary>
		private void Oncm_InvertClicked(object arg1, EventArgs arg2)
		{
			if (_stockLevelsBookingViewModelList is null)
			{
				return;
			}

			_stockLevelsBookingViewModelList.InvertAll();
		}
		
		private void Oncm_UnSelectClicked(object arg1, EventArgs arg2)
		{
			if (_stockLevelsBookingViewModelList is null)
			{
				return;
			}

			_stockLevelsBookingViewModelList.UnselectAll();
		}
		
        private void Oncm_SelectClicked(object arg1, EventArgs arg2)
        {
			if (_stockLevelsBookingViewModelList is null)
			{
				return;
			}

			_stockLevelsBookingViewModelList.SelectAll();
        }
		
        private void EnableWaitAnim()
        {
        }
        
        private void DisableWaitAnim()
        {
        }

       
        /// <summary>
        /// Any change to the header view model, such as its date, contract or project, re-enables
        /// the save buttons.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SomePropertyChanged(e.PropertyName);

            EnableSaveButtons();
        }

        private void OnModelObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SomePropertyChanged(e.PropertyName);

            EnableSaveButtons();
        }

        private void SomePropertyChanged(string propertyName = null)
        {
        }
        
        private void EnableAll()
        {
            // Ribbon tools are enabled only when the grid's EnableWaitAnim flag is off and the
            // save button is disabled. For example, if the flag is off but Save is enabled,
            // enabled becomes false.
            bool enabled = !MainPanelEnabled() && !Form.tsBtnSave.Enabled;
            Form.InvokeMethod(() =>
                {
                    RibbonToolPanel.TabEnabled = enabled;
                    EnableAllButtonsOnRibbonToolPanel(enabled);
                });
        }

        private void EnableAllButtonsOnRibbonToolPanel(bool enabled = true)
        {
        }
        
        /// <summary>
        /// Reports the grid's EnableWaitAnim flag, not the state of a panel.
        /// </summary>
        private bool MainPanelEnabled()
        {
            return Form.dgvLevelsBookings.EnableWaitAnim;
        }

        /// <summary>
        /// Queries the API with one broad filter, then keeps only the levels that match one of the
        /// context's selected levels and still have stock available. It returns view models that
        /// are preselected and set to book all of their available quantity.
        /// </summary>
        private SortableBindingList<StockLevelsBookingViewModel> BuildStockLevelsBookings()
        {
            var stockLevelsBookingViewModelList = new StockLevelsBookingViewModelList(false);
            try
            {
                // For each key the distinct ids are collected, with -1 standing for a missing
                // entity. A key goes into the server filter only when every selected level shares
                // one value. For example, profiles 5 and 5 give ProfileId 5, while 5 and 7 give
                // -1. Levels that all lack a profile give [-1], which also sends -1.
                List<int> profilesId = _stockLevelsBookingsContext.StockLevels.Select(x => x.Profile?.Id ?? -1).Distinct().ToList();
                List<int> materialsId = _stockLevelsBookingsContext.StockLevels.Select(x => x.Material?.Id ?? -1).Distinct().ToList();
                List<int> treatmentsId = _stockLevelsBookingsContext.StockLevels.Select(x => x.Treatment?.Id ?? -1).Distinct().ToList();
                List<int> productsId = _stockLevelsBookingsContext.StockLevels.Select(x => x.Product?.Id ?? -1).Distinct().ToList();
                List<int> locationsId = _stockLevelsBookingsContext.StockLevels.Select(x => x.Location?.Id ?? -1).Distinct().ToList();
                // Tracking numbers follow the same rule but use null when the values differ. An
                // empty StockLevels list leaves every id at -1 and the tracking number at null.
                List<string> trackingNumbers = _stockLevelsBookingsContext.StockLevels.Select(x => x.TrackingNumber).Distinct().ToList();

                StockLevelFilterDto stockLevelFilterDto = new()
                                                          {
                                                              CompanyId = _stockLevelsBookingsContext.CompanyId,
                                                              ProfileId = profilesId != null && profilesId.Count == 1 ? profilesId.First() : -1,
                                                              MaterialId = materialsId != null && materialsId.Count == 1 ? materialsId.First() : -1,
                                                              TreatmentId = treatmentsId != null && treatmentsId.Count == 1 ? treatmentsId.First() : -1,
                                                              ProductId = productsId != null && productsId.Count == 1 ? productsId.First() : -1,
                                                              LocationId = locationsId != null && locationsId.Count == 1 ? locationsId.First() : -1,
                                                              TrackingNumber = trackingNumbers != null && trackingNumbers.Count == 1 ? trackingNumbers.First() : null,
                                                              ProjectManagerDetail = false,
                                                              StorageDetail = true,
                                                              TrackingDetail = true,
                                                              WithEqualityProfile = !Param.UniteDefaut,
                                                          };

                List<IStockLevelDto> stockLevels = _stockLevelsBookingsContext.StockMgrApiCaller.GetStockLevelsList(stockLevelFilterDto);

                List<IStockLevelDto> stockLevelsLocal = new();
                foreach (IStockLevelDto stockLevel in stockLevels)
                {
                    // Levels with zero or negative available quantity are never offered.
                    if (stockLevel.AvailableQuantity <= 0)
                    {
                        continue;
                    }

                    // Profile, material, treatment and product must always match. Location,
                    // tracking number, dimensions and plate offcut are compared only when the
                    // context's matching detail flag is set. Two missing ids compare equal here,
                    // and a missing offcut counts as 0 on both sides. For example, with selections
                    // (profile 5, material 1) and (profile 7, material 2), the server gets -1 for
                    // both keys, and a returned level with profile 5 and material 2 is dropped
                    // here.
                    if (!_stockLevelsBookingsContext.StockLevels.Any(selectedStockLevel => selectedStockLevel.Profile?.Id == stockLevel.StockArticle.Profile?.Id
                                                                                           && selectedStockLevel.Material?.Id == stockLevel.StockArticle.Material?.Id
                                                                                           && selectedStockLevel.Treatment?.Id == stockLevel.StockArticle.Treatment?.Id
                                                                                           && selectedStockLevel.Product?.Id == stockLevel.StockArticle.Product?.Id
                                                                                           && (selectedStockLevel.Location?.Id == stockLevel.Location?.Id || !_stockLevelsBookingsContext.HasStorageDetail)
                                                                                           && (selectedStockLevel.TrackingNumber == stockLevel.Tracking?.Number || !_stockLevelsBookingsContext.HasTrackingDetail)
                                                                                           && (selectedStockLevel.Length == stockLevel.Length || !_stockLevelsBookingsContext.HasDimensionsDetail)
                                                                                           && (selectedStockLevel.Width == stockLevel.Width || !_stockLevelsBookingsContext.HasDimensionsDetail)
                                                                                           && ((selectedStockLevel.PlateOffcut?.Id ?? 0) == stockLevel.PlateOffcutId.GetValueOrDefault() || !_stockLevelsBookingsContext.HasDimensionsDetail)))
                    {
                        continue;
                    }

                    stockLevelsLocal.Add(stockLevel);
                }

                stockLevelsBookingViewModelList = StockLevelsBookingViewModelList.ToViewModelObjectList(stockLevelsLocal, false);

                foreach (StockLevelsBookingViewModel stockLevelsBookingViewModel in stockLevelsBookingViewModelList)
                {
                    // Each row starts by booking its full available quantity, selected, and shown
                    // in the context's display unit.
                    stockLevelsBookingViewModel.QuantityToBook = stockLevelsBookingViewModel.AvailableQuantity;
                    stockLevelsBookingViewModel.Selected = true;
                    stockLevelsBookingViewModel.ChangeDisplayUnit(_stockLevelsBookingsContext.DisplayUnit);
                }
            }
            catch (Processes.Base.BackendApi.ApiException ex)
            {
                // A NotFound response is treated silently as no stock. Any other API status, and
                // any other exception, is shown to the user. The list returned is then whatever
                // was built before the failure.
                if (ex.StatusCode != System.Net.HttpStatusCode.NotFound)
                {
                    MessageBox.Show(ex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            return stockLevelsBookingViewModelList;
        }
        
        public override void Load()
        {
            base.Load();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // With no rows loaded there is nothing to check, and the save goes ahead as the base
            // left it.
            base.BeforeSave(e);

			if (_stockLevelsBookingViewModelList is null || !_stockLevelsBookingViewModelList.Any())
			{
				return;
			}
			
			switch (_stockLevelsBookingsContext.StockLevelManagement)
            {
                case StockLevelManagement.Contract:
                {
		            // && binds tighter than ||, so a selected line is rejected when it has a quantity but
		            // no contract, or a contract but a zero quantity. A contract id of 0 counts as
		            // no contract. Setting e.Cancel stops the save.
		            if (_stockLevelsBookingViewModelList.Any(x => x.Selected && (x.QuantityToBook == 0 && (x.Contract?.Id ?? 0) != 0 || x.QuantityToBook > 0 && (x.Contract?.Id ?? 0) == 0)))
		            {
			            var errorMessage = Traduction.TradWord("Des lignes on une quantité mais pas de chantier");
			            // Besides the message box, the error marker is attached to the Apply
			            // button, because Apply is the step that assigns contracts or projects.
			            Form.errorProviderForm.SetError(Form.btnApply, errorMessage);
			            MessageBox.Show(errorMessage, null, SP_Message_Image.Warning);
			            e.Cancel = true;
		            }
                }
	            break;
                case StockLevelManagement.Project:
                {
		            // Same rule as the contract case, using the project id. For example, a
		            // selected line booking 3 with no project cancels the save, and so does a
		            // selected line booking 0 that has project 12. Unselected lines are never
		            // checked.
		            if (_stockLevelsBookingViewModelList.Any(x => x.Selected && (x.QuantityToBook == 0 && (x.Project?.Id ?? 0) != 0 || x.QuantityToBook > 0 && (x.Project?.Id ?? 0) == 0)))
		            {
			            var errorMessage = Traduction.TradWord("Des lignes on une quantité mais pas de projet");
			            Form.errorProviderForm.SetError(Form.btnApply, errorMessage);
			            MessageBox.Show(errorMessage, null, SP_Message_Image.Warning);
			            e.Cancel = true;
		            }
                }
	            break;
                default:
                    break;
            }
        }
        
        protected override Func<SaveResult> GetSaveFunction()
        {
            // Hands Save to the base class as its save delegate.
            return Save;
        }
        
        protected override void AfterSave(SaveResult saveResult)
        {
            base.AfterSave(null);
            // After the base class has handled the save, the form closes.
            CloseAction();
        }
        
        /// <summary>
        /// The grid's three events form the load chain started by LoadDataAuto: begin, build the
        /// data, then completion. UnhandleEvents must detach exactly this set.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.stbcContract.EntitiesListRequired += OnstbcContractEntitiesListRequired;
            Form.stbcProject.EntitiesListRequired += OnstbcProjectEntitiesListRequired;
            Form.dgvLevelsBookings.BeginLoadDataAuto += OndgvLevelsBookingsBeginLoadDataAuto;
            Form.dgvLevelsBookings.LoadingDataAuto += OndgvLevelsBookingsLoadingDataAuto;
            Form.dgvLevelsBookings.LoadDataAutoCompleted += OndgvLevelsBookingsLoadDataAutoCompleted;
            Form.btnInvert.Click += Oncm_InvertClicked;
            Form.btnUnSelect.Click += Oncm_UnSelectClicked;
            Form.btnSelect.Click += Oncm_SelectClicked;
            Form.btnApply.Click += Oncm_ApplyClicked;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.stbcContract.EntitiesListRequired -= OnstbcContractEntitiesListRequired;
            Form.stbcProject.EntitiesListRequired -= OnstbcProjectEntitiesListRequired; 
            Form.dgvLevelsBookings.BeginLoadDataAuto -= OndgvLevelsBookingsBeginLoadDataAuto;
            Form.dgvLevelsBookings.LoadingDataAuto -= OndgvLevelsBookingsLoadingDataAuto;
            Form.dgvLevelsBookings.LoadDataAutoCompleted -= OndgvLevelsBookingsLoadDataAutoCompleted;
            Form.btnInvert.Click -= Oncm_InvertClicked;
            Form.btnUnSelect.Click -= Oncm_UnSelectClicked;
            Form.btnSelect.Click -= Oncm_SelectClicked;
            Form.btnApply.Click -= Oncm_ApplyClicked;

            // Also removes the handler that AfterOpenAndNew attached to the header view model.
            _stockLevelsBookingsViewModel.PropertyChanged -= OnViewModelPropertyChanged;
        }
        
        protected override void New(IViewModelObjectBase entity1, string newEntityName)
        {
            base.New(entity1, newEntityName);
            // Stores the company id that the contract and project pickers use for their lookups.
            SetCpyId(entity1);
        }

        protected override void Open(IViewModelObjectBase entity)
        {
            base.Open(entity);
            SetCpyId(entity);
        }

        protected override void BeforeClose(CancelEventArgs e)
        {
            base.BeforeClose(e);
            // Removes the bindings to the header view model before the form closes.
            ClearDataBindings();
            DisableWaitAnim();
        }
        
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // A new header view model is created on every open or new, and it is subscribed before
            // the grid load starts, so header edits always reach the save-button logic.
            EnableWaitAnim();

            _stockLevelsBookingsViewModel = new StockLevelsBookingsViewModel();

            _stockLevelsBookingsViewModel.PropertyChanged += OnViewModelPropertyChanged;

            SomePropertyChanged();
            // Starts the grid's auto-load chain, which ends in
            // OndgvLevelsBookingsLoadDataAutoCompleted storing the rows.
            Form.dgvLevelsBookings.LoadDataAuto();
        }
        
        protected override void SetDataBindings()
        {
            // Clears first so that repeated calls begin with no bindings. The date input and both
            // pickers are then bound to the header view model's Datetime, Contract and Project.
            ClearDataBindings();

            Form.bsViewModel.DataSource = _stockLevelsBookingsViewModel;
            AddViewModelDataBinding(Form.dtiDate, nameof(DateTimeInput.Value), nameof(StockLevelsBookingsViewModel.Datetime));
            AddViewModelDataBinding(Form.stbcContract, nameof(SelectTextBoxControl.SelectedEntity), nameof(StockLevelsBookingsViewModel.Contract));
            AddViewModelDataBinding(Form.stbcProject, nameof(SelectTextBoxControl.SelectedEntity), nameof(StockLevelsBookingsViewModel.Project));
        }

        private SaveResult Save()
        {
			// Rows are chosen by their quantity and assignment, not by the Selected flag. For
			// example, rows booking 4 with contract 9, 0 with contract 9, and 2 with nothing
			// assigned send only the first.
			if (_stockLevelsBookingViewModelList is not null)
			{
				List<IBookingSaveDto> bookingSaveDtos = _stockLevelsBookingViewModelList
													   .Where(x => x.QuantityToBook > 0 && ((x.Project?.Id ?? 0) != 0 || (x.Contract?.Id ?? 0) != 0))
													   .Select(a => (IBookingSaveDto)new BookingSaveDto
                                                                                     {
                                                                                         // Every booking shares the header date and the
                                                                                         // context's company. Missing contract, project,
                                                                                         // location, tracking, offcut and article ids are
                                                                                         // sent as 0.
                                                                                         Id = a.ModelObject.Id,
                                                                                         BookingDateTime = _stockLevelsBookingsViewModel.Datetime,
                                                                                         CompanyId = _stockLevelsBookingsContext.CompanyId,
                                                                                         ContractId = a.ModelObject.Contract?.Id ?? 0,
                                                                                         ProjectId = a.ModelObject.Project?.Id ?? 0,
                                                                                         LocationId = a.ModelObject.Location?.Id ?? 0,
                                                                                         TrackingId = a.ModelObject.Tracking?.Id ?? 0,
                                                                                         PlateOffcutId = a.ModelObject.PlateOffcut?.Id ?? 0,
                                                                                         StockArticleId = a.ModelObject.StockArticleId,
                                                                                         ProfileId = a.ModelObject.StockArticle?.Profile?.Id ?? 0,
                                                                                         MaterialId = a.ModelObject.StockArticle?.Material?.Id ?? 0,
                                                                                         TreatmentId = a.ModelObject.StockArticle?.Treatment?.Id ?? 0,
                                                                                         ProductId = a.ModelObject.StockArticle?.Product?.Id ?? 0,
                                                                                         Length = a.ModelObject.Length,
                                                                                         Width = a.ModelObject.Width,
                                                                                         Quantity = a.QuantityToBook,
                                                                                         Origin = a.ModelObject.Origin,
                                                                                         NestingId = a.ModelObject.NestingId,
                                                                                         Status = a.ModelObject.Status,
                                                                                     })
													   .ToList();

				// The API is called only when at least one row qualifies.
				if (bookingSaveDtos.Any())
				{
					_stockLevelsBookingsContext.StockMgrApiCaller.SaveBookings(bookingSaveDtos);
				}
			}

            return new SaveResult(null, 0);
        }
    }
}
