#region U S A G E S

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Base;
using NormeLin.Base.Tools;
using NormeLin.Plm.Production;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;
using Convert = System.Convert;
using StringBuilder = System.Text.StringBuilder;

#endregion

namespace NormeLin.Plm.Fabjob {
  public static partial class Fabjob_Factory {

    /// <summary>
    /// This returns the number of rows updated: 1 for an existing MEF, 0 when mefId matches
    /// nothing.
    /// </summary>
    public static int UpdateMefPriority(int mefId, int mefPri) {
      var dbCmd = default(DbCommand);
      var sqlRequest = "";

      sqlRequest += "UPDATE"                                                        + Environment.NewLine;
      sqlRequest += "  MEF"                                                         + Environment.NewLine;
      sqlRequest += "SET"                                                           + Environment.NewLine;
      sqlRequest += "  MEF_PRI=@MEF_PRI"                                            + Environment.NewLine;
      sqlRequest += "WHERE"                                                         + Environment.NewLine;
      sqlRequest += "  (MEF_ID=@MEF_ID)"                                            + Environment.NewLine;

      dbCmd = ConnexionManager.Default.GetCommand(sqlRequest);

      ConnexionManager.Default.AddParameter(dbCmd, "@MEF_PRI", DbType.Int32, mefPri);
      ConnexionManager.Default.AddParameter(dbCmd, "@MEF_ID", DbType.Int32, mefId);

      dbCmd.CommandTimeout = 200;

      return ConnexionManager.Default.ExecDbCommandNonQuery(dbCmd);
    }

    /// <summary>
    /// Vérifie la présence d'une surveillance (monitor) au sein d'une MEF
    /// </summary>
    /// <param name="mefId">ID de la MEF à traiter</param>
    /// <returns>true = Au moins une surveillance dans la MEF</returns>
    public static bool HasMonitor(int mefId) {
      // The || short-circuits, so HasRotation is not queried when a nesting monitor is already
      // found.
      return HasNestingMonitor(mefId) || HasRotation(mefId);
    }

