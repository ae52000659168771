/*
 * Manages the edit form for one shipment category row. New or Open loads a table and chooses the
 * row, then AfterOpenAndNew binds that row to the form and registers the table with SpDatabase.
 * Cancel, Delete, AfterSave and BeforeClose all work on that same table and row. A lock on
 * SP_SHP_CATEGORY_T is keyed by the row's id in Open, or after the first save of a new row.
 */
using ElnoRa.Data ;
using NormeLin ;
using NormeLin.Plm.Ship.Shipment_Category ;
using Jalvavel.Forms.Data ;
using System ;
using System.ComponentModel ;
using NormeLin.Base.Lock ;
using ValvoNia.Base.Tools ;

namespace Jalvavel.Forms.Plm.Ship
{
  public class FormShipmentCategoryManager : FormStandardManager<FormShipmentCategory>
  {
    #region variables
    private Shipment_Category_Table shipment_category_table ;
    private Shipment_Category_Row shipment_category_row ;
    #endregion
    #region constructeur
    public FormShipmentCategoryManager ( )
    {
      #region  champs obligatoires
      ChampObligatoire(Form.tbName) ;
      #endregion
      #region LockStandard
      LockStandard = new LockStandard ( Name , @"SP_SHP_CATEGORY_T" ) ;
      #endregion
    }
    #endregion
    #region Méthodes
    #region Méthodes SpFormStandard
    #region Méthodes virtuelles de la forme standard
    #region DataBinding buffer
    protected override void New ( string nom )
    {
      // A table is fetched with id -1, and the new row is built on its schema and added to it.
      shipment_category_table = Shipment_Category_Factory.GetById(-1) ;
      shipment_category_row = new Shipment_Category_Row( shipment_category_table.GetTable() ) ;
      shipment_category_table.NewRow( shipment_category_row ) ;
      // SP_Substring(0,31) applies the same 31 limit that AfterOpenAndNew sets on
      // tbName.MaxLength.
      shipment_category_row.SHP_CAT_NAM = nom.SP_Substring(0,31) ;
    }

    protected override void Open ( string key )
    {
      // The key must be an integer string, since Convert.ToInt32 throws FormatException on any
      // other text.
      shipment_category_table = Shipment_Category_Factory.GetById ( Convert.ToInt32(key) ) ;
      shipment_category_row = shipment_category_table.GetFirst() ;
      LockStandard.Key = LockKey.Key(shipment_category_row.SHP_CAT_ID.ToString()) ;
    }

    protected override void AfterOpenAndNew ( )
    {
      Form.bsShipmentCategory.DataSource = shipment_category_row ;
      SpDatabase.Add(shipment_category_table) ;
      Form.tbName.MaxLength = 31 ;
      Form.tbDescription.MaxLength = 128 ;
    }
    #endregion
    #region Boutons actions
    protected override void Cancel ( )
    {
      // A detached row was never added to the table, so the form is bound to the table's first row
      // instead.
      if ( shipment_category_row.State == System.Data.DataRowState.Detached )
      {
        shipment_category_row = shipment_category_table.GetFirst () ;
        Form.bsShipmentCategory.DataSource = shipment_category_row ;
      }
    }

    protected override void Delete ( CancelEventArgs e )
    {
      this.shipment_category_table.DeleteRowCourant () ;
    }
    #endregion
    #region After And Before
    protected override void AfterSave ( )
    {
      if ( this.bEnCreation )
      {
        // A new row got no lock key in Open, so the key is set here from the id of the saved row.
        this.LockStandard.Key = LockKey.Key(shipment_category_row.SHP_CAT_ID.ToString()) ;
      }
    }

    protected override void BeforeClose ( )
    {
      if ( shipment_category_row != null )
      {
        // Detached or Added rows are skipped, so an unsaved new row sets no Retour.
        if ( shipment_category_row.State != System.Data.DataRowState.Detached && shipment_category_row.State != System.Data.DataRowState.Added )
        {
          Retour = new ElnoRa.Data.FormRetour(shipment_category_row.SHP_CAT_ID.ToString()
                                                  , shipment_category_row.SHP_CAT_NAM.ToString()) ;
        }
      }
      base.BeforeClose ( ) ;
    }
    #endregion
    #endregion
    #endregion
    #endregion
  }
}
