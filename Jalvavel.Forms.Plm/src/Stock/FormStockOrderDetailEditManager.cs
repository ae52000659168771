/*
 * Drives the dialog that edits one stock order line, bound to the current OrderDetailViewModel of
 * a BindingSource. The internal constructor lays out the form from a StockOrderContext: project or
 * contract field, display unit, price fields, and rows for profile or product mode.
 * CurrentOrderDetailChange moves the PropertyChanged subscription from the old line to the new
 * one. Every property change after that recomputes which controls are editable, and dimension,
 * price or unit changes can fill in a suggested price and unit. ShowDialog must set focus, add
 * bindings, apply editability and load the project grid before it opens. A separate panel shows
 * production changes on the line and lets the user accept or ignore them.
 */
using Core = ValvoNia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Graphics;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model;


namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockOrderDetailEditManager: FormEditBindingSourceManager<FormStockOrderDetailEdit>, SOLVEVANReadOnly
    {
        /// <summary>
        /// Starts as CurrentCompany.ID; the internal constructor replaces it with the context's
        /// CompanyId, and the contract and project lookups read it.
        /// </summary>
        int companyId = CurrentCompany.ID;
        /// <summary>
        /// Set only by the internal constructor; lookups, layout choices, valuation checks and
        /// price suggestions all read from it.
        /// </summary>
        StockOrderContext pck = null;
        /// <summary>
        /// The line being edited; CurrentOrderDetailChange replaces it and moves the
        /// PropertyChanged handler along with it.
        /// </summary>
        OrderDetailViewModel orderDetailViewModel = null;
        /// <summary>
        /// Holds the list GetData built most recently, which is also the list the project grid
        /// shows.
        /// </summary>
        OrderDetailProjectViewModelList orderDetailProjectList = null;
        /// <summary>
        /// Holds three states: null after each line change, so the next SetReadOnly call always
        /// applies rights, then the last state applied, so repeated calls with the same value do
        /// nothing.
        /// </summary>
        bool? isReadOnly= null;
        /// <summary>
        /// Captures the inherited function on the first SetReadOnly call, so rights can go back to
        /// it after Function.ReadOnlyFunction() has been applied.
        /// </summary>
        Function uiFunction = null;
        public FormStockOrderDetailEditManager(BindingSource bs) : base(bs)
        {
        }

        /// <summary>
        /// The order of steps matters: the line is taken first, so the selector mode is set before
        /// UpdateFormForStockArticle lays out the rows at the end.
        /// </summary>
        internal FormStockOrderDetailEditManager(BindingSource bs, StockOrderContext stockOrderContext): base(bs)
        {
            SetTradControlRecursifException(Form.pnlProductionChange);

            companyId = stockOrderContext.CompanyId;
            pck = stockOrderContext;

            // Sets stockArticleSelector's mode from the first current line and shows or hides the
            // production change panel for it.
            CurrentOrderDetailChange( bs.Current as OrderDetailViewModel);

            // Giving the list type instead of an instance gives the binding source the item schema
            // without any rows.
            Form.bsOrderDetailProjects.DataSource = typeof(OrderDetailProjectViewModelList);

            // Profile, material and length go into champobligatoire as the default for profile
            // mode; UpdateFormForStockArticle adds or removes them again per mode.
            champobligatoire.Add(Form.stbcProfile,Form.stbcMaterial,Form.tbmLength);

            // Virtual and called from the constructor, so an override runs before the derived
            // class's own constructor body.
            BuildColumns();

            // Contract mode hides the project field. Project mode moves the project label and
            // selector into gpProject at the contract field's position and hides the contract
            // field. Any other value leaves both fields visible.
            switch (pck.StockLevelManagement)
            {
                case StockLevelManagement.Contract:
                    Form.lblProject.Visible = false;
                    Form.stbcProject.Visible = false;
                    break;

                case StockLevelManagement.Project:
                    Form.lblProject.Top = Form.lblContract.Top;
                    Form.gpProject.Controls.Add(Form.lblProject);
                    Form.lblProject.Left = Form.lblContract.Left;
                    Form.lblProject.Top = Form.lblContract.Top;
                    Form.gpProject.Controls.Add(Form.stbcProject);
                    Form.stbcProject.Left = Form.stbcContract.Left;
                    Form.stbcProject.Top = Form.stbcContract.Top;

                    Form.lblContract.Visible = false;
                    Form.stbcContract.Visible = false;
                    break;
            }
 
            // Length, width and weight are shown in the context's display unit; profile lookups
            // are filtered by the same unit.
            Form.tbmLength.SP_Unite = pck.DisplayUnit;
            Form.tbmWidth.SP_Unite = pck.DisplayUnit;
            Form.tbmWeight.SP_Unite = pck.DisplayUnit;

            // Without valuation the price, unit, additional cost and amount fields are hidden;
            // UpdatePriceAndUnit and the price check in ControlEditabiliteFunction are skipped by
            // the same flag.
            if(!pck.IsValuationEnabled)
            {
                Form.lblPrice.Visible = false;
                Form.tbmPrice.Visible = false;
                Form.lblUnit.Visible = false;
                Form.stbcUnit.Visible = false;
                Form.lblAdditionalCost.Visible = false;
                Form.tbmAdditionalCost.Visible = false;
                Form.lblAmount.Visible = false;
                Form.tbmAmount.Visible = false;

            }

            // The selector is only shown when product management is on; UpdateFormForStockArticle
            // also starts profile mode one row lower in that case.
            Form.stockArticleSelector.Visible = pck.IsProductManagementEnabled;



            UpdateFormForStockArticle();
        }

        /// <summary>
        /// Each EntitiesListRequired handler loads its list from the context's API caller only when
        /// the selector asks for entries, and wraps it with ToViewModelObjectList using false as
        /// the second argument. Profiles are limited to the display unit.
        /// </summary>
        void stbcProfile_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var entities = pck.BaseInfoApiCaller.GetProfilesForUnit(pck.DisplayUnit);
            e.Entities = ProfileViewModelList.ToViewModelObjectList(entities,false);
        }

        void stbcMaterial_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var entities = pck.BaseInfoApiCaller.GetMaterialsList();
            e.Entities = MaterialViewModelList.ToViewModelObjectList(entities, false);
        }

        void stbcTreatment_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var entities = pck.BaseInfoApiCaller.GetTreatmentsList();
            e.Entities = TreatmentViewModelList.ToViewModelObjectList(entities, false);
        }

        void stbcProduct_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var entities = pck.BaseInfoApiCaller.GetProductList(ProductExpandMode.None);
            e.Entities = ProductViewModelList.ToViewModelObjectList(entities, false);
        }

        void stbcContract_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // Contracts and projects are loaded for companyId rather than read from the context on
            // each call.
            var entities = pck.StockMgrApiCaller.GetContractsList(companyId);
            e.Entities = ContractViewModelList.ToViewModelObjectList(entities, false);
        }
        void stbcProject_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // Only projects that match the AnyActive status filter are offered.
            var entities = pck.StockMgrApiCaller.GetProjectsList(companyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.AnyActive);
            e.Entities = ProjectViewModelList.ToViewModelObjectList(entities, false);
        }

        void stbcUnit_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            var entities = pck.BaseInfoApiCaller.GetActiveUnitsList();
            e.Entities = UnitViewModelList.ToViewModelObjectList(entities, false);

        }


        /// <summary>
        /// Walks the child controls and descends into a child only when
        /// SP_Fonction_Form.ControlReadOnlyRecursif returns false for it, so nested containers get
        /// the same read value.
        /// </summary>
        void SetReadOnlyRecursif(Control cont, bool read = false)
        {

            foreach (Control c in cont.Controls)
            {
                if (!SP_Fonction_Form.ControlReadOnlyRecursif(read, c))
                {
                    SetReadOnlyRecursif(c, read);
                }
            }

        }


        /// <summary>
        /// Called first in ShowDialog, so the profile selector has focus when the dialog opens.
        /// </summary>
        private void SetDefaultFocus()
        {
            Form.ActiveControl = Form.stbcProfile;
        }


        /// <summary>
        /// Every property change first recomputes editability for that property name. Length,
        /// width, price and unit changes then try to suggest a price and unit. A Profile change is
        /// handled only inside ControlEditabiliteFunction.
        /// </summary>
        void viewModelobject_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ControlEditabiliteFunction(e.PropertyName);
            switch (e.PropertyName)
            {
                case nameof(OrderDetailViewModel.Length):
                case nameof(OrderDetailViewModel.Width):
                case nameof(OrderDetailViewModel.Price):
                case nameof(OrderDetailViewModel.UnitId):
                    UpdatePriceAndUnit();
                    break;
            }
        }

        /// <summary>
        /// Controle les droits sur les objets en fonction du statut de la commande
        /// </summary>
        private void ControlEditabiliteFunction(string propertyName=null)
        {

            // When the context's current function is read-only, nothing is changed, and the
            // controls keep the rights already set on them.
            if (pck.CurrentFunction != null)
            {
                if (Tools.IsReadOnly(pck.CurrentFunction))
                {
                    return;
                    
                }
            }

            // Stays false when there is no line; becomes true when the line is no longer in
            // progress.
            var isReadOnlyValue = false;

            if (orderDetailViewModel != null && Form != null)
            {
                if (this.orderDetailViewModel != null)
                {
                    isReadOnlyValue= !orderDetailViewModel.IsInProgress();


                    // SetReadOnly only reapplies rights when the state differs from the last one
                    // applied since the line changed.
                    SetReadOnly(isReadOnlyValue);

                    // Weight is never editable here, and neither is the delivered quantity below,
                    // whatever the line's status is.
                    Form.tbmWeight.Enabled = false;


                    // In technical debug mode the title shows the line Id after the translated
                    // caption.
                    if (Variables.IsModeDebugTech)
                    {
                        ((Form)Form).Text = String.Format( "{0}: {1} (Debug Tech)",Traduction.TradWord("Détail de la commande"),orderDetailViewModel.Id);

                    }
                }
                 
                

                // Any delivered quantity above zero locks the article and the priced fields, just
                // as a read-only line does.
                var autreBonLivraison = orderDetailViewModel.DeliveredQuantity > 0;

                Form.tbxDeliveredQuantity.Enabled = false;
                // Article selectors are locked when the line is read-only, already delivered, or
                // has any project allocations. Example: a line in progress with DeliveredQuantity
                // 0 and one OrderDetailProject gets locked selectors but keeps length and price
                // editable.
                if (isReadOnlyValue || autreBonLivraison || orderDetailViewModel.ModelObject?.OrderDetailProjects?.Any()==true)
                {
                    Form.stbcContract.ReadOnly = true;
                    Form.stbcMaterial.ReadOnly = true;
                    Form.stbcProduct.ReadOnly = true;
                    Form.stbcProject.ReadOnly = true;
                    Form.stbcTreatment.ReadOnly = true;
                    Form.stockArticleSelector.Enabled = false;
                    Form.stbcProfile.ReadOnly = true;
                }
                else
                {
                    Form.stbcContract.ReadOnly = false;
                    Form.stbcTreatment.ReadOnly = false;
                    Form.stbcProject.ReadOnly = false;
                    Form.stbcMaterial.ReadOnly = false;
                    Form.stbcProfile.ReadOnly = false;
                    Form.stockArticleSelector.Enabled = true;
                    Form.stbcProduct.ReadOnly = false;
 

                }


                // These five fields depend only on read-only state and delivery, not on project
                // allocations.
                Form.tbmLength.Enabled = !isReadOnlyValue && !autreBonLivraison;
                Form.tbmPrice.Enabled = !isReadOnlyValue && !autreBonLivraison;
                Form.stbcUnit.Enabled = !isReadOnlyValue && !autreBonLivraison;
                Form.tbmAdditionalCost.Enabled = !isReadOnlyValue && !autreBonLivraison;
                Form.tbmAmount.Enabled = !isReadOnlyValue && !autreBonLivraison;

                // Runs on a Profile change. Calls without a property name, such as those from
                // ShowDialog and CurrentItemChanged, go through ToStringValue with Profile as its
                // second argument.
                if (propertyName.ToStringValue(nameof(OrderDetailViewModel.Profile)) == nameof(OrderDetailViewModel.Profile))
                {
                    // A plate profile makes width editable and adds it to champobligatoire. Any
                    // other profile disables width, removes it from champobligatoire and resets a
                    // positive width. Example: switching from a plate to a bar with width 1200
                    // sets width to 0 and disables the field.
                    var isPlate = orderDetailViewModel.Profile?.ModelObject.Category.IsPlate() == true;
                    if (isPlate)
                    {
                        Form.tbmWidth.Enabled = !isReadOnlyValue && !autreBonLivraison;

                        champobligatoire.Add(Form.tbmWidth);
                    }
                    else
                    {
                        Form.tbmWidth.Enabled = false;

                        champobligatoire.Remove(Form.tbmWidth);
                        // The check keeps a width that is already zero from being assigned again,
                        // which would raise another property change.
                        if (orderDetailViewModel.Width > 0)
                        {
                            orderDetailViewModel.Width = 0;
                        }
                    }
                }


                // Price handling follows the same pattern as Profile, using Price as the fallback
                // name.
                if (pck.IsValuationEnabled) //Si le module valorisation est activé
                {
                    if (propertyName.ToStringValue(nameof(OrderDetailViewModel.Price)) == nameof(OrderDetailViewModel.Price))
                    {
                        double prix = orderDetailViewModel.Price;
                        // A positive price adds the unit field to champobligatoire; zero or a
                        // negative price removes it.
                        if (prix > 0)
                        {
                            champobligatoire.Add(Form.stbcUnit);
                        }
                        else
                        {
                            champobligatoire.Remove(Form.stbcUnit);
                        }

                    }
                }

            }
        }


        /// <summary>
        /// Binds each control to Form.bsFormEdit: the control property named by the second argument
        /// follows the data member given by the third, with formatting, and is written back on each
        /// property change. It must run once per form instance, because adding a second binding for
        /// the same control property makes DataBindings.Add throw.
        /// </summary>
        void ControlsToFocusBinding()
        {
            ControlObligatoire(Form.stbcProfile, nameof(OrderDetailViewModel.Profile), nameof(OrderDetailViewModel.DisplayName));
            ControlObligatoire(Form.stbcMaterial, nameof(OrderDetailViewModel.Material), nameof(OrderDetailViewModel.DisplayName));
            ControlObligatoire(Form.stbcProduct, nameof(OrderDetailViewModel.Product), nameof(OrderDetailViewModel.DisplayName));
            ControlObligatoire(Form.stbcTreatment, nameof(OrderDetailViewModel.Treatment), nameof(OrderDetailViewModel.DisplayName));
            ControlObligatoire(Form.stbcContract, nameof(OrderDetailViewModel.Contract), nameof(OrderDetailViewModel.DisplayName));

            ControlObligatoire(Form.stbcUnit, nameof(OrderDetailViewModel.Unit), nameof(OrderDetailViewModel.DisplayName));

            ControlObligatoire(Form.tbmAmount, nameof(OrderDetailViewModel.Amount), nameof(OrderDetailViewModel.Amount));
            ControlObligatoire(Form.iiQuantity, nameof(OrderDetailViewModel.Quantity), nameof(OrderDetailViewModel.Quantity));
            ControlObligatoire(Form.tbmAdditionalCost, nameof(OrderDetailViewModel.AdditionalCost), nameof(OrderDetailViewModel.AdditionalCost));

            ControlObligatoire(Form.tbmPrice, nameof(OrderDetailViewModel.Price), nameof(OrderDetailViewModel.Price));

            ControlObligatoire(Form.tbmWeight, nameof(OrderDetailViewModel.Weight), nameof(OrderDetailViewModel.Weight));
            ControlObligatoire(Form.tbmLength, nameof(OrderDetailViewModel.Length), nameof(OrderDetailViewModel.Length));
            ControlObligatoire(Form.tbmWidth, nameof(OrderDetailViewModel.Width), nameof(OrderDetailViewModel.Width));

            ControlObligatoire(Form.tbxDeliveredQuantity, nameof(OrderDetailViewModel.DeliveredQuantity), nameof(OrderDetailViewModel.DeliveredQuantity));

            ControlObligatoire(Form.stbcProject, nameof(OrderDetailViewModel.Project), nameof(OrderDetailViewModel.DisplayName));

        }

        /// <summary>
        /// Forwards to ControlsToFocusBindingHelper, always with Form.bsFormEdit as the data
        /// source.
        /// </summary>
        void ControlObligatoire(Control ctrl, string name, string path)
        {
            ControlsToFocusBindingHelper(ctrl, name, Form.bsFormEdit, path);
        }

        /// <summary>
        /// The fourth Binding argument enables formatting; OnPropertyChanged pushes edits to the
        /// source as they happen instead of on validation.
        /// </summary>
        private void ControlsToFocusBindingHelper(Control ctrl, string buttontext, object obj, string path)
        {
            ctrl.DataBindings.Add(new Binding(buttontext, obj, path, true, DataSourceUpdateMode.OnPropertyChanged));
        }

        /// <summary>
        /// Only fills in values while the line has neither a unit nor a price, so values the user
        /// entered are never overwritten. It looks first at the other lines of the same order, then
        /// asks the API.
        /// </summary>
        private void UpdatePriceAndUnit()
        {
            if (pck.IsValuationEnabled) //Si le module valorisation est activé
            {
                if (!orderDetailViewModel.UnitId.HasValue && orderDetailViewModel.Price==0)
                {
                    // A missing reference becomes -1, so lines that both lack a treatment still
                    // count as matching on treatment.
                    int profileId = orderDetailViewModel.Profile?.Id ?? -1;
                    int materialId = orderDetailViewModel.Material?.Id ?? -1;
                    int treatmentId = orderDetailViewModel.Treatment?.Id ?? -1;
                    int productId = orderDetailViewModel.Product?.Id ?? -1;

                    // A suggestion needs either both profile and material, or a product. Example:
                    // profile 12 with no material and no product returns at once.
                    if ((profileId <= 0 || materialId <= 0) && productId <= 0)
                    {
                        return;
                    }

                    bool processed = false;

                    // When the binding source does not hold an OrderDetailViewModelList, the
                    // sibling search is skipped and only the API is asked.
                    var orderDetailViewModelList = bsBase.DataSource as OrderDetailViewModelList;

                    if (orderDetailViewModelList!=null)
                    {
                        var orderDetailViewModelItem = orderDetailViewModelList.FirstOrDefault(x => x.OrderDetailNumber != this.orderDetailViewModel.OrderDetailNumber
                                                                                                    && (x.Profile?.Id ?? -1) == profileId
                                                                                                   && (x.Material?.Id ?? -1) == materialId
                                                                                                   && (x.Treatment?.Id ?? -1) == treatmentId
                                                                                                   && (x.Product?.Id ?? -1) == productId
                                                                                                   && x.UnitId != null
                                                                                                   && x.Price != 0);

                        if (orderDetailViewModelItem != null)
                        {
                            this.orderDetailViewModel.Price =  ObjectExtensions.ToDouble(orderDetailViewModelItem.Price, 0d);
                            this.orderDetailViewModel.Unit = orderDetailViewModelItem.Unit;
                            processed = true;

                        }
                    }



                    if (!processed)
                    {
                        // Asks the API with the order's supplier and the same ids. Price and unit
                        // from the suggestion are applied independently, so either can stay empty.
                        var stockArticlePriceSuggestion = pck.StockMgrApiCaller.SuggestPriceOrUnit(pck.Order.SupplierId, profileId, materialId, treatmentId, productId);

                        if (stockArticlePriceSuggestion != null)
                        {
                            if (stockArticlePriceSuggestion.Price != null)
                            {
                                this.orderDetailViewModel.Price =  ObjectExtensions.ToDouble(stockArticlePriceSuggestion.Price, 0d);
                            }

                            if (stockArticlePriceSuggestion?.Unit != null)
                            {
                                this.orderDetailViewModel.Unit = new UnitViewModel(stockArticlePriceSuggestion.Unit);
                            }
                        }
                    }



                }
            }
        }


        /// <summary>
        /// Builds a fresh project list from the line's model object on each call; with no current
        /// line, null goes to ToViewModelObjectList.
        /// </summary>
        private OrderDetailProjectViewModelList GetData()
        {
            IEnumerable<OrderDetailProjectDto> orderDetailProjects = null;

            if (orderDetailViewModel!=null)
            {
                orderDetailProjects = orderDetailViewModel.ModelObject.OrderDetailProjects;
            }


            orderDetailProjectList = OrderDetailProjectViewModelList.ToViewModelObjectList(orderDetailProjects, true);

            return orderDetailProjectList;

        }


        /// <summary>
        /// Positions rows with IHMNettingRow. In profile mode the left column holds profile,
        /// material, treatment and gpProject, and a second column restarts at the same row for
        /// quantity down to amount. Product mode hides the profile fields and uses fixed rows. Any
        /// other mode changes nothing.
        /// </summary>
        private void UpdateFormForStockArticle()
        {
            if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
            {
                // Row 0 stays free when product management is on. Example: with it on, profile
                // sits at row 1 (Top 50) and amount at row 9 (Top 362).
                var topRowIdx = pck.IsProductManagementEnabled ? 1 : 0;

                Form.lblProfile.Visible = true;
                Form.lblProfile.Top = IHMNettingRow(topRowIdx);
                Form.stbcProfile.Visible = true;
                Form.stbcProfile.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblMaterial.Visible = true;
                Form.lblMaterial.Top = IHMNettingRow(topRowIdx);
                Form.stbcMaterial.Visible = true;
                Form.stbcMaterial.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblTreatment.Visible = true;
                Form.lblTreatment.Top = IHMNettingRow(topRowIdx);
                Form.stbcTreatment.Visible = true;
                Form.stbcTreatment.Top = IHMNettingRow(topRowIdx);

                Form.lblProduct.Visible = false;
                Form.stbcProduct.Visible = false;

                topRowIdx++;
                Form.gpProject.Top = IHMNettingRow(topRowIdx);

                // The second column starts again at the same first row as the profile field.
                topRowIdx = pck.IsProductManagementEnabled ? 1 : 0;
                Form.lblQuantity.Top = IHMNettingRow(topRowIdx);
                Form.iiQuantity.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblDeliveredQuantity.Top = IHMNettingRow(topRowIdx);
                Form.tbxDeliveredQuantity.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblLength.Visible = true;
                Form.lblLength.Top = IHMNettingRow(topRowIdx);
                Form.tbmLength.Visible = true;
                Form.tbmLength.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblWidth.Visible = true;
                Form.lblWidth.Top = IHMNettingRow(topRowIdx);
                Form.tbmWidth.Visible = true;
                Form.tbmWidth.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblWeight.Top = IHMNettingRow(topRowIdx);
                Form.tbmWeight.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblPrice.Top =  IHMNettingRow(topRowIdx);
                Form.tbmPrice.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblUnit.Top = IHMNettingRow(topRowIdx);
                Form.stbcUnit.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblAdditionalCost.Top = IHMNettingRow(topRowIdx);
                Form.tbmAdditionalCost.Top = IHMNettingRow(topRowIdx);

                topRowIdx++;
                Form.lblAmount.Top = IHMNettingRow(topRowIdx);
                Form.tbmAmount.Top = IHMNettingRow(topRowIdx);

                // Profile mode adds profile, material and length to champobligatoire and removes
                // product; width is left to ControlEditabiliteFunction, which decides by plate
                // category.
                champobligatoire.Add(Form.stbcProfile, Form.stbcMaterial, Form.tbmLength);
                champobligatoire.Remove(Form.stbcProduct);
            }
            else if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
            {
                // In product mode rows are fixed from 1 to 7 whatever product management is set
                // to; quantity and delivered quantity keep their earlier positions.
                Form.lblProfile.Visible = false;
                Form.stbcProfile.Visible = false;
                Form.lblMaterial.Visible = false;
                Form.stbcMaterial.Visible = false;
                Form.lblTreatment.Visible = false;
                Form.stbcTreatment.Visible = false;


                Form.lblProduct.Visible = true;
                Form.lblProduct.Top = IHMNettingRow(1);
                Form.stbcProduct.Visible = true;


                Form.stbcProduct.Top = IHMNettingRow(1);
                Form.gpProject.Top = IHMNettingRow(2);

                Form.lblLength.Visible = false;
                Form.tbmLength.Visible = false;
                Form.lblWidth.Visible = false;
                Form.tbmWidth.Visible = false;

                Form.lblWeight.Top = IHMNettingRow(3);
                Form.tbmWeight.Top = IHMNettingRow(3);

                Form.lblPrice.Top = IHMNettingRow(4);
                Form.tbmPrice.Top = IHMNettingRow(4);

                Form.lblUnit.Top = IHMNettingRow(5);
                Form.stbcUnit.Top = IHMNettingRow(5);

                Form.lblAdditionalCost.Top = IHMNettingRow(6);
                Form.tbmAdditionalCost.Top = IHMNettingRow(6);

                Form.lblAmount.Top = IHMNettingRow(7);
                Form.tbmAmount.Top = IHMNettingRow(7);

                // Product replaces profile, material, length and width in champobligatoire.
                champobligatoire.Add(Form.stbcProduct);
                champobligatoire.Remove(Form.stbcProfile);
                champobligatoire.Remove(Form.stbcMaterial);
                champobligatoire.Remove(Form.tbmLength);

                champobligatoire.Remove(Form.tbmWidth);


            }


        }



        /// <summary>
        /// Detaches the handler from the old line before swapping, so the old line's changes no
        /// longer drive this form.
        /// </summary>
        internal void CurrentOrderDetailChange(OrderDetailViewModel viewModelobject)
        {
            if (orderDetailViewModel != null)
            {
                orderDetailViewModel.PropertyChanged -= viewModelobject_PropertyChanged;

            }

            orderDetailViewModel = viewModelobject;

            // Resetting to null makes the next SetReadOnly call apply rights for the new line even
            // when the value equals the old one.
            this.isReadOnly = null;

            

            // A stock article with a positive ProductId selects product mode. No line, no article
            // or ProductId 0 all select profile mode.
            if ((orderDetailViewModel?.ModelObject?.StockArticle?.ProductId ?? 0) > 0)
            {
                // orderDetailViewModel already refers to the new line here, so if the selector
                // raises PropertyChanged for this change, stockArticleSelector_PropertyChanged
                // clears the fields that do not belong to that mode on the new line.
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
            }
            else
            {
                Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;
            }

            UpdateFormProductionChange();

            // The subscription is added last, so the mode switch and panel refresh above do not
            // trigger the price and editability handler.
            if (orderDetailViewModel != null)
            {
                orderDetailViewModel.PropertyChanged += viewModelobject_PropertyChanged;

            }
        }

        /// <summary>
        /// Reacts only to SelectedMode changes while a line is loaded. Profile mode clears the
        /// product, and product mode clears profile, material, treatment and any non-zero length or
        /// width. The layout is redone afterwards.
        /// </summary>
        private void stockArticleSelector_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (orderDetailViewModel != null)

            {
                if (e.PropertyName== nameof(StockArticleSelector.SelectedMode))
                {

                    if (this.Form.stockArticleSelector.SelectedMode==StockArticleSelector.StockArticleSelectorModes.Profile)
                    {
                        orderDetailViewModel.Product = null;
                    }
                    else if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
                    { 
                        orderDetailViewModel.Profile = null;
                        orderDetailViewModel.Material = null;
                        orderDetailViewModel.Treatment = null;
                        if (orderDetailViewModel.Length != 0d)
                        {
                            orderDetailViewModel.Length = 0d;
                        }
                        if (orderDetailViewModel.Width != 0d)
                        {
                            orderDetailViewModel.Width = 0d;
                        }

                    }

                    UpdateFormForStockArticle();
                }

                
            }
        }


        /// <summary>
        /// Gives a row's Top in pixels as 11 plus 39 for each row. Example: row 3 gives 11 + 3 * 39
        /// = 128.
        /// </summary>
        internal static int IHMNettingRow(int rowIdx)
        {
            var y = 11;
            var decalageY = 39;
            return y + rowIdx * decalageY;
        }


        /// <summary>
        /// Opens the project allocation dialog on a context built from pck and the current line's
        /// model. It returns true only when the user confirms with OK.
        /// </summary>
        private bool CheckProductionChange()
        {
            bool validated = false;

            var stockOrderDetailContext = new StockOrderDetailContext(pck);
            stockOrderDetailContext.OrderDetail = orderDetailViewModel.ModelObject;

            using (var dialogManager = new FormStockOrderDetailProjectsDialogManager(stockOrderDetailContext))
            {
                dialogManager.Load();
                if (dialogManager.ShowDialog() == DialogResult.OK)
                {
                    var odpIdsToDelete = new HashSet<int>();

                    // Allocations marked Modified are always kept and left unchanged. Each other
                    // allocation takes the quantity from the dialog entry with the same Id, or is
                    // marked for deletion when the dialog has none.
                    foreach (var orderDetailProject in orderDetailViewModel.ModelObject.OrderDetailProjects)
                    {
                        if (orderDetailProject.ProductionChange == OrderDetailProjectProductionChange.Modified)
                        {
                            continue;
                        }

                        bool found = false;
                        foreach (OrderDetailProjectViewModel orderDetailProjectViewModel in stockOrderDetailContext.OrderDetailProjectViewModelList)
                        {
                            if (orderDetailProjectViewModel.Id != orderDetailProject.Id)
                            {
                                continue;
                            }

                            found = true;
                            if (orderDetailProjectViewModel.Quantity != orderDetailProject.Quantity)
                            {
                                orderDetailProject.Quantity = orderDetailProjectViewModel.Quantity;
                            }
                        }

                        if (!found)
                        {
                            odpIdsToDelete.Add(orderDetailProject.Id);
                        }
                    }

                    // Removal happens after the loop, because removing items from the list during
                    // the foreach would break enumeration. Example: allocations 4 (qty 10) and 5,
                    // with the dialog holding only 4 at qty 6, leaves 4 at 6 and removes 5.
                    orderDetailViewModel.ModelObject.OrderDetailProjects.RemoveAll(odp => odpIdsToDelete.Contains(odp.Id));
                    validated = true;
                }
            }

            return validated;
        }


        /// <summary>
        /// Handles bsBase.CurrentChanged: switches to the new line, then recomputes editability
        /// with no property name, which also rechecks the plate width and the unit rule.
        /// </summary>
        private void FormOrderDetailEditManager_CurrentItemChanged(object sender, EventArgs e)
        {
            CurrentOrderDetailChange(bsBase.Current as OrderDetailViewModel);

            ControlEditabiliteFunction();
        }

        /// <summary>
        /// Bindings must exist and editability must be applied before the base dialog is shown. The
        /// project grid is loaded last, from the current line.
        /// </summary>
        public override DialogResult ShowDialog()
        {
            SetDefaultFocus();

            ControlsToFocusBinding();

            ControlEditabiliteFunction();

            Form.dgvDetailProjects.DataSource = GetData();

            return base.ShowDialog();
        }

        /// <summary>
        /// Refreshes the project grid and editability for the new current line.
        /// </summary>
        protected override void CurrentItemChanged()
        {
            Form.dgvDetailProjects.DataSource = GetData();
            ControlEditabiliteFunction();
        }

        /// <summary>
        /// The grid is reloaded before the base deletion runs.
        /// </summary>
        protected override void CurrentItemDeleted()
        {
            Form.dgvDetailProjects.DataSource = GetData();
            base.CurrentItemDeleted();
        }

        protected override void AdditionalValidate()
        {
            //On passe la ligne en reçu si "Qté Reçue" est égale à "Qté cde"


            if (orderDetailViewModel.Quantity == orderDetailViewModel.DeliveredQuantity)
            {
                // A line whose delivered quantity equals its ordered quantity becomes
                // FullyDelivered. Example: 0 ordered and 0 delivered also matches.
                if (orderDetailViewModel.Status != OrderDetailStatus.FullyDelivered)
                {
                    orderDetailViewModel.Status = OrderDetailStatus.FullyDelivered;
                }
              
            }

            //01/06/2021 on vérifie au'il n'y a pas une qte supérieure dépensée que facturée
            if (orderDetailViewModel.ModelObject.OrderDetailProjects?.Count > 1 && orderDetailViewModel.Quantity < (orderDetailViewModel.NestingsQuantity + orderDetailViewModel.DeliveredQuantity))
            {
               // Applies only with more than one project allocation. Example: quantity 10,
               // nestings 8 and delivered 4 give 12 > 10, so the dialog opens; if it is not
               // confirmed with OK, the error is set on the quantity field.
               if(!CheckProductionChange())
                {
                    Form.errorProvider.SetError(Form.iiQuantity,Traduction.TradWord("La quantité de la ligne est inférieure aux quantités utilisées dans les nestings et déjà livrées. Il n'est pas possible d'enregistrer."));
                }
            }
        }





        /// <summary>
        /// The line's PropertyChanged handler is not attached here; CurrentOrderDetailChange
        /// attaches it for each line.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            bsBase.CurrentChanged += FormOrderDetailEditManager_CurrentItemChanged;
            Form.stbcContract.EntitiesListRequired += stbcContract_EntitiesListRequired;
            Form.stbcProfile.EntitiesListRequired += stbcProfile_EntitiesListRequired;
            Form.stbcMaterial.EntitiesListRequired += stbcMaterial_EntitiesListRequired;
            Form.stbcTreatment.EntitiesListRequired += stbcTreatment_EntitiesListRequired;
            Form.stbcProduct.EntitiesListRequired += stbcProduct_EntitiesListRequired;
            Form.stbcUnit.EntitiesListRequired += stbcUnit_EntitiesListRequired;
            Form.stbcProject.EntitiesListRequired += stbcProject_EntitiesListRequired;
            Form.stockArticleSelector.PropertyChanged += stockArticleSelector_PropertyChanged;
            Form.btnAcceptProductionChange.Click += BtnAcceptProductionChange_Click;
            Form.btnIgnoreProductionChange.Click += BtnIgnoreProductionChange_Click;
        }

        /// <summary>
        /// Mirrors HandleEvents and also detaches the current line's PropertyChanged handler.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            bsBase.CurrentChanged -= FormOrderDetailEditManager_CurrentItemChanged;
            if (orderDetailViewModel != null) orderDetailViewModel.PropertyChanged -= viewModelobject_PropertyChanged;
            Form.stbcContract.EntitiesListRequired -= stbcContract_EntitiesListRequired;
            Form.stbcProfile.EntitiesListRequired -= stbcProfile_EntitiesListRequired;
            Form.stbcMaterial.EntitiesListRequired -= stbcMaterial_EntitiesListRequired;
            Form.stbcTreatment.EntitiesListRequired -= stbcTreatment_EntitiesListRequired;
            Form.stbcProduct.EntitiesListRequired -= stbcProduct_EntitiesListRequired;
            Form.stbcUnit.EntitiesListRequired -= stbcUnit_EntitiesListRequired;
            Form.stbcProject.EntitiesListRequired -= stbcProject_EntitiesListRequired;
            Form.stockArticleSelector.PropertyChanged -= stockArticleSelector_PropertyChanged;
            Form.btnAcceptProductionChange.Click -= BtnAcceptProductionChange_Click;
            Form.btnIgnoreProductionChange.Click -= BtnIgnoreProductionChange_Click;
        }


        /// <summary>
        /// Grid columns for the project allocations depend on contract or project stock management.
        /// </summary>
        protected virtual void BuildColumns()
        {
            BuildStockColumns.StockArticleOrderDetailProjects(Form.dgvDetailProjects, pck.StockLevelManagement);
        }
 

        /// <summary>
        /// Read-only applies Function.ReadOnlyFunction() once and skips repeats. Editable restores
        /// the captured function, or a new Function when none was captured. Example: null then true
        /// applies read-only rights, true again does nothing, and false restores uiFunction.
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {

            if (uiFunction == null)
            { 
                uiFunction = function;

            }

            if (readOnly)
            {
                if (this.isReadOnly!=null && this.isReadOnly == readOnly)
                {return;}
                
                this.isReadOnly = readOnly  ;
                this.SetDroits(Function.ReadOnlyFunction());   
     
            }         

            else if (!readOnly && (this.isReadOnly==null || this.isReadOnly != readOnly))
            {
                this.isReadOnly = readOnly;
                this.SetDroits(uiFunction ?? new Function());
                
            }   

        }

        /// <summary>
        /// After the line's IgnoreProductionChange the panel text and the project grid are rebuilt
        /// from the updated line.
        /// </summary>
        private void BtnIgnoreProductionChange_Click(object sender, EventArgs e)
        {
            this.orderDetailViewModel.IgnoreProductionChange();

            UpdateFormProductionChange();
            this.Form.dgvDetailProjects.DataSource = GetData();
        }


        /// <summary>
        /// The first action the line allows is applied, in this order: delete, reduce, increase.
        /// This matches the accept button's caption.
        /// </summary>
        private void BtnAcceptProductionChange_Click(object sender, EventArgs e)
        {

            // Deleting returns at once; the panel and grid are then refreshed through the base's
            // current item handling.
            if (orderDetailViewModel.ProductionChangeCanDelete)
            {
                this.DeleteCurrentItem();
                return;
            }


            if (orderDetailViewModel.ProductionChangeCanReduceQuantity )
            {
                orderDetailViewModel.ReduceQuantityProductionChange();
                UpdateFormProductionChange();
                this.Form.dgvDetailProjects.DataSource = GetData();
                return;
            }

            if (orderDetailViewModel.ProductionChangeCanIncreaseQuantity)
            {
                orderDetailViewModel.IncreaseQuantityProductionChange();
                UpdateFormProductionChange();
                this.Form.dgvDetailProjects.DataSource = GetData();
            }

        }


        /// <summary>
        /// The message comes from the first allocation that matches. For an ignored change only
        /// Modified allocations count. Otherwise the first Added or Deleted allocation counts,
        /// whichever comes first in the list.
        /// </summary>
        private void UpdateFormProductionChange()
        {
            string message = null;
            Nullable<int> nestingNumber = null;
            double quantity = 0;

        
            if ( this.orderDetailViewModel?.HasProductionChange ==true)
            {

                // When the change is ignored, Added and Deleted allocations are skipped by the
                // continue below and never checked.
                var isIgnored = this.orderDetailViewModel.ProductionChange == OrderDetailProductionChange.Ignored; 
  

                if (this.orderDetailViewModel.ModelObject.OrderDetailProjects?.Any()==true)

                    foreach (var orderDetailProject in this.orderDetailViewModel.ModelObject.OrderDetailProjects)
                    {
                        if(isIgnored)
                        {

                            if (orderDetailProject.ProductionChange!=OrderDetailProjectProductionChange.Modified)
                            {
                                continue;
                            }

                            nestingNumber = orderDetailProject.NestingNumber;
                            message = string.Format(Traduction.TradWord("Le plan de découpe {0} nécessite une action de votre part."), nestingNumber);
                            break;
                        }

                        if (orderDetailProject.ProductionChange == OrderDetailProjectProductionChange.Added)
                        {
                            nestingNumber = orderDetailProject.NestingNumber;
                            quantity = orderDetailProject.Quantity;

                            message = string.Format(Traduction.TradWord("Suivant le plan de découpe {1} une quantité supplémentaire de {0} est prévue, vous pouvez valider ou ignorer cette information."), quantity, nestingNumber);
                            break;
                        }

                        if(orderDetailProject.ProductionChange==OrderDetailProjectProductionChange.Deleted)
                        {
                            nestingNumber= orderDetailProject.NestingNumber;
                            quantity= orderDetailProject.Quantity;  

                            // For a deletion the message depends on contract or project mode; with
                            // any other mode the message stays null.
                            if (this.pck.StockLevelManagement == Core.Base.Enums.StockLevelManagement.Contract)
                            {
                                message = string.Format(Traduction.TradWord("Suivant le plan de découpe {1} une quantité de {0} n'est plus prévue, vous pouvez valider ou ignorer cette information."), quantity, nestingNumber);
                            }
                            else if (this.pck.StockLevelManagement == Core.Base.Enums.StockLevelManagement.Project)
                            {
                                message = string.Format(Traduction.TradWord("Suivant le plan de découpe {1} une quantité de {0} n'est plus prévue pour votre d'affaire., vous pouvez valider ou ignorer cette information."), quantity, nestingNumber);
                            }
                            break;
                        }
                    }


                // An ignored change with no Modified allocation shows a general explanation
                // instead of a nesting message.
                if (isIgnored==true)
                {
                    if (nestingNumber == null)
                    {
                        message = Traduction.TradWord("Lorsque l'on a la concordance entre les deux derniers chiffres du N° de PDC et du N° de ligne on peut ignorer la modification de quantité.");
                    }
                }



                Form.lblProductionChange.Text = message;

                // Once any quantity is delivered the accept button is hidden, and the ignore
                // button gets a different caption.
                var autreBonLivraison = orderDetailViewModel.DeliveredQuantity > 0;

                Form.btnAcceptProductionChange.Visible = !autreBonLivraison;
                // The caption follows the same priority as BtnAcceptProductionChange_Click:
                // delete, then reduce, otherwise increase.
                Form.btnAcceptProductionChange.Text = orderDetailViewModel.ProductionChangeCanDelete ? Traduction.TradWord("Supprimer la ligne de DA") : orderDetailViewModel.ProductionChangeCanReduceQuantity ? Traduction.TradWord("Réduire la quantité commandée") : Traduction.TradWord("Augmenter la quantité commandée");
                Form.btnAcceptProductionChange.Enabled = true;

                Form.btnIgnoreProductionChange.Visible = true;
                Form.btnIgnoreProductionChange.Enabled = true;

                
                Form.btnIgnoreProductionChange.Text = autreBonLivraison ? Traduction.TradWord("Valider l'augmentation de quantité par le plan de découpe") : Traduction.TradWord("Ignorer la modification");
 



                Form.pnlProductionChange.Visible = true;

            }
            else
            {
                // With no line or no production change the panel is hidden and its text is not
                // updated.
                Form.pnlProductionChange.Visible = false;
            }
        }
    }
}
