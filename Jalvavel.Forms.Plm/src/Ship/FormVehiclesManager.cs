/*
 * Drives an edit form for one vehicle row. New builds an empty row with a trimmed name, the
 * company id from the first key and an optional forced type, while Open loads the row by the id in
 * the second key and sets the lock key. AfterOpenAndNew then binds the row, registers its table
 * with SpDatabase, subscribes to its property changes and sets the type combo's state. A change of
 * class id re-evaluates that combo, and the subscription is removed again on delete and dispose.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using NormeLin.Base.Lock;

using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

using ElnoRa.Data;
using Jalvavel.Forms.Data;


namespace Jalvavel.Forms.Plm.Ship
{ public class FormVehiclesManager : FormStandardManager<FormVehicles>
  {
    private Vehicle_Table sVehicleClass_Table;


    private Vehicle_Row svehicle_Row;

    /// <summary>
    /// When set, New writes this type into the new row and RefreshMode_Cbx keeps the type combo
    /// disabled.
    /// </summary>
    private ValvoNia.Base.Enums.VehicleType? mForceType;
    public ValvoNia.Base.Enums.VehicleType? ForcedType
    { get { return mForceType; }
      set { mForceType=value; }
    }
    #region Constructeurs
    public FormVehiclesManager()
    {
      Form.tbxVHC_NAM.MaxLength = Vehicle_Table.VHC_NAM_LENGTH;
      Form.tbVHC_IMM.MaxLength = Vehicle_Table.VHC_IMM_LENGTH;
      Form.tbVHC_IMM2.MaxLength = Vehicle_Table.VHC_IMM_LENGTH;

      VehicleTypeCollection CarriageTypes = VehicleTypeCollection.GetAll();
      CarriageTypes.DoTrad();
      Form.cbType.DataSource = CarriageTypes;
      // Starts disabled; only RefreshMode_Cbx enables it, once a row with a qualifying class is
      // bound.
      Form.cbType.Enabled = false;

      ChampObligatoire(new Control[]{Form.tbxVHC_NAM});

      LockStandard = new LockStandard(Name, "Camion");
    }


    #endregion


    #region Méthodes
    protected override void FormVisible()
    {   base.FormVisible();
        Form.tbxVHC_NAM.Focus();
    }

    protected override void New(string key1, string nom)
    {
      // The table fetched here supplies the schema for the new row and then receives that row
      // through NewRow.
      sVehicleClass_Table = Vehicle_Factory.GetById(-1);
      svehicle_Row = new Vehicle_Row(sVehicleClass_Table.GetTable());
      // A name longer than VHC_NAM_LENGTH keeps only its first VHC_NAM_LENGTH characters; a null
      // name is stored as is.
      if (nom != null && nom.Length > Vehicle_Table.VHC_NAM_LENGTH) nom=nom.Substring(0,Vehicle_Table.VHC_NAM_LENGTH);
      svehicle_Row.VHC_NAM = nom;

      // Convert.ToInt32 turns a null key into 0 and throws FormatException for non-numeric text.
      svehicle_Row.CPY_ID = Convert.ToInt32(key1);
      
      if (ForcedType != null)
      {  svehicle_Row.VHC_TYP = ForcedType.Value; }

      sVehicleClass_Table.NewRow(svehicle_Row);
    }

    protected override void Open(string key1, string key2)
    {
      sVehicleClass_Table = Vehicle_Factory.GetById(Convert.ToInt32(key2));
      svehicle_Row = sVehicleClass_Table.GetFirst();
      LockStandard.Key=LockKey.Key(svehicle_Row.VHC_ID.ToString());
    }

    protected override void AfterOpenAndNew()
    {
      Form.bsVehicle_Row.DataSource = svehicle_Row;
      SpDatabase.Add(sVehicleClass_Table);
      if (svehicle_Row != null)  { svehicle_Row.PropertyChanged += svehicle_Row_PropertyChanged; }
      RefreshMode_Cbx();
    }

    protected override void Delete(CancelEventArgs e)
    {
      // The handler is detached before removal so that later notifications from this row no longer
      // reach it; the row is nulled after base.Delete so that BeforeClose and Dispose skip it.
      svehicle_Row.PropertyChanged -= svehicle_Row_PropertyChanged;
      sVehicleClass_Table.Remove(svehicle_Row);
      base.Delete(e);
      svehicle_Row = null;
    }
    protected override void AfterSave()
    { if (bEnCreation) LockStandard.Key = LockKey.Key(svehicle_Row.VHC_ID.ToString());
    }

    /// <summary>
    /// Added and detached rows produce no FormRetour; a row in any other state returns its id and
    /// name.
    /// </summary>
    protected override void BeforeClose()
    { if (svehicle_Row != null)
      {  if (svehicle_Row.State == DataRowState.Added)
         { }
         else if (svehicle_Row.State == DataRowState.Detached)
         {  }
         else Retour = new FormRetour(svehicle_Row.VHC_ID.ToString(), svehicle_Row.VHC_NAM.ToString());
      }
      base.BeforeClose();
    }

    protected override void HandleEvents()
    { Form.ecCle0.Enter += ecCle0_Enter;
      Form.ecCle1.Enter += ecCle1_Enter;
      Form.tbVHC_CLS.Load += tbVHC_CLS_Load;
      base.HandleEvents();
    }

    protected override void UnhandleEvents()
    {  Form.ecCle0.Enter -= ecCle0_Enter;
       Form.ecCle1.Enter -= ecCle1_Enter;
       Form.tbVHC_CLS.Load -= tbVHC_CLS_Load;
       base.UnhandleEvents();
    }

    public override bool Dispose()
    {  if (svehicle_Row!=null)
          svehicle_Row.PropertyChanged -= svehicle_Row_PropertyChanged;

      return base.Dispose();
    }
    #endregion


    #region Events
    void ecCle0_Enter(object Sender, EventArgs e)
    {  Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
    }

    /// <summary>
    /// The vehicle query is rebuilt on each entry from the company key now in ecCle0, so it follows
    /// changes to that key.
    /// </summary>
    void ecCle1_Enter(object Sender, EventArgs e)
    {  Form.ecCle1.Requete = Vehicle_Factory.sRequeteVehiculeForCompany(Convert.ToInt32(Form.ecCle0.ValeurCle));
    }

    void tbVHC_CLS_Load(object sender, EventArgs e)
    {   Form.tbVHC_CLS.UserControlCreationType = typeof(FormVehicleClassesManager); }

    void svehicle_Row_PropertyChanged(object Sender, PropertyChangedEventArgs e)
    {
      // Only a change to VHC_CLS_ID, matched case-insensitively, refreshes the combo, and only
      // while a form exists.
      if (Form != null)
      { if (e.PropertyName.ToUpperInvariant() == "VHC_CLS_ID")
        { RefreshMode_Cbx();  }
      }

    }
    private void RefreshMode_Cbx()
    {
      // Needs svehicle_Row to be non-null; the class id is converted to int and the first matching
      // class row is read.
      VehicleClass_Row mVehicleClasseRow = VehicleClass_Factory.GetById(svehicle_Row.VHC_CLS_ID.ToInt32()).GetFirst();

      // The type combo opens only for a class whose mode is Road (a truck) and when no type is imposed by
      // the caller; an unknown class id leaves it closed.
      if (mVehicleClasseRow != null && mVehicleClasseRow.VHC_CLS_MOD.ToEnumType<CarriageMode>() == CarriageMode.Road && ForcedType == null)
        Form.cbType.Enabled = true;
      else
        Form.cbType.Enabled = false;
    }
    #endregion
  }
}
