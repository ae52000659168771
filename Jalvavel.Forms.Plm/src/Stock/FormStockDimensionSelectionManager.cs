/*
 * Drives a dialog that lists the stock levels a feedback bar can be taken from and returns the row
 * the user picks. The grid's auto-load cycle calls FillStockByFilter, which builds a filter from
 * the bar's material, profile, treatment, dimensions and date, the location, contract and project
 * pickers and the optional tolerance. It then queries the stock API and lowers each quantity by
 * the outputs the context has already claimed. The load's begin and completion events toggle the
 * toolbar and OK button through EnableHandleEvents. OK or a double-click stores the chosen row in
 * SelectedStockLevelViewModel and closes the form with DialogResult.OK.
 */
namespace Jalvavel.Forms.Plm.Stock
{
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ZalneBex.Enums;
    using ZalneBex.Stock;
    using Jalvavel.Processes.Api.Model.ViewModels;
    using Jalvavel.Processes.Base.BackendApi;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Transactions;
    using System.Windows.Forms;

    public class FormStockDimensionSelectionManager : FormManager<FormStockDimensionSelection>
    {
        #region Members

        /// <summary>
        /// Supplies the API callers, company id, tolerance, equivalence flags and already selected
        /// outputs; it is set only by the internal constructor, which the other methods assume was
        /// used.
        /// </summary>
        private Forms.Plm.Stock.Contexts.FeedbackBarStockContext _stockContext;
        private FeedbackBarStockViewModel _feedbackBarStockViewModel;

        #endregion

        #region Properties

        /// <summary>
        /// Stays null on cancel, and also when the selected row's bound item is not a
        /// StockLevelViewModel, because of the as cast.
        /// </summary>
        internal ViewModels.StockLevelViewModel SelectedStockLevelViewModel { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Single selection lets EnterOutputSelection take row 0 as the choice, and OK stays
        /// disabled until a completed load finds a current row.
        /// </summary>
        public FormStockDimensionSelectionManager()
        {
            Form.dgvAvailableStock.MultiSelect = false;

            Form.btnOk.Enabled = false;

            Form.chkTolerance.Checked = true;
        }
        /// <summary>
        /// Chains to the parameterless constructor so its defaults apply first. For a plate offcut
        /// (for example PlateOffcutId 12), tolerance is forced on and the checkbox and its spacer
        /// are hidden, so FillStockByFilter always sends the tolerance for offcuts.
        /// </summary>
        internal FormStockDimensionSelectionManager(Contexts.FeedbackBarStockContext stockContext) : this()
        {
            _stockContext = stockContext;
            _feedbackBarStockViewModel = _stockContext.FeedbackBarStockViewModel;

            if (_feedbackBarStockViewModel.PlateOffcutId.ToInt32(0) > 0)
            {
                Form.chkTolerance.Checked = true;
                Form.chkTolerance.Visible = false;
                Form.lblSpace.Visible = false;
            }
        }

        #endregion

        #region Commands

        #region Handle Data Grid View Event

        private void OnBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // The grid's wait animation is already running at this point, so this disables the
            // toolbar and OK for the duration of the load.
            EnableHandleEvents();
        }

        private void OnLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Never receives null, because FillStockByFilter falls back to an empty list.
            e.DataSource = FillStockByFilter();
        }

