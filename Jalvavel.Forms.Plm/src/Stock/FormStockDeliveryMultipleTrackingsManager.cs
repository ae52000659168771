/*
 * Drives a form that splits one delivery line into several tracking rows whose quantities must add
 * up to the delivered quantity. A constructor either creates a given number of blank trackings or
 * wraps an existing list, always working on a clone of the delivery detail. Opening the form
 * starts the grid's auto-load cycle: the begin-load handler detaches list notifications, the
 * loading handler supplies the list, and the completion handler reattaches them and refreshes
 * totals. Saving is refused while the totals differ and drops zero-quantity rows. If the form
 * closes without a successful save, the exposed list becomes null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Stock;
using Jalvavel.Processes.Api;
using Jalvavel.Forms.Plm.Documentation;
using Jalvavel.Forms.Plm.Nesting;
using ValvoNia.Cad;
using Jalvavel.Processes.Plm.Stock;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockDeliveryMultipleTrackingsManager : FormStandardForApiManager<FormStockDeliveryMultipleTrackings>
    {
        DeliveryDetailViewModel _deliveryDetailViewModel;
        TrackingViewModelList _trackingViewModelList;
        /// <summary>
        /// Stays null with the parameterless constructor, yet AfterOpenAndNew reads its
        /// DisplayUnit.
        /// </summary>
        StockDeliveryContext _stockDeliveryContext = null;
        /// <summary>
        /// Set by BeforeSave and read by BeforeClose to decide whether the caller gets the edited
        /// list or null.
        /// </summary>
        Boolean _isSaveOk;

        /// <summary>
        /// After closing, this is null unless the last save passed validation.
        /// </summary>
        internal TrackingViewModelList TrackingViewModels => _trackingViewModelList;

        public FormStockDeliveryMultipleTrackingsManager()
            : base()
        {
            FermetureSurAutreSaisie = true;
        }

        internal FormStockDeliveryMultipleTrackingsManager(StockDeliveryContext stockDeliveryContext)
            : this()
        {
            // This runs before either derived constructor builds the view models, so only the
            // order number and grid columns are set up here.
            this._stockDeliveryContext = stockDeliveryContext;
            this.Form.tbxOrderNumber.Text = _stockDeliveryContext.Order.Number;
            SetFirstControl(this.Form.tbxOrderNumber);
            _loadStockDeliveryMultipleTrackingsColumns();
        }

        internal FormStockDeliveryMultipleTrackingsManager(StockDeliveryContext stockDeliveryContext, IDeliveryDetailDto deliveryDetailDto, int trackingQty)
            : this(stockDeliveryContext)
        {
            // The cloned detail lets edits made in this form leave the caller's DTO untouched.
            IDeliveryDetailDto deliveryDetailDtoCopy = deliveryDetailDto.Clone() as IDeliveryDetailDto;
            this._deliveryDetailViewModel = new DeliveryDetailViewModel(this._stockDeliveryContext.IsValuationEnabled, deliveryDetailDtoCopy, _stockDeliveryContext.DisplayUnit, false);
            this._trackingViewModelList = new TrackingViewModelList(_stockDeliveryContext.DisplayUnit, readOnly: false, true);

            if (this._deliveryDetailViewModel != null)
            {
                _deliveryDetailViewModel.TrackingQuantity = trackingQty;
                // Zero or a negative count is rejected after TrackingQuantity has already been
                // assigned; a count of 3 creates three empty tracking rows.
                if(_deliveryDetailViewModel.TrackingQuantity > 0)
                    _trackingViewModelList.AddMultipleTrackings(_stockDeliveryContext.IsValuationEnabled, _deliveryDetailViewModel.TrackingQuantity);
                else
                    throw new ArgumentOutOfRangeException(nameof(trackingQty));
            }
            else
                throw new ArgumentNullException("deliveryDetailViewModel");
        }

        internal FormStockDeliveryMultipleTrackingsManager(StockDeliveryContext stockDeliveryContext, IDeliveryDetailDto deliveryDetailDto, TrackingViewModelList trackingsList)
            : this(stockDeliveryContext)
        {
            IDeliveryDetailDto deliveryDetailDtoCopy = deliveryDetailDto.Clone() as IDeliveryDetailDto;
            this._deliveryDetailViewModel = new DeliveryDetailViewModel(this._stockDeliveryContext.IsValuationEnabled, deliveryDetailDtoCopy, _stockDeliveryContext.DisplayUnit, false);
            // The given list is converted into a new multiple-tracking list, and the tracking
            // quantity follows its row count.
            this._trackingViewModelList = TrackingViewModelList.ToViewModelObjectList(trackingsList, _stockDeliveryContext.IsValuationEnabled, _stockDeliveryContext.DisplayUnit, readOnly: false, forMultiple: true);

            if (this._deliveryDetailViewModel != null)
                _deliveryDetailViewModel.TrackingQuantity = _trackingViewModelList.Count;
            else
                throw new ArgumentNullException("deliveryDetailViewModel");
        }

        private void _loadStockDeliveryMultipleTrackingsColumns()
        {
            BuildStockColumns.MultipleTrackings(Form.dgvTrackings);
        }

        private Boolean _isMultipleTrackingsButtonEnabled()
        {
            // Returns true while the grid shows its loading animation, which disables the ribbon
            // tab.
            return Form.dgvTrackings.EnableWaitAnim;
        }

        private void _MetroTabPanelShown()
        {
            // The flag is read on the calling thread and applied on the form's thread through
            // InvokeMethod, because grid load events can arrive from elsewhere.
            Boolean tabEnabled = !_isMultipleTrackingsButtonEnabled();
            this.Form.InvokeMethod(() =>
            {
                this.RibbonToolPanel.TabEnabled = tabEnabled;
                _setMultipleTrackingsTabVisibility(tabEnabled);
            });
        }

        private void _setMultipleTrackingsTabVisibility(Boolean visible = true)
        {
        }

        private void _updateInterface()
        {
            // The summed tracking quantities go to the total field first, because _controlForm
            // compares against that control's text.
            this.Form.iiTotalReceivedQuantity.Value = _trackingViewModelList.TotalQuantity;
            _controlForm();
        }

        private Boolean _controlForm()
        {
            this.Form.errorProviderForm.ClearError();

            // Both sides are compared as integers. With 10 delivered and trackings totalling 8,
            // both quantity fields get the error and the method returns false.
            if (this.Form.iiTotalReceivedQuantity.Text.ToInt32() != this._deliveryDetailViewModel.DeliveredQuantity.ToInt32())
            {
                this.Form.errorProviderForm.SetError(this.Form.iiDeliveredQuantity, Traduction.TradWord(StrRes.ValueMustBeEqual));
                this.Form.errorProviderForm.SetError(this.Form.iiTotalReceivedQuantity, Traduction.TradWord(StrRes.ValueMustBeEqual));

                return false;
            }

            return true;
        }

        private void _ibAddTracking_Click(object sender, EventArgs e)
        {
            // Wired to the binding source's CurrentItemChanged, so it only refreshes the tab state
            // when the selected tracking changes.
            _MetroTabPanelShown();
        }

        private void _iiTrackingQuantity_ValueChanged(object sender, EventArgs e)
        {
            // Wired to the grid's new-row button. A row is added only while both the row count and
            // the summed quantity are below the delivered quantity. With 5 delivered and three
            // rows totalling 5, the warning is shown instead.
            if (this._trackingViewModelList.Count < this._deliveryDetailViewModel.DeliveredQuantity
                && this._trackingViewModelList.TotalQuantity < this._deliveryDetailViewModel.DeliveredQuantity)
            {
                this._trackingViewModelList.AddTrackingForMultiple(_stockDeliveryContext.IsValuationEnabled);
                this._deliveryDetailViewModel.TrackingQuantity = _trackingViewModelList.Count;
            }
            else
                ElnoRa.MessageBox.Show(Traduction.TradWord(StrRes.MsgTotalReach), Form.Title, SP_Message_Image.Warning);
        }

        private void _dsTrackingViewModels_BeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Detaching here keeps the reload from firing interface updates, and keeps the
            // completion handler's re-attach from stacking a second subscription.
            if (_trackingViewModelList != null) _trackingViewModelList.ListChanged -= _viewModelList_ListChanged;

            _MetroTabPanelShown();
        }

        private void _dgvTrackings_LoadingData(object sender, LoadingDataAutoEventArgs e)
        {
            // The grid always reloads from the in-memory list rather than fetching data.
            ISortableBindingList result = this._trackingViewModelList;
            e.DataSource = result;
        }

        private void _dgvTrackings_LoadDataCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // After an error the previous list is kept; otherwise the grid's returned source
            // replaces it.
            if (e.Error != null)
                ElnoRa.Data.MessageBox.Show(e.Error);
            else
                _trackingViewModelList = e.DataSource as TrackingViewModelList;

            if (this.Form.bsTrackings.DataSource != null)
                this.Form.bsTrackings.ResetCurrentItem();

            if (_trackingViewModelList != null)
            {
                _trackingViewModelList.ListChanged += _viewModelList_ListChanged;
                _updateInterface();
            }
            else
                this.Form.iiTotalReceivedQuantity.Value = 0;

            _MetroTabPanelShown();
        }

        private void _dgvTrackings_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            int rowIndex = e.Row.Index; // this is the userDelwting row

            if (rowIndex + 1 < Form.dgvTrackings.Rows.Count) Form.dgvTrackings.Rows[rowIndex + 1].Selected = true;

            // The row is still in the list while this event runs, hence Count minus one; deleting
            // one of 4 rows sets 3.
            this._deliveryDetailViewModel.TrackingQuantity = this._trackingViewModelList.Count - 1;
        }

        private void _viewModelList_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                // Adding or removing a row changes the total, so the totals are recomputed and
                // revalidated.
                case ListChangedType.ItemDeleted:
                    _updateInterface();
                    break;
                case ListChangedType.ItemChanged:
                    // Any cell edit enables saving, but only a Quantity edit can change the total.
                    EnableSaveButtons();
                    if (e.PropertyDescriptor.Name == nameof(TrackingViewModel.Quantity))
                        _updateInterface();
                    break;
                default:
                    break;
            }
        }

        protected override void BeforeClose(System.ComponentModel.CancelEventArgs e)
        {
            if (_trackingViewModelList != null) _trackingViewModelList.ListChanged -= _viewModelList_ListChanged;
            // Dropping the list tells the caller through TrackingViewModels that nothing was
            // saved.
            if (!this._isSaveOk)
                this._trackingViewModelList = null;

            base.BeforeClose(e);
        }

        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            // A total mismatch cancels the save before any rows are removed.
            e.Cancel = !_controlForm();

            if (!e.Cancel)
            {
                if (this.TrackingViewModels?.Any() ?? false)
                {
                    // The index advances only when a row is kept, because RemoveAt shifts later
                    // rows down. Quantities [0,3,0,2] become [3,2]: remove at 0, keep at 0, remove
                    // at 1, keep at 1. Each removal raises ItemDeleted, which leaves the total
                    // unchanged.
                    var i = 0;
                    do
                    {
                        if (this.TrackingViewModels[i].Quantity.GetValueOrDefault() == 0)
                            this.TrackingViewModels.RemoveAt(i);
                        else
                            ++i;
                    }
                    while (this.TrackingViewModels.Count > i);
                }
            }

            base.BeforeSave(e);

            // The action is recorded as an update even when the save was cancelled.
            this.LastAction = FormStandardAction.Update;

            // Recorded after the base step so that a cancellation there also counts as a failed
            // save.
            this._isSaveOk = !e.Cancel;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Each handler attached here is detached in UnhandleEvents, so the two lists must
            // change together.
            this.Form.dgvTrackings.LoadingDataAuto += _dgvTrackings_LoadingData;
            this.Form.dgvTrackings.UserDeletingRow += _dgvTrackings_UserDeletingRow;
            this.Form.dgvTrackings.BeginLoadDataAuto += _dsTrackingViewModels_BeginLoadData;
            this.Form.bsTrackings.CurrentItemChanged += _ibAddTracking_Click;
            this.Form.dgvTrackings.LoadDataAutoCompleted += _dgvTrackings_LoadDataCompleted;
            this.Form.dgvTrackings.ClickBtnNew += _iiTrackingQuantity_ValueChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.dgvTrackings.BeginLoadDataAuto -= _dsTrackingViewModels_BeginLoadData;
            this.Form.dgvTrackings.LoadingDataAuto -= _dgvTrackings_LoadingData;
            this.Form.bsTrackings.CurrentItemChanged -= _ibAddTracking_Click;
            this.Form.dgvTrackings.LoadDataAutoCompleted -= _dgvTrackings_LoadDataCompleted;
            this.Form.dgvTrackings.ClickBtnNew -= _iiTrackingQuantity_ValueChanged;
            this.Form.dgvTrackings.UserDeletingRow -= _dgvTrackings_UserDeletingRow;
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Starts the begin, loading and completed sequence that fills the grid and attaches
            // list notifications.
            this.Form.dgvTrackings.LoadDataAuto();
            // The width and length editors use the context's display unit, matching the unit
            // passed to the view models.
            this.Form.tbmWidth.SP_Unite = _stockDeliveryContext.DisplayUnit;
            this.Form.tbmLength.SP_Unite = _stockDeliveryContext.DisplayUnit;
        }

        protected override void SetDataBindings()
        {
            // Bindings are cleared first so that calling this again does not bind a control twice.
            base.ClearDataBindings();

            base.AddViewModelDataBinding(this.Form.tbxOrderDetailNumber, "Text", nameof(DeliveryDetailViewModel.OrderDetailNumberForDisplay));
            base.AddViewModelDataBinding(this.Form.tbxStockArtName, "Text", nameof(DeliveryDetailViewModel.StockArticleName));
            base.AddViewModelDataBinding(this.Form.tbmLength, "SP_Val", nameof(DeliveryDetailViewModel.Length));
            base.AddViewModelDataBinding(this.Form.tbmWidth, "SP_Val", nameof(DeliveryDetailViewModel.Width));
            base.AddViewModelDataBinding(this.Form.iiDeliveredQuantity, "Value", nameof(DeliveryDetailViewModel.DeliveredQuantity));
            base.AddViewModelDataBinding(this.Form.iiOrderedQuantity, "Value", nameof(DeliveryDetailViewModel.Quantity));
            base.AddViewModelDataBinding(this.Form.iiAlreadyDeliveredQuantity, "Value", nameof(DeliveryDetailViewModel.AlreadyDeliveredQuantity));
            // The view model becomes the binding source's data, feeding the bindings declared
            // around it.
            base.Form.bsViewModel.DataSource = this._deliveryDetailViewModel;
            base.AddViewModelDataBinding(this.Form.iiTrackingQuantity, "Value", nameof(DeliveryDetailViewModel.TrackingQuantity));
        }
    }
}
