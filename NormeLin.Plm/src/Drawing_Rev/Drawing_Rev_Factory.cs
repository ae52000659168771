using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Drawing_Rev
{
  /********************** Drawing_Rev_Table Factory ************************/
  public static class Drawing_Rev_Factory
  {

    #region Variables privées
    static DbDataAdapter dapDrawingRev;
    #endregion

    #region fonctions

    /// <summary>
    /// Get an empty DrawingRev table for editing.
    /// </summary>
    /// <returns></returns>
    public static Drawing_Rev_Table GetDrawingRevEmpty()
    {
      // Asks for id -1 to get an empty table that still has its schema, and keeps the adapter so
      // Save can insert the new rows.
      return new Drawing_Rev_Table(ConnexionManager.PlmMain.GetSPById("GET_DRW_REV_BY_ID", "REV_DRW_ID", -1, ref dapDrawingRev));
    }

    /// <summary>
    /// Enregistre la table des revisions d'un DRAWING ou supprime des enregistremnets (via ids manquantes)
    /// </summary>
    /// <param name="tblDrawingRev"></param>
    public static void Save(Drawing_Rev_Table tblDrawingRev)
    {
      // Uses the adapter from the last GetDrawingRevEmpty call, so that method must run first.
      ConnexionManager.PlmMain.SaveTable(dapDrawingRev, tblDrawingRev);
    }
    #endregion
  }

}
