/*
 * Loads price enquiry rows into PriceEnquiry_Table objects, saves them back, works out automatic
 * enquiry numbers, and builds the command that unlinks enquiries from subcontracting transactions.
 * Every method that takes a connection falls back to ConnexionManager.Default when given null.
 * Most readers build their SELECT text through SqlQueryExpand, adding a join or WHERE fragment of
 * their own, then bind parameters and fill the table. Nearly every reader also stores its data
 * adapter in the shared static _da, and Save writes through that adapter. Save therefore depends
 * on which read ran last. Most failures are caught and turned into null, an empty string, zero or
 * -1 rather than thrown.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Single;
using NormeLin.Base.Filter;
using VelviLor;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.PriceEnquiry
{
    /// <summary>
    /// Static entry point for price enquiry data access; it has no instance state, only the single
    /// adapter field shared by all callers.
    /// </summary>
    public static class PriceEnquiry_Factory
    {
        /// <summary>
        /// Adapter from the latest reading call; every query method except
        /// GetNextPriceEnquiryNumber, GetDeleteByIdsCommand and DeleteByIds overwrites it. Save
        /// reuses it, so a table should be saved before another read replaces the adapter that
        /// filled it.
        /// </summary>
        private static DbDataAdapter _da;

        #region Method

        #region GetAll
        /// <summary>
        /// Fills the table from the stored procedure PriceEnquiry_GetAll and keeps its adapter in
        /// _da for a later Save.
        /// </summary>
        public static PriceEnquiry_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new PriceEnquiry_Table(cnxObject.GetSPAll("PriceEnquiry_GetAll", ref _da));
        }
        #endregion

        #region GetById
        /// <summary>
        /// Runs PriceEnquiry_GetById with the id bound under FilterPriceEnquiry.idPriceEnquiry; the
        /// result is a table that may hold no row, not null, when the id does not exist.
        /// </summary>
        public static PriceEnquiry_Table GetById(int idPriceEnquiry, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new PriceEnquiry_Table(cnxObject.GetSPById("PriceEnquiry_GetById", FilterPriceEnquiry.idPriceEnquiry, idPriceEnquiry, ref _da));
        }
        #endregion

        #region Get
        /// <summary>
        /// Returns a table with the enquiry columns but no rows, typically filled by the caller and
        /// then written with Save, which uses the adapter captured here.
        /// </summary>
        public static PriceEnquiry_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new PriceEnquiry_Table(cnxObject.GetEmptyDataTable("PriceEnquiry_GetEmptyTable", ref _da));
        }
        #endregion

        #region GetPriceEnquiries
        /// <summary>
        /// Récupérer les données des demandes de prix
        /// </summary>
        /// <param name="companyId">Filtre des demandes de prix par identifiant de la société</param>
        /// <param name="contractId">Filtre des demandes de prix par identifiant du contrat</param>
        /// <param name="projectId">Filtre des demandes de prix par identifiant du projet</param>
        /// <returns>Table des demandes de prix</returns>
        public static PriceEnquiry_Table GetPriceEnquiries(
            int companyId = -1, int contractId = -1, int projectId = -1, PriceEnquiryStatusFilter priceEnquiryStatusFilter = PriceEnquiryStatusFilter.None,
            PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter = PriceEnquiryProductionChangeFilter.None, PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None, ConnectionFlavorBase cnxObject = null)
        {
            // The three ids are bound as integer parameters whatever their value, including the -1
            // defaults; the status and production-change enums shape the SQL text itself through
            // SqlQueryExpand.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable table = null;
            try
            {
                string additionalSqlQuery = "NULL";
                string cmdText = SqlQueryExpand(priceEnquiryStatusFilter, priceEnquiryProductionChangeFilter, priceEnquiryExpandMode, null, null, additionalSqlQuery);
                DbCommand cmd = cnxObject.GetCommand(cmdText);
                cnxObject.AddIntParameter(cmd, FilterPriceEnquiry.IdCompany, companyId);
                cnxObject.AddIntParameter(cmd, FilterPriceEnquiry.IdContract, contractId);
                cnxObject.AddIntParameter(cmd, FilterProject.idProject, projectId);
                _da = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
                return new PriceEnquiry_Table(table);
            }
            catch
            {
                // Any failure, from building the command to reading, yields null with no log
                // entry, so callers must test for null as well as for an empty table.
                return null;
            }
        }
        #endregion

        #region GetByIds
        /// <summary>
        /// Renvoi la table des demandes de prix correspondant aux identifiants spécifiés.
        /// </summary>
        /// <param name="penIds">Les identifiants des demandes de prix dont il faut renvoyer les informations.</param>
        /// <returns>Une table de demandes de prix.</returns>
        public static PriceEnquiry_Table GetByIds(HashSet<int> penIds, PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable table = null;
            try
            {
                // A null or empty set returns null before any SQL is built, which callers see the
                // same way as a failed query.
                if (penIds == null || !penIds.Any()) return null;
                int? oneIdValue = null;
                // A single id is bound as a plain integer parameter; several ids go through a
                // table-valued parameter, which only the SQL Server connection type offers.
                if (penIds != null && penIds.Count == 1) oneIdValue = penIds.First();
                string additionalSqlJoinFragment = null;
                string additionalSqlWhereCondition = null;
                if (oneIdValue != null) 
                {
                    // The string starts as null; concatenating onto null yields just the literal,
                    // so the fragment becomes exactly this condition. Example: {42} gives a WHERE
                    // ending "AND (dbo.PriceEnquiry.PenId = @Id)".
                    additionalSqlWhereCondition += "AND (dbo.PriceEnquiry.PenId = @Id)";
                }
                else
                {
                    // Example: {42, 57} produces no WHERE condition; the inner join on @IdTab
                    // keeps only enquiries whose PenId is in the list.
                    additionalSqlJoinFragment += "JOIN @IdTab IdTab ON IdTab.ID = dbo.PriceEnquiry.PenId";
                }
                // Status and production filters are passed as None, so only the id restriction and
                // the requested expansion columns shape the query.
                string cmdText = SqlQueryExpand(
                    PriceEnquiryStatusFilter.None, PriceEnquiryProductionChangeFilter.None, priceEnquiryExpandMode, null, additionalSqlJoinFragment, additionalSqlWhereCondition);
                DbCommand cmd = cnxObject.GetCommand(cmdText);
                if (oneIdValue != null)
                    cnxObject.AddIntParameter(cmd, FilterPriceEnquiry.idPriceEnquiry, oneIdValue.Value);
                else if (cnxObject is ConnectionMsSqlBase connexionMsSql)
                    connexionMsSql.AddIdListParameter(cmd, new HashSet<int>(penIds), "@IdTab");
                else
                    throw new ArgumentOutOfRangeException("Expects a connexion with type SQL-Server");

                // The fill replaces _da, so a later Save writes through the adapter built for this
                // id-filtered command.
                _da = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
                return new PriceEnquiry_Table(table);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region GetByPriceEnquiryDetailIds
        /// <summary>
        /// Renvoi la table des demandes de prix correspondant aux identifiants des articles spécifiés.
        /// </summary>
        /// <param name="pendIds">Les identifiants des articles des demandes de prix dont il faut renvoyer les informations.</param>
        /// <returns>Une table de demandes de prix.</returns>
        public static PriceEnquiry_Table GetByPriceEnquiryDetailIds(
            HashSet<int> pendIds, PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable table = null;
            try
            {
                // Null or empty detail id sets return null without querying.
                if (pendIds == null || !pendIds.Any()) return null;

                int? oneIdValue = null;
                if (pendIds != null && pendIds.Count == 1) oneIdValue = pendIds.First();
                string cmdText = "";
                string additionalSqlJoinFragment = null;
                string additionalSqlWhereCondition = null;
                if (oneIdValue != null)
                {
                    cmdText += "@Id";
                    // One detail id filters directly on dbo.PriceEnquiryDetail.PendId; several ids
                    // join @IdTab on that same column.
                    additionalSqlWhereCondition += "AND (dbo.PriceEnquiryDetail.PendId = @Id)";
                }
                else
                {
                    cmdText += "IdTab.ID";
                    additionalSqlJoinFragment += "JOIN @IdTab IdTab ON IdTab.ID = dbo.PriceEnquiryDetail.PendId";
                }

                // Named arguments leave the select fragment empty, so only the join or WHERE
                // fragment chosen above is added to the base query.
                cmdText += SqlQueryExpand(PriceEnquiryStatusFilter.None,
                                          PriceEnquiryProductionChangeFilter.None,
                                          priceEnquiryExpandMode,
                                          additionalSqlJoinFragment: additionalSqlJoinFragment,
                                          additionalSqlWhereCondition: additionalSqlWhereCondition);
                DbCommand cmd = cnxObject.GetCommand(cmdText);
                if (oneIdValue != null)
                    cnxObject.AddIntParameter(cmd, FilterPriceEnquiry.idPriceEnquiry, oneIdValue.Value);
                else if (cnxObject is ConnectionMsSqlBase connexionMsSql)
                    connexionMsSql.AddIdListParameter(cmd, new HashSet<int>(pendIds), "@IdTab");
                else
                    throw new ArgumentOutOfRangeException("Expects a connexion with type SQL-Server");

                // The adapter built here becomes the one Save will use.
                _da = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
                return new PriceEnquiry_Table(table);
            }
            catch
            {
                // Errors are swallowed and reported only as a null table.
                return null;
            }
        }
        #endregion

        #region GetByPurchaseRequestDetailIds
        /// <summary>
        /// Renvoi la table des demandes de prix correspondant aux identifiants des articles spécifiés.
        /// </summary>
        /// <param name="pudIds">Les identifiants des articles des besoins dont il faut renvoyer les informations.</param>
        /// <returns>Une table de demandes de prix.</returns>
        public static PriceEnquiry_Table GetByPurchaseRequestDetailIds(
            HashSet<int> pudIds, PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable table = null;
            try
            {
                // Null or empty purchase request detail id sets return null without querying.
                if (pudIds == null || !pudIds.Any()) return null;

                int? oneIdValue = null;
                if (pudIds != null && pudIds.Count == 1) oneIdValue = pudIds.First();
                string cmdText = "";
                string additionalSqlJoinFragment = null;
                string additionalSqlWhereCondition = null;
                if (oneIdValue != null)
                {
                    cmdText += "@Id";
                    // The single-id path compares dbo.PriceEnquiryDetail.PurchaseRequestDetailId
                    // to @Id; the multi-id path joins the same column to @IdTab.
                    additionalSqlWhereCondition += "AND (dbo.PriceEnquiryDetail.PurchaseRequestDetailId = @Id)";
                }
                else
                {
                    cmdText += "IdTab.ID";
                    additionalSqlJoinFragment += "JOIN @IdTab IdTab ON IdTab.ID = dbo.PriceEnquiryDetail.PurchaseRequestDetailId";
                }

                // Only the expansion mode and the detail-id fragment vary; status and production
                // filters stay None.
                cmdText += SqlQueryExpand(PriceEnquiryStatusFilter.None, PriceEnquiryProductionChangeFilter.None,
                                          priceEnquiryExpandMode,
                                          additionalSqlJoinFragment: additionalSqlJoinFragment,
                                          additionalSqlWhereCondition: additionalSqlWhereCondition);
                DbCommand cmd = cnxObject.GetCommand(cmdText);
                if (oneIdValue != null)
                    cnxObject.AddIntParameter(cmd, FilterPriceEnquiry.idPriceEnquiry, oneIdValue.Value);
                else if (cnxObject is ConnectionMsSqlBase connexionMsSql)
                    connexionMsSql.AddIdListParameter(cmd, new HashSet<int>(pudIds), "@IdTab");
                else
                    throw new ArgumentOutOfRangeException("Expects a connexion with type SQL-Server");

                // The fill stores this command's adapter in _da for a later Save.
                _da = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
                return new PriceEnquiry_Table(table);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Pour un seul enregistrement
        public static PriceEnquiry_Table GetByNumber(int cpyId, string number, PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable table = null;
            try
            {
                // A null or empty number returns null without building a command.
                if (string.IsNullOrEmpty(number)) return null;
                string additionalSqlWhereCondition = "AND (dbo.PriceEnquiry.PenNumber = @PriceEnquiryNumber)";
                string cmdText = SqlQueryExpand(PriceEnquiryStatusFilter.None, PriceEnquiryProductionChangeFilter.None, priceEnquiryExpandMode, null, null, additionalSqlWhereCondition);
                DbCommand cmd = cnxObject.GetCommand(cmdText);
                // Both the number and the company id are bound as parameters; the WHERE text added
                // through SqlQueryExpand compares only the number.
                cnxObject.AddStringParameter(cmd, FilterPriceEnquiry.priceEnquiryNumber, number);
                cnxObject.AddIntParameter(cmd, FilterPriceEnquiry.IdCompany, cpyId);
                _da = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
                return new PriceEnquiry_Table(table);
            }
            catch (Exception ex)
            {
                // Unlike the id-based readers, this one logs the exception before returning null.
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
        }
        #endregion

        #region PriceEnquiry Links
        /// <summary>
        /// Retourne les infos des liens de la demande de prix par les identifiants des demandes de prix.
        /// </summary>
        /// <param name="penIds">Les identifiants des demandes de prix à interroger</param>
        /// <returns>Retourne la table des demandes de prix</returns>
        public static PriceEnquiry_Table GetPriceEnquiryLinks(HashSet<int> penIds, ConnectionFlavorBase cnxObject = null)
        {
            // The query reads through a table-valued parameter, so only a ConnectionMsSqlBase
            // connection is accepted; any other type reaches the throw below and ends as a logged
            // null.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            try
            {
                SP_DataTable table = null;
                if (cnxObject is ConnectionMsSqlBase connexionMsSql)
                {
                    // Builds per-enquiry messages: when the view row has no purchase request the
                    // text names the missing request number, and the subcontracting text combines
                    // agency and supplier suffix or code with the transaction number.
                    string cmdText =
@"
SELECT  PRN.PeId,
        CASE WHEN PRN.PurchaseRequestId IS NULL
        THEN CONCAT('La demande d''achat N°', POR.PorNumber, ' est manquante')
             ELSE ''
        END PurchaseRequestNumber,
        CONCAT(COALESCE(AGA.AgaSuffix, AGA.AgaCode), ' (', COALESCE(SUP.SupSuffix, SUP.SupCode), ')', ' : La sous-traitance N°', SUT.SubNumber, ' est manquante') SubcontractingNumber,
                        SELECT p.PeId
                        FROM PeRequestIdPriceView_DC p
                        WHERE p.SubId = SUB.SubId
        END PriceEnquiryNumber
FROM    PriceEnquiryPriceEnquiryRequestView_DC PRN
        LEFT JOIN dbo.PurchaseRequest POR ON POR.PurchaseRequestId = PRN.PurchaseRequestId
        LEFT JOIN dbo.Subcontracting SUB ON SUB.SubId = PRN.SubId
        LEFT JOIN dbo.Supplier SUP ON SUP.SupId = SUB.SupId
        LEFT JOIN dbo.Agency AGA ON AGA.AgaId = SUB.AgaId
       LEFT JOIN dbo.SubcontractingTransaction SUT ON SUT.SubId = SUB.SubId
WHERE   PRN.PeId IN (SELECT * FROM @IdTab)
";
                    DbCommand cmd = cnxObject.GetCommand(cmdText);
                    // The caller's set is passed as-is; a null set is not checked here and any
                    // resulting failure is caught and logged.
                    connexionMsSql.AddIdListParameter(cmd, penIds, "@IdTab");
                    _da = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
                }
                else throw new ArgumentOutOfRangeException("Expects a connexion with type SQL-Server");
                // The table is returned even when it has no rows; null comes back only through the
                // catch.
                return new PriceEnquiry_Table(table);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
            // Reached only after a logged exception.
            return null;
        }
        #endregion

        #region Utilitaires
        /// <summary>
        /// Deletes every row of the PriceEnquiry table through the connection helper, with no
        /// filter and no try/catch, so failures reach the caller.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll("PriceEnquiry");
        }

        /// <summary>
        /// Counts rows in the PriceEnquiry table as a whole, ignoring company or status.
        /// </summary>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount("PriceEnquiry");
        }

        /// <summary>
        /// Writes inserts, updates and deletes of the table through the shared _da, so the table
        /// should come from the read that last set that adapter.
        /// </summary>
        public static void Save(PriceEnquiry_Table tblPriceEnquiry, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.SaveTable(_da, tblPriceEnquiry);
        }
        #endregion

        #region AutoNumber
        public static string GetPriceEnquiryAutoNumber(int cpyId, DateTime priceEnquiryDate, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Stays empty when the company has no numbering row, its schema is blank, or an
            // ordinary exception occurs.
            string result = string.Empty;
            try
            {
                SP_DataTable tbl = null;
                DbCommand cmd;
                cmd = cnxObject.GetCommand("PriceEnquiryAutoNumber_GetByIdCompany");
                cnxObject.AddIntParameter(cmd, "PriceEnquiryAutoNumber.CpyId", cpyId);
                // Reads the company's numbering row; only the first row's PeaNum column is used as
                // the number schema.
                _da = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);
                if (tbl != null && tbl.Rows.Count > 0)
                {
                    string numSchema = tbl.Rows[0]["PeaNum"].ToStringValue();
                    if (!string.IsNullOrWhiteSpace(numSchema))
                    {
                        int currentYear = 0;
                        // The year filter is applied only when the schema contains the token
                        // ROULEMENT&ANNEE; otherwise year stays 0 and GetNextPriceEnquiryNumber
                        // counts across all years.
                        if (numSchema.IndexOf("ROULEMENT&ANNEE") >= 0)
                            currentYear = priceEnquiryDate.Year;
                        int nextNumber = GetNextPriceEnquiryNumber(cpyId, currentYear, cnxObject);
                        // The helper combines the schema, the counter value and the enquiry date
                        // into the final number text.
                        result = NormeLin.Base.Stock.Helper.GetAutoNumber(numSchema, nextNumber, priceEnquiryDate);
                    }
                }
            }
            catch (LogicException exLo)
            {
                // Logic exceptions are logged and then thrown again so the caller still sees them;
                // every other exception is logged and the empty result returned.
                ValvoNia.Base.Log.WriteLog(exLo);
                throw exLo;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
            return result;
        }

        public static int GetNextPriceEnquiryNumber(int cpyId, int year, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The company id is written into the SQL text as a LIKE pattern on the enquiry number;
            // the value is an int, so the text holds only digits and a possible minus sign.
            string filterYear = string.Format(" AND (COALESCE(dbo.PriceEnquiry.PenNumber, '') LIKE '%{0}%') ", cpyId);
            // Any year of 2000 or less, including the 0 sent by GetPriceEnquiryAutoNumber, skips
            // the year condition. Example: a year of 2001 or later appends a YEAR(PenDate)
            // comparison with that value.
            if (year > 2000)
                filterYear += string.Format(" AND (YEAR(dbo.PriceEnquiry.PenDate) = {0}) ", year);
            // The scalar is the highest PenNumNumber among matching enquiries, or 0 when there is
            // none, plus a stored start value with its increment from PriceEnquiryMemory, which
            // applies only while no matching enquiry exists.
            string cmdText =
              "SELECT ISNULL( "
            + "       (SELECT TOP 1 CAST(dbo.PriceEnquiry.PenNumNumber AS INT) FROM dbo.PriceEnquiry " + filterYear + " ORDER BY dbo.PriceEnquiry.PenNumNumber DESC), 0) "
            + "  + (SELECT TOP 1 (CAST(COALESCE(dbo.PriceEnquiryMemory.PemNumber, '0') AS INT) + COALESCE(dbo.PriceEnquiryMemory.PemNumberIncrement, 0)) FROM dbo.PriceEnquiryMemory " + filterYear
            + " AND NOT EXISTS (SELECT 1 FROM dbo.PriceEnquiry " + filterYear + ")) ";
            // The scalar goes through the ToInt32 extension with 1 as its argument; this method
            // has no try/catch, so command errors propagate.
            return cnxObject.GetCommand(cmdText).ExecuteScalar().ToInt32(1);
        }
        #endregion

        #region Delete
        /// <summary>
        /// Despite the name this builds, without running, an UPDATE that clears PenId on
        /// subcontracting transactions linked to the given enquiries through the request view; the
        /// enquiry rows themselves are untouched.
        /// </summary>
        public static DbCommand GetDeleteByIdsCommand(HashSet<int> penIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            // Null or empty sets skip building and return null.
            if (penIds != null && penIds.Any())
            {
                try
                {
                    string cmdText =
                       @"
UPDATE  dbo.SubcontractingTransaction
SET     PenId = NULL
FROM    dbo.SubcontractingTransaction
JOIN    dbo.PriceEnquiryPriceEnquiryRequestView_DC PePe ON PePe.SubId = dbo.SubcontractingTransaction.SubId
        AND PePe.PeId= dbo.SubcontractingTransaction.PenId
WHERE   PePe.PeId IN (SELECT * FROM @IdTab)
                ";
                    DbCommand cmd = cnxObject.GetCommand(cmdText);
                    // The @IdTab table parameter is supported only on ConnectionMsSqlBase; other
                    // connection types throw, and the catch below logs it and returns null.
                    if (cnxObject is ConnectionMsSqlBase connexionMsSql)
                        connexionMsSql.AddIdListParameter(cmd, penIds, "@IdTab");
                    else
                        throw new ArgumentOutOfRangeException("Expects a connexion with type SQL-Server");
                    return cmd;
                }
                catch (Exception ex)
                {
                    ValvoNia.Base.Log.WriteLog(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the command from GetDeleteByIdsCommand and returns the count reported by
        /// ExecDbCommandNonQuery; -1 signals an exception that was caught and logged.
        /// </summary>
        public static int DeleteByIds(HashSet<int> penIds, ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                if (cnxObject == null) cnxObject = ConnexionManager.Default;
                // The command may be null for an empty set or a failed build; what
                // ExecDbCommandNonQuery does with null is decided by that helper.
                DbCommand cmd = GetDeleteByIdsCommand(penIds, cnxObject);
                return cnxObject.ExecDbCommandNonQuery(cmd, false);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
            return -1;
        }
        #endregion

        #region Method
        #region Data Update Utilities
        /// <summary>
        /// Renvoi le nombre de demandes de prix dont l'indicateur de changement sur le prix de production est activé
        /// </summary>
        public static int GetPriceEnquiriesChangedByProductionIndicator(int companyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Stays 0 when the query fails or returns no row, so a failure looks the same as a
            // zero count.
            int result = 0;
            try
            {
                SP_DataTable table = null;
                string countColumnName = "PriceContemporaryCount";
                // The company condition is added only for a positive companyId; the default -1 or
                // 0 counts enquiries of all companies.
                string cmdText = $"SELECT COUNT(dbo.PriceEnquiry.PenId) AS {countColumnName} FROM dbo.PriceEnquiry WHERE (dbo.PriceEnquiry.PenProductionPriceChange = @IsPriceCallTrue){(companyId > 0 ? " AND (dbo.PriceEnquiry.CpyId = @CpyId)" : "")}";
                DbCommand cmd = cnxObject.GetCommand(cmdText);
                // The flag value 1 is bound as a parameter, so only rows whose
                // PenProductionPriceChange equals 1 are counted.
                cnxObject.AddIntParameter(cmd, "IsPriceCallTrue", 1);
                if (companyId > 0) cnxObject.AddIntParameter(cmd, "CpyId", companyId);
                // Even this count query replaces _da, so a Save after it would use the adapter of
                // the count rather than of an enquiry table.
                _da = cnxObject.GetSPTableEtDataAdapter(cmd, ref table, false, false);
                if (table != null && table.Rows.Count > 0) result = table.Rows[0][countColumnName].ToInt32();
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
            }
            return result;
        }
        #endregion
        #region LockRequest
        /// <summary>
        /// Returns SQL text for the caller to run, selecting PenId of enquiries whose status is at
        /// or above Validated that still have a non-cancelled detail line matching the given StaId.
        /// </summary>
        public static string GetLockRequestFromStaId(int staId)
        {
            // The status threshold and staId are inserted as integer text; the Stock table is
            // joined twice, first on DorrevikId then on DorrevikCode, so any stock row sharing the
            // code of the detail's item can match.
            return string.Empty +
            "SELECT L.PenId " + Environment.NewLine +
            "FROM dbo.PriceEnquiry L " + Environment.NewLine +
            "JOIN dbo.PriceEnquiryDetail LD ON L.PenId = LD.PenId " + Environment.NewLine +
            "JOIN dbo.Stock RD ON LD.DorrevikId = RD.DorrevikId " + Environment.NewLine +
            "JOIN dbo.Stock S ON RD.DorrevikCode = S.DorrevikCode " + Environment.NewLine +
            "WHERE L.PenStatus >= " + (int)PriceEnquiryStatusValue.Validated + Environment.NewLine +
            "AND S.StaId = " + staId.ToString() + Environment.NewLine +
            "AND (LD.PEDetailCanceled IS NULL OR LD.PEDetailCanceled = 0)" + Environment.NewLine;
        }
        #endregion
        #endregion

        #region SQL Command
        /// <summary>
        /// Construit la requête de sélection des demandes de prix, en y incluant au besoin
        /// les demandes d'achat et les sous-traitances liées
        /// </summary>
        private static string SqlQueryExpand(
            PriceEnquiryStatusFilter priceEnquiryStatusFilter, PriceEnquiryProductionChangeFilter productionIndicatorFilter, PriceEnquiryExpandMode priceEnquiryExpandMode,
            string additionalSqlSelectFragment = null, string additionalSqlJoinFragment = null, string additionalSqlWhereCondition = null)
        {
            // Each expansion flag is tested on its own, so a mode with both flags adds both sets
            // of columns and joins.
            bool createPurchaseRequestIdTab = priceEnquiryExpandMode.HasFlag(PriceEnquiryExpandMode.IdPurchaseRequest);
            bool createSubcontractingIdTab = priceEnquiryExpandMode.HasFlag(PriceEnquiryExpandMode.IdSubcontracting);

            string sqlCmdText = "";
            // All enquiry columns come first; extra columns follow in a fixed order, purchase
            // request, then subcontracting, then the caller's fragment.
            sqlCmdText += "SELECT dbo.PriceEnquiry.*" + Environment.NewLine;
            if (createPurchaseRequestIdTab)
            {// demande d'achat
                sqlCmdText += ", PRN_POR.PurchaseRequestId" + Environment.NewLine;
                sqlCmdText += ", POR.PorNumber" + Environment.NewLine;
            }
            if (createSubcontractingIdTab)
            {// sous-traitance
                sqlCmdText += ", PRN_SUB.SubId" + Environment.NewLine;
                sqlCmdText += ", SUB.SupId" + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(additionalSqlSelectFragment))
                sqlCmdText += additionalSqlSelectFragment + Environment.NewLine;

            sqlCmdText += "FROM dbo.PriceEnquiry" + Environment.NewLine;
            if (createPurchaseRequestIdTab)
            {// demande d'achat
                // The view is left-joined only on rows that carry a purchase request, so enquiries
                // without one keep a row with null request columns; an enquiry with several such
                // view rows appears once per row.
                sqlCmdText += "LEFT JOIN dbo.PriceEnquiryPriceEnquiryRequestView_DC PRN_POR ON PRN_POR.PeId = dbo.PriceEnquiry.PenId AND PRN_POR.PurchaseRequestId IS NOT NULL" + Environment.NewLine;
                sqlCmdText += "LEFT JOIN dbo.PurchaseRequest POR ON POR.PurchaseRequestId = PRN_POR.PurchaseRequestId" + Environment.NewLine;
            }
            if (createSubcontractingIdTab)
            {// sous-traitance
                // Same pattern for subcontracting: rows with a SubId only, left-joined so
                // enquiries without subcontracting still appear.
                sqlCmdText += "LEFT JOIN dbo.PriceEnquiryPriceEnquiryRequestView_DC PRN_SUB ON PRN_SUB.PeId = dbo.PriceEnquiry.PenId AND PRN_SUB.SubId IS NOT NULL" + Environment.NewLine;
                sqlCmdText += "LEFT JOIN dbo.Subcontracting SUB ON SUB.SubId = PRN_SUB.SubId" + Environment.NewLine;
            }
            // The caller's join comes after the expansion joins, so it can refer to
            // dbo.PriceEnquiry and the aliases above.
            if (!string.IsNullOrEmpty(additionalSqlJoinFragment))
                sqlCmdText += additionalSqlJoinFragment + Environment.NewLine;

            // The always-true condition lets every later filter, including the callers' fragments,
            // begin with AND.
            sqlCmdText += "WHERE (1 = 1)" + Environment.NewLine;

            if (priceEnquiryStatusFilter != PriceEnquiryStatusFilter.None)
            {
                // The status filter is turned into a list of status values written as integers.
                // Example: two values a and b give "AND (dbo.PriceEnquiry.PenStatus IN (a, b))".
                List<PriceEnquiryStatusValue> priceEnquiryStatusValues = ZalneBex.Enums.EnumExtensions.ToPriceEnquiryStatusList(priceEnquiryStatusFilter);
                sqlCmdText += " AND (dbo.PriceEnquiry.PenStatus IN ("
                    + string.Join(", ", priceEnquiryStatusValues.Select(sta => (int)sta))
                    + "))" + Environment.NewLine;
            }
            if (productionIndicatorFilter != PriceEnquiryProductionChangeFilter.None)
            {
                // The production-change filter is expanded the same way into an integer IN list on
                // PenProductionPriceChange.
                List<PriceEnquiryProductionChange> filterProductionChanges =
                    ZalneBex.Enums.EnumExtensions.ToPriceEnquiryProductionChangeList(productionIndicatorFilter);
                sqlCmdText += " AND (dbo.PriceEnquiry.PenProductionPriceChange IN ("
                    + string.Join(", ", filterProductionChanges.Select(prd => (int)prd))
                    + "))" + Environment.NewLine;
            }
            // The caller's condition is appended last, so it must start with AND to follow the
            // previous line.
            if (!string.IsNullOrEmpty(additionalSqlWhereCondition))
                sqlCmdText += additionalSqlWhereCondition + Environment.NewLine;
            return sqlCmdText;
        }
        #endregion
        #endregion
    }
}
