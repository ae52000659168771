using System;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using ElnoRa;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ValvoNia.Base.Collections;
using Jalvavel.Processes.Base.BackendApi;
using ValvoNia.Base;
using ZalneBex.Stock;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Stock {

    /// <summary>
    /// Provides the implementation of all the notification events 
    /// and actions in the <see cref="FormStockArticleTrackings"/> WF.
    /// </summary>
    public class FormStockArticleTrackingsManager : FormStandardForApiManager<FormStockArticleTrackings> {

        /// <summary>
        /// The <see cref="StockArticleContext"/> associated with this instance.
        /// </summary>
        StockArticleContext stockArticleContext;

        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="FormStockArticleTrackingsManager"/> class.
        /// </summary>
        public FormStockArticleTrackingsManager() { }

        /// <summary>
        /// Initializes a new instance of <see cref="FormStockArticleTrackingsManager"/> class. 
        /// </summary>
        /// <param name="stockArticleContext">
        /// The <see cref="StockArticleContext"/> of this WF
        /// </param>
        internal FormStockArticleTrackingsManager(StockArticleContext stockArticleContext) {

            // The context is kept for every later load: the filter built in LoadNewStockLevels
            // reads it each time, so the header and the list always describe the same article.
            this.stockArticleContext = stockArticleContext;

            // The binding source is given the list type first so the grid columns can bind before
            // any data has been loaded.
            Form.bsTrackings.DataSource = typeof(StockLevelViewModelList);
            // The display name is preferred; the raw article name is used when it is null or
            // empty.
            Form.tbxStockArtName.Text = string.IsNullOrEmpty(stockArticleContext.StockArticleNameDisplay) ? stockArticleContext.StockArticle.Name : stockArticleContext.StockArticleNameDisplay;
            // The tracking label and box are shown only when a tracking id is present, while the
            // text is set to empty on a null number so the box never holds stale text.
            Form.lblTracking.Visible = stockArticleContext.TrackingId != null;
            Form.tbxTrackingNumber.Visible = stockArticleContext.TrackingId != null;
            Form.tbxTrackingNumber.Text = stockArticleContext.TrackingNumber ?? string.Empty;

            Form.tbmLength.SP_Val = stockArticleContext.Length;
            Form.tbmLength.SP_Unite = stockArticleContext.DisplayUnit;
            Form.tbmWidth.SP_Val = stockArticleContext.Width;
            Form.tbmWidth.SP_Unite = stockArticleContext.DisplayUnit;
            Form.tbxPlateOffcutName.Text = stockArticleContext.PlateOffcut?.Name ?? string.Empty;

            BuildTrackingCols();

            if (!string.IsNullOrWhiteSpace(stockArticleContext.StorageName)) {
                Form.tbxStorage.Text = stockArticleContext.StorageName;
                Form.tbxStorage.Visible = true;
                Form.lblStorage.Visible = true;
            } else {
                Form.tbxStorage.Visible = false;
                Form.lblStorage.Visible = false;
            }

            if (!string.IsNullOrWhiteSpace(stockArticleContext.LocationName)) {
                Form.tbxLocation.Text = stockArticleContext.LocationName;
                Form.tbxLocation.Visible = true;
                Form.lblLocation.Visible = true;
            } else {
                Form.tbxLocation.Visible = false;
                Form.lblLocation.Visible = false;
            }

            // Only when both storage and location are hidden does the header shrink; the 20 units
            // are scaled through the DPI manager so the collapse matches the hidden row at any
            // display scaling.
            if (string.IsNullOrWhiteSpace(stockArticleContext.LocationName) 
                && string.IsNullOrWhiteSpace(stockArticleContext.StorageName)) {
                Form.pnlTop.Height -= DpiManager.GetDefault().GetY(20);
            }

        }
        #endregion



        #region Methods

        /// <summary>
        /// Handles all the GUI events
        /// </summary>
        protected override void HandleEvents() {

            base.HandleEvents();

            // Every handler added here is removed in UnhandleEvents; a handler added to one list
            // must be added to the other, or it will fire twice after the form is handled again.
            Form.dgvTrackings.LoadDataAutoCompleted += Trackings_LoadDataAutoCompleted;
            Form.dgvTrackings.BeginLoadDataAuto += Trackings_BeginLoadDataAuto;
            Form.dgvTrackings.CellDoubleClick += Trackings_CellDoubleClick;
            Form.btnRefresh.Click += BtnRefresh_Click;
            Form.dgvTrackings.LoadingDataAuto += Trackings_LoadingDataAuto;
        }

        

        /// <summary>
        /// Unhandles all the GUI events
        /// </summary>
        protected override void UnhandleEvents() {

            base.UnhandleEvents();

            Form.dgvTrackings.BeginLoadDataAuto -= Trackings_BeginLoadDataAuto;
            Form.dgvTrackings.CellDoubleClick -= Trackings_CellDoubleClick;
            Form.dgvTrackings.LoadDataAutoCompleted -= Trackings_LoadDataAutoCompleted;
            Form.dgvTrackings.LoadingDataAuto -= Trackings_LoadingDataAuto;
            Form.btnRefresh.Click -= BtnRefresh_Click;
        }

        /// <summary>
        /// Overrides the base to provide manual search when this WF is shown.
        /// </summary>
        protected override void FormVisible() {
            // The list is loaded each time the form becomes visible, so reopening it always shows
            // current stock rather than the last result.
            base.FormVisible();

            RefreshWf();
        }

        /// <summary>
        /// Overrides the OnOpenFormShown event.
        /// </summary>
        /// <param name="formManager">The WF manager</param>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm) {
            base.OnOpenFormShown(formManager, managedForm);
        }

        /// <summary>
        /// Overrides the OnOpenFormClosed event.
        /// </summary>
        /// <param name="formManager">The WF Manager to close.</param>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm) {
            base.OnOpenFormClosed(formManager, managedForm);
        }

        /// <summary>
        /// Configures the columns of dgvTrackings
        /// </summary>
        void BuildTrackingCols() {
            BuildStockColumns.StockArticleTrackings(Form.dgvTrackings);
        }

        /// <summary>
        /// Executed when the btnRefresh button is clicked.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The events args</param>
        void BtnRefresh_Click(object sender, EventArgs e) {

            // A refresh is refused while save is enabled, so reloading the list cannot discard
            // edits that have not been saved.
            if (!Form.tsBtnSave.Enabled)
                RefreshWf();
        }

        /// <summary>
        /// Calls the DgvTrackings.LoadDataAuto()
        /// </summary>
        void DoSearch() {

            Form.dgvTrackings.LoadDataAuto();
        }

        /// <summary>
        /// Used for the Load Auto Data to disable the control
        /// </summary>
        /// <returns>
        /// Returns True if the WaitAnim of the grid is enabled.
        /// False otherwise.
        /// </returns>
        bool EnableWaitAnimForGridDgvTrackings() {
            return Form.dgvTrackings.EnableWaitAnim;
        }

        /// <summary>
        /// Execute the refresh when the form Ribbon change
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The events args</param>
        void DgvTrackings_Ribbon(object sender, SelectedTabChangedEventArgs e) {
            RefreshWf();
        }

        /// <summary>
        /// Method called at the beginning of the LoadDataAuto
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The events args</param>
        void Trackings_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e) {
            EnableControls();
        }

        /// <summary>
        /// Method pendant the execution of the LoadDataAuto
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The events args</param>
        void Trackings_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e) {

            // The list produced here becomes the grid's data source for this load; it is never
            // null.
            ISortableBindingList StockLevelViewModelList = LoadNewStockLevels();

            e.DataSource = StockLevelViewModelList;
        }

        /// <summary>
        /// Method called at the end of LoadDataAuto and/or at the screen Initializee
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The events args</param>
        void Trackings_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e) {

            // A load error is shown to the user, but the controls are still re-enabled and the
            // count updated, so a failure never leaves the form locked.
            if (e.Error != null)
                ElnoRa.Data.MessageBox.Show(e.Error);

            EnableControls();
            UpdateTrackingCount();
        }

        /// <summary>
        /// Executed when the user double clicks on a cell in the <see cref="FormStockArticleTrackings.dgvTrackings"/> grid.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The DataGridViewCellEventArgs</param>
        void Trackings_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            ShowTimeSeriesDetails();
        }

        /// <summary>
        /// Method to refresh the WF by running the search
        /// </summary>
        void RefreshWf() {
            DoSearch();
        }

        /// <summary>
        /// Updates the tracking count shown in the state bar.
        /// </summary>
        void UpdateTrackingCount() {

            var strEntity = string.Empty;
            var lblToSet = string.Empty;

            strEntity = Traduction.TradWord("tracking");

            // For example, seven bound entries give "7 " followed by the translated word for
            // tracking.
            lblToSet = string.Format("{0} {1}", Form.bsTrackings.Count, strEntity);
            SetStateString(lblToSet);
        }

        /// <summary>
        /// If EnableWaitAnimForGridDgvTrackings is false we enable the tab bar and the relevent control in the form.
        /// </summary>
        void EnableControls() {

            // Controls stay locked while the grid's wait animation runs or while the save button
            // is enabled, so the user cannot trigger another load over pending changes or a
            // running search.
            var enabled = !EnableWaitAnimForGridDgvTrackings() && !Form.tsBtnSave.Enabled;
            // The load events may be raised off the UI thread, so the ribbon and control states
            // are changed through the form's invoke.
            Form.InvokeMethod(delegate {
                RibbonToolPanel.TabEnabled = enabled;
                EnableControls(enabled);
            });
        }

        /// <summary>
        /// This method enable or disable the relevent controls depending if a grid search is done and if the WF is still saved.
        /// </summary>
        /// <param name="enabled"></param>
        void EnableControls(bool enabled = true) { }

        /// <summary>
        /// Populate the Bindingsource
        /// </summary>
        /// <returns>Return thee ISortableBidingsource used for groups</returns>
        ISortableBindingList LoadNewStockLevels() {
            StockLevelViewModelList stockLevelViewModel = null;
            try {

                // Optional ids (location, storage, tracking, offcut) are sent as 0 when absent, so
                // the filter always carries a value for each; a null context id never reaches the
                // request.
                var trackingFilters = new TrackingListFilterDto {
                    CompanyId = stockArticleContext.CompanyId,
                    LocationId = stockArticleContext.LocationId ?? 0,
                    StockArticleId = stockArticleContext.StockArticle.Id,
                    Width = stockArticleContext.Width,
                    Length = stockArticleContext.Length,
                    StorageId = stockArticleContext.StorageId ?? 0,
                    TrackingId = stockArticleContext.TrackingId ?? 0,
                    PlateOffcutId = stockArticleContext.PlateOffcut?.Id ?? 0
                };


                stockLevelViewModel = StockLevelViewModelList.ToViewModelObjectList(
                    stockArticleContext.StockMgrApiCaller.GetTrackingListForStockArticle(trackingFilters),
                    stockArticleContext.IsValuationEnabled,
                    false);
            }
            catch (ApiException ex) when (ex.StatusCode == System.Net.HttpStatusCode.NotFound) {
                // 404 came from controller.
            }
            catch (Exception ex) {
                ElnoRa.MessageBox.Show(ex);
            }

            // When the service answers 404 or any other failure occurs, an empty list is returned
            // instead of null, so the grid is cleared and the count reads zero rather than showing
            // the previous entries.
            return stockLevelViewModel ?? new StockLevelViewModelList(true);
        }

        void ShowTimeSeriesDetails() {
            // Details open only for a selected row, with no pending save and the grid out of edit
            // mode; a double click on the header row or during editing does nothing.
            if (Form.dgvTrackings.CurrentRow != null && !Form.tsBtnSave.Enabled && !Form.dgvTrackings.EditGrid) {
                OpenTimeSeriesDetails();
            }
        }

        void OpenTimeSeriesDetails() { }

        #endregion

    }
}
