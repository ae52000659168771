/*
 * Runs the storage-threshold screen. It loads the company's threshold rows from the stock API into
 * the grid and lets the user tick rows. It then copies the storage and location chosen in the
 * search panel onto the ticked rows, and sends the whole list back on save. Every reload goes
 * through the grid's auto-load cycle: BeginLoadDataAuto unhooks the list's change handler,
 * LoadingDataAuto fetches and wraps the rows, and LoadDataAutoCompleted stores them in _thresholds
 * and hooks the handler again. The _thresholds field is shared by the apply, selection and save
 * code, and it stays null until a load returns a StorageThresholdViewModelList. Each subscription
 * made in HandleEvents is removed in UnhandleEvents.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Logic.Mappers.Stock;
using ZalneBex.Base;
using ZalneBex.Stock;
using Jalvavel.Processes.Base.BackendApi;

#endregion

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockThresholdsManager : FormStandardForApiManager<FormStockThresholds>
    {
        /// <summary>
        /// Holds a StockArticleContext that wraps the base context, and supplies the stock API
        /// caller, company id and display unit used for loading, saving and grid columns.
        /// </summary>
        private StockContext _stockContext;
        private StorageThresholdViewModelList _thresholds;
        /// <summary>
        /// An empty article view model that serves only as the binding target for the search
        /// panel's storage and location selections read by the apply button.
        /// </summary>
        private readonly StockArticleViewModel smAPE = new StockArticleViewModel(new StockArticleDto());

        public FormStockThresholdsManager()
        {
            // The search panel starts open. Apply stays disabled until rows are loaded and at
            // least one is selected.
            Form.SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Ouvert;
            Form.btnApply.Enabled = false;

            var stockMgrCaller = new BackendApiCallerStockMgr(PlmContext, ContributorRole.User);

            var stockContext = new StockContext(BaseInfoApiCaller, stockMgrCaller, PlmContext.CpyId, PlmContext.UserId);
            // The context must exist before InitDataGridView, because the grid columns are built
            // from its display unit.
            _stockContext = new StockArticleContext(stockContext);

            InitDataGridView();
        }

        protected override void BeforeClose(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeClose(e);
            ClearDataBindings();
        }

        protected override void AfterCancel()
        {
            base.AfterCancel();

            // Both selections and their cached entity lists are dropped, so the next dropdown
            // request fetches fresh storages and locations.
            Form.stbcStorage.Clear();
            Form.stbcStorage.ClearEntitiesCache();
            Form.stbcLocation.Clear();
            Form.stbcLocation.ClearEntitiesCache();

            RefreshDataAll();
        }

        protected override bool DoSave()
        {
            // Passed to the save call unchanged. The current thresholds list is not counted.
            const int cUpdatedArticlesCount = -1;

            List<IStorageThresholdSaveDto> bradavanThresholds = null;

            if (_thresholds != null)
                bradavanThresholds = StorageThresholdMapper.ToSaveDtoList(_thresholds.ToModelList());

            // When nothing has been loaded, an empty list is sent instead of null.
            if (bradavanThresholds == null)
                bradavanThresholds = new List<IStorageThresholdSaveDto>();

            // Cast requires every mapped element to be a StorageThresholdSaveDto. Any other
            // element throws InvalidCastException once the sequence is enumerated.
            _stockContext.StockMgrApiCaller.SaveStorageThresholds(_stockContext.CompanyId, cUpdatedArticlesCount, true,
                bradavanThresholds.Cast<StorageThresholdSaveDto>());

            return base.DoSave();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.stbcStorage.EntitiesListRequired += StbcStorage_EntitiesListRequired;
            Form.stbcLocation.EntitiesListRequired += StbcLocation_EntitiesListRequired;

            // -- Refresh information
            Form.btnRefresh.Click += btnRefresh_Click;

            // -- Suppression contenu panel rechercher
            Form.btnClear.Click += btnClear_Click;

            Form.btnApply.Click += btnApply_Click;
            Form.btnInvert.Click += btnInvert_Click;
            Form.btnUnSelect.Click += btnUnSelect_Click;
            Form.btnSelect.Click += btnSelect_Click;

            Form.dgvThresholds.ClickBtnNew += dgvThresholds_ClickBtnNew;
            Form.dgvThresholds.BeginLoadDataAuto += dgvThresholds_BeginLoadDataAuto;
            Form.dgvThresholds.LoadingDataAuto += dgvThresholds_LoadingDataAuto;
            Form.dgvThresholds.LoadDataAutoCompleted += dgvThresholds_LoadDataAutoCompleted;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.stbcStorage.EntitiesListRequired -= StbcStorage_EntitiesListRequired;
            Form.stbcLocation.EntitiesListRequired -= StbcLocation_EntitiesListRequired;

            Form.btnRefresh.Click -= btnRefresh_Click;
            Form.btnClear.Click -= btnClear_Click;
            Form.btnApply.Click -= btnApply_Click;

            Form.btnInvert.Click -= btnInvert_Click;
            Form.btnUnSelect.Click -= btnUnSelect_Click;
            Form.btnSelect.Click -= btnSelect_Click;

            Form.dgvThresholds.ClickBtnNew -= dgvThresholds_ClickBtnNew;
            Form.dgvThresholds.BeginLoadDataAuto -= dgvThresholds_BeginLoadDataAuto;
            Form.dgvThresholds.LoadingDataAuto -= dgvThresholds_LoadingDataAuto;
            Form.dgvThresholds.LoadDataAutoCompleted -= dgvThresholds_LoadDataAutoCompleted;
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            RefreshDataAll();
        }

        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            // Only a closed article element form that reports an action other than Undefined
            // triggers a reload. Closing it without acting leaves the grid as it is.
            if (managedForm is FormStockArtElementManager frmMgr)
            {
                if (frmMgr.LastAction != Jalvavel.Forms.Data.FormStandardAction.Undefined)
                {
                    RefreshDataAll();
                }
            }
        }

        protected override void SetDataBindings()
        {
            ClearDataBindings();

            #region -- Panel rechecher--

            Form.bsStockArt.DataSource = smAPE;

            // Both select boxes write their SelectedEntity into smAPE through bsStockArt, so the
            // panel's choices live on that placeholder object.
            AddDataBinding(Form.stbcStorage, "SelectedEntity", Form.bsStockArt, nameof(smAPE.Storage));
            AddDataBinding(Form.stbcLocation, "SelectedEntity", Form.bsStockArt, nameof(smAPE.Location));

            #endregion
        }

        private void InitDataGridView()
        {
            // Columns include the stock article and use the check box images for the selection
            // column.
            BuildStockColumns.StorageThresholds(Form.dgvThresholds, _stockContext.DisplayUnit, 
                Form.ilCheckBoxImages, showStockArticle: true);
        }

        private void EnableSaveButtons()
        {
            // Apply is allowed only while the grid is idle and there is no pending save. For
            // example, an idle grid with tsBtnSave enabled gives false, which also disables the
            // ribbon tab.
            var bApplyEnabled = !IsBusy() && !Form.tsBtnSave.Enabled;

            RibbonToolPanel.TabEnabled = bApplyEnabled;

            // Even when the form is idle, apply needs a loaded list with at least one selected
            // row.
            var bAU = !bApplyEnabled ? false : ((_thresholds == null) ? false : _thresholds.HasSelected);
            Form.btnApply.Enabled = bAU;
        }

        private bool IsBusy()
        {
            // The grid's wait animation is the only busy signal, and it is on during the auto-load
            // cycle.
            return Form.dgvThresholds.EnableWaitAnim;
        }

        #region -- Event Handling --

        private void StbcStorage_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // The storage dropdown fetches its list from the API each time the control asks for
            // it.
            var bradavanStorages = BaseInfoApiCaller.GetStoragesList(CpyId);

            e.Entities = StorageViewModelList.ToViewModelObjectList(bradavanStorages, false);
        }

        private void StbcLocation_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // Stays -1 when no storage is picked or the pick is not an IStorageDto. Otherwise
            // locations are requested for the picked storage's id.
            var iStoId = -1;

            if (Form.stbcStorage.SelectedEntity != null)
            {
                var sto = Form.stbcStorage.SelectedEntity as IStorageDto;

                if (sto != null)
                    iStoId = sto.Id;
            }

            var bradavanLocations = BaseInfoApiCaller.GetLocationsList(CpyId, iStoId);

            e.Entities = LocationViewModelList.ToViewModelObjectList(bradavanLocations, false);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshDataAll();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            Form.stbcStorage.SelectedEntity = null;
            Form.stbcLocation.SelectedEntity = null;
        }

        private void btnApply_Click(object sender, System.EventArgs e)
        {
            if (_thresholds.Count > 0)
            {
                foreach (var item in _thresholds)
                {
                    if (item.Selected)
                    {
                        // Each selected row gets the model objects behind the panel's storage and
                        // location. A missing pick, or one of another type, passes null for that
                        // value.
                        item.SetStorageAndLocation(Form.stbcStorage.SelectedEntity as StorageViewModel == null ? null : (Form.stbcStorage.SelectedEntity as StorageViewModel).ModelObject, Form.stbcLocation.SelectedEntity as LocationViewModel == null ? null : (Form.stbcLocation.SelectedEntity as LocationViewModel).ModelObject);
                    }
                }

                // Repaints the grid so the changed storage and location values show.
                Form.dgvThresholds.Refresh();
            }
        }

        private void btnInvert_Click(object sender, System.EventArgs e)
        {
            if (_thresholds != null)
                _thresholds.InvertAll();
        }

        private void btnUnSelect_Click(object sender, System.EventArgs e)
        {
            if (_thresholds != null)
                _thresholds.UnselectAll();
        }

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            if (_thresholds != null)
                _thresholds.SelectAll();
        }

        private void dgvThresholds_ClickBtnNew(object sender, System.EventArgs e)
        {
            CreerArticleHandmade(true);
        }

        private void dgvThresholds_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Unhooking the old list keeps the reload from firing change handling on rows that are
            // being replaced.
            if (_thresholds != null)
                _thresholds.ListChanged -= _thresholds_ListChanged;

            EnableSaveButtons();
        }

        private void dgvThresholds_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            var iSortableBindingList = LoadStorageThresholds();

            e.DataSource = iSortableBindingList;
        }

        private void dgvThresholds_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // On error, _thresholds keeps the previous list, and that list is hooked again just
            // below.
            if (e.Error != null)
                ElnoRa.Data.MessageBox.Show(e.Error);
            else
                _thresholds = e.DataSource as StorageThresholdViewModelList;

            // The handler is attached only after loading finishes, so changes made while building
            // the list are not tracked.
            if (_thresholds != null)
                _thresholds.ListChanged += _thresholds_ListChanged;

            EnableSaveButtons();
            UpdateResultCount();
        }

        private void _thresholds_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                case ListChangedType.ItemMoved:
                case ListChangedType.ItemChanged:
                    {
                        if (e.ListChangedType == ListChangedType.ItemChanged)
                        {
                            // A change to the Selected property only updates the apply button. It
                            // does not re-enable saving or recount the rows.
                            if (((e.PropertyDescriptor == null ? null : e.PropertyDescriptor.Name) ?? string.Empty) == "Selected")
                            {
                                RefreshControlsSelectedObject(e.PropertyDescriptor.Name);
                                break;
                            }
                        }

                        // Calls the base class version, not this class's private
                        // EnableSaveButtons, for edits, additions, deletions and moves.
                        base.EnableSaveButtons();
                        UpdateResultCount();
                    }
                    break;

            }
        }

        #endregion

        #region -- Data Loading / Processing --

        private ISortableBindingList LoadStorageThresholds()
        {
            // Passed as the article id to the threshold list call.
            const int cDefaultArticleId = -1;

            var thresholdDtos = _stockContext.StockMgrApiCaller.GetStorageThresholdList(
                _stockContext.CompanyId, cDefaultArticleId);

            var iSortableBindingList = StorageThresholdViewModelList.ToViewModelObjectList(
                thresholdDtos, Form.dgvThresholds.Function, _stockContext.DisplayUnit);

            return iSortableBindingList;
        }

        private void UpdateResultCount()
        {
            string strCountThresholdsCaption = string.Empty;

            // The count and the translated word are both inserted into the format string.
            strCountThresholdsCaption = string.Format("{0} {1}", Form.bsThresholds.Count,
                     Traduction.TradWord("result"));

            // The caption is the bsThresholds count, a space and the translated word. For example,
            // twelve rows give "12 " followed by the translation.
            SetStateString(strCountThresholdsCaption);

        }
        #endregion

        #region -- Data (Re)Loading --

        private void RefreshDataAll()
        {
            // Starting an auto-load raises the begin, loading and completed events handled above,
            // in that order.
            Form.dgvThresholds.LoadDataAuto();
        }

        #endregion

        #region -- Data Manipulation --

        private bool CreerArticleHandmade(bool bCreationMode = false)
        {
            try
            {
                // While tsBtnSave is enabled the article form is not opened, and the method still
                // returns true.
                if (Form.tsBtnSave.Enabled)
                    return true;

                StockArticleContext EAP = new StockArticleContext(_stockContext);

                EAP.OpenMode = OriginOpenMode.Thresholds;

                // The article form opens modally with creation, modification and delete rights,
                // and the using block disposes its manager once the modal call returns.
                using (FormStockArtElementManager frmAPE = new FormStockArtElementManager(null, EAP))
                {
                    frmAPE.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
                    frmAPE.DisableBtnNextDbInput = true;
                    frmAPE.CreationMode = bCreationMode;
                    OpenModalManagedForm(frmAPE, null, true);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
                return false;
            }

            return true;
        }

        private void RefreshControlsSelectedObject(string name = null)
        {
            // The location cache is cleared only when the name resolves to "Storage". The Selected
            // notification from the list handler leaves it intact.
            if (name.ToStringValue("Storage") == "Storage")
            {
                Form.stbcLocation.ClearEntitiesCache();
            }

            var bAU = _thresholds == null ? false : _thresholds.HasSelected;
            Form.btnApply.Enabled = bAU;
        }

        #endregion
    }
}
