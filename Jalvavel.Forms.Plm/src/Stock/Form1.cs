/*
 * A stock test form that wires a document grid to the API caller of a StockContext, sends two
 * stock-output movements built from JSON through a backend stock manager, and inserts stock
 * movement rows straight into the database inside transactions. The constructors set the grid's
 * document origin, and Form1_Load later subscribes the grid's load, save, upload and download
 * events; each of those handlers reads _stockContext, so they need the constructor that takes a
 * StockContext. The stock-output and insert paths run on pool threads, and only the stock-output
 * path reports failures back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
using Newtonsoft.Json;
using ElnoRa.Data.Documents;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.StockMovement;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Documents;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Documents;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;

namespace Jalvavel.Forms.Plm.Stock
{
    public class Form1 : Form
    {
        /// <summary>
        /// Candidate entities for the stock information select box; null when the parameterless
        /// constructor is used.
        /// </summary>
        IEnumerable<IViewModelObjectBase> _list;
        /// <summary>
        /// Supplies the API caller and company id used by all four document handlers; null unless
        /// passed to the second constructor.
        /// </summary>
        StockContext _stockContext;
        OrderViewModelList _orderList1;
        OrderViewModelList _orderList2;

        private const string AllowedCharacters = "abcdefghij";

        /// <summary>
        /// Builds the string by drawing one index per position from the shared Random, so length 3
        /// could give "jac"; length 0 gives an empty string, and a negative length makes the
        /// StringBuilder constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public string GenerateRandomString(int length)
        {
            var result = new StringBuilder(length);

            for (var i = 0; i < length; i++)
            {
                var index = _random.Next(AllowedCharacters.Length);
                result.Append(AllowedCharacters[index]);
            }

            return result.ToString();
        }
        /// <summary>
        /// Static and seeded once, so every form instance draws from the same sequence.
        /// </summary>
        static Random _random = new Random();
        #region Initializations

        public Form1()
        {
            InitializeComponent();
            // The grid's origin and key are later copied into the DocLinkDto that filters which
            // documents are loaded.
            documentDataGridView.DocumentOrigin = DocumentOrigins.Stock;
            documentDataGridView.DocumentOriginKey1 = 5;
            textBoxNumber.Text = "Number";
            stockInformationSelectTextBoxControl1.TitleTradKey = Traduction.TradWord("StockInformation");
        }

        /// <summary>
        /// Chains to this() so the designer controls and the document origin exist before the
        /// fields are stored.
        /// </summary>
        public Form1(IEnumerable<IViewModelObjectBase> list, StockContext stockContext = null)
            : this()
        {
            _list = list;
            _stockContext = stockContext;
        }

        private void stockInformationSelectTextBoxControl1_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // The select box asks for its candidates through this event and gets whatever list the
            // constructor received, possibly null.
            e.Entities = _list;
        }
        #endregion

        #region Documents

        private void Form1_Load(object sender, EventArgs e)
        {
            // Subscribing at Load rather than in the constructor means the grid has no handlers
            // until the form is shown.
            documentDataGridView.LoadingDocumentsRequired += DocumentDataGridView_LoadingDocumentsRequired;
            documentDataGridView.SavingDocumentsRequired += DocumentDataGridView_SavingDocumentsRequired;
            documentDataGridView.DownloadDocumentRequired += DocumentDataGridView_DownloadDocumentRequired;
            documentDataGridView.UploadDocumentRequired += DocumentDataGridView_UploadDocumentRequired;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The grid is cleaned up before the base closing logic runs.
            documentDataGridView.CleanUp();
            base.OnClosing(e);
        }

        private void DocumentDataGridView_DownloadDocumentRequired(object source, int documentId, string fileName)
        {
            _stockContext.BaseInfoApiCaller.DownloadDocument(documentId, fileName);
        }

        private void DocumentDataGridView_UploadDocumentRequired(object source, int documentId, FileParameter fileParameter)
        {
            // Forwards the grid's upload request unchanged, with null as the third argument.
            _stockContext.BaseInfoApiCaller.UploadDocument(documentId, fileParameter, null);
        }

        private void DocumentDataGridView_SavingDocumentsRequired(object sender, DocumentListEventArgs e)
        {
            // The grid's list is replaced by the list CreateDocuments returns, so the grid ends up
            // showing the API's result rather than its own input.
            e.Documents = _stockContext.BaseInfoApiCaller.CreateDocuments(e.Documents);
        }

        private void DocumentDataGridView_LoadingDocumentsRequired(object sender, DocumentListEventArgs e)
        {
            // The cast yields null for any sender that is not a DocumentListControl, and the next
            // statement would then throw; the handler is only subscribed on documentDataGridView.
            var dg = sender as DocumentListControl;

            var docLinkDto = new DocLinkDto()
            {
                Origin = dg.DocumentOrigin,
                Key1 = dg.DocumentOriginKey1
            };
            
            // Asks for the documents of the context's company that match this single origin and
            // key pair.
            e.Documents = _stockContext.BaseInfoApiCaller.GetDocuments(_stockContext.CompanyId, new List<DocLinkDto>() { docLinkDto });
        }
        #endregion

        #region Stock Output

        private void buttonDorrevikOut_Click(object sender, EventArgs e)
        {
            string stockMviCounter, stockMvtNormalized;
            PriroBexContext context;
            BackendApiCallerStockMgr backendApiCallerStockMgr;
            StockMovementDto stockOutput1, stockOutput2;

            // Get Data:
            stockMviCounter = "{\"stockNrmId\":162410036,\"stm_typ\":\"Test\",\"stm_qty\":-1,\"stm_wdt\":0,\"stm_len\":12100,\"stm_ori\":\"DEBUG STOCK OUTPUT\",\"stm_dat\":\"2022-12-08T14:09:35.203\",\"cpy_id\":1,\"loc_id\":57,\"str_id\":2,\"sta_id\":104,\"trk_id\":2993}";
            // Both JSON strings are identical, yet each is deserialized separately so the two
            // saves work on distinct StockMovementDto objects.
            stockMvtNormalized = "{\"stockNrmId\":162410036,\"stm_typ\":\"Test\",\"stm_qty\":-1,\"stm_wdt\":0,\"stm_len\":12100,\"stm_ori\":\"DEBUG STOCK OUTPUT\",\"stm_dat\":\"2022-12-08T14:09:35.203\",\"cpy_id\":1,\"loc_id\":57,\"str_id\":2,\"sta_id\":104,\"trk_id\":2993}";

            // 1) Auth parameter must have a valid Login, and not be located in a sub zone.
            //    1.a) In a StockController, this can be given by Request.RequestUri.AbsolutePath.
            //         Example with a local api dev : /api/dev/RecoveredMaterial
            context = new PriroBexContext(null);
            // Comme dans une api, il va recevoir les infos via des controlleurs, il ne lui faut que le Login.
            context.Login = "dev";

            // 2) Input object (in this case, an object read back from a json). 
            // Deserialize return a StockMovementDto.
            stockOutput1 = JsonConvert.DeserializeObject<StockMovementDto>(stockMviCounter);

            // 3) Must have a StockMovementDto (see 2):
            stockOutput2 = JsonConvert.DeserializeObject<StockMovementDto>(stockMvtNormalized);


            // 4) Now at final stage : BackApiCallerStockMgr :
            backendApiCallerStockMgr = new BackendApiCallerStockMgr(context, ContributorRole.None);


            // Modify for testing.
            stockOutput1.MvtDateTime = DateTime.Now;
            // Both timestamps are overwritten, so the stored movement date is the click time
            // rather than the date in the JSON.
            stockOutput2.MvtDateTime = DateTime.Now;

            // Neither task is awaited, so the click handler returns at once; an exception thrown
            // by either save is shown on the UI thread.
            Task.Factory.StartNew(BackendApiCaller_Task1).Unwrap().ContinueWith(ShowSaveError, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());

            // 5) It is possible to insert two new data at this point with the magic numbers :
            Task.Factory.StartNew(BackendApiCaller_Task2).Unwrap().ContinueWith(ShowSaveError, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());

            // The local functions capture the shared manager and the two DTOs; the value
            // SaveStockOutputAsync returns is discarded.
            async Task BackendApiCaller_Task1()
            {
                var filters = await backendApiCallerStockMgr.SaveStockOutputAsync(stockOutput1);
            }

            async Task BackendApiCaller_Task2()
            {
                var filters = await backendApiCallerStockMgr.SaveStockOutputAsync(stockOutput2);
            }
        }

        /// <summary>
        /// Runs on the UI synchronization context captured in the click handler; GetBaseException
        /// unwraps the AggregateException so the innermost error message is shown.
        /// </summary>
        private void ShowSaveError(Task task)
        {
            MessageBox.Show(this, task.Exception.GetBaseException().Message);
        }

        /// <summary>
        /// Starts two concurrent InsertAsync runs on pool threads; unlike the stock-output button,
        /// the returned tasks are neither unwrapped nor kept.
        /// </summary>
        private void StartInsertTasks()
        {
            Task.Factory.StartNew(InsertTask1);
            Task.Factory.StartNew(InsertTask2);
        }

        async Task InsertTask1()
        {
            await InsertAsync();
        }

        async Task InsertTask2()
        {
            await InsertAsync();
        }

        public async Task<List<string>> InsertAsync()
        {
            List<string> result = null;
            // Completes only after StartProcess has finished on a pool thread; an exception from
            // it surfaces through this await.
            await Task.Factory.StartNew(() => StartProcess());
            return result;
        }

        void StartProcess()
        {
            // Each run opens its own scope on its own thread; leaving the using block without
            // Complete rolls the insert back.
            using (var ts = new TransactionScope())
            {
                NormeLin.Helper.DebugCurrentTransaction(nameof(InsertAsync));
                var connection = new ParametredConnectionMsSql("<server>", "<database>", "<user>", "<password>", 1, 2);

                var stockTable = StockMovement_Factory.GetEmptyTable(connection);
                try
                {
                    // The row is built on the schema of the empty table, filled, then added with
                    // NewRow before Save writes the table.
                    var row = new StockMovement_Row(stockTable.GetTable());

                    row.STR_ID = 1;//cmt Must be set via API and sent through BR processes. This is PL storage.
                    row.LOC_ID = 38;//cmt Must be set via API and sent through BR processes. 
                    //Movement date
                    row.STM_DAT = DateTime.Now.RemoveMs();
                    //Movement type ( transfer and depot)
                    row.STA_ID = 94; //cmt PIckList
                    //Char last operation 
                    row.STM_TYP = "Test";

                    // This direct insert uses a positive quantity of 1, whereas the JSON movements
                    // above carry -1.
                    row.STM_QTY = 1;//cmt si null, il considère que c'est une AdjustmentQty

                    row.TRK_ID = 939;//cmt Must be set via API and sent through BR processes. 
                    row.CPY_ID = 1;//cmt Must be set via API and sent through BR processes. 
                    row.STM_LEN = 12100;
                    row.STM_WDT = 0;
                    row.STM_ORI = "Debug Stock Output";
                    stockTable.NewRow(row);

                    StockMovement_Factory.Save(stockTable, connection);

                    // Reached only when Save did not throw, so a failed save never commits.
                    ts.Complete();
                }
                catch (SP_SQLDatabaseException e)
                {
                    // SQL errors are logged and then rethrown with throw; so the original stack
                    // trace is kept.
                    ValvoNia.Base.Log.WriteLog(e);
                    throw;
                }
                catch
                {
                    // Any other exception is rethrown without logging.
                    throw;
                }
            }
        }
        #endregion

        private void InitializeAsyncLoaders(IEnumerable<IOrderDto> sampleOrders)
        {
            _orderList1 = OrderViewModelList.ToViewModelObjectList(sampleOrders);
            _orderList1[0].Number = "TestNumber1 async";
        }

        private void StartWaitingTask()
        {
            Task task = new Task(() =>
            {
                Thread.Sleep(10000);
                return;
            });
            // Et on démarre une nouvelle tâche après la fin de la première task
            task.ContinueWith((tsk) =>
            {
                this.Cursor = Cursors.Default;
                button4.Enabled = true;
            }, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start();
        }

        private void ButtonSaveDocuments_Click(object sender, EventArgs e)
        {
            // The grid's StartSaveDocuments call relies on the SavingDocumentsRequired handler
            // subscribed in Form1_Load.
            documentDataGridView.StartSaveDocuments();
        }

        private void ButtonLoadDocuments_Click(object sender, EventArgs e)
        {
            // The grid's StartLoadDocuments call relies on the LoadingDocumentsRequired handler
            // and on the origin set in the constructor.
            documentDataGridView.StartLoadDocuments();
        }

        private void ButtonDownloadDocuments_Click(object sender, EventArgs e)
        {
            // The button labelled Download Documents starts the two database insert tasks rather
            // than a download.
            StartInsertTasks();
        }

        private void ButtonGetAddresses_Click(object sender, EventArgs e)
        {
            // Runs synchronously on the UI thread, and the returned addresses are not used.
            NormeLin.Base.Address.Address_Factory.GetAddressesWithCountry(1, -1, -1, -1, AddressScope.All, null);
        }

        private void InitializeAsyncLoaders2(IEnumerable<IOrderDto> sampleOrders)
        {
            _orderList2 = OrderViewModelList.ToViewModelObjectList(sampleOrders);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is never assigned in this form, so the null check keeps Dispose from
                // throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Lays out the controls between SuspendLayout and ResumeLayout and wires button2 to the
        /// stock-output handler, button4 to load, button3 to save, button1 to the insert tasks,
        /// button6 to the address lookup, and the form's Load event to Form1_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.stockInformationSelectTextBoxControl1 = new SelectTextBoxControl();
            this.textBoxNumberEx2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.individualMaskedTextBoxEx1 = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.documentDataGridView = new DocumentListControl();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // textBoxNumber
            //
            this.textBoxNumber.Location = new System.Drawing.Point(60, 45);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Size = new System.Drawing.Size(259, 20);
            this.textBoxNumber.TabIndex = 1;
            //
            // stockInformationSelectTextBoxControl1
            //
            this.stockInformationSelectTextBoxControl1.BackColor = System.Drawing.Color.Transparent;
            this.stockInformationSelectTextBoxControl1.DisplayButton = true;
            this.stockInformationSelectTextBoxControl1.EnableButton = true;
            this.stockInformationSelectTextBoxControl1.ForbiddenChars = null;
            this.stockInformationSelectTextBoxControl1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.stockInformationSelectTextBoxControl1.Location = new System.Drawing.Point(60, 9);
            this.stockInformationSelectTextBoxControl1.ManageCompany = false;
            this.stockInformationSelectTextBoxControl1.MandatoryField = false;
            this.stockInformationSelectTextBoxControl1.Margin = new System.Windows.Forms.Padding(0);
            this.stockInformationSelectTextBoxControl1.MaxLength = 32767;
            this.stockInformationSelectTextBoxControl1.Name = "stockInformationSelectTextBoxControl1";
            this.stockInformationSelectTextBoxControl1.ReadOnly = false;
            this.stockInformationSelectTextBoxControl1.Size = new System.Drawing.Size(259, 22);
            this.stockInformationSelectTextBoxControl1.TabIndex = 0;
            this.stockInformationSelectTextBoxControl1.TitleTradKey = null;
            this.stockInformationSelectTextBoxControl1.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.stockInformationSelectTextBoxControl1_EntitiesListRequired);
            //
            // textBoxNumberEx2
            //
            this.textBoxNumberEx2.BackColor = System.Drawing.Color.White;
            this.textBoxNumberEx2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxNumberEx2.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxNumberEx2.ForeColor = System.Drawing.Color.Black;
            this.textBoxNumberEx2.Location = new System.Drawing.Point(60, 82);
            this.textBoxNumberEx2.Name = "textBoxNumberEx2";
            this.textBoxNumberEx2.Size = new System.Drawing.Size(259, 20);
            this.textBoxNumberEx2.TabIndex = 1;
            //
            // individualMaskedTextBoxEx1
            //
            this.individualMaskedTextBoxEx1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.individualMaskedTextBoxEx1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.individualMaskedTextBoxEx1.ButtonClear.Visible = true;
            this.individualMaskedTextBoxEx1.Location = new System.Drawing.Point(405, 12);
            this.individualMaskedTextBoxEx1.Name = "individualMaskedTextBoxEx1";
            this.individualMaskedTextBoxEx1.Size = new System.Drawing.Size(186, 19);
            this.individualMaskedTextBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.individualMaskedTextBoxEx1.TabIndex = 2;
            this.individualMaskedTextBoxEx1.Text = "";
            //
            // button2
            //
            this.button2.Location = new System.Drawing.Point(405, 37);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(142, 72);
            this.button2.TabIndex = 3;
            this.button2.Text = "Generate new stock mvt";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.buttonDorrevikOut_Click);
            //
            // button4
            //
            this.button4.Location = new System.Drawing.Point(553, 36);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(142, 72);
            this.button4.TabIndex = 3;
            this.button4.Text = "Load Documents";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.ButtonLoadDocuments_Click);
            //
            // documentDataGridView
            //
            this.documentDataGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.documentDataGridView.Location = new System.Drawing.Point(0, 129);
            this.documentDataGridView.Name = "documentDataGridView";
            this.documentDataGridView.SimpleMode = false;
            this.documentDataGridView.Size = new System.Drawing.Size(1083, 495);
            this.documentDataGridView.TabIndex = 4;
            this.documentDataGridView.ViewOnly = false;
            //
            // button3
            //
            this.button3.Location = new System.Drawing.Point(700, 36);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(142, 72);
            this.button3.TabIndex = 3;
            this.button3.Text = "Save Documents";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.ButtonSaveDocuments_Click);
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(848, 36);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(142, 72);
            this.button1.TabIndex = 3;
            this.button1.Text = "Download Documents";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ButtonDownloadDocuments_Click);
            //
            // button6
            //
            this.button6.Location = new System.Drawing.Point(996, 36);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 72);
            this.button6.TabIndex = 3;
            this.button6.Text = "Get Addresses";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.ButtonGetAddresses_Click);
            //
            // Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1083, 624);
            this.Controls.Add(this.documentDataGridView);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.individualMaskedTextBoxEx1);
            this.Controls.Add(this.textBoxNumberEx2);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.stockInformationSelectTextBoxControl1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private SelectTextBoxControl stockInformationSelectTextBoxControl1;
        private System.Windows.Forms.TextBox textBoxNumber;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxNumberEx2;
        private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv individualMaskedTextBoxEx1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button4;
        /// <summary>
        /// Despite its name, this field holds the DocumentListControl whose events drive the
        /// document handlers.
        /// </summary>
        private DocumentListControl documentDataGridView;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button6;
        #endregion
    }
}
