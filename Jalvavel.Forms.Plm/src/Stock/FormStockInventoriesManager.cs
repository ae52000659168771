/*
 * Manages the stock inventory list screen: it loads inventory rows from the stock backend into a
 * grid, opens an edit dialog for single rows, saves all rows, imports an inventory file and runs
 * inventory processing. Loading follows the grid's auto-load events: BeginLoadDataAuto detaches
 * the list-change handler, LoadingDataAuto calls LoadInventories (which may first ask the backend
 * to process), and LoadDataAutoCompleted stores the new list and reattaches the handler. Import
 * and save each run on their own BackgroundWorker, and both completion handlers stop the wait
 * animation, refresh the record-count text and recompute button states. Two flags are shared
 * between handlers: processing sets resetStockMgr before a refresh, and cancelling sets
 * resetInventories until the next load completes.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using static ValvoNia.Base.Extensions.DateTimeExtensions;
using static Jalvavel.Forms.InvokeExtensions;
using static Jalvavel.Forms.Plm.Stock.FormStockInventoryProcessOptions.FormStockInventoryProcessOptionsManager;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockInventoriesManager : FormStandardForApiManager<FormStockInventories>
    {
        #region Fields

        /// <summary>
        /// The list currently bound to the grid. It is assigned only when an auto-load completes
        /// and is null before the first load. Save, validation and button logic all read it.
        /// </summary>
        private InventoryViewModelList inventories;
        /// <summary>
        /// Backing field for StockMgrService. The context constructor fills it from the context.
        /// Otherwise the property creates the caller on first use.
        /// </summary>
        private BackendApiCallerStockMgr stockMgrService;
        private readonly StockContext stockContext;
        /// <summary>
        /// Set by BeforeCancel and cleared once the next load completes. While it is set,
        /// LoadInventories skips the backend fetch if the current list started with no items.
        /// </summary>
        private bool resetInventories;
        /// <summary>
        /// Set only by ApplyProcessInventoryOptions. The next backend fetch in LoadInventories runs
        /// ProcessInventory before reading the list, then sets this back to false.
        /// </summary>
        private bool resetStockMgr;
        /// <summary>
        /// Value-type options filled by ApplyProcessInventoryOptions just before resetStockMgr is
        /// set. LoadInventories reads them only while resetStockMgr is true.
        /// </summary>
        private ProcessInventoryOptions processInventoryOptions;

        /// <summary>
        /// BackgroundWorker for the import.
        /// </summary>
        private BackgroundWorker importBackgroundWorker;

        /// <summary>
        /// BackgroundWorker for the saving.
        /// </summary>
        private BackgroundWorker saveBackgroundWorker;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the BackendApiCaller service for the manager.
        /// </summary>
        private BackendApiCallerStockMgr StockMgrService => stockMgrService ?? (stockMgrService = new BackendApiCallerStockMgr(PlmContext, ContributorRole.User));

        /// <summary>
        /// Folder last confirmed in the export dialog. It is passed back to the next export so that
        /// export opens there. It stays empty until an export ends with OK.
        /// </summary>
        private string stockInventoryLastUsedDir = string.Empty;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Only creates the two workers and wires their handlers. The readonly stockContext stays
        /// null with this constructor alone. The context constructor assigns it and builds the
        /// columns.
        /// </summary>
        public FormStockInventoriesManager()
        {
            DisableBtnDelete = true;
            Form.pnlMain.Dock = DockStyle.Fill;

            // Importation du fichier d'inventaire
            importBackgroundWorker = new BackgroundWorker();

            // implémentation du travail à faire en asynchrone
            importBackgroundWorker.DoWork += new DoWorkEventHandler(ImportBackgroundWorker_DoWork);

            // Implémentation de ce qu'il faut faire une fois terminé
            importBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ImportBackgroundWorker_RunWorkerCompleted);

            // Sauvegarde de l'inventaire
            saveBackgroundWorker = new BackgroundWorker();

            // implémentation du travail à faire en asynchrone
            saveBackgroundWorker.DoWork += new DoWorkEventHandler(SaveBackgroundWorker_DoWork);

            // Implémentation de ce qu'il faut faire une fois terminé
            saveBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SaveBackgroundWorker_RunWorkerCompleted);

        }

        /// <summary>
        /// Chains to this() so both workers exist before BuildForm runs. Taking the caller from the
        /// context means StockMgrService never builds its own caller here.
        /// </summary>
        public FormStockInventoriesManager(StockContext stockContext)
            : this()
        {
            this.stockContext = stockContext;
            this.stockMgrService = stockContext.StockMgrApiCaller;
            BuildForm();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Every handler attached here must also be detached in UnhandleEvents. Keep the two lists
        /// in step when adding a handler.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvInventories.BeginLoadDataAuto += dgvInventories_BeginLoadDataAuto;
            Form.dgvInventories.LoadingDataAuto += dgvInventories_LoadingDataAuto;
            Form.dgvInventories.LoadDataAutoCompleted += dgvInventories_LoadDataAutoCompleted;
            Form.btnImport.Click += btnImport_Click;
            Form.btnExport.Click += new EventHandler(btnExport_Click);
            Form.dgvInventories.CellDoubleClick += dgvInventories_CellDoubleClick;
            Form.dgvInventories.ClickBtnNew += dgvInventories_ClickBtnNew;
            Form.bsInventories.CurrentItemChanged += new EventHandler(Form_bsInventories_CurrentItemChanged);
            Form.btnRefresh.Click += new EventHandler(btnRefresh_Click);
            Form.btnProcess.Click += new EventHandler(btnProcess_Click);
        }

        /// <summary>
        /// Detaching by method group works for the handlers added with new EventHandler, because
        /// delegates compare equal when their target and method are the same.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvInventories.BeginLoadDataAuto -= dgvInventories_BeginLoadDataAuto;
            Form.dgvInventories.LoadingDataAuto -= dgvInventories_LoadingDataAuto;
            Form.dgvInventories.LoadDataAutoCompleted -= dgvInventories_LoadDataAutoCompleted;
            Form.btnImport.Click -= btnImport_Click;
            Form.btnExport.Click -= btnExport_Click;
            Form.dgvInventories.CellDoubleClick -= dgvInventories_CellDoubleClick;
            Form.dgvInventories.ClickBtnNew -= dgvInventories_ClickBtnNew;
            Form.bsInventories.CurrentItemChanged -= Form_bsInventories_CurrentItemChanged;
            Form.btnRefresh.Click -= btnRefresh_Click;
            Form.btnProcess.Click -= btnProcess_Click;
        }

        /// <summary>
        /// Marks the list for reset, so the reload that follows the cancel can skip the backend
        /// when the list started with no items.
        /// </summary>
        protected override void BeforeCancel(CancelEventArgs e)
        {
            base.BeforeCancel(e);
            resetInventories = true;
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            // The display unit is recomputed before the grid reloads. Import later sends
            // stockContext.DisplayUnit with the uploaded file.
            stockContext.DisplayUnit = StockContext.GetDisplayUnit(Form.Name, false);
            Form.dgvInventories.LoadDataAuto();
        }

        protected override void DoCancel()
        {
            base.DoCancel();
            Form.dgvInventories.LoadDataAuto();
        }

        /// <summary>
        /// Sauvegarder les données.
        /// </summary>
        protected override bool DoSave()
        {
            // A save that starts while another is still running is skipped. RunWorkerAsync throws
            // InvalidOperationException on a busy worker. This method returns base.DoSave() at
            // once, without waiting: rows receive their server ids later, in the worker.
            if (!saveBackgroundWorker.IsBusy)
            {
                Form.dgvInventories.EnableWaitAnim = true;
                // Called after the wait animation is turned on, so the enabled value it computes
                // is false and the ribbon tabs are disabled for the length of the save.
                ManageInventoriesButton();

                try
                {
                    saveBackgroundWorker.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex);
                }
            }

            return base.DoSave();
        }

        protected override void AfterSave(SaveResult saveResult = null)
        {
            base.AfterSave(saveResult);
        }

        /// <summary>
        /// Rejects the save in two cases, checked in order: any row whose CanSave is false, or else
        /// any row whose model carries an error message. Either case cancels and sets the grid's
        /// error text. When neither applies, the error text is cleared. base.BeforeSave runs in
        /// every branch.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            if (inventories.Any(inv => !inv.CanSave))
            {
                // It is due to changing the key attributes after the item it's already saved
                // If there's no quantity, we allow it
                MessageBox.Show(Traduction.TradWord("No-id available: try again by press Ctrl+S one more time"), "", SP_Message_Image.Warning, MessageBoxButtons.OK);
                e.Cancel = true;
                Form.errorProviderForm.SetError(Form.dgvInventories, Traduction.TradWord("No-id available: try again by press Ctrl+S one more time"));
            }
            else if (inventories?.Any(inv => !string.IsNullOrEmpty(inv.ModelObject.ErrorMessage)) == true)
            {
                // Conflict on item, reset the alert 
                MessageBox.Show(Traduction.TradWord("Conflict detected, please check again all alerts !"), "", SP_Message_Image.Warning, MessageBoxButtons.OK);
                e.Cancel = true;
                Form.errorProviderForm.SetError(Form.dgvInventories, Traduction.TradWord("Conflict detected, please check again all alerts !"));
            }
            else
                Form.errorProviderForm.SetError(Form.dgvInventories, "");

            base.BeforeSave(e);
        }

        private void BuildForm()
        {
            // Builds the grid columns. Which columns appear follows the valuation and
            // product-management switches of the context.
            BuildStockColumns.Inventories(Form.dgvInventories, stockContext.IsValuationEnabled, stockContext.IsProductManagementEnabled, false);

            if (stockContext.CurrentFunction != null)
            {
                // The &= only narrows the grid's rights. Each right stays true only when both the
                // grid and the current function allow it. For example, grid bDelete true and
                // function bDelete false gives false.
                Form.dgvInventories.Function.bModification &= stockContext.CurrentFunction.bModification;
                Form.dgvInventories.Function.bCreation &= stockContext.CurrentFunction.bCreation;
                Form.dgvInventories.Function.bDelete &= stockContext.CurrentFunction.bDelete;
            }
        }

        private void ManageInventoriesButton()
        {
            // Computed before the invoke. Tabs are enabled only when no wait animation is running
            // and the save button is disabled, meaning no changes are pending.
            var enabled = !IsWaitAnimEnabled() && !Form.tsBtnSave.Enabled;

            InvokeExtensions.InvokeMethod(Form, () =>
            {
                RibbonToolPanel.TabEnabled = enabled;

                var errorFound = false;
                var inventorySelected = false;
                // inventorySelected actually means that the list has at least one row; it does not
                // reflect the grid selection. The loop stops at the first row that has an error
                // message.
                if (inventories?.Any() == true)
                {
                    inventorySelected = true;
                    foreach (InventoryViewModel inventory in inventories)
                    {
                        if (!string.IsNullOrEmpty(inventory.ModelObject.ErrorMessage))
                        {
                            errorFound = true;
                            break;
                        }
                    }
                }

                // When a current function exists, button states come only from its creation and
                // modification rights. errorFound and inventorySelected are then ignored, and the
                // return skips the fallback below.
                if (stockContext.CurrentFunction != null)
                {
                    this.Form.btnImport.Enabled = this.stockContext.CurrentFunction.bCreation;
                    this.Form.btnExport.Enabled = this.stockContext.CurrentFunction.bCreation;
                    this.Form.btnProcess.Enabled = this.stockContext.CurrentFunction.bModification;
                    return;
                }

                // Fallback rules: import is allowed only while the list is empty, and processing
                // only when rows exist and none of them has an error message.
                Form.btnImport.Enabled = !inventorySelected;
                Form.btnProcess.Enabled = inventorySelected && !errorFound;
            });
        }

        private bool IsWaitAnimEnabled()
        {
            return Form.dgvInventories.EnableWaitAnim;
        }

        private ISortableBindingList LoadInventories()
        {
            IEnumerable<IInventoryDto> inventoryDtos = null;

            // The fetch is skipped only when a reset is pending, a list exists, and that list's
            // InitialItemCount is 0 or less. For example, after a cancel on a list that started
            // empty, inventoryDtos stays null here.
            if (!resetInventories || inventories == null || inventories.InitialItemCount > 0)
            {
                var companyId = stockContext?.CompanyId ?? CurrentCompany.ID;

                try
                {
                    // Processing runs at most once per ApplyProcessInventoryOptions call, because
                    // resetStockMgr is cleared after the fetch.
                    if (resetStockMgr)
                    {
                        // If any of the three process-all flags is set, the chosen date and flags
                        // are sent. Otherwise the call passes a null date and all flags false.
                        if (processInventoryOptions.ProcessAllProfileStock || processInventoryOptions.ProcessAllProductStock || processInventoryOptions.ProcessAllPlateStock)
                            StockMgrService.ProcessInventory(companyId, processInventoryOptions.InventoryDate, processInventoryOptions.ProcessAllProfileStock, processInventoryOptions.ProcessAllProductStock, processInventoryOptions.ProcessAllPlateStock);
                        else
                            StockMgrService.ProcessInventory(companyId, null, false, false, false);
                    }
                }
                catch (ApiException ex)
                {
                    // A NotFound response is ignored silently. Any other API error, and any other
                    // exception, is shown to the user.
                    if (ex.StatusCode != HttpStatusCode.NotFound)
                        MessageBox.Show(ex);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex);
                }
                finally
                {
                    inventoryDtos = StockMgrService.GetInventoryList(companyId, -1);
                }

                resetStockMgr = false;
            }

            return InventoryViewModelList.ToViewModelObjectList(inventoryDtos, Function, stockContext.IsValuationEnabled, false);
        }

        private void SetStateText()
        {
            var text = string.Empty;
            // CompteurMot (its counter words, in no part): the record-count word read by its name.
            var traductionRecordCount = Traduction.TradWord("recordcount");

            // For example, with 12 rows the text is "12  => " followed by the translated
            // record-count word.
            text = string.Format("{0}  => {1}", Form.bsInventories.Count, traductionRecordCount);
            SetStateString(text);
        }

        private void ShowInventoryManagerForm(bool isNew)
        {
            // This local shadows the field, so the rights check below must use this.stockContext.
            var stockContext = new StockInventoryContext(this.stockContext);

            // The dialog receives the same binding source, so its edits land in the list shown by
            // this grid. The using block disposes the dialog once ShowDialog returns.
            using (var formMgr = new FormStockInventoryEditManager(Form.bsInventories, stockContext, BaseInfoApiCaller))
            {
                if (this.stockContext.CurrentFunction != null)
                    formMgr.SetDroits(this.stockContext.CurrentFunction);

                formMgr.Load();

                // New is called only after Load, so a new row is prepared on an already loaded
                // dialog.
                if (isNew)
                    formMgr.New();

                formMgr.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on the worker thread, using the file name chosen in the open dialog before the
        /// worker started. FileShare.ReadWrite lets the file be read even while another program
        /// holds it open for writing.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var eOut = new ImportInventoryResult();

            try
            {
                ImportInventoryDetailsResponse response;

                using (var fileStreamIn = new FileStream(Form.ofdInventoryFile.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader reader = new StreamReader(fileStreamIn))
                {
                    FileParameter file = new FileParameter(reader.BaseStream, Form.ofdInventoryFile.FileName);
                    response = this.StockMgrService.UploadInventories(CurrentCompany.ID, (int)Param.MainLanguage, file, stockContext.DisplayUnit);
                }

                // Each error is translated and followed by a newline. For example, two errors A
                // and B give "A", newline, "B", newline. A response with no errors leaves Message
                // null.
                if (response != null && response.ErrorList?.Count > 0)
                {
                    string message = string.Empty;

                    foreach (var error in response.ErrorList)
                        message += Traduction.TradWord(error) + Environment.NewLine;

                    eOut.Message = message;
                }
            }
            catch (Exception ex)
            {
                eOut.Exception = ex;
            }

            // The result is always set. Exceptions are captured in it rather than thrown, so the
            // completion handler inspects the result instead of e.Error.
            e.Result = eOut;
        }

        /// <summary>
        /// Checked in priority order: an exception is shown first, otherwise a message. Only an
        /// import with neither reloads the grid.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ImportInventoryResult result = e.Result as ImportInventoryResult;

                if (result != null)
                {
                    if (result.Exception != null)
                        MessageBox.Show(result.Exception);

                    else if (!string.IsNullOrEmpty(result.Message))
                        MessageBox.Show(result.Message, "");

                    else
                        Form.dgvInventories.LoadDataAuto();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            // Matches the SuspendBinding done in btnImport_Click. It runs after both success and
            // failure.
            Form.bsInventories.ResumeBinding();

            Form.dgvInventories.EnableWaitAnim = false;
            SetStateText();
            ManageInventoriesButton();
        }

        /// <summary>
        /// Builds one save DTO per row. A missing stock article gives 0 for profile, material,
        /// treatment, product and valuation unit ids. Price is sent as null for rows flagged IsPMP.
        /// </summary>
        private void SaveBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var inventoriesToSave = new List<IInventorySaveDto>();
            foreach (InventoryViewModel inventory in inventories)
            {
                var toSave = new InventorySaveDto
                {
                    InventoryId = inventory.ModelObject.Id,
                    StockArticleId = inventory.ModelObject.StockArticleId,
                    ProfileId = inventory.ModelObject.StockArticle?.ProfileId ?? 0,
                    MaterialId = inventory.ModelObject.StockArticle?.MaterialId ?? 0,
                    TreatmentId = inventory.ModelObject.StockArticle?.TreatmentId ?? 0,
                    ProductId = inventory.ModelObject.StockArticle?.ProductId ?? 0,
                    NewStockArticleValuationUnitId = inventory.ModelObject.StockArticle?.ValuationUnit?.Id ?? 0,
                    TrackingId = inventory.ModelObject.TrackingId,
                    PlateOffcutId = inventory.ModelObject.PlateOffcutId,
                    LocationId = inventory.ModelObject.LocationId,
                    InventoryDateTime = inventory.ModelObject.InventoryDateTime,
                    Quantity = inventory.ModelObject.Quantity,
                    Length = inventory.ModelObject.Length,
                    Width = inventory.ModelObject.Width,
                    ErrorMessage = inventory.ModelObject.ErrorMessage,
                    CertificateNumber = inventory.ModelObject.CertificateNumber,
                    HeatNumbers = inventory.ModelObject.HeatNumbers,
                    SupplierId = inventory.ModelObject.SupplierId,
                    Price = inventory.ModelObject.IsPMP ? (double?)null : inventory.ModelObject.Price
                };

                inventoriesToSave.Add(toSave);
            }

            List<IInventoryDto> savedInventories = null;
            try
            {
                savedInventories = StockMgrService.SaveInventories(stockContext.CompanyId, inventoriesToSave, true);
            }
            catch (ApiException ex)
            {
                if (ex.StatusCode != HttpStatusCode.NotFound)
                    MessageBox.Show(ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            // savedInventories stays null when the call failed, and then every row keeps its
            // current id.
            if (savedInventories != null)
            {
                // Only rows not yet saved (Id of 0 or less) need server ids copied back.
                if (inventories.Any(inv => inv.Id <= 0))
                {
                    // toRemove starts with the ids already present on rows. toCreate is the saved
                    // results whose ids are not among them, that is, the newly created records.
                    var toRemove = inventories.Where(inv => inv.Id > 0).Select(inv => inv.Id).ToHashSet();
                    var toCreate = savedInventories.Where(inv => !toRemove.Contains(inv.Id)).ToList();
                    foreach (var inventoryView in inventories.Where(inv => inv.Id <= 0))
                    {
                        // Pairs each unsaved row with a server record that has the same location,
                        // material, profile, tracking, date, quantity, length and width. Ids
                        // claimed by a match are added to toRemove and rejected here. So two
                        // identical new rows receive two different server records rather than the
                        // same one.
                        var match = toCreate.FirstOrDefault(inv =>
                        {
                            if (toRemove.Contains(inv.Id))
                                return false;

                            if (inv.LocationId != (inventoryView.Location?.Id ?? 0))
                                return false;

                            if (inv.StockArticle.MaterialId != inventoryView.Material?.Id)
                                return false;

                            if (inv.StockArticle.ProfileId != inventoryView.Profile?.Id)
                                return false;

                            if (inv.TrackingId.GetValueOrDefault() != (inventoryView.Tracking?.Id ?? 0))
                                return false;

                            // Requires exact tick equality between the server InventoryDateTime
                            // and the row's CreationDateTime, so any difference in time, down to
                            // the tick, prevents a match.
                            if (inv.InventoryDateTime.Ticks != inventoryView.CreationDateTime.Ticks)
                                return false;

                            if (inv.Quantity != inventoryView.Quantity)
                                return false;

                            if (inv.Length != inventoryView.Length)
                                return false;

                            return inv.Width == inventoryView.Width;
                        });

                        // Copies the server id and stock article data onto the row. Rows with no
                        // match keep an Id of 0 or less.
                        if (match != null && inventoryView?.Id <= 0)
                        {
                            inventoryView.SetId(match.Id);
                            inventoryView.ModelObject.StockArticle = match.StockArticle;
                            inventoryView.ModelObject.StockArticleId = match.StockArticleId;
                            inventoryView.ModelObject.StockArticleName = match.StockArticleName;

                            toRemove.Add(match.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repainting the grid shows the ids and stock articles that the worker wrote onto the
        /// rows.
        /// </summary>
        private void SaveBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Form.dgvInventories.EnableWaitAnim = false;
            Form.dgvInventories.Refresh();
            ManageInventoriesButton();

            SetStateText();
        }

        /// <summary>
        /// Detaching first keeps changes to the outgoing list from calling EnableSaveButtons while
        /// the grid reloads.
        /// </summary>
        private void dgvInventories_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs _)
        {
            if (this.inventories != null)
                this.inventories.ListChanged -= Inventories_ListChanged;

            ManageInventoriesButton(); //Dégrise les onglets suite à un chargement end cours d'onglet
        }

        private void dgvInventories_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            ISortableBindingList results = LoadInventories();
            e.DataSource = results;
        }

        private void dgvInventories_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {

            // An ApiException whose string result equals the NotLicense code name is not shown,
            // and the loaded list is still kept. Any other ApiException is shown and the list is
            // not replaced. A non-API error is neither shown nor stored.
            if (e.Error != null)
            {
                if (e.Error is ApiException ex)
                {
                    if (((ApiException<string>)ex).Result != ErrorCode.NotLicense.ToString())
                    {
                        ElnoRa.Data.MessageBox.Show(e.Error);
                    } else
                        inventories = e.DataSource as InventoryViewModelList;
                }
            } else
                inventories = e.DataSource as InventoryViewModelList;

            if (Form.bsInventories.DataSource != null)
                Form.bsInventories.ResetCurrentItem();

            // Reattaches to the newly stored list, so edits to it enable saving again.
            if (this.inventories != null)
                this.inventories.ListChanged += Inventories_ListChanged;

            ManageInventoriesButton();
            SetStateText();

            // The reset applies to one load only.
            if (resetInventories)
                resetInventories = false;
        }

        /// <summary>
        /// Only item additions, deletions, changes and moves enable saving. Reset and
        /// property-descriptor notifications do not.
        /// </summary>
        private void Inventories_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                case ListChangedType.ItemChanged:
                case ListChangedType.ItemMoved:
                    EnableSaveButtons();
                    break;
                default:
                    break;
            }
        }

        private void dgvInventories_CellDoubleClick(object sender, DataGridViewCellEventArgs _)
        {
            ShowInventoryManagerForm(false);
        }

        private void dgvInventories_ClickBtnNew(object sender, EventArgs _)
        {
            ShowInventoryManagerForm(true);
        }

        private void Form_bsInventories_CurrentItemChanged(object sender, EventArgs e)
        {
            ManageInventoriesButton();
        }

        /// <summary>
        /// If changes are pending, the user is asked to save first. When they are still pending
        /// afterwards, nothing runs. An empty binding source gets a message instead.
        /// </summary>
        private void btnProcess_Click(object sender, System.EventArgs e)
        {
            if (Form.tsBtnSave.Enabled)
                AskUserToSave();

            if (Form.bsInventories.Count == 0)
            {
                MessageBox.Show(Traduction.TradWord("No inventory are valid to close."), "");
                return;
            }

            if (!Form.tsBtnSave.Enabled)
            {
                // Defaults to the latest row CreationDateTime. If no list is loaded, it uses the
                // current time without milliseconds.
                var date = inventories?.Max(x => x.CreationDateTime) ?? DateTime.Now.RemoveMs();
                // The third constructor argument is true only when every row has an offcut id
                // above 0. For example, three offcut rows give true, while adding one row without
                // an offcut gives false.
                var hasPlateOffcuts = inventories?.Any(x => x.PlateOffcut?.Id.ToInt32(0) > 0) == true;
                var hasProfilesOrProducts = inventories?.Any(x => (x.PlateOffcut?.Id.ToInt32(0) ?? 0) == 0) == true;

                var manager = new FormStockInventoryProcessOptions.FormStockInventoryProcessOptionsManager(date, stockContext.IsProductManagementEnabled, hasPlateOffcuts && !hasProfilesOrProducts);

                try
                {
                    manager.Load();

                    // Only OK continues. The grid-lines type applies the options directly, and any
                    // other type asks for confirmation first.
                    switch (manager.ShowDialog())
                    {
                        case DialogResult.OK:
                            switch (manager.InventoryTreatmentTypeSelected)
                            {
                                case InventoryTreatmentType.InventoryGridLines:
                                    ApplyProcessInventoryOptions();
                                    break;

                                default:
                                    if (MessageBox.Show(string.Format(Traduction.TradWord("Do you want to run the inventory processing: {0} ?"), manager.InventoryTreatmentTypeSelected.GetTrad()), Traduction.TradWord("Inventory processing"), SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        ApplyProcessInventoryOptions();
                                    break;
                            }
                            break;

                        default:
                            return;
                    }
                }
                finally
                {
                    // Also runs when the default case returns, so the dialog is always disposed.
                    manager?.Dispose();
                }

                // Captures manager and reads it before the finally block disposes it. It clears
                // the options, copies the dialog choices, arms resetStockMgr, and then triggers a
                // refresh.
                void ApplyProcessInventoryOptions()
                {
                    processInventoryOptions = default(ProcessInventoryOptions);
                    processInventoryOptions.ProcessAllProfileStock = manager.ProcessAllProfileStock;
                    processInventoryOptions.ProcessAllProductStock = manager.ProcessAllProductStock;
                    processInventoryOptions.ProcessAllPlateStock = manager.ProcessAllPlateStock;
                    processInventoryOptions.InventoryDate = manager.InventoryDate;

                    resetStockMgr = true;

                    btnRefresh_Click(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The reload is skipped while unsaved changes exist, so a refresh never discards edits.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (!Form.tsBtnSave.Enabled)
                Form.dgvInventories.LoadDataAuto();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // While an import is still running, the click does nothing.
            if (!importBackgroundWorker.IsBusy)
            {
                // Binding is suspended before the save prompt and the file dialog. The import
                // completion handler resumes it.
                Form.bsInventories.SuspendBinding();

                if (Form.tsBtnSave.Enabled)
                    AskUserToSave();

                if (!Form.tsBtnSave.Enabled)
                {
                    try
                    {
                        Form.ofdInventoryFile.Title = Traduction.TradWord("Import an inventory file");
                        Form.ofdInventoryFile.Multiselect = false;

                        if (Form.ofdInventoryFile.ShowDialog() == DialogResult.OK)
                        {
                            Form.dgvInventories.EnableWaitAnim = true;
                            importBackgroundWorker.RunWorkerAsync();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Suspends binding around the save prompt and the export dialog, and resumes it
        /// afterwards. The last used folder is handed to the dialog and read back on OK.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            Form.bsInventories.SuspendBinding();

            if (Form.tsBtnSave.Enabled)
                AskUserToSave();

            if (!Form.tsBtnSave.Enabled)
            {
                using (var manager = new FormStockInventoryExport.FormStockInventoryExportManager())
                {
                    if (!string.IsNullOrEmpty(stockInventoryLastUsedDir))
                        manager.LastUsedDir = stockInventoryLastUsedDir;

                    manager.IsProductManagementEnabled = stockContext.IsProductManagementEnabled;
                    manager.ApiCaller = StockMgrService;
                    manager.Load();
                    if (manager.ShowDialog() == DialogResult.OK)
                    {
                        stockInventoryLastUsedDir = manager.LastUsedDir;
                    }
                }
            }

            Form.bsInventories.ResumeBinding();
        }

        #endregion Methods

        /// <summary>
        /// default(ProcessInventoryOptions) clears all four values before each processing run.
        /// </summary>
        private struct ProcessInventoryOptions
        {
            internal DateTime InventoryDate { get; set; }
            internal bool ProcessAllProfileStock { get; set; }
            internal bool ProcessAllProductStock { get; set; }
            internal bool ProcessAllPlateStock { get; set; }
        }

        /// <summary>
        /// Carries the import outcome from the worker to its completion handler. Exception takes
        /// precedence over Message when both are set.
        /// </summary>
        private class ImportInventoryResult
        {
            private List<InventoryViewModel> inventories = new List<InventoryViewModel>();
            public List<InventoryViewModel> Inventories
            {
                get => inventories;
                set => inventories = value;
            }

            public Exception Exception { get; set; }

            public string Message { get; set; }
        }
    }
}
