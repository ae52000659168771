/*
 * Describes the FLAT_STANDARD table to the base table class and routes saving to FlatStd_Factory.
 */
using ValvoNia.Base;
using NormeLin.Base;

namespace NormeLin.Plm.FlatStd
{
  /************************ FLAT STANDARD TABLE ********************************/
  /// <summary>
  /// Table regroupant les plats standards d'une entreprise.
  /// </summary>
  public class FlatStd_Table : NormeLin.Table<FlatStd_Row>
  {
    public FlatStd_Table(SP_DataTable dt) : base(dt) { }

    #region Membres de Table
    protected override void SetDescription()
    {
      this.nomTable = "FLAT_STANDARD";
      // Only the flange is declared as a column; company, thickness and width are named only in
      // the key below.
      CreateColumn
      (
        "FLT_FLG;float"
      );
      // Key
      CreateKey(
        "CPY_ID"
        ,"FLT_THK"
        ,"FLT_WDT"
      );
      //Create StandardColumn
      CreateStandardColumn
      (
         "FLT_UPD"
        ,"FLT_USR_NAM"
        ,"FLT_USR_COD"
        ,"FLT_ACC"
      );
      sChampId = "";
    }

    /// <summary>
    /// Save goes through the factory's shared adapter, so this table should come from a factory
    /// loader.
    /// </summary>
    protected override void GoFactorySave()
    {
      FlatStd_Factory.Save(this);
    }
    #endregion
  }
}