    /// <summary>
    /// Calcul du nombre de MEF respectant les filtres
    /// </summary>
    /// <param name="cpyId">ID de la company (site utilisateur, dans le code)</param>
    /// <param name="prfId">ID du profil (si >0 alors filtre sur PRF_ID)</param>
    /// <param name="comId">ID du composant (si >0 alors filtre sur COM_ID)</param>
    /// <param name="cliId">ID du client (si >0 alors filtre sur CLI_ID)</param>
    /// <param name="nestSta">Si >= 0, seules les MEF de ce statut rattachées à une station de nesting sont comptées</param>
    /// <param name="excludeVirtualMef">Exclude virtual MEFs</param>
    /// <returns>Nombre de MEF</returns>
    public static int NbMef(int cpyId, int prfId, int comId, int cliId, int nestSta, bool excludeVirtualMef = false)
    {
      var sqlRequest = string.Empty;
      sqlRequest += "SELECT DISTINCT" + Environment.NewLine;
      sqlRequest += "  NB=COUNT(DISTINCT MEF.MEF_ID)" + Environment.NewLine;

      sqlRequest += "FROM" + Environment.NewLine;
      sqlRequest += "  MEF" + Environment.NewLine;

      // Each positive filter adds its own subquery joined on MEF_ID, so the filters combine with
      // AND. The inner DISTINCT keeps one row per MEF, so a job with several BEF or COM rows is
      // not counted more than once by these joins.
      if (cliId > 0)
      {
        sqlRequest += "  INNER JOIN (" + Environment.NewLine;
        sqlRequest += "    SELECT DISTINCT" + Environment.NewLine;
        sqlRequest += "      MEF.MEF_ID" + Environment.NewLine;
        sqlRequest += "    FROM" + Environment.NewLine;
        sqlRequest += "      MEF" + Environment.NewLine;
        sqlRequest += "      INNER JOIN BEF ON (BEF.BEF_ID = MEF.BEF_ID)" + Environment.NewLine;
        sqlRequest += "      INNER JOIN COM ON (COM.COM_ID = BEF.COM_ID)" + Environment.NewLine;
        sqlRequest += "      INNER JOIN CLI ON (CLI.CLI_ID = COM.CLI_ID)" + Environment.NewLine;
        sqlRequest += "    WHERE" + Environment.NewLine;
        sqlRequest += "      CLI.CLI_ID=" + cliId.ToString() + Environment.NewLine;
        sqlRequest += "  ) AS MEF_CLI ON (MEF_CLI.MEF_ID = MEF.MEF_ID)" + Environment.NewLine;
      }

      if (comId > 0) {
        sqlRequest += "  INNER JOIN (" + Environment.NewLine;
        sqlRequest += "    SELECT DISTINCT" + Environment.NewLine;
        sqlRequest += "      MEF.MEF_ID" + Environment.NewLine;
        sqlRequest += "    FROM" + Environment.NewLine;
        sqlRequest += "      MEF" + Environment.NewLine;
        sqlRequest += "      INNER JOIN BEF ON (BEF.BEF_ID = MEF.BEF_ID)" + Environment.NewLine;
        sqlRequest += "      INNER JOIN COM ON (COM.COM_ID = BEF.COM_ID)" + Environment.NewLine;
        sqlRequest += "    WHERE" + Environment.NewLine;
        sqlRequest += "      COM.COM_ID=" + comId.ToString() + Environment.NewLine;
        sqlRequest += "  ) AS MEF_COM ON (MEF_COM.MEF_ID = MEF.MEF_ID)" + Environment.NewLine;
      }

      if (prfId > 0) {
        sqlRequest += "  INNER JOIN (" + Environment.NewLine;
        sqlRequest += "    SELECT DISTINCT" + Environment.NewLine;
        sqlRequest += "      MEF.MEF_ID" + Environment.NewLine;
        sqlRequest += "    FROM" + Environment.NewLine;
        sqlRequest += "      MEF" + Environment.NewLine;
        sqlRequest += "      INNER JOIN BEF ON (BEF.BEF_ID = MEF.BEF_ID)" + Environment.NewLine;
        sqlRequest += "      INNER JOIN COM ON (COM.COM_ID = BEF.COM_ID)" + Environment.NewLine;
        sqlRequest += "    WHERE" + Environment.NewLine;
        sqlRequest += "      MEF.PRF_ID=" + prfId.ToString() + Environment.NewLine;
        sqlRequest += "  ) AS MEF_PRF ON (MEF_PRF.MEF_ID = MEF.MEF_ID)" + Environment.NewLine;
      }

      // A nestSta of 0 or more keeps the MEFs of that status that are attached to a nesting
      // station. A MEF with several NESTING_STATION_MEF rows is still counted once, as COUNT uses
      // DISTINCT.
      if (nestSta >= 0) {
        sqlRequest += "  INNER JOIN NESTING_STATION_MEF ON NESTING_STATION_MEF.MEF_ID = MEF.MEF_ID AND MEF.MEF_STA=@MEF_STA" + Environment.NewLine;
      }

      sqlRequest += "WHERE" + Environment.NewLine;
      sqlRequest += "  CPY_ID=" + cpyId.ToString() + Environment.NewLine;

      if (excludeVirtualMef)
      {
        // No newline is appended here, so this clause must stay the last one built.
        sqlRequest += "  AND MEF.MEF_IS_VIRTUAL = 0";
      }

      try {
        // Any failure, including a null scalar or a database error, is reported as -1. Callers
        // must tell this apart from a real count of 0.
        var dbCmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);
        if (nestSta >= 0) {
          ConnexionManager.PlmMain.AddIntParameter(dbCmd, "@MEF_STA", nestSta);
        }
        return int.Parse(dbCmd.ExecuteScalar().ToString());
      }
      catch {
        return -1;
      }
    }

