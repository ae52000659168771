/*
 * Maps the T_REPORT_PARTIAL_COMMON_REP report table, its row wrapper, and a factory that reads,
 * clears, counts and saves it through ConnexionManager.PlmMain. GetAll and GetById fill a table
 * and keep their data adapter in a static field. Save reuses that adapter when the table's
 * GoFactorySave sends changes back. The factory also builds SQL that links reports to companies
 * from P_QSEL_COMPANIES and to licences from T_RFULI_RFU and T_LICENSE_LIC. GetReaderForAllReports
 * runs this SQL with a bound @CpyID and returns an open reader, while the other query methods only
 * return text for a caller to run. The row class exposes each column as an untyped Object.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace NormeLin.Base.ReportPartialCommon
{
    /// <summary>
    /// Classe table pour ReportPartialCommon.
    /// </summary>
    public class ReportPartialCommon_Table : Table<ReportPartialCommon_Row>
    {
        #region Constructeurs ############################################################

        /// <summary>
        /// Constructeur basé sur SP_DataTable.
        /// </summary>
        /// <param name="dt">La table à utiliser</param>
        public ReportPartialCommon_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Constructeur qui génère une table vide.
        /// </summary>
        public ReportPartialCommon_Table()
            : base()
        {
        }

        #endregion
        #region Méthodes ABSTRAITES de Table ##################################################

        /// <summary>
        /// Créer la structure de la table.
        /// </summary>
        protected override void SetDescription()
        {
            // REP_ID is both the identifier named in sChampId and the only key column declared
            // below.
            nomTable = "T_REPORT_PARTIAL_COMMON_REP";
            sChampId = "REP_ID";

            // REP_ID is not in this list; the key and standard declarations below supply it.
            CreateColumn(new string[] {
                "CPY_ID",
                "REP_NAM",
                "REP_CAT",
                "REP_CMT",
                "REP_FLG_PERSO",
                "REP_STD_OVERRIDES",
                "REP_EXP_DIR",
                "REP_EXP_RENAME",
                "REP_EXP_EXL_TYPE",
                "REP_EXP_DATE"
                });

            CreateKey(new string[] {
                "REP_ID"
                });

            // The standard set covers only REP_ID, CPY_ID, REP_NAM and REP_FLG_PERSO. The
            // category, comment, override and export columns are left out of it.
            CreateStandardColumn(new string[] {
                "REP_ID",
                "CPY_ID",
                "REP_NAM",
                "REP_FLG_PERSO"
                });
        }


        /// <summary>
        /// Sauvegarder la table.
        /// </summary>
        protected override void GoFactorySave()
        {
            // The table has no saving logic of its own; it relies on the factory's static adapter
            // from the last load.
            ReportPartialCommon_Factory.Save(this);
        }

        #endregion

        #region Méthodes ##################################################
        #endregion
    }

    /// <summary>
    /// Classe Factory pour ReportPartialCommon.
    /// Utilisée en interne par Table si nécessaire.
    /// </summary>
    public static class ReportPartialCommon_Factory
    {
        /// <summary>
        /// This single process-wide adapter is shared by GetAll, GetById and Save. Saving a table
        /// loaded through another route sends its changes through whatever adapter was stored here
        /// last.
        /// </summary>
        private static DbDataAdapter da;

        /// <summary>
        /// Créer la table contenant tous les enregistrement de ReportPartialCommon.
        /// </summary>
        public static ReportPartialCommon_Table GetAll()
        {
            // The ref argument lets the data layer store a new adapter, so every GetAll call
            // replaces the one Save will use.
            return new ReportPartialCommon_Table(

                (SP_DataTable)ConnexionManager.PlmMain.GetSPAll("T_REPORT_PARTIAL_COMMON_REP_SEQ", ref da));
        }

        /// <summary>
        /// Créer la table contenant les 1 enregistrement(s) de ReportPartialCommon pour lesquel(s) 
        /// la cle primaire est iIdReportPartialCommon.
        /// </summary>
        public static ReportPartialCommon_Table GetById(Int32 iIdReportPartialCommon)
        {


            // The _COLS and _SEQ names, the id and an empty string go to the data layer. The
            // shared adapter is replaced here too.
            return new ReportPartialCommon_Table(
                (SP_DataTable)ConnexionManager.PlmMain.GetSPById(
                    "T_REPORT_PARTIAL_COMMON_REP_COLS",
                    "T_REPORT_PARTIAL_COMMON_REP_SEQ",
                    iIdReportPartialCommon, ref da, ""));
        }

        /// <summary>
        /// Returns a reader for all reports available for a company Id.
        /// </summary>
        public static DbDataReader GetReaderForAllReports(int cpyId)
        {
            // The query is built as text and run with one bound parameter. The open reader goes to
            // the caller, which must close it to release the command's connection resources.
            DbCommand cmd;
            string reqSql = string.Empty;
            // CPY_ID is always returned as the constant 0 cast to INT, whatever company matched.
            // Category and licence come from MIN aggregates, because rows are grouped further
            // down.
            reqSql = reqSql + "SELECT T_RFULI_RFU.REP_ID, " + Environment.NewLine;
            reqSql = reqSql + "    CAST(0 AS INT) AS CPY_ID, " + Environment.NewLine;
            reqSql = reqSql + "    MIN(REP_CAT) AS REP_CAT,  " + Environment.NewLine;
            // The personalisation flag is cast to BIT, so the reader returns it as a boolean.
            reqSql = reqSql + "    CAST(T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO AS BIT) AS REP_FLG_PERSO,  " + Environment.NewLine;
            reqSql = reqSql + "    REF_COMPANY.REP_IDX , " + Environment.NewLine;
            reqSql = reqSql + "    T_REPORT_PARTIAL_COMMON_REP.REP_NAM, " + Environment.NewLine;
            reqSql = reqSql + "    MIN(T_RFULI_RFU.RFU_LIC) AS REP_LIC, T_RFULI_RFU" + Environment.NewLine;
            reqSql = reqSql + "FROM T_REPORT_PARTIAL_COMMON_REP " + Environment.NewLine;
            // REF_COMPANY lists the companies that P_QSEL_COMPANIES returns for @CpyID with mode
            // 2, each with its REP_IDX. Reports are joined to it on CPY_ID.
            reqSql = reqSql + "INNER JOIN (" + Environment.NewLine;
            reqSql = reqSql + "  SELECT " + Environment.NewLine;
            reqSql = reqSql + "    TF_COMPANY_XREF_INHERITED.CPY_ID, " + Environment.NewLine;
            reqSql = reqSql + "    REP_IDX" + Environment.NewLine;
            reqSql = reqSql + "  FROM P_QSEL_COMPANIES(@CpyID, 2) TF_COMPANY_XREF_INHERITED " + Environment.NewLine;
            reqSql = reqSql + "  WHERE CPY_ID 0 ** @CpyID" + Environment.NewLine;
            reqSql = reqSql + ") REF_COMPANY " + Environment.NewLine;
            reqSql = reqSql + "  ON REF_COMPANY.CPY_ID =  T_REPORT_PARTIAL_COMMON_REP.CPY_ID" + Environment.NewLine;
            reqSql = reqSql + " INNER JOIN (" + Environment.NewLine;
            // The licence subquery maps each licence report to 1 + 1000 × its REP_ID. For example,
            // REP_ID 7 in T_RFULI_RFU becomes 7001, and it matches only a report row whose own
            // REP_ID is 7001.
            reqSql = reqSql + "   SELECT YLU.CPY_ID, 1 + (1000 *  YLI.REP_ID) AS REP_ID, RFU_LIC AS RFU_LIC, MIN (RFU_IDX) AS RFU_IDX" + Environment.NewLine;
            reqSql = reqSql + "   FROM T_RFULI_RFU YLI" + Environment.NewLine;
            reqSql = reqSql + "   INNER JOIN (" + Environment.NewLine;
            // T_LICENSE_LIC rows are grouped by company and licence, so each pair appears once
            // before the join.
            reqSql = reqSql + "     SELECT CPY_ID,LIC_ID" + Environment.NewLine;
            reqSql = reqSql + "     FROM T_LICENSE_LIC" + Environment.NewLine;
            reqSql = reqSql + "     WHERE LIC_ID 1 IN (SELECT LIC_ID FROM P_QSEL_SOFTWARE_LICENSES(@CpyID))" + Environment.NewLine;
            reqSql = reqSql + "     GROUP BY CPY_ID,LIC_ID)" + Environment.NewLine;
            reqSql = reqSql + "   ) YLU" + Environment.NewLine;
            reqSql = reqSql + "	  ON YLU.LIC_ID = YLI.RFU_LIC" + Environment.NewLine;
            // Grouping by company, report and licence keeps one row per triple, with the lowest
            // RFU_IDX.
            reqSql = reqSql + "	  GROUP BY YLU.CPY_ID, YLI.REP_ID, YLI.RFU_LIC" + Environment.NewLine;
            reqSql = reqSql + "  ) T_RFULI_RFU" + Environment.NewLine;
            // A licence row counts only when both its company and its mapped report id match the
            // report row.
            reqSql = reqSql + "  ON T_RFULI_RFU.CPY_ID = REF_COMPANY.CPY_ID AND T_RFULI_RFU.REP_ID = T_REPORT_PARTIAL_COMMON_REP.REP_ID" + Environment.NewLine;
            // The filter keeps personalised reports (flag 1) that override nothing and standard
            // reports (flag 0) that carry an override. A NULL flag fails both tests, so such rows
            // are dropped.
            reqSql = reqSql + "WHERE ((T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO = 1 " + Environment.NewLine;
            reqSql = reqSql + "   AND REP_STD_OVERRIDES IS NULL)" + Environment.NewLine;
            reqSql = reqSql + "   OR (T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO = 0 " + Environment.NewLine;
            reqSql = reqSql + "   AND REP_STD_OVERRIDES IS NOT NULL))" + Environment.NewLine;
            // Grouping collapses the several licences of one report into one row. MIN(RFU_LIC)
            // then reports the lowest licence number.
            reqSql = reqSql + "GROUP BY" + Environment.NewLine;
            reqSql = reqSql + "T_RFULI_RFU.REP_ID," + Environment.NewLine;
            reqSql = reqSql + "CAST(T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO AS BIT)," + Environment.NewLine;
            reqSql = reqSql + "REF_COMPANY.REP_IDX ," + Environment.NewLine;
            reqSql = reqSql + "T_REPORT_PARTIAL_COMMON_REP.REP_NAM" + Environment.NewLine;

            // The command is created from the finished text; the placeholders stay unresolved
            // until the parameter is added.
            cmd = ConnexionManager.PlmMain.GetCommand(reqSql);
            // One parameter named CpyID serves every @CpyID placeholder in the text.
            ConnexionManager.PlmMain.AddParameter(cmd, "CpyID", cpyId);
            return (DbDataReader)ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// The text is returned, not executed. repId is an integer, so ToString inserts plain
        /// digits into the WHERE clause. The select list also returns the export columns that the
        /// company queries omit.
        /// </summary>
        public static string OnlyOneReport(int repId)
        {
            return "    SELECT " + Environment.NewLine
            + "    T_REPORT_PARTIAL_COMMON_REP.REP_ID AS REP_ID, " + Environment.NewLine
            + "    REF_COMPANY.CPY_ID AS CPY_ID, " + Environment.NewLine
            + "    T_REPORT_PARTIAL_COMMON_REP.REP_NAM AS REP_NAM, " + Environment.NewLine
            + "    T_REPORT_PARTIAL_COMMON_REP.REP_CAT AS REP_CAT, " + Environment.NewLine
            + "    T_REPORT_PARTIAL_COMMON_REP.REP_CMT AS REP_CMT, " + Environment.NewLine
            + "    CAST(T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO AS BIT) AS REP_FLG_PERSO, " + Environment.NewLine
            + "    T_REPORT_PARTIAL_COMMON_REP.REP_STD_OVERRIDES AS REP_STD_OVERRIDES, " + Environment.NewLine
            + "    REP_IDX, " + Environment.NewLine
            + "    REP_EXP_DIR, " + Environment.NewLine
            + "    REP_EXP_RENAME, " + Environment.NewLine
            + "    REP_EXP_EXL_TYPE, " + Environment.NewLine
            + "    REP_EXP_DATE " + Environment.NewLine
            + "     FROM T_REPORT_PARTIAL_COMMON_REP" + Environment.NewLine
            + " WHERE T_REPORT_PARTIAL_COMMON_REP.REP_ID = " + repId.ToString();
        }
        /// <summary>
        /// The company id is inlined as digits rather than bound as a parameter, so the text runs
        /// without setup. Unlike GetReaderForAllReports, the select list ends with MIN(RFU_IDX) AS
        /// REP_RFUIDX.
        /// </summary>
        public static string AllReportsForCompany(int cpyId)
        {
            return "SELECT T_RFULI_RFU.REP_ID, " + Environment.NewLine
                                + "CAST(0 AS INT) AS CPY_ID, " + Environment.NewLine
                                + "MIN(REP_CAT) AS REP_CAT,  " + Environment.NewLine
                                + "CAST(T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO AS BIT) AS REP_FLG_PERSO,  " + Environment.NewLine
                                + "REF_COMPANY.REP_IDX , " + Environment.NewLine
                                + "T_REPORT_PARTIAL_COMMON_REP.REP_NAM, " + Environment.NewLine
                                + "MIN(T_RFULI_RFU.RFU_LIC) AS REP_LIC,MIN(T_RFULI_RFU.RFU_IDX) AS REP_RFUIDX " + Environment.NewLine
                                + "FROM T_REPORT_PARTIAL_COMMON_REP " + Environment.NewLine
                                + "INNER JOIN (" + Environment.NewLine
                                + "  SELECT " + Environment.NewLine
                                + "    TF_COMPANY_XREF_INHERITED.CPY_ID, " + Environment.NewLine
                                + "    REP_IDX" + Environment.NewLine
                                + "  FROM P_QSEL_COMPANIES(" + cpyId + ", 2) TF_COMPANY_XREF_INHERITED " + Environment.NewLine
                                + string.Format(
                                "  WHERE CPY_ID {0} ** {1}", cpyId, cpyId)
                          + Environment.NewLine + ") REF_COMPANY " + Environment.NewLine
                                + "  ON REF_COMPANY.CPY_ID =  T_REPORT_PARTIAL_COMMON_REP.CPY_ID" + Environment.NewLine
                                + " INNER JOIN (" + Environment.NewLine
                                + "   SELECT YLU.CPY_ID, 1 + (1000 *  YLI.REP_ID) AS REP_ID, RFU_LIC AS RFU_LIC, MIN (RFU_IDX) AS RFU_IDX" + Environment.NewLine
                                + "   FROM T_RFULI_RFU YLI" + Environment.NewLine
                                + "   INNER JOIN (" + Environment.NewLine
                                + "     SELECT CPY_ID,LIC_ID" + Environment.NewLine
                                + "     FROM T_LICENSE_LIC" + Environment.NewLine
                                + "     WHERE LIC_ID IN (SELECT LIC_ID FROM P_QSEL_SOFTWARE_LICENSES(" + cpyId + "))" + Environment.NewLine
                                + "     GROUP BY CPY_ID,LIC_ID)" + Environment.NewLine
                                + "   ) YLU" + Environment.NewLine
                                + "   ON YLU.LIC_ID = YLI.RFU_LIC" + Environment.NewLine
                                + "   GROUP BY YLU.CPY_ID, YLI.REP_ID, YLI.RFU_LIC" + Environment.NewLine
                                + "  ) T_RFULI_RFU" + Environment.NewLine
                                + "  ON T_RFULI_RFU.CPY_ID = REF_COMPANY.CPY_ID AND T_RFULI_RFU.REP_ID = T_REPORT_PARTIAL_COMMON_REP.REP_ID" + Environment.NewLine
                                + "WHERE ((T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO = 1 " + Environment.NewLine
                                + "   AND REP_STD_OVERRIDES IS NULL)" + Environment.NewLine
                                + "   OR (T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO = 0 " + Environment.NewLine
                                + "   AND REP_STD_OVERRIDES IS NOT NULL))" + Environment.NewLine
                                + "GROUP BY" + Environment.NewLine
                                + "T_RFULI_RFU.REP_ID," + Environment.NewLine
                                + "CAST(T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO AS BIT)," + Environment.NewLine
                                + "REF_COMPANY.REP_IDX ," + Environment.NewLine
                                + "T_REPORT_PARTIAL_COMMON_REP.REP_NAM";
        }

        public static string ReportsForCompany(int cpyId)
        {
            return "SELECT T_RFULI_RFU.REP_ID, " + Environment.NewLine
                          + "CAST(0 AS INT) AS CPY_ID, " + Environment.NewLine
                          + "MIN(REP_CAT) AS REP_CAT,  " + Environment.NewLine
                          + "CAST(T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO AS BIT) AS REP_FLG_PERSO,  " + Environment.NewLine
                          + "REF_COMPANY.REP_IDX , " + Environment.NewLine
                          + "T_REPORT_PARTIAL_COMMON_REP.REP_NAM, " + Environment.NewLine
                          + "MIN(T_RFULI_RFU.RFU_LIC) AS REP_LIC, T_RFULI_RFU" + Environment.NewLine
                          + "FROM T_REPORT_PARTIAL_COMMON_REP " + Environment.NewLine
                          + "INNER JOIN (" + Environment.NewLine
                          + "  SELECT " + Environment.NewLine
                          + "    TF_COMPANY_XREF_INHERITED.CPY_ID, " + Environment.NewLine
                          + "    REP_IDX" + Environment.NewLine
                          + "  FROM P_QSEL_COMPANIES(@CpyID, 2) TF_COMPANY_XREF_INHERITED " + Environment.NewLine
                          + "  WHERE CPY_ID = @CpyID" + Environment.NewLine
                          + ") REF_COMPANY " + Environment.NewLine
                          + "  ON REF_COMPANY.CPY_ID =  T_REPORT_PARTIAL_COMMON_REP.CPY_ID" + Environment.NewLine
                          + " INNER JOIN (" + Environment.NewLine
                          + "   SELECT YLU.CPY_ID, 1 + (1000 *  YLI.REP_ID) AS REP_ID, RFU_LIC AS RFU_LIC, MIN (RFU_IDX) AS RFU_IDX" + Environment.NewLine
                          + "   FROM T_RFULI_RFU YLI" + Environment.NewLine
                          + "   INNER JOIN (" + Environment.NewLine
                          + "     SELECT CPY_ID,LIC_ID" + Environment.NewLine
                          + "     FROM T_LICENSE_LIC" + Environment.NewLine
                          + "     WHERE LIC_ID = 1 IN (SELECT LIC_ID FROM P_QSEL_SOFTWARE_LICENSES(@CpyID))" + Environment.NewLine
                          + "     GROUP BY CPY_ID,LIC_ID)" + Environment.NewLine
                          + "   ) YLU" + Environment.NewLine
                          + "	  ON YLU.LIC_ID = YLI.RFU_LIC" + Environment.NewLine
                          + "	  GROUP BY YLU.CPY_ID, YLI.REP_ID, YLI.RFU_LIC" + Environment.NewLine
                          + "  ) T_RFULI_RFU" + Environment.NewLine
                          + "  ON T_RFULI_RFU.CPY_ID = REF_COMPANY.CPY_ID AND T_RFULI_RFU.REP_ID = T_REPORT_PARTIAL_COMMON_REP.REP_ID" + Environment.NewLine
                          + "WHERE ((T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO = 1 " + Environment.NewLine
                          + "   AND REP_STD_OVERRIDES IS NULL)" + Environment.NewLine
                          + "   OR (T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO = 0 " + Environment.NewLine
                          + "   AND REP_STD_OVERRIDES IS NOT NULL))" + Environment.NewLine
                          + "GROUP BY" + Environment.NewLine
                          + "T_RFULI_RFU.REP_ID," + Environment.NewLine
                          + "CAST(T_REPORT_PARTIAL_COMMON_REP.REP_FLG_PERSO AS BIT)," + Environment.NewLine
                          + "REF_COMPANY.REP_IDX ," + Environment.NewLine
                          + "T_REPORT_PARTIAL_COMMON_REP.REP_NAM";
        }


        /// <summary>
        /// This method returns the distinct category (cast to VARCHAR(255)) and name of each report
        /// C that the override table points to through REP_STD_OVERRIDES. The outer report is
        /// limited to CPY_ID 0 or 1 and must have REP_ID equal to repId. It is either the company's
        /// own row, or the CPY_ID 0 row when the company has no row with that REP_ID. For cpyId 5,
        /// CPY_ID IN (0,1) and CPY_ID = 5 can never both hold, so only CPY_ID 0 reports without a
        /// company-5 copy pass. In the nested NOT EXISTS, repId 7 is compared as 7000.
        /// </summary>
        public static string SupersedableReportsForCompany(int cpyId, int repId)
        {
            return " SELECT DISTINCT CAST(T_REPORT_PARTIAL_COMMON_REP.REP_CAT AS VARCHAR(255)) AS REP_CAT, C.REP_NAM " + Environment.NewLine
                          + " FROM T_REPORT_PARTIAL_COMMON_REP " + Environment.NewLine
                          + "      INNER JOIN T_X_REP_STANDARD_OVERRIDES ON  T_REPORT_PARTIAL_COMMON_REP.CPY_ID IN (0,1 )" + Environment.NewLine
                          + "         AND (T_REPORT_PARTIAL_COMMON_REP.CPY_ID = " + cpyId.ToString() + Environment.NewLine
                          + "            OR (T_REPORT_PARTIAL_COMMON_REP.CPY_ID = 0 "+Environment.NewLine
                          + "                AND NOT EXISTS ( "+Environment.NewLine
                          + "                     SELECT TOP 1 R2.* FROM T_REPORT_PARTIAL_COMMON_REP R2 "+Environment.NewLine
                          + "                      WHERE R2.CPY_ID = " + cpyId.ToString()+" AND R2.REP_ID = T_REPORT_PARTIAL_COMMON_REP.REP_ID" + Environment.NewLine
                          + "                 )) " + Environment.NewLine
                          + "             )" + Environment.NewLine
                          + "         INNER JOIN T_REPORT_PARTIAL_COMMON_REP C ON  T_X_REP_STANDARD_OVERRIDES.REP_STD_OVERRIDES = C.REP_ID  AND T_REPORT_PARTIAL_COMMON_REP.REP_ID = " + repId.ToString() + Environment.NewLine
                          + "             AND (C.CPY_ID = " + cpyId.ToString() + Environment.NewLine
                          + "                OR ( C.CPY_ID = " + cpyId.ToString() + Environment.NewLine
                          + "                     AND NOT EXISTS(" + Environment.NewLine
                          + "                         SELECT TOP 1 R2.* FROM T_REPORT_PARTIAL_COMMON_REP R2 " + Environment.NewLine
                          + "                          INNER JOIN T_X_REP_STANDARD_OVERRIDES O2 ON R2.REP_ID = O2.REP_STD_OVERRIDES" + Environment.NewLine
                          + "                          WHERE R2.CPY_ID = " + cpyId.ToString() + " AND  O2.REP_ID = 1000 * " + repId.ToString() + " AND O2.REP_STD_OVERRIDES = C.REP_ID" + Environment.NewLine
                          + "                     ) )" + Environment.NewLine
                          + "                  ) " + Environment.NewLine;
        }


        /// <summary>
        /// Suppression de tous les enregistrements de ReportPartialCommon.
        /// </summary>
        public static void DeleteAll()
        {
            // Only the table name is passed, so neither company nor personalisation flag filters
            // the delete here.
            ConnexionManager.PlmMain.DeleteAll("T_REPORT_PARTIAL_COMMON_REP");
        }

        /// <summary>
        /// Retourne le nbre d'enregistrements de la table T_REPORT_PARTIAL_COMMON_REP.
        /// </summary>
        public static int NbEnregistrement()
        {
            // The count comes from the data layer for the whole table, with no company filter.
            return (ConnexionManager.PlmMain.GetRowCount("T_REPORT_PARTIAL_COMMON_REP"));
        }


        /// <summary>
        /// Sauvegarde d'une table (nouveaux enregistrements, modifiés ou supprimés.
        /// </summary>
        /// <param name="tblReportPartialCommon">une table de ReportPartialCommon.</param>
        public static void Save(ReportPartialCommon_Table tblReportPartialCommon)
        {
            // Inserts, updates and deletes go through the static adapter, so a GetAll or GetById
            // call must have run first.
            ConnexionManager.PlmMain.SaveTable(da, tblReportPartialCommon);
        }
    }

    /// <summary>
    /// Classe Row pour ReportPartialCommon.
    /// Utilisée en interne par Table si nécessaire.
    /// </summary>
    public class ReportPartialCommon_Row : Row
    {
        #region Accesseurs #########################################################

        /// <summary>
        /// Numéro du rapport.
        /// <para>Code de base -ou partiel- à personnaliser.</para>
        /// </summary>
        public Object REP_ID
        {
            // Each accessor reads and writes by column name through the Row indexer and returns an
            // untyped Object, so callers cast the value themselves.
            get
            {
                return this["REP_ID"];
            }

            set
            {
                this["REP_ID"] = value;
            }
        }

        /// <summary>
        /// Numéro de la société commanditaire.
        /// <para>Nécessaire pour retrouver le dernier rapport personnalisé d'une société administrée de manière centralisée sur un poste local</para>
        /// <para>Sert à la comparaison</para>
        /// </summary>
        public Object CPY_ID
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
        /// Libellé interne.
        /// </summary>
        public Object REP_NAM
        {
            get
            {
                return this["REP_NAM"];
            }

            set
            {
                this["REP_NAM"] = value;
            }
        }

        /// <summary>
        /// Catégorie de composant (sert au filtre de sélection)
        /// (code, libellé)
        /// </summary>
        public Object REP_CAT
        {
            get
            {
                return this["REP_CAT"];
            }

            set
            {
                this["REP_CAT"] = value;
            }
        }

        /// <summary>
        /// Observation
        /// </summary>
        public Object REP_CMT
        {
            get
            {
                return this["REP_CMT"];
            }

            set
            {
                this["REP_CMT"] = value;
            }
        }

        /// <summary>
        /// FLAG Personnalisation
        /// <para>Permet de supprimer en une seule requête "DELETE" toutes les personnalisations</para>
        /// <para>NULL -ou tout autre valeur que 1- pour les rapports standard</para>
        /// <para>1 -oui- pour les rapports personnalisés sur la base</para>
        /// </summary>
        public Object REP_FLG_PERSO
        {
            get
            {
                // The company queries above cast this column to BIT, but a table filled by GetAll
                // returns it as stored.
                return this["REP_FLG_PERSO"];
            }

            set
            {
                this["REP_FLG_PERSO"] = value;
            }
        }

        /// <summary>
        /// STANDARD OVERRIDES
        /// <para>NULL pour les rapports standard</para>
        /// <para>référence sur le rapport Standard à surcharger pour les rapports personnalisés (peut évoluer en une liste séparée par #)</para>
        /// </summary>
        public Object REP_STD_OVERRIDES
        {
            get
            {
                // Together with REP_FLG_PERSO, whether this is NULL decides which rows the company
                // queries keep.
                return this["REP_STD_OVERRIDES"];
            }

            set
            {
                this["REP_STD_OVERRIDES"] = value;
            }
        }

        /// <summary>
        /// REP_EXP_DIR .
        /// </summary>
        public Object REP_EXP_DIR
        {
            get
            {
                return this["REP_EXP_DIR"];
            }

            set
            {
                this["REP_EXP_DIR"] = value;
            }
        }

        /// <summary>
        /// REP_EXP_RENAME.
        /// </summary>
        public Object REP_EXP_RENAME
        {
            get
            {
                return this["REP_EXP_RENAME"];
            }

            set
            {
                this["REP_EXP_RENAME"] = value;
            }
        }

        /// <summary>
        /// REP_EXP_EXL_TYPE.
        /// </summary>
        public Object REP_EXP_EXL_TYPE
        {
            get
            {
                return this["REP_EXP_EXL_TYPE"];
            }

            set
            {
                this["REP_EXP_EXL_TYPE"] = value;
            }
        }

        /// <summary>
        /// REP_EXP_DATE.
        /// </summary>
        public Object REP_EXP_DATE
        {
            get
            {
                return this["REP_EXP_DATE"];
            }

            set
            {
                this["REP_EXP_DATE"] = value;
            }
        }
        #endregion

        #region Constructeurs #######################################################

        /// <summary>
        /// Constructeur ReportPartialCommon_Row.
        /// </summary>
        /// <param name="dtRow">Une SP_DataTableRow ou DataRow.</param>
        public ReportPartialCommon_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Constructeur ReportPartialCommon_Row.
        /// </summary>
        /// <param name="dt">Une SP_DataTable ou DataTable.</param>
        public ReportPartialCommon_Row(DataTable dt) : base(dt)
        {
        }

        #endregion

        #region M‚thodes ABSTRAITS de Row #######################################################

        /// <summary>
        /// Ajouter les valeurs par d‚faut.
        /// </summary>
        public override void SetDefaultValue()
        {
            // Only the export date gets a default; 0 is stored as a boxed integer, and every other
            // column keeps the value the table gives it.
            REP_EXP_DATE = 0;
        }
        #endregion

    }




}
