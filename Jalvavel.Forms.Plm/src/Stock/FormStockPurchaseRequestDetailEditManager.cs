/*
 * Drives the edit dialog for one purchase request detail line, keeping the bound view model and
 * the form's controls in step. The binding source's current item is taken as the view model; its
 * stock article decides whether the form lays out profile fields or a single product field.
 * Property changes on the view model, the article selector and the binding source all lead back
 * into shared refresh methods, which toggle enabled state, required fields and the production
 * change panel. ShowDialog sets units, adds data bindings and runs a full refresh before the base
 * dialog opens. Event wiring is added and removed in matching pairs in HandleEvents and
 * UnhandleEvents.
 */
using DevComponents.DotNetBar;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Edits the binding source's current PurchaseRequestDetailViewModel and keeps the
    /// required-field list in champobligatoire in line with which article fields are shown.
    /// </summary>
    public class FormStockPurchaseRequestDetailEditManager : FormEditBindingSourceManager<FormStockPurchaseRequestDetailEdit>, SOLVEVANReadOnly
    {
        /// <summary>
        /// Supplies the display unit, the API caller for pick lists, the parent purchase request,
        /// the current function and the product management flag.
        /// </summary>
        private StockPurchaseRequestContext _stockPurchaseRequestContext;
        /// <summary>
        /// The view model being edited; Form_PropertyChanged is kept subscribed to it and moved
        /// whenever it is replaced.
        /// </summary>
        private PurchaseRequestDetailViewModel _current;
        /// <summary>
        /// Holds the first rights seen by SetReadOnly so that turning read-only off can restore
        /// them.
        /// </summary>
        private Function _function;

        /// <summary>
        /// Sets up only the base binding; context, current item and layout stay unset.
        /// </summary>
        public FormStockPurchaseRequestDetailEditManager(BindingSource bs) : base(bs)
        {
        }

        internal FormStockPurchaseRequestDetailEditManager(BindingSource bs, StockPurchaseRequestContext stockPurchaseRequestContext) : base(bs)
        {
            SetTradControlRecursifException(Form.pnlProductionChange);

            // The context must be stored before BindCurrentItem, because UpdateProductionChangeUi
            // reads the purchase request's nesting from it.
            _stockPurchaseRequestContext = stockPurchaseRequestContext;

            // Binding sets the selector mode from the article, which AdaptSelectStockArticleToggle
            // below relies on to pick the layout.
            BindCurrentItem(bs.Current as PurchaseRequestDetailViewModel);

            champobligatoire.Add(Form.stbcProfile, Form.stbcMaterial, Form.tbmLength);

            Form.tbmLength.SP_Unite = _stockPurchaseRequestContext.DisplayUnit;
            Form.tbmWidth.SP_Unite = _stockPurchaseRequestContext.DisplayUnit;

            // With product management off the selector is hidden, so the form stays in whatever
            // mode BindCurrentItem chose and the layout starts at row 0.
            Form.stockArticleSelector.Visible = _stockPurchaseRequestContext.IsProductManagementEnabled;

            AdaptSelectStockArticleToggle();
        }


        #region Events
        private void Form_ProfileEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // Each request fetches a fresh list from the API; profiles are limited to those for
            // the context's display unit.
            var list = _stockPurchaseRequestContext.BaseInfoApiCaller.GetProfilesForUnit(_stockPurchaseRequestContext.DisplayUnit);
            e.Entities = ProfileViewModelList.ToViewModelObjectList(list, false);
        }

        private void Form_MaterialEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var temp = _stockPurchaseRequestContext.BaseInfoApiCaller.GetMaterialsList(ZalneBex.Enums.Base.MaterialExpandMode.None, -1);
            e.Entities = MaterialViewModelList.ToViewModelObjectList(temp, false);
        }

        private void Form_TreatmentEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var temp = _stockPurchaseRequestContext.BaseInfoApiCaller.GetTreatmentsList(ZalneBex.Enums.Base.TreatmentExpandMode.None, -1);
            e.Entities = TreatmentViewModelList.ToViewModelObjectList(temp, false);
        }

        private void Form_ProductEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var temp = _stockPurchaseRequestContext.BaseInfoApiCaller.GetProductList(ZalneBex.Enums.Base.ProductExpandMode.None);
            e.Entities = ProductViewModelList.ToViewModelObjectList(temp, false);
        }

        private void Form_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;

            // The changed property's name is forwarded so UpdateUiBinding can run only the rules
            // tied to that property.
            UpdateUiBinding(propertyName);
        }

        private void BtnAcceptProductionChange_Click(object sender, EventArgs e)
        {
            // Deletion takes priority: when the change allows both, the line is removed rather
            // than reduced.
            if (_current?.ProductionChangeCanDelete == true)
                DeleteCurrentItem();
            else if (_current?.ProductionChangeCanReduceQuantity == true)
            {
                _current.ReduceQuantityProductionChange();
                // The change state has changed, so the panel, labels and minimum quantity are
                // rebuilt.
                UpdateProductionChangeUi();
            }
        }

        private void BtnIgnoreProductionChange_Click(object sender, EventArgs e)
        {
            if (_current != null)
                _current.IgnoreProductionChange();

            // Runs even without a current item; HasProductionChange then isn't true, so the panel
            // is hidden and the minimum reset to 1.
            UpdateProductionChangeUi();
        }
        #endregion Events


        #region Ui
        /// <summary>
        /// Sets the length and width units from the context and puts focus on the profile box
        /// before the dialog opens.
        /// </summary>
        private void AddObligatoryControls()
        {
            Form.tbmLength.SP_Unite = _stockPurchaseRequestContext.DisplayUnit;
            Form.tbmWidth.SP_Unite = _stockPurchaseRequestContext.DisplayUnit;
            Form.ActiveControl = Form.stbcProfile;
        }

        /// <summary>
        /// Refreshes the title and control state from the current item; a null propertyName means a
        /// full refresh, while a name limits the work to the rules for that property.
        /// </summary>
        private void UpdateUiBinding(string propertyName = null)
        {
            if (_current == null || Form == null) return;

            // Titre formulaire
            if (_current != null)
            {
                // In technical debug mode the title also shows the detail's Id.
                if (Variables.IsModeDebugTech)
                    Form.Text = string.Format(global::aps.aicm(229170), Traduction.TradWord(global::aps.aicm(228919)), _current.Id);
            }

            // Under a read-only function nothing below runs, so the enabling and required-field
            // changes are skipped.
            if (_stockPurchaseRequestContext.CurrentFunction is not null)
                if (Tools.IsReadOnly(_stockPurchaseRequestContext.CurrentFunction))
                    return;

            // Controle
            if (propertyName is null)
            {
                // Controls are only disabled here, never re-enabled, so they stay disabled for the
                // rest of the dialog.
                if (_stockPurchaseRequestContext.PurchaseRequest.NestingId > 0)
                {
                    Form.stockArticleSelector.Enabled = false; // Si il y a un nesting rattaché, il faut pas changer l'article.
                    Form.stbcProfile.Enabled = false;
                    Form.stbcMaterial.Enabled = false;
                    Form.stbcTreatment.Enabled = false;
                    Form.stbcProduct.Enabled = false;
                }
            }

            if (propertyName.ToStringValue(global::aps.aicm(228926)) == global::aps.aicm(228926))
            {
                // Only plate profiles have a width: width is then enabled and required; otherwise
                // it is disabled, dropped from the required list and reset to 0.
                if (_current.Profile?.ModelObject.Category.IsPlate() == true)
                {
                    Form.tbmWidth.Enabled = true;
                    champobligatoire.Add(Form.tbmWidth);
                }
                else
                {
                    Form.tbmWidth.Enabled = false;

                    champobligatoire.Remove(Form.tbmWidth);

                    // The guard writes Width only when it is positive, so no change is raised when
                    // it is already 0.
                    if (_current.Width > 0)
                        _current.Width = 0;
                }
            }
        }

        private void UpdateBindings()
        {
            // The first string names the control property and the second the view model member;
            // each pair is bound through Form.bsFormEdit.
            BindControlDynamicObject(Form.stbcProfile, global::aps.aicm(229011), global::aps.aicm(228786));
            BindControlDynamicObject(Form.stbcMaterial, global::aps.aicm(229011), global::aps.aicm(228803));
            BindControlDynamicObject(Form.stbcTreatment, global::aps.aicm(229011), global::aps.aicm(228812));
            BindControlDynamicObject(Form.stbcProduct, global::aps.aicm(229011), global::aps.aicm(228356));
            // ShowDialog is the only caller here; a second call would add a second binding for the
            // same control property, which WinForms rejects with an exception.
            BindControlDynamicObject(Form.iiQuantity, global::aps.aicm(228822), global::aps.aicm(228828));
            BindControlDynamicObject(Form.tbmLength, global::aps.aicm(228389), global::aps.aicm(228413));
            BindControlDynamicObject(Form.tbmWidth, global::aps.aicm(228389), global::aps.aicm(228507));
        }

        private void BindControlDynamicObject(Control ctl, string propertyName, string dataMember)
        {
            BindControlDynamicObject(ctl, propertyName, Form.bsFormEdit, dataMember);
        }

        private void BindControlDynamicObject(Control ctl, string propertyName, object dataSource, string dataMember)
        {
            // Formatting is on, and OnPropertyChanged pushes each edit into the view model as the
            // control value changes, not only when focus leaves.
            ctl.DataBindings.Add(new Binding(propertyName, dataSource, dataMember, true, DataSourceUpdateMode.OnPropertyChanged));
        }

        private void Form_PropertyChangedStockArticleSelector(object sender, PropertyChangedEventArgs e)
        {
            // Ignored until an item is bound; only one selector property name triggers the switch.
            if (_current == null) return;

            if (e.PropertyName == global::aps.aicm(228603))
            {
                if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
                {
                    // Switching to profile mode clears the product; switching to product mode
                    // clears profile, material and treatment and zeroes length and width, so the
                    // line never keeps fields from both kinds.
                    _current.Product = null;
                }
                else if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
                {
                    _current.Profile = null;
                    _current.Material = null;
                    _current.Treatment = null;
                    // Length and width are written only when non-zero, so no needless change
                    // notifications are raised.
                    if (_current.Length != 0)
                        _current.Length = 0;
                    if (_current.Width != 0)
                        _current.Width = 0;
                }

                // After the values are cleared the layout and required fields follow the new mode.
                AdaptSelectStockArticleToggle();
            }
        }

        /// <summary>
        /// Adapte les controle qui sont relatifs au type de stock. avec mise à jour des champs obligatoire.
        /// </summary>
        private void AdaptSelectStockArticleToggle()
        {
            // i is the row index passed to GetRowTop; row 0 is left for the selector when product
            // management is on.
            int i = 0;

            if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
            {
                i = (_stockPurchaseRequestContext.IsProductManagementEnabled == true ? 1 : 0);

                Form.lblProfile.Visible = true;
                Form.lblProfile.Top = GetRowTop(i);

                Form.stbcProfile.Visible = true;
                Form.stbcProfile.Top = GetRowTop(i);
                i++;

                Form.lblMaterial.Visible = true;
                Form.lblMaterial.Top = GetRowTop(i);
                Form.stbcMaterial.Visible = true;
                Form.stbcMaterial.Top = GetRowTop(i);
                i++;

                Form.lblTreatment.Visible = true;
                Form.lblTreatment.Top = GetRowTop(i);

                Form.stbcTreatment.Visible = true;
                Form.stbcTreatment.Top = GetRowTop(i);

                Form.lblProduct.Visible = false;
                Form.stbcProduct.Visible = false;

                // The second column restarts at the same row, so quantity, length and width line
                // up beside profile, material and treatment. With product management on, both
                // columns use tops 59, 98 and 137.
                i = (_stockPurchaseRequestContext.IsProductManagementEnabled == true ? 1 : 0);

                Form.lblQuantity.Top = GetRowTop(i);
                Form.iiQuantity.Top = GetRowTop(i);
                i++;

                Form.lblLength.Visible = true;
                Form.lblLength.Top = GetRowTop(i);

                Form.tbmLength.Visible = true;
                Form.tbmLength.Top = GetRowTop(i);
                i++;

                Form.lblWidth.Visible = true;
                Form.lblWidth.Top = GetRowTop(i);
                Form.tbmWidth.Visible = true;
                Form.tbmWidth.Top = GetRowTop(i);

                // Width is not added here; its required status is set by UpdateUiBinding from the
                // profile's category. Treatment is never required.
                champobligatoire.Add(Form.stbcProfile, Form.stbcMaterial, Form.tbmLength);
                champobligatoire.Remove(Form.stbcProduct);
            }
            else if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
            {
                Form.lblProfile.Visible = false;
                Form.stbcProfile.Visible = false;
                champobligatoire.Remove(Form.stbcProfile);

                Form.lblMaterial.Visible = false;
                Form.stbcMaterial.Visible = false;
                champobligatoire.Remove(Form.stbcMaterial);

                Form.lblLength.Visible = false;
                Form.tbmLength.Visible = false;
                champobligatoire.Remove(Form.tbmLength);

                Form.lblTreatment.Visible = false;
                Form.stbcTreatment.Visible = false;

                Form.lblWidth.Visible = false;
                Form.tbmWidth.Visible = false;
                champobligatoire.Remove(Form.tbmWidth);

                // The product always sits on row 1 (top 59); quantity keeps whatever top it
                // already had.
                Form.stbcProduct.Top = GetRowTop(1);
                Form.lblProduct.Top = GetRowTop(1);

                Form.stbcProduct.Visible = true;
                Form.lblProduct.Visible = true;
                champobligatoire.Add(Form.stbcProduct);
            }
        }

        /// <summary>
        /// Swaps the edited item: unsubscribes the old one, picks the selector mode from the stock
        /// article and refreshes the production change panel.
        /// </summary>
        private void BindCurrentItem(PurchaseRequestDetailViewModel value)
        {
            if (_current != null) _current.PropertyChanged -= Form_PropertyChanged;

            _current = value;

            ZalneBex.Stock.IStockArticleDto stockArticle = _current?.ModelObject?.StockArticle;
            int? productId = stockArticle?.ProductId;

            // A ProductId above 0 means a product article; null, 0 or a negative value falls back
            // to profile mode, as does a null item.
            if (productId.HasValue && productId > 0)
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
            else
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;

            UpdateProductionChangeUi();

            // Subscribing last means any Quantity change raised by SetMinQuantity during the
            // refresh above does not reach Form_PropertyChanged.
            if (_current != null) _current.PropertyChanged += Form_PropertyChanged;
        }

        /// <summary>
        /// Shows the production change panel when the item has one, picks the minimum quantity and
        /// sets label and button text from the change type.
        /// </summary>
        private void UpdateProductionChangeUi()
        {
            if (_current?.HasProductionChange == true)
            {
                bool delete = (_current.ProductionChange == ZalneBex.Enums.Stock.PurchaseRequestDetailProductionChange.Deleted);
                // A deleted line may reach quantity 0; all other cases keep a minimum of 1.
                SetMinQuantity(delete ? 0 : 1);

                // Once a price enquiry detail is linked, the label names that enquiry and both
                // buttons are hidden and disabled, so the change can be neither accepted nor
                // ignored.
                if (_current.ModelObject.PriceEnquiryDetail is not null)
                {
                    Form.lblProductionChange.Text = string.Format(Traduction.TradWord(global::aps.aicm(228127)), _current.ModelObject.PriceEnquiryDetail.PriceEnquiry.Number);

                    Form.btnAcceptProductionChange.Visible = false;
                    Form.btnAcceptProductionChange.Enabled = false;
                    Form.btnIgnoreProductionChange.Visible = false;
                    Form.btnIgnoreProductionChange.Enabled = false;
                }
                else
                {
                    string text = null;
                    // With a nesting, the message names its number: for a deletion, or for a
                    // quantity change from PreviousQuantity to Quantity. Without a nesting only
                    // deletions get text; otherwise the label is cleared.
                    if (_stockPurchaseRequestContext.PurchaseRequest.Nesting is not null)
                    {
                        int number = _stockPurchaseRequestContext.PurchaseRequest.Nesting.Number;
                        if (delete == true)
                            text = string.Format(Traduction.TradWord(global::aps.aicm(228180)), number);
                        else
                            text = string.Format(Traduction.TradWord(global::aps.aicm(228226)), _current.PreviousQuantity, _current.Quantity, number);
                    }
                    else
                    {
                        if (delete == true)
                            text = Traduction.TradWord(global::aps.aicm(228335));
                    }

                    Form.lblProductionChange.Text = text;
                    // The accept button's caption depends on whether accepting will delete the
                    // line or reduce its quantity.
                    Form.btnAcceptProductionChange.Text = (_current.ProductionChangeCanDelete) ? Traduction.TradWord(global::aps.aicm(227882)) : Traduction.TradWord(global::aps.aicm(227873));

                    Form.btnAcceptProductionChange.Visible = true;
                    Form.btnIgnoreProductionChange.Visible = true;

                    Form.btnAcceptProductionChange.Enabled = true;
                    Form.btnIgnoreProductionChange.Text = Traduction.TradWord(global::aps.aicm(227892));
                    Form.btnIgnoreProductionChange.Enabled = true;
                }

                Form.pnlProductionChange.Visible = true;
            }
            else
            {
                Form.pnlProductionChange.Visible = false;
                SetMinQuantity(1);
            }
        }
        /// <summary>
        /// Changes the quantity control's minimum while keeping the view model's Quantity; does
        /// nothing when the minimum is already the requested value.
        /// </summary>
        private void SetMinQuantity(int value)
        {
            if (Form.iiQuantity.MinValue == value)
                return;

            // Quantity is saved before the minimum changes and written back afterwards, so a value
            // the control changed while adjusting its bounds is restored in the view model.
            double currentValueMem = 0;
            if (_current != null)
                currentValueMem = _current.Quantity;

            //ATTENTION, l'ordre est important sinon perte de quantité
            Form.iiQuantity.MinValue = value;
            if (_current != null)
                _current.Quantity = currentValueMem;
        }
        #endregion Ui


        #region Surcharge
        /// <summary>
        /// Units and focus come first, then the bindings, then a full refresh and the production
        /// change panel, so the dialog opens already in step with the item.
        /// </summary>
        public override DialogResult ShowDialog()
        {
            AddObligatoryControls();
            UpdateBindings();
            UpdateUiBinding();
            UpdateProductionChangeUi();
            return base.ShowDialog();
        }

        #endregion


        #region AbstractService
        /// <summary>
        /// Wires the selector, buttons, pick-list requests, binding source and current item;
        /// UnhandleEvents removes each of these.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.stockArticleSelector.PropertyChanged += Form_PropertyChangedStockArticleSelector;

            Form.btnIgnoreProductionChange.Click += BtnIgnoreProductionChange_Click;

            Form.stbcProfile.EntitiesListRequired += Form_ProfileEntitiesListRequired;
            Form.stbcMaterial.EntitiesListRequired += Form_MaterialEntitiesListRequired;
            Form.stbcTreatment.EntitiesListRequired += Form_TreatmentEntitiesListRequired;
            Form.stbcProduct.EntitiesListRequired += Form_ProductEntitiesListRequired;

            bsBase.CurrentChanged += BsFormEdit_CurrentChanged;

            if (_current != null)
            {
                // Removing before adding keeps a single subscription, since BindCurrentItem may
                // already have attached the handler.
                _current.PropertyChanged -= Form_PropertyChanged;
                _current.PropertyChanged += Form_PropertyChanged;
            }

            Form.btnAcceptProductionChange.Click += BtnAcceptProductionChange_Click;
        }

        /// <summary>
        /// Detaches exactly what HandleEvents attached, including the current item's handler if one
        /// is bound.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.stbcProfile.EntitiesListRequired -= Form_ProfileEntitiesListRequired;
            Form.stbcMaterial.EntitiesListRequired -= Form_MaterialEntitiesListRequired;
            Form.stbcTreatment.EntitiesListRequired -= Form_TreatmentEntitiesListRequired;
            Form.stbcProduct.EntitiesListRequired -= Form_ProductEntitiesListRequired;

            Form.btnIgnoreProductionChange.Click -= BtnIgnoreProductionChange_Click;

            bsBase.CurrentChanged -= BsFormEdit_CurrentChanged;

            if (_current != null) _current.PropertyChanged -= Form_PropertyChanged;

            Form.stockArticleSelector.PropertyChanged -= Form_PropertyChangedStockArticleSelector;

            Form.btnAcceptProductionChange.Click -= BtnAcceptProductionChange_Click;
        }

        protected override void CurrentItemChanged()
        {
            base.CurrentItemChanged();

            // After the base step, each production change button is enabled exactly when it is
            // visible, so hidden buttons stay disabled.
            Form.btnAcceptProductionChange.Enabled = Form.btnAcceptProductionChange.Visible;
            Form.btnIgnoreProductionChange.Enabled = Form.btnIgnoreProductionChange.Visible;
        }

        /// <summary>
        /// Applies the same visible-means-enabled rule after an item is removed.
        /// </summary>
        protected override void CurrentItemDeleted()
        {
            base.CurrentItemDeleted();

            Form.btnIgnoreProductionChange.Enabled = Form.btnIgnoreProductionChange.Visible;
            Form.btnAcceptProductionChange.Enabled = Form.btnAcceptProductionChange.Visible;
        }
        #endregion AbstractService

        #region Event
        /// <summary>
        /// A new current item is rebound first, then fully refreshed with a null property name.
        /// </summary>
        private void BsFormEdit_CurrentChanged(object sender, EventArgs e)
        {
            BindCurrentItem(bsBase.Current as PurchaseRequestDetailViewModel);
            UpdateUiBinding();
        }
        #endregion

        #region Access
        /// <summary>
        /// Switches rights between the read-only function and the rights cached on the first call;
        /// if none were cached, a new Function is used.
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {
            _function ??= function;
            if (readOnly)
                base.SetDroits(Function.ReadOnlyFunction());
            else
                base.SetDroits(_function ?? new Function());
        }

        /// <summary>
        /// Rows are 39 pixels apart starting at 20: row 0 gives 20, row 1 gives 59, row 2 gives 98.
        /// </summary>
        internal static int GetRowTop(int rowIdx) => (rowIdx * 39) + 20;
        #endregion Access
    }
}