    /// <summary>
    /// Retrieve the production plan type for the specific mef id
    /// </summary>
    /// <param name="mefId"> mef id in BP </param>
    /// <returns> will return the specific Production plan type </returns>
    /// <exception cref="ArgumentException"> Indicate that the mef is not linked to any Nesting Thread. </exception>
    public static ProdPlanType GetProdPlanType(int mefId) {
      var dbCmd = default(DbCommand);
      var value = default(object);

      var sqlRequest = string.Empty;
      // New MEF Nesting Thread method
      sqlRequest += "SELECT" + Environment.NewLine;
      sqlRequest += "  PROD_PLAN_TYPE = CASE" + Environment.NewLine;
      // The C# integers are concatenated into the SQL as literals, giving "THEN 1", "THEN 2" and
      // "THEN 0". The column therefore comes back as an SQL int.
      sqlRequest += "    WHEN MEF_THREAD.THREAD_TYPE = 'BAR' THEN " + 1 + Environment.NewLine;
      sqlRequest += "    WHEN MEF_THREAD.THREAD_TYPE = 'WEB_ROUT' THEN " + 2 + Environment.NewLine;
      sqlRequest += "    WHEN MEF_THREAD.THREAD_TYPE IS NOT NULL THEN " + 0 + Environment.NewLine;
      // A null thread type matches no branch, so the CASE yields NULL. That NULL ends in the
      // ArgumentException below. Any other non-null type maps to 0.
      sqlRequest += "  END" + Environment.NewLine;
      sqlRequest += "FROM" + Environment.NewLine;
      sqlRequest += "  (" + Environment.NewLine;
      sqlRequest += "    SELECT" + Environment.NewLine;
      sqlRequest += "      MEF.MEF_ID," + Environment.NewLine;
      // A THREAD_NCD_TYPE of 32 overrides the stored THREAD_TYPE and is treated as 'WEB_ROUT'.
      // This happens before the outer CASE, so such threads come out as 2 even if their
      // THREAD_TYPE is 'BAR'.
      sqlRequest += "      THREAD_TYPE = CASE WHEN NESTING_THREAD.THREAD_NCD_TYPE = 32 THEN 'WEB_ROUT' ELSE NESTING_THREAD.THREAD_TYPE END" + Environment.NewLine;
      sqlRequest += "    FROM" + Environment.NewLine;
      sqlRequest += "      MEF" + Environment.NewLine;
      // The LEFT joins keep the MEF row when it has no nesting station, nestbar or thread, so the
      // query returns NULL rather than no row. A missing MEF returns no row, which also gives a
      // null scalar, so both cases reach the same exception.
      sqlRequest += "      LEFT OUTER JOIN NESTING_STATION_MEF ON (MEF.MEF_ID = NESTING_STATION_MEF.MEF_ID)" + Environment.NewLine;
      sqlRequest += "      LEFT OUTER JOIN NESTBAR ON (NESTBAR.NESTBAR_ID = NESTING_STATION_MEF.NESTBAR_ID)" + Environment.NewLine;
      sqlRequest += "      LEFT OUTER JOIN NESTING_THREAD ON (NESTING_THREAD.THREAD_ID = NESTBAR.THREAD_ID)" + Environment.NewLine;
      sqlRequest += "    WHERE" + Environment.NewLine;
      sqlRequest += "      (MEF.MEF_ID=@MEF_ID)" + Environment.NewLine;
      sqlRequest += "  ) AS MEF_THREAD" + Environment.NewLine;

      dbCmd = ConnexionManager.Default.GetCommand(sqlRequest);

      ConnexionManager.Default.AddParameter(dbCmd, "@MEF_ID", DbType.Int32, mefId);

      value = ConnexionManager.Default.ExecDbCommandScalar(dbCmd);

      if (value.IsNullOrDbNull())
      {
        throw new ArgumentException("No Nesting Information found for the mef id");
      }

      // This unboxing cast only succeeds when the boxed value's type is the enum's underlying
      // type. The CASE must keep returning integer literals that match it.
      return (ProdPlanType) value;
    }

    public static FabjobInfos GetInfosForFabjob(int mefId, bool fromArchive = false) {
      var dbCmd = default(DbCommand);
      // WEIGHT sums BEF weights for every SOR_ID listed in FABJOB for the MEF, independently of
      // the FAB/RAW join below. NB_PART counts the joined FABJOB/FAB/RAW rows. NB_FABDET counts
      // those whose RAW_ISPROD is non-zero. NB_NESTDET counts NESTBAR rows for the MEF on its own.
      var sqlRequest = @"SELECT" +
                       "  WEIGHT = (SELECT SUM(ISNULL(" + PartWeight.DbField("BEF_WEIGHT", false) + "," + PartWeight.DbField("BEF_WEIGHT", false) + ")) FROM BEF WHERE BEF.SOR_ID IN (SELECT SOR_ID FROM FABJOB WHERE MEF_ID=@MEF_ID))," +
                       "  AREA = ISNULL(SUM(PART_AREA),0)," +
                       "  NB_PART =  SUM(1)," +
                       "  NB_FABDET = SUM(CASE WHEN RAW_ISPROD = 0 THEN 0 ELSE 1 END), " +
                       "  NB_NESTDET = (SELECT COUNT(*) FROM NESTBAR WHERE NESTBAR.MEF_ID=@MEF_ID) " +
                       "FROM" +
                       "  FABJOB" +
                       "  INNER JOIN FAB ON FAB.SOR_ID=FABJOB.SOR_ID" +
                       "  INNER JOIN RAW ON RAW.RAW_ID=FAB.RAW_ID " +
                       "WHERE" +
                       "  MEF_ID=@MEF_ID";

      // The same fromArchive connection is used for the command, the parameter and the reader.
      // Mixing live and archive connections would pair a command with the wrong manager.
      dbCmd = ConnexionManager.Plm(fromArchive).GetCommand(sqlRequest);

      ConnexionManager.Plm(fromArchive).AddParameter(dbCmd, "@MEF_ID", DbType.Int32, mefId);

      using (var reader = ConnexionManager.Plm(fromArchive).GetReader(dbCmd)) {
        if (reader.Read()) {
          return new FabjobInfos {
                                   Weight = reader["WEIGHT"].ToDouble(0),
                                   Area = reader["AREA"].ToDouble(0),
                                   NbPart = reader["NB_PART"].ToInt32(0),
                                   NbFabdet = reader["NB_FABDET"].ToInt32(0),
                                   NbNestdet = reader["NB_NESTDET"].ToInt32(0)
                                 };
        }
      }
      return null;
    }

