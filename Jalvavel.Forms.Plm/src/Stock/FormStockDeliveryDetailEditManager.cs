/*
 * Runs the edit dialog for one stock delivery detail: it binds the form's controls to the current
 * DeliveryDetailViewModel, fills each selection box on demand from the context's API callers, and
 * lays the form out in Profile or Product article mode. The internal constructor stores the
 * StockDeliveryContext, picks the mode from the current detail's stock article and positions the
 * controls. HandleEvents hooks list requests, selector mode changes and binding-source moves.
 * ShowDialog then adds the bindings and refreshes the dependent field states. Later edits on the
 * view model pass through mStockDeliveryDetail_PropertyChanged, which toggles fields, updates
 * champobligatoire and can ask the stock API for a suggested price or unit.
 */
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
  public class FormStockDeliveryDetailEditManager : FormEditBindingSourceManager<FormStockDeliveryDetailEdit>, SOLVEVANReadOnly
  {
    /// <summary>
    /// The detail being edited. mStockDeliveryDetail_Set moves its PropertyChanged subscription
    /// whenever it is replaced, so only the current record drives the form.
    /// </summary>
    private ViewModels.DeliveryDetailViewModel _deliveryDetailViewModel;
    /// <summary>
    /// Starts as the current company's ID. The internal constructor replaces it with the context's
    /// CompanyId, which then scopes the contract and project lists.
    /// </summary>
    private int _companyId = CurrentCompany.ID;
    private Contexts.StockDeliveryContext _stockDeliveryContext;
    /// <summary>
    /// Holds the rights in force before SetReadOnly first ran, so that a later SetReadOnly(false)
    /// can restore them.
    /// </summary>
    private Function _readOnlyFunction;

    public FormStockDeliveryDetailEditManager(
      BindingSource bs)
      : base(bs)
    {
    }

    internal FormStockDeliveryDetailEditManager(
      BindingSource bs,
      Contexts.StockDeliveryContext stockDeliveryContext)
      : base(bs)
    {
      // The context is stored before mStockDeliveryDetail_Set and mSetSelectedMode run, because
      // mSetSelectedMode reads its StockLevelManagement, IsValuationEnabled and
      // IsProductManagementEnabled flags.
      this._companyId = stockDeliveryContext.CompanyId;
      this._stockDeliveryContext = stockDeliveryContext;
      this.mStockDeliveryDetail_Set(bs.Current as ViewModels.DeliveryDetailViewModel);
      // Length, width and weight are shown in the context's display unit, the same unit that
      // filters the profile list.
      this.Form.tbmLength.SP_Unite = this._stockDeliveryContext.DisplayUnit;
      this.Form.tbmWidth.SP_Unite = this._stockDeliveryContext.DisplayUnit;
      this.Form.tbmWeight.SP_Unite = this._stockDeliveryContext.DisplayUnit;
      // The article selector is shown only when product management is on. In Profile mode,
      // mSetSelectedMode then starts at row 1 so that row 0 stays free for the selector.
      this.Form.stockArticleSelector.Visible = this._stockDeliveryContext.IsProductManagementEnabled;
      // Called explicitly so that the layout matches the mode that mStockDeliveryDetail_Set chose
      // from the current detail.
      this.mSetSelectedMode();
    }

    private void mStbcProfile_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
      // Only profiles defined for the context's display unit are offered, so the list follows the
      // same unit as the dimension fields.
      List<ZalneBex.Base.IProfileDto> profileDtoList = this._stockDeliveryContext.BaseInfoApiCaller.GetProfilesForUnit(this._stockDeliveryContext.DisplayUnit);
      e.Entities = (IEnumerable<Processes.Api.Model.ViewModels.IViewModelObjectBase>) ViewModels.ProfileViewModelList.ToViewModelObjectList(profileDtoList, false);
    }

    private void mStbcMaterial_EntitiesListRequired(
      object sender,
      EntitiesListRequiredEventArgs e)
    {
      // The list is fetched fresh each time the box asks for entities. Nothing is cached here, so
      // every opening calls the API again.
      List<IMaterialDto> materialsList = this._stockDeliveryContext.BaseInfoApiCaller.GetMaterialsList(MaterialExpandMode.None, -1);
      e.Entities = (IEnumerable<Processes.Api.Model.ViewModels.IViewModelObjectBase>) ViewModels.MaterialViewModelList.ToViewModelObjectList(materialsList, false);
    }

    private void mStbcTreatment_EntitiesListRequired(
      object sender,
      EntitiesListRequiredEventArgs e)
    {
      List<ITreatmentDto> treatmentsList = this._stockDeliveryContext.BaseInfoApiCaller.GetTreatmentsList(TreatmentExpandMode.None, -1);
      e.Entities = (IEnumerable<Processes.Api.Model.ViewModels.IViewModelObjectBase>) ViewModels.TreatmentViewModelList.ToViewModelObjectList(treatmentsList, false);
    }

    private void mStbcProduct_EntitiesListRequired(
      object sender,
      EntitiesListRequiredEventArgs e)
    {
      List<IProductDto> productList = this._stockDeliveryContext.BaseInfoApiCaller.GetProductList(ProductExpandMode.None);
      e.Entities = (IEnumerable<Processes.Api.Model.ViewModels.IViewModelObjectBase>) ViewModels.ProductViewModelList.ToViewModelObjectList(productList, false);
    }

    private void mStbcContract_EntitiesListRequired(
      object sender,
      EntitiesListRequiredEventArgs e)
    {
      // Contracts and projects are filtered by _companyId, which the internal constructor takes
      // from the context.
      List<ZalneBex.ProjectManager.IContractDto> contractsList = this._stockDeliveryContext.StockMgrApiCaller.GetContractsList(this._companyId, ContractExpandMode.None);
      e.Entities = (IEnumerable<Processes.Api.Model.ViewModels.IViewModelObjectBase>) ViewModels.ContractViewModelList.ToViewModelObjectList(contractsList, false);
    }

    private void mStbcProject_EntitiesListRequired(
      object sender,
      EntitiesListRequiredEventArgs e)
    {
      List<ZalneBex.ProjectManager.IProjectDto> projectsList = this._stockDeliveryContext.StockMgrApiCaller.GetProjectsList(this._companyId, ProjectStatusFilter.None);
      e.Entities = (IEnumerable<Processes.Api.Model.ViewModels.IViewModelObjectBase>) ViewModels.ProjectViewModelList.ToViewModelObjectList(projectsList, false);
    }

    private void mStbcUnit_EntitiesListRequired(
      object sender,
      EntitiesListRequiredEventArgs e)
    {
      List<ZalneBex.Base.IUnitDto> activeUnitsList = this._stockDeliveryContext.BaseInfoApiCaller.GetActiveUnitsList();
      e.Entities = (IEnumerable<Processes.Api.Model.ViewModels.IViewModelObjectBase>) ViewModels.UnitViewModelList.ToViewModelObjectList(activeUnitsList, false);
    }

    /// <summary>
    /// Walks the direct children of c and applies readOnlyValue to each one through
    /// ControlReadOnlyRecursif. It descends into a child's own children only when that call returns
    /// true. ShowDialog calls it with the default false on pnlPrincipal.
    /// </summary>
    private void mSetPropertyValue(Control c, bool readOnlyValue = false)
    {
      foreach (Control control in c.Controls)
      {
        if (SP_Fonction_Form.ControlReadOnlyRecursif(readOnlyValue, control, (List<Control>) null))
          this.mSetPropertyValue(control, readOnlyValue);
      }
    }

    /// <summary>
    /// Gives initial focus to the profile box. In Product mode that box is hidden.
    /// </summary>
    private void mSetActiveControl() => this.Form.ActiveControl = (Control) this.Form.stbcProfile;

    /// <summary>
    /// Every change first updates the enabling state and champobligatoire. A new price or unit is
    /// suggested only when the Profile, Material, Treatment or Product property changes.
    /// </summary>
    private void mStockDeliveryDetail_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      this.mSamePrice_SpecificUnitIf(e.PropertyName);
      if (!(e.PropertyName == "Profile") && !(e.PropertyName == "Material") && (!(e.PropertyName == "Treatment") && !(e.PropertyName == "Product")))
        return;
      this.mPriceUnit_Compute();
    }

    /// <summary>
    /// Each branch compares ToStringValue(name) of the changed property with that same name and
    /// runs only on a match. When it is called without a name, as ShowDialog and
    /// mBsBase_CurrentChanged do, which branches run depends on what ToStringValue returns for
    /// null.
    /// </summary>
    private void mSamePrice_SpecificUnitIf(string propertyName = null)
    {
      if (this._deliveryDetailViewModel == null)
        return;
      // Choosing a project disables the contract box, and choosing a contract disables the project
      // box. So while one of the two is set, the other cannot be picked.
      if (propertyName.ToStringValue("DeliveredProject") == "DeliveredProject")
        this.Form.stbcContract.Enabled = this._deliveryDetailViewModel.Project == null;
      if (propertyName.ToStringValue("DeliveredContract") == "DeliveredContract")
        this.Form.stbcProject.Enabled = this._deliveryDetailViewModel.Contract == null;
      if (propertyName.ToStringValue("DeliveredProfile") == "DeliveredProfile")
      {
        ProfileViewModel profile = this._deliveryDetailViewModel.Profile;
        // A plate-category profile needs a width: the width box is enabled and added to
        // champobligatoire. For any other profile, or no profile, the width box is disabled and
        // removed from it.
        if ((profile != null ? (profile.ModelObject.Category.IsPlate() ? 1 : 0) : 0) != 0)
        {
          this.Form.tbmWidth.Enabled = true;
          this.champobligatoire.Add(new Control[1]
          {
            (Control) this.Form.tbmWidth
          });
        }
        else
        {
          this.Form.tbmWidth.Enabled = false;
          this.champobligatoire.Remove((Control) this.Form.tbmWidth);
          // A width left from an earlier plate profile is cleared. For example, switching from a
          // plate with width 1200 to a bar profile sets DeliveredWidth to 0, so no stale width is
          // saved.
          if (this._deliveryDetailViewModel.DeliveredWidth > 0.0)
            this._deliveryDetailViewModel.DeliveredWidth = 0.0;
        }
      }
      // The price-to-unit rule applies only while the form exists and valuation is enabled.
      if (this.Form == null || !this._stockDeliveryContext.IsValuationEnabled || !(propertyName.ToStringValue("DeliveredPrice") == "DeliveredPrice"))
        return;
      double? nullable = this._deliveryDetailViewModel.DeliveredPrice;
      // A positive price makes the unit box part of champobligatoire. A null, zero or negative
      // price removes it.
      if (nullable.HasValue && nullable.GetValueOrDefault() > 0.0)
      {
        this.champobligatoire.Add(new Control[1]
        {
          (Control) this.Form.stbcUnit
        });
        return;
      }
      this.champobligatoire.Remove((Control) this.Form.stbcUnit);
    }

    /// <summary>
    /// Each binding goes through bsFormEdit, so the controls follow whichever record that source
    /// exposes. This runs once, from ShowDialog: a second pass would bind the same control property
    /// twice, which WinForms rejects with an exception.
    /// </summary>
    private void mSetBindings()
    {
      this.mBinding_Add((Control) this.Form.stbcProfile, "Text", "DeliveredProfile.Reference");
      this.mBinding_Add((Control) this.Form.stbcMaterial, "Text", "DeliveredMaterial.Reference");
      this.mBinding_Add((Control) this.Form.stbcTreatment, "Text", "DeliveredTreatment.Reference");
      this.mBinding_Add((Control) this.Form.iiQuantity, "Text", "DeliveredQty");
      this.mBinding_Add((Control) this.Form.stbcProduct, "Text", "DeliveredProduct.Reference");
      this.mBinding_Add((Control) this.Form.stbcContract, "Text", "DeliveredContract.Reference");
      this.mBinding_Add((Control) this.Form.stbcProject, "Text", "DeliveredProject.Reference");
      this.mBinding_Add((Control) this.Form.stbcUnit, "Text", "Unit.Name");
      this.mBinding_Add((Control) this.Form.tbmLength, "Text", "DeliveredLength");
      this.mBinding_Add((Control) this.Form.tbmWidth, "Text", "DeliveredWidth");
      this.mBinding_Add((Control) this.Form.tbmWeight, "Text", "DeliveredWeight");
      this.mBinding_Add((Control) this.Form.tbmPrice, "Text", "DeliveredPrice");
      this.mBinding_Add((Control) this.Form.tbmAdditionalCost, "Text", "DeliveredAdditionalCost");
      this.mBinding_Add((Control) this.Form.tbmAmount, "Text", "DeliveredAmount");
      this.mBinding_Add((Control) this.Form.chbDirectOutput, "Checked", "IsDirectOutput");
    }

    private void mBinding_Add(Control control, string propertyName, string dataMember)
    {
      this.mBinding_Add(control, propertyName, (object) this.Form.bsFormEdit, dataMember);
    }

    private void mBinding_Add(Control control, string propertyName, object dataSource, string dataMember)
    {
      // Formatting is enabled, and the source is updated on each property change rather than on
      // validation. So the view model, and with it the PropertyChanged handler, reacts while the
      // user edits.
      control.DataBindings.Add(new Binding(propertyName, dataSource, dataMember, true, DataSourceUpdateMode.OnPropertyChanged));
    }

    /// <summary>
    /// Suggests a price and unit from the supplier's terms. It acts only when valuation is on, no
    /// unit is set yet and the price is null or zero, so values the user already entered are never
    /// overwritten.
    /// </summary>
    private void mPriceUnit_Compute()
    {
      if (!this._stockDeliveryContext.IsValuationEnabled)
        return;
      if (this._deliveryDetailViewModel.UnitId.HasValue)
        return;
      if (this._deliveryDetailViewModel.DeliveredPrice.GetValueOrDefault() != 0.0)
        return;
      ProfileViewModel profile = this._deliveryDetailViewModel.Profile;
      // A missing selection becomes -1. This keeps the ID checks below and the API arguments
      // uniform.
      int profileId = profile != null ? profile.Id : -1;
      MaterialViewModel material = this._deliveryDetailViewModel.Material;
      int materialId = material != null ? material.Id : -1;
      TreatmentViewModel treatment = this._deliveryDetailViewModel.Treatment;
      int treatmentId = treatment != null ? treatment.Id : -1;
      ProductViewModel product = this._deliveryDetailViewModel.Product;
      int productId = product != null ? product.Id : -1;
      // The lookup needs either both a profile and a material, or a product. For example, profile
      // 12 with no material (-1) and no product (-1) returns here, while profile 12 with material
      // 5 goes on to the API.
      if ((profileId <= 0 || materialId <= 0) && productId <= 0)
        return;
      // The supplier comes from the order held by the context, so the suggestion is specific to
      // that supplier.
      ZalneBex.Stock.IOrderDetailDto orderDetailDto = this._stockDeliveryContext.StockMgrApiCaller.SuggestPriceOrUnit(this._stockDeliveryContext.Order.SupplierId, profileId, materialId, treatmentId, productId);
      if (orderDetailDto == null)
        return;
      // Price and unit are applied independently. A suggestion may set only one of them.
      if (orderDetailDto.Price.HasValue)
        this._deliveryDetailViewModel.DeliveredPrice = orderDetailDto.Price;
      if (orderDetailDto.Unit == null)
        return;
      this._deliveryDetailViewModel.Unit = new ViewModels.UnitViewModel(orderDetailDto.Unit);
    }

    /// <summary>
    /// Positions the controls on a grid of rows computed by mGetControlYPosition. The left column
    /// holds the article, scope and unit boxes, and the right column holds the quantity and
    /// measurement boxes. It also changes champobligatoire to match the mode. A mode other than
    /// Product or Profile leaves the form unchanged.
    /// </summary>
    private void mSetSelectedMode()
    {
      if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
      {
        this.Form.lblProfile.Visible = false;
        this.Form.stbcProfile.Visible = false;
        this.Form.lblMaterial.Visible = false;
        this.Form.stbcMaterial.Visible = false;
        this.Form.lblTreatment.Visible = false;
        this.Form.stbcTreatment.Visible = false;
        this.Form.lblProduct.Visible = true;
        // In Product mode the product box always sits on row 1 (y 50), with the contract or
        // project box on row 2 (y 89).
        this.Form.lblProduct.Top = mGetControlYPosition(1);
        this.Form.stbcProduct.Visible = true;
        this.Form.stbcProduct.Top = mGetControlYPosition(1);
        // When StockLevelManagement is neither ByContract nor ByProject, the contract and project
        // boxes keep their current visibility.
        if (this._stockDeliveryContext.StockLevelManagement == StockLevelManagement.ByContract)
        {
          this.Form.lblContract.Visible = true;
          this.Form.lblContract.Top = mGetControlYPosition(2);
          this.Form.stbcContract.Visible = true;
          this.Form.stbcContract.Top = mGetControlYPosition(2);
          this.Form.lblProject.Visible = false;
          this.Form.stbcProject.Visible = false;
        }
        else if (this._stockDeliveryContext.StockLevelManagement == StockLevelManagement.ByProject)
        {
          this.Form.lblProject.Visible = true;
          this.Form.lblProject.Top = mGetControlYPosition(2);
          this.Form.stbcProject.Visible = true;
          this.Form.stbcProject.Top = mGetControlYPosition(2);
          this.Form.lblContract.Visible = false;
          this.Form.stbcContract.Visible = false;
        }
        if (this._stockDeliveryContext.IsValuationEnabled)
        {
          this.Form.lblUnit.Visible = true;
          this.Form.lblUnit.Top = mGetControlYPosition(3);
          this.Form.stbcUnit.Visible = true;
          this.Form.stbcUnit.Top = mGetControlYPosition(3);
          // The direct-output check box goes below the last left-column field: row 4 (y 167) with
          // the unit box, row 3 (y 128) without it.
          this.Form.chbDirectOutput.Top = mGetControlYPosition(4);
        }
        else
        {
          this.Form.lblUnit.Visible = false;
          this.Form.stbcUnit.Visible = false;
          this.Form.chbDirectOutput.Top = mGetControlYPosition(3);
        }
        // Product mode hides length and width, so weight moves up to row 2, directly under
        // quantity.
        this.Form.lblQuantity.Top = mGetControlYPosition(1);
        this.Form.iiQuantity.Top = mGetControlYPosition(1);
        this.Form.lblLength.Visible = false;
        this.Form.tbmLength.Visible = false;
        this.Form.lblWidth.Visible = false;
        this.Form.tbmWidth.Visible = false;
        this.Form.lblWeight.Top = mGetControlYPosition(2);
        this.Form.tbmWeight.Top = mGetControlYPosition(2);
        if (this._stockDeliveryContext.IsValuationEnabled)
        {
          this.Form.lblPrice.Top = mGetControlYPosition(3);
          this.Form.tbmPrice.Top = mGetControlYPosition(3);
          // Price joins champobligatoire only when valuation is on. Otherwise the price,
          // additional-cost and amount fields are hidden entirely.
          this.champobligatoire.Add(new Control[1]
          {
            (Control) this.Form.tbmPrice
          });
          this.Form.lblAdditionalCost.Visible = true;
          this.Form.lblAdditionalCost.Top = mGetControlYPosition(4);
          this.Form.tbmAdditionalCost.Visible = true;
          this.Form.tbmAdditionalCost.Top = mGetControlYPosition(4);
          this.Form.lblAmount.Top = mGetControlYPosition(5);
          this.Form.tbmAmount.Top = mGetControlYPosition(5);
        }
        else
        {
          this.Form.lblPrice.Visible = false;
          this.Form.tbmPrice.Visible = false;
          this.Form.lblAdditionalCost.Visible = false;
          this.Form.tbmAdditionalCost.Visible = false;
          this.Form.lblAmount.Visible = false;
          this.Form.tbmAmount.Visible = false;
        }
        this.champobligatoire.Add(new Control[1]
        {
          (Control) this.Form.stbcProduct
        });
        // Profile, material, length and width leave champobligatoire because they are hidden in
        // this mode and could not be filled in.
        this.champobligatoire.Remove((Control) this.Form.stbcProfile);
        this.champobligatoire.Remove((Control) this.Form.stbcMaterial);
        this.champobligatoire.Remove((Control) this.Form.tbmLength);
        this.champobligatoire.Remove((Control) this.Form.tbmWidth);
      }
      else
      {
        if (this.Form.stockArticleSelector.SelectedMode != StockArticleSelector.StockArticleSelectorModes.Profile)
          return;
        // Row 0 is left to the article selector when product management is on. For example, with
        // it off, valuation on and ByContract, the rows are: profile 0 (y 11), material 1 (50),
        // treatment 2 (89), contract 3 (128), unit 4 (167), direct output 5 (206).
        int row = this._stockDeliveryContext.IsProductManagementEnabled ? 1 : 0;
        this.Form.lblProfile.Visible = true;
        this.Form.lblProfile.Top = mGetControlYPosition(row);
        this.Form.stbcProfile.Visible = true;
        this.Form.stbcProfile.Top = mGetControlYPosition(row);
        ++row;
        this.Form.lblMaterial.Visible = true;
        this.Form.lblMaterial.Top = mGetControlYPosition(row);
        this.Form.stbcMaterial.Visible = true;
        this.Form.stbcMaterial.Top = mGetControlYPosition(row);
        ++row;
        this.Form.lblTreatment.Visible = true;
        this.Form.lblTreatment.Top = mGetControlYPosition(row);
        this.Form.stbcTreatment.Visible = true;
        this.Form.stbcTreatment.Top = mGetControlYPosition(row);
        this.Form.lblProduct.Visible = false;
        this.Form.stbcProduct.Visible = false;
        // The row advances even when neither the contract nor the project box is shown, which
        // leaves an empty row above the unit box.
        ++row;
        if (this._stockDeliveryContext.StockLevelManagement == StockLevelManagement.ByContract)
        {
          this.Form.lblContract.Visible = true;
          this.Form.lblContract.Top = mGetControlYPosition(row);
          this.Form.stbcContract.Visible = true;
          this.Form.stbcContract.Top = mGetControlYPosition(row);
          this.Form.lblProject.Visible = false;
          this.Form.stbcProject.Visible = false;
        }
        else if (this._stockDeliveryContext.StockLevelManagement == StockLevelManagement.ByProject)
        {
          this.Form.lblProject.Visible = true;
          this.Form.lblProject.Top = mGetControlYPosition(row);
          this.Form.stbcProject.Visible = true;
          this.Form.stbcProject.Top = mGetControlYPosition(row);
          this.Form.lblContract.Visible = false;
          this.Form.stbcContract.Visible = false;
        }
        if (this._stockDeliveryContext.IsValuationEnabled)
        {
          ++row;
          this.Form.lblUnit.Visible = true;
          this.Form.lblUnit.Top = mGetControlYPosition(row);
          this.Form.stbcUnit.Visible = true;
          this.Form.stbcUnit.Top = mGetControlYPosition(row);
        }
        else
        {
          this.Form.lblUnit.Visible = false;
          this.Form.stbcUnit.Visible = false;
        }
        ++row;
        this.Form.chbDirectOutput.Top = mGetControlYPosition(row);
        // The right column restarts from the same first row as the left column, so quantity lines
        // up with the profile box.
        row = this._stockDeliveryContext.IsProductManagementEnabled ? 1 : 0;
        this.Form.lblQuantity.Top = mGetControlYPosition(row);
        this.Form.iiQuantity.Top = mGetControlYPosition(row);
        ++row;
        this.Form.lblLength.Visible = true;
        this.Form.lblLength.Top = mGetControlYPosition(row);
        this.Form.tbmLength.Visible = true;
        this.Form.tbmLength.Top = mGetControlYPosition(row);
        ++row;
        this.Form.lblWidth.Visible = true;
        this.Form.lblWidth.Top = mGetControlYPosition(row);
        this.Form.tbmWidth.Visible = true;
        this.Form.tbmWidth.Top = mGetControlYPosition(row);
        ++row;
        this.Form.lblWeight.Top = mGetControlYPosition(row);
        this.Form.tbmWeight.Top = mGetControlYPosition(row);
        if (this._stockDeliveryContext.IsValuationEnabled)
        {
          ++row;
          this.Form.lblPrice.Top = mGetControlYPosition(row);
          this.Form.tbmPrice.Top = mGetControlYPosition(row);
          this.champobligatoire.Add(new Control[1]
          {
            (Control) this.Form.tbmPrice
          });
          ++row;
          this.Form.lblAdditionalCost.Visible = true;
          this.Form.lblAdditionalCost.Top = mGetControlYPosition(row);
          this.Form.tbmAdditionalCost.Visible = true;
          this.Form.tbmAdditionalCost.Top = mGetControlYPosition(row);
          ++row;
          this.Form.lblAmount.Top = mGetControlYPosition(row);
          this.Form.tbmAmount.Top = mGetControlYPosition(row);
        }
        else
        {
          this.Form.lblPrice.Visible = false;
          this.Form.tbmPrice.Visible = false;
          this.Form.lblAdditionalCost.Visible = false;
          this.Form.tbmAdditionalCost.Visible = false;
          this.Form.lblAmount.Visible = false;
          this.Form.tbmAmount.Visible = false;
        }
        // In Profile mode the profile, material and length fields join champobligatoire and the
        // product box leaves it. The plate-dependent width is handled separately in
        // mSamePrice_SpecificUnitIf.
        this.champobligatoire.Add(new Control[3]
        {
          (Control) this.Form.stbcProfile,
          (Control) this.Form.stbcMaterial,
          (Control) this.Form.tbmLength
        });
        this.champobligatoire.Remove((Control) this.Form.stbcProduct);
      }
    }

    private void mStockDeliveryDetail_Set(ViewModels.DeliveryDetailViewModel value)
    {
      // Detaches from the previous record first, so that edits on a record that is no longer shown
      // cannot change this form.
      if (this._deliveryDetailViewModel != null)
        this._deliveryDetailViewModel.PropertyChanged -= new PropertyChangedEventHandler(this.mStockDeliveryDetail_PropertyChanged);
      this._deliveryDetailViewModel = value;
      // A stock article with a positive ProductId opens in Product mode. A null view model, a
      // missing article or a non-positive ID opens in Profile mode.
      int? productId = this._deliveryDetailViewModel?.ModelObject?.StockArticle?.ProductId;
      if (productId.HasValue && productId.GetValueOrDefault() > 0)
        this.Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
      else
        this.Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;
      // With no current record, the mode is still reset but nothing is subscribed.
      if (this._deliveryDetailViewModel == null)
        return;
      this._deliveryDetailViewModel.PropertyChanged += new PropertyChangedEventHandler(this.mStockDeliveryDetail_PropertyChanged);
    }

    private void stockArticleSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Reacts only to mode changes, and only while a detail is loaded.
      if (this._deliveryDetailViewModel == null || !(e.PropertyName == "SelectedMode"))
        return;
      // Switching modes clears the other mode's article fields, so a detail never keeps both a
      // product and a profile, material or treatment. Leaving Profile mode also sets length and
      // width back to 0.
      if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
        this._deliveryDetailViewModel.Product = (ViewModels.ProductViewModel) null;
      else if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
      {
        this._deliveryDetailViewModel.Profile = (ViewModels.ProfileViewModel) null;
        this._deliveryDetailViewModel.Material = (ViewModels.MaterialViewModel) null;
        this._deliveryDetailViewModel.Treatment = (ViewModels.TreatmentViewModel) null;
        this._deliveryDetailViewModel.DeliveredLength = 0.0;
        this._deliveryDetailViewModel.DeliveredWidth = 0.0;
      }
      // The layout and champobligatoire are rebuilt after the fields are cleared, so they match
      // the new mode.
      this.mSetSelectedMode();
    }

    /// <summary>
    /// The order matters: focus, then bindings, then clearing read-only on the main panel, then a
    /// full refresh of the dependent field states before the dialog opens.
    /// </summary>
    public override DialogResult ShowDialog()
    {
      this.mSetActiveControl();
      this.mSetBindings();
      this.mSetPropertyValue(this.Form.pnlPrincipal);
      this.mSamePrice_SpecificUnitIf();
      return base.ShowDialog();
    }

    protected override void HandleEvents()
    {
      base.HandleEvents();
      this.Form.stbcProduct.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.mStbcProduct_EntitiesListRequired);
      this.Form.stockArticleSelector.PropertyChanged += new PropertyChangedEventHandler(this.stockArticleSelector_PropertyChanged);
      this.Form.stbcProfile.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.mStbcProfile_EntitiesListRequired);
      this.Form.stbcTreatment.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.mStbcTreatment_EntitiesListRequired);
      this.Form.stbcContract.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.mStbcContract_EntitiesListRequired);
      this.Form.stbcProject.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.mStbcProject_EntitiesListRequired);
      this.Form.stbcMaterial.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.mStbcMaterial_EntitiesListRequired);
      this.Form.stbcUnit.EntitiesListRequired += new EntitiesListRequiredEventHandler(this.mStbcUnit_EntitiesListRequired);
      // Moving the binding source to another record re-targets the view-model subscription through
      // mBsBase_CurrentChanged.
      this.bsBase.CurrentChanged += new EventHandler(this.mBsBase_CurrentChanged);
    }

    /// <summary>
    /// Removes every handler that HandleEvents added, and also detaches from the current view model
    /// so that it no longer holds a reference back to this manager.
    /// </summary>
    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      this.Form.stbcUnit.EntitiesListRequired -= new EntitiesListRequiredEventHandler(this.mStbcUnit_EntitiesListRequired);
      this.Form.stbcMaterial.EntitiesListRequired -= new EntitiesListRequiredEventHandler(this.mStbcMaterial_EntitiesListRequired);
      this.Form.stbcProject.EntitiesListRequired -= new EntitiesListRequiredEventHandler(this.mStbcProject_EntitiesListRequired);
      this.Form.stbcContract.EntitiesListRequired -= new EntitiesListRequiredEventHandler(this.mStbcContract_EntitiesListRequired);
      this.Form.stockArticleSelector.PropertyChanged -= new PropertyChangedEventHandler(this.stockArticleSelector_PropertyChanged);
      this.Form.stbcProfile.EntitiesListRequired -= new EntitiesListRequiredEventHandler(this.mStbcProfile_EntitiesListRequired);
      this.bsBase.CurrentChanged -= new EventHandler(this.mBsBase_CurrentChanged);
      if (this._deliveryDetailViewModel != null)
        this._deliveryDetailViewModel.PropertyChanged -= new PropertyChangedEventHandler(this.mStockDeliveryDetail_PropertyChanged);
      this.Form.stbcTreatment.EntitiesListRequired -= new EntitiesListRequiredEventHandler(this.mStbcTreatment_EntitiesListRequired);
      this.Form.stbcProduct.EntitiesListRequired -= new EntitiesListRequiredEventHandler(this.mStbcProduct_EntitiesListRequired);
    }

    /// <summary>
    /// Re-subscribes to the newly current detail, resets the article mode, and refreshes the
    /// enabling state and champobligatoire for that detail.
    /// </summary>
    private void mBsBase_CurrentChanged(object sender, EventArgs e)
    {
      this.mStockDeliveryDetail_Set(this.bsBase.Current as ViewModels.DeliveryDetailViewModel);
      this.mSamePrice_SpecificUnitIf();
    }

    /// <summary>
    /// On the first call, the current rights are cached in _readOnlyFunction. True applies the
    /// read-only rights. False restores the cached rights, or a new Function when none were cached.
    /// </summary>
    public void SetReadOnly(bool readOnly)
    {
      if (this._readOnlyFunction == null)
        this._readOnlyFunction = this.function;
      if (readOnly)
        this.SetDroits(Function.ReadOnlyFunction());
      else
        this.SetDroits(this._readOnlyFunction ?? new Function());
    }

    /// <summary>
    /// Converts a grid row into a Top coordinate: 11 plus 39 per row. Row 0 gives 11, row 3 gives
    /// 128 and row 5 gives 206.
    /// </summary>
    internal static int mGetControlYPosition(int rowIdx)
    {
      int top = 11;
      int rowHeight = 39;
      return top + rowIdx * rowHeight;
    }
  }
}
