using System.Data;
using Core = ValvoNia;


namespace NormeLin.Plm.FlatStd
{
  /************************ FLAT STANDARD ROW ************************/
  /// <summary>
  /// Classe correspondant a la description d'un plat standard
  /// <para>CPY_ID integer</para> 
  /// <para>FLT_THK float</para> 
  /// <para>FLT_WDT float</para> 
  /// <para>FLT_FLG float</para> 
  /// </summary>
  public class FlatStd_Row : NormeLin.Row, Core.Cad.Cam.IFlatStd
  {
    #region Constructeurs
    /// <summary>
    /// Wraps an existing DataRow; the DataTable overload builds a new row on that table's schema.
    /// </summary>
    public FlatStd_Row(System.Data.DataRow dtRow) : base(dtRow) {}
    public FlatStd_Row(System.Data.DataTable dt) : base(dt) {}
    #endregion // End Constructeurs

    #region Accesseurs
    /// <summary>
    /// ID de l'entreprise ->CPY_ID
    /// </summary>
    public object CPY_ID
    {
      get
      {
        return this["CPY_ID"];
      }
      set
      {
        this["CPY_ID"] = value;
      }
    }

    /// <summary>
    /// Thickness; together with CPY_ID and FLT_WDT it forms the row's key.
    /// </summary>
    public object FLT_THK
    {
      get
      {
        return this["FLT_THK"];
      }
      set
      {
        this["FLT_THK"] = value;
      }
    }

    public object FLT_WDT
    {
      get
      {
        return this["FLT_WDT"];
      }
      set
      {
        this["FLT_WDT"] = value;
      }
    }

    /// <summary>
    /// Stored as a float; GetCheckedForCompany selects only rows where this value equals both
    /// thickness and width.
    /// </summary>
    public object FLT_FLG
    {
      get
      {
        return this["FLT_FLG"];
      }
      set
      {
        this["FLT_FLG"] = value;
      }
    }
    #endregion  // End Accesseurs
  }

}
