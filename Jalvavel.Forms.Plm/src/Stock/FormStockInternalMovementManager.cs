/*
 * Builds and saves internal stock movements for the stock levels held in the context: one grid row
 * per matching stock level, each with a destination location and quantity. AfterOpenAndNew creates
 * the header view model and starts the grid load, and the grid's load events call LoadMovements
 * and then attach to the loaded list. Editing a row's destination quantity goes through
 * OnMovementsListChanged to EditBookings, which either settles the row's bookings directly or
 * opens a modal bookings manager whose disposal writes the result back into _currentMovement. The
 * quantity-one queue feeds rows one at a time into this same path, and BeforeSave validates the
 * rows before SaveMovements sends the moving ones to the stock API.
 */
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockInternalMovementManager : FormStandardForApiManager<FormStockInternalMovement>
    {
        /// <summary>
        /// Header view model holding the movement date, storage and location that SetDataBindings
        /// binds to the form; it is replaced on every AfterOpenAndNew.
        /// </summary>
        private StockInternalMovementsViewModel _viewModel;
        /// <summary>
        /// The list loaded into the grid; OnLoadDataAutoCompleted keeps exactly one ListChanged
        /// subscription on it, and it stays null until the first load succeeds.
        /// </summary>
        private StockInternalMovementViewModelList _movements;
        /// <summary>
        /// Supplies the selected stock levels, company, display unit, detail flags and stock API
        /// caller that loading, booking checks and saving all read.
        /// </summary>
        private StockInternalMovementContext _context;
        /// <summary>
        /// Non-null only while the bookings modal is open; it blocks nested EditBookings calls and
        /// tells OnBookingsManagerDisposing which row receives the result.
        /// </summary>
        private StockInternalMovementViewModel _currentMovement;
        /// <summary>
        /// Rows still waiting to have their destination quantity set to 1; ApplyNextQuantityOne
        /// removes them one at a time.
        /// </summary>
        private List<StockInternalMovementViewModel> _quantityOneQueue;

        public FormStockInternalMovementManager()
        {
        }

        internal FormStockInternalMovementManager(StockInternalMovementContext stockInternalMovementContext)
            : this()
        {
            _context = stockInternalMovementContext;
            // The picker shows both date and time, using the culture's short patterns; with
            // patterns d/M/yyyy and H:mm the custom format becomes "d/M/yyyy H:mm".
            Form.dtiDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
            Form.dtiDate.Format = eDateTimePickerFormat.Custom;
            Form.dtiDate.CustomFormat = $"{Variables.Culture.DateTimeFormat.ShortDatePattern} {Variables.Culture.DateTimeFormat.ShortTimePattern}";
            BuildColumns();
        }

        private void BuildColumns()
        {
            // Grid columns depend on whether product management is enabled and on the context's
            // display unit, so the context must be set before this runs.
            BuildStockColumns.StockInternalMovements(Form.dgvInternalMovements, Form.ilCheckBoxImages, _context.IsProductManagementEnabled, _context.DisplayUnit);
        }

        private void OnStorageEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // Storage choices come from the storages of the company in CpyId, which New and Open
            // set from the opened entity.
            var list = BaseInfoApiCaller.GetStoragesList(CpyId);
            e.Entities = StorageViewModelList.ToViewModelObjectList(list, false);
        }

        private void OnLocationEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // Falls back to -1 when no storage is chosen or its id is not positive, so the
            // location list is not narrowed by a meaningless id.
            int storageId = -1;

            int? selectedStorageId = _viewModel?.Storage?.Id;
            if (selectedStorageId.HasValue && selectedStorageId.Value > 0)
            {
                storageId = selectedStorageId.Value;
            }

            List<ILocationDto> list = BaseInfoApiCaller.GetLocationsList(CpyId, storageId);
            e.Entities = LocationViewModelList.ToViewModelObjectList(list, false);
        }

        private void OnBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            UpdateEnabledState();
        }

        private void OnLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The returned list becomes the grid's data source and reaches OnLoadDataAutoCompleted
            // as e.DataSource.
            e.DataSource = LoadMovements();
        }

        private void OnLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                // The old list is detached before the new one is attached, so edits on a replaced
                // list no longer trigger booking checks and the handler never runs twice per edit;
                // on error the previous list and its subscription stay in place.
                if (_movements != null)
                {
                    this._movements.ListChanged -= new ListChangedEventHandler(this.OnMovementsListChanged);
                }
                this._movements = e.DataSource as StockInternalMovementViewModelList;
                if (_movements != null)
                {
                    this._movements.ListChanged += new ListChangedEventHandler(this.OnMovementsListChanged);
                }
            }
            // Runs after both success and error so the ribbon and editing controls are enabled
            // again once the wait state ends.
            UpdateEnabledState();
            UpdateStateString();
        }

        private void OnInternalMovementsCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The bookings are reopened for editing only when the DestinationBookedQuantityColumnName cell is double-clicked while
            // the grid is in edit mode.
            if (-1 < e.RowIndex && -1 < e.ColumnIndex && Form.dgvInternalMovements.EditingControl != null && Form.dgvInternalMovements.Columns[e.ColumnIndex].DataPropertyName == BuildStockColumns.DestinationBookedQuantityColumnName)
            {
                // editExisting is true, so EditBookings only acts when the row needs the modal,
                // which then opens preloaded with the row's current booking list instead of an
                // empty one.
                EditBookings(Form.dgvInternalMovements.Rows[e.RowIndex].DataBoundItem as StockInternalMovementViewModel, true);
            }
        }

        private void UpdateStateString()
        {
            // The state text is the same translated word regardless of how many rows were loaded.
            string state = ValvoNia.Base.Traduction.TradWord(862);
            SetStateString(state);
        }

        private void OnApplyClick(object sender, EventArgs e)
        {
            // Copies the location chosen in the location selector to every selected row; if no
            // location is chosen, the selected rows' destinations become null.
            if (_movements?.Any() == true)
            {
                foreach (var item in _movements.Where(x => x.Selected))
                {
                    item.DestinationLocation = (Form.stbcLocation.SelectedEntity as LocationViewModel)?.ModelObject;
                }

                // The grid is refreshed explicitly so the new destinations appear in the rows.
                Form.dgvInternalMovements.Refresh();
            }
        }

        private void OnInvertClick(object sender, EventArgs e)
        {
            // The selection buttons do nothing until a list has been loaded.
            if (_movements == null)
            {
                return;
            }

            _movements.InvertAll();
        }

        private void OnUnselectClick(object sender, EventArgs e)
        {
            if (_movements == null)
            {
                return;
            }

            _movements.UnselectAll();
        }

        private void OnSelectClick(object sender, EventArgs e)
        {
            if (_movements == null)
            {
                return;
            }

            _movements.SelectAll();
        }

        private void OnQuantity1Click(object sender, EventArgs e)
        {
            // Queues every row whose destination quantity is not already exactly 1, then starts
            // the first one; later rows advance each time EditBookings finishes with a row.
            _quantityOneQueue = _movements.Where(x => !(x.DestinationQuantity == 1d)).ToList();
            ApplyNextQuantityOne();
        }

        private void FillFormFields()
        {
        }

        private void ClearFormFields()
        {
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFormFields(e.PropertyName);
            EnableSaveButtons();
            // Clearing the location selector's cache makes its next drop-down call
            // OnLocationEntitiesListRequired again, so the locations follow the new storage id.
            if (e.PropertyName == "Storage")
            {
                Form.stbcLocation.ClearEntitiesCache();
            }
        }

        private void OnMovementsListChanged(object sender, ListChangedEventArgs e)
        {
            StockInternalMovementViewModel viewModel;
            // Only an edit of the DestinationQuantityColumnName column triggers the booking check; a new quantity resets
            // OnlyMoveNonbooked so EditBookings can decide it again.
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor.Name == BuildStockColumns.DestinationQuantityColumnName)
            {
                // e.NewIndex is the index of the edited row in _movements.
                viewModel = _movements[e.NewIndex];
                viewModel.OnlyMoveNonbooked = false;
                EditBookings(viewModel);
            }
        }

        private void UpdateFormFields(string propertyName = null)
        {
        }

        private void UpdateEnabledState()
        {
            // Editing is allowed only when the grid is not loading and the save button is
            // disabled; the value is computed first and captured by the delegate.
            bool enabled = !IsLoading() && !Form.tsBtnSave.Enabled;
            Form.InvokeMethod(delegate
            {
                RibbonToolPanel.TabEnabled = enabled;
                SetEditingEnabled(enabled);
            });
        }

        private void SetEditingEnabled(bool enabled = true)
        {
        }

        private bool IsLoading()
        {
            // The grid's wait animation flag serves as the loading indicator.
            return Form.dgvInternalMovements.EnableWaitAnim;
        }

        private ISortableBindingList LoadMovements()
        {
            // Starts as an empty list so that the method still returns a list when loading fails.
            StockInternalMovementViewModelList stockInternalMovementViewModelList = new StockInternalMovementViewModelList(false);
            try
            {
                // A filter field is set only when every selected stock level shares one value,
                // e.g. profiles 5 and 5 give ProfileId 5, while 5 and 7 give -1 and leave the
                // narrowing to the local match below; a missing profile counts as -1.
                List<int> list = _context.StockLevels.Select(x => x.Profile?.Id ?? -1).Distinct().ToList();
                List<int> list2 = _context.StockLevels.Select(x => x.Material?.Id ?? -1).Distinct().ToList();
                List<int> list3 = _context.StockLevels.Select(x => x.Treatment?.Id ?? -1).Distinct().ToList();
                List<int> list4 = _context.StockLevels.Select(x => x.Location?.Id ?? -1).Distinct().ToList();
                List<string> list5 = _context.StockLevels.Select(x => x.TrackingNumber).Distinct().ToList();
                StockLevelFilterDto stockLevelFilterDto = new StockLevelFilterDto
                {
                    CompanyId = _context.CompanyId,
                    ProfileId = ((list != null && list.Count == 1) ? list.First() : (-1)),
                    MaterialId = ((list2 != null && list2.Count == 1) ? list2.First() : (-1)),
                    TreatmentId = ((list3 != null && list3.Count == 1) ? list3.First() : (-1)),
                    LocationId = ((list4 != null && list4.Count == 1) ? list4.First() : (-1)),
                    TrackingNumber = ((list5 != null && list5.Count == 1) ? list5.First() : null),
                    ProjectManagerDetail = false,
                    StorageDetail = true,
                    TrackingDetail = true,
                    WithEqualityProfile = !ValvoNia.Base.Param.UniteDefaut
                };
                // Storage and tracking detail are requested so each returned level carries the
                // location and tracking number needed for the match below.
                List<IStockLevelDto> list6 = _context.StockMgrApiCaller.GetStockLevelsList(stockLevelFilterDto);
                List<IStockLevelDto> list7 = new List<IStockLevelDto>();
                foreach (IStockLevelDto stockLevel in list6)
                {
                    // A returned level is kept if it matches some selected level on profile,
                    // material, treatment and product, and also on location, tracking number and
                    // dimensions when the context has that detail; a missing plate offcut counts
                    // as 0 on both sides. Separately from that match, its stock quantity must be
                    // positive.
                    if (_context.StockLevels.Any((StockLevelViewModel selectedStockLevel) => selectedStockLevel.Profile?.Id == stockLevel.StockArticle.Profile?.Id
                        && selectedStockLevel.Material?.Id == stockLevel.StockArticle.Material?.Id
                        && selectedStockLevel.Treatment?.Id == stockLevel.StockArticle.Treatment?.Id
                        && selectedStockLevel.Product?.Id == stockLevel.StockArticle.Product?.Id
                        && (selectedStockLevel.Location?.Id == stockLevel.Location?.Id || !_context.HasStorageDetail)
                        && (selectedStockLevel.TrackingNumber == stockLevel.Tracking?.Number || !_context.HasTrackingDetail)
                        && (selectedStockLevel.Length == stockLevel.Length || !_context.HasDimensionsDetail)
                        && (selectedStockLevel.Width == stockLevel.Width || !_context.HasDimensionsDetail)
                        && ((selectedStockLevel.PlateOffcut?.Id ?? 0) == (stockLevel.PlateOffcutId ?? 0) || !_context.HasDimensionsDetail))
                        && stockLevel.StockQuantity > 0.0)
                    {
                        list7.Add(stockLevel);
                    }
                }

                stockInternalMovementViewModelList = StockInternalMovementViewModelList.ToViewModelObjectList(list7, false);
                foreach (StockInternalMovementViewModel item in stockInternalMovementViewModelList)
                {
                    // Each row starts selected and set to move its whole current quantity, shown
                    // in the context's display unit; the cache is cleared after these changes.
                    item.DestinationQuantity = item.CurrentQuantity;
                    item.Selected = true;
                    item.ChangeDisplayUnit(_context.DisplayUnit);
                    item.ClearPropertyCache();
                }
            }
            catch (Jalvavel.Processes.Base.BackendApi.ApiException ex)
            {
                // A NotFound response is not reported and gives an empty grid; any other failure
                // is shown. Either way the method returns the list built so far, which is the
                // empty initial list unless the failure happened after conversion.
                if (ex.StatusCode != HttpStatusCode.NotFound)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
            catch (Exception ex2)
            {
                ElnoRa.MessageBox.Show(ex2);
            }
            return stockInternalMovementViewModelList;
        }

        private void EditBookings(StockInternalMovementViewModel movement, bool editExisting = false)
        {
            // While a bookings modal is open, _currentMovement is set and the whole method is
            // skipped, including the queue advance.
            if (_currentMovement == null)
            {
                // Moving nothing or the full quantity needs no split, e.g. current 10 and
                // destination 10, so any booking list is dropped.
                if (movement.DestinationQuantity == 0.0 || movement.DestinationQuantity == movement.CurrentQuantity)
                {
                    if (!editExisting)
                    {
                        movement.BookingViewModelList = null;
                        movement.ClearPropertyCache();
                    }
                }
                else if (movement.BookedQuantity == 0.0)
                {
                    if (!editExisting)
                    {
                        movement.BookingViewModelList = null;
                        movement.OnlyMoveNonbooked = true;
                        movement.ClearPropertyCache();
                    }
                }
                else if (movement.BookedQuantity == movement.CurrentQuantity && movement.UniqueBookingId.HasValue)
                {
                    if (!editExisting)
                    {
                        // The booking is fetched with its project and nesting expanded, because
                        // its project name, nesting number and quantity are shown on the booking
                        // row.
                        var stockInternalMovement = _context.StockMgrApiCaller.GetBooking(movement.UniqueBookingId.Value, ZalneBex.Enums.Stock.BookingExpandMode.ProjectManager | ZalneBex.Enums.Stock.BookingExpandMode.Nesting, ZalneBex.Enums.Stock.StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);
                        movement.BookingViewModelList = new StockInternalMovementBookingViewModelList(false)
                        {
                            new StockInternalMovementBookingViewModel(new StockInternalMovementBookingDto
                            {
                                Id = stockInternalMovement.Id,
                                DestinationQuantity = movement.DestinationQuantity
                            })
                            {
                                ProjectName = stockInternalMovement.Project?.Name,
                                NestingNumber = stockInternalMovement.NestingNumber,
                                CurrentQuantity = stockInternalMovement.Quantity
                            }
                        };
                        movement.ClearPropertyCache();
                    }
                }
                else
                {
                    // Both are set before the modal opens, so the disposing handler knows its
                    // target row and the bookings manager can reach the row through the shared
                    // context.
                    _currentMovement = movement;
                    _context.StockInternalMovement = movement;
                    // Partial or multiple bookings reach this branch; editExisting decides whether
                    // the modal starts from the row's current booking list or from nothing.
                    FormStockInternalMovementBookingsManager formStockInternalMovementBookingsManager = editExisting ? (new FormStockInternalMovementBookingsManager(_context, movement.BookingViewModelList)) : (new FormStockInternalMovementBookingsManager(_context, null));
                    using (formStockInternalMovementBookingsManager)
                    {
                        // The modal may only modify the bookings it lists, not create or delete
                        // any.
                        formStockInternalMovementBookingsManager.SetDroits(new Function
                        {
                            bCreation = false,
                            bModification = true,
                            bDelete = false
                        });
                        formStockInternalMovementBookingsManager.CreationMode = true;
                        formStockInternalMovementBookingsManager.DisableBtnNextDbInput = true;
                        formStockInternalMovementBookingsManager.FermetureSurAutreSaisie = true;
                        // The disposing handler is attached only around the modal call, so it
                        // handles this modal's result and no other.
                        formStockInternalMovementBookingsManager.SpDisposing += new EventHandler(this.OnBookingsManagerDisposing);
                        formStockInternalMovementBookingsManager.Load();
                        OpenModalManagedForm(formStockInternalMovementBookingsManager, null, false);
                        formStockInternalMovementBookingsManager.SpDisposing -= new EventHandler(this.OnBookingsManagerDisposing);
                    }
                }

                // Runs after every decision, so the quantity-one queue moves on to its next row.
                ApplyNextQuantityOne();
            }
        }

        private void OnBookingsManagerDisposing(object sender, EventArgs e)
        {
            FormStockInternalMovementBookingsManager obj = sender as FormStockInternalMovementBookingsManager;
            if (obj != null)
            {
                if (_currentMovement != null)
                {
                    // An update with a result replaces the row's bookings and clears the cached
                    // values of each booking and of the row.
                    if (obj.LastAction == FormStandardAction.Update && obj.BookingViewModels != null)
                    {
                        _currentMovement.BookingViewModelList = obj.BookingViewModels;
                        if (_currentMovement.BookingViewModelList?.Any() == true)
                        {
                            foreach (StockInternalMovementBookingViewModel item in _currentMovement.BookingViewModelList)
                            {
                                item.ClearPropertyCache();
                            }
                        }

                        _currentMovement.ClearPropertyCache();
                    }
                    else if (obj.LastAction == FormStandardAction.Undefined)
                    {
                        // An undefined last action reverts the row; any other action leaves the
                        // row as it is.
                        _currentMovement.Revert();
                    }

                    // Cleared in every case so that EditBookings accepts new calls.
                    _currentMovement = null;
                }
            }
        }

        private void ApplyNextQuantityOne()
        {
            // Does nothing when no queue exists or it is empty; otherwise takes the first row and
            // removes it before setting its quantity, so a nested call that re-enters here gets
            // the next row.
            if (_quantityOneQueue?.Any() == true)
            {
                StockInternalMovementViewModel stockInternalMovementViewModel = _quantityOneQueue.First();
                _quantityOneQueue.RemoveAt(0);
                stockInternalMovementViewModel.DestinationQuantity = 1.0;
            }
        }

        public override void Load()
        {
            base.Load();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);
            if (_movements?.Any() == true)
            {
                // A future date is rejected, but the later checks still run and can add their own
                // errors.
                if (_viewModel.Datetime > DateTime.Now)
                {
                    Form.errorProviderForm.SetError(Form.dtiDate, ValvoNia.Base.Traduction.TradWord(1170, "The date of internal move should not be later than the today date."));
                    e.Cancel = true;
                }

                // A row is inconsistent when a zero quantity has a destination, or a positive
                // quantity has none (null and 0 both count as none), e.g. quantity 3 without a
                // location or quantity 0 with location 12.
                if (_movements.Any((StockInternalMovementViewModel x) => x.DestinationQuantity == 0.0 ? x.DestinationLocationId.GetValueOrDefault() != 0 : x.DestinationQuantity > 0.0 && x.DestinationLocationId.GetValueOrDefault() == 0))
                {
                    string text = ValvoNia.Base.Traduction.TradWord(1246, "Please correct the input fields.");
                    Form.errorProviderForm.SetError(Form.btnApply, text);
                    ElnoRa.MessageBox.Show(text, null, SP_Message_Image.Exclamation, MessageBoxButtons.OK);
                    e.Cancel = true;
                }

                // Runs only when the earlier checks passed, and rejects the save if every row still
                // targets its current location.
                if (!e.Cancel && _movements.All((StockInternalMovementViewModel x) => x.DestinationLocationId == x.CurrentLocationId))
                {
                    ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(1147, "No modification of the location found in the manager. There is nothing to save."), null, SP_Message_Image.Information, MessageBoxButtons.OK);
                    e.Cancel = true;
                }

                // Checked only if all earlier checks passed, so at most one of these last two
                // messages appears.
                if (!e.Cancel && _movements.Any((StockInternalMovementViewModel x) => x.HasError))
                {
                    string text2 = ValvoNia.Base.Traduction.TradWord(711, "The destination quantity and source quantity are the same for a stock article");
                    Form.errorProviderForm.SetError(Form.dgvInternalMovements, text2);
                    ElnoRa.MessageBox.Show(text2, Form.Title, SP_Message_Image.Exclamation, MessageBoxButtons.OK);
                    e.Cancel = true;
                }
            }
        }

        protected override Func<SaveResult> GetSaveFunction()
        {
            // The base save runs SaveMovements; BeforeSave has already vetoed invalid input by
            // then.
            return SaveMovements;
        }

        protected override void AfterSave(SaveResult saveResult)
        {
            base.AfterSave(null);
            // The manager closes itself once the save has finished.
            CloseAction();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnApply.Click += new EventHandler(this.OnApplyClick);
            Form.btnInvert.Click += new EventHandler(this.OnInvertClick);
            Form.btnUnSelect.Click += new EventHandler(this.OnUnselectClick);
            Form.btnSelect.Click += new EventHandler(this.OnSelectClick);
            Form.btnQuantity1.Click += new EventHandler(this.OnQuantity1Click);
            Form.dgvInternalMovements.LoadingDataAuto += new LoadingDataAutoEventHandler(this.OnLoadingDataAuto);
            Form.dgvInternalMovements.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(this.OnBeginLoadDataAuto);
            Form.dgvInternalMovements.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(this.OnLoadDataAutoCompleted);
            Form.dgvInternalMovements.CellDoubleClick += new DataGridViewCellEventHandler(this.OnInternalMovementsCellDoubleClick);
            Form.stbcStorage.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.OnStorageEntitiesListRequired);
            Form.stbcLocation.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.OnLocationEntitiesListRequired);
        }

        /// <summary>
        /// Also detaches the header and list handlers, so _viewModel must already exist, which
        /// AfterOpenAndNew ensures.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnApply.Click -= new EventHandler(this.OnApplyClick);
            Form.btnInvert.Click -= new EventHandler(this.OnInvertClick);
            Form.btnUnSelect.Click -= new EventHandler(this.OnUnselectClick);
            Form.btnSelect.Click -= new EventHandler(this.OnSelectClick);
            Form.btnQuantity1.Click -= new EventHandler(this.OnQuantity1Click);
            Form.dgvInternalMovements.LoadingDataAuto -= new LoadingDataAutoEventHandler(this.OnLoadingDataAuto);
            Form.dgvInternalMovements.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(this.OnBeginLoadDataAuto);
            Form.dgvInternalMovements.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(this.OnLoadDataAutoCompleted);
            Form.dgvInternalMovements.CellDoubleClick -= new DataGridViewCellEventHandler(this.OnInternalMovementsCellDoubleClick);
            Form.stbcStorage.EntitiesListRequired -= new EntitiesListRequiredEventHandler(this.OnStorageEntitiesListRequired);
            Form.stbcLocation.EntitiesListRequired -= new EntitiesListRequiredEventHandler(this.OnLocationEntitiesListRequired);
            _viewModel.PropertyChanged -= new PropertyChangedEventHandler(this.OnViewModelPropertyChanged);
            if (_movements != null)
            {
                this._movements.ListChanged -= new ListChangedEventHandler(this.OnMovementsListChanged);
            }
        }

        protected override void New(IViewModelObjectBase entity1, string newEntityName)
        {
            base.New(entity1, newEntityName);
            // CpyId is taken from the entity here; the storage and location lookups read it.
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
            ClearFormFields();
            ClearDataBindings();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            FillFormFields();
            // The quantity-one button label is built from a translated template with "(F1)"
            // inserted.
            string text = string.Format(ValvoNia.Base.Traduction.TradWord(360, "Valeur par défaut de {0}."), "(F1)");
            Form.btnQuantity1.Text = text;
            Form.btnQuantity1.Tooltip = text;
            // A fresh header view model is created and subscribed on each open, and only then does
            // the grid load start through the load events.
            _viewModel = new StockInternalMovementsViewModel();
            _viewModel.PropertyChanged += new PropertyChangedEventHandler(this.OnViewModelPropertyChanged);
            UpdateFormFields();
            Form.dgvInternalMovements.LoadDataAuto();
        }

        protected override void SetDataBindings()
        {
            ClearDataBindings();
            // The date, storage and location controls are bound to the properties of the same
            // names on _viewModel.
            Form.bsViewModel.DataSource = _viewModel;
            AddViewModelDataBinding(Form.dtiDate, "Datetime", "ValueObject");
            AddViewModelDataBinding(Form.stbcStorage, "Storage", "SelectedEntity");
            AddViewModelDataBinding(Form.stbcLocation, "Location", "SelectedEntity");
        }

        private SaveResult SaveMovements()
        {
            // Only rows that actually move are sent, e.g. destination 3 from location 1 with
            // quantity 5 is sent, while destination 1 from location 1 or quantity 0 is not.
            var list = _movements
                .Where(x => x.DestinationQuantity > 0.0 && x.DestinationLocationId.HasValue && x.DestinationLocationId != x.CurrentLocationId)
                .Select(x =>
                {
                    if (x.BookingViewModelList?.Any() == true)
                    {
                        // Booking view models are turned into DTOs with only id and quantity; a
                        // row without bookings gets an empty list, never a leftover one.
                        x.ModelObject.Bookings = x.BookingViewModelList.Select(booking => new StockInternalMovementBookingDto
                        {
                            Id = booking.Id,
                            DestinationQuantity = booking.DestinationQuantity
                        }).ToList();
                    }
                    else
                    {
                        x.ModelObject.Bookings = new List<StockInternalMovementBookingDto>();
                    }

                    return x.ModelObject as StockInternalMovementDto;
                }).ToList();
            if (list.Any())
            {
                // Every movement carries the context's company and the single header date.
                list.ForEach(delegate (StockInternalMovementDto movement)
                {
                    movement.CompanyId = _context.CompanyId;
                    movement.Datetime = _viewModel.Datetime;
                });
                // The API is called only when at least one row moves; the result is the same
                // either way.
                _context.StockMgrApiCaller.SaveInternalMovements(list);
            }

            return new SaveResult(null, 0);
        }
    }
}
