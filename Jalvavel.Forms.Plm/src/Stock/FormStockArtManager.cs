/*
 * Lists stock articles in a grid filled from the backend stock API and opens a modal editor for
 * the selected article or a new one. The constructor builds a stock article context from the
 * manager's company and user, then sets up the grid columns; the overload swaps in a
 * caller-supplied context afterwards. The list is loaded when the form becomes visible, on
 * refresh, and after an editor closes having recorded an action. The grid's auto-load events
 * supply the data, enable or disable the ribbon tab, report errors and write the item count to the
 * status bar.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.UI.Properties;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Net;
using System.Windows.Forms;
namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockArtManager : FormStandardManager<FormStockArt>
    {
        /// <summary>
        /// Shared with each editor opened from this grid: the selected article is stored on it
        /// before the editor is built, and the overload constructor replaces it.
        /// </summary>
        StockArticleContext stockArtcontext;

        public FormStockArtManager() : base()
        {
            Form.PnlRechercheVisible = PnlRechercheStatus.Visible;
            BackendApiCallerStockMgr backendApiCaller = new BackendApiCallerStockMgr(PlmContext, ContributorRole.User);
            StockContext stockContext = new StockContext(BaseInfoApiCaller, backendApiCaller, this.PlmContext.CpyId, this.PlmContext.UserId);
            stockArtcontext = new StockArticleContext(stockContext);

            // Columns are built from the default context's product-management flag, and the
            // overload constructor does not rebuild them after replacing the context.
            InitDataGridView();
        }

        public FormStockArtManager(StockContext stockContext) : this()
        {
            // The parameterless constructor has already built a default context, which the
            // stockContext passed in replaces.
            if (stockContext != null)
            {
                stockArtcontext = new StockArticleContext(stockContext);
            }
        }

        /// <summary>
        /// Wires the grid's three load stages, double-click, the grid's new button and the refresh
        /// button; UnhandleEvents detaches the same six handlers.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvStockArt.BeginLoadDataAuto += Dgv_BeginLoadDataAuto;
            Form.dgvStockArt.LoadingDataAuto += Dgv_LoadingDataAuto;
            Form.dgvStockArt.CellDoubleClick += Dgv_CellDoubleClick;
            Form.dgvStockArt.ClickBtnNew += Dgv_ClickBtnNew;
            Form.btnRefresh.Click += BtnRefresh_Click;
            Form.dgvStockArt.LoadDataAutoCompleted += Dgv_LoadDataAutoCompleted;
        }



        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvStockArt.BeginLoadDataAuto -= Dgv_BeginLoadDataAuto;
            Form.dgvStockArt.CellDoubleClick -= Dgv_CellDoubleClick;
            Form.dgvStockArt.LoadingDataAuto -= Dgv_LoadingDataAuto;
            Form.dgvStockArt.ClickBtnNew -= Dgv_ClickBtnNew;
            Form.dgvStockArt.LoadDataAutoCompleted -= Dgv_LoadDataAutoCompleted;
            Form.btnRefresh.Click -= BtnRefresh_Click;
        }

        protected override void FormVisible()
        {
            base.FormVisible();
            // Showing the form starts a load, so the grid is filled without any user action.
            LoadData();
        }

        /// <summary>
        /// In technical debug mode, an editor opened on an existing article gets the current
        /// binding item's Id appended to its title, for example "(42)". In creation mode the title
        /// is left unchanged.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
            if (managedForm is FormStockArtElementManager)
            {
                bool newFile = false;
                if (managedForm is FormStockArtElementManager)
                {
                    newFile = (managedForm as FormStockArtElementManager).CreationMode;
                }
                if (Variables.IsModeDebugTech)
                {
                    if (Form.bsStockArt.Current != null)
                    {
                        if (!newFile)
                        {
                            formManager.SetTitleExtension(string.Format("({0})", (Form.bsStockArt.Current as StockArticleViewModel).Id));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads only when the editor reports an action other than Undefined, so closing it
        /// without acting skips the API call.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);
            if (managedForm is FormStockArtElementManager)
            {
                if ((managedForm as FormStockArtElementManager).LastAction != FormStandardAction.Undefined)
                {
                    LoadData();
                }
            }
        }

        #region Event

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void Dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OpenStockArticleProperties();
        }

        private void Dgv_ClickBtnNew(object sender, EventArgs e)
        {
            OpenStockArticleProperties(true);
        }

        /// <summary>
        /// EnableControls reads the grid's wait-animation flag, so calling it here lets the ribbon
        /// tab follow the load state.
        /// </summary>
        private void Dgv_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// GetSortableBindingList never returns null, so the grid always receives a list, empty
        /// after a failed call.
        /// </summary>
        private void Dgv_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            ISortableBindingList autoGridSource = GetSortableBindingList();
            e.DataSource = autoGridSource;
        }

        /// <summary>
        /// Controls and the status bar are refreshed even after an error, so the tab is not left in
        /// its loading state.
        /// </summary>
        private void Dgv_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            EnableControls();
            UpdateStatusBar();
        }


        #endregion Event


        #region Method


        void LoadData()
        {
            Form.dgvStockArt.LoadDataAuto();
        }

        /// <summary>
        /// Returns false only when an exception is caught. It also returns true when nothing was
        /// opened because the save button was enabled.
        /// </summary>
        private bool OpenStockArticleProperties(bool isNew = false)
        {
            try
            {
                // Binding is suspended while the modal dialog is open and is released in the
                // finally block, even when an exception is caught and false is returned.
                SuspendBindingNormeLinBase = true;
                FormStockArtElementManager frmEdit = null;

                // While the save button is enabled, no editor is opened.
                if (!Form.tsBtnSave.Enabled)
                {
                    if (Form.dgvStockArt.CurrentRow != null &&
                        !isNew)
                    {
                        // The row's underlying model is put on the shared context; a new article,
                        // or no current row, leaves it null so the editor starts empty.
                        stockArtcontext.StockArticle = (Form.dgvStockArt.CurrentRow.DataBoundItem as StockArticleViewModel).ModelObject;
                    }
                    else
                    {
                        stockArtcontext.StockArticle = null;
                    }
                    frmEdit = new FormStockArtElementManager(null, stockArtcontext);
                    try
                    {
                        frmEdit.SetDroits(new Function()
                        {
                            bCreation = true,
                            bModification = true,
                            bDelete = true
                        });
                        // CreationMode is read back in OnOpenFormShown to decide whether the Id
                        // goes into the editor title.
                        frmEdit.CreationMode = isNew;
                        frmEdit.DisableBtnNextDbInput = true;
                        this.OpenModalManagedForm(frmEdit, false);

                    }
                    finally
                    {
                        // The modal call returns only after the editor closes, so disposing here
                        // follows OnOpenFormClosed and any reload it triggered.
                        if (frmEdit != null) frmEdit.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
                return false;
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }
            return true;
        }

        private void InitDataGridView()
        {
            BuildStockColumns.StockArticle(Form.dgvStockArt, stockArtcontext.IsProductManagementEnabled, true);
        }

        private void EnableControls()
        {
            // The tab is active only when both flags are off; for example, with the wait animation
            // off and save disabled it is enabled, and if either is on it is disabled.
            bool active = (!Form.dgvStockArt.EnableWaitAnim) && !Form.tsBtnSave.Enabled;
            this.RibbonToolPanel.TabEnabled=active;
        }

        private ISortableBindingList GetSortableBindingList()
        {
            StockArticleViewModelList articleList = null;

            try 
            {
                // The API result is wrapped in view models so the grid binds to
                // StockArticleViewModel rows.
                articleList = StockArticleViewModelList.ToViewModelObjectList(stockArtcontext.StockMgrApiCaller.GetStockArticlesList(-1, -1, -1, -1, -1, stockArtcontext.CompanyId), false);
            }
            catch (Jalvavel.Processes.Base.BackendApi.ApiException d)
            {
                // A 404 is treated as an empty list and shown to no one; other API errors and any
                // other exception are displayed, and every failure falls through to the empty list
                // below.
                if (d.StatusCode != HttpStatusCode.NotFound)
                {
                    ElnoRa.MessageBox.Show(d);
                }
            }
            catch (Exception aggregateException)
            {
                ElnoRa.MessageBox.Show(aggregateException);
            }

            StockArticleViewModelList returnArtList = articleList;
            // A failed call leaves articleList null, so an empty list is substituted.
            if (articleList == null)
            {
               returnArtList = new StockArticleViewModelList(false);
            }

            return returnArtList;
        }

        private void UpdateStatusBar()
        {
            string strlibel = Traduction.TradWord("Item");
            // Counts the binding source rows, for example 12 rows gives "12" followed by the
            // translated word.
            string stateString = string.Format("{0} {1}", Form.bsStockArt.Count, strlibel);
            SetStateString(stateString);
        }

        #endregion Method
    }
}
