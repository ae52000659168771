/*
 * Shows an options dialog that picks an inventory treatment and an inventory date, and exposes the
 * choice as a date and flags. The nested manager fills the treatment combo in its constructor,
 * preselects the grid-lines entry and disables the date, then loads the stored maximum inventory
 * date just before the dialog opens. Picking any other treatment enables the date. OK checks the
 * date only while it is enabled and then closes with OK. The properties read the live control
 * values each time they are called.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
  public partial class FormStockInventoryProcessOptions : FormBaseDialog
  {

    #region Constructor
    public FormStockInventoryProcessOptions()
    {
      this.InitializeComponent();

    }

    #endregion

    #region FormStockInventoryProcessOptionsManager

    /// <summary>
    /// Drives the form through its Form property, wiring the buttons and combo in HandleEvents and
    /// detaching them in UnhandleEvents.
    /// </summary>
    public class FormStockInventoryProcessOptionsManager : FormManager<FormStockInventoryProcessOptions>
    {
      /// <summary>
      /// Mandatory-field checker that reports through the form's error provider; it holds the date
      /// input.
      /// </summary>
      private ChampObligatoire championOblogatoire;

      /// <summary>
      /// Date shown in the date input each time ShowDialog runs; it is stored by the constructor.
      /// </summary>
      private DateTime m_maxDateFromInventories;

      /// <summary>
      /// Gates ProcessAllProductStock, so product stock is never processed when this is false, even
      /// for AllStock.
      /// </summary>
      private bool m_isProductManagementEnabled;

      #region Enum InventoryTreatmentType 

      /// <summary>
      /// Type de traitement de création d'inventaire.
      /// </summary>
      public enum InventoryTreatmentType
      {
        /// <summary>
        /// Values run 0 to 4 in declaration order, so InventoryGridLines is 4; the constructor and
        /// the combo handler compare against these integers.
        /// </summary>
        AllStock = 0,

        [ValvoNia.Base.Attributes.TradKeyWord("TOUT LE STOCK PROFIL")]
        AllProfileStock,

        /// <summary>
        /// Tous les stocks de tôle.
        /// </summary>
        [ValvoNia.Base.Attributes.TradKeyWord("TOUT LE STOCK TOLE")]
        AllPlateStock,

        [ValvoNia.Base.Attributes.TradKeyWord("TOUT LE STOCK PRODUIT")]
        AllProductStock,

        InventoryGridLines
      }

      #endregion

      #region Properties 

      #region InventoryTreatmentTypeSelected 

      /// <summary>
      /// Obtient le type de traitement de l'inventaire sélectionné.
      /// </summary>
      public InventoryTreatmentType InventoryTreatmentTypeSelected
      {
        // Assumes an item is selected; the combo item's integer Value is converted back to the
        // enum.
        get { return ((TradComboListItem)this.Form.cbEnumTreatment.SelectedItem).Value.ToEnumType<InventoryTreatmentType>(); }
      }

      #endregion

      #region InventoryDate 

      public DateTime InventoryDate
      {
        get { return this.Form.dtiDateInventory.Value; }
      }

      #endregion

      #region ProcessAllProfileStock 

      /// <summary>
      /// Obtient une valeur indiquant si l'inventaire est pour tout les stocks profil.
      /// </summary>
      public bool ProcessAllProfileStock
      {
        // True for AllStock or AllProfileStock, for example AllStock gives true here while
        // ProcessAllPlateStock stays false.
        get { return InventoryTreatmentTypeSelected == InventoryTreatmentType.AllStock || InventoryTreatmentTypeSelected == InventoryTreatmentType.AllProfileStock; }
      }

      #endregion

      #region ProcessAllProductStock 

      /// <summary>
      /// Obtient une valeur indiquant si l'inventaire est pour tout les stocks produit.
      /// </summary>
      public bool ProcessAllProductStock
      {
        // With AllStock selected and product management off, this is false while
        // ProcessAllProfileStock is true.
        get { return m_isProductManagementEnabled && (InventoryTreatmentTypeSelected == InventoryTreatmentType.AllStock || InventoryTreatmentTypeSelected == InventoryTreatmentType.AllProductStock); }
      }

      #endregion

      #region ProcessAllPlateStock 

      /// <summary>
      /// Obtient une valeur indiquant si l'inventaire est pour tout les stocks de tôle.
      /// </summary>
      public bool ProcessAllPlateStock
      {
        // Only AllPlateStock sets this; AllStock does not include plate stock.
        get { return this.InventoryTreatmentTypeSelected == InventoryTreatmentType.AllPlateStock; }
      }

      #endregion

      #endregion

      #region Constructor 

      /// <summary>
      /// onlyPlates takes precedence over isProductManagementEnabled when choosing which treatment
      /// array goes to the combo list helper.
      /// </summary>
      public FormStockInventoryProcessOptionsManager(DateTime maxDateFromInventories, bool isProductManagementEnabled, bool onlyPlates)
      {
        this.Form.Text = ValvoNia.Base.Traduction.TradWord("Options inventaire");

        this.championOblogatoire = new ChampObligatoire();
        this.championOblogatoire.ErrorProvider = this.Form.errorProvider;
        this.championOblogatoire.Add(this.Form.dtiDateInventory);

        // Chargement des items des ComboBox.
        this.Form.cbEnumTreatment.DisplayMember = "Text";
        this.Form.cbEnumTreatment.ValueMember = "Value";

          m_isProductManagementEnabled = isProductManagementEnabled;
        // onlyPlates passes AllStock, AllProfileStock and AllProductStock; otherwise product
        // management passes AllPlateStock alone, and without it AllPlateStock and AllProductStock.
        TradComboList<TradComboListItem> listItem = ValvoNia.Base.Tools.TradComboListHelper.GetAll<InventoryTreatmentType>(onlyPlates ? new[] { InventoryTreatmentType.AllStock, InventoryTreatmentType.AllProfileStock, InventoryTreatmentType.AllProductStock } : isProductManagementEnabled ? new[] { InventoryTreatmentType.AllPlateStock } : new[] { InventoryTreatmentType.AllPlateStock, InventoryTreatmentType.AllProductStock });
        listItem.DoTrad();
        this.Form.cbEnumTreatment.DataSource = listItem;

        // Preselects grid lines by its integer value (4), which matches the combo's ValueMember;
        // the date is disabled explicitly to go with that choice.
        this.Form.cbEnumTreatment.SelectedValue = (int)InventoryTreatmentType.InventoryGridLines;
        this.Form.dtiDateInventory.Enabled = false;

        this.m_maxDateFromInventories = maxDateFromInventories;
      }

      #endregion

      #region Methods 

      #region Methods Show 

      public override DialogResult ShowDialog()
      {
        #region FirstDate 

        this.Form.dtiDateInventory.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
        this.Form.dtiDateInventory.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;

        // Affichage mois sur la date et format.
        this.Form.dtiDateInventory.CustomFormat = String.Format("{0} {1}", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern, ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern);
        // Set after the custom format, so the value appears in the culture's short date and time
        // pattern.
        this.Form.dtiDateInventory.Value = this.m_maxDateFromInventories;
        #endregion

        return base.ShowDialog();
      }

      #endregion

      #region Methods Events Handlers 

      #region HandleEvents 

      protected override void HandleEvents()
      {
        base.HandleEvents();

        this.Form.btnOk.Click += this.OnButtonOkClick;
        this.Form.btnCancel.Click += this.OnButtonCancelClick;
        this.Form.cbEnumTreatment.SelectedIndexChanged += this.OnCbEnumTreatmentSelectedIndexChanged;
      }

      #endregion

      #region UnhandleEvents 

      protected override void UnhandleEvents()
      {
        base.UnhandleEvents();

        this.Form.btnOk.Click -= this.OnButtonOkClick;
        this.Form.btnCancel.Click -= this.OnButtonCancelClick;
        this.Form.cbEnumTreatment.SelectedIndexChanged -= this.OnCbEnumTreatmentSelectedIndexChanged;
      }

      #endregion

      #region OnButtonOkClick 

      /// <summary>
      /// When the date is disabled, it is dropped from the mandatory checker so that no check
      /// applies to it; otherwise it must be filled and not later than now.
      /// </summary>
      private void OnButtonOkClick(object sender, EventArgs e)
      {
        if (this.Form.dtiDateInventory.Enabled == false)
        {
          this.championOblogatoire.Remove(this.Form.dtiDateInventory);
        }
        else
        {
          this.championOblogatoire.Verify(true);

          if (this.Form.errorProvider.HasError == false)
          {
            // Runs only when the mandatory check passed, so only one error shows on the date at a
            // time.
            if (this.Form.dtiDateInventory.Value > DateTime.Now)
            {
              this.Form.errorProvider.SetError(this.Form.dtiDateInventory, ValvoNia.Base.Traduction.TradWord("La date ne peut être supérieure à aujourd'hui"));
            }
          }     
        }

        // Any error leaves the dialog open with no DialogResult set.
        if (this.Form.errorProvider.HasError == true) return;

        this.Form.DialogResult = DialogResult.OK;
        Form.Close();
      }

      #endregion

      #region OnButtonCancelClick 

      private void OnButtonCancelClick(object sender, EventArgs e)
      {
        this.Form.DialogResult = DialogResult.Cancel;
        Form.Close();
      }

      #endregion

      #region OnCbEnumTreatmentSelectedIndexChanged 

      /// <summary>
      /// Enables the date for every treatment except InventoryGridLines, comparing the item's
      /// integer value with 4.
      /// </summary>
      private void OnCbEnumTreatmentSelectedIndexChanged(object sender, EventArgs e)
      {
        if (((TradComboListItem)this.Form.cbEnumTreatment.SelectedItem).Value != (int)InventoryTreatmentType.InventoryGridLines)
        {
          this.Form.dtiDateInventory.Enabled = true;
        }
        else
        {
          this.Form.dtiDateInventory.Enabled = false;
        }     
      }

      #endregion

      #endregion

      #endregion
    }

    #endregion
  }
}
