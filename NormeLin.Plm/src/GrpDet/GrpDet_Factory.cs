/*
 * Loads manufacturing group details and matches them against a profile. Every loader stores its
 * data adapter in the shared dapGrpDet, either by ref through GetSPById or from the return of
 * GetSPTableEtDataAdapter. Save writes back through whichever adapter the last load left there.
 * The company loaders build their SQL from RequeteGetGrpDetForCompany, and TestGrpDetWithProfile
 * wraps raw rows in GrpDet_Row and checks them in turn.
 */
using System;
using System.Data;
using System.Data.Common;

using NormeLin.Base;
using NormeLin.Base.Profile;
using NormeLin.Plm.FlatStd;
using ValvoNia.Base;

namespace NormeLin.Plm.GrpDet
{
  /************************ GROUP DETAIL FACTORY *******************************/
  public static class GrpDet_Factory
  {
    #region Constantes
    #endregion

    #region Variables privées
    static DbDataAdapter dapGrpDet;
    #endregion

    #region Méthodes privées
    #endregion

    #region Fonctions

    /// <summary>
    /// Appends the company id as text, so 7 gives WHERE CPY.CPY_ID = 7. Because the filter is on
    /// the last joined table, details whose group has no company link are not returned despite the
    /// left joins.
    /// </summary>
    public static string RequeteGetGrpDetForCompany(int CPY_ID)
    { 
      return 
        "SELECT GRP_DET.* FROM GRP_FAB_DET GRP_DET" + Environment.NewLine +
        "LEFT JOIN GRP_FAB GRP ON GRP_DET.GRP_ID = GRP.GRP_ID" + Environment.NewLine +
        "LEFT JOIN GRP_FAB_ID GRP_ID ON GRP_DET.GDT_CAT = GRP_ID.GDF_ID" + Environment.NewLine +
        "LEFT JOIN LNK_CPY_GRP_FAB LNK ON GRP.GRP_ID = LNK.GRP_ID" + Environment.NewLine +
        "LEFT JOIN COMPANY CPY ON LNK.CPY_ID = CPY.CPY_ID" + Environment.NewLine +
        "WHERE CPY.CPY_ID = " + CPY_ID.ToString();
    }

    public static GrpDet_Table GetByGdtId(int iIdGrpDet)
    {
      return new GrpDet_Table(ConnexionManager.PlmMain.GetSPById("GetGrpDetById", "IDENTIFIANT", iIdGrpDet, ref dapGrpDet));
    }

    public static GrpDet_Table GetByGrpId(int iIdGrpFab)
    {
      return new GrpDet_Table(ConnexionManager.PlmMain.GetSPById("GetGrpDetForGrpId", "ID_GROUPE_FABRICATION", iIdGrpFab, ref dapGrpDet));
    }

    /// <summary>
    /// Get Group Details for a company
    /// </summary>
    /// <param name="CPY_ID"></param>
    /// <returns></returns>
    public static GrpDet_Table GetByCpyId(int CPY_ID)
    {
      DbCommand cmd = ConnexionManager.PlmMain.GetCommand(RequeteGetGrpDetForCompany(CPY_ID));
      SP_DataTable tblGrpDet = null;
      // Assigned from the return value here rather than by ref as in the stored-procedure loaders.
      dapGrpDet = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tblGrpDet);

      return new GrpDet_Table(tblGrpDet);
    }

    public static GrpDet_Table GetAll()
    {
      SP_DataTable dtSP = null;
      dapGrpDet = ConnexionManager.PlmMain.GetSPTableEtDataAdapter("GetGrpDetAll", ref dtSP);
      return new GrpDet_Table(dtSP);
    }

    /// <summary>
    /// Get DataTable for all Group Details for a company
    /// </summary>
    /// <param name="iIdCompany"></param>
    /// <returns></returns>
    public static System.Data.DataTable DataTableAllGrpDetForCompany(int iIdCompany)
    {
      // Runs the same query as GetByCpyId, but returns the raw table unwrapped while still
      // replacing dapGrpDet.
      SP_DataTable tblGrpDet = null;
      DbCommand cmd = ConnexionManager.PlmMain.GetCommand(RequeteGetGrpDetForCompany(iIdCompany));
      dapGrpDet = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tblGrpDet);
      
      return tblGrpDet;
    }

    /// <summary>
    /// Save Group Details Table
    /// </summary>
    /// <param name="tblGrpFab"></param>
    public static void Save(GrpDet_Table tblGrpFab)
    {
      ConnexionManager.PlmMain.SaveTable(dapGrpDet, tblGrpFab);
    }

    /// <summary>
    /// Fonction qui teste le Manufacturing Group Detail avec le Profile
    /// </summary>
    /// <param name="dtrCollGrpDet"> Collection des Manufacturing Group Detail Rows choisi</param>
    /// <param name="PrfRow">Profil</param>
    /// <returns>Boolean</returns>
    public static bool TestGrpDetWithProfile(DataRow[] dtrCollGrpDet, Profile_Row PrfRow)
    {
      DataRow[] rows = dtrCollGrpDet;
      // Returns true at the first row that passes the category, prefix and dimension checks in
      // that order, each run only if the previous one passed; an empty array gives false.
      for (int i = 0; i < rows.Length; i++)
      {
        GrpDet_Row gddRow = new GrpDet_Row(rows[i]);
        // Only first characters are compared, so profile category "HEA" matches detail category
        // "H". An empty string, as DBNull.ToString() gives, throws IndexOutOfRangeException.
        bool result = PrfRow.PRF_CAT.ToString()[0] == gddRow.GDT_CAT.ToString()[0];
        if (result == true)
          result = Profile_Row.CheckPrefixe(PrfRow.PRF_NAM.ToString(), gddRow.GDT_PRE.ToString());
        if (result == true)
          result = Profile_Row.CheckDimension(gddRow, PrfRow);
        if (result == true)
          return true;
      }
    
      return false;
    }
    #endregion
  }
}
