/*
 * Shows and manages the stock bookings that match one stock article context, filtered by article,
 * length, width, plate offcut, tracking and location. The constructor fills the header fields from
 * the context and sets up the grid's columns and rights. When the form becomes visible, the grid's
 * auto-load cycle starts: OnBegingLoadDataAuto detaches the old list, OnLoadingDataAuto fetches
 * bookings through the context's API caller, and OnLoadDataAutoCompleted stores and observes the
 * new list. Deleting grid rows enables saving, and DoSave sends the deleted IDs to the API. New
 * and edit open a modal booking form, and the grid reloads when that form reports an action.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevComponents.DotNetBar;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using Jalvavel.Processes.Base.BackendApi;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockArticleBookingsManager : FormStandardForApiManager<FormStockArticleBookings>
    {
        #region Attributes

        /// <summary>
        /// List currently bound to the grid. It is replaced by each completed load and keeps the
        /// previous list when a load reports an error.
        /// </summary>
        BookingViewModelList _BookingViewModelList;
        StockArticleContext _StockArticleContext;

        /// <summary>
        /// Copied from the context at construction and passed as the company filter to GetBookings.
        /// </summary>
        int _CompanyId = -1;
        FormStandardAction _openFormLastAction;
        #endregion

        #region Properties
        /// <summary>
        /// Holds the last action reported by a closed booking form. It starts as Undefined and only
        /// changes when a closed form reports an action other than Undefined.
        /// </summary>
        public FormStandardAction OpenFormLastAction { get { return _openFormLastAction; } protected set { _openFormLastAction = value; } }
        #endregion

        #region Constructor
        internal FormStockArticleBookingsManager(StockArticleContext stockArticleContext)
        {
            _CompanyId = stockArticleContext.CompanyId;
            _StockArticleContext = stockArticleContext;

            // Binding to the list type gives the binding source its item schema before any data
            // has been loaded.
            this.Form.bsBookings.DataSource = typeof(BookingViewModelList);

            // Uses the context's display name when it is set, and otherwise falls back to the
            // stock article's own name.
            this.Form.tbxStockArtName.Text = string.IsNullOrEmpty(stockArticleContext.StockArticleNameDisplay) ? stockArticleContext.StockArticle.Name : stockArticleContext.StockArticleNameDisplay;
            // The tracking label and box are only shown when the context carries a tracking ID.
            this.Form.lblTracking.Visible = stockArticleContext.TrackingId.HasValue;
            this.Form.tbxTrackingNumber.Visible = stockArticleContext.TrackingId.HasValue;
            this.Form.tbxTrackingNumber.Text = stockArticleContext.TrackingNumber ?? string.Empty;
            this.Form.tbmLength.SP_Val = stockArticleContext.Length;
            this.Form.tbmLength.SP_Unite = stockArticleContext.DisplayUnit;
            this.Form.tbmWidth.SP_Val = stockArticleContext.Width;
            this.Form.tbmWidth.SP_Unite = stockArticleContext.DisplayUnit;
            this.Form.tbxPlateOffcutName.Text = stockArticleContext.PlateOffcut?.Name ?? string.Empty;

            DisableBtnDelete = true;
            DisableBtnNextDbInput = true;

            // Columns and rights must be in place before the first load, which FormVisible
            // triggers.
            this.SetGridFunction();
            OpenFormLastAction = FormStandardAction.Undefined;
        }
        #endregion

        #region Private & protected methods
        /// <summary>
        /// Subscribes to the grid's three-step load cycle (begin, loading, completed) plus the new,
        /// double-click and refresh handlers; UnhandleEvents removes the same set.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.dgvBookings.BeginLoadDataAuto += this.OnBegingLoadDataAuto;
            this.Form.dgvBookings.LoadingDataAuto += this.OnLoadingDataAuto;
            this.Form.dgvBookings.LoadDataAutoCompleted += this.OnLoadDataAutoCompleted;
            this.Form.dgvBookings.ClickBtnNew += this.OnBookingBtnNewClick; 
            this.Form.dgvBookings.CellDoubleClick += this.OnBookingGridCellDoubleCLick;

            //Rib
            this.Form.btnRefresh.Click += this.OnBtnRefreshClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            //Rib
            this.Form.btnRefresh.Click -= this.OnBtnRefreshClick;

            this.Form.dgvBookings.LoadingDataAuto -= this.OnLoadingDataAuto;
            this.Form.dgvBookings.CellDoubleClick -= this.OnBookingGridCellDoubleCLick;
            this.Form.dgvBookings.ClickBtnNew -= this.OnBookingBtnNewClick;  
            this.Form.dgvBookings.BeginLoadDataAuto -= this.OnBegingLoadDataAuto;
            this.Form.dgvBookings.LoadDataAutoCompleted -= OnLoadDataAutoCompleted;
        }

        protected override void BeforeCancel(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeCancel(e);
        }

        /// <summary>
        /// Reloading after a cancel replaces the local list, so rows deleted but not yet saved come
        /// back from the server.
        /// </summary>
        protected override void DoCancel()
        {
            base.DoCancel();
            this.Form.dgvBookings.LoadDataAuto();
        }

        /// <summary>
        /// Only deletions are persisted here. If none are pending, the base save runs; otherwise
        /// the result of DeleteBookings is returned and the base save is not called.
        /// </summary>
        protected override bool DoSave()
        {
            var deletedBookings = _BookingViewModelList.GetDeletedItems().OfType<IBookingDto>().ToList();
            if (deletedBookings.Any() == false)
                return base.DoSave();

            // The set removes repeated IDs, so two deleted items that both have ID 7 send 7 only
            // once.
            var bookingsIdToDelete = new HashSet<int>();
            foreach (var booking in deletedBookings)
            {
                bookingsIdToDelete.Add(booking.Id);
            }
            return _StockArticleContext.StockMgrApiCaller.DeleteBookings(bookingsIdToDelete.ToArray());
        }

        /// <summary>
        /// Each time the form is shown, the grid reloads.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            LoadGridAsync();
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
        }

        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            // Only booking forms trigger a reload, and only when they report an action, so closing
            // one without any change does not refetch.
            if (managedForm is FormStockBookingManager)
            {
                var stockEntryFormManager = (FormStockBookingManager)managedForm;

                if (stockEntryFormManager.LastAction != FormStandardAction.Undefined)
                {
                    OpenFormLastAction = stockEntryFormManager.LastAction;
                    LoadGridAsync();
                }
            }
        }

        void SetGridFunction()
        {

            // Which columns appear depends on the context's StockLevelManagement setting.
            BuildStockColumns.StockArticleBookings(this.Form.dgvBookings, _StockArticleContext.StockLevelManagement);
            
            Function f = default;

            // Full create, delete and modify rights are offered, and the context's
            // GetBookingFunction decides what the grid actually gets.
            f = _StockArticleContext.GetBookingFunction(new Function
            {
                bCreation = true,
                bDelete = true,
                bModification = true
            });

            this.Form.dgvBookings.Function = f;
        }

        void OnBtnRefreshClick(object sender, EventArgs e)
        {
            // A refresh is ignored while saving is enabled, so a reload does not drop deletions
            // that are still pending.
            if (this.Form.tsBtnSave.Enabled == false)
            {
                LoadGridAsync();
            }
        }

        private void RefreshData()
        {
            this.Form.dgvBookings.LoadDataAuto();
        }

        bool IsLoadingData()
        {
            // The grid's wait animation serves as the "load in progress" flag.
            return this.Form.dgvBookings.EnableWaitAnim;
        }

        void OnBegingLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Detaching from the outgoing list stops stale change events and prevents a double
            // subscription when the completed handler attaches again.
            if (_BookingViewModelList != null)
                _BookingViewModelList.ListChanged -= this.OnItemChanged;

            this.EnableGridControls();
        }

        void OnLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Runs the fetch and hands the result to the grid through the event arguments.
            // LoadGrid never returns null.
            var tempStockBooking = this.LoadGrid();
            e.DataSource = tempStockBooking;
        }

        void OnLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                _BookingViewModelList = e.DataSource as BookingViewModelList;
            }

            // After an error, this reattaches to the previous list, which the begin handler had
            // detached.
            if (_BookingViewModelList != null)
                _BookingViewModelList.ListChanged += this.OnItemChanged;

            this.EnableGridControls();
            this.SetStateLabel();
        }

        void OnBookingBtnNewClick(object sender, EventArgs e)
        {
            //Formlogik
            if (this.Form.tsBtnCancel.Enabled == true)
            {
                ForceUserToSave();
            }

            if (this.Form.tsBtnCancel.Enabled == false)
            {
                var stockArtViewModel = new StockArticleViewModel(_StockArticleContext.StockArticle);

                var stockBookingContext = new StockBookingContext(_StockArticleContext);

                // The new booking is prefilled from the context so the booking form starts with
                // this article, its dimensions and its plate offcut.
                var bookingDto = new BookingDto()
                {
                    CompanyId = _StockArticleContext.CompanyId,
                    StockArticleId = _StockArticleContext.StockArticle.Id,
                    Length = _StockArticleContext.Length,
                    Width = _StockArticleContext.Width,
                    PlateOffcut = (PlateOffcutDto)_StockArticleContext.PlateOffcut,
                    StockArticle = (StockArticleDto)_StockArticleContext.StockArticle,
                    // its profile, material and treatment are its stock article's (set above), as the booking view model reads them
                };
                // A storage is only attached for a non-null, non-zero ID, and a location only
                // inside a storage. For example, StorageId 5 with LocationId null gives a storage
                // without a location, and StorageId null skips both.
                if (_StockArticleContext.StorageId.GetValueOrDefault() != 0)
                {
                    bookingDto.Storage = new StorageDto()
                    {
                        Id = _StockArticleContext.StorageId.Value,
                        Name = _StockArticleContext.StorageName,
                    };
                    if (_StockArticleContext.LocationId.GetValueOrDefault() != 0)
                    {
                        bookingDto.Location = new LocationDto()
                        {
                            Id = _StockArticleContext.LocationId.Value,
                            Name = _StockArticleContext.LocationName,
                            StorageId = _StockArticleContext.StorageId.Value
                        };
                    }
                }
                // Tracking follows the same rule: a null or zero ID leaves it unset.
                if (_StockArticleContext.TrackingId.GetValueOrDefault() != 0)
                {
                    bookingDto.Tracking = new TrackingDto()
                    {
                        Id = _StockArticleContext.TrackingId.Value,
                        Number = _StockArticleContext.TrackingNumber,
                    };
                }

                stockBookingContext.Booking = bookingDto;

                using (FormStockBookingManager formStockEntryManager = new FormStockBookingManager(stockArtViewModel, stockBookingContext))
                {
                    // Rights are set before Load. Disposal happens when the using block ends,
                    // after the modal form has closed.
                    formStockEntryManager.SetDroits(new ValvoNia.Base.Function
                    {
                        bCreation = true,
                        bModification = true,
                        bDelete = true
                    });

                    formStockEntryManager.CreationMode = true;
                    formStockEntryManager.Load();
                    formStockEntryManager.DisableBtnNextDbInput = true;
                    formStockEntryManager.FermetureSurAutreSaisie = true;

                    OpenModalManagedForm(formStockEntryManager);
                }
            }
        }

        void OnItemChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Only row deletions enable saving here; other edits go through the modal booking
            // form.
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted)
            {
                this.EnableSaveButtons();
            }
        }

        void OnBookingGridCellDoubleCLick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            EditBooking();
        }
        #endregion

        #region OpenFormcall
        /// <summary>
        /// Despite its name, this only delegates to RefreshData, which starts the grid's auto-load
        /// cycle.
        /// </summary>
        private void LoadGridAsync()
        {
            RefreshData();
        }

        void SetStateLabel()
        {
            var gridStateTotal = Traduction.TradWord("Réservations_StateTotal");
            // The count comes from the binding source, so 12 bookings give "12 " followed by the
            // translated total word.
            var gridStateMessage = string.Format("{0} {1}", this.Form.bsBookings.Count, gridStateTotal);
            this.SetStateString(gridStateMessage);
        }

        void EnableGridControls()
        {
            // Ribbon controls are enabled only when no load is running and no save is pending. The
            // change is made through InvokeMethod on the form.
            var enabled = IsLoadingData() == false && this.Form.tsBtnSave.Enabled == false;
            InvokeExtensions.InvokeMethod(this.Form, () =>
            {
                this.RibbonToolPanel.TabEnabled = enabled;
                this.EnableRibItems(enabled);
            });
        }

        private void EnableRibItems(bool enabled = true)
        {
            // Nothing here for now
        }

        /// <summary>
        /// Fetches the bookings that match the context. The three -1 arguments are passed
        /// unchanged; a missing plate offcut is sent as 0, and a missing tracking or location ID as
        /// -1. All booking statuses are requested, with full booking expansion and no article or
        /// product expansion.
        /// </summary>
        private BookingViewModelList LoadGrid()
        {
            BookingViewModelList bookingViewModelList = null;
            try
            {
                bookingViewModelList = BookingViewModelList
                    .ToViewModelObjectList(
                        _StockArticleContext.StockMgrApiCaller.GetBookings(
                            _CompanyId,
                            -1,
                            -1,
                            -1,
                            _StockArticleContext.StockArticle.Id,
                            _StockArticleContext.Length,
                            _StockArticleContext.Width,
                            _StockArticleContext.PlateOffcut?.Id ?? 0,
                            _StockArticleContext.TrackingId ?? -1,
                            _StockArticleContext.LocationId ?? -1,
                            ZalneBex.Enums.Stock.BookingStatus.All, ZalneBex.Enums.Stock.BookingExpandMode.All,
                            ZalneBex.Enums.Stock.StockArticleExpandMode.None,
                            ZalneBex.Enums.Base.ProductExpandMode.None),
                        _StockArticleContext.IsValuationEnabled);
            }
            catch (ApiException exc)
            {
                // A NotFound response is treated as "no bookings" and shows no message.
                if (exc.StatusCode != System.Net.HttpStatusCode.NotFound)
                    MessageBox.Show(exc);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc);
            }

            // On any failure, or a null result, an empty list is bound instead of null.
            return bookingViewModelList ?? new BookingViewModelList(true);
        }
        #endregion

        #region Action
        private void EditBooking()
        {
            // Editing requires no pending save, a grid that is not in inline edit mode, and a
            // selected row. Pending cancellable changes then go through the same save prompt and
            // re-check as in the new-booking handler.
            if (this.Form.tsBtnSave.Enabled == false && this.Form.dgvBookings.EditGrid == false && this.Form.dgvBookings.CurrentRow != null)
            {
                if (this.Form.tsBtnCancel.Enabled == true)
                {
                    this.ForceUserToSave();
                }

                if (this.Form.tsBtnCancel.Enabled == false)
                {
                    IBookingDto bookingDto = (this.Form.bsBookings.Current as BookingViewModel).ModelObject;

                    var stockBookingContext = new StockBookingContext(_StockArticleContext);
                    stockBookingContext.Booking = bookingDto;

                    // Unlike a new booking, the edit passes no stock article view model; the
                    // booking comes from the selected row's model object.
                    using (FormStockBookingManager formStockBookingManager = new FormStockBookingManager(null, stockBookingContext))
                    {
                        formStockBookingManager.SetDroits(new ValvoNia.Base.Function
                        {
                            bCreation = true,
                            bModification = true,
                            bDelete = true
                        });

                        formStockBookingManager.CreationMode = false;
                        formStockBookingManager.Load();
                        formStockBookingManager.DisableBtnNextDbInput = true;
                        this.OpenModalManagedForm(formStockBookingManager);
                    }
                }
            }
        }
        #endregion
    }
}
