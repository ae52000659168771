/*
 * Shows the purchase request detail lines for one stock article at a given length and width,
 * fetched through the API caller held by the article context. The constructor fills the header
 * fields and grid columns from that context, and Open turns the form key into the purchase request
 * id used for every fetch. Showing the form starts the grid's automatic load, whose begin, loading
 * and completed events set the ribbon state, supply the list, then update the status text and grid
 * function. Double-clicking a row opens that purchase request in a modal manager, and when it
 * closes with a recorded action the grid reloads and the action is exposed through
 * OpenFormLastAction.
 */
using System;
using System.Linq;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa;
using System.Windows.Forms;
using ValvoNia.Base.Collections;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Stock;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Base.BackendApi;
using ZalneBex.Enums.Base;
using System.Net;
using ElnoRa.Data;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockArticlePurchaseRequestDetailsManager : FormStandardManager<FormStockArticlePurchaseRequestDetails>
    {
        #region Variables

        /// <summary>
        /// Supplies the article, its length, width, display unit, stock level management flag and
        /// API caller to the constructor, the column build and GetList.
        /// </summary>
        private StockArticleContext _stockArticleContext = null;
        /// <summary>
        /// Stays -1 until Open parses the form key, and is sent to the API as the purchase request
        /// id on every load.
        /// </summary>
        private int _currentPurchaseRequestId = -1;

        /// <summary>
        /// Starts Undefined and takes the action reported by a closed purchase request manager, so
        /// a caller of this form can see what happened in the forms it opened.
        /// </summary>
        public FormStandardAction OpenFormLastAction { get; protected set; }

        #endregion Variables

        #region Constructor

        internal FormStockArticlePurchaseRequestDetailsManager(StockArticleContext stockArticleContext)
        {
            _stockArticleContext = stockArticleContext;

            // Binding to the list type gives the binding source its item schema before any data
            // has been loaded.
            Form.bsPurchaseRequestDetails.DataSource = typeof(PurchaseRequestDetailViewModelList);

            // Falls back to the article's own Name when the display name is null or empty.
            Form.tbxStockArtName.Text = !string.IsNullOrEmpty(stockArticleContext.StockArticleNameDisplay)
                                  ? stockArticleContext.StockArticleNameDisplay
                                  : stockArticleContext.StockArticle.Name;

            Form.tbmLength.SP_Val = stockArticleContext.Length;
            Form.tbmLength.SP_Unite = stockArticleContext.DisplayUnit;

            Form.tbmWidth.SP_Val = stockArticleContext.Width;
            Form.tbmWidth.SP_Unite = stockArticleContext.DisplayUnit;

            // The column set depends on the article's StockLevelManagement setting, so it is built
            // once the context is stored.
            BuildGenericColumns();

            OpenFormLastAction = FormStandardAction.Undefined;
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Every handler subscribed here is removed in UnhandleEvents; a handler added in one list
        /// but not the other would fire twice or stay attached.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvPurchaseRequestDetails.CellDoubleClick += dgvPurchaseRequestDetail_DoubleClick;
            Form.dgvPurchaseRequestDetails.LoadingDataAuto += dgvPurchaseRequestDetails_LoadingDataAuto;
            Form.dgvPurchaseRequestDetails.LoadDataAutoCompleted += dgv_LoadDataAutoCompleted;
            Form.dgvPurchaseRequestDetails.BeginLoadDataAuto += dgvPurchaseRequestDetails_BeginLoadDataAuto;

            Form.btnRefresh.Click += btnRefresh_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();


            Form.dgvPurchaseRequestDetails.CellDoubleClick -= dgvPurchaseRequestDetail_DoubleClick;
            Form.btnRefresh.Click -= btnRefresh_Click;
            Form.dgvPurchaseRequestDetails.LoadingDataAuto -= dgvPurchaseRequestDetails_LoadingDataAuto;
            Form.dgvPurchaseRequestDetails.LoadDataAutoCompleted -= dgv_LoadDataAutoCompleted;
            Form.dgvPurchaseRequestDetails.BeginLoadDataAuto -= dgvPurchaseRequestDetails_BeginLoadDataAuto;
        }

        protected override void Open(string Key)
        {
            base.Open(Key);

            // GetList reads this id, so Open has to run before the first LoadData.
            _currentPurchaseRequestId = Key.ToInt32();
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            LoadData();
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
        }

        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            // Only closes of a purchase request manager are handled; its own LastAction wins,
            // otherwise the action it received from its own child forms is passed on, and when
            // both are Undefined nothing reloads.
            if (managedForm is FormStockPurchaseRequestManager formStockPurchaseRequestManager)
            {
                if (formStockPurchaseRequestManager.LastAction != FormStandardAction.Undefined)
                {
                    OpenFormLastAction = formStockPurchaseRequestManager.LastAction;

                    LoadData();
                }
                else
                {
                    if (formStockPurchaseRequestManager.OpenFormLastAction != FormStandardAction.Undefined)
                    {
                        OpenFormLastAction = formStockPurchaseRequestManager.OpenFormLastAction;
                        LoadData();
                    }
                }
            }
        }

        private void BuildGenericColumns()
        {
            BuildStockColumns.StockArticlePurchaseRequestDetails(Form.dgvPurchaseRequestDetails, _stockArticleContext.StockLevelManagement);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Refresh is ignored while the save button is enabled.
            if (!Form.tsBtnSave.Enabled)
                LoadData();
        }
        private void LoadDataGrid()
        {
            Form.dgvPurchaseRequestDetails.LoadDataAuto();
        }        
        private bool WaitBegginEndDataGridViewEnable()
        {
            return Form.dgvPurchaseRequestDetails.EnableWaitAnim;
        }

        private void tbcPurchaseRequest_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Sets the ribbon state as the automatic load begins.
        /// </summary>
        private void dgvPurchaseRequestDetails_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            DisableStuffs();
        }
        /// <summary>
        /// Whatever GetList returns becomes the grid's data; GetList never returns null.
        /// </summary>
        private void dgvPurchaseRequestDetails_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            var list = GetList();
            e.DataSource = list;
        }
        private void dgv_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // A load error is shown but the rest still runs, so the ribbon state and status text
            // are always refreshed.
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

            DisableStuffs();

            SetStateString();
            // The grid function is rebuilt after every load.
            var function = BuildStockColumns.GetPurchaseRequestDetailsFunction(false);
            Form.dgvPurchaseRequestDetails.Function = function;
        }

        private void dgvPurchaseRequestDetail_DoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OpenPurchaseRequestItem();
        }
        private void LoadData()
        {
            LoadDataGrid();
        }
        private void SetStateString()
        {
            string word = Traduction.TradWord("PurchaseRequestDetails");
            // With 3 bound rows this gives "3" followed by the translated word.
            string stateString = string.Format("{0} {1}", Form.bsPurchaseRequestDetails.Count, word);
            base.SetStateString(stateString);
        }

        private void DisableStuffs()
        {
            // Ribbon tabs are enabled only when the grid's wait animation flag is off and the save
            // button is disabled.
            bool bEnable = !WaitBegginEndDataGridViewEnable() && !Form.tsBtnSave.Enabled;

            // The ribbon and control changes run through the form's invoke helper, since this is
            // reached from the grid's load events.
            InvokeExtensions.InvokeMethod(Form, () =>
            {
                RibbonToolPanel.TabEnabled = bEnable;

                EnableDisableStuffs(bEnable);
            }
            );
        }
        private void EnableDisableStuffs(bool bEnable = true)
        {

        }
        private ISortableBindingList GetList()
        {
            PurchaseRequestDetailViewModelList list = null;

            try
            {
                // Details are filtered by purchase request id, article id, length and width, then
                // converted to view models in the article's display unit.
                list = PurchaseRequestDetailViewModelList.ToViewModelObjectList(_stockArticleContext.StockMgrApiCaller.GetPurchaseRequestDetailListForStockArticle(_currentPurchaseRequestId,
                                                                                                                                                 _stockArticleContext.StockArticle.Id,
                                                                                                                                                 _stockArticleContext.Length,
                                                                                                                                                 _stockArticleContext.Width),
                                                                                _stockArticleContext.DisplayUnit);
            }
            catch (ApiException a)
            {
                // A NotFound status means no details and shows no message; any other failure is
                // shown, and both leave list null.
                if (a.StatusCode != HttpStatusCode.NotFound)
                    ElnoRa.MessageBox.Show(a);
            }
            catch (Exception x)
            {
                ElnoRa.MessageBox.Show(x);
            }

            // An empty list in the display unit replaces null, so the grid always receives a data
            // source.
            return list ?? new PurchaseRequestDetailViewModelList(_stockArticleContext.DisplayUnit, true);
        }
        private void OpenPurchaseRequestItem()
        {
            // A request opens only when a row is current, the save button is disabled and the grid
            // is in edit mode.
            if (Form.dgvPurchaseRequestDetails.CurrentRow != null)
            {
                if (!Form.tsBtnSave.Enabled)
                {
                    if (Form.dgvPurchaseRequestDetails.EditGrid)
                    {
                        OpenPurchaseRequestItemManager();
                    }
                }
            }
        }

        private void OpenPurchaseRequestItemManager()
        {
            StockPurchaseRequestContext stockPurchaseRequestContext = null;
            IPurchaseRequestDto purchaseRequest = null;
            FormStockPurchaseRequestManager formStockPurchaseRequestManager = null;

            try
            {
                // The user is asked to save first; if Cancel is still enabled afterwards nothing
                // was saved and the open is abandoned.
                if (Form.tsBtnCancel.Enabled)
                    ForceUserToSave();

                if (Form.tsBtnCancel.Enabled)
                    return;

                // This flag stays set for the whole open and is cleared in finally, even when
                // fetching or opening throws.
                SuspendBindingNormeLinBase = true;

                stockPurchaseRequestContext = new StockPurchaseRequestContext(_stockArticleContext);

                // The full request is fetched by the PurchaseRequestId of the row currently bound,
                // without expanded data.
                purchaseRequest = _stockArticleContext.StockMgrApiCaller.GetPurchaseRequest((Form.bsPurchaseRequestDetails.Current as PurchaseRequestDetailViewModel).PurchaseRequestId,
                                                                                             PurchaseRequestExpandMode.None);

                stockPurchaseRequestContext.PurchaseRequest = purchaseRequest;

                // The child manager works on a new context derived from the article context, with
                // full rights, in edit rather than creation mode and with its next-input button
                // disabled.
                formStockPurchaseRequestManager = new FormStockPurchaseRequestManager(null, stockPurchaseRequestContext);

                formStockPurchaseRequestManager.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });

                formStockPurchaseRequestManager.CreationMode = false;
                formStockPurchaseRequestManager.DisableBtnNextDbInput = true;

                // The manager is loaded before it is shown, so the modal opens with the fetched
                // request in place.
                formStockPurchaseRequestManager.Load();

                // Its close is handled by OnOpenFormClosed, which may reload this grid.
                OpenModalManagedForm(formStockPurchaseRequestManager, false);
            }
            finally
            {
                // The manager is disposed after the modal returns or on failure; it is still null
                // if the failure came before construction.
                if (formStockPurchaseRequestManager != null)
                    formStockPurchaseRequestManager.Dispose();

                SuspendBindingNormeLinBase = false;
            }
        }
        #endregion Overrides
    }
}