    #region DELETE

    /// <summary>
    /// Supression de MEF (wrapper vers la procédure stockée)
    /// </summary>
    /// <param name="mefId">ID de la MEF</param>
    public static void DeleteMEF(int mefId) {
      // The revision behaviour comes from the configured Param.MefGestionRevision rather than from
      // the caller.
      DeleteMEF(mefId, Param.MefGestionRevision);
    }

    /// <summary>
    /// Supression de MEF (wrapper vers la procédure stockée)
    /// </summary>
    /// <param name="mefId">ID de la MEF</param>
    /// <param name="mefRevision">Gestion de la révision ?</param>
    public static void DeleteMEF(int mefId, bool mefRevision) {
      // All deletion logic lives in the MEF_DELETE_DATA procedure. This method only passes the MEF
      // id and the revision flag.
      var dbCmd = ConnexionManager.Default.GetStoredProcedureCommand("MEF_DELETE_DATA");

      ConnexionManager.Default.AddIntParameter(dbCmd, "@MEF_ID", mefId);
      ConnexionManager.Default.AddBooleanParameter(dbCmd, "@DO_MEF_WITH_REVISION", mefRevision);

      // The procedure can run past the default timeout on large MEFs, so it gets 300 seconds, more
      // than the other commands in this class.
      dbCmd.CommandTimeout = 300;

      dbCmd.ExecuteNonQuery();
    }

    #endregion

