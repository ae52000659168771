/*
 * Runs the edit dialog for one price-enquiry detail line taken from a binding source. The line can
 * be described either by profile, material, treatment and length, or by a stock product. The
 * constructor loads the current line, sets the measurement units and lays out the form. From then
 * on, changes to the binding source, the line or the article selector mode recompute layout,
 * required fields and enabled controls. A panel lets the user accept or ignore a production change
 * on the line. ShowDialog focuses the profile selector, adds the bindings and refreshes state
 * before the dialog is shown.
 */
using Core = ValvoNia;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa.SelectTextBox;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockPriceEnquiryDetailEditManager : FormEditBindingSourceManager<FormStockPriceEnquiryDetailEdit>, SOLVEVANReadOnly
    {
        #region Private fields

        private StockPriceEnquiryContext stockPriceEnquiryContext;

        /// <summary>
        /// Getter-only, so only a constructor can replace the current-company default; the context
        /// constructor does so with the enquiry's company.
        /// </summary>
        private int CompanyId { get; } = ValvoNia.Base.CurrentCompany.ID;

        #endregion

        #region Private context members

        /// <summary>
        /// The line being edited. LoadLines moves the PropertyChanged subscription whenever this is
        /// replaced, so only the current line drives form state.
        /// </summary>
        private PriceEnquiryDetailViewModel Liness;

        /// <summary>
        /// Rights cached by the first SetReadOnly call, so leaving read-only mode restores them.
        /// </summary>
        private Function _droits;

        #endregion

        #region Constructors

        /// <summary>
        /// Passes only the binding source to the base; no context or line is loaded, and no units
        /// or layout are set.
        /// </summary>
        public FormStockPriceEnquiryDetailEditManager(BindingSource bs) : base(bs)
        {
        }

        /// <summary>
        /// The context must be stored before UpdateFormLayoutBasedOnSelectedMode runs, because the
        /// layout reads IsProductManagementEnabled from it.
        /// </summary>
        internal FormStockPriceEnquiryDetailEditManager(BindingSource bs, StockPriceEnquiryContext stockPriceEnquiryContext) : base(bs)
        {
            this.SetTradControlRecursifException(Form.pnlProductionChange);
            CompanyId = stockPriceEnquiryContext.CompanyId;
            this.stockPriceEnquiryContext = stockPriceEnquiryContext;

            // The cast yields null when the current item is not a detail view model; LoadLines
            // accepts null.
            LoadLines(bs.Current as PriceEnquiryDetailViewModel);

            Form.tbmLength.SP_Unite = this.stockPriceEnquiryContext.ParamUnit;
            Form.tbmWidth.SP_Unite = this.stockPriceEnquiryContext.ParamUnit;
            Form.tbmWeight.SP_Unite = this.stockPriceEnquiryContext.ParamUnit;

            Form.stockArticleSelector.Visible = this.stockPriceEnquiryContext.IsProductManagementEnabled;

            // Layout is done last because it depends on the selector mode that LoadLines has just
            // chosen for the line.
            UpdateFormLayoutBasedOnSelectedMode();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Each selector fills its list when it raises EntitiesListRequired; the list is fetched
        /// again from the context's API caller on every request, and nothing is kept here.
        /// </summary>
        private void SelectProfileEntitiesListRequired(object a, EntitiesListRequiredEventArgs b)
        {
            var profiles = stockPriceEnquiryContext.BaseInfoApiCaller.GetProfilesOfDefaultStockUnit();
            b.Entities = ProfileViewModelList.ToViewModelObjectList(profiles, false);
        }

        private void SelectMaterialEntitiesListRequired(object a, EntitiesListRequiredEventArgs b)
        {
            var materials = stockPriceEnquiryContext.BaseInfoApiCaller.GetMaterialsList();
            b.Entities = MaterialViewModelList.ToViewModelObjectList(materials, false);
        }

        private void SelectTreatmentEntitiesListRequired(object a, EntitiesListRequiredEventArgs b)
        {
            var treatments = stockPriceEnquiryContext.BaseInfoApiCaller.GetTreatmentsList();
            b.Entities = TreatmentViewModelList.ToViewModelObjectList(treatments, false);
        }

        private void SelectProductEntitiesListRequired(object a, EntitiesListRequiredEventArgs b)
        {
            var products = stockPriceEnquiryContext.BaseInfoApiCaller.GetProductList(ZalneBex.Enums.Base.ProductExpandMode.None);
            b.Entities = ProductViewModelList.ToViewModelObjectList(products, false);
        }

        /// <summary>
        /// Deletion takes precedence over reducing the quantity. Only the reduce branch refreshes
        /// the panel itself; with no line, nothing happens.
        /// </summary>
        private void OnProductionChangeBtAcceptClicked(object a, EventArgs b)
        {
            if (Liness?.ProductionChangeCanDelete == true)
            {
                DeleteCurrentItem();
            }
            else if (Liness?.ProductionChangeCanReduceQuantity == true)
            {
                Liness.ReduceQuantityProductionChange();
                LoadProductionChangeControls();
            }
        }

        /// <summary>
        /// With no line this only refreshes the panel, which then hides.
        /// </summary>
        private void OnProductionChangeBtIgnoreClicked(object a, EventArgs b)
        {
            Liness?.IgnoreProductionChange();
            LoadProductionChangeControls();
        }

        /// <summary>
        /// An edit to the same item only recomputes control state; the line and its subscription
        /// stay as they are.
        /// </summary>
        private void BindingSourceCurrentItemChanged(object a, EventArgs b)
        {
            SetFormStateBasedOnTraduction();
        }

        /// <summary>
        /// A new current item swaps the edited line, resubscribing and resetting the selector mode,
        /// before control state is recomputed.
        /// </summary>
        private void BindingSourceCurrentChanged(object a, EventArgs b)
        {
            LoadLines(bsBase.Current as PriceEnquiryDetailViewModel);
            SetFormStateBasedOnTraduction();
        }

        /// <summary>
        /// Gives focus to the profile selector; ShowDialog calls this first.
        /// </summary>
        private void CloseMe()
        {
            Form.ActiveControl = Form.stbcProfile;
        }

        /// <summary>
        /// Recomputes enabled, read-only and required state. The argument is the name of a changed
        /// property, or null for a full refresh. If the current function is read-only, the method
        /// returns before touching any control. A validated enquiry makes the form read-only. In
        /// that case the method returns after disabling weight and, in technical debug mode,
        /// putting the line id in the title. Weight is disabled in every case that reaches that
        /// point.
        /// </summary>
        private void SetFormStateBasedOnTraduction(string a = null)
        {
            if (Liness == null || Form == null)
            {
                return;
            }

            if (stockPriceEnquiryContext.CurrentFunction != null && Tools.IsReadOnly(stockPriceEnquiryContext.CurrentFunction))
            {
                return;
            }

            var readonlyMode = stockPriceEnquiryContext.PriceEnquiry.Status == PriceEnquiryStatusValue.Validated;
            SetReadOnly(readonlyMode);
            Form.tbmWeight.Enabled = false;

            if (Core.Base.Variables.IsModeDebugTech)
            {
                Form.Text = string.Format("{0}{1}", Traduction.TradWord(Facture.TradCode), Liness.Id);
            }

            if (readonlyMode)
            {
                return;
            }

            // A line is editable only while in progress and without responses. Example: an
            // in-progress line with no responses and nesting id 5 keeps comment, quantity and
            // length enabled, but its four article selectors are disabled.
            var canEdit = Liness.IsInProgress() && !Liness.ModelObject.HasResponses;
            if (!Liness.IsInProgress() || Liness.ModelObject.PurchaseRequestDetail?.PurchaseRequestNestingId > 0)
            {
                Form.stockArticleSelector.Enabled = false;
                Form.stbcProfile.Enabled = false;
                Form.stbcMaterial.Enabled = false;
                Form.stbcTreatment.Enabled = false;
            }
            else
            {
                Form.stockArticleSelector.Enabled = canEdit;
                Form.stbcProfile.Enabled = canEdit;
                Form.stbcMaterial.Enabled = canEdit;
                Form.stbcTreatment.Enabled = canEdit;
            }

            Form.tbxComment.Enabled = canEdit;
            Form.iiQuantity.Enabled = canEdit;
            Form.tbmLength.Enabled = canEdit;

            // Width is only reconsidered on a full refresh; calls that pass a property name skip
            // this block. A plate profile makes width editable and required. Any other profile
            // disables width, drops it from the required fields and resets a positive width to 0.
            // If that reset raises PropertyChanged, the name "Width" is passed back in, so this
            // block is not re-entered.
            if (a == null || a == "")
            {
                var isPlate = Liness?.Profile?.ModelObject.Category.IsPlate();
                if (isPlate == true)
                {
                    Form.tbmWidth.Enabled = canEdit;
                    champobligatoire.Add(Form.tbmWidth);
                    return;
                }

                Form.tbmWidth.Enabled = false;
                champobligatoire.Remove(Form.tbmWidth);

                if (Liness.Width > 0)
                {
                    Liness.Width = 0;
                }
            }
        }

        private void OnLinesPropertyChanged(object a, PropertyChangedEventArgs b)
        {
            SetFormStateBasedOnTraduction(b.PropertyName);
        }

        /// <summary>
        /// Must run once per form: WinForms rejects a second binding to a control property that is
        /// already bound.
        /// </summary>
        private void LoadBindings()
        {
            Binding(Form.stbcProfile, nameof(Form.stbcProfile.SelectedEntity), nameof(PriceEnquiryDetailViewModel.Profile));
            Binding(Form.stbcMaterial, nameof(Form.stbcMaterial.SelectedEntity), nameof(PriceEnquiryDetailViewModel.Material));
            Binding(Form.stbcTreatment, nameof(Form.stbcTreatment.SelectedEntity), nameof(PriceEnquiryDetailViewModel.Treatment));
            Binding(Form.stbcProduct, nameof(Form.stbcProduct.SelectedEntity), nameof(PriceEnquiryDetailViewModel.Product));
            Binding(Form.iiQuantity, nameof(Form.iiQuantity.Value), nameof(PriceEnquiryDetailViewModel.Quantity));
            Binding(Form.tbmLength, nameof(Form.tbmLength.SP_Val), nameof(PriceEnquiryDetailViewModel.Length));
            Binding(Form.tbmWidth, nameof(Form.tbmWidth.SP_Val), nameof(PriceEnquiryDetailViewModel.Width));
            Binding(Form.tbmWeight, nameof(Form.tbmWeight.SP_Val), nameof(PriceEnquiryDetailViewModel.Weight));
            Binding(Form.tbxComment, nameof(Form.tbxComment.Text), nameof(PriceEnquiryDetailViewModel.Comment));
        }

        /// <summary>
        /// Binds to the form's own bsFormEdit source, not to the manager's bsBase.
        /// </summary>
        private void Binding(Control bindingTitle, string propertyName, string componentName)
        {
            Binding(bindingTitle, propertyName, Form.bsFormEdit, componentName);
        }

        private void Binding(Control bindingTitle, string propertyName, object dataSource, string dataMember)
        {
            // Formatting is enabled, and OnPropertyChanged pushes each control change into the
            // view model at once rather than on validation.
            bindingTitle.DataBindings.Add(new System.Windows.Forms.Binding(propertyName, dataSource, dataMember, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        }

        private void UpdateFormLayoutBasedOnSelectedMode()
        {
            // Profile mode uses two columns. Row 0 is left free for the article selector when
            // product management is enabled. Example with it enabled: profile at 66, material at
            // 103, treatment at 140 and comment at 177. In the second column, quantity is at 66,
            // length at 103, width at 140 and weight at 177.
            if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
            {
                var row = stockPriceEnquiryContext.IsProductManagementEnabled ? 1 : 0;

                Form.lblProfile.Visible = true;
                Form.lblProfile.Top = GetVerticalRowSpacing(row);
                Form.stbcProfile.Visible = true;
                Form.stbcProfile.Top = GetVerticalRowSpacing(row);

                row++;
                Form.lblMaterial.Visible = true;
                Form.lblMaterial.Top = GetVerticalRowSpacing(row);
                Form.stbcMaterial.Visible = true;
                Form.stbcMaterial.Top = GetVerticalRowSpacing(row);

                row++;
                Form.lblTreatment.Visible = true;
                Form.lblTreatment.Top = GetVerticalRowSpacing(row);
                Form.stbcTreatment.Visible = true;
                Form.stbcTreatment.Top = GetVerticalRowSpacing(row);

                row++;
                Form.lblComment.Visible = true;
                Form.lblComment.Top = GetVerticalRowSpacing(row);
                Form.tbxComment.Visible = true;
                Form.tbxComment.Top = GetVerticalRowSpacing(row);

                Form.lblProduct.Visible = false;
                Form.stbcProduct.Visible = false;

                row = stockPriceEnquiryContext.IsProductManagementEnabled ? 1 : 0;
                Form.lblQuantity.Top = GetVerticalRowSpacing(row);
                Form.iiQuantity.Top = GetVerticalRowSpacing(row);

                row++;
                Form.lblLength.Visible = true;
                Form.lblLength.Top = GetVerticalRowSpacing(row);
                Form.tbmLength.Visible = true;
                Form.tbmLength.Top = GetVerticalRowSpacing(row);

                row++;
                Form.lblWidth.Visible = true;
                Form.lblWidth.Top = GetVerticalRowSpacing(row);
                Form.tbmWidth.Visible = true;
                Form.tbmWidth.Top = GetVerticalRowSpacing(row);

                row++;
                Form.lblWeight.Top = GetVerticalRowSpacing(row);
                Form.tbmWeight.Top = GetVerticalRowSpacing(row);

                // In profile mode, profile, material and length are required and product is not;
                // width is handled separately by SetFormStateBasedOnTraduction.
                champobligatoire.Add(Form.stbcProfile, Form.stbcMaterial, Form.tbmLength);
                champobligatoire.Remove(Form.stbcProduct);
            }
            else if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
            {
                // Product mode uses fixed rows 1 and 2 whatever the product management setting.
                // Quantity keeps its current position. Product becomes the only required article
                // field, and width is removed from the required fields as well.
                Form.lblProfile.Visible = false;
                Form.stbcProfile.Visible = false;
                Form.lblMaterial.Visible = false;
                Form.stbcMaterial.Visible = false;
                Form.lblTreatment.Visible = false;
                Form.stbcTreatment.Visible = false;

                Form.lblProduct.Visible = true;
                Form.lblProduct.Top = GetVerticalRowSpacing(1);
                Form.stbcProduct.Visible = true;
                Form.stbcProduct.Top = GetVerticalRowSpacing(1);

                Form.lblComment.Visible = true;
                Form.lblComment.Top = GetVerticalRowSpacing(2);
                Form.tbxComment.Visible = true;
                Form.tbxComment.Top = GetVerticalRowSpacing(2);

                Form.lblLength.Visible = false;
                Form.tbmLength.Visible = false;
                Form.lblWidth.Visible = false;
                Form.tbmWidth.Visible = false;

                Form.lblWeight.Top = GetVerticalRowSpacing(2);
                Form.tbmWeight.Top = GetVerticalRowSpacing(2);

                champobligatoire.Add(Form.stbcProduct);
                champobligatoire.Remove(Form.stbcProfile);
                champobligatoire.Remove(Form.stbcMaterial);
                champobligatoire.Remove(Form.tbmLength);
                champobligatoire.Remove(Form.tbmWidth);
            }
        }
        #endregion

        #region Field bindings

        /// <summary>
        /// Only the SelectedMode property is acted on. Switching mode clears the other mode's
        /// values so the line never carries both a product and a profile description. With no line
        /// loaded, nothing is cleared and the layout is not redone.
        /// </summary>
        private void OnPropertyChangedAffectAttributionProduit(object a, PropertyChangedEventArgs b)
        {
            if (Liness != null && b.PropertyName == "SelectedMode")
            {
                if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
                {
                    Liness.Product = null;
                }
                else if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
                {
                    Liness.Profile = null;
                    Liness.Material = null;
                    Liness.Treatment = null;
                    Liness.Length = 0;
                    Liness.Width = 0;
                }

                UpdateFormLayoutBasedOnSelectedMode();
            }
        }

        #endregion

        #region Context

        /// <summary>
        /// The old line is unsubscribed first so its later changes no longer touch the form. Liness
        /// is assigned before SelectedMode is set, so any mode-change handling acts on the new
        /// line. A stock article with a ProductId above 0 selects product mode; a missing article
        /// or an id of 0 selects profile mode.
        /// </summary>
        private void LoadLines(PriceEnquiryDetailViewModel model)
        {
            if (Liness != null)
            {
                Liness.PropertyChanged -= OnLinesPropertyChanged;
            }

            Liness = model;
            if (Liness?.ModelObject?.StockArticle?.ProductId > 0)
            {
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
            }
            else
            {
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;
            }

            // Subscribing only after the panel is loaded keeps the quantity restore in
            // ToggleQuantities from reaching OnLinesPropertyChanged.
            LoadProductionChangeControls();
            if (Liness != null)
            {
                Liness.PropertyChanged += OnLinesPropertyChanged;
            }
        }

        private void LoadProductionChangeControls()
        {
            if (Liness?.HasProductionChange == true)
            {
                // A deletion lowers the quantity minimum to 0 so the line can go to zero; any
                // other change keeps the minimum at 1.
                var isDeletion = Liness.ProductionChange == PriceEnquiryDetailProductionChange.Deleted;
                ToggleQuantities(isDeletion ? 0 : 1);
                double? left = Liness.ModelObject.PurchaseRequestDetail?.Quantity;
                var right = Liness.ModelObject.PurchaseRequestDetail?.PreviousQuantity;
                // Fills in a missing previous quantity on the request detail from the line.
                // Example: request quantity 12, previous quantity null and line quantity 10 set
                // the previous quantity to 10. A left value above 0 implies the detail exists, so
                // the write has a target.
                if (right.GetValueOrDefault() == 0.0 && left.GetValueOrDefault() > 0.0 && left.GetValueOrDefault() != Liness.Quantity)
                {
                    right = Liness.Quantity;
                    Liness.ModelObject.PurchaseRequestDetail.PreviousQuantity = right;
                }

                var purchaseRequestNestingNumber = Liness.ModelObject.PurchaseRequestDetail?.PurchaseRequestNestingNumber;
                var nestingNumber = purchaseRequestNestingNumber.GetValueOrDefault();
                string text = null;
                // The message depends on the nesting number and the change kind. A nesting number
                // with a deletion shows the previous quantity. A nesting number without a deletion
                // shows the previous and current quantities. A deletion without a nesting number
                // has its own text. Otherwise the label is cleared.
                if (nestingNumber > 0)
                {
                    if (isDeletion)
                    {
                        // {0} is the nesting number and {1} the previous quantity.
                        text = string.Format(Traduction.TradWord("Demande n°{0} imbriquée pour une quantité de {1}ml."), nestingNumber, right);
                    }
                    else
                    {
                        // {0} receives the previous quantity, {1} the current one, and both {2}
                        // and {3} receive the nesting number.
                        text = string.Format(Traduction.TradWord("Demande n°{3} en cours d'imbrication pour {0} {1}ml et {2}ml."), right, left, nestingNumber, nestingNumber);
                    }
                }
                else if (isDeletion)
                {
                    text = Traduction.TradWord("No demande en cours d'imbrication");
                }

                Form.lblProductionChange.Text = text;
                // The accept label follows ProductionChangeCanDelete, the same flag that makes the
                // accept handler delete the line.
                Form.btnAcceptProductionChange.Text = (Liness.ProductionChangeCanDelete ? Traduction.TradWord("Rejeter le changement") : Traduction.TradWord("Accepter le changement"));
                Form.btnAcceptProductionChange.Visible = true;
                Form.btnAcceptProductionChange.Enabled = true;
                Form.btnIgnoreProductionChange.Text = Traduction.TradWord("Continuer");
                Form.btnIgnoreProductionChange.Visible = true;
                Form.btnIgnoreProductionChange.Enabled = true;
                Form.pnlProductionChange.Visible = true;
            }
            else
            {
                // With no pending change the panel is hidden and the quantity minimum goes back to
                // 1.
                Form.pnlProductionChange.Visible = false;
                ToggleQuantities(1);
            }
        }

        /// <summary>
        /// State is computed after the bindings exist, and the panel is refreshed after state,
        /// before the modal loop starts.
        /// </summary>
        public override DialogResult ShowDialog()
        {
            CloseMe();
            LoadBindings();
            SetFormStateBasedOnTraduction();
            LoadProductionChangeControls();
            return base.ShowDialog();
        }

        /// <summary>
        /// Every subscription here is removed in UnhandleEvents. The line's PropertyChanged handler
        /// is attached separately by LoadLines.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            bsBase.CurrentChanged += BindingSourceCurrentChanged;
            bsBase.CurrentItemChanged += BindingSourceCurrentItemChanged;
            Form.stockArticleSelector.PropertyChanged += OnPropertyChangedAffectAttributionProduit;
            Form.stbcProfile.EntitiesListRequired += SelectProfileEntitiesListRequired;
            Form.stbcMaterial.EntitiesListRequired += SelectMaterialEntitiesListRequired;
            Form.stbcTreatment.EntitiesListRequired += SelectTreatmentEntitiesListRequired;
            Form.stbcProduct.EntitiesListRequired += SelectProductEntitiesListRequired;
            Form.btnAcceptProductionChange.Click += OnProductionChangeBtAcceptClicked;
            Form.btnIgnoreProductionChange.Click += OnProductionChangeBtIgnoreClicked;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            bsBase.CurrentChanged -= BindingSourceCurrentChanged;
            bsBase.CurrentItemChanged -= BindingSourceCurrentItemChanged;
            // Detaches the handler LoadLines attached, since HandleEvents does not manage it.
            if (Liness != null) Liness.PropertyChanged -= OnLinesPropertyChanged;
            Form.stockArticleSelector.PropertyChanged -= OnPropertyChangedAffectAttributionProduit;
            Form.stbcProfile.EntitiesListRequired -= SelectProfileEntitiesListRequired;
            Form.stbcMaterial.EntitiesListRequired -= SelectMaterialEntitiesListRequired;
            Form.stbcTreatment.EntitiesListRequired -= SelectTreatmentEntitiesListRequired;
            Form.stbcProduct.EntitiesListRequired -= SelectProductEntitiesListRequired;
            Form.btnAcceptProductionChange.Click -= OnProductionChangeBtAcceptClicked;
            Form.btnIgnoreProductionChange.Click -= OnProductionChangeBtIgnoreClicked;
        }

        /// <summary>
        /// A line that already has responses is deleted only after the user answers Yes to a prompt
        /// naming its index; a line without responses is deleted directly.
        /// </summary>
        protected override void DeleteCurrentItem()
        {
            if (Liness.ModelObject.HasResponses)
            {
                if (ElnoRa.MessageBox.Show(string.Format(Traduction.TradWord("La ligne {0} a déjà des réponses, voulez-vous la supprimer ?"), Liness.Index), Form.TitleText, SP_Message_Image.Question, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }

                base.DeleteCurrentItem();
                return;
            }

            base.DeleteCurrentItem();
        }

        #endregion

        #region SOLVEVANReadOnly

        public void SetReadOnly(bool readOnly)
        {
            // Caching on the first call keeps the rights held before any SetDroits call made here,
            // and later calls restore those. If no rights were ever set, a new Function is applied
            // instead.
            _droits = _droits ?? function;
            if (!readOnly)
            {
                SetDroits(_droits ?? new Function());
            }
            else
            {
                SetDroits(Function.ReadOnlyFunction());
            }
        }

        #endregion Private implementations

        #region Ajustement du formulaire

        /// <summary>
        /// Row tops are 29 plus 37 per row, so row 0 is at 29, row 1 at 66 and row 2 at 103.
        /// </summary>
        internal static int GetVerticalRowSpacing(int rowIdx)
        {
            var origin = 29;
            var step = 37;
            return origin + (rowIdx * step);
        }

        /// <summary>
        /// The argument is the new minimum, 0 or 1; nothing happens if the control already has it.
        /// The line's quantity is saved before the minimum changes and written back afterwards, so
        /// the line keeps its quantity across the change.
        /// </summary>
        private void ToggleQuantities(int allowZero)
        {
            if (((DevComponents.Editors.IntegerInput)Form.iiQuantity).MinValue != allowZero)
            {
                double oldQuantity = 0;
                if (Liness != null)
                {
                    oldQuantity = Liness.Quantity;
                }

                ((DevComponents.Editors.IntegerInput)Form.iiQuantity).MinValue = allowZero;

                if (Liness != null)
                {
                    Liness.Quantity = oldQuantity;
                }
            }
        }

        #endregion Private implementations
    }
}
