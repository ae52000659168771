/*
 * Shows the order detail lines for one stock article, filtered by an order id and by the article's
 * length and width taken from a StockArticleContext. The grid loads through its auto-load events:
 * the loading handler asks the context's API caller for the detail list, and the completion
 * handler re-enables the ribbon, writes an item count to the status and sets the grid's function.
 * Double-clicking a row opens that row's order in a modal FormStockOrderManager. When such a form
 * closes and reports an action, the action is stored and the list reloads.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ElnoRa;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Net;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock {
    public class FormStockArticleOrderDetailsManager : FormStandardManager<FormStockArticleOrderDetails> {
        #region fields

        /// <summary>
        /// Supplies the article, its dimensions, display unit, valuation flag, stock level
        /// management and API caller. Every load uses it, and it seeds the context of each order
        /// form opened from here.
        /// </summary>
        private StockArticleContext mybStockArticleContext;
        #endregion fields

        #region properties
        #endregion properties

        #region constructors
        /// <summary>
        /// Stays -1 until Open converts the key. Every detail list request sends it as the order
        /// filter.
        /// </summary>
        int mwhOrderId = -1;
        /// <summary>
        /// Last action reported by a closed order form. It stays Undefined until one reports
        /// something other than Undefined.
        /// </summary>
        public FormStandardAction OpenFormLastAction { get; protected set; }

        internal FormStockArticleOrderDetailsManager(StockArticleContext stockArticleContext) {
            mybStockArticleContext = stockArticleContext;

            // Binding to the list type before any data exists lets the grid's bindings see the
            // item shape while the source is still empty.
            this.Form.bsOrderDetails.DataSource = typeof(OrderDetailViewModelList);
            // The display name wins, and the article's own name is used only when the display name
            // is null or empty.
            this.Form.tbxStockArtName.Text = string.IsNullOrEmpty(stockArticleContext.StockArticleNameDisplay) ? stockArticleContext.StockArticle.Name : stockArticleContext.StockArticleNameDisplay;

            this.Form.tbmLength.SP_Val=stockArticleContext.Length;
            this.Form.tbmLength.SP_Unite=stockArticleContext.DisplayUnit;

            this.Form.tbmWidth.SP_Val = stockArticleContext.Width;
            this.Form.tbmWidth.SP_Unite = stockArticleContext.DisplayUnit;

            // The column set depends on the context's StockLevelManagement, so it is built once,
            // with the context already stored.
            BuildOrderDetailsColumns();

            OpenFormLastAction = FormStandardAction.Undefined;
        }
        #endregion constructors

        #region business methods

        protected override void HandleEvents() {
            base.HandleEvents();

            this.Form.btnRefresh.Click += btnRefresh_Click;

            this.Form.dgvOrderDetails.BeginLoadDataAuto += dgvOrderDetails_BeginLoadDataAuto;
            this.Form.dgvOrderDetails.CellDoubleClick += dgvOrderDetails_CellDoubleClick;
            this.Form.dgvOrderDetails.LoadDataAutoCompleted += dgvOrderDetails_LoadDataAutoCompleted;
            this.Form.dgvOrderDetails.LoadingDataAuto += dgvOrderDetails_LoadingDataAuto;
        }

        /// <summary>
        /// Detaches exactly the handlers HandleEvents attached, so a reopened manager does not get
        /// duplicate subscriptions.
        /// </summary>
        protected override void UnhandleEvents() {
            base.UnhandleEvents();

            this.Form.dgvOrderDetails.BeginLoadDataAuto -= dgvOrderDetails_BeginLoadDataAuto;
            this.Form.dgvOrderDetails.LoadDataAutoCompleted -= dgvOrderDetails_LoadDataAutoCompleted;
            this.Form.dgvOrderDetails.LoadingDataAuto -= dgvOrderDetails_LoadingDataAuto;
            this.Form.dgvOrderDetails.CellDoubleClick -= dgvOrderDetails_CellDoubleClick;

            this.Form.btnRefresh.Click -= btnRefresh_Click;
        }

        protected override void Open(string Key) {
            base.Open(Key);
            mwhOrderId = Key.ToInt32(0);
        }

        protected override void FormVisible() {
            base.FormVisible();
            // Every time the form becomes visible, the grid reloads from the API.
            BackActionResearch();
        }

        #region events

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm) {
            base.OnOpenFormShown(formManager, managedForm);
        }

        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm) {
            base.OnOpenFormClosed(formManager, managedForm);

            // Only order forms are handled. The child's own LastAction takes precedence over the
            // action it received from its own child form. When both are Undefined, nothing reloads
            // and the stored action keeps its previous value.
            if (managedForm is FormStockOrderManager formStockOrderManager) {

                if (formStockOrderManager.LastAction != FormStandardAction.Undefined) {
                    OpenFormLastAction = formStockOrderManager.LastAction;
                    BackActionResearch();
                } else {
                    if (formStockOrderManager.OpenFormLastAction != FormStandardAction.Undefined) {
                        OpenFormLastAction = formStockOrderManager.OpenFormLastAction;
                        BackActionResearch();
                    }
                }
            }
        }

        void BuildOrderDetailsColumns() {
            BuildStockColumns.StockArticleOrderDetails(this.Form.dgvOrderDetails, mybStockArticleContext.StockLevelManagement);
        }

        void btnRefresh_Click(object sender, EventArgs e) {
            // Refresh does nothing while the save button is enabled.
            if (this.Form.tsBtnSave.Enabled == false) {
                BackActionResearch();
            }
        }

        void LoadData() {
            this.Form.dgvOrderDetails.LoadDataAuto();
        }

        bool EnableWaitAnim() {
            return this.Form.dgvOrderDetails.EnableWaitAnim;
        }

        void SelectedTabChanged(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e) {
            BackActionResearch();
        }

        void dgvOrderDetails_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e) {
            BackStartAction();
        }

        void dgvOrderDetails_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e) {
            ISortableBindingList ObjectList;
            ObjectList = GetDataSourceServices();
            // The grid takes this list as its data. GetDataSourceServices substitutes an empty
            // list on failure, so this is never null.
            e.DataSource = ObjectList;
        }

        void dgvOrderDetails_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e) {

            // An error is shown, but completion still runs, so the ribbon state and the item count
            // are updated even after a failed load.
            if (e.Error != null) {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

            BackStartAction();
            BackViewDataGrid();

            Function IdDgvOrderDetails = BuildStockColumns.GetOrderDetailsFunction(false);

            this.Form.dgvOrderDetails.Function = IdDgvOrderDetails;
        }

        #region Event dgvOrderDetails

        void dgvOrderDetails_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            SetCurrentObject();
        }

        #endregion Event dgvOrderDetails
        #endregion events

        #region Action

        void BackActionResearch() {
            LoadData();
        }

        void BackViewDataGrid() {
            // With three bound rows and an unchanged translation, the status becomes "3
            // article(s)".
            int c = this.Form.bsOrderDetails.Count;

            string ibstrColCount = string.Empty;

            string ibstrPlural = Traduction.TradWord("article(s)");

            ibstrColCount = string.Format("{0} {1}", c, ibstrPlural);

            SetStateString(ibstrColCount);
        }

        void BackStartAction() {
            // Ribbon tabs are enabled only when the grid shows no wait animation and the save
            // button is disabled. Both the begin and completion handlers re-evaluate this.
            bool backAct = !EnableWaitAnim() && this.Form.tsBtnSave.Enabled == false;

            this.Form.InvokeMethod(() => {
                RibbonToolPanel.TabEnabled = backAct;
                BackModificationMode(backAct);
            });
        }

        void BackModificationMode(bool way = true) {
        }
        #endregion Action

        #region Events admin

        #endregion Events admin

        #region GetDataSource

        /// <summary>
        /// The request combines the order id, article id, length and width. The result is converted
        /// with the context's valuation flag and display unit.
        /// </summary>
        ISortableBindingList GetDataSourceServices() {
            OrderDetailViewModelList list = null;

            try {
                    list = OrderDetailViewModelList.ToViewModelObjectList(mybStockArticleContext.StockMgrApiCaller.GetOrderDetailListForStockArticle(mwhOrderId, mybStockArticleContext.StockArticle.Id, mybStockArticleContext.Length, mybStockArticleContext.Width),mybStockArticleContext.IsValuationEnabled, mybStockArticleContext.DisplayUnit);
            } catch (Processes.Base.BackendApi.ApiException ex) {
                // A NotFound response is treated as "no lines" and shown to no one. Any other
                // failure is displayed, and then the empty fallback list is used.
                if (ex.StatusCode != HttpStatusCode.NotFound) {
                    ElnoRa.MessageBox.Show(ex);
                }
            } catch (Exception ex) {
                ElnoRa.MessageBox.Show(ex);
            }
            if (list == null) list = new OrderDetailViewModelList(mybStockArticleContext.IsValuationEnabled, mybStockArticleContext.DisplayUnit,true);

            return list;
        }

        void SetCurrentObject() {
            // A row opens only when one is current, the save button is disabled, and the grid is
            // not in edit mode.
            if ((this.Form.dgvOrderDetails.CurrentRow != null) && (this.Form.tsBtnSave.Enabled == false) && (this.Form.dgvOrderDetails.EditGrid == false)) {
                BackModificationObject();
            }
        }

        void BackModificationObject() {
            try {

                // Pending changes must be resolved first. The check below re-reads the cancel
                // button, so if it is still enabled after ForceUserToSave, no order form opens.
                if (this.Form.tsBtnCancel.Enabled) {
                    ForceUserToSave();
                }

                if (this.Form.tsBtnCancel.Enabled == false) {
                    // The flag stays set while the modal order form is open. The outer finally
                    // clears it even if GetOrder or the form throws.
                    SuspendBindingNormeLinBase = true;

                    StockOrderContext formContext;
                    // Assumes the binding source's current item is an OrderDetailViewModel. The
                    // order is fetched with customer, supplier and stock article info expanded.
                    IOrderDto stockOrder = mybStockArticleContext.StockMgrApiCaller.GetOrder(((OrderDetailViewModel)this.Form.bsOrderDetails.Current).OrderId, OrderExpandMode.Customer | OrderExpandMode.Supplier | OrderExpandMode.ExpandStockArticleInfo);

                    formContext = new StockOrderContext(mybStockArticleContext) {
                        Order = stockOrder,
                    };
                    
                    FormStockOrderManager result = null;
                    try {

                        result = new FormStockOrderManager(null, formContext);

                        // Grants creation, modification and deletion rights on the opened order
                        // form.
                        result.SetDroits(new Function() {
                            bCreation = true,
                            bModification = true,
                            bDelete = true

                        });

                        result.CreationMode = false;

                        result.DisableBtnNextDbInput = true;

                        result.Load();

                        // OnOpenFormClosed recognises FormStockOrderManager instances, so closing
                        // this form can store its last action and reload the grid.
                        OpenModalManagedForm(result, false);

                    } finally {
                        // The manager is disposed once the modal call returns or throws. A
                        // constructor failure leaves result null, so the check skips disposal.
                        if (result != null)
                            result.Dispose();
                    }
                }

            } finally {
                SuspendBindingNormeLinBase = false;
            }

        }
        #endregion GetDataSource
        #endregion business methods
    }
}
