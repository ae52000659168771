/*
 * Reads treatment tooling rows and builds T-SQL batches that pick the RATTACHMENTPROCESS rows
 * (rats) whose parts get treatment or painting tooling assigned or removed. The read methods all
 * store the adapter they receive in one static field. Save later hands that same adapter to
 * SaveTable, so a save uses whichever read ran last. AffecteUsinageTraitementFinition and
 * DeleteUsinageTraitementFinition can first add the SetRequeteRatPartForMef prelude, which is fed
 * by an id list parameter. They then append SetRequeteUsinage, which calls SetJointures and
 * SetConditionFabrication for the treatment branch, the painting branch or both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Treatment_Tooling
{
    /// <summary>Usinage de traitement pour un Traitement</summary>
    public static class Treatment_Tooling_Factory
    {
        /// <summary>
        /// Shared by all callers. GetAll, GetByTrtId and GetByTreatmentIds each replace it, and
        /// Save passes it to SaveTable, so a table should be saved after the read that filled it
        /// and before any other read.
        /// </summary>
        private static DbDataAdapter adapter;

        /// <summary>
        /// SP
        /// </summary>
        /// <returns>Table</returns>
        public static Treatment_Tooling_Table GetAll()
        {
            // The adapter is passed by ref, so this call replaces the shared adapter with the one
            // built for the select-all procedure.
            return new Treatment_Tooling_Table(ConnexionManager.PlmMain.GetSPAll(SP.Treatment_Tooling_SelectAll.Nom, ref adapter));
        }

        /// <summary>SP de selection par l'id du traitement</summary>
        /// <param name="iIdTreatment">id du traitement</param>
        /// <returns>Table</returns>
        public static Treatment_Tooling_Table GetByTrtId(int iIdTreatment)
        {
            DbCommand command = null;
            Treatment_Tooling_Table tblTrtTooling = null;

            // A single-company setup reads through the stored procedure. An exception on this path
            // reaches the caller, while the multi-company path below logs it and returns null.
            if (!CurrentCompany.Multi)
            {
                tblTrtTooling = new Treatment_Tooling_Table(ConnexionManager.PlmMain.GetSPById(SP.Treatment_Tooling_SelectByTrtId.Nom, "Sel_Treatment_ToolingByTreatmentId", iIdTreatment, ref adapter));
                return tblTrtTooling;
            }

            SP_DataTable dtTb = null;
            try
            {
                // The treatment id is bound as a parameter, but the company id is written into the
                // text. For example, company 3 gives "AND Tra.CPYT_CPY_ID = 3" on the second line.
                string Sql = "SELECT Tra.* FROM CompanyTreatment_Treatment_Tooling Tra WHERE Tra.TRT_ID = @TRT_ID" + Environment.NewLine;
                Sql += "AND Tra.CPYT_CPY_ID = " + CurrentCompany.ID;
                command = ConnexionManager.PlmMain.GetCommand(Sql);
                ConnexionManager.PlmMain.AddParameter(command, "@TRT_ID", DbType.Int32, iIdTreatment);
                // If an exception is thrown before this assignment, the shared adapter keeps its
                // previous value and the method returns null.
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dtTb);
                tblTrtTooling = new Treatment_Tooling_Table(dtTb);
            }
            catch (Exception ex) { Log.WriteLog(ex); tblTrtTooling = null; }
            return tblTrtTooling;
        }

        /// <summary>SP de selection pour une liste d'id des traitements</summary>
        /// <param name="treatmentIds">liste des id des traitements</param>
        /// <param name="cnxObject">connexion à utiliser</param>
        /// <returns>Table</returns>
        public static Treatment_Tooling_Table GetByTreatmentIds(HashSet<int> treatmentIds, ConnectionFlavorBase cnxObject = null)
        {
            // With no connection given, ConnexionManager.Default is used instead of PlmMain.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            SP_DataTable table = null;
            try
            {
                // A null or empty set runs no query and falls through to the final return null.
                if (treatmentIds != null && treatmentIds.Any())
                {
                    // For example, {7} gives idToCompare 7 and an equality on the @TRTID
                    // parameter. {7, 9} leaves it null, so the ids go through the TEMP_TRTID list
                    // instead.
                    int? idToCompare = (treatmentIds != null && treatmentIds.Count == 1) ? treatmentIds.First() : default(int?);
                    // The stored procedure's Nom is used as plain query text and a clause is
                    // appended to it. It must therefore end where a WHERE or JOIN can follow, and
                    // it must name the table Tra.
                    var query = SP.Treatment_Tooling_SelectByTrtIds.Nom;
                    if (idToCompare.HasValue)
                    {
                        query += Environment.NewLine + "WHERE Tra.TRT_ID = @TRTID";
                    }
                    else
                    {
                        query += Environment.NewLine + "JOIN TEMP_TRTID T on T.TRTID = Tra.TRT_ID";
                    }
                    var cmd = cnxObject.GetCommand(query);
                    if (idToCompare.HasValue)
                    {
                        cnxObject.AddIntParameter(cmd, "@TRTID", idToCompare.Value);
                    }
                    else
                    {
                        // Only a ConnectionMsSqlBase can bind an id list. Any other connection
                        // type throws here, and the catch below logs it and returns null.
                        var cnx = cnxObject as ConnectionMsSqlBase;
                        if (cnx != null)
                        {
                            cnx.AddIdListParameter(cmd, treatmentIds, "TEMP_TRTID");
                        }
                        else { throw new ArgumentOutOfRangeException(string.Format("{0}: impossible d'implementer la methode GetByTrtIds pour ce type de connexion.", MethodBase.GetCurrentMethod().Name)); }
                    }
                    // The shared adapter now comes from cnxObject, which may not be PlmMain, yet
                    // Save always calls PlmMain.SaveTable with it.
                    adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
                    return new Treatment_Tooling_Table(table);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            // Empty input and a failed query both return null, so a caller cannot tell them apart.
            return null;
        }

        /// <summary>Construit la requete pour creer une liste avec les rats de Mef sur lesquels on affecte l'usinage de traitement</summary>
        /// <param name="mefIdTable">nom de la table temporaire qui contient la liste de Mef qui doit être modifiée</param>
        /// <param name="resultTableName">nom de la table temporaire qui contient le resultat des rats rattachés aux Mef</param>
        /// <returns>chaine de caractères comportant la requete SQL</returns>
        public static string SetRequeteRatPartForMef(string mefIdTable, string resultTableName)
        {
            // Drops the result temp table if it exists, then fills it with the distinct RAT_IDs of
            // rats whose assembly part has a component matching a MEF_ID in mefIdTable. The
            // tempdb.. check means resultTableName is expected to be a # temp table. The text ends
            // with a newline so the next statement starts on its own line.
            return "IF OBJECT_ID('tempdb.." + resultTableName + "') IS NOT NULL DROP TABLE " + resultTableName + "" + Environment.NewLine +
                "select distinct RAT_ID into " + resultTableName + " from ASSEMBLYPART" + Environment.NewLine +
                "join RATTACHMENTPROCESS on RAT_ASP_ID=ASP_ID" + Environment.NewLine +
                "join " + mefIdTable + " on MEF_ID=ASP_PAR_ID_COMPONENT" + Environment.NewLine;
        }

        #region Update

        /// <summary>Renvoie la requete de selection des rats concernés par l'usinage de traitement ou de peinture</summary>
        /// <param name="table">Nom de la table des parts</param>
        /// <param name="column">Nom de la colonne d'usinage de traitement</param>
        /// <param name="bradavan">Liste des id de parts</param>
        /// <param name="affect">Vrai pour une affectation, faux pour une desaffectation</param>
        /// <param name="usiTreatment">à faire avec traitement</param>
        /// <param name="usiPainting">à faire avec peinture</param>
        /// <param name="tableAlias">Alias de la table si table d'un autre type</param>
        /// <param name="resultTableName">Nom de la table des rats rattachés aux Mef</param>
        /// <returns>Texte de la requête SQL</returns>
        private static string SetRequeteUsinage(string table, string column, IEnumerable<int> bradavan, bool affect, bool usiTreatment, bool usiPainting, string tableAlias = null, string resultTableName = null)
        {
            // Without an alias, the table name itself is used as the alias in every generated
            // clause.
            if (tableAlias == null) tableAlias = table;
            StringBuilder sb = new StringBuilder();
            // The treatment branch cross joins the parts table with every rat. The rows are
            // narrowed only by the WHERE clause that SetJointures emits below.
            if (usiTreatment)
            {
                if (affect)
                {
                    // When assigning, CurrentUser.ID is selected twice, which gives four columns
                    // instead of two. The painting branch follows the same rule, so both halves of
                    // a UNION have the same number of columns.
                    sb.AppendLine("SELECT DISTINCT ra.RAT_ID, ra.MSG_ID, " + CurrentUser.ID + "," + CurrentUser.ID);
                }
                else { sb.AppendLine("SELECT DISTINCT ra.RAT_ID, ra.MSG_ID"); }
                sb.AppendLine("FROM " + table + " " + tableAlias + " with(nolock)");
                sb.AppendLine("CROSS JOIN RATTACHMENTPROCESS ra with(nolock)");
                sb.AppendLine("--Pour le traitement");
                sb.AppendLine("LEFT OUTER JOIN ASSEMBLYPART_TREATMENTS with(nolock) ON ASSEMBLYPART_TREATMENTS.ASP_ID = ra.RAT_ASP_ID");
                // Takes the part's treatment from ASSEMBLYPART_TREATMENTS when a row exists, and
                // otherwise uses the rat's own RAT_TRT_ID.
                sb.AppendLine("LEFT OUTER JOIN TREATMENT Treatment_init with(nolock) ON Treatment_init.TRT_ID = ISNULL(ASSEMBLYPART_TREATMENTS.ASP_TRT_TREATMENTS_ID, ra.RAT_TRT_ID)");
                if (resultTableName != null)
                {
                    sb.AppendLine("JOIN " + resultTableName + " res ON res.RAT_ID = ra.RAT_ID --Rats de " + table);
                }
                // SetJointures ends with the WHERE clause, so every condition appended after it
                // starts with AND.
                sb.AppendLine(SetJointures(tableAlias, resultTableName != null ? "res" : null));
                if (affect)
                {
                    // On assignment, a rat is kept only when its treatment has no status or a
                    // status equal to the CHP_ID that CHARGING_PARAM holds for CPM_ID 42 and
                    // CHP_VALUE 0. A rat with no treatment at all also passes, because the left
                    // join yields null.
                    sb.AppendLine("AND (Treatment_init.TRT_CHP_ID_STATUS is null or Treatment_init.TRT_CHP_ID_STATUS = (select CHP_ID from CHARGING_PARAM where CPM_ID = 42 and CHP_VALUE = 0))");
                }
                // For example, {5} gives "AND P.COL = 5" and {5, 8} gives "AND P.COL IN (5,8) ".
                // The IN form uses Append without a newline, so the "and (" that
                // SetConditionFabrication returns follows on the same line after the space.
                if (bradavan.Count() == 1)
                {
                    sb.AppendLine("AND " + tableAlias + "." + column + " = " + bradavan.First());
                }
                else
                {
                    sb.Append("AND " + tableAlias + "." + column + " IN (" + string.Join(",", bradavan) + ") ");
                }
                // When a result table is joined, ChildSubContracting is qualified with "ra".
                // Otherwise it is left unqualified for SQL Server to resolve among the joined
                // tables.
                sb.AppendLine(SetConditionFabrication("ra.RAT", resultTableName != null ? "ra" : null));
                sb.AppendLine("AND ra.RAT_CPY_ID = " + CurrentCompany.ID);
                if (affect)
                {
                    sb.AppendLine("--Affectation par l'utilisateur courant");
                }
            }
            // The painting branch mirrors the treatment branch. The only difference is that the
            // treatment checked is the one referenced by the part's painting.
            if (usiPainting)
            {
                if (usiTreatment)
                {
                    // A plain UNION removes rows that appear in both branches, so a rat matched by
                    // both branches comes out once.
                    sb.AppendLine("UNION");
                }
                if (affect)
                {
                    sb.AppendLine("SELECT DISTINCT ra.RAT_ID, ra.MSG_ID, " + CurrentUser.ID + "," + CurrentUser.ID);
                }
                else { sb.AppendLine("SELECT DISTINCT ra.RAT_ID, ra.MSG_ID"); }
                sb.AppendLine("FROM " + table + " " + tableAlias + " with(nolock)");
                sb.AppendLine("CROSS JOIN RATTACHMENTPROCESS ra with(nolock)");
                // Keeps only the painting with the highest ASP_PAI_CGT_NUM. A rat without a
                // painting gets a null P, and on assignment it passes the null-status test above.
                sb.AppendLine("OUTER APPLY(SELECT TOP 1 PAI.PAI_TRT_ID_1 FROM [dbo].[ASSEMBLYPART_PAINTINGS] APP JOIN PAINTING PAI ON PAI.PAI_ID = APP.ASP_PAI_PAINTINGS_ID");
                sb.AppendLine("WHERE APP.ASP_ID = ra.RAT_ASP_ID ORDER BY APP.ASP_PAI_CGT_NUM DESC) P");
                sb.AppendLine("LEFT OUTER JOIN TREATMENT Treatment_add with(nolock) ON Treatment_add.TRT_ID = P.PAI_TRT_ID_1");
                if (resultTableName != null)
                {
                    sb.AppendLine("JOIN " + resultTableName + " res ON res.RAT_ID = ra.RAT_ID --Rats de " + table);
                }
                sb.AppendLine(SetJointures(tableAlias, resultTableName != null ? "res" : null));
                if (affect)
                {
                    sb.AppendLine("AND (Treatment_add.TRT_CHP_ID_STATUS is null or Treatment_add.TRT_CHP_ID_STATUS = (select CHP_ID from CHARGING_PARAM where CPM_ID = 42 and CHP_VALUE = 0))");
                }
                if (bradavan.Count() == 1)
                {
                    sb.AppendLine("AND " + tableAlias + "." + column + " = " + bradavan.First());
                }
                else
                {
                    sb.Append("AND " + tableAlias + "." + column + " IN (" + string.Join(",", bradavan) + ") ");
                }
                sb.AppendLine(SetConditionFabrication("ra.RAT", resultTableName != null ? "ra" : null));
                sb.AppendLine("AND ra.RAT_CPY_ID = " + CurrentCompany.ID);
                if (affect)
                {
                    sb.AppendLine("--Affectation par l'utilisateur courant");
                }
            }
            // When both usiTreatment and usiPainting are false, this returns an empty string.
            return sb.ToString();
        }

        /// <summary>Renvoie la condition de fabrication reelle du fabricant</summary>
        /// <param name="columnPrefix">Prefixe des colonnes du rat</param>
        /// <param name="alias">Alias de la table portant la sous-traitance</param>
        /// <returns>Texte de la condition SQL</returns>
        private static string SetConditionFabrication(string columnPrefix, string alias = null)
        {
            StringBuilder sb = new StringBuilder();
            // Worked cases: an empty advice is kept. '-A' or '-O' is kept when ChildSubContracting
            // is 2. Any non-empty advice is kept when the value is 0 or 1, and a null value counts
            // as 0. '+A' is always kept. For example, '-O' with a null ChildSubContracting fails
            // the second test but passes the third.
            sb.AppendLine("and (ISNULL(" + columnPrefix + "_PURTIGEST_PURTIADVICE,'') = '' --Condition fabrication reel fabricant");
            sb.AppendLine("or (ISNULL(" + columnPrefix + "_PURTIGEST_PURTIADVICE,'') in('-A','-O') and isnull(" + (alias + ".").If(alias != null).Else("") + "ChildSubContracting,0) = 2)");
            sb.AppendLine("or (ISNULL(" + columnPrefix + "_PURTIGEST_PURTIADVICE,'') <> '' and isnull(" + (alias + ".").If(alias != null).Else("") + "ChildSubContracting,0) in (0, 1))");
            sb.AppendLine("or (ISNULL(" + columnPrefix + "_PURTIGEST_PURTIADVICE,'') = '+A')");
            sb.AppendLine(")");
            return sb.ToString();
        }

        /// <summary>Renvoie les jointures entre le rat, le composant et la table des parts</summary>
        /// <param name="tableAlias">Alias de la table des parts</param>
        /// <param name="resultAlias">Alias de la table des rats rattachés aux Mef</param>
        /// <returns>Texte des jointures SQL</returns>
        private static string SetJointures(string tableAlias, string resultAlias = null)
        {
            StringBuilder sb = new StringBuilder();
            // Goes from the rat to its assembly part and then to the component standard part,
            // aliased MEF. Because both are inner joins, rats without a component drop out.
            sb.AppendLine("JOIN ASSEMBLYPART with(nolock) ON ASSEMBLYPART.ASP_ID = ra.RAT_ASP_ID");
            sb.AppendLine("JOIN STANDARDPART MEF with(nolock) ON MEF.PAR_ID = ASSEMBLYPART.ASP_PAR_ID_COMPONENT");
            // With GestionGuid on, GUID_MEF holds the highest PAR_ID of another standard part
            // sharing MEF's PAR_GUID, or null when there is none.
            if (ValvoNia.Base.Param.GestionGuid)
            {
                sb.AppendLine("--Gestion des Guid");
                sb.AppendLine("OUTER APPLY(SELECT TOP 1 G.PAR_ID AS GUID_PAR_ID");
                sb.AppendLine("FROM STANDARDPART G with(nolock)");
                sb.AppendLine("WHERE G.PAR_GUID = MEF.PAR_GUID");
                sb.AppendLine("AND G.PAR_ID <> MEF.PAR_ID");
                sb.AppendLine("ORDER BY G.PAR_ID DESC");
                sb.AppendLine(") GUID_MEF");
            }
            // Both pattern joins are left joins, so a component without a treatment or painting
            // pattern still yields rows.
            sb.AppendLine("LEFT OUTER JOIN PATTERN_TREATMENT with(nolock) ON PRE_MEF_ID = MEF.PAR_ID");
            sb.AppendLine("LEFT OUTER JOIN PATTERN_PAINTING with(nolock) ON PDP_MEF_ID = MEF.PAR_ID");
            // With a result alias, the clause becomes "WHERE res.RAT_ID = ra.RAT_ID AND
            // alias.PAR_ID = MEF.PAR_ID". Without one, only the part match remains.
            sb.AppendLine("WHERE " + (resultAlias + ".RAT_ID = ra.RAT_ID AND ").If(resultAlias != null).Else("") + tableAlias + ".PAR_ID = MEF.PAR_ID");
            return sb.ToString();
        }

        #endregion Update

        #region Delete

        /// <summary>
        /// Builds and runs one batch. It copies the target rows into #UsinageDesaffecte, then
        /// selects the rats for unassignment inside a transaction. bradavan must hold at least one id,
        /// because an empty list gives "in (  )", which is not valid SQL.
        /// </summary>
        public static void DeleteUsinageTraitementFinition(string table, string column, IEnumerable<int> bradavan, bool usiTreatment, bool usiPainting, string tableAlias = null, HashSet<int> mefIdList = null)
        {
            if (tableAlias == null) tableAlias = table;
            var sb = new StringBuilder();

            string tempMefPartChargingInputFormatListName = null, tempRATcheckedPartres = null;
            // The MEF prelude is added only when pre-assembly is on, a MEF list is given and the
            // table is PARTPARAMETERS. Otherwise tempRATcheckedPartres stays null and
            // SetRequeteUsinage joins no result table.
            if (ValvoNia.Base.Param.bPreAssemblage)
            {
                if (mefIdList != null)
                {
                   if (table == "PARTPARAMETERS")
                    {
                        tempMefPartChargingInputFormatListName = "#tempMefPartChargingInputFormatListName";
                        tempRATcheckedPartres = "#checkedPartRessourcesRatList";
                        sb.Append(SetRequeteRatPartForMef(tempMefPartChargingInputFormatListName, tempRATcheckedPartres));
                    }                   
                }
            }

            sb.AppendLine("--Declaration des variables");
            sb.AppendLine();
            // With XACT_ABORT off, a statement error does not end the batch, so execution reaches
            // the @@ERROR test. @@ERROR holds the status of the statement executed just before it,
            // which is the selection from SetRequeteUsinage.
            sb.AppendLine("SET XACT_ABORT OFF;");
            sb.AppendLine("BEGIN TRANSACTION;");
            sb.AppendLine();
            sb.AppendLine("IF OBJECT_ID('tempdb..#UsinageDesaffecte') IS NOT NULL DROP TABLE #UsinageDesaffecte");
            // Copies every matching row of the parts table into #UsinageDesaffecte. The temp table
            // is dropped first, so repeated runs on one connection start from an empty copy.
            sb.AppendLine("SELECT " + tableAlias + ".* INTO #UsinageDesaffecte");
            sb.AppendLine("FROM " + table + " " + tableAlias + " with(nolock)");
            if (bradavan.Count() == 1)
            {
                sb.AppendLine("WHERE " + tableAlias + "." + column + " = " + bradavan.First());
            }
            else
            {
                sb.Append("WHERE " + tableAlias + "." + column + " in ( " + string.Join(",", bradavan) + " )");
            }
            sb.AppendLine(";");
            sb.AppendLine("--RATTACHMENTPROCESS ");
            sb.AppendLine("--Desaffectation de l'usinage");
            sb.AppendLine();
            // affect is false here, so each branch selects only RAT_ID and MSG_ID and adds no
            // status filter.
            sb.AppendLine(SetRequeteUsinage(table, column, bradavan, false, usiTreatment, usiPainting, tableAlias, tempRATcheckedPartres));
            sb.AppendLine("IF @@ERROR = 0 COMMIT TRANSACTION;");
            sb.AppendLine("ELSE ROLLBACK TRANSACTION;");
            sb.AppendLine();
            // XACT_ABORT is set back on at the end of the batch for the rest of the session.
            sb.AppendLine("SET XACT_ABORT ON;");
            var cmdEventView = ConnexionManager.PlmMain.GetCommand(sb.ToString());

            // The name is set only when the prelude was added, so the id list is bound exactly
            // when the SQL refers to it. The cast throws InvalidCastException if PlmMain is not a
            // ConnectionMsSqlBase.
            if (tempMefPartChargingInputFormatListName != null)
            {
               ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmdEventView, mefIdList, tempMefPartChargingInputFormatListName);
            }

            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmdEventView,false);
        }

        #endregion Delete

        /// <summary>
        /// Builds the assignment selection for treatment, painting or both, and runs it. bradavan must
        /// not be empty, for the same reason as in the delete.
        /// </summary>
        public static void AffecteUsinageTraitementFinition(string table, string column, IEnumerable<int> bradavan, bool usiTreatment, bool usiPainting, string tableAlias = null, HashSet<int> mefIdList = null)
        {
            // sql starts as null. C# treats null as empty in concatenation, so += and the + below
            // produce just the text without "null".
            string tempMefPartChargingInputFormatListName = null, tempRATcheckedPartres = null;
            string sql = null;
            if (ValvoNia.Base.Param.bPreAssemblage)
            {
                if (mefIdList != null)
                {
                    if (table == "PARTPARAMETERS")
                    {
                        tempMefPartChargingInputFormatListName = "#tempMefPartChargingInputFormatListName" ;
                        tempRATcheckedPartres = "#checkedPartRessourcesRatList";
                        sql += SetRequeteRatPartForMef(tempMefPartChargingInputFormatListName, tempRATcheckedPartres);
                    }
                   
                }
            }
           

            sql = sql  + "--Declaration des variables" + Environment.NewLine;
            // Unlike the delete, this batch has no transaction wrapper and no snapshot table.
            // affect is true, so the selection carries the two CurrentUser.ID columns and the
            // status filter.
            DbCommand cmdEventView = ConnexionManager.PlmMain.GetCommand(sql + SetRequeteUsinage(table, column, bradavan, true, usiTreatment, usiPainting, tableAlias, tempRATcheckedPartres));
            if (tempMefPartChargingInputFormatListName != null)
            {
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmdEventView, mefIdList, tempMefPartChargingInputFormatListName);
            }

            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmdEventView , false);
        }

        /// <summary>Indique s'il existe des usinages de traitements ou de peinture pour cette compagnie</summary>
        /// <param name="iIdCompany">Id de la compagnie</param>
        /// <returns>Vrai si des usinages existent</returns>
        public static bool HasRow(int iIdCompany)
        {
            string Sql = null;
            var cmd = default(DbCommand);
            var val = false;
            // The company id is bound as a parameter. TOP 1 means at most one row is read, which
            // is enough for the HasRows test.
            Sql = "SELECT TOP 1 * FROM CompanyTreatment_Treatment_Tooling" + Environment.NewLine;
            Sql += "WHERE CPYT_CPY_ID = @CPYT_CPY_ID" + Environment.NewLine;
            Sql += "ORDER BY CPYT_CPY_ID";
            cmd = ConnexionManager.PlmMain.GetCommand(Sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CPYT_CPY_ID", DbType.Int32, iIdCompany);
            // GetReader runs outside the try, so if it throws nothing needs closing. Once a reader
            // exists, the finally block closes and disposes it even when HasRows throws.
            var reader = ConnexionManager.PlmMain.GetReader(cmd);
            try
            {
                val = reader.HasRows;
            }
            finally { reader.Close(); reader.Dispose(); }
            return val;
        }

        /// <summary>
        /// delete All
        /// </summary>
        public static void DeleteAll()
        {
            // Clears the whole table through the connection, with no company filter.
            ConnexionManager.PlmMain.DeleteAll(Table.Treatment_Tooling.Nom);
        }

        /// <summary>
        /// NbrEnr
        /// </summary>
        /// <returns>Int</returns>
        public static int NbEnregistrement()
        {
            // Counts every row of the table through the connection, with no company filter.
            return ConnexionManager.PlmMain.GetRowCount(Table.Treatment_Tooling.Nom);
        }

        public static void Save(Treatment_Tooling_Table tblTreatmentTooling)
        {
            // Saves through the shared adapter, whose commands come from the most recent read. The
            // table should come from that same read, or its changes are applied through another
            // query's adapter.
            ConnexionManager.PlmMain.SaveTable(adapter, tblTreatmentTooling);
        }
    }
}
