/*
 * Manages the form that lists the stock bookings affected by an internal stock movement, and keeps
 * the movement's booked totals in step with the quantities entered per booking. HandleEvents wires
 * the grid's auto-load events. AfterOpenAndNew starts the load, GetBookings supplies the list, and
 * the completion handler stores it and subscribes to its changes. From then on, edits to the
 * selection column or to destination quantities recompute the totals on the shared movement view
 * model, which SetDataBindings binds to the form's text boxes. BeforeSave checks those totals
 * against the movement quantities, and BeforeClose detaches the list handler and clears the
 * bindings.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Forms.Plm.Stock.Contexts;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockInternalMovementBookingsManager : FormStandardForApiManager<FormStockInternalMovementBookings>
    {
        /// <summary>
        /// Null until bookings are loaded or supplied to the constructor; once it holds items,
        /// GetBookings returns it instead of calling the API.
        /// </summary>
        private StockInternalMovementBookingViewModelList _bookingViewModels;
        internal StockInternalMovementBookingViewModelList BookingViewModels => _bookingViewModels;

        /// <summary>
        /// Shared by BuildColumns, the list change handler and the first-row cell selection, so all
        /// three refer to the same column.
        /// </summary>
        private readonly string _isSelectedColumnName = "IsSelected";

        /// <summary>
        /// Supplies the API caller, company id, display unit and the movement view model that
        /// UpdateQuantities writes totals into.
        /// </summary>
        private readonly StockInternalMovementContext _stockInternalMovementContext;

        /// <summary>
        /// Columns are built before any data arrives. An existing list is kept only when it has
        /// items, so passing an empty list still leads to an API fetch.
        /// </summary>
        internal FormStockInternalMovementBookingsManager(StockInternalMovementContext stockInternalMovementContext, StockInternalMovementBookingViewModelList existingBookings = null)
        {
            _stockInternalMovementContext = stockInternalMovementContext;

            BuildColumns();

            if (existingBookings != null && existingBookings.Any())
            {
                _bookingViewModels = existingBookings;
            }
        }

        /// <summary>
        /// Refreshes the ribbon tab's enabled state as loading begins; BindDataGrid reads the wait
        /// animation and save button state at that moment.
        /// </summary>
        private void BgvDgvBookings_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            BindDataGrid();
        }

        /// <summary>
        /// GetBookings never returns null, so the grid always receives a list, even an empty one.
        /// </summary>
        private void BgvDgvBookings_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            var bindingList = GetBookings();

            e.DataSource = bindingList;
        }

        private void BgvDgvBookings_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                // The 'as' cast yields null for any other list type, and UpdateQuantities then
                // writes zero totals.
                _bookingViewModels = e.DataSource as StockInternalMovementBookingViewModelList;
                UpdateQuantities();
                // Puts the selection cell of the first row in focus only when the grid has rows.
                if (base.Form.dgvBookings.Rows.Count > 0)
                {
                    base.Form.dgvBookings.Rows[0].Cells[_isSelectedColumnName].Selected = true;
                }
            }

            // Removing the handler before adding it stops repeated loads from attaching it twice.
            // After an error, any list stored earlier stays observed.
            if (_bookingViewModels != null)
            {
                _bookingViewModels.ListChanged -= BookingViewModelListChanged;
                _bookingViewModels.ListChanged += BookingViewModelListChanged;
            }

            BindDataGrid();

            SetStateString();
        }

        private void SetStateString()
        {
            var stateString = Traduction.TradWord("Mouvement interne");
            SetStateString(stateString);
        }

        private void BookingViewModelListChanged(object sender, ListChangedEventArgs e)
        {
            // Only item edits matter here; items being added, removed or reset leave the totals as
            // they are.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Totals are recomputed when the selection column or a destination quantity
                // changes. Any item change still refreshes the save state below.
                if (e.PropertyDescriptor.Name == _isSelectedColumnName || e.PropertyDescriptor.Name == "DestinationQuantity")
                {
                    UpdateQuantities();
                }

                // This runs on every item edit, so any change in the grid enables saving.
                SetMandatoryColors();
            }
        }

        /// <summary>
        /// When the checkbox is checked and a list exists, every destination quantity is zeroed and
        /// the grid is locked. In all other cases, including a checked box with no list yet, the
        /// grid becomes editable again.
        /// </summary>
        private void CheckBoxChanged(object sender, EventArgs e)
        {
            if (sender is CheckBoxX checkBoxX && checkBoxX.Checked && _bookingViewModels != null)
            {
                // Only the bookings whose quantity is not already zero are assigned, which skips
                // edits that would change nothing.
                foreach (var bookingViewModel in _bookingViewModels.Where(x => x.DestinationQuantity != 0))
                {
                    bookingViewModel.DestinationQuantity = 0;
                }

                base.Form.dgvBookings.ReadOnly = true;
                base.Form.dgvBookings.Refresh();
            }
            else
            {
                base.Form.dgvBookings.ReadOnly = false;
                base.Form.dgvBookings.Refresh();
            }

            SetMandatoryColors();
        }

        private void BuildColumns()
        {
            BuildStockColumns.InternalMovementBookings(base.Form.dgvBookings, base.Form.ilCheckBoxImages, _isSelectedColumnName);
        }

        private void LookForChange()
        {
        }

        private void SetArticle()
        {
        }

        private void GetCanReserve(string name = null)
        {
        }

        /// <summary>
        /// Calls the API only when there is no stored list with items. Null optional ids are sent
        /// as -1, as are the three ids that are always -1 here.
        /// </summary>
        private ISortableBindingList GetBookings()
        {
            StockInternalMovementBookingViewModelList list = null;
            if (_bookingViewModels == null || !_bookingViewModels.Any())
            {
                try
                {
                    var bookings = _stockInternalMovementContext.StockMgrApiCaller.GetBookings(_stockInternalMovementContext.CompanyId, cntId: -1, comId: -1, nesId: -1, staId: _stockInternalMovementContext.StockInternalMovement.StockArticleId ?? -1, len: _stockInternalMovementContext.StockInternalMovement.Length, wdt: _stockInternalMovementContext.StockInternalMovement.Width ?? -1, ploId: _stockInternalMovementContext.StockInternalMovement.PlateOffcutId ?? -1, trkId: _stockInternalMovementContext.StockInternalMovement.TrackingId ?? -1, locId: _stockInternalMovementContext.StockInternalMovement.CurrentLocationId ?? -1, bookingStatus: BookingStatus.All, bookingExpandMode: BookingExpandMode.StockArticle, stockArticleExpandMode: StockArticleExpandMode.None, productExpandMode: ProductExpandMode.None);
                    list = StockInternalMovementBookingViewModelList.ToViewModelObjectList(bookings);
                }
                catch (ApiException ex)
                {
                    // A NotFound response counts as having no bookings and shows nothing. Any
                    // other failure is shown, and both cases end in an empty list.
                    if (ex.StatusCode != System.Net.HttpStatusCode.NotFound)
                    {
                        ElnoRa.MessageBox.Show(ex);
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
            else
            {
                list = _bookingViewModels;
            }

            // Falls back to a new editable empty list, so callers never handle null.
            return list ?? new StockInternalMovementBookingViewModelList(readOnly: false);
        }

        /// <summary>
        /// The tab is enabled only while the wait animation is off and the save button is disabled.
        /// For example, once an edit has enabled saving, the tab is disabled the next time this
        /// runs. The update goes through the form's InvokeMethod.
        /// </summary>
        private void BindDataGrid()
        {
            var enabled = base.Form.dgvBookings.EnableWaitAnim == false && base.Form.tsBtnSave.Enabled == false;
            base.Form.InvokeMethod(delegate
            {
                base.RibbonToolPanel.TabEnabled = enabled;
                ManageControlsEnableFromAppState(enabled);
            });
        }

        private void ManageControlsEnableFromAppState(bool enabled = true)
        {
        }

        private bool GetLoading()
        {
            return base.Form.dgvBookings.EnableWaitAnim;
        }

        /// <summary>
        /// FinalBookedQuantity is the sum of current minus destination, and
        /// DestinationBookedQuantity is the sum of destination. For example, bookings (current 10,
        /// destination 4) and (5, 5) give 6 + 0 = 6 and 4 + 5 = 9. With no list both are 0.
        /// </summary>
        private void UpdateQuantities()
        {
            var movement = _stockInternalMovementContext.StockInternalMovement;
            movement.FinalBookedQuantity = _bookingViewModels?.Sum(x => x.CurrentQuantity - x.DestinationQuantity) ?? 0;
            movement.DestinationBookedQuantity = _bookingViewModels?.Sum(x => x.DestinationQuantity) ?? 0;
        }

        /// <summary>
        /// Enables the save buttons and makes a successful validation close the form; it sets no
        /// colours.
        /// </summary>
        private void SetMandatoryColors()
        {
            base.EnableSaveButtons();
            base.CloseOnValidate = true;
        }

        /// <summary>
        /// Length and width boxes show values in the context's display unit, set after the base
        /// load.
        /// </summary>
        public override void Load()
        {
            base.Load();
            base.Form.tbmWidth.SP_Unite = _stockInternalMovementContext.DisplayUnit;
            base.Form.tbmLength.SP_Unite = _stockInternalMovementContext.DisplayUnit;
        }

        protected override void BeforeCancelNew(CancelEventArgs e)
        {
            base.BeforeCancelNew(e);
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // Clearing first ensures errors from an earlier attempt do not linger once fixed.
            base.Form.errorProviderForm.ClearError();

            var bookingSummary = _stockInternalMovementContext.StockInternalMovement;
            // The checks apply only when not limited to non-booked stock. All three always run, so
            // several errors can show at once, each marking two controls.
            if (_stockInternalMovementContext.StockInternalMovement.OnlyMoveNonbooked == false)
            {
                // For example, booked 6 against a final quantity of 5 cancels the save.
                if (bookingSummary.FinalBookedQuantity > bookingSummary.FinalQuantity)
                {
                    base.Form.errorProviderForm.SetError(base.Form.tbxFinalQuantity, Traduction.TradWord("La quantité doit supérieure à 0"));
                    base.Form.errorProviderForm.SetError(base.Form.tbxFinalBookedQuantity, Traduction.TradWord("La quantité doit supérieure à 0"));
                    e.Cancel = true;
                }

                if (bookingSummary.DestinationBookedQuantity > bookingSummary.DestinationQuantity)
                {
                    base.Form.errorProviderForm.SetError(base.Form.tbxDestinationBookedQuantity, Traduction.TradWord("La quantité doit supérieure à 0"));
                    base.Form.errorProviderForm.SetError(base.Form.tbxDestinationQuantity, Traduction.TradWord("La quantité doit supérieure à 0"));
                    e.Cancel = true;
                }

                // A zero destination total cancels the save, so at least one booked quantity must
                // be moved unless only non-booked stock is moved.
                if (bookingSummary.DestinationBookedQuantity == 0)
                {
                    base.Form.errorProviderForm.SetError(base.Form.tbxDestinationBookedQuantity, Traduction.TradWord("La quantité doit supérieure à 0"));
                    base.Form.errorProviderForm.SetError(base.Form.chkOnlyMoveNonbooked, Traduction.TradWord("La quantité doit supérieure à 0"));
                    e.Cancel = true;
                }
            }

            // LastAction is set only when valid, but the base BeforeSave always runs with the
            // possibly cancelled arguments.
            if (!e.Cancel)
            {
                base.LastAction = FormStandardAction.Update;
            }

            base.BeforeSave(e);
        }

        /// <summary>
        /// Each handler attached here is detached again in UnhandleEvents.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            base.Form.dgvBookings.LoadDataAutoCompleted += BgvDgvBookings_LoadDataAutoCompleted;
            base.Form.dgvBookings.LoadingDataAuto += BgvDgvBookings_LoadingDataAuto;

            base.Form.chkOnlyMoveNonbooked.CheckedChanged += CheckBoxChanged;
            base.Form.dgvBookings.BeginLoadDataAuto += BgvDgvBookings_BeginLoadDataAuto;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            base.Form.dgvBookings.LoadingDataAuto -= BgvDgvBookings_LoadingDataAuto;
            base.Form.dgvBookings.BeginLoadDataAuto -= BgvDgvBookings_BeginLoadDataAuto;
            base.Form.chkOnlyMoveNonbooked.CheckedChanged -= CheckBoxChanged;
            base.Form.dgvBookings.LoadDataAutoCompleted -= BgvDgvBookings_LoadDataAutoCompleted;
        }

        /// <summary>
        /// The company id is applied after the base has set up the new entity.
        /// </summary>
        protected override void New(IViewModelObjectBase entity1, string newEntityName)
        {
            base.New(entity1, newEntityName);
            base.SetCpyId(entity1);
        }

        /// <summary>
        /// Same order as New: base open first, then the company id.
        /// </summary>
        protected override void Open(IViewModelObjectBase entity)
        {
            base.Open(entity);
            base.SetCpyId(entity);
        }

        /// <summary>
        /// Detaching first means changes made to the list after closing no longer reach this
        /// manager's handlers.
        /// </summary>
        protected override void BeforeClose(CancelEventArgs e)
        {
            if (_bookingViewModels != null)
            {
                _bookingViewModels.ListChanged -= BookingViewModelListChanged;
            }

            base.BeforeClose(e);
            base.ClearDataBindings();
            SetArticle();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            LookForChange();
            GetCanReserve();
            // Starts the grid's auto-load, which drives the three load handlers above.
            base.Form.dgvBookings.LoadDataAuto();
            // The checkbox shows only when the movement allows moving non-booked stock alone.
            base.Form.chkOnlyMoveNonbooked.Visible = _stockInternalMovementContext.StockInternalMovement.CanOnlyMoveNonbooked;
        }

        protected override void SetDataBindings()
        {
            base.ClearDataBindings();
            // All bindings below target the movement view model, the same object UpdateQuantities
            // and BeforeSave use.
            base.Form.bsViewModel.DataSource = _stockInternalMovementContext.StockInternalMovement;

            // Two pairs of boxes share properties: the quantity boxes both show FinalQuantity, and
            // the booked boxes both show FinalBookedQuantity.
            AddViewModelDataBinding(base.Form.tbxQuantity, "Text", nameof(StockInternalMovementViewModel.FinalQuantity));
            AddViewModelDataBinding(base.Form.tbxBookedQuantity, "Text", nameof(StockInternalMovementViewModel.FinalBookedQuantity));
            AddViewModelDataBinding(base.Form.tbxFinalQuantity, "Text", nameof(StockInternalMovementViewModel.FinalQuantity));
            AddViewModelDataBinding(base.Form.tbxFinalBookedQuantity, "Text", nameof(StockInternalMovementViewModel.FinalBookedQuantity));

            AddViewModelDataBinding(base.Form.tbxLocation, "Text", nameof(StockInternalMovementViewModel.CurrentLocationName));
            AddViewModelDataBinding(base.Form.tbxStorage, "Text", nameof(StockInternalMovementViewModel.CurrentStorageName));
            AddViewModelDataBinding(base.Form.tbxDestinationLocation, "Text", nameof(StockInternalMovementViewModel.DestinationLocationName));
            AddViewModelDataBinding(base.Form.tbxDestinationStorage, "Text", nameof(StockInternalMovementViewModel.DestinationStorageName));

            AddViewModelDataBinding(base.Form.tbxTracking, "Text", nameof(StockInternalMovementViewModel.TrackingNumber));

            AddViewModelDataBinding(base.Form.tbmLength, "Text", nameof(StockInternalMovementViewModel.Length));
            AddViewModelDataBinding(base.Form.tbmWidth, "Text", nameof(StockInternalMovementViewModel.Width));

            AddViewModelDataBinding(base.Form.tbxProfile, "Text", nameof(StockInternalMovementViewModel.ProfileNameDisplay));
            AddViewModelDataBinding(base.Form.tbxTreatment, "Text", nameof(StockInternalMovementViewModel.TreatmentName));
            AddViewModelDataBinding(base.Form.tbxMaterial, "Text", nameof(StockInternalMovementViewModel.MaterialName));

            AddViewModelDataBinding(base.Form.tbxPlateOffcut, "Text", nameof(StockInternalMovementViewModel.PlateOffcutName));

            AddViewModelDataBinding(base.Form.tbxDestinationBookedQuantity, "Text", nameof(StockInternalMovementViewModel.DestinationBookedQuantity));
            AddViewModelDataBinding(base.Form.tbxDestinationQuantity, "Text", nameof(StockInternalMovementViewModel.DestinationQuantity));

            // BeforeSave reads this property to decide whether the quantity checks apply.
            AddViewModelDataBinding(base.Form.chkOnlyMoveNonbooked, "Checked", nameof(StockInternalMovementViewModel.OnlyMoveNonbooked));
        }
    }
}
