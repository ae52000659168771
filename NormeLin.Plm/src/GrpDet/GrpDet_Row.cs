/*
 * Wraps one manufacturing group detail row and maps its columns to properties. Category, prefix
 * and group id pass values straight to and from the row. The eight dimension properties go through
 * two helpers that turn both null and DBNull into null. The explicit IDimProfile members expose
 * category, prefix and dimensions under PRF_ names, so code holding the interface sees the same
 * values, with missing dimensions as null.
 */
using System;
using System.Data;
using NormeLin.Base;
using NormeLin.Base.Profile;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Base;

namespace NormeLin.Plm.GrpDet
{
  /************************ ROW DE LA GROUP DETAIL LIST **************************/
  /// <summary>
  /// 
  /// GDT_ID INT 4 
  /// GRP_ID INT 4 
  /// GDT_CAT CHAR(1) 1 
  /// GDT_PRE CHAR(6) 6 
  /// GDT_H1 INT 4 
  /// GDT_H2 INT 4 
  /// GDT_B1 INT 4 
  /// GDT_B2 INT 4 
  /// GDT_A1 INT 4 
  /// GDT_A2 INT 4 
  /// GDT_E1 INT 4 
  /// GDT_E2 INT 4 
  /// BOR_SUP INT 4 
  /// BOR_INF INT 4 
  /// BOR_GH INT 4 
  /// BOR_DH INT 4 
  /// QTE_MIN DECIMAL 5 
  /// QTE_MAX DECIMAL 5 
  /// DES_1 VARCHAR 50 
  /// DES_2 VARCHAR 50 
  /// ETP_ID_DEFAULT INT 4 
  /// ETP_COD_DEFAULT CHAR 20 
  /// </summary>
  public class GrpDet_Row : Row, IDimProfile
  {
    public GrpDet_Row(DataRow dtRow) : base(dtRow)
    {
    }
    public GrpDet_Row(DataTable dt) : base(dt)
    {
    }

    /// <summary>
    /// Read-only here: with no setter, the id can only be read through this wrapper.
    /// </summary>
    public object GDT_ID
    {
      get
      {
        return this["GDT_ID"];
      }
    }

    /// <summary>
    /// ID DU GROUPE DE FABRICATION AUQUEL APPARTIENT LE GROUP DETAIL
    /// </summary>
    public object GRP_ID
    {
      get
      {
        return this["GRP_ID"];
      }
      set
      {
        this["GRP_ID"] = value;
      }
    }

    public object GDT_CAT
    {
      get
      {
        return this["GDT_CAT"];
      }
      set
      {
        this["GDT_CAT"] = value;
      }
    }
    /// <summary>
    /// GrpDet_Factory.TestGrpDetWithProfile passes this value to Profile_Row.CheckPrefixe as the
    /// prefix to check against the profile name.
    /// </summary>
    public object GDT_PRE
    {
      get { return this["GDT_PRE"]; }
      set
      {
        this["GDT_PRE"] = value;
      }
    }
    /// <summary>
    /// An empty H1 column reads as null, never DBNull, so callers can test for null alone.
    /// </summary>
    public object GDT_H1
    {
      get { return IfDBNullReturnNull("GDT_H1"); }
      set
      {
        IfDBNullReturnDbNull("GDT_H1", value);
      }
    }
    public object GDT_H2
    {
      get { return IfDBNullReturnNull("GDT_H2"); }
      set
      {
        IfDBNullReturnDbNull("GDT_H2", value);
      }
    }
    public object GDT_B1
    {
      get { return IfDBNullReturnNull("GDT_B1"); }
      set
      {
        IfDBNullReturnDbNull("GDT_B1", value);
      }
    }
    public object GDT_B2
    {
      get { return IfDBNullReturnNull("GDT_B2"); }
      set
      {
        IfDBNullReturnDbNull("GDT_B2", value);
      }
    }
    public object GDT_A1
    {
      get { return IfDBNullReturnNull("GDT_A1"); }
      set
      {
        IfDBNullReturnDbNull("GDT_A1", value);
      }
    }
    public object GDT_A2
    {
      get { return IfDBNullReturnNull("GDT_A2"); }
      set
      {
        IfDBNullReturnDbNull("GDT_A2", value);
      }
    }
    public object GDT_E1
    {
      get { return IfDBNullReturnNull("GDT_E1"); }
      set
      {
        IfDBNullReturnDbNull("GDT_E1", value);
      }
    }
    public object GDT_E2
    {
      get { return IfDBNullReturnNull("GDT_E2"); }
      set
      {
        IfDBNullReturnDbNull("GDT_E2", value);
      }
    }

    /// <summary>
    /// Checks both null and DBNull.Value; DBNull.Value is a single shared instance, so the
    /// reference comparison with == catches it.
    /// </summary>
    private object IfDBNullReturnNull(string sColName)
    {
      if (this[sColName] == null || this[sColName] == DBNull.Value)
        return null;
      else
        return this[sColName];
    }

    /// <summary>
    /// Both null and DBNull are written as null, so after a set the two inputs cannot be told
    /// apart; any other value is stored as given.
    /// </summary>
    private void IfDBNullReturnDbNull(string sColName, object value)
    {
      if (value == DBNull.Value || value == null)
        this[sColName] = null;
      else
        this[sColName] = value;
    }

    #region Membres de IDimProfile

    /// <summary>
    /// Explicit implementation: these read-only members are reachable only through an IDimProfile
    /// reference and never write to the row.
    /// </summary>
    object IDimProfile.PRF_CAT
    {
      get { return this.GDT_CAT; }
    }

    object IDimProfile.PRF_PRE
    {
      get { return this.GDT_PRE; }
    }

    /// <summary>
    /// Goes through GDT_H1 and so through IfDBNullReturnNull; the other dimension members below do
    /// the same with their own columns.
    /// </summary>
    object IDimProfile.PRF_H1
    {
      get { return this.GDT_H1; }
    }

    object IDimProfile.PRF_H2
    {
      get { return this.GDT_H2; }
    }

    object IDimProfile.PRF_B1
    {
      get { return this.GDT_B1; }
    }

    object IDimProfile.PRF_B2
    {
      get { return this.GDT_B2; }
    }

    object IDimProfile.PRF_A1
    {
      get { return this.GDT_A1; }
    }

    object IDimProfile.PRF_A2
    {
      get { return this.GDT_A2; }
    }

    object IDimProfile.PRF_E1
    {
      get { return this.GDT_E1; }
    }

    object IDimProfile.PRF_E2
    {
      get { return this.GDT_E2; }
    }

    #endregion
  }
}
