/*
 * Drives a stock tracking form: it binds a tracking view model's fields to text and measure boxes,
 * arranges the layout for either a profile or a product article, and shows the tracking's heats in
 * a grid that loads through begin, loading and completed events. The internal constructor takes a
 * context holding the tracking, unit, valuation flag and API caller, then sets the key, the layout
 * and the grid columns. Open builds the view model and starts the heat load. The load events build
 * the heat list from the view model, watch it for edits that enable saving, and lock the tab strip
 * and ribbon while loading. Saving sends the tracking id with its heats to the API and reloads the
 * grid from the returned tracking.
 */
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ElnoRa;
using ElnoRa.Data.Alridex.Stock.ViewModels;
using ValvoNia.Base.Collections;
using Jalvavel.Edition;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockTrackingManager : Jalvavel.Forms.Data.FormStandardForApiManager<FormStockTracking>
    {
        /// <summary>
        /// Created in Open from the context's tracking; it is the source for the form bindings and
        /// for the heats shown in the grid.
        /// </summary>
        TrackingViewModel viewModelObject;
        /// <summary>
        /// Heat list from the last successful grid load; SaveImpl reads it, so its edits are what
        /// gets saved.
        /// </summary>
        HeatViewModelList heats;
        StockTrackingContext stockTrackingContext;

        public FormStockTrackingManager()
        {
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
        }

        internal FormStockTrackingManager(StockTrackingContext stockTrackingContext) : this()
        {
            // Both the context and its tracking are required, because the key, the layout and the
            // grid setup below read the tracking at once.
            this.stockTrackingContext = stockTrackingContext ?? throw new ArgumentNullException(nameof(stockTrackingContext));

            if (this.stockTrackingContext.Tracking == null)
            {
                throw new ArgumentNullException(nameof(stockTrackingContext.Tracking));
            }

            SetCle1(this.stockTrackingContext.Tracking.Number);

            SetTrackingProfile();
            InitTrackingGrid();
        }
        #region Grid HEAT

        private void gridHeats_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // The grid's wait-animation flag decides here, so the tab strip and ribbon are
            // disabled while the load runs.
            EnableGridHeatControls();
        }

        private void gridHeats_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            ISortableBindingList bindingList = GetHeatBindingList();
            e.DataSource = bindingList;
        }

        private void gridHeats_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                // Detaching from the previous list before replacing it keeps an old list from
                // still enabling the save buttons and stops the handler from being attached twice.
                if (heats != null)
                {
                    heats.ListChanged -= heats_ListChanged;
                }

                // The cast gives null when the data source is not a HeatViewModelList, and then no
                // list is watched.
                heats = e.DataSource as HeatViewModelList;
                if (heats != null)
                {
                    heats.ListChanged += heats_ListChanged;
                }
            }

            // Runs after both an error and a success, so the controls are re-enabled either way.
            EnableGridHeatControls();
        }

        void heats_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only item edits, deletions and additions enable saving; resets, moves and descriptor
            // changes do not.
            if (e.ListChangedType == ListChangedType.ItemChanged ||
               e.ListChangedType == ListChangedType.ItemDeleted ||
               e.ListChangedType == ListChangedType.ItemAdded)
            {
                EnableSaveButtons();
            }
        }

        private bool IsGridHeatsLoading()
        {
            return Form.dgvHeats.EnableWaitAnim;
        }

        private void EnableGridHeatControls()
        {
            // The loading state is read before the call, and the same value is applied to both the
            // tab strip and the ribbon.
            var active = !IsGridHeatsLoading();

            Form.InvokeMethod(() =>
            {
                Form.tsGeneral.Enabled = active;
                RibbonToolPanel.TabEnabled = active;
            });
        }
        private void InitTrackingGrid()
        {
            BuildStockColumns.Heats(Form.dgvHeats);
        }
        #endregion
        #region Events
        private void HandleFormEvents()
        {

        }
        private void UnhandleFormEvents()
        {

        }
        private void ViewModelObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name goes to DoViewModelObjectPropertyChanged first, then the save
            // buttons are updated.
            DoViewModelObjectPropertyChanged(e.PropertyName);

            EnableSaveButtons();
        }

        private void DoViewModelObjectPropertyChanged(string propertyName = null)
        {

        }
        #endregion
        #region Methods
        ISortableBindingList GetHeatBindingList()
        {
            HeatDtoList heats = viewModelObject.ModelObject.Heats;
            // A null Heats collection becomes an empty list, so the grid always receives a list
            // rather than null.
            var heatDtoList = heats == null ? null : heats.ToList<IHeatDto>();
            heatDtoList = heatDtoList ?? new List<IHeatDto>();
            return HeatViewModelList.ToViewModelObjectList(heatDtoList, false);
        }
        #endregion
        #region Base overrides
        public override void Load()
        {
            base.Load();

            // All three measure boxes use the same unit from the context.
            Form.tbmWidth.SP_Unite = stockTrackingContext.ParamUnit;
            Form.tbmWeight.SP_Unite = stockTrackingContext.ParamUnit;
            Form.tbmLength.SP_Unite = stockTrackingContext.ParamUnit;
        }
        protected override void DoDelete(System.ComponentModel.CancelEventArgs e)
        {
            base.DoDelete(e);
        }
        protected override Func<SaveResult> GetSaveFunction()
        {
            return SaveImpl;
        }
        protected override void AfterCancel()
        {
            base.AfterCancel();

            // Reloads the grid from the view model's heats and leaves it out of edit mode while
            // still allowing editing.
            Form.dgvHeats.LoadDataAuto();
            Form.dgvHeats.EditGrid = false;
            Form.dgvHeats.CanEditGrid = true;
        }
        protected override void AfterSave(SaveResult saveResult = null)
        {
            base.AfterSave(saveResult);

            // With a null saveResult or a Dto that is not an ITrackingDto, this is null and the
            // grid is not refreshed.
            var modified = (saveResult?.Dto ?? null) as ITrackingDto;
            if (modified != null)
            {
                // The returned heats are stored on the model first, because the reload below
                // builds its list from viewModelObject.ModelObject.Heats.
                viewModelObject.ModelObject.Heats = modified.Heats;

                Form.dgvHeats.CanEditGrid = true;
                Form.dgvHeats.LoadDataAuto();
                Form.dgvHeats.EditGrid = false;
            }
        }
        protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            // The list holds at most one entry, the context's tracking; without a context or a
            // tracking it is empty.
            ITrackingDto stockTracking = null;
            if (this.stockTrackingContext != null)
            {
                stockTracking = this.stockTrackingContext.Tracking;
            }

            if (stockTracking != null)
            {
                var resourctDtoList = new List<ITrackingDto>() { stockTracking };

                return TrackingViewModelList.ToViewModelObjectList(resourctDtoList, this.stockTrackingContext.IsValuationEnabled);
            }

            return new TrackingViewModelList();
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvHeats.LoadingDataAuto += gridHeats_LoadingDataAuto;
            Form.dgvHeats.LoadDataAutoCompleted += gridHeats_LoadDataAutoCompleted;
            Form.dgvHeats.BeginLoadDataAuto += gridHeats_BeginLoadDataAuto;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvHeats.LoadingDataAuto -= gridHeats_LoadingDataAuto;
            Form.dgvHeats.LoadDataAutoCompleted -= gridHeats_LoadDataAutoCompleted;
            Form.dgvHeats.BeginLoadDataAuto -= gridHeats_BeginLoadDataAuto;
        }
        protected override void New(IViewModelObjectBase entity1, string newEntityName)
        {
            base.New(entity1, newEntityName);
            SetCpyId(entity1);
        }
        protected override void Open(IViewModelObjectBase entity1, IViewModelObjectBase entity2)
        {
            // Only entity1 is passed to the base; entity2 is not used.
            base.Open(entity1);

            SetCpyId(entity1);

            Form.dgvHeats.LoadDataAuto();

            // The view model comes from the context's tracking, not from entity1.
            viewModelObject = new TrackingViewModel(stockTrackingContext.IsValuationEnabled, stockTrackingContext.Tracking);
        }
        protected override void BeforeClose(CancelEventArgs e)
        {
            base.BeforeClose(e);

            ClearDataBindings();
            UnhandleFormEvents();
        }
        protected override void SetDataBindings()
        {
            // Clearing first keeps repeated calls from stacking duplicate bindings on the same
            // controls.
            ClearDataBindings();

            AddViewModelDataBinding(Form.tbxNumber, "Text", nameof(viewModelObject.Number));
            AddViewModelDataBinding(Form.tbxProfile, "Text", nameof(viewModelObject.ProfileName));
            AddViewModelDataBinding(Form.tbxMaterial, "Text", nameof(viewModelObject.MaterialName));
            AddViewModelDataBinding(Form.tbxTreatment, "Text", nameof(viewModelObject.TreatmentName));
            AddViewModelDataBinding(Form.tbxComment, "Text", nameof(viewModelObject.Comment));
            AddViewModelDataBinding(Form.tbxRollingNumber, "Text", nameof(viewModelObject.RollingNumber));
            AddViewModelDataBinding(Form.tbxProduct, "Text", nameof(viewModelObject.ProductName));
            AddViewModelDataBinding(Form.tbxQuantity, "Text", nameof(viewModelObject.Quantity));
            // Measure boxes bind their SP_Val property, not Text.
            AddViewModelDataBinding(Form.tbmLength, "SP_Val", nameof(viewModelObject.Length));
            AddViewModelDataBinding(Form.tbmWidth, "SP_Val", nameof(viewModelObject.Width));
            AddViewModelDataBinding(Form.tbmWeight, "SP_Val", nameof(viewModelObject.Weight));

            // The binding source is pointed at the view model after all bindings are added.
            Form.bsViewModel.DataSource = viewModelObject;
        }
        #endregion
        #region Métodes privées
        void SetTrackingProfile()
        {
            // The profile case wins: a positive ProfileId shows profile, material and treatment on
            // rows 1 to 3, plus length and width, hides the product, and puts weight on row 3 (top
            // 128).
            var productId = stockTrackingContext.Tracking.StockArticle.ProfileId;
            if (productId != null && productId > 0)
            {
                var row = 1;
                Form.lblProfile.Visible = true;
                Form.lblProfile.Top = GetCtrlTop(row);
                Form.tbxProfile.Visible = true;
                Form.tbxProfile.Top = GetCtrlTop(row);
                row++;

                Form.lblMaterial.Visible = true;
                Form.lblMaterial.Top = GetCtrlTop(row);
                Form.tbxMaterial.Visible = true;
                Form.tbxMaterial.Top = GetCtrlTop(row);
                row++;

                Form.lblTreatment.Visible = true;
                Form.lblTreatment.Top = GetCtrlTop(row);
                Form.tbxTreatment.Visible = true;
                Form.tbxTreatment.Top = GetCtrlTop(row);

                Form.lblProduct.Visible = false;
                Form.tbxProduct.Visible = false;
                Form.lblLength.Visible = true;
                Form.tbmLength.Visible = true;
                Form.lblWidth.Visible = true;
                Form.tbmWidth.Visible = true;
                Form.lblWeight.Top = GetCtrlTop(3);
                Form.tbmWeight.Top = GetCtrlTop(3);

                return;
            }

            // Reached only when ProfileId is null or not positive. A positive ProductId shows only
            // the product and weight on row 1 (top 50). When neither id is positive, the designer
            // layout stays as it is.
            productId = stockTrackingContext.Tracking.StockArticle.ProductId;
            if (productId != null && productId > 0)
            {
                Form.lblProfile.Visible = false;
                Form.tbmWidth.Visible = false;
                Form.lblProduct.Top = GetCtrlTop(1);
                Form.tbxMaterial.Visible = false;
                Form.lblMaterial.Visible = false;
                Form.tbxProfile.Visible = false;
                Form.tbxTreatment.Visible = false;
                Form.lblTreatment.Visible = false;

                Form.lblProduct.Visible = true;
                Form.lblWidth.Visible = false;
                Form.lblWeight.Top = GetCtrlTop(1);
                Form.tbmLength.Visible = false;
                Form.tbxProduct.Visible = true;
                Form.lblLength.Visible = false;
                Form.tbxProduct.Top = GetCtrlTop(1);
                Form.tbmWeight.Top = GetCtrlTop(1);
            }
        }
        SaveResult SaveImpl()
        {
            // Only the id and the heat list are sent. Cast<HeatDto> throws InvalidCastException if
            // any model item is not a HeatDto.
            ITrackingDto trackingDto = new TrackingDto
            {
                Id = viewModelObject.Id,
                Heats = new HeatDtoList(heats.ToModelList().Cast<HeatDto>())
            };

            // A null response or an empty list makes the save return null instead of a SaveResult.
            var tracking = stockTrackingContext.StockMgrApiCaller.SaveTrackingHeats(new List<ITrackingDto>() { trackingDto })?.FirstOrDefault();
            return tracking == null ? null : new SaveResult(tracking, tracking.Id);
        }
        /// <summary>
        /// Row tops are 11 plus 39 per row: row 1 gives 50, row 2 gives 89 and row 3 gives 128.
        /// </summary>
        internal static int GetCtrlTop(int rowIdx)
        {
            int marginTop = 11;
            int offSetY = 39;
            return marginTop + rowIdx * offSetY;
        }
        #endregion
    }
}
