/*
 * Drives the editor for one stock article, whose identity is either a profile/material/treatment
 * combination or a product, together with the grid of storage thresholds attached to it. The
 * manager builds or receives a StockArticleContext, wraps its StockArticle in a
 * StockArticleViewModel, binds the picker controls to it, and reacts to view-model changes by
 * enabling save and, for some properties, discarding the threshold grid and looking up an existing
 * article with the same identity. The thresholds tab loads its grid lazily through the grid's
 * auto-load events; that load is guarded by thresholdsLoaded, and the list's ListChanged handler
 * is detached before each reload and reattached after it. Saving sends the article with its
 * thresholds to the stock API, then copies server ids back onto the view model and onto newly
 * added threshold rows. The selector mode (Profile or Product) decides which pickers are shown,
 * where they sit, and which are required.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockArtElementManager : FormStandardForApiManager<FormStockArtElement>
    {
        private StockArticleContext stockArticleContext;
        private StockArticleViewModel stockArticleViewModel;
        private bool thresholdsLoaded;
        private bool? thresholdsListNotEmpty;
        private StorageThresholdViewModelList storageThresholdViewModelList;

        /// <summary>
        /// createContext is false only when the internal constructor chains here, because that
        /// constructor assigns a context it was given. The valuation unit picker is marked required
        /// up front; AfterOpenAndNew drops it again in thresholds open mode. With the default true,
        /// a stock context is built from the PLM company and user ids, with the User role.
        /// </summary>
        public FormStockArtElementManager(bool createContext = true)
        {
            ChampObligatoire(new Control[] { Form.stbcValuationUnit });

            Form.tbExtKey.MaxLength = 128;

            Form.tsGeneral.SelectedTab = Form.tiGeneral;
            Form.lblThresholdsCount.Text = string.Empty;
            Form.btnApply.Enabled = false;

            if (createContext)
            {
                var backendApiCallerStockMgr = new BackendApiCallerStockMgr(PlmContext, ContributorRole.User);
                var stockCntx = new StockContext(BaseInfoApiCaller, backendApiCallerStockMgr, PlmContext.CpyId, PlmContext.UserId);
                stockArticleContext = new StockArticleContext(stockCntx);
            }
            SetFirstControl(Form.stbcProfile);
        }

        /// <summary>
        /// The context is assigned after the chained constructor runs. BuildGridColumns and the
        /// selector visibility both read it, so they must come after that assignment.
        /// SetControlsPositions then lays out the pickers for the selector's current mode.
        /// </summary>
        internal FormStockArtElementManager(IViewModelObjectBase currentFilterObject, StockArticleContext stockArticleContext) : this(false)
        {
            this.stockArticleContext = stockArticleContext;

            BuildGridColumns();

            Form.stockArticleSelector.Visible = this.stockArticleContext.IsProductManagementEnabled;

            SetControlsPositions();
        }

        /// <summary>
        /// When the context's article has a name, the base delete data is replaced by a translated
        /// label paired with that name. Otherwise the base result is returned unchanged.
        /// </summary>
        protected override DeletedData GetDeletedData()
        {
            var data = base.GetDeletedData();
            var stockArticleName = stockArticleContext?.StockArticle?.Name;
            if (stockArticleName != default)
            {
                data = new(global::aps.aicm(214559).TradWord(), stockArticleContext.StockArticle.Name);
            }
            return data;
        }

        /// <summary>
        /// Every handler attached here is detached again in UnhandleEvents. Keep the two lists in
        /// step when adding an event.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.stockArticleSelector.PropertyChanged += Form_PropertyChanged;
            Form.btnApply.Click += btnApply_Click;

            Form.btnSelect.Click += btnSelect_Click;

            Form.btnUnSelect.Click += btnUnSelect_Click;

            Form.btnInvert.Click += btnInvert_Click;

            Form.btnClear.Click += btnClear_Click;

            Form.tsGeneral.SelectedTabChanging += Form_TsGeneral_SelectedTabChanging;
            Form.tsGeneral.SelectedTabChanged += Form_TsGeneral_SelectedTabChanged;

            Form.stbcProfile.EntitiesListRequired += ProfilesListRequired;
            Form.stbcTreatment.EntitiesListRequired += TreatmentsListRequired;
            Form.stbcMaterial.EntitiesListRequired += MaterialsListRequired;
            Form.stbcValuationUnit.EntitiesListRequired += UnitsListRequired;
            Form.stbcProduct.EntitiesListRequired += ProductListRequired;
            Form.stbcStorage.EntitiesListRequired += StorageListRequired;
            Form.stbcLocation.EntitiesListRequired += LocationListRequired;

            Form.dgvThresholds.BeginLoadDataAuto += DgvThresholds_BeginLoadDataAuto;
            Form.dgvThresholds.LoadingDataAuto += DgvThresholds_LoadingDataAuto;
            Form.dgvThresholds.LoadDataAutoCompleted += DgvThresholds_LoadDataAutoCompleted;
            Form.dgvThresholds.ClickBtnNew += dgvThresholds_ClickBtnNew;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnClear.Click -= btnClear_Click;
            Form.btnInvert.Click -= btnInvert_Click;

            Form.stbcStorage.EntitiesListRequired -= StorageListRequired;
            Form.dgvThresholds.LoadDataAutoCompleted -= DgvThresholds_LoadDataAutoCompleted;
            Form.dgvThresholds.BeginLoadDataAuto -= DgvThresholds_BeginLoadDataAuto;

            Form.tsGeneral.SelectedTabChanged -= Form_TsGeneral_SelectedTabChanged;
            Form.stbcProduct.EntitiesListRequired -= ProductListRequired;
            Form.btnUnSelect.Click -= btnUnSelect_Click;
            Form.stockArticleSelector.PropertyChanged -= Form_PropertyChanged;
            Form.btnApply.Click -= btnApply_Click;
            Form.stbcMaterial.EntitiesListRequired -= MaterialsListRequired;
            Form.stbcProfile.EntitiesListRequired -= ProfilesListRequired;
            Form.tsGeneral.SelectedTabChanging -= Form_TsGeneral_SelectedTabChanging;
            Form.stbcValuationUnit.EntitiesListRequired -= UnitsListRequired;
            Form.stbcLocation.EntitiesListRequired -= LocationListRequired;
            Form.btnSelect.Click -= btnSelect_Click;
            Form.stbcTreatment.EntitiesListRequired -= TreatmentsListRequired;
            Form.dgvThresholds.LoadingDataAuto -= DgvThresholds_LoadingDataAuto;
            Form.dgvThresholds.ClickBtnNew -= dgvThresholds_ClickBtnNew;
        }

        /// <summary>
        /// Bindings are cleared first because this runs again after cancel and save, and re-adding
        /// them without that would bind each control twice. Each picker binds through the same key,
        /// except the external key text box. The binding source gets the current view model last,
        /// after the bindings exist.
        /// </summary>
        protected override void SetDataBindings()
        {
            ClearDataBindings();

            AddViewModelDataBinding(Form.stbcLocation, global::aps.aicm(179145), global::aps.aicm(178731));
            AddViewModelDataBinding(Form.stbcProfile, global::aps.aicm(179145), global::aps.aicm(178740));
            AddViewModelDataBinding(Form.stbcValuationUnit, global::aps.aicm(179145), global::aps.aicm(178750));
            AddViewModelDataBinding(Form.stbcMaterial, global::aps.aicm(179145), global::aps.aicm(178764));
            AddViewModelDataBinding(Form.tbExtKey, global::aps.aicm(178936), global::aps.aicm(178887));
            AddViewModelDataBinding(Form.stbcProduct, global::aps.aicm(179145), global::aps.aicm(178894));
            AddViewModelDataBinding(Form.stbcTreatment, global::aps.aicm(179145), global::aps.aicm(178902));
            AddViewModelDataBinding(Form.stbcStorage, global::aps.aicm(179145), global::aps.aicm(178473));

            Form.bsViewModel.DataSource = stockArticleViewModel;
        }

        /// <summary>
        /// LoadStockArticleValues must run first because it creates the view model that the rest of
        /// this method reads. Product is checked after Profile, so if both are set, the selector
        /// ends in Product mode.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            LoadStockArticleValues();
            if (stockArticleContext.OpenMode == OriginOpenMode.Thresholds)
            {
                Form.lblExtKey.Visible = false;
                Form.tbExtKey.Visible = false;
                Form.lblValuationUnit.Visible = false;
                Form.stbcValuationUnit.Visible = false;
                // The valuation unit is hidden in this mode, so it is also removed from the
                // required fields; otherwise save would be blocked by a field the user cannot see.
                champObligatoire.Remove(Form.stbcValuationUnit);
            }

            Form_StockMode_PropertyChanged(true);

            if (stockArticleViewModel.Profile != null)
            {
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;
            }
            if (stockArticleViewModel.Product != null)
            {
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
            }
        }

        /// <summary>
        /// The storage and location pickers are emptied and their cached lists dropped, so the next
        /// open requests fresh lists.
        /// </summary>
        protected override void AfterCancel()
        {
            base.AfterCancel();

            Form.stbcStorage.Clear();
            Form.stbcStorage.ClearEntitiesCache();
            Form.stbcLocation.Clear();
            Form.stbcLocation.ClearEntitiesCache();

            // On the thresholds tab, resetting thresholdsLoaded makes LoadStorageThresholds reload
            // the grid from the server instead of keeping the cancelled edits. On the other tab,
            // the selector mode is restored from the view model instead.
            if (IsThresholdTabSelected())
            {
                thresholdsLoaded = false;
                LoadStorageThresholds();
            }
            else
            {
                if (stockArticleViewModel.Profile != null)
                {
                    Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;
                }
                if (stockArticleViewModel.Product != null)
                {
                    Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
                }
            }

            SetDataBindings();
        }

        protected override void AfterSave(SaveResult saveResult = null)
        {
            base.AfterSave(saveResult);
            SetDataBindings();
        }

        /// <summary>
        /// The view-model handler is detached so the closed form no longer reacts to property
        /// changes.
        /// </summary>
        protected override void BeforeClose(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeClose(e);
            ClearDataBindings();

            Form_StockMode_PropertyChanged(false);
        }

        /// <summary>
        /// Only on the thresholds tab does the grid's own validation decide, and it can cancel the
        /// save. The base class is called afterwards, so it sees that cancel flag.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            if (IsThresholdTabSelected())
            {
                e.Cancel = !Form.dgvThresholds.CanSaveData();
            }
            base.BeforeSave(e);
        }

        /// <summary>
        /// The threshold list is converted to DTOs now, when the save function is requested, while
        /// the API call runs later inside the returned delegate. If the grid was never loaded, the
        /// list is null and the article's existing StorageThresholds are left as they are.
        /// </summary>
        protected override Func<SaveResult> GetSaveFunction()
        {
            var stockArticle = stockArticleViewModel.ModelObject;

            if (storageThresholdViewModelList != default)
            {
                stockArticle.StorageThresholds = new List<StorageThresholdDto>(storageThresholdViewModelList.ToModelList().Cast<StorageThresholdDto>());
            }

            return () =>
            {
                IStockArticleDto artDto;

                // This flag is set on every save, so thresholds that are absent from the sent list
                // are requested for deletion.
                stockArticle.DeleteThresholdsNotInList = true;
                artDto = stockArticleContext.StockMgrApiCaller.SaveStockArticle(stockArticle as StockArticleDto);

                // A new article has an id of 0 or less and takes the id the server assigned. The
                // valuation unit id is always copied back from the server's answer.
                if (stockArticleViewModel.Id <= 0)
                {
                    stockArticleViewModel.SetId(artDto.Id);
                }
                stockArticleViewModel.ModelObject.ValuationUnitId = artDto.ValuationUnitId;

                // Rows with a positive id already exist on the server and are skipped. A new row
                // takes the id of the first returned threshold that has the same article id,
                // storage id, location id, length and width. Null lengths and widths on the DTO
                // compare as the default value.
                if (artDto.StorageThresholds?.Any() == true && storageThresholdViewModelList != null)
                {
                    foreach (var storageThresholdViewModel in storageThresholdViewModelList)
                    {
                        if (storageThresholdViewModel.Id > 0)
                        {
                            continue;
                        }
                        var twinDto = artDto.StorageThresholds.FirstOrDefault(threshold =>
                        {
                            if (threshold.StockArticleId == artDto.Id)
                            {
                                if (ObjectExtensions.ToInt32Nullable(threshold.StorageId) == storageThresholdViewModel.ModelObject?.StorageId)
                                {
                                    if (ObjectExtensions.ToInt32Nullable(threshold.LocationId) == storageThresholdViewModel.ModelObject?.LocationId &&
                                        ObjectExtensions.ToDouble(threshold.Length, default) == storageThresholdViewModel.Length && ObjectExtensions.ToDouble(threshold.Width, default) == storageThresholdViewModel.Width)
                                    {
                                        return true;
                                    }
                                }
                            }
                            return false;
                        });

                        if (twinDto != default)
                        {
                            storageThresholdViewModel.SetId(twinDto.Id);
                        }
                    }
                }

                return new SaveResult(artDto, artDto.Id);
            };
        }

        /// <summary>
        /// The base delete runs first. The delete is then reported as cancelled when the stock API
        /// returns false.
        /// </summary>
        protected override void DoDelete(System.ComponentModel.CancelEventArgs e)
        {
            base.DoDelete(e);
            e.Cancel = !stockArticleContext.StockMgrApiCaller.DeleteStockArticle(stockArticleViewModel.Id);
        }

        #region util method

        /// <summary>
        /// The grid columns depend on the context's display unit, which is why this is called only
        /// once a context exists.
        /// </summary>
        private void BuildGridColumns()
        {
            BuildStockColumns.StorageThresholds(Form.dgvThresholds, stockArticleContext.DisplayUnit, Form.ilCheckBoxImages);
        }

        /// <summary>
        /// Passing register as false detaches the handler. Nothing happens while no view model
        /// exists yet.
        /// </summary>
        private void Form_StockMode_PropertyChanged(bool register = true)
        {
            if (stockArticleViewModel != null)
            {
                if (register)
                {
                    stockArticleViewModel.PropertyChanged += StockMode_PropertyChanged;
                }
                else
                {
                    stockArticleViewModel.PropertyChanged -= StockMode_PropertyChanged;
                }
            }
        }

        private void LoadStockArticleValues()
        {
            // The "is used" answer decides what can be edited. Identity fields (selector, profile,
            // material, treatment, product) are editable only for StockArticleUsedTypes.NotUsed.
            // The valuation unit is locked once the article is Used.
            StockArticleUsedTypes usedType = default;
            // An article that does not exist yet gets an empty DTO, so the view model always wraps
            // a model object.
            if (stockArticleContext.StockArticle == null)
            {
                stockArticleContext.StockArticle = new StockArticleDto();
            }
            stockArticleViewModel = new StockArticleViewModel(stockArticleContext.StockArticle);

            usedType = stockArticleContext.StockMgrApiCaller.GetStockArticleIsUsed(stockArticleContext.StockArticle.Id);
            Form.stockArticleSelector.Enabled = usedType == StockArticleUsedTypes.NotUsed;
            Form.stbcProfile.Enabled = usedType == StockArticleUsedTypes.NotUsed;
            Form.stbcMaterial.Enabled = usedType == StockArticleUsedTypes.NotUsed;
            Form.stbcTreatment.Enabled = usedType == StockArticleUsedTypes.NotUsed;
            Form.stbcProduct.Enabled = usedType == StockArticleUsedTypes.NotUsed;
            // This test uses != Used rather than == NotUsed, so the valuation unit stays enabled
            // for every used type except Used.
            Form.stbcValuationUnit.Enabled = usedType != StockArticleUsedTypes.Used;
        }

        private void TreatmentsListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var treatments = BaseInfoApiCaller.GetTreatmentsList(TreatmentExpandMode.None);
            e.Entities = TreatmentViewModelList.ToViewModelObjectList(treatments);
        }

        private void MaterialsListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var materials = BaseInfoApiCaller.GetMaterialsList(MaterialExpandMode.None);
            e.Entities = MaterialViewModelList.ToViewModelObjectList(materials);
        }

        /// <summary>
        /// Only profiles of the default stock unit are offered, unlike the other pickers, which
        /// list all or all active entries.
        /// </summary>
        private void ProfilesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var profiles = BaseInfoApiCaller.GetProfilesOfDefaultStockUnit();
            e.Entities = ProfileViewModelList.ToViewModelObjectList(profiles);
        }

        private void UnitsListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var units = BaseInfoApiCaller.GetActiveUnitsList();
            e.Entities = UnitViewModelList.ToViewModelObjectList(units);
        }

        private void ProductListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var products = BaseInfoApiCaller.GetProductList(ProductExpandMode.All);
            e.Entities = ProductViewModelList.ToViewModelObjectList(products);
        }

        private void StorageListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var storages = BaseInfoApiCaller.GetStoragesList(CpyId);
            e.Entities = StorageViewModelList.ToViewModelObjectList(storages);
        }

        /// <summary>
        /// Without a selected storage with a positive id, -1 is passed as the storage id.
        /// </summary>
        private void LocationListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            int storageId = -1;

            if (stockArticleViewModel.Storage != null && stockArticleViewModel.Storage.Id > 0)
            {
                storageId = stockArticleViewModel.Storage.Id;
            }

            var locations = BaseInfoApiCaller.GetLocationsList(CpyId, storageId);
            e.Entities = LocationViewModelList.ToViewModelObjectList(locations);
        }

        /// <summary>
        /// Only one property of the selector is handled. When it changes, the pickers are laid out
        /// again and the fields of the mode just left are cleared. Profile mode clears the product;
        /// Product mode clears the profile, material and treatment.
        /// </summary>
        private void Form_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == global::aps.aicm(178488))
            {
                SetControlsPositions();

                if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
                {
                    stockArticleViewModel.Product = null;
                    return;
                }

                if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
                {
                    stockArticleViewModel.Profile = null;
                    stockArticleViewModel.Material = null;
                    stockArticleViewModel.Treatment = null;
                }
            }
        }

        /// <summary>
        /// In Profile mode, row 0 is left free when product management is enabled, which is exactly
        /// when the constructor shows the selector. For example, rows then run 1 to 5, so the
        /// profile sits at 15 + 1 × 40 = 55 and the valuation unit at 215. Product mode always
        /// starts at row 1, with the external key at row 2 and the valuation unit at row 3. The
        /// required-field set follows the mode: profile and material in one, product in the other.
        /// </summary>
        private void SetControlsPositions()
        {
            if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
            {
                int rowIdx = stockArticleContext.IsProductManagementEnabled ? 1 : 0;

                Form.lblProfile.Visible = true;
                Form.lblProfile.Top = GetLblMultipleChoiceTop(rowIdx);
                Form.stbcProfile.Visible = true;
                Form.stbcProfile.Top = GetLblMultipleChoiceTop(rowIdx);
                rowIdx++;
                Form.lblMaterial.Visible = true;
                Form.lblMaterial.Top = GetLblMultipleChoiceTop(rowIdx);
                Form.stbcMaterial.Visible = true;
                Form.stbcMaterial.Top = GetLblMultipleChoiceTop(rowIdx);
                rowIdx++;
                Form.lblTreatment.Visible = true;
                Form.lblTreatment.Top = GetLblMultipleChoiceTop(rowIdx);
                Form.stbcTreatment.Visible = true;
                Form.stbcTreatment.Top = GetLblMultipleChoiceTop(rowIdx);
                Form.lblProduct.Visible = false;
                Form.stbcProduct.Visible = false;
                rowIdx++;
                Form.lblExtKey.Top = GetLblMultipleChoiceTop(rowIdx);
                Form.tbExtKey.Top = GetLblMultipleChoiceTop(rowIdx);
                rowIdx++;
                Form.lblValuationUnit.Top = GetLblMultipleChoiceTop(rowIdx);
                Form.stbcValuationUnit.Top = GetLblMultipleChoiceTop(rowIdx);
                champObligatoire.Add(Form.stbcProfile, Form.stbcMaterial);
                champObligatoire.Remove(Form.stbcProduct);
                return;
            }

            if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
            {
                Form.lblProfile.Visible = false;
                Form.stbcProfile.Visible = false;
                Form.lblMaterial.Visible = false;
                Form.stbcMaterial.Visible = false;
                Form.lblTreatment.Visible = false;
                Form.stbcTreatment.Visible = false;
                Form.lblProduct.Visible = true;
                Form.lblProduct.Top = GetLblMultipleChoiceTop(1);
                Form.stbcProduct.Visible = true;
                Form.stbcProduct.Top = GetLblMultipleChoiceTop(1);
                Form.lblExtKey.Top = GetLblMultipleChoiceTop(2);
                Form.tbExtKey.Top = GetLblMultipleChoiceTop(2);
                Form.lblValuationUnit.Top = GetLblMultipleChoiceTop(3);
                Form.stbcValuationUnit.Top = GetLblMultipleChoiceTop(3);
                champObligatoire.Add(Form.stbcProduct);
                champObligatoire.Remove(Form.stbcProfile);
                champObligatoire.Remove(Form.stbcMaterial);
            }
        }

        /// <summary>
        /// Every change first goes through SomethingIsModified. Two property names are excluded
        /// from enabling save. Four others invalidate the thresholds: the list is dropped and the
        /// grid rows cleared, and GetExistingStockArticleId adopts a matching existing article, if
        /// there is one, into the view model.
        /// </summary>
        private void StockMode_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SomethingIsModified(e.PropertyName);

            if (e.PropertyName != global::aps.aicm(178437) && e.PropertyName != global::aps.aicm(178453))
            {
                EnableSaveButtons();

                if (e.PropertyName == global::aps.aicm(178462) ||
                    e.PropertyName == global::aps.aicm(178534) ||
                    e.PropertyName == global::aps.aicm(178542) ||
                    e.PropertyName == global::aps.aicm(178551))
                {
                    storageThresholdViewModelList = null;
                    Form.dgvThresholds.Rows.Clear();
                    GetExistingStockArticleId();
                }
            }
        }
        /// <summary>
        /// When the property equals the first key, the location picker's cache is dropped, so its
        /// next list request runs again with the current storage.
        /// </summary>
        private void SomethingIsModified(string propertyName = null)
        {
            if (propertyName.ToStringValue(global::aps.aicm(178615)) == global::aps.aicm(178615))
            {
                Form.stbcLocation.ClearEntitiesCache();
            }
            // Changing an identity property for the current mode (one key in Product mode, two
            // keys in Profile mode) sets the model id to 0 and clears thresholdsLoaded. The
            // article is then treated as new, and the grid reloads when its tab is next shown.
            if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
            {
                if (!string.IsNullOrWhiteSpace(propertyName) && propertyName.ToStringValue() == global::aps.aicm(214568))
                {
                    stockArticleViewModel.ModelObject.Id = 0;
                    thresholdsLoaded = false;
                }
            }
            else if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
            {
                if (!string.IsNullOrWhiteSpace(propertyName) && propertyName.ToStringValue() == global::aps.aicm(214541))
                {
                    stockArticleViewModel.ModelObject.Id = 0;
                    thresholdsLoaded = false;
                }
                else if (!string.IsNullOrWhiteSpace(propertyName) && propertyName.ToStringValue() == global::aps.aicm(214640))
                {
                    stockArticleViewModel.ModelObject.Id = 0;
                    thresholdsLoaded = false;
                }
            }

            // Apply is enabled only while a loaded list has at least one selected row; a null list
            // leaves it disabled.
            Form.btnApply.Enabled = storageThresholdViewModelList?.HasSelected == true;
        }

        /// <summary>
        /// Entering the thresholds tab needs the identity fields of the current mode: the product
        /// in one mode, and both profile and material in the other. Focus moves to the main panel
        /// and old errors are cleared. If a field is missing the switch is cancelled, and each
        /// missing field gets its own error mark.
        /// </summary>
        private void Form_TsGeneral_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e)
        {
            if (e.NewTab == Form.tiThresholds)
            {
                Form.pnlPrincipal.Focus();
                Form.errorProviderForm.ClearError();
                if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
                {
                    e.Cancel = stockArticleViewModel.Product == default;
                    if (e.Cancel)
                    {
                        Form.errorProviderForm.SetError(Form.stbcProduct, Traduction.TradWord(global::aps.aicm(213561)));
                    }
                }
                else if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
                {
                    e.Cancel = stockArticleViewModel.Profile == default || stockArticleViewModel.Material == default;
                    if (e.Cancel)
                    {
                        if (stockArticleViewModel.Profile == default)
                        {
                            Form.errorProviderForm.SetError(Form.stbcProfile, Traduction.TradWord(global::aps.aicm(213561)));
                        }
                        if (stockArticleViewModel.Material == default)
                        {
                            Form.errorProviderForm.SetError(Form.stbcMaterial, Traduction.TradWord(global::aps.aicm(213561)));
                        }
                    }
                }
            }
        }

        private void Form_TsGeneral_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (e.NewTab == Form.tiThresholds)
            {
                LoadStorageThresholds();
            }
        }

        /// <summary>
        /// After the first load, later tab switches reuse the grid as it is. A reload happens only
        /// after something resets thresholdsLoaded, such as cancel or an identity change.
        /// </summary>
        private void LoadStorageThresholds()
        {
            if (!thresholdsLoaded)
            {
                Form.dgvThresholds.LoadDataAuto();
                thresholdsLoaded = true;
            }
        }

        /// <summary>
        /// An unsaved article opened in thresholds mode first looks for an existing article with
        /// the same identity. If the id is still 0 or less, no server call is made and a null
        /// sequence is turned into the grid's list.
        /// </summary>
        private ISortableBindingList GetDataSource()
        {
            int stockArticleId = stockArticleViewModel.Id;
            IEnumerable<IStorageThresholdDto> stockArticles = default;

            if (stockArticleId <= 0 && stockArticleContext.OpenMode == OriginOpenMode.Thresholds)
            {
                stockArticleId = GetExistingStockArticleId();
            }

            if (stockArticleId > 0)
            {
                stockArticles = stockArticleContext.StockMgrApiCaller.GetStorageThresholdList(stockArticleContext.CompanyId, stockArticleId);
            }

            var list = StorageThresholdViewModelList.ToViewModelObjectList(stockArticles, Form.dgvThresholds.Function, stockArticleContext.DisplayUnit);

            return list;
        }

        /// <summary>
        /// Identity fields that are unset or have no positive id are sent as -1; the storage id is
        /// always -1 here. Only the first match is used. Its id, external key and valuation unit
        /// are copied into the view model, and the returned id is 0 when nothing matched.
        /// </summary>
        private int GetExistingStockArticleId()
        {
            int profileId = -1, materialId = -1, treatmentId = -1, storageId = -1, productId = -1;
            int stockArticleId = 0;
            if (stockArticleViewModel.Profile?.Id > 0)
            {
                profileId = stockArticleViewModel.Profile.Id;
            }
            if (stockArticleViewModel.Material?.Id > 0)
            {
                materialId = stockArticleViewModel.Material.Id;
            }
            if (stockArticleViewModel.Treatment?.Id > 0)
            {
                treatmentId = stockArticleViewModel.Treatment.Id;
            }
            if (stockArticleViewModel.Product?.Id > 0)
            {
                productId = stockArticleViewModel.Product.Id;
            }
            var stockArticles = stockArticleContext.StockMgrApiCaller.GetStockArticlesList(profileId, materialId, treatmentId, storageId, productId);

            if (stockArticles != null && stockArticles.Any())
            {
                var stockArticle = stockArticles.First();
                stockArticleId = stockArticle.Id;
                stockArticleViewModel.SetId(stockArticleId);
                stockArticleViewModel.ExtKey = stockArticle.ExtKey;
                stockArticleViewModel.ModelObject.ValuationUnit = stockArticle.ValuationUnit;
                stockArticleViewModel.ModelObject.ValuationUnitId = stockArticle.ValuationUnit?.Id;
                var isUsed = stockArticleContext.StockMgrApiCaller.GetStockArticleIsUsed(stockArticleContext.StockArticle.Id);
                Form.stbcValuationUnit.Enabled = isUsed != StockArticleUsedTypes.Used;
                return stockArticleId;
            }

            // With no matching article, the valuation unit is always editable.
            Form.stbcValuationUnit.Enabled = true;
            return stockArticleId;
        }

        /// <summary>
        /// New rows can be added only once the grid has been loaded. With no profile (Product
        /// mode), the category falls back to Profile_Category.Null. The row takes the current
        /// storage and location pickers, or null when they are empty.
        /// </summary>
        private void dgvThresholds_ClickBtnNew(object sender, EventArgs e)
        {
            if (storageThresholdViewModelList != null)
            {
                var category = stockArticleViewModel.Profile?.ModelObject.Category ?? Profile_Category.Null;
                storageThresholdViewModelList.AddNewStorageThreshold(stockArticleContext.CompanyId, stockArticleViewModel.Id, ObjectExtensions.ToInt32(stockArticleViewModel.ModelObject.ValuationUnitId), category, stockArticleViewModel.Storage?.ModelObject, stockArticleViewModel.Location?.ModelObject);
            }
        }

        /// <summary>
        /// The handler is removed from the current list before the grid replaces it, so the old
        /// list stops triggering save and count updates. The tab strip and ribbon tab are then
        /// disabled while the wait animation is running.
        /// </summary>
        private void DgvThresholds_BeginLoadDataAuto(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            if (storageThresholdViewModelList != null)
            {
                ((System.ComponentModel.BindingList<StorageThresholdViewModel>)storageThresholdViewModelList).ListChanged -= StorageTresholdViewModelList_ListChanged;
            }
            LoadDataAutoCompletedCategorization();
        }

        /// <summary>
        /// Reset and other change types are ignored. A change to one particular column only updates
        /// the Apply button through SomethingIsModified and returns early, so it neither enables
        /// save nor recounts. Every other add, delete, change or move enables save and refreshes
        /// the count label.
        /// </summary>
        private void StorageTresholdViewModelList_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case System.ComponentModel.ListChangedType.ItemAdded:
                case System.ComponentModel.ListChangedType.ItemDeleted:
                case System.ComponentModel.ListChangedType.ItemChanged:
                case System.ComponentModel.ListChangedType.ItemMoved:
                    if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged)
                    {
                        var column = e.PropertyDescriptor?.Name ?? string.Empty;
                        if (column == global::aps.aicm(213588))
                        {
                            SomethingIsModified(e.PropertyDescriptor.Name);
                            return;
                        }
                    }
                    EnableSaveButtons();
                    ShowThresholdTotalRowCount();
                    break;
            }
        }

        private void DgvThresholds_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            var dataSource = GetDataSource();

            e.DataSource = dataSource;
        }

        /// <summary>
        /// On error the message is shown and the previous list reference is kept. In both cases
        /// ListChanged is attached here, after being detached in BeginLoadDataAuto, so the list
        /// holds at most one subscription from this class. The tab strip is re-enabled once the
        /// wait animation is off.
        /// </summary>
        private void DgvThresholds_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                storageThresholdViewModelList = e.DataSource as StorageThresholdViewModelList;
            }
            ShowThresholdTotalRowCount();

            if (storageThresholdViewModelList != null)
            {
                ((System.ComponentModel.BindingList<StorageThresholdViewModel>)storageThresholdViewModelList).ListChanged += StorageTresholdViewModelList_ListChanged;
            }

            thresholdsListNotEmpty = storageThresholdViewModelList?.Count > 0;
            LoadDataAutoCompletedCategorization();
        }

        private bool DgvThresholdsEnableWaitAnim() => Form.dgvThresholds.EnableWaitAnim;

        /// <summary>
        /// The enabled state is read before the delegate is built and captured by it. The delegate
        /// then runs through Form.InvokeMethod.
        /// </summary>
        private void LoadDataAutoCompletedCategorization()
        {
            bool enabled = !DgvThresholdsEnableWaitAnim();

            void DoLoadDataAutoCompletedCategorization()
            {
                Form.tsGeneral.Enabled = enabled;
                RibbonToolPanel.TabEnabled = enabled;
            }
            Form.InvokeMethod(DoLoadDataAutoCompletedCategorization);
        }

        /// <summary>
        /// With no list loaded, the count shown is 0.
        /// </summary>
        private void ShowThresholdTotalRowCount()
        {
            Form.lblThresholdsCount.Text = string.Format(global::aps.aicm(213680), storageThresholdViewModelList != null ? storageThresholdViewModelList.Count : default, Traduction.TradWord(global::aps.aicm(213647)));
        }

        private bool IsGeneralTabSelected()
        {
            return Form.tsGeneral.SelectedTab == Form.tiGeneral;
        }

        private bool IsThresholdTabSelected()
        {
            return Form.tsGeneral.SelectedTab == Form.tiThresholds;
        }

        /// <summary>
        /// Only the two pickers are emptied. Rows that already took their values keep them.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            Form.stbcStorage.SelectedEntity = null;
            Form.stbcLocation.SelectedEntity = null;
        }

        /// <summary>
        /// Each selected row takes the picked storage and location, or null for an empty picker.
        /// The grid is refreshed because the rows are changed directly rather than through the
        /// pickers.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            if (storageThresholdViewModelList?.Count > 0)
            {
                foreach (var item in storageThresholdViewModelList)
                {
                    if (!item.Selected)
                    {
                        continue;
                    }
                    item.SetStorageAndLocation((Form.stbcStorage.SelectedEntity as StorageViewModel)?.ModelObject, (Form.stbcLocation.SelectedEntity as LocationViewModel)?.ModelObject);
                }
                Form.dgvThresholds.Refresh();
            }
        }

        private void btnInvert_Click(object sender, System.EventArgs e)
        {
            storageThresholdViewModelList?.InvertAll();
        }

        private void btnUnSelect_Click(object sender, System.EventArgs e)
        {
            storageThresholdViewModelList?.UnselectAll();
        }

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            storageThresholdViewModelList?.SelectAll();
        }

        /// <summary>
        /// The top of a row is 15 plus 40 per row index; for example, row 3 gives 15 + 3 × 40 =
        /// 135. The label and its editor share the same top.
        /// </summary>
        internal static int GetLblMultipleChoiceTop(int rowIdx)
        {
            var initValue = 15;
            var rowHeight = 40;
            return initValue + rowIdx * rowHeight;
        }

        #endregion util method
    }
}