    /// <summary>
    /// Update the different columns of the MEF
    /// in MEF TABLE
    ///   - MEF_HAS_OPTBAR
    ///   - MEF_CPA_FLAG
    /// Computes the global flag based on the "Optim Weight" option
    /// </summary>
    /// <param name="mefId">MEF_ID</param>
    /// <returns>Return the number of row affected (should be 1 ...)</returns>
    public static int UpdateFabjobStatus(int mefId) {
      var dbCmd = default(DbCommand);

      var sqlRequest = "";

      //MEF_HAS_OPTBAR = flag indiquant la présence d'un detailbar "optimisé"
      //MEF_CPA_FLAG = flag global indiquant l'état d'avancement du cutting plan (par rapport aux critères optim weight et "optimisé" local pour le plan colonne)

      sqlRequest += "UPDATE"                                                                                                                                                                                                                                                                                                                                      + Environment.NewLine;
      sqlRequest += "  MEF"                                                                                                                                                                                                                                                                                                                                       + Environment.NewLine;
      sqlRequest += "SET"                                                                                                                                                                                                                                                                                                                                         + Environment.NewLine;
      // Only station rows with NESTBAR_ID > 0 count, both here and in every EXISTS of
      // MEF_CPA_FLAG.
      sqlRequest += "  MEF_HAS_OPTBAR = CASE WHEN EXISTS(SELECT NESTBAR_ID FROM NESTING_STATION_MEF AS NEST_STA WHERE MEF.MEF_ID=NEST_STA.MEF_ID AND NEST_STA.NESTBAR_ID > 0 AND NEST_STA.NESTING_POC = 'IN_PROGRESS') THEN 1 ELSE 0 END" + Environment.NewLine;
      sqlRequest += "  , MEF_CPA_FLAG = CASE"                                                                                                                                                                                                                                                                                                                     + Environment.NewLine;
      // CASE takes the first branch that matches, so any row in OPTIMIZED, VALIDATED, RECORDED or
      // IN_PRODUCTION gives 1, even when IN_PROGRESS rows exist too. The branch order below relies
      // on this.
      sqlRequest += "                     WHEN EXISTS(SELECT NESTBAR_ID FROM NESTING_STATION_MEF AS NEST_STA WHERE MEF.MEF_ID=NEST_STA.MEF_ID AND NEST_STA.NESTBAR_ID > 0 AND NEST_STA.NESTING_POC in ('OPTIMIZED','VALIDATED','RECORDED','IN_PRODUCTION'))" + Environment.NewLine;
      sqlRequest += "                     THEN\t1\t-- Tableau optimisé" + Environment.NewLine;
      // A positive optimisation weight coefficient splits on IN_PROGRESS rows: 2 when at least one
      // exists, 3 when none does.
      sqlRequest += "                     WHEN MEF.MEF_OPTIMWEIGHT_COEFF > 0" + Environment.NewLine;
      sqlRequest += "                       AND EXISTS(SELECT NESTBAR_ID FROM NESTING_STATION_MEF AS NEST_STA WHERE MEF.MEF_ID=NEST_STA.MEF_ID AND NEST_STA.NESTBAR_ID > 0 AND NEST_STA.NESTING_POC = 'IN_PROGRESS')" + Environment.NewLine;
      sqlRequest += "                     THEN 2\t-- Tableau partiellement optimisé" + Environment.NewLine;
      sqlRequest += "                     WHEN MEF.MEF_OPTIMWEIGHT_COEFF > 0 AND NOT EXISTS(SELECT NESTBAR_ID FROM NESTING_STATION_MEF AS NEST_STA WHERE MEF.MEF_ID=NEST_STA.MEF_ID AND NEST_STA.NESTBAR_ID > 0 AND NEST_STA.NESTING_POC = 'IN_PROGRESS')" + Environment.NewLine;
      sqlRequest += "                     THEN 3\t-- Tableau partiellement optimisé" + Environment.NewLine;
      sqlRequest += "                     WHEN MEF.MEF_OPTIMWEIGHT_COEFF = 0 AND NOT EXISTS(SELECT NESTBAR_ID FROM NESTING_STATION_MEF AS NEST_STA WHERE MEF.MEF_ID=NEST_STA.MEF_ID AND NEST_STA.NESTBAR_ID > 0 AND NEST_STA.NESTING_POC = 'IN_PROGRESS')" + Environment.NewLine;
      sqlRequest += "                     THEN\t4\t-- Tableau sans optimisation" + Environment.NewLine;
      // This is reached when the coefficient is 0 and an IN_PROGRESS row exists, or when the
      // coefficient is negative or NULL.
      sqlRequest += "                     ELSE 3\t-- Autre" + Environment.NewLine;
      sqlRequest += "                   END" + Environment.NewLine;
      sqlRequest += Environment.NewLine;
      sqlRequest += "WHERE" + Environment.NewLine;
      sqlRequest += "  (MEF_ID=@MEF_ID)" + Environment.NewLine;

      dbCmd = ConnexionManager.Default.GetCommand(sqlRequest);

      // Without this timeout a single slow MEF would abort the update.
      dbCmd.CommandTimeout = 200; // Requete dynamique très couteuse, pour certaines MEF peut dépasser le timeout par défaut

      ConnexionManager.Default.AddParameter(dbCmd, "@MEF_ID", DbType.Int32, mefId);

      return ConnexionManager.Default.ExecDbCommandNonQuery(dbCmd);
    }

    /// <summary>
    /// Méthode de déblocage de la MEF;
    /// </summary>
    /// <param name="mefId">ID de la MEF</param>
    /// <returns>Nombre de lignes modifiées</returns>
    public static int UnlockMEF(int mefId) {
      var dbCmd = default(DbCommand);

      // Unlocking resets the lock owner to 0, clears the lock marker to NULL and blanks MEF_INFO
      // in one statement. It returns 0 when the MEF id does not exist.
      var sqlRequest = "UPDATE MEF SET MEF_LCK_ID=0, MEF_LCK_LCK = NULL, MEF_INFO='' WHERE (MEF_ID=@MEF_ID)";

      dbCmd = ConnexionManager.Default.GetCommand(sqlRequest);

      ConnexionManager.Default.AddParameter(dbCmd, "@MEF_ID", DbType.Int32, mefId);

      dbCmd.CommandTimeout = 200;

      ConnexionManager.Default.AddParameter(dbCmd, "@MEF_LOGIN", DbType.Int32, CurrentUser.ID);

      return ConnexionManager.Default.ExecDbCommandNonQuery(dbCmd);
    }
  }
}
