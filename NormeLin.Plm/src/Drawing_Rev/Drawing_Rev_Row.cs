using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Plm.Drawing;

namespace NormeLin.Plm.Drawing_Rev
{
  public class Drawing_Rev_Row : NormeLin.Plm.Drawing.Drawing_Base_Row
  {
    /// <summary>
    /// Date du Debut d'une révision (DWG_REV_DEB)
    /// </summary>
    public object DWG_REV_DEB
    {
      get
      {
        return this["DWG_REV_DEB"];
      }
      set
      {
        this["DWG_REV_DEB"] = value;
      }
    }
    /// <summary>
    /// Date de Fin d'une Révision (DWG_REV_FIN)
    /// </summary>
    public object DWG_REV_FIN
    {
      get 
      {
        return this["DWG_REV_FIN"];
      }
      set
      {
        this["DWG_REV_FIN"] = value;
      }
    }
    #region Constructeurs
    /// <summary>
    /// Constructeur standard
    /// </summary>
    /// <param name="dtRow">DataRow</param>
    public Drawing_Rev_Row(System.Data.DataRow dtRow) : base(dtRow) 
    { 
    }

    public Drawing_Rev_Row(System.Data.DataTable dt) : base(dt)
    {
    }

    /// <summary>
    /// Builds a revision row from a table and its parent drawing row; the base class decides what
    /// is copied.
    /// </summary>
    public Drawing_Rev_Row(System.Data.DataTable dt, NormeLin.Plm.Drawing.Drawing_Row drawingrow) : base(dt, drawingrow)
    {
    }
    #endregion
  }
}
