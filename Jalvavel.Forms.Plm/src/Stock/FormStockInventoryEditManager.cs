/*
 * Runs the edit dialog for one stock inventory record. It binds the form's controls to the
 * InventoryViewModel that the binding source holds as current, and keeps control visibility,
 * enabled state, vertical layout and the required-field set (champobligatoire) in step with that
 * record. The constructor registers the required fields, hides the valuation controls when
 * valuation is off and lays out the rows for profile or product mode. ShowDialog then sets units
 * and the date format, adds the data bindings and does a full refresh. After that, two event paths
 * drive everything: a change of current item swaps the view model being listened to, and each
 * view-model PropertyChanged refreshes the affected controls, clears the pick-list caches that
 * depend on that property and, when valuation is on, asks the stock API for the article, its
 * valuation unit and its price.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.BackendApi;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.BackendApi;
using MessageBox = ElnoRa.MessageBox;
using PlateOffcutViewModelList = Jalvavel.Forms.Plm.Stock.ViewModels.PlateOffcutViewModelList;
using ProfileViewModelList = Jalvavel.Forms.Plm.Stock.ViewModels.ProfileViewModelList;
using StorageViewModelList = Jalvavel.Forms.Plm.Stock.ViewModels.StorageViewModelList;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockInventoryEditManager : FormEditBindingSourceManager<FormStockInventoryEdit>
    {
        /// <summary>
        /// Backend caller for the base pick lists (storages, locations, treatments, products,
        /// materials, profiles, units). It is also read through the _baseInfosApiCaller alias.
        /// </summary>
        private IBackendApiCallerBaseInfo _baseInfosCaller;
        /// <summary>
        /// Supplies the company id, length unit, valuation flags and type, product-management flag
        /// and stock API caller. It is assigned once, in the constructor.
        /// </summary>
        private StockInventoryContext _stockInventoryContext;
        /// <summary>
        /// The record currently shown. Replace it only through SetInventoryViewModel, so that the
        /// PropertyChanged subscription always follows the current record.
        /// </summary>
        private InventoryViewModel _inventoryViewModel;
        /// <summary>
        /// Creation date shared by the records added in this session. MinValue means not yet
        /// seeded. AddNew seeds it once, and RefreshControls overwrites it when the user edits
        /// CreationDateTime. Example: the user changes the first record's date to 09:00, and the
        /// next AddNew gets 09:00 rather than the current time.
        /// </summary>
        private DateTime _lastCreationDateTime = DateTime.MinValue;

        #region Properties

        /// <summary>
        /// Unit used by the length and width editors. It falls back to Mm when there is no context
        /// or the context yields no unit.
        /// </summary>
        private Unite _paramUnit => _stockInventoryContext?.ParamUnit ?? Unite.Mm;
        private IBackendApiCallerBaseInfo _baseInfosApiCaller => _baseInfosCaller;
        /// <summary>
        /// Unlike _paramUnit, this reads the context without a null check, so it requires a
        /// non-null context.
        /// </summary>
        private BackendApiCallerStockMgr _stockMgrApiCaller => _stockInventoryContext.StockMgrApiCaller;

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters. The context must be stored before SetInventoryViewModel, because SetIU
        /// and SetIP read it. SetInventoryViewModel also picks the selector mode that
        /// SetProductOrMode reads at the end to lay out rows. If bs.Current is not an
        /// InventoryViewModel, the view model stays null.
        /// </summary>
        internal FormStockInventoryEditManager(BindingSource bs, StockInventoryContext stockInventoryContext,
            IBackendApiCallerBaseInfo baseInfosCaller) : base(bs)
        {
            _stockInventoryContext = stockInventoryContext;
            SetInventoryViewModel(bs.Current as InventoryViewModel);

            _baseInfosCaller = baseInfosCaller;

            // Fields required in every mode. Length is later removed again in product mode by
            // SetProductOrMode.
            champobligatoire.Add(
                Form.stbcStorage,
                Form.stbcLocation,
                Form.tbmLength,
                Form.dtiDateInventory
            );

            // Price is required only with valuation on. With valuation off, the price, unit and
            // amount controls are hidden instead, and validation skips the price check.
            if (_stockInventoryContext.IsValuationEnabled)
            {
                champobligatoire.Add(
                    Form.tbmPrice
                );
            }
            else
            {
                Form.lblPrice.Visible = false;
                Form.tbmPrice.Visible = false;
                Form.lblUnit.Visible = false;
                Form.stbcUnit.Visible = false;
                Form.lblAmount.Visible = false;
                Form.tbmAmount.Visible = false;
            }

            // Without product management, the selector is hidden but keeps the mode
            // SetInventoryViewModel derived from the record.
            Form.stockArticleSelector.Visible = _stockInventoryContext.IsProductManagementEnabled;

            SetProductOrMode();
        }

        #endregion

        #region Methods override

        /// <summary>
        /// Measurement units and date format come first, then the control bindings, then a full
        /// refresh, so the controls start in the state matching the current record before the
        /// dialog opens.
        /// </summary>
        public override DialogResult ShowDialog()
        {
            InitialisezTextMesure();
            InitialisezHandleEvents();
            RefreshControls();
            return base.ShowDialog();
        }

        /// <summary>
        /// Fills defaults on a freshly added record. These writes go to _inventoryViewModel, so
        /// they reach the new record only once the current-item handler has switched to it.
        /// </summary>
        protected override void AddNew()
        {
            base.AddNew();

            // Only the first new record takes the current time, passed through RemoveMs. Later
            // records reuse the remembered value.
            if (_lastCreationDateTime == DateTime.MinValue)
                _lastCreationDateTime = DateTime.Now.RemoveMs();
            
            _inventoryViewModel.CreationDateTime = _lastCreationDateTime;

            // Passes the valuation flag and company from the context into the new record.
            _inventoryViewModel.SetIsValuationEnabled(_stockInventoryContext.IsValuationEnabled);

            _inventoryViewModel.CompanyId = _stockInventoryContext.CompanyId;
        }

        /// <summary>
        /// Adds business checks on top of the required fields. Each failure is written to
        /// Form.errorProvider, and the final block reads HasError, so it must stay last.
        /// </summary>
        protected override void AdditionalValidate()
        {
            #region CreationDateTime

            // A future inventory date is rejected. Equality with the current time passes.
            if (_inventoryViewModel.CreationDateTime > DateTime.Now)
            {
                Form.errorProvider.SetError(Form.dtiDateInventory, "TraMsgInventoryDateTimeMustBeBeforDateTimeNow".TradWord());
            }

            #endregion

            #region Quantity

            // A zero quantity is accepted only when a tracking is chosen. The error goes on both
            // quantity and tracking, so either one can fix it.
            if (_inventoryViewModel.Quantity == 0 && _inventoryViewModel.Tracking == null)
            {
                Form.errorProvider.SetError(Form.iiQuantity, "TraMsgInventoryQuantityMustBeGreaterThanZero".TradWord());
                Form.errorProvider.SetError(Form.stbcTracking, "TraMsgTrackingMustMatch".TradWord());
            }

            #endregion

            #region Price

            // With valuation on, a zero price fails. This check only rejects zero, so a negative
            // value is not caught here.
            if (_stockInventoryContext.IsValuationEnabled && _inventoryViewModel.Price == 0)
            {
                Form.errorProvider.SetError(Form.tbmPrice, "TraMsgInventoryPriceMustBeGreaterThanZero".TradWord());
            }

            #endregion

            #region CertificateNumber

            // Traceability chain, part one: heat numbers require a certificate number. Example:
            // heats "H1" with an empty certificate puts an error on the certificate box.
            if (string.IsNullOrWhiteSpace(_inventoryViewModel.HeatNumbers) == false)
            {
                if (string.IsNullOrWhiteSpace(_inventoryViewModel.CertificateNumber))
                {
                    Form.errorProvider.SetError(Form.tbxCertificateNumber, "TraMsgCertificateNumberTraceability".TradWord());
                }
            }

            #endregion

            #region Supplier
            
            // Traceability chain, part two: a certificate number requires a supplier. Example:
            // certificate "C1" with no supplier puts an error on the supplier box.
            if (string.IsNullOrWhiteSpace(_inventoryViewModel.CertificateNumber) == false)
            {
                if (string.IsNullOrWhiteSpace(_inventoryViewModel.SupplierName))
                {
                    Form.errorProvider.SetError(Form.stbcSupplier, "TraMsgCertificateNumberTraceability".TradWord());
                }
            }

            #endregion

            #region Length - Width

            // The storage capacity check runs only when a storage is chosen and its MaxLength is
            // above zero. Length is always compared. Width is compared as well for plate profiles.
            StorageViewModel selStorage = _inventoryViewModel.Storage;

            if (selStorage == null ? false : selStorage.MaxLength > 0)
            {
                // Example: MaxLength 6000 and a plate of 3000 by 6500 fails on the width. The
                // error goes on storage and length, and also on width because the profile is a
                // plate.
                if (_inventoryViewModel.Length > _inventoryViewModel.Storage.MaxLength ||
                    ((_inventoryViewModel.Profile != null ? _inventoryViewModel.Profile.ModelObject.Category.IsPlate() : false)
                     && _inventoryViewModel.Width > _inventoryViewModel.Storage.MaxLength))
                {
                    Form.errorProvider.SetError(Form.stbcStorage, "TraMsgStorageCannotAccommodateInventory".TradWord());
                    Form.errorProvider.SetError(Form.tbmLength, "TraMsgStorageCannotAccommodateInventory".TradWord());

                    if (_inventoryViewModel.Profile != null ? _inventoryViewModel.Profile.ModelObject.Category.IsPlate() : false)
                    {
                        Form.errorProvider.SetError(Form.tbmWidth, "TraMsgStorageCannotAccommodateInventory".TradWord());
                    }
                }
            }

            #endregion

            #region Error Message

            // Clears the record's stored error message only when none of the checks above set an
            // error. A message therefore survives while any field is still invalid.
            if (string.IsNullOrEmpty(_inventoryViewModel.ModelObject.ErrorMessage) == false)
            {
                if (Form.errorProvider.HasError == false) _inventoryViewModel.ResetErrorMessage();
            }

            #endregion
        }

        /// <summary>
        /// Attaches the lazy pick-list providers, the mode selector and the current-item handler.
        /// The view model's own PropertyChanged is not attached here; SetInventoryViewModel
        /// attaches it per record.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.stbcProduct.EntitiesListRequired += bsProductListEntitiesListRequired;
            Form.stbcMaterial.EntitiesListRequired += bsMaterialListEntitiesListRequired;
            Form.stbcSupplier.EntitiesListRequired += bsSupplierListEntitiesListRequired;
            Form.stbcPlateOffcut.EntitiesListRequired += StbcPlateOffcut_EntitiesListRequired;
            Form.stbcUnit.EntitiesListRequired += bsUnitListEntitiesListRequired;
            Form.stbcProfile.EntitiesListRequired += bsProfileListEntitiesListRequired;
            Form.stbcTracking.EntitiesListRequired += stbcTracking_EntitiesListRequired;
            Form.stbcTreatment.EntitiesListRequired += bsTreatmentListEntitiesListRequired;
            Form.stbcLocation.EntitiesListRequired += _inventoryViewModel_EntitiesListRequired;

            Form.stockArticleSelector.PropertyChanged += StockArticleSelector_PropertyChanged;

            bsBase.CurrentChanged += BindingSource_CurrentItemChanged;
            Form.stbcStorage.EntitiesListRequired += bsStorageListEntitiesListRequired;
        }

        /// <summary>
        /// Mirrors HandleEvents. It also detaches the current view model's PropertyChanged, which
        /// SetInventoryViewModel had attached.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.stbcProduct.EntitiesListRequired -= bsProductListEntitiesListRequired;
            Form.stbcMaterial.EntitiesListRequired -= bsMaterialListEntitiesListRequired;
            Form.stbcSupplier.EntitiesListRequired -= bsSupplierListEntitiesListRequired;
            Form.stbcPlateOffcut.EntitiesListRequired -= StbcPlateOffcut_EntitiesListRequired;
            Form.stbcUnit.EntitiesListRequired -= bsUnitListEntitiesListRequired;
            Form.stbcProfile.EntitiesListRequired -= bsProfileListEntitiesListRequired;
            Form.stbcTracking.EntitiesListRequired -= stbcTracking_EntitiesListRequired;
            Form.stbcTreatment.EntitiesListRequired -= bsTreatmentListEntitiesListRequired;
            Form.stbcLocation.EntitiesListRequired -= _inventoryViewModel_EntitiesListRequired;

            Form.stockArticleSelector.PropertyChanged -= StockArticleSelector_PropertyChanged;

            bsBase.CurrentChanged -= BindingSource_CurrentItemChanged;
            if (_inventoryViewModel != null)
                _inventoryViewModel.PropertyChanged -= _inventoryViewModel_PropertyChanged;
            Form.stbcStorage.EntitiesListRequired -= bsStorageListEntitiesListRequired;
        }

        /// <summary>
        /// The error message box stays read-only whatever the base class does on an item change.
        /// </summary>
        protected override void CurrentItemChanged()
        {
            base.CurrentItemChanged();

            Form.tbxErrorMessage.ReadOnly = true;
        }

        /// <summary>
        /// The same read-only rule holds after a deletion.
        /// </summary>
        protected override void CurrentItemDeleted()
        {
            base.CurrentItemDeleted();

            Form.tbxErrorMessage.ReadOnly = true;
        }

        #endregion

        #region IntialisezTextMesure
        /// <summary>
        /// Length and width are shown in the parameter unit. The date picker shows both date and
        /// time, using the culture's short patterns, and gets the initial focus.
        /// </summary>
        private void InitialisezTextMesure() 
        {
            Form.tbmLength.SP_Unite = _paramUnit;

            Form.dtiDateInventory.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            Form.dtiDateInventory.CustomFormat = $"{Variables.Culture.DateTimeFormat.ShortDatePattern} {Variables.Culture.DateTimeFormat.ShortTimePattern}";
            Form.dtiDateInventory.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            Form.ActiveControl = Form.dtiDateInventory;

            Form.tbmWidth.SP_Unite = _paramUnit;
        }
        #endregion

        #region InitialisezHandleEvents

        /// <summary>
        /// Each call binds a control property to a view-model property of the same record. Select
        /// boxes bind "ValueId" to the matching id property.
        /// </summary>
        private void InitialisezHandleEvents() 
        {
            bindingChanged(Form.dtiDateInventory, "Value", "CreationDateTime");
            bindingChanged(Form.tbxHeats, "Text", "HeatNumbers");
            bindingChanged(Form.stbcStorage, "ValueId", "StorageId");
            bindingChanged(Form.tbmLength, "Value", "Length");
            bindingChanged(Form.tbmAmount, "Value", "Amount");
            bindingChanged(Form.stbcSupplier, "ValueId", "SupplierId");
            bindingChanged(Form.tbmWidth, "Value", "Width");
            bindingChanged(Form.iiQuantity, "Value", "Quantity");
            bindingChanged(Form.tbmWeight, "Value", "Weight");
            bindingChanged(Form.tbxCertificateNumber, "Text", "CertificateNumber");
            bindingChanged(Form.stbcLocation, "ValueId", "LocationId");
            bindingChanged(Form.stbcProfile, "ValueId", "ProfileId");
            bindingChanged(Form.tbxErrorMessage, "Text", "ErrorMessage");
            bindingChanged(Form.tbmPrice, "Value", "Price");
            bindingChanged(Form.stbcTracking, "ValueId", "TrackingId");
            bindingChanged(Form.stbcPlateOffcut, "ValueId", "PlateOffcutId");
            bindingChanged(Form.stbcMaterial, "ValueId", "MaterialId");
            bindingChanged(Form.stbcTreatment, "ValueId", "TreatmentId");
            bindingChanged(Form.stbcProduct, "ValueId", "ProductId");
            bindingChanged(Form.stbcUnit, "ValueId", "UnitId");
        }

        #endregion

        #region bindingChanged
        /// <summary>
        /// Always binds against Form.bsFormEdit as the data source.
        /// </summary>
        private void bindingChanged(Control CurrentControl, string ModelCibleName, string ModelSourceName)
        {
            bindings(CurrentControl, ModelCibleName, Form.bsFormEdit, ModelSourceName);

        }
        #endregion

        #region bindings
        /// <summary>
        /// Formatting is enabled, and OnPropertyChanged pushes each control change straight into
        /// the view model. That change raises PropertyChanged, which reaches
        /// _inventoryViewModel_PropertyChanged and RefreshControls.
        /// </summary>
        private void bindings(Control CtrlSrc, string ModelCibleName, object ModelSrc, string ModelSourceName)
        {
            CtrlSrc.DataBindings.Add(new Binding(ModelCibleName, ModelSrc, ModelSourceName, true, DataSourceUpdateMode.OnPropertyChanged));
        }

        #endregion

        #region RefreshControls

        /// <summary>
        /// A null propertyName means a full refresh. Otherwise only the sections keyed to that
        /// property run. The method does nothing without a record or a form.
        /// </summary>
        private void RefreshControls(string propertyName = null)
        {
            if (_inventoryViewModel == null || Form == null) return;

            #region Add
            // The record id is appended to the title only on a full refresh in technical debug
            // mode. Any property-specific refresh rewrites the title without it.
            if (propertyName == null && Variables.IsModeDebugTech)
            {
                Form.Text = $"{"TitInventoryEditionGuiOnControlBarText".TradWord()}{_inventoryViewModel.Id}";
            }
            else
            {
                Form.Text = $"{"TitInventoryEditionGuiOnControlBarText".TradWord()}";
            }
            #endregion

            #region Include/ChangeProperty
            // The error message box and its label show only when ErrorMessageText is non-empty.
            if (propertyName == null || propertyName == "ErrorMessageText")
            {
                Form.tbxErrorMessage.Visible = string.IsNullOrEmpty(_inventoryViewModel?.ErrorMessageText) == false;
                Form.tbxErrorMessage.ReadOnly = true;
                Form.lblErrorMessage.Visible = string.IsNullOrEmpty(_inventoryViewModel?.ErrorMessageText) == false;
            }

            // The location list is cached, so it is dropped when the profile changes and rebuilt
            // on the next request.
            if (propertyName == null || propertyName == "ProfileId")
            {
                Form.stbcLocation.ClearEntitiesCache();
            }

            if (propertyName == null || propertyName == "ProfileId")
            {
                // Width is editable and required only for plate profiles. For any other profile,
                // or with none, it is disabled, no longer required and reset to 0. It is written
                // only when non-zero, so an existing zero is not rewritten.
                if ((_inventoryViewModel.Profile != null ? _inventoryViewModel.Profile.ModelObject.Category.IsPlate() : false))
                {
                    Form.tbmWidth.Enabled = true;
                    champobligatoire.Add(Form.tbmWidth);
                }
                else
                {
                    Form.tbmWidth.Enabled = false;
                    champobligatoire.Remove(Form.tbmWidth);
                    if (_inventoryViewModel.Width != 0)
                        _inventoryViewModel.Width = 0;
                }
               
                // Tracking and plate-offcut selection follow the view model's enable flags. These
                // flags are re-read after profile, contract and offcut changes.
                SetMode(_inventoryViewModel.TrackingEnabled);
                SetModeTrackingGue(_inventoryViewModel.PlateOffcutEnabled);
            }

            if (propertyName == null || propertyName == "ContractId")
            {
                SetMode(_inventoryViewModel.TrackingEnabled);
                SetModeTrackingGue(_inventoryViewModel.PlateOffcutEnabled);
            }

            if (propertyName == null || propertyName == "Offcut")
            {
                SetMode(_inventoryViewModel.TrackingEnabled);
                SetModeTrackingGue(_inventoryViewModel.PlateOffcutEnabled);
            }

            if (propertyName == null || propertyName == "IsOffcut")
            {
                SetMode(_inventoryViewModel.TrackingEnabled);
            }

            if (propertyName == null || propertyName == "IsPlateOffcutEnabled" || propertyName == "PlateOffcutEnabled")
            {
                SetModeTrackingGue(_inventoryViewModel.PlateOffcutEnabled);
            }

            // Remembers the user's date so that the next AddNew reuses it.
            if (propertyName == "CreationDateTime")
            {
                _lastCreationDateTime = _inventoryViewModel.CreationDateTime;
            }

            // With valuation on, a unit becomes required as soon as the price is positive.
            // Example: price 12.5 makes the unit required; price 0 removes that requirement.
            if (_stockInventoryContext.IsValuationEnabled)
            {
                if (propertyName == null || propertyName == "IsContratFramework" || propertyName == "Price")
                {
                    if (_inventoryViewModel?.Price > 0)
                    {
                        champobligatoire.Add(Form.stbcUnit);
                    }
                    else
                    {
                        champobligatoire.Remove(Form.stbcUnit);
                    }
                }
            }

            // When a tracking name is set, the certificate, supplier and heats fields are disabled
            // and cleared. The return then skips the permission check below, which is the last
            // block.
            if (propertyName == null || propertyName == "IsModeMultiple")
            {
                if (string.IsNullOrWhiteSpace(_inventoryViewModel.TrackingName) == false)
                {
                    Form.tbxCertificateNumber.Enabled = false;
                    Form.tbxCertificateNumber.Clear();
                    Form.stbcSupplier.Enabled = false;
                    Form.stbcSupplier.Clear();
                    Form.tbxHeats.Enabled = false;
                    Form.tbxHeats.Clear();
                    return;
                }

                // Here && binds tighter than ||. An existing record (Id > 0) is editable unless
                // bModification is false, and a new one (Id <= 0) unless bCreation is false. A
                // null function counts as allowed.
                if (_inventoryViewModel.Id > 0 && function?.bModification != false || _inventoryViewModel.Id <= 0 && function?.bCreation != false)
                {
                    Form.tbxCertificateNumber.Enabled = true;
                    Form.tbxHeats.Enabled = true;
                    Form.stbcSupplier.Enabled = true;
                }
                else
                {
                    Form.tbxCertificateNumber.Enabled = false;
                    Form.tbxHeats.Enabled = false;
                    Form.stbcSupplier.Enabled = false;
                }
            }
            #endregion
        }

        /// <summary>
        /// A new current item moves the PropertyChanged subscription to it. It drops the tracking
        /// and offcut lists, which are filtered by the record, and then redraws everything.
        /// </summary>
        private void BindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            SetInventoryViewModel(bsBase.Current as InventoryViewModel);

            Form?.stbcTracking.ClearEntitiesCache();
            Form?.stbcPlateOffcut.ClearEntitiesCache();

            RefreshControls();
        }

        /// <summary>
        /// Order: refresh the controls, invalidate the dependent pick-list caches, then, with
        /// valuation on only, look up the article, unit and price. The article lookup comes before
        /// the PMP block, so PMP uses the article id just stored.
        /// </summary>
        private void _inventoryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;

            RefreshControls(propertyName);

            // The tracking list depends on the profile, material and product of the record, so
            // changes to these drop the cache. A null property name means every property changed.
            if (propertyName == null || propertyName == "IsModeMultiple" || propertyName == "ProfileId" ||
                propertyName == "MaterialId" || propertyName == "ProductId")
            {
                Form?.stbcTracking.ClearEntitiesCache();
            }

            // The plate-offcut list is filtered by more of the record (dimensions, tracking,
            // treatment, storage, location), so more properties drop its cache.
            if (propertyName == null || propertyName == "IsModeMultiple" || propertyName == "ProfileId" ||
                propertyName == "MaterialId" || propertyName == "TrackingId" || propertyName == "Length" ||
                propertyName == "Width" || propertyName == "TreatmentId" || propertyName == "StorageId" ||
                propertyName == "LocationId")
            {
                Form?.stbcPlateOffcut.ClearEntitiesCache();
            }

            if (_stockInventoryContext.IsValuationEnabled == false) return;

            #region StockArticle

            // In profile mode, a stock article is looked up only when both profile and material
            // are set. The treatment is passed as -1 when absent, and the filters this mode does
            // not use are -1.
            if ((Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile))
            {
                if (propertyName == "IsModeMultiple" || propertyName == "ProfileId" || propertyName == "MaterialId")
                {
                    var profileId = _inventoryViewModel.Profile?.Id;

                    if (profileId.HasValue)
                    {
                        var materialId = _inventoryViewModel.Material?.Id;

                        if (materialId.HasValue)
                        {
                            var material = _stockInventoryContext.StockMgrApiCaller.GetStockArticleValuationUnit(
                                -1,
                                profileId.GetValueOrDefault(),
                                materialId.GetValueOrDefault(),
                                _inventoryViewModel.Treatment?.Id ?? -1,
                                -1,
                                -1,
                                -1
                            );

                            // The article id is stored both on StockArticle and in StockArticleId,
                            // which assumes StockArticle is not null. SetIU then locks the unit,
                            // because StockArticleId is no longer 0.
                            _inventoryViewModel.ModelObject.StockArticle.Id = material.Id;
                            _inventoryViewModel.ModelObject.StockArticleId = material.Id;
                            _inventoryViewModel.Unit = new UnitViewModel(material.ValuationUnit);
                            SetIU();
                        }
                    }
                }
            }

            // Product mode does the same lookup by product id alone, with every other filter at
            // -1.
            if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
            {
                if (propertyName == "ProductId")
                {
                    var productId = _inventoryViewModel.Product?.Id;
                    if (productId.HasValue)
                    {
                        var material = _stockInventoryContext.StockMgrApiCaller.GetStockArticleValuationUnit(
                            -1,
                            -1,
                            -1,
                            -1,
                            -1,
                            productId.GetValueOrDefault(),
                            -1
                        );

                        _inventoryViewModel.Unit = new UnitViewModel(material.ValuationUnit);

                        _inventoryViewModel.ModelObject.StockArticle.Id = material.Id;
                        _inventoryViewModel.ModelObject.StockArticleId = material.Id;
                        SetIU();
                    }
                }
            }
            #endregion

            // For weighted-average (PMP) valuation, the price is asked for as one movement: the
            // article, the company and the record's date.
            if (_stockInventoryContext.ValuationType == StockValuationType.PMP)
            {
                if (propertyName == "IsModeMultiple" || propertyName == "ProfileId" || propertyName == "MaterialId" ||
                    propertyName == "ProductId" || propertyName == "CreationDateTime")
                {
                    // StockArticle's id is preferred. StockArticleId is used only when
                    // StockArticle is null. An id of 0 means no article, so the API is not called.
                    var articleId = _inventoryViewModel.ModelObject.StockArticle?.Id
                                    ?? _inventoryViewModel.ModelObject.StockArticleId;

                    if (articleId != 0)
                    {
                        var stockPmps = _stockInventoryContext.StockMgrApiCaller.GetPMP(new List<ZalneBex.Stock.StockMovementDto>()
                        {
                            new ZalneBex.Stock.StockMovementDto()
                            {
                                StockArticleId = articleId,
                                CompanyId = _inventoryViewModel.CompanyId,
                                MvtDateTime = _inventoryViewModel.CreationDateTime
                            }
                        });

                        // A price is taken only when exactly one result comes back, which also
                        // marks the record as PMP. Any other count sets the price to 0.
                        if (stockPmps != null && stockPmps.Count == 1)
                        {
                            _inventoryViewModel.Price = stockPmps?.FirstOrDefault()?.Price ?? 0;
                            _inventoryViewModel.ModelObject.IsPMP = true;
                        }
                        else
                        {
                            _inventoryViewModel.Price = 0;
                        }
                    }
                }
            }
            else if (_stockInventoryContext.ValuationType == StockValuationType.Batch)
            {
                // For batch valuation, the price follows the chosen tracking's BatchPrice, or 0
                // when there is no tracking. SetIP then locks or unlocks the price editor.
                if (propertyName == "TrackingId")
                {
                    _inventoryViewModel.Price = _inventoryViewModel.ModelObject.Tracking?.BatchPrice ?? 0;
                    SetIP();
                }
            }
        }

        #endregion

        #region EntitiesListRequired

        /// <summary>
        /// Storages of the context's company.
        /// </summary>
        private void bsStorageListEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            List<ZalneBex.Base.IStorageDto> list = _baseInfosApiCaller.GetStoragesList(_stockInventoryContext.CompanyId);
            e.Entities = StorageViewModelList.ToViewModelObjectList(list, false);
        }

        /// <summary>
        /// Locations of the company, narrowed to the chosen storage. -1 is passed when no storage
        /// with a positive id is chosen.
        /// </summary>
        private void _inventoryViewModel_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            int storageId = -1;

            if (_inventoryViewModel != null && _inventoryViewModel.Storage != null && _inventoryViewModel.Storage.Id > 0)
            {
                storageId = _inventoryViewModel.Storage.Id;
            }

            List<ZalneBex.Base.ILocationDto> list = _baseInfosApiCaller.GetLocationsList(_stockInventoryContext.CompanyId, storageId);
            e.Entities = LocationViewModelList.ToViewModelObjectList(list, false);
        }

        /// <summary>
        /// Clears the previous tracking error before the lookup. Filters that are not set are
        /// passed as -1.
        /// </summary>
        private void stbcTracking_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            Form.errorProvider.SetError(Form.stbcTracking, "");

            int profilId = _inventoryViewModel?.Profile?.Id ?? -1;
            int materialId = _inventoryViewModel?.Material?.Id ?? -1;
            int treatmentd = _inventoryViewModel?.Treatment?.Id ?? -1;
            int productId = _inventoryViewModel?.Product?.Id ?? -1;

            try
            {
                List<ZalneBex.Stock.ITrackingDto> trackings =
                    _stockMgrApiCaller.GetTrackingList(_stockInventoryContext.CompanyId, -1, profilId, materialId, treatmentd, productId, 0, 0, TrackingExpandMode.None, ZalneBex.Enums.Stock.CertificateExpandMode.None);
                e.Entities = TrackingViewModelList.ToViewModelObjectList(trackings, _stockInventoryContext.IsValuationEnabled,
                    Unite.Mm, false, false);
            }
            catch (ApiException ex)
            {
                // NotFound means no tracking matches. It clears the record's tracking, leaves
                // Entities unset and shows no message. Any other failure is shown to the user.
                if (ex.StatusCode == HttpStatusCode.NotFound)
                {
                    _inventoryViewModel.Tracking = null;
                    return;
                }

                MessageBox.Show(ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Requests the plate offcuts that fit the record's profile, material, dimensions and
        /// treatment.
        /// </summary>
        private void StbcPlateOffcut_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            Form.errorProvider.SetError(Form.stbcPlateOffcut, string.Empty);
            try
            {
                bool includeLastPlateOffcutInventory = false;
                int? locationIdFilter = default;
                int? storageIdFilter = default;
                string trackingNameFilter = default;
                DateTime? selectedCreationDateTimeFilter = default;

                // A null record or a quantity of zero or less satisfies this test, because the
                // lifted comparison yields false. In that case the request includes the last
                // offcut inventory and narrows it by storage, location, tracking name and date.
                // Example: quantity 0 applies these filters, quantity 3 does not.
                if ((_inventoryViewModel?.Quantity > 0) == false)
                {
                    includeLastPlateOffcutInventory = true;
                    storageIdFilter = _inventoryViewModel?.Storage?.Id;
                    locationIdFilter = _inventoryViewModel?.Location?.Id;
                    trackingNameFilter = _inventoryViewModel?.TrackingName;
                    selectedCreationDateTimeFilter = _inventoryViewModel?.CreationDateTime;
                }

                // Profile and Material are read without null checks. Without them, no request is
                // made and the exception goes to the general handler, which shows it.
                List<ZalneBex.Nesting.IPlateOffcutDto> plateOffcuts = _stockMgrApiCaller.GetPlateOffcuts(
                    _stockInventoryContext.CompanyId,
                    _inventoryViewModel.Profile.Id,
                    _inventoryViewModel.Material.Id,
                    _inventoryViewModel.Length,
                    _inventoryViewModel.Width,
                    _inventoryViewModel.Treatment?.Id ?? -1,
                    includeLastPlateOffcutInventory,
                    storageIdFilter,
                    locationIdFilter,
                    trackingNameFilter,
                    selectedCreationDateTimeFilter
                );

                e.Entities = PlateOffcutViewModelList.ToViewModelObjectList(plateOffcuts, false);
            }
            catch (ApiException ex)
            {
                // NotFound clears the record's plate offcut and leaves the list unset, without a
                // message.
                if (ex.StatusCode == HttpStatusCode.NotFound)
                {
                    _inventoryViewModel.PlateOffcut = null;
                    return;
                }

                MessageBox.Show(ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// All treatments, with the -1 filter and no expansion.
        /// </summary>
        private void bsTreatmentListEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            List<ZalneBex.Base.ITreatmentDto> list = _baseInfosCaller.GetTreatmentsList(ZalneBex.Enums.Base.TreatmentExpandMode.None, -1);
            e.Entities = TreatmentViewModelList.ToViewModelObjectList(list, false);
        }

        /// <summary>
        /// All products, with no expansion.
        /// </summary>
        private void bsProductListEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            List<ZalneBex.Base.IProductDto> list = _baseInfosCaller.GetProductList(ZalneBex.Enums.Base.ProductExpandMode.None);
            e.Entities = ProductViewModelList.ToViewModelObjectList(list, false);
        }

        /// <summary>
        /// All materials, with the -1 filter and no expansion.
        /// </summary>
        private void bsMaterialListEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            List<ZalneBex.Base.IMaterialDto> list = _baseInfosCaller.GetMaterialsList(ZalneBex.Enums.Base.MaterialExpandMode.None, -1);
            e.Entities = MaterialViewModelList.ToViewModelObjectList(list, false);
        }

        /// <summary>
        /// Only the profiles of the default stock unit are offered.
        /// </summary>
        private void bsProfileListEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            List<ZalneBex.Base.IProfileDto> list = _baseInfosCaller.GetProfilesOfDefaultStockUnit();
            e.Entities = ProfileViewModelList.ToViewModelObjectList(list, false);
        }

        /// <summary>
        /// Only active units are offered.
        /// </summary>
        private void bsUnitListEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            List<ZalneBex.Base.IUnitDto> list = _baseInfosCaller.GetActiveUnitsList();
            e.Entities = UnitViewModelList.ToViewModelObjectList(list, false);
        }

        /// <summary>
        /// Suppliers of the company. A NotFound shows no message. In every case the box receives a
        /// list: the loaded one, or an empty one when loading failed.
        /// </summary>
        private void bsSupplierListEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            SupplierViewModelList items = null;
            try
            {
                List<ZalneBex.Stock.ISupplierDto> list = _stockMgrApiCaller.GetSuppliersList(_stockInventoryContext.CompanyId);
                items = SupplierViewModelList.ToViewModelObjectList(list, false);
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

            e.Entities = items ?? new Jalvavel.Forms.Plm.Stock.ViewModels.SupplierViewModelList(false);
        }

        #endregion

        #region SetInventoryViewModel

        /// <summary>
        /// Detaching from the old record first ensures that only one record drives the refreshes.
        /// The new record is attached last, after SetIU and SetIP have used it.
        /// </summary>
        private void SetInventoryViewModel(Jalvavel.Forms.Plm.Stock.ViewModels.InventoryViewModel inventoryViewModel)
        {
            if (_inventoryViewModel != null)
                _inventoryViewModel.PropertyChanged -= _inventoryViewModel_PropertyChanged;

            _inventoryViewModel = inventoryViewModel;
            // The mode comes from the record: Product when its stock article has a ProductId above
            // zero, otherwise Profile. This also covers a null record or null article. Example:
            // ProductId 0 gives Profile.
            if (_inventoryViewModel?.ModelObject?.StockArticle?.ProductId is int pid0 && pid0 > 0)
            {
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
            }
            else
            {
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;
            }
            SetIU();
            SetIP();

            if (_inventoryViewModel !=null)
                _inventoryViewModel.PropertyChanged += _inventoryViewModel_PropertyChanged;
        }

        #endregion

        #region SetProductOrMode

        /// <summary>
        /// Places each visible field on a row through GetFormElementTopCoordinateForRowIndex.
        /// Profile mode starts one row lower when product management is on, then fills consecutive
        /// rows. Example with product management on: profile row 2 (top 91) down to plate offcut
        /// row 8 (top 271).
        /// </summary>
        private void SetProductOrMode()
        {
            if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
            {
                int rowIdx = _stockInventoryContext.IsProductManagementEnabled ? 2 : 1;

                Form.lblProfile.Visible = true;
                Form.lblProfile.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);
                Form.stbcProfile.Visible = true;
                Form.stbcProfile.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);

                rowIdx++;
                Form.lblMaterial.Visible = true;
                Form.lblMaterial.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);
                Form.stbcMaterial.Visible = true;
                Form.stbcMaterial.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);

                rowIdx++;
                Form.lblTreatment.Visible = true;
                Form.lblTreatment.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);
                Form.stbcTreatment.Visible = true;
                Form.stbcTreatment.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);

                Form.lblProduct.Visible = false;
                Form.stbcProduct.Visible = false;

                rowIdx++;
                Form.lblTracability.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);
                Form.stbcTracking.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);

                rowIdx++;
                Form.lblStorage.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);
                Form.stbcStorage.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);

                rowIdx++;
                Form.lblLocation.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);
                Form.stbcLocation.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);

                rowIdx++;
                Form.lblPlateOffcut.Visible = true;
                Form.lblPlateOffcut.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);
                Form.stbcPlateOffcut.Visible = true;
                Form.stbcPlateOffcut.Top = GetFormElementTopCoordinateForRowIndex(rowIdx);

                Form.lblLength.Visible = true;
                Form.tbmLength.Visible = true;
                Form.lblWidth.Visible = true;
                Form.tbmWidth.Visible = true;

                // Weight, price, unit and amount keep their own fixed rows: 3 to 6 in profile mode
                // and 1 to 4 in product mode.
                Form.lblWeight.Top = GetFormElementTopCoordinateForRowIndex(3);
                Form.tbmWeight.Top = GetFormElementTopCoordinateForRowIndex(3);
                Form.lblPrice.Top = GetFormElementTopCoordinateForRowIndex(4);
                Form.tbmPrice.Top = GetFormElementTopCoordinateForRowIndex(4);
                Form.lblUnit.Top = GetFormElementTopCoordinateForRowIndex(5);
                Form.stbcUnit.Top = GetFormElementTopCoordinateForRowIndex(5);
                Form.lblAmount.Top = GetFormElementTopCoordinateForRowIndex(6);
                Form.tbmAmount.Top = GetFormElementTopCoordinateForRowIndex(6);

                // Profile mode requires profile, material and length, but not product. Width is
                // added later by RefreshControls, only for plates.
                champobligatoire.Add(Form.stbcProfile, Form.stbcMaterial, Form.tbmLength);
                champobligatoire.Remove(Form.stbcProduct);
            }
            else if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
            {
                Form.lblProfile.Visible = false;
                Form.stbcProfile.Visible = false;
                Form.lblMaterial.Visible = false;
                Form.stbcMaterial.Visible = false;
                Form.lblTreatment.Visible = false;
                Form.stbcTreatment.Visible = false;

                Form.lblProduct.Visible = true;
                Form.lblProduct.Top = GetFormElementTopCoordinateForRowIndex(2);
                Form.stbcProduct.Visible = true;
                Form.stbcProduct.Top = GetFormElementTopCoordinateForRowIndex(2);

                Form.lblTracability.Top = GetFormElementTopCoordinateForRowIndex(3);
                Form.stbcTracking.Top = GetFormElementTopCoordinateForRowIndex(3);
                Form.lblStorage.Top = GetFormElementTopCoordinateForRowIndex(4);
                Form.stbcStorage.Top = GetFormElementTopCoordinateForRowIndex(4);
                Form.lblLocation.Top = GetFormElementTopCoordinateForRowIndex(5);
                Form.stbcLocation.Top = GetFormElementTopCoordinateForRowIndex(5);

                Form.lblPlateOffcut.Visible = false;
                Form.stbcPlateOffcut.Visible = false;
                Form.lblLength.Visible = false;
                Form.tbmLength.Visible = false;
                Form.lblWidth.Visible = false;
                Form.tbmWidth.Visible = false;

                Form.lblWeight.Top = GetFormElementTopCoordinateForRowIndex(1);
                Form.tbmWeight.Top = GetFormElementTopCoordinateForRowIndex(1);
                Form.lblPrice.Top = GetFormElementTopCoordinateForRowIndex(2);
                Form.tbmPrice.Top = GetFormElementTopCoordinateForRowIndex(2);
                Form.lblUnit.Top = GetFormElementTopCoordinateForRowIndex(3);
                Form.stbcUnit.Top = GetFormElementTopCoordinateForRowIndex(3);
                Form.lblAmount.Top = GetFormElementTopCoordinateForRowIndex(4);
                Form.tbmAmount.Top = GetFormElementTopCoordinateForRowIndex(4);

                champobligatoire.Add(Form.stbcProduct);
                champobligatoire.Remove(Form.stbcProfile);
                champobligatoire.Remove(Form.stbcMaterial);
                champobligatoire.Remove(Form.tbmLength);
                champobligatoire.Remove(Form.tbmWidth);
            }
        }

        /// <summary>
        /// Reacts only to SelectedMode changes, and only when a record is present. It clears the
        /// fields that belong to the other mode, so the record never carries a product and a
        /// profile together. It then redraws the layout.
        /// </summary>
        private void StockArticleSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_inventoryViewModel == null) return;
            if (e.PropertyName != nameof(StockArticleSelector.SelectedMode)) return;

            switch (Form.stockArticleSelector.SelectedMode)
            {
                case StockArticleSelector.StockArticleSelectorModes.Profile:
                {
                    _inventoryViewModel.Product = null;
                    break;
                }
                case StockArticleSelector.StockArticleSelectorModes.Product:
                {
                    // Leaving profile mode also resets the dimensions to 0, and with them the
                    // width requirement logic.
                    _inventoryViewModel.Profile = null;
                    _inventoryViewModel.Material = null;
                    _inventoryViewModel.Treatment = null;
                    _inventoryViewModel.PlateOffcut = null;
                    _inventoryViewModel.Length = 0;
                    _inventoryViewModel.Width = 0;
                    break;
                }
            }

            SetProductOrMode();
        }
        #endregion

        #region IU
        /// <summary>
        /// The unit is editable only with valuation on and no stock article yet (StockArticleId 0).
        /// A null record yields a null comparison, so the editor is disabled.
        /// </summary>
        private void SetIU() 
        {
            Form.stbcUnit.Enabled = _stockInventoryContext.IsValuationEnabled && _inventoryViewModel?.ModelObject.StockArticleId == 0;
        }

        #endregion 

        #region SetIP

        /// <summary>
        /// The price is locked only under batch valuation with a tracking chosen, because the price
        /// then comes from BatchPrice. Example: batch with no tracking leaves it editable, and with
        /// valuation off it is always editable.
        /// </summary>
        private void SetIP() 
        {
            Form.tbmPrice.Enabled = !(_stockInventoryContext.IsValuationEnabled && _stockInventoryContext.ValuationType == StockValuationType.Batch) || (_inventoryViewModel?.ModelObject?.Tracking == null);
        }

        #endregion 

        #region SetMode
        /// <summary>
        /// Enables tracking selection according to the flag it is given.
        /// </summary>
        private void SetMode(bool enabled)
        {
            Form.stbcTracking.Enabled = enabled;
        }

        #endregion

        #region SetModeTrackingGue
        /// <summary>
        /// Enables plate-offcut selection according to the flag it is given.
        /// </summary>
        private void SetModeTrackingGue(bool enabled)
        {
            Form.stbcPlateOffcut.Enabled = enabled;
        }

        #endregion

        #region GetFormElementTopCoordinateForRowIndex
        /// <summary>
        /// The top coordinate is 31 plus 30 per row. Example: row 4 gives 31 + 4 × 30 = 151. It is
        /// static, so it needs no manager instance.
        /// </summary>
        internal static int GetFormElementTopCoordinateForRowIndex(int rowIdx)
        {
            int shiftNoteSize = 31;
            int shiftNoteMarge = 30;
            return shiftNoteSize + rowIdx * shiftNoteMarge;
        }
        #endregion

    }
}