        private void OnLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if(e.Error is ApiException exc)
                {
                    // A NotFound result means nothing matched and is not shown; the check compares
                    // the error's string result with the enum name, and errors that are not
                    // ApiException are not shown here.
                    if (((ApiException<string>)exc).Result != ZalneBex.Enums.ErrorCode.NotFound.ToString())
                        ElnoRa.Data.MessageBox.Show(e.Error);
                }
                
            }
            if (Form.bsAvailableStock.DataSource != null)
                Form.bsAvailableStock.ResetCurrentItem();

            // Runs after loading ends, so the toolbar comes back and OK is enabled only if the new
            // list has a current row.
            EnableHandleEvents();
            FillOuputList();
            Form.ActiveControl = Form.dgvAvailableStock;
        }

        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EnterOutputSelection();
        }

        #endregion

        private void OnContractEntityListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // The list is fetched only when the picker asks for it, then wrapped in view models.
            var apiList = _stockContext.StockMgrApiCaller.GetContractsList(_stockContext.CompanyId, ZalneBex.Enums.ProjectManager.ContractExpandMode.None);
            e.Entities = ViewModels.ContractViewModelList.ToViewModelObjectList(apiList, false);
        }
        
        private void OnProjectEntityListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var apiList = _stockContext.StockMgrApiCaller.GetProjectsList(_stockContext.CompanyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.None);
            e.Entities = ViewModels.ProjectViewModelList.ToViewModelObjectList(apiList, false);
        }

        private void OnLocationEntityListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            int exceptionalLocationId = -1;
            var apiList = _stockContext.BaseInfoApiCaller.GetLocationsList(_stockContext.CompanyId, exceptionalLocationId);
            e.Entities = ViewModels.LocationViewModelList.ToViewModelObjectList(apiList, false);
        }

        private void OnSearch(object sender, EventArgs e)
        {
            Search();
        }

        private void OnOkCommand(object sender, EventArgs e)
        {
            EnterOutputSelection();
        }

        private void OnCancelCommand(object sender, EventArgs e)
        {
            // Cancelling leaves SelectedStockLevelViewModel unset.
            Form.DialogResult = DialogResult.Cancel;
            Form.Close();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs from Load. The column set depends on the stock-level management mode, and the
        /// tolerance label shows two decimals (for example a tolerance of 2.5 reads "Tolérances:
        /// 2.50").
        /// </summary>
        private void Init()
        {
            StockLevelManagement smm = _stockContext.StockLevelManagement;

            BuildStockColumns.AvailableStockForOutput(
                Form.dgvAvailableStock,
                smm,
                Param.EquivProfile,
                Param.EquivNuance,
                true);

            double tolerenceInPercent = _stockContext.Tolerance;
            Form.chkTolerance.Text = Traduction.TradWord("Tolérances") + ": " + tolerenceInPercent.ToString("0.00");

            // Contract mode shows only the contract picker, pre-filled from the bar; project mode
            // shows only the project picker; any other mode leaves both as the designer set them.
            if (smm == StockLevelManagement.Contract)
            {
                Form.lblContract.Visible = true;
                Form.stbcContract.SelectedEntity = _feedbackBarStockViewModel.Contract;
                Form.controlContainerContract.Visible = true;
                Form.controlContainerProject.Visible = false;
                Form.lblProject.Visible = false;
            }
            else if (smm == StockLevelManagement.Project)
            {
                Form.lblContract.Visible = false;
                Form.controlContainerContract.Visible = false;
                Form.lblProject.Visible = true;
                Form.stbcProject.SelectedEntity = _feedbackBarStockViewModel.Project;

                Form.controlContainerProject.Visible = true;
            }
        }

        private void EnterOutputSelection()
        {
            var list = Form.dgvAvailableStock.SelectedRow;
            // With no selected row nothing happens and the dialog stays open.
            if (list != null && list.Count > 0)
            {
                Form.DialogResult = DialogResult.OK;
                // The result is only read by the caller after the dialog returns OK, so setting it
                // after DialogResult is harmless.
                SelectedStockLevelViewModel = Form.dgvAvailableStock.SelectedRow[0].DataBoundItem as ViewModels.StockLevelViewModel;
                Form.Close();
            }
        }

        private void Search()
        {
            Form.dgvAvailableStock.LoadDataAuto();
        }

        private bool IsLoadingData()
        {
            // The wait-animation flag serves as the loading indicator.
            return Form.dgvAvailableStock.EnableWaitAnim;
        }

        private void EnableHandleEvents()
        {
            bool enabled = !IsLoadingData();
            // The updates go through the form's InvokeMethod, so they can be issued from the
            // grid's load events.
            Form.InvokeMethod(() =>
            {
                Form.barTools.Enabled = enabled;
                Form.btnOk.Enabled = enabled && Form.bsAvailableStock.Count > 0 && Form.bsAvailableStock.Current != null;
            });
        }

        private void FillOuputList()
        {
            string etat = Traduction.TradWord("trouvé(s)");

            // Produces text such as "3 trouvé(s)", with the word translated.
            Form.lblState.Text = string.Format("{0} {1}", Form.bsAvailableStock.Count, etat);
        }

        /// <summary>
        /// Returns the rows that can still serve as outputs. On any exception the error is reported
        /// (except NotFound) and an empty list is returned instead of null.
        /// </summary>
        private ValvoNia.Base.Collections.ISortableBindingList FillStockByFilter()
        {
            ViewModels.StockLevelViewModelList stockLevelViewModelList = null;

            try
            {
                // A null treatment id becomes 0.
                StockLevelFilterDto stockLevelFilter = new StockLevelFilterDto()
                {
                    MaterialId = _feedbackBarStockViewModel.ModelObject.MaterialId,
                    ProfileId = _feedbackBarStockViewModel.ModelObject.ProfileId,
                    DateTime = _feedbackBarStockViewModel.DateTime,
                    Length = _feedbackBarStockViewModel.Length,
                    Width = _feedbackBarStockViewModel.Width,
                    TreatmentId = _feedbackBarStockViewModel.ModelObject.TreatmentId.ToInt32(0),
                    ProfileEquivalence = _stockContext.ProfileEquivalenceEnabled,
                    MaterialEquivalence = _stockContext.MaterialEquivalenceEnabled,
                    PlateOffcutId = _feedbackBarStockViewModel.PlateOffcutId,
                    CompanyId = _stockContext.CompanyId,
                };

                // Set location filter
                stockLevelFilter.LocationId = (Form.stbcLocation.SelectedEntity?.Id).ToInt32(0);

                // Set contract filter
                stockLevelFilter.ContractId = (Form.stbcContract.SelectedEntity?.Id).ToInt32(0);

                // Set project filter
                stockLevelFilter.ProjectId = (Form.stbcProject.SelectedEntity?.Id).ToInt32(0);

                // When unchecked, Tolerance keeps the DTO's default.
                if (Form.chkTolerance.Checked)
                {
                    stockLevelFilter.Tolerance = _stockContext.Tolerance;
                }

                stockLevelViewModelList = ViewModels.StockLevelViewModelList.ToViewModelObjectList(_stockContext.StockMgrApiCaller.GetStockLevelsForAutoOutputFix(stockLevelFilter), _stockContext.IsValuationEnabled, true);
            }

            catch (ApiException exception)
            {
                // NotFound leaves the list null, which the final return turns into an empty list
                // with no message.
                if (exception.StatusCode != HttpStatusCode.NotFound)
                { ElnoRa.MessageBox.Show(exception); }
            }

            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }

            // Remove originals that must not be used as outputs
            if (stockLevelViewModelList?.Count > 0)
            {
                // Subtracts the selections already made in this session so the same stock is not
                // offered twice. For example, a level with quantity 3 used twice shows 1, and one
                // used three times drops to 0 and is removed.
                if (_stockContext.SelectedOutputs?.Count > 0)
                {
                    var list = new ViewModels.StockLevelViewModelList(false);
                    foreach (var stockLevel in stockLevelViewModelList)
                    {
                        // Number of times used as an output
                        int count = _stockContext.SelectedOutputs.Count(output => stockLevel.ModelObject as StockLevelDto == output.OutputStockLevel);
                        // The ModelObject is matched against each output's OutputStockLevel with
                        // ==.
                        if (count > 0)
                        {
                            stockLevel.ModelObject.StockQuantity -= count;
                            if (stockLevel.ModelObject.StockQuantity <= 0)
                                list.Add(stockLevel);

                            // Copy StockQuantity from dtoModel to viewModel
                            stockLevel.StockQuantity = stockLevel.ModelObject.StockQuantity;
                        }
                    }

                    // Removal happens in a second pass, since removing items during the first
                    // foreach would invalidate its enumerator.
                    foreach (var stockLevel in list)
                        stockLevelViewModelList.Remove(stockLevel);
                }
            }

            return stockLevelViewModelList ?? new ViewModels.StockLevelViewModelList(false);
        }

        #endregion

        #region Overriden methods

        public override void Load()
        {
            // Init runs after base.Load.
            base.Load();

            Init();
        }

        public override DialogResult ShowDialog()
        {
            // Formats lengths with two decimals, a dot separator and the context's unit setting.
            UnitConverter uc = new UnitConverter(2, DecimalSeparator.Dot, _stockContext.ParamUnit, MeasurementType.Length);

            string dim = uc.SetVal(_feedbackBarStockViewModel.Length);

            // A null conversion result becomes an empty string, so the title never contains
            // "null".
            if (dim == null)
                dim = "";

            string title = dim;

            // The unit label is appended only for metric values (the imperial feet-and-inches text carries its own marks).
            if (uc.SP_Unite == Unite.Metrique)
                title += " " + uc.sLibUnit();

            // The width part, and the offcut name, are added only for two-dimensional stock. A
            // metric bar gives "Length unit x Width unit - OffcutName".
            if (_feedbackBarStockViewModel.Width > 0)
            {
                title += " x " + uc.SetVal(_feedbackBarStockViewModel.Width);

                if (uc.SP_Unite == Unite.Metrique)
                    title += " " + uc.sLibUnit();

                if (_feedbackBarStockViewModel.PlateOffcutId.ToInt32(0) > 0)
                    title += " - " + _feedbackBarStockViewModel.PlateOffcutName;
            }

            SetTitle(Traduction.TradWord("Dimensions matières disponibles") + @" : " + _feedbackBarStockViewModel.DisplayName + " - " + title);

            return base.ShowDialog();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvAvailableStock.BeginLoadDataAuto += OnBeginLoadDataAuto;
            Form.dgvAvailableStock.LoadingDataAuto += OnLoadingDataAuto;
            Form.dgvAvailableStock.LoadDataAutoCompleted += OnLoadDataAutoCompleted;
            // Removing a new delegate in UnhandleEvents still works, because delegates are equal
            // when their target and method match.
            Form.dgvAvailableStock.CellDoubleClick += new DataGridViewCellEventHandler(OnCellDoubleClick);

            Form.btnSearch.Click += OnSearch;
            Form.btnCancel.Click += OnCancelCommand;
            Form.btnOk.Click += OnOkCommand;

            Form.stbcProject.EntitiesListRequired += OnProjectEntityListRequired;
            Form.stbcContract.EntitiesListRequired += OnContractEntityListRequired;
            Form.stbcLocation.EntitiesListRequired += OnLocationEntityListRequired;

        }

        /// <summary>
        /// Mirrors HandleEvents one for one, so the handlers do not fire twice if the events are
        /// wired again.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvAvailableStock.BeginLoadDataAuto -= OnBeginLoadDataAuto;
            Form.dgvAvailableStock.LoadingDataAuto -= OnLoadingDataAuto;
            Form.dgvAvailableStock.LoadDataAutoCompleted -= OnLoadDataAutoCompleted;
            Form.dgvAvailableStock.CellDoubleClick -= new DataGridViewCellEventHandler(OnCellDoubleClick);

            Form.btnSearch.Click -= OnSearch;
            Form.btnCancel.Click -= OnCancelCommand;
            Form.btnOk.Click -= OnOkCommand;

            Form.stbcProject.EntitiesListRequired -= OnProjectEntityListRequired;
            Form.stbcContract.EntitiesListRequired -= OnContractEntityListRequired;
            Form.stbcLocation.EntitiesListRequired -= OnLocationEntityListRequired;
        }

        #endregion
    }
}
