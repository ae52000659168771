/*
 * Builds and runs SQL about carriages and their links to packages, shipments and shipment details.
 * Results come back as Carriage_Table wrappers, raw readers, DataTables, or prepared DbCommand
 * objects that the caller executes. Reads either call a stored procedure by name or assemble query
 * text, often starting from the CARRIAGE_FILTER common table expression from
 * CommonWhereClausesGetByMefId and then selecting carriages whose CAR_ID is in it. Most loads
 * store their adapter in the one static dataAdapter field, and Save writes a table through
 * whatever adapter is stored there, so a save must follow the load of that table with no other
 * load in between. A null connection argument usually falls back to ConnexionManager.PlmMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;

namespace NormeLin.Plm.Ship.Carriage
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
    /// <summary>
    /// All members are static, so every caller in the process shares the single dataAdapter field
    /// below.
    /// </summary>
    public static class Carriage_Factory
    {
        /// <summary>
        /// Holds the adapter from the most recent load that assigned it; most loading methods here
        /// overwrite it, and Save hands it to SaveTable. GetInformationsShipSubContracting does not
        /// assign it and leaves the previous adapter in place.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        

        /// <summary>
        /// Retourne un <see cref="Carriage_Table"/> de <see cref="SOLVEVAN_Row"/> à partir de la procedure stockée
        /// GetAll
        /// </summary>
        public static Carriage_Table GetAll()
        {
            // dataAdapter is passed by ref, so the stored-procedure helper can replace the shared
            // adapter with the one used for this load.
            return new Carriage_Table(ConnexionManager.PlmMain.GetSPAll("Carriage_All" , ref dataAdapter));
        }

        /// <summary>
        /// Retourne un tableau vide à partir de la base de donnée
        /// </summary>
        public static Carriage_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to ConnexionManager.Default, whereas the other methods
            // here that take a connection fall back to PlmMain.
            if (cnxObject == null) 
            {
                cnxObject = ConnexionManager.Default;
            }
            // Runs Carriage_Get_EmptyResult to get the carriage column layout with no rows;
            // GetById returns such a table when an excluded id is asked for.
            return new Carriage_Table(cnxObject.GetEmptyDataTable("Carriage_Get_EmptyResult" , ref dataAdapter));
        }

        /// <summary>
        /// Retourne le carriage correspondant à l'identifiant.
        /// </summary>
        public static Carriage_Table GetById(int id, bool excludeSubcontracting = false, ConnectionMsSql cnxObject = null)
        {
            // Without a connection argument the lookup runs on PlmMain.
            if (cnxObject == null) 
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // With excludeSubcontracting, the id is first checked against the set of carriages
            // without a matching supplier. Only when it is in that set is the carriage fetched by
            // procedure; otherwise an empty table is returned.
            if (excludeSubcontracting)
            {
                SP_DataTable tbl = null;
                // The LEFT OUTER JOIN with WHERE W.SUP_ID IS NULL keeps carriages whose SUP_ID is
                // NULL or has no SUPPLIER row. The text has no id filter, so this loads that whole
                // set just to test one id.
                var query = "SELECT C.* "
                            + Environment.NewLine
                            + "FROM CARRIAGE C WITH (NOLOCK) "
                            + Environment.NewLine
                            + "LEFT OUTER JOIN SUPPLIER W WITH (NOLOCK) ON W.SUP_ID = C.SUP_ID"
                            + Environment.NewLine
                            + "WHERE W.SUP_ID IS NULL"
                            + Environment.NewLine;

                DbCommand cmd = cnxObject.GetCommand(query);
                // Loads the filtered set into tbl and stores its adapter; both branches below pass
                // dataAdapter by ref again.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                var carTable = new Carriage_Table(tbl);
                // CAR_ID is read with ToInt32 and fallback 0. For example, id 42 passes only if a
                // row with CAR_ID 42 is in the unsupplied set.
                if (carTable.Any(car => car.CAR_ID.ToInt32(0) == id))
                {
                    // Same procedure call as the unfiltered path, made only after the id passed
                    // the supplier test.
                    return new Carriage_Table(cnxObject.GetSPById("Carriage_Get_ById", "Carriage_Get_EmptyById", id, ref dataAdapter));
                }
                else
                {
                    // The empty result comes from GetEmptyTable(null), which uses
                    // ConnexionManager.Default rather than the cnxObject given to this method.
                    return GetEmptyTable(null);
                }
            }
            else
            {
                // Passes both procedure names to GetSPById. CreateCarriage calls this path with id
                // -1 to get a table of the right shape to add a new row to.
                return new Carriage_Table(cnxObject.GetSPById("Carriage_Get_ById", "Carriage_Get_EmptyById", id, ref dataAdapter));
            }
        }

        public static Carriage_Table GetByIds(List<int> bradavanCarIds)
        {
           SP_DataTable tbl = null;
            var query = "SELECT * " 
                        + Environment.NewLine
                        + "FROM CARRIAGE "
                        + Environment.NewLine
                        + "WHERE CAR_ID IN (SELECT * FROM @CAR_IDS)"
                        + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            // Duplicate ids in the list do not duplicate rows, since IN only tests membership.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "CAR_IDS", bradavanCarIds);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
           
            return new Carriage_Table(tbl);
        }

        /// <summary>
        /// Returns the text of a CARRIAGE_FILTER common table expression listing distinct CAR_IDs
        /// that meet every argument above 0. Callers append a SELECT that reads from it. An
        /// argument left at -1, or set to 0, adds no condition.
        /// </summary>
        private static string CommonWhereClausesGetByMefId(int cpyId = -1, int comId = -1, int cliId = -1, int mefId = -1, int supId = -1)
        {
            // Lines in whereFilterWsConditions are written after the SHIPMENT join and before
            // WHERE, so they extend that join's ON clause rather than the WHERE list.
            List<string> whereFilterWsConditions = new List<string>();
            List<string> whereClauses = new List<string>();
            if (cpyId > 0)
            {
                // Each value is an int above 0, so the interpolation writes only digits into the
                // SQL; for example, cpyId 5 gives C.CPY_ID = 5.
                whereClauses.Add($"C.CPY_ID = {cpyId}");
            }

            if (comId > 0)
            {
                whereClauses.Add($"C.COM_ID = {comId}");
            }

            if (cliId > 0)
            {
                whereClauses.Add($"C.CLI_ID = {cliId}");
            }

            if (mefId > 0)
            {
                // Limits the joined shipments to numbers returned by the QueriesFactory.GetSdOfMef
                // subquery text; carriages with no such shipment then have NULL S columns.
                whereFilterWsConditions.Add("\t\tAND S.SHP_NBR IN (" + QueriesFactory.GetSdOfMef(mefId) + ")");
                // Works with the join condition above: only carriages that matched at least one
                // shipment of that mef survive the WHERE.
                whereClauses.Add("S.SHP_ID IS NOT NULL");
            }

            if (supId > 0)
            {
                whereClauses.Add($"C.SUP_ID = {supId}");
            }

            // With no filter at all, 1 = 1 keeps the WHERE keyword valid and lets the expression
            // list every carriage id.
            if (whereClauses.Count <= 0)
            {
                whereClauses.Add($"1 = 1");
            }

            // The leading semicolon ends any earlier statement, as T-SQL needs before WITH. The
            // trailing NewLine added by string.Concat separates the expression from the caller's
            // SELECT. With cpyId 5 alone the WHERE part reads C.CPY_ID = 5.
            return string.Concat(
                ";WITH CARRIAGE_FILTER AS (" + System.Environment.NewLine
                + "\tSELECT DISTINCT C.CAR_ID" + System.Environment.NewLine
                + "\tFROM CARRIAGE C WITH (NOLOCK)" + System.Environment.NewLine
                + "\tLEFT OUTER JOIN CARRIAGE_SHIPMENT CS WITH (NOLOCK) ON CS.CAR_ID = C.CAR_ID" + System.Environment.NewLine
                + "\tLEFT OUTER JOIN SHIPMENT S WITH (NOLOCK) ON S.SHP_ID = CS.SHP_ID" + System.Environment.NewLine
                + string.Join(System.Environment.NewLine, whereFilterWsConditions)
                + System.Environment.NewLine + "\tWHERE "
                + string.Join($" {System.Environment.NewLine}\t\tAND ", whereClauses)
                + System.Environment.NewLine + ")",
                System.Environment.NewLine);
        }

        /// <summary>
        /// Returns carriages with at least one linked shipment whose number belongs to mefId, or
        /// null if building or running the query throws.
        /// </summary>
        public static Carriage_Table GetByMefId(int mefId)
        {
            DbCommand cmd;
            Carriage_Table res;
            SP_DataTable tbl = null;
            try
            {
                // A mefId at or below 0 leaves the filter at 1 = 1, so every carriage is returned.
                var query = CommonWhereClausesGetByMefId(mefId : mefId) + System.Environment.NewLine;
                query = String.Concat(query, System.Environment.NewLine + "SELECT C.* " + System.Environment.NewLine);
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + System.Environment.NewLine);
                // The outer SELECT reads only CAR_IDs from the filter, so the DISTINCT inside it
                // keeps carriages from repeating even when several shipments match.
                query = String.Concat(query, "WHERE C.CAR_ID IN (SELECT CAR_ID FROM CARRIAGE_FILTER)" + System.Environment.NewLine);

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                // Loading replaces the shared adapter, which a later Save will use.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                res = new Carriage_Table(tbl);
            }
            catch (Exception)
            {
                // Any exception, including a failed connection, is reported only as a null result,
                // so callers must test for null.
                res = null;
            }

            return res;
        }

        /// <summary>
        /// Returns carriages of company cpyId, optionally limited by a comma-separated status list
        /// and by a date window; getDepends adds dependency columns. Returns null on any exception.
        /// </summary>
        public static Carriage_Table GetByCpyId(int cpyId, string listeStatuts = null, DateTime? DateDebut=null, DateTime? DateFin=null, bool getDepends = false , ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null) 
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable tbl = null;
            try
            {
                // The filter expression already limits cpyId by literal value; the outer query
                // repeats the limit through the @CPY_ID parameter.
                var query = CommonWhereClausesGetByMefId(cpyId: cpyId);
                query += System.Environment.NewLine;
                query = String.Concat(query, Environment.NewLine + "SELECT C.* " + Environment.NewLine);
                // DEPENDS counts the CARRIAGE_SHIPMENT rows of the carriage, or 0 through ISNULL
                // when none exist. HAS_DEPENDS is 1 when that count is above 0; for example, three
                // linked shipments give DEPENDS 3 and HAS_DEPENDS 1.
                if (getDepends)
                {
                    query = String.Concat(query, "	, ISNULL(DEP.NB_DEPENDS, 0) AS DEPENDS " + Environment.NewLine);
                    query = String.Concat(query, "	, CAST(CASE WHEN ISNULL(DEP.NB_DEPENDS, 0) > 0 THEN 1 ELSE 0 END AS INT) AS HAS_DEPENDS " + Environment.NewLine);
                }
                
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + Environment.NewLine);
                if (getDepends)
                {
                    // The grouped subquery gives one row per carriage, so the join adds at most
                    // one row to each carriage and never multiplies C.* rows.
                    query = String.Concat(query, "LEFT OUTER JOIN (SELECT CS.CAR_ID, COUNT(*) AS NB_DEPENDS FROM CARRIAGE_SHIPMENT CS WITH (NOLOCK)" + Environment.NewLine);
                    query = String.Concat(query, "	GROUP BY CS.CAR_ID) DEP ON DEP.CAR_ID = C.CAR_ID" + Environment.NewLine);
                }
                query = String.Concat(query, "WHERE C.CAR_ID IN (SELECT CAR_ID FROM CARRIAGE_FILTER)" + Environment.NewLine);
                query = String.Concat(query, " 	AND C.CPY_ID = @CPY_ID" + Environment.NewLine);
                // The clause text and the parameter binding further down test the same condition;
                // changing one without the other leaves the parameter missing or unused.
                if (string.IsNullOrEmpty(listeStatuts) == false)
                {
                    query += String.Format(""
                    + Environment.NewLine
                    + "AND  C.CAR_STA IN ({0}) "
                    + Environment.NewLine, "@CAR_STA_LIST");
                }
                // The date window applies only when both bounds are given; DateDebut or DateFin
                // alone adds no date condition.
                if (DateDebut.HasValue)
                {
                    if (DateFin.HasValue)
                    {
                        // Inclusive at both ends: a carriage matches when INCOMING_DATE or CAR_DAT
                        // lies between the two bounds. A NULL date never satisfies the comparison,
                        // so only the other date can admit that row.
                        query = String.Concat(query, "AND ((@DATE_FIN >= C.INCOMING_DATE AND C.INCOMING_DATE >= @DATE_DEBUT) OR (@DATE_FIN >= C.CAR_DAT AND C.CAR_DAT >= @DATE_DEBUT))" + Environment.NewLine);
                    }
                }

                // The command is built only after all clause text is in place; parameters below
                // are bound under the same tests that added their clauses.
                DbCommand cmd = cnxObject.GetCommand(query);
                cnxObject.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
                if (string.IsNullOrEmpty(listeStatuts) == false)
                {
                    // ParseStatusList throws FormatException on a non-numeric entry, and the catch
                    // turns that into a null result; for example, "'1','x'" returns null instead
                    // of a table.
                    cnxObject.AddIntListParameter(cmd, "CAR_STA_LIST", ParseStatusList(listeStatuts));
                }
                if (DateDebut.HasValue)
                {
                    if (DateFin.HasValue)
                    {
                        cnxObject.AddParameter(cmd, "@DATE_DEBUT", DbType.DateTime , DateDebut);
                        cnxObject.AddParameter(cmd, "@DATE_FIN", DbType.DateTime, DateFin);
                    }
                }

                // The load replaces the shared adapter before the table is wrapped.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                return new Carriage_Table(tbl);
            }
            catch (Exception)
            {
                // Any failure, including a status parse error, yields null rather than an
                // exception.
                return null;
            }
        }

        /// <summary>
        /// Like GetByCpyId but with a single lower bound. DateDebut keeps carriages whose CAR_DAT
        /// is on or after it; no upper bound or INCOMING_DATE test applies.
        /// </summary>
        public static Carriage_Table GetByCpyIdAndDate(int cpyId, string listeStatuts = null, DateTime? DateDebut = null, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable tbl = null;
            try
            {
                // The filter expression is narrowed by company only; no mef, commercial or
                // supplier condition is used here.
                var query = CommonWhereClausesGetByMefId(cpyId: cpyId) + Environment.NewLine;

                query = String.Concat(query, Environment.NewLine + "SELECT C.* " + Environment.NewLine);
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + Environment.NewLine);
                query = String.Concat(query, "WHERE C.CAR_ID IN (SELECT CAR_ID FROM CARRIAGE_FILTER)" + Environment.NewLine);
                query = String.Concat(query, " 	AND C.CPY_ID = @CPY_ID" + Environment.NewLine);
                if (string.IsNullOrEmpty(listeStatuts) == false)
                {
                    query += String.Format(""
                                           + Environment.NewLine
                                           + "AND C.CAR_STA IN ({0}) "
                                           + Environment.NewLine, "@CAR_STA_LIST");
                }

                if (DateDebut.HasValue)
                {
                    // A NULL CAR_DAT never satisfies this comparison, so such carriages drop out
                    // whenever DateDebut is given.
                    query = String.Concat(query, "AND @DATE_DEBUT <= C.CAR_DAT"+ Environment.NewLine);
                }

                DbCommand cmd = cnxObject.GetCommand(query);
                cnxObject.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
                if (string.IsNullOrEmpty(listeStatuts) == false)
                {
                    cnxObject.AddIntListParameter(cmd, "CAR_STA_LIST", ParseStatusList(listeStatuts));
                }
                if (DateDebut.HasValue)
                {
                    cnxObject.AddParameter(cmd, "@DATE_DEBUT", DbType.DateTime, DateDebut);
                }

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                return new Carriage_Table(tbl);
            }
            catch (Exception)
            {
                // Exceptions yield null, matching GetByCpyId.
                return null;
            }
        }

        /// <summary>
        /// Turns text such as "'1', 2 ,'3'" into [1, 2, 3]. Each piece is trimmed, stripped of
        /// surrounding single quotes and trimmed again. Empty pieces, such as one from a trailing
        /// comma, are dropped before parsing with the invariant culture.
        /// </summary>
        private static List<int> ParseStatusList(string listeStatuts)
        {
            return listeStatuts.Split(',')
                .Select(s => s.Trim().Trim('\'').Trim())
                .Where(s => s.Length > 0)
                .Select(s => int.Parse(s, System.Globalization.CultureInfo.InvariantCulture))
                .ToList();
        }

        /// <summary>
        /// Delegates to the Carriage_Get_ByForecastDateAndCpyId procedure with the company and
        /// forecast bounds as named parameters. Nothing is caught here, so failures reach the
        /// caller.
        /// </summary>
        public static Carriage_Table GetByForecastDateAndCpyId(int cpyId , DateTime dateMin , DateTime datemax)
        {
            var nomSP = "Carriage_Get_ByForecastDateAndCpyId";
            return new Carriage_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, nomSP , "@CPY_ID" , cpyId , "@FORECAST_DATE_MIN" , dateMin , "@FORECAST_DATE_MAX" , datemax));

        }
        /// <summary>
        /// Same shape as GetByMefId, with the filter on C.COM_ID; a comId at or below 0 returns
        /// every carriage.
        /// </summary>
        public static Carriage_Table GetByComId(int comId)
        {
            DbCommand cmd;
            Carriage_Table res;
            SP_DataTable tbl = null;
            try
            {
                var query = CommonWhereClausesGetByMefId(comId : comId) + System.Environment.NewLine;
                query = String.Concat(query, System.Environment.NewLine + "SELECT C.* " + System.Environment.NewLine);
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + System.Environment.NewLine);
                query = String.Concat(query, "WHERE C.CAR_ID IN (SELECT CAR_ID FROM CARRIAGE_FILTER)" + System.Environment.NewLine);

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                res = new Carriage_Table(tbl);
            }
            catch (Exception)
            {
                // A failed query gives null, not an empty table.
                res = null;
            }

            return res;
        }
        
        /// <summary>
        /// Same shape as GetByMefId, with the filter on C.CLI_ID; a cliId at or below 0 returns
        /// every carriage.
        /// </summary>
        public static Carriage_Table GetByCliId(int cliId)
        {
            DbCommand cmd;
            Carriage_Table res;
            SP_DataTable tbl = null;
            try
            {
                var query = CommonWhereClausesGetByMefId(cliId: cliId) + System.Environment.NewLine;
                query = String.Concat(query, System.Environment.NewLine + "SELECT C.* " + System.Environment.NewLine);
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + System.Environment.NewLine);
                query = String.Concat(query, "WHERE C.CAR_ID IN (SELECT CAR_ID FROM CARRIAGE_FILTER)" + System.Environment.NewLine);

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                res = new Carriage_Table(tbl);
            }
            catch (Exception)
            {
                // A failed query gives null, not an empty table.
                res = null;
            }

            return res;
        }
        /// <summary>
        /// Same shape as GetByMefId, with the filter on C.SUP_ID; a supId at or below 0 returns
        /// every carriage.
        /// </summary>
        public static Carriage_Table GetBySupId(int supId)
        {
            DbCommand cmd;
            Carriage_Table res;
            SP_DataTable tbl = null;
            try
            {
                var query = CommonWhereClausesGetByMefId(supId : supId) + System.Environment.NewLine;
                query = String.Concat(query, System.Environment.NewLine + "SELECT C.* " + System.Environment.NewLine);
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + System.Environment.NewLine);
                query = String.Concat(query, "WHERE C.CAR_ID IN (SELECT CAR_ID FROM CARRIAGE_FILTER)" + System.Environment.NewLine);

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                res = new Carriage_Table(tbl);
            }
            catch (Exception)
            {
                // A failed query gives null, not an empty table.
                res = null;
            }

            return res;
        }

        /// <summary>
        /// Returns carriages of the company whose CAR_STA is not 4. With excludeSubcontracting it
        /// also drops carriages whose SUP_ID matches a SUPPLIER row. Exceptions are not caught
        /// here.
        /// </summary>
        public static Carriage_Table GetNotDeliveredByCpyId(int cpyId, bool excludeSubcontracting = false, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable tbl = null;
            var query = String.Concat("SELECT C.* " + Environment.NewLine);
            query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + Environment.NewLine);
            // The join and its IS NULL test are added under the same flag: the join alone would
            // only widen rows, and the test alone would name an unknown alias.
            if (excludeSubcontracting)
            {
                query = String.Concat(query, "LEFT OUTER JOIN SUPPLIER W WITH (NOLOCK) ON W.SUP_ID = C.SUP_ID" + Environment.NewLine);
            }
            query = String.Concat(query, "WHERE C.CPY_ID = @CPY_ID" + Environment.NewLine);
            query = String.Concat(query, "AND C.CAR_STA <> 4" + Environment.NewLine);
            if (excludeSubcontracting)
            {
                query = String.Concat(query, "AND W.SUP_ID IS NULL" + Environment.NewLine);
            }

            DbCommand cmd = cnxObject.GetCommand(query);
            // Only @CPY_ID is a parameter; the status 4 is literal text.
            cnxObject.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Carriage_Table(tbl);
        }

        /// <summary>
        /// Loads the carriage's shipments first and calls the procedure only if none has a WS_ID
        /// other than 0. Returns null when some shipment has one, or on any exception.
        /// </summary>
        public static Carriage_Table GetNotSentSubContractorById(int carId)
        {
            try
            {
                var shipments = Shipment_Factory.GetByCarId(carId, false, false, null);
                // All is true for an empty sequence, so a carriage with no shipments still reaches
                // the procedure. WS_ID is read with ToInt32 and fallback 0.
                if (shipments.All(shp => shp.WS_ID.ToInt32(0) == 0))
                {
                    var nomSP = "Carriage_Get_NotSentSubContractorById";
                    return new Carriage_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, nomSP, "@CAR_ID", carId));
                }
                // A carriage with at least one shipment carrying a WS_ID returns null, the same
                // value as a failure.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the Carriage_Get_ByCpyIdWithStatus result for the company, or null if the call
        /// throws.
        /// </summary>
        public static Carriage_Table GetByCpyIdWithStatus(int cpyId)
        {
            try
            {
                var nomSP = "Carriage_Get_ByCpyIdWithStatus";
                return new Carriage_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, nomSP, "@CPY_ID", cpyId));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the Carriage_Get_IdNotSent result for the company, or null if the call throws.
        /// </summary>
        public static Carriage_Table GetIdNotSent(int cpyId)
        {
            try
            {
                var nomSP = "Carriage_Get_IdNotSent";
                return new Carriage_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, nomSP, "@CPY_ID", cpyId));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Marks every carriage in carTable as GoodReceived. Carriages with neither vehicle nor
        /// vehicle class first get the parent's. The whole table is then saved once.
        /// </summary>
        public static void SetStatusDeliveredAndSave(Carriage_Row parentCarriage, Carriage_Table carTable)
        {
            foreach (Carriage_Row c in carTable)
            {
                //On remet les carriages dans le vehiticule parent
                if (c.VHC_ID.ToInt32(0) == 0 
                        && c.VHC_CLS_ID.ToInt32(0) == 0)
                {
                    c.VHC_ID = parentCarriage.VHC_ID;
                    c.VHC_CLS_ID = parentCarriage.VHC_CLS_ID;
                }
                // The status is set on every row, whether or not the vehicle was copied.
                c.CAR_STA = PackageStatus.GoodReceived;
            }
            // FactorySave runs once after the loop, so no row is written if the loop throws part
            // way.
            carTable.FactorySave();
        }

        /// <summary>
        /// Returns each carriage linked through CARRIAGE_SHIPMENT to any of the given shipment ids.
        /// DISTINCT keeps a carriage once even when it links to several of them.
        /// </summary>
        public static Carriage_Table GetCarriageByShpIds(IEnumerable<int> shpIdsHs, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null) 
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable tbl = null;
            var query = "";
            query = string.Concat(
                query , 
                "SELECT DISTINCT C.* " , 
                Environment.NewLine , 
                "FROM CARRIAGE_SHIPMENT CS WITH (NOLOCK) " , 
                Environment.NewLine , 
                "INNER JOIN CARRIAGE C WITH (NOLOCK)" , 
                Environment.NewLine ,
                "	ON CS.CAR_ID = C.CAR_ID"
                , Environment.NewLine);

            // The WHERE part is appended separately; the shipment ids are the only filter.
            query = string.Concat(
                query ,
                "WHERE" , 
                Environment.NewLine, 
                "	CS.SHP_ID in (@SHP_IDS) " );
            DbCommand cmd = cnxObject.GetCommand(query);
            // The ids are bound under the name SHP_IDS, which the text refers to as IN (@SHP_IDS).
            cnxObject.AddIntListParameter(cmd, "SHP_IDS", shpIdsHs);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Carriage_Table(tbl);
        }

        /// <summary>
        /// Returns mef, project label and package size and count for shipment details as a raw
        /// SP_DataTable. With carId &gt; 0, rows are limited to jobs whose JOB_WEIGHT_TAB entry has
        /// CAR_ID = carId; otherwise no car filter applies and all shipment details are read.
        /// </summary>
        public static DataTable GetParts(int carId)
        {
            SP_DataTable tbl = null;
            // PRJ_SD casts WRK_NUM to INT and then to text before appending the label, so a
            // numeric 42.0 becomes '42'. WEEK rows match when the year followed by a two-digit
            // week equals OPZ_CLS_NUM: week 7 is written '07' and week 12 stays '12'. With carId >
            // 0 the CARRIAGE_SHIPMENT inner join only requires that the shipment is linked to some
            // carriage.
            var query = "SELECT DISTINCT "
                        + Environment.NewLine
                        + "\t mef.MEF_ID "
                        + Environment.NewLine
                        + "\t,MEF.MEF_NBR "
                        + Environment.NewLine
                        + "\t,CAST(CAST(" + Environment.NewLine
                        + "\tSD.WRK_NUM " + Environment.NewLine
                        + "\tAS INT) AS VARCHAR) + ok.JB2_FAIR_LBL AS PRJ_SD " + Environment.NewLine
                        + "\t,CAST(PWT.PCK_SIZ as varchar) as PCK_SIZ" + Environment.NewLine
                        + "\t,CAST(PNB.PCK_NBR as varchar) as PCK_NBR" + Environment.NewLine
                        + "FROM SHIPMENT_DETAIL SDET WITH (NOLOCK) "
                        + Environment.NewLine
                        + "INNER JOIN SHIPMENT SHP WITH (NOLOCK) " + Environment.NewLine
                        + "ON SDET.SHP_ID = SHP.SHP_ID " + Environment.NewLine
                        + (carId > 0 ? "INNER JOIN CARRIAGE_SHIPMENT CS WITH (NOLOCK) ON CS.SHP_ID = SHP.SHP_ID " + System.Environment.NewLine : "")
                        + "LEFT OUTER JOIN ORDER_STAMP JOS WITH (NOLOCK) "
                        + Environment.NewLine
                        + "ON SDET.JBA_ID = JOS.JBA_ID  " + Environment.NewLine
                        + "LEFT OUTER JOIN STAMP POS " + Environment.NewLine
                        + "ON POS.STM_ID = JOS.STM_ID " + Environment.NewLine
                        + "LEFT OUTER JOIN FABJOB JOB " + Environment.NewLine
                        + " ON SDET.JOB_ID					= JOB.JOB_ID " +System.Environment.NewLine
                        + ""
                        + (carId > 0 ? @"
                            INNER JOIN JOB_WEIGHT_TAB jwt WITH(NOLOCK)
                                ON jwt.job_id = job.job_id
                                    AND jwt.CAR_ID = @CAR_ID
                        " : @"
                            LEFT OUTER JOIN JOB_WEIGHT_TAB jwt WITH(NOLOCK)
                                ON jwt.job_id = job.job_id
                        ") +  System.Environment.NewLine +
                        "LEFT OUTER JOIN PACKAGE_WEIGHT_TAB PWT WITH(NOLOCK) " + System.Environment.NewLine +
                        "                   ON PWT.PKG_ID = SHP.PKG_ID " + System.Environment.NewLine +
                        "LEFT OUTER JOIN PACKAGE_COUNT_TAB PNB WITH(NOLOCK) " + System.Environment.NewLine +
                        "                   ON PNB.JOB_ID = JOB.JOB_ID " + System.Environment.NewLine +
                        "                   and PNB.PKG_ID = SHP.PKG_ID " + System.Environment.NewLine+
                        "LEFT OUTER JOIN PROJECT PRJ ON PRJ.PRJ_ID	= JOB.PRJ_ID" + Environment.NewLine
                        + "LEFT OUTER JOIN OPT_JOB OJB " + Environment.NewLine
                        + " ON JOB.JOB_ID					= OJB.JOB_ID " + Environment.NewLine
                        + "LEFT OUTER JOIN OPTIMIZEZ OZ " + Environment.NewLine
                        + " ON OJB.OPZ_ID					= OZ.OPZ_ID " + Environment.NewLine
                        + "LEFT OUTER JOIN WEEK CL_OZ " + Environment.NewLine
                        + " ON CAST(CL_OZ.WK_YEAR AS VARCHAR) + CASE WHEN LEN(CL_OZ.WK_NBR) = 1 THEN '0' ELSE '' END + CAST(CL_OZ.WK_NBR AS VARCHAR) = OZ.OPZ_CLS_NUM " + Environment.NewLine
                        + "LEFT OUTER JOIN NEST NEST " + Environment.NewLine
                        + " ON OZ.OPZ_ID                                    = NEST.OPZ_ID " + Environment.NewLine
                        + "LEFT OUTER JOIN NEST_STOCK NST " + Environment.NewLine
                        + " ON NEST.NES_ID                                  = NST.NES_ID " + Environment.NewLine
                        + "AND NST.TPP_ID                                   = SDET.TPP_ID " + Environment.NewLine
                        + "LEFT OUTER JOIN MEF MEF " + Environment.NewLine
                        + "ON MEF.MEF_ID                                    = NST.MEF_ID " + Environment.NewLine
                        + "LEFT OUTER JOIN OP2OF00 SD " + Environment.NewLine
                        + " ON SD.NUMPR2O                                   = SHP.SHP_NBR " + Environment.NewLine
                        + "LEFT OUTER JOIN SOLROZO_COMMON.DBO.PROJECT_SDAT ok WITH(NOLOCK) " + Environment.NewLine
		                + " ON SD.FRCOD = Ok.jb2_fair_cod " + Environment.NewLine
                        + "LEFT JOIN SHIPMENT_DETAIL_UNBALANCE shu WITH (NOLOCK) ON shu.SDT_ID = sdet.SDT_ID" + Environment.NewLine;
            // The text has no WHERE clause; every filter lives in the join conditions.
            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CAR_ID", DbType.Int32, carId);
            // The load replaces the shared adapter even though the result is a plain DataTable,
            // not a Carriage_Table.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            return tbl;
        }

        /// <summary>
        /// Returns carriages whose VHC_CLS_ID equals vhcClsMod, or null on any exception.
        /// </summary>
        public static Carriage_Table GetByClsMod(int vhcClsMod)
        {
            DbCommand cmd;
            Carriage_Table res;
            SP_DataTable tbl = null;
            try
            {
                string query = "";
                query = query + "SELECT * FROM CARRIAGE WHERE VHC_CLS_ID = @VHC_CLS_ID" + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@VHC_CLS_ID", System.Data.DbType.Int32, vhcClsMod);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                res = new Carriage_Table(tbl);
            }
            catch (Exception)
            {
                res = null;
            }

            return res;
        }

        /// <summary>
        /// Returns distinct carriages, ordered by name, with a package holding a shipment whose
        /// effective date falls in [startDate, endDate) by whole days. The effective date is
        /// SHP_FRC_DAT, or P.INCOMING_DATE when that is NULL.
        /// </summary>
        public static Carriage_Table GetForDashboard(int companyId, DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
        {
            // This method takes a ConnectionFlavorBase, so any connection flavor can be passed;
            // null falls back to PlmMain.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            DbCommand cmd;
            SP_DataTable tbl = null;

            try
            {
                // For example, a startDate of Monday 15:00 and an endDate of Wednesday 09:00 are
                // cut to their dates, so rows from Monday 00:00 up to but not including Wednesday
                // 00:00 match. The company clause is added by the If extension under companyId >
                // 0, the same test that guards binding @COMPANYID below, so both must change
                // together.
                var query =
                $@"SELECT DISTINCT C.*
                    FROM CARRIAGE C WITH (NOLOCK) 
                    INNER JOIN PACKAGE P WITH (NOLOCK) ON P.CAR_ID = C.CAR_ID
                    INNER JOIN SHIPMENT S WITH (NOLOCK) ON S.PKG_ID = P.PKG_ID
                    WHERE @STARTDATE <= CASE WHEN S.SHP_FRC_DAT IS NULL THEN P.INCOMING_DATE ELSE S.SHP_FRC_DAT END AND CASE WHEN S.SHP_FRC_DAT IS NULL THEN P.INCOMING_DATE ELSE S.SHP_FRC_DAT END < @ENDDATE
                    {"AND P.CPY_ID = @COMPANYID".If(companyId > 0)}
                    ORDER BY C.CAR_NAM";
                cmd = cnxObject.GetCommand(query);
                // Only the date parts are bound, which is what makes both bounds whole days.
                cnxObject.AddDateParameter(cmd, "@STARTDATE", startDate.Date);
                cnxObject.AddDateParameter(cmd, "@ENDDATE", endDate.Date);
                if (companyId > 0)
                {
                    cnxObject.AddIntParameter(cmd, "@COMPANYID", companyId);
                }
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl, false);
                return new Carriage_Table(tbl);
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, unlike the GetBy* methods that return
                // null.
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns SQL text only, listing CAR_ID and CAR_NAM for one company. The int is
        /// concatenated directly; for example, cpyId 7 ends the text with CPY_ID = 7.
        /// </summary>
        public static string CarriagesListQuery(int cpyId)
        {
            return
                "SELECT CAR_ID, CAR_NAM FROM CARRIAGE WHERE CPY_ID = " + cpyId;
        }

        /// <summary>
        /// Returns UPDATE text that sets LOCKED = 1 for each listed id; for example, [3, 8] gives
        /// CAR_ID IN (3,8). Nothing is executed here.
        /// </summary>
        public static string GetLockCarriagesQuery(List<int> carIds)
        {
            return
                $@"UPDATE CARRIAGE SET LOCKED = 1 WHERE CAR_ID IN ({string.Join(",", carIds.ToArray())})";
        }

        /// <summary>
        /// Returns UPDATE text that locks the carriage owning package pkgId through the PACKAGE
        /// join. The id is written into the text as digits, and nothing is executed here.
        /// </summary>
        public static string GetLockCarriagesByPkgIdQuery(int pkgId)
        {
            var query = "";
            query += "UPDATE C"                                + Environment.NewLine;
            query += "SET LOCKED = 1 "                         + Environment.NewLine;
            query += "FROM CARRIAGE C  WITH (NOLOCK) "           + Environment.NewLine;
            query += "INNER JOIN PACKAGE P  WITH (NOLOCK) "      + Environment.NewLine;
            query += "			ON P.CAR_ID = C.CAR_ID"        + Environment.NewLine;
            query += "WHERE P.PKG_ID = " + pkgId.ToString() + Environment.NewLine;
            return query;
        }

        /// <summary>
        /// Loads the Carriage_All procedure into an existing SOLVEVAN_Table instead of a new
        /// Carriage_Table, and replaces the shared adapter just as GetAll does.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("Carriage_All" , ref dataAdapter));
        }

        /// <summary>
        /// Retourne la liste des COM_ID distincts des projets liés aux shipments du carriage
        /// </summary>
        public static List<int> GetDistinctComId(int carId)
        {
            // Reads the COM_ID of projects reached from the carriage's CARRIAGE_SHIPMENT links
            // through shipment details and fabjobs; DISTINCT removes repeats.
            String query = "";
            DbCommand cmd;
            DbDataReader reader = null;
            var result = new List<int>();

            try{
                
                query = query + "SELECT DISTINCT PRJ.COM_ID " + System.Environment.NewLine;
                query = query + "FROM SHIPMENT WITH (NOLOCK) " + System.Environment.NewLine;
                query = query + "INNER JOIN CARRIAGE_SHIPMENT WITH (NOLOCK) ON CARRIAGE_SHIPMENT.SHP_ID = SHIPMENT.SHP_ID" + System.Environment.NewLine;
                query = query + "LEFT OUTER JOIN PACKAGE WITH (NOLOCK) ON PACKAGE.PKG_ID = SHIPMENT.PKG_ID" + System.Environment.NewLine;
                query = query + "LEFT OUTER JOIN CARRIAGE WITH (NOLOCK) ON PACKAGE.CAR_ID = CARRIAGE.CAR_ID" + System.Environment.NewLine;
                query = query + "INNER JOIN SHIPMENT_DETAIL SD WITH (NOLOCK) ON SD.SHP_ID = SHIPMENT.SHP_ID" + System.Environment.NewLine;
                query = query + "INNER JOIN FABJOB FJ1 WITH (NOLOCK) ON SD.JOB_ID = FJ1.JOB_ID" + System.Environment.NewLine;
                query = query + "LEFT OUTER JOIN PROJECT PRJ WITH (NOLOCK) ON PRJ.PRJ_ID	= FJ1.PRJ_ID" + System.Environment.NewLine;
                // The filter goes through CARRIAGE_SHIPMENT, so only linked shipments count; the
                // PACKAGE and CARRIAGE outer joins add no condition.
                query = query + "WHERE CARRIAGE_SHIPMENT.CAR_ID = @CAR_ID" + System.Environment.NewLine;
                
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CAR_ID", System.Data.DbType.Int32, carId);
                // The reader is consumed inside this method, and the finally block closes and
                // disposes it on both success and failure.
                reader = ConnexionManager.PlmMain.GetReader(cmd);

                // A null reader leaves the result as an empty list.
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // PRJ is LEFT-joined, so a job without a project yields a NULL COM_ID,
                        // which is added through ToInt32 with fallback 0.
                        result.Add(reader["COM_ID"].ToInt32(0));
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, then rethrown with throw; so the original stack trace
                // is kept.
                Log.WriteLog(ex);
                throw;
            }
            finally{
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Retourne un dataReader contenant colis contenant Lignes de commande et Composantes du projet
        /// </summary>
        public static DbDataReader GetForTreeView(int cpyId , int filterMode = -1 , int comId = -1 , int mefId = -1 , int status = -1 , string projectFilter = null, bool showIncomingCarriage = true)
        {
            // Rejects a non-positive company id before any SQL is built. filterMode selects one of
            // five SELECTs that return the same eleven columns in the same order; modes 1 and 2
            // name the detail column SHD_ID instead of SDT_ID. Any mode above 3 throws.
            if (cpyId <= 0) throw new ArgumentOutOfRangeException();
            var query = "";
            DbCommand cmd;
            // Mode -1 or lower: all carriages of the company with their details, with no status
            // exclusion. It can be limited to carriages whose INCOMING_DATE is NULL.
            if (filterMode <= -1)
            {
                query += "SELECT DISTINCT " + System.Environment.NewLine;
                query += "	  C.CAR_ID" + System.Environment.NewLine;
                query += "	, C.CAR_NAM " + System.Environment.NewLine;
                query += "	, C.VHC_ID " + System.Environment.NewLine;
                query += "    , SHP.SHP_NBR" + System.Environment.NewLine;
                // Adds the unbalance id to the detail id, using -1 when no unbalance row exists.
                // For example, SDT_ID 120 gives 119 without an unbalance row and 125 with UNB_ID
                // 5.
                query += "	, ISNULL(SHU.UNB_ID, -1) + sdet.SDT_ID AS SDT_ID" + System.Environment.NewLine;
                query += "	, PRJ.PRJ_ID" + System.Environment.NewLine;
                query += "	, ojb.JOB_ID	as job_id" + System.Environment.NewLine;
                query += "	, ITL.ITE_ID	as ite_id" + System.Environment.NewLine;
                query += "	, CAST(CAST(SD.WRK_NUM AS INT) AS VARCHAR) + JBJ.JB2_FAIR_LBL AS PRJ_SD" + System.Environment.NewLine;
                query += "	, ITG.ITG_PROD_SEQ" + System.Environment.NewLine;
                query += "	, ITL.ITE_SEQ" + System.Environment.NewLine;
                
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + Environment.NewLine);
                query += "	INNER JOIN PACKAGE P WITH (NOLOCK)" + System.Environment.NewLine;
                query += "		ON P.CAR_ID = C.CAR_ID" + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT SHP WITH (NOLOCK)" + System.Environment.NewLine;
                query += "		ON SHP.PKG_ID = P.PKG_ID" + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT_DETAIL SDET WITH (NOLOCK)" + System.Environment.NewLine;
                query += "		ON SDET.SHP_ID = SHP.SHP_ID" + System.Environment.NewLine;
                query += "	INNER JOIN FABJOB JOB WITH (NOLOCK)" + System.Environment.NewLine;
                query += "		ON SDET.JOB_ID = JOB.JOB_ID" + System.Environment.NewLine;
                query += "	INNER JOIN PROJECT PRJ WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON PRJ.PRJ_ID = JOB.PRJ_ID " + System.Environment.NewLine;
                query += "	INNER JOIN JOB2_PRJ JBJ WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON JBJ.JB2_ID = JOB.JB2_ID " + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN OPT_JOB OJB WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON JOB.JOB_ID = OJB.JOB_ID " + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN ITELIG_TAG ITG WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON JOB.JOB_ID = ITG.JOB_ID " + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN ITELIG_TAG_LIST ITL WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON ITG.ITG_ID = ITL.ITG_ID " + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN OP2OF00 SD WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SD.NUMPR2O = SHP.SHP_NBR " + System.Environment.NewLine;
                query += "LEFT JOIN SHIPMENT_DETAIL_UNBALANCE shu WITH (NOLOCK) ON shu.SDT_ID = sdet.SDT_ID" + Environment.NewLine;
                query += "WHERE C.CPY_ID = @CPY_ID" + System.Environment.NewLine;
                // showIncomingCarriage false keeps only carriages whose INCOMING_DATE is NULL.
                if (showIncomingCarriage == false)
                {
                    query = string.Concat(query, "AND c.INCOMING_DATE IS NULL" + Environment.NewLine);
                }

                // The same status != -1 test appears in every branch and again where @CAR_STA is
                // bound.
                if (status != -1)
                {
                    query += "AND C.CAR_STA = @CAR_STA" + System.Environment.NewLine;
                }
            }
            else if (filterMode == 0)
            {
                // Mode 0: project-linked details through NEST_STOCK. It excludes InWarehouse
                // carriages, carriages with COM_ID above 0, and details that have an unbalance
                // row.
                query += "SELECT DISTINCT " + System.Environment.NewLine;
                query += "	  C.CAR_ID" + System.Environment.NewLine;
                query += "	, C.CAR_NAM " + System.Environment.NewLine;
                query += "	, C.VHC_ID " + System.Environment.NewLine;
                query += " 	, SHP.SHP_NBR" + System.Environment.NewLine;
                query += "	, ISNULL(SHU.UNB_ID, -1) + SDET.SDT_ID AS SDT_ID" + System.Environment.NewLine;
                query += "	, PRJ.PRJ_ID" + System.Environment.NewLine;
                query += "	, job.job_id	as job_id" + System.Environment.NewLine;
                query += "	, ITL.ITE_ID	as ite_id" + System.Environment.NewLine;
                // PRJ_SD left-pads NST_CPS_SEQ to four digits after WRK_NUM, then casts to INT to
                // drop leading zeros. For example, WRK_NUM 12 and sequence 7 give '12'+'000'+'7' =
                // 120007, and the label is appended. A sequence longer than three digits is added
                // without padding.
                query = String.Concat(query, "	, CAST(CAST(cast(SDET.WRK_NUM as varchar) + CASE WHEN LEN(NST.NST_CPS_SEQ) = 3 THEN '0' WHEN LEN(NST.NST_CPS_SEQ) = 2 THEN '00' WHEN LEN(NST.NST_CPS_SEQ) = 1 THEN '000' ELSE '' END + CAST(NST.NST_CPS_SEQ AS VARCHAR) AS INT) AS VARCHAR) + JBJ.JB2_FAIR_LBL AS PRJ_SD"  + Environment.NewLine);
                query += "	, ITG.ITG_PROD_SEQ" + System.Environment.NewLine;
                query += "	, ITL.ITE_SEQ" + System.Environment.NewLine;
                
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + Environment.NewLine);
                query += "	INNER JOIN PACKAGE P WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON P.CAR_ID = C.CAR_ID " + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT SHP WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON P.PKG_ID = SHP.PKG_ID" + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT_DETAIL SDET WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SHP.SHP_ID = SDET.SHP_ID " + System.Environment.NewLine;
                query += "	INNER JOIN FABJOB JOB WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SDET.JOB_ID = JOB.JOB_ID" + System.Environment.NewLine;
                query += "	INNER JOIN PROJECT PRJ WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON PRJ.PRJ_ID = JOB.PRJ_ID" + System.Environment.NewLine;
                query += "	INNER JOIN JOB2_PRJ JBJ WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON JOB.JB2_ID = JBJ.JB2_ID" + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN OPT_JOB OJB WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON JOB.JOB_ID = OJB.JOB_ID " + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN NEST_STOCK NST WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SDET.SDT_ID = NST.SDT_ID" + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN ITELIG_TAG ITG WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON JOB.JOB_ID = ITG.JOB_ID" + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN ITELIG_TAG_LIST ITL WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON ITG.ITG_ID = ITL.ITG_ID" + System.Environment.NewLine;
                query += "LEFT JOIN SHIPMENT_DETAIL_UNBALANCE shu WITH (NOLOCK) ON shu.SDT_ID = sdet.SDT_ID" + Environment.NewLine;
                // When comId > 0 the COM_ID clause opens WHERE; otherwise the CPY_ID clause on the
                // next line does, so exactly one WHERE keyword is written.
                if (comId > 0)
                {
                    query += "WHERE PRJ.COM_ID = @COM_ID " + System.Environment.NewLine;
                }

                query += (comId > 0 ? "AND" : "WHERE") + " C.CPY_ID = @CPY_ID" + System.Environment.NewLine;
                // The enum value is written into the text as an integer literal rather than a
                // parameter.
                query += "AND C.CAR_STA <> " + ((int)PackageStatus.InWarehouse) + System.Environment.NewLine;

                if (status != -1)
                {
                    query += "AND C.CAR_STA = @CAR_STA" + System.Environment.NewLine;
                }

                if (string.IsNullOrWhiteSpace(projectFilter) == false)
                {
                    // projectFilter is appended verbatim after AND, so it must be a complete
                    // boolean expression over this query's aliases.
                    query += "AND " + projectFilter + System.Environment.NewLine;
                }

                query += "AND C.COM_ID <= 0" + System.Environment.NewLine;
                // ISNULL(SHU.UNB_ID, -1) <= 0 keeps only details without an unbalance row, or with
                // a non-positive unbalance id.
                query += "AND ISNULL(SHU.UNB_ID, -1) <= 0" + System.Environment.NewLine;
            }
            else if (filterMode == 1)
            {
                // Mode 1: only unbalanced details, through the inner join on
                // SHIPMENT_DETAIL_UNBALANCE, whose job has no OPT_JOB row. The project, job and
                // tag columns are filled with -1.
                query += "SELECT DISTINCT " + System.Environment.NewLine;
                query += "	  C.CAR_ID" + System.Environment.NewLine;
                query += "	, C.CAR_NAM" + System.Environment.NewLine;
                query += "	, C.VHC_ID" + System.Environment.NewLine;
                query += "	, SHP.SHP_NBR" + System.Environment.NewLine;
                query += "	, ISNULL(SD.SDT_ID, -1) AS SHD_ID" + System.Environment.NewLine;
                query += "	, -1 AS PRJ_ID" + System.Environment.NewLine;
                query += "	, -1 AS job_id" + System.Environment.NewLine;
                query += "	, -1 AS ite_id" + System.Environment.NewLine;
                // PRJ_SD is the unbalance id followed by '.A'; for example, UNB_ID 5 gives '5.A'.
                query += "	, CAST(CAST(SHU.UNB_ID AS INT) AS VARCHAR) + '.A' AS PRJ_SD" + System.Environment.NewLine;
                query += "	, -1 AS ITG_PROD_SEQ" + System.Environment.NewLine;
                query += "	, -1 AS ITE_SEQ" + System.Environment.NewLine;
                
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + Environment.NewLine);
                query += "	INNER JOIN PACKAGE P WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON P.CAR_ID = C.CAR_ID " + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT SHP WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON P.PKG_ID = SHP.PKG_ID" + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT_DETAIL SD WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SHP.SHP_ID = SD.SHP_ID " + System.Environment.NewLine;
                query += "	inner join SHIPMENT_DETAIL_UNBALANCE SHU WITH (NOLOCK) ON SHU.SDT_ID = SD.SDT_ID" + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN OPT_JOB OJB WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SD.JOB_ID = OJB.JOB_ID" + System.Environment.NewLine;
                // OJB.JOP_ID IS NULL after the LEFT JOIN keeps only jobs that have no OPT_JOB row.
                query += "WHERE OJB.JOP_ID IS NULL" + System.Environment.NewLine;
                query += "AND C.CPY_ID = @CPY_ID" + System.Environment.NewLine;
                query += "AND C.CAR_STA <> " + ((int)PackageStatus.InWarehouse) + System.Environment.NewLine;
                
                if (status != -1)
                {
                    query += "AND C.CAR_STA = @CAR_STA" + System.Environment.NewLine;
                }

                query += "AND C.COM_ID <= 0" + System.Environment.NewLine;
            }
            else if (filterMode == 2)
            {
                // Mode 2: details whose job has no OPT_JOB row, with the job id reported in both
                // the prj_id and job_id columns. A mefId above 0 further limits packages to the
                // ClientMaterial type.
                query += "SELECT DISTINCT " + System.Environment.NewLine;
                query += "	  C.CAR_ID" + System.Environment.NewLine;
                query += "	, C.CAR_NAM" + System.Environment.NewLine;
                query += "	, C.VHC_ID" + System.Environment.NewLine;
                query += "	, SHP.SHP_NBR" + System.Environment.NewLine;
                query += "	, ISNULL(SD.SDT_ID,-1)	as shd_id" + System.Environment.NewLine;
                query += "	, job.job_id	as prj_id" + System.Environment.NewLine;
                query += "	, job.job_id	as job_id" + System.Environment.NewLine;
                query += "	, -1 AS ite_id" + System.Environment.NewLine;
                query += "	, CAST(CAST(SD.WRK_NUM AS INT) AS VARCHAR) + JBJ.JB2_FAIR_LBL AS PRJ_SD" + System.Environment.NewLine;
                query += "	, -1 AS ITG_PROD_SEQ" + System.Environment.NewLine;
                query += "	, -1 AS ITE_SEQ" + System.Environment.NewLine;
                
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + Environment.NewLine);
                query += "	INNER JOIN PACKAGE P WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON P.CAR_ID = C.CAR_ID" + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT SHP WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SHP.PKG_ID = P.PKG_ID" + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT_DETAIL SD WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SHP.SHP_ID = SD.SHP_ID " + System.Environment.NewLine;
                query += "	INNER JOIN FABJOB JOB WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SD.JOB_ID = JOB.JOB_ID" + System.Environment.NewLine;
                query += "	INNER JOIN JOB2_PRJ JBJ WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON JOB.JB2_ID = JBJ.JB2_ID" + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN OPT_JOB OJB WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SD.JOB_ID = OJB.JOB_ID" + System.Environment.NewLine;
                query += "WHERE OJB.JOP_ID IS NULL " + System.Environment.NewLine;
                query += "AND C.CPY_ID = @CPY_ID" + System.Environment.NewLine;
                query += "AND C.CAR_STA <> " + ((int)PackageStatus.InWarehouse) + System.Environment.NewLine;

                if (mefId > 0)
                {
                    // The package type is written as an integer literal taken from the enum.
                    query += "AND P.TPP_ID = " + ((int)PackageType.ClientMaterial) + System.Environment.NewLine;
                }

                query += "AND C.COM_ID <= 0" + System.Environment.NewLine;
                
                if (status != -1)
                {
                    query += "AND C.CAR_STA = @CAR_STA" + System.Environment.NewLine;
                }
            }
            else if (filterMode == 3)
            {
                // Mode 3: nested details, through the inner join on NEST, in shipments with
                // SHP_POS above 1. PRJ_SD is OPZ_CLS_NUM followed by the detail id as text.
                query += "SELECT DISTINCT " + System.Environment.NewLine;
                query += "	  C.CAR_ID" + System.Environment.NewLine;
                query += "	, C.CAR_NAM" + System.Environment.NewLine;
                query += "	, C.VHC_ID" + System.Environment.NewLine;
                query += "	, SHP.SHP_NBR" + System.Environment.NewLine;
                query += "	, SD.SDT_ID" + System.Environment.NewLine;
                query += "	, -1 AS PRJ_ID" + System.Environment.NewLine;
                query += "	, -1 AS job_id" + System.Environment.NewLine;
                query += "	, ITL.ITE_ID AS ite_id" + System.Environment.NewLine;
                query += "	, NEST.OPZ_CLS_NUM + CAST(SD.SDT_ID AS VARCHAR) AS PRJ_SD" + System.Environment.NewLine;
                query += "	, ITG.ITG_PROD_SEQ" + System.Environment.NewLine;
                query += "	, ITL.ITE_SEQ" + System.Environment.NewLine;
                
                query = String.Concat(query, "FROM CARRIAGE C WITH (NOLOCK) " + Environment.NewLine);
                query += "	INNER JOIN PACKAGE P WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON P.CAR_ID = C.CAR_ID" + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT SHP WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SHP.PKG_ID = P.PKG_ID" + System.Environment.NewLine;
                query += "	INNER JOIN SHIPMENT_DETAIL SD WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON SD.SHP_ID = SHP.SHP_ID" + System.Environment.NewLine;
                query += "	INNER JOIN NEST NEST WITH (NOLOCK) " + System.Environment.NewLine;
                query += "		ON NEST.NES_ID = SD.NES_ID" + System.Environment.NewLine;
                query += "	INNER JOIN FABJOB JOB WITH (NOLOCK)" + System.Environment.NewLine;
                query += "		ON SD.JOB_ID = JOB.JOB_ID" + System.Environment.NewLine;
                query += "	INNER JOIN JOB2_PRJ JBJ WITH (NOLOCK)" + System.Environment.NewLine;
                query += "		ON JOB.JB2_ID = JBJ.JB2_ID" + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN OPT_JOB OJB WITH (NOLOCK)" + System.Environment.NewLine;
                query += "		ON SD.JOB_ID = OJB.JOB_ID" + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN ITELIG_TAG ITG WITH (NOLOCK)" + System.Environment.NewLine;
                query += "		ON JOB.JOB_ID = ITG.JOB_ID" + System.Environment.NewLine;
                query += "	LEFT OUTER JOIN ITELIG_TAG_LIST ITL WITH (NOLOCK)" + System.Environment.NewLine;
                query += "		ON ITG.ITG_ID = ITL.ITG_ID" + System.Environment.NewLine;
                query += "WHERE OJB.JOP_ID IS NULL " + System.Environment.NewLine;
                query += "AND C.CPY_ID = @CPY_ID" + System.Environment.NewLine;
                // SHP_POS > 1 leaves out shipments at the first position.
                query += "AND SHP.SHP_POS > 1" + System.Environment.NewLine;
                query += "AND C.CAR_STA <> " + ((int)PackageStatus.InWarehouse) + System.Environment.NewLine;

                if (status != -1)
                {
                    query += "AND C.CAR_STA = @CAR_STA" + System.Environment.NewLine;
                }

                query += "AND C.COM_ID <= 0" + System.Environment.NewLine;
            }
            else
            {
                // Any filterMode from 4 upward throws, as cpyId <= 0 does above.
                throw new ArgumentOutOfRangeException();
            }

            if (string.IsNullOrWhiteSpace(query) == false)
            {
                // @CPY_ID is referenced by every mode; the other parameters are bound only when
                // their argument is set.
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", System.Data.DbType.Int32, cpyId);

                if (status != -1)
                {
                    // Bound under the same status != -1 test that added AND C.CAR_STA = @CAR_STA
                    // in each branch.
                    ConnexionManager.PlmMain.AddParameter(cmd, "@CAR_STA", System.Data.DbType.Int32, status);
                }

                if (comId > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", System.Data.DbType.Int32, comId);
                }

                if (mefId > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", System.Data.DbType.Int32, mefId);
                }

                // The reader from GetReader is returned unclosed, so reading and disposing it is
                // left to the caller.
                return ConnexionManager.PlmMain.GetReader(cmd);
            }

            return null;
        }
        /// <summary>
        /// Retourne une commande pour mettre a jour le poid du carriage en fonction du shipment
        /// </summary>
        public static DbCommand GetCommandUpdateWeightsByShpId(int shpId)
        {
            // Builds, without executing, an UPDATE that copies the shipment's net and gross
            // weights onto the carriage holding the shipment's package. The carriage totals are
            // overwritten, not added to.
            DbCommand res = null;
            var query = "";

            query += "UPDATE CARRIAGE SET CAR_NET_WGT = SHIPMENT.SHP_NET_WGT, CAR_GRS_WGT = SHIPMENT.SHP_GRS_WGT " + System.Environment.NewLine;
            query += "FROM PACKAGE WITH (NOLOCK) "+ System.Environment.NewLine;
            query += "INNER JOIN SHIPMENT WITH (NOLOCK) " + System.Environment.NewLine;
            query += "			ON SHIPMENT.PKG_ID = PACKAGE.PKG_ID " + System.Environment.NewLine;
            query += "WHERE SHIPMENT.SHP_ID = @SHP_ID " + System.Environment.NewLine;
            // This condition correlates the CARRIAGE row being updated with the PACKAGE in the
            // FROM clause; without it every carriage would receive the shipment's weights.
            query += "AND CARRIAGE.CAR_ID = PACKAGE.CAR_ID " + System.Environment.NewLine;

            res = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(res, "@SHP_ID", System.Data.DbType.Int32, shpId);

            return res;
        }

        /// <summary>
        /// Builds an UPDATE that adds the deltas to the weights of the carriage holding package
        /// pkgId; for example, CAR_NET_WGT 120.5 with netWgtDelta -20 becomes 100.5. A NULL stored
        /// weight stays NULL, since NULL plus a number is NULL in SQL.
        /// </summary>
        public static DbCommand GetCommandUpdateWgtByPkgId(int pkgId, double grsWgtDelta, double netWgtDelta, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand res = null;
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            var query = "";

            query += "UPDATE CARRIAGE SET CAR_NET_WGT = CAR_NET_WGT + @NET_WGT_DELTA, CAR_GRS_WGT = CAR_GRS_WGT + @GRS_WGT_DELTA " + System.Environment.NewLine;
            query += "FROM CARRIAGE C " + System.Environment.NewLine;
            query += "INNER JOIN PACKAGE P ON P.CAR_ID = C.CAR_ID " + System.Environment.NewLine;
            query += "WHERE P.PKG_ID = @PKG_ID " + System.Environment.NewLine;

            // The command is only prepared; the caller decides when, and in which transaction, it
            // runs.
            res = cnxObject.GetCommand(query);
            cnxObject.AddParameter(res, "@PKG_ID", System.Data.DbType.Int32, pkgId);
            cnxObject.AddParameter(res, "@GRS_WGT_DELTA", System.Data.DbType.Double, grsWgtDelta);
            cnxObject.AddParameter(res, "@NET_WGT_DELTA", System.Data.DbType.Double, netWgtDelta);

            return res;
        }


        /// <summary>
        /// Retourne un dataReader contenant les carriages distincts de la compagnie pour un statut
        /// </summary>
        public static DbDataReader GetDistinctCarriageCount(int cpyId, PackageStatus Status, DateTime? DateDebut, DateTime? DateFin)
        {
            // Selects each distinct carriage of the company with the given status that has a
            // package holding a shipment with a detail tied to a fabjob. The inner joins drop
            // carriages lacking any of these.
            String query = "";

            query = query + "SELECT DISTINCT C.CAR_ID, C.CAR_NAM, C.VHC_ID, C.SUP_ID " + System.Environment.NewLine;
            query = query + "FROM PACKAGE PKG WITH (NOLOCK) " + System.Environment.NewLine;
            query = query + "INNER JOIN CARRIAGE C WITH (NOLOCK) ON C.CAR_ID = PKG.CAR_ID" + System.Environment.NewLine;
            query = query + "INNER JOIN SHIPMENT S WITH (NOLOCK) ON S.PKG_ID = PKG.PKG_ID" + System.Environment.NewLine;
            query = query + "INNER JOIN SHIPMENT_DETAIL SD WITH (NOLOCK) ON SD.SHP_ID = S.SHP_ID" + System.Environment.NewLine;
            query = query + "INNER JOIN FABJOB J WITH (NOLOCK) ON J.JOB_ID = SD.JOB_ID" + System.Environment.NewLine;
            query = query + "WHERE C.CPY_ID = @CPY_ID" + System.Environment.NewLine;

            // The date window is added only when both bounds are given. It is inclusive at both
            // ends and is tested on INCOMING_DATE or CAR_DAT.
            if (DateDebut.HasValue)
            {
                if (DateFin.HasValue)
                {
                    query = query + "AND (" + System.Environment.NewLine;
                    query = query + "       (@DATE_FIN >= C.INCOMING_DATE AND C.INCOMING_DATE >= @DATE_DEBUT) " + System.Environment.NewLine;
                    query = query + "		OR( " + System.Environment.NewLine;
                    query = query + "			@DATE_FIN >= C.CAR_DAT AND C.CAR_DAT >= @DATE_DEBUT " + System.Environment.NewLine;
                    query = query + "		  ) " + System.Environment.NewLine;
                    query = query + ") " + System.Environment.NewLine;
                }
            }

            // The status filter is always added, so Status is required.
            query = query + "AND C.CAR_STA = @CAR_STA" + System.Environment.NewLine;

            if (string.IsNullOrWhiteSpace(query) == false)
            {
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", System.Data.DbType.Int32, cpyId);
                // The enum is cast to int for the Int32 parameter.
                ConnexionManager.PlmMain.AddParameter(cmd, "@CAR_STA", System.Data.DbType.Int32, (int)Status);

                if (DateDebut.HasValue)
                {
                    if (DateFin.HasValue)
                    {
                        ConnexionManager.PlmMain.AddParameter(cmd, "@DATE_DEBUT", System.Data.DbType.DateTime, DateDebut);
                        ConnexionManager.PlmMain.AddParameter(cmd, "@DATE_FIN", System.Data.DbType.DateTime, DateFin);
                    }
                }

                // The reader is returned unclosed; disposing it is left to the caller.
                return ConnexionManager.PlmMain.GetReader(cmd);
            }

            return null;
        }

        /// <summary>
        /// Retourne un dataReader contenant le nombre de colis par type pour un intervalle de poids
        /// </summary>
        public static DbDataReader GetCarriageWeightGroupByInterval(int cpyId, PackageStatus Status, string IntervalCode, DateTime? DateDebut, DateTime? DateFin)
        {
            // Counts the company's packages per TPP_ID among carriages with the given status whose
            // weight bracket equals IntervalCode.
            String query = "";

            query = query + "SELECT COUNT (PKG_ID) AS PKG_CPT, TPP_ID" + System.Environment.NewLine;
            query = query + "FROM PACKAGE WITH (NOLOCK) " + System.Environment.NewLine;
            query = query + "INNER JOIN CARRIAGE WITH (NOLOCK) ON CARRIAGE.CAR_ID = PACKAGE.CAR_ID" + System.Environment.NewLine;
            // CROSS APPLY takes the largest VEHICLE_CLASS_WGT.WGT_NUM not above the carriage's
            // gross weight for its vehicle class. For example, thresholds 0, 1000 and 5000 with a
            // gross weight of 3200 give 1000. MAX over no rows still returns one NULL row, so
            // CROSS APPLY keeps the carriage.
            query = query + "CROSS APPLY (SELECT MAX(WGT_NUM) " + System.Environment.NewLine;
            query = query + "			  FROM VEHICLE_CLASS_WGT WITH (NOLOCK) " + System.Environment.NewLine;
            query = query + "			  WHERE WGT_NUM <= CARRIAGE.CAR_GRS_WGT " + System.Environment.NewLine;
            query = query + "			  AND VEHICLE_CLASS_WGT.VHC_CLS_ID = CARRIAGE.VHC_CLS_ID  " + System.Environment.NewLine;
            query = query + "			 ) WGT (WGT_NUM) " + System.Environment.NewLine;
            query = query + "WHERE CARRIAGE.CPY_ID = @CPY_ID" + System.Environment.NewLine;
            // 'NONE' selects carriages with no bracket, since NULL is mapped to -1. Any other code
            // is cast to INT, so '1000' matches the 1000 bracket. A non-numeric code other than
            // 'NONE' makes the cast fail when the query runs.
            query = query + "AND ISNULL(WGT_NUM, -1) = CASE WHEN @IntervalCode = 'NONE' THEN -1 ELSE CAST(@IntervalCode AS INT) END " + System.Environment.NewLine;
            
            if (DateDebut.HasValue)
            {
                if (DateFin.HasValue)
                {
                    query = query + "AND (" + System.Environment.NewLine;
                    query = query + "       (@DATE_FIN >= CARRIAGE.INCOMING_DATE AND CARRIAGE.INCOMING_DATE >= @DATE_DEBUT) " + System.Environment.NewLine;
                    query = query + "		OR( " + System.Environment.NewLine;
                    query = query + "			@DATE_FIN >= CARRIAGE.CAR_DAT AND CARRIAGE.CAR_DAT >= @DATE_DEBUT " + System.Environment.NewLine;
                    query = query + "		  ) " + System.Environment.NewLine;
                    query = query + ") " + System.Environment.NewLine;
                }
            }

            query = query + "AND CARRIAGE.CAR_STA = @CAR_STA" + System.Environment.NewLine;
            query = query + "GROUP BY TPP_ID " + System.Environment.NewLine;
            query = query + "ORDER BY TPP_ID " + System.Environment.NewLine;
            // OPTION (FORCE ORDER) makes SQL Server join the tables in the written order.
            query = query + "OPTION (FORCE ORDER)" + System.Environment.NewLine;

            if (string.IsNullOrWhiteSpace(query) == false)
            {
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", System.Data.DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CAR_STA", System.Data.DbType.Int32, (int)Status);
                // IntervalCode is bound as a string so that 'NONE' and numeric codes share one
                // parameter.
                ConnexionManager.PlmMain.AddParameter(cmd, "@IntervalCode", System.Data.DbType.String, IntervalCode);
                if (DateDebut.HasValue)
                {
                    if (DateFin.HasValue)
                    {
                        ConnexionManager.PlmMain.AddParameter(cmd, "@DATE_DEBUT", System.Data.DbType.DateTime, DateDebut);
                        ConnexionManager.PlmMain.AddParameter(cmd, "@DATE_FIN", System.Data.DbType.DateTime, DateFin);
                    }
                }

                // The reader is returned unclosed; disposing it is left to the caller.
                return ConnexionManager.PlmMain.GetReader(cmd);
            }

            return null;
        }

        /// <summary>
        /// Aggregates, for the listed carriages, package and shipment counts and the sum of
        /// SHP_NBR. Rows are grouped by the client's preferred package size and the package
        /// weight-table size, and the result is returned as a DataView.
        /// </summary>
        public static DataView GetInformationsShipSubContracting(List<int> idList, ConnectionMsSql connection = null)
        {
            if (connection == null) 
            {
                connection = ConnexionManager.PlmMain;
            }
            SP_DataTable tbl = null;
            var query = "";

            query = query + "SELECT " + System.Environment.NewLine;
            query = query + " COUNT(PKG.PKG_ID) AS PackageNumber" + Environment.NewLine;
            query = query + ",PCK_SIZ " + Environment.NewLine;
            query = query + ",COUNT(SHP.SHP_ID) AS NbPart " + Environment.NewLine;
            query = query + ",SUM(SHP.SHP_NBR) AS TotalParts" + Environment.NewLine;
            query = query + ", CL.CLI_PRF_PCK_SIZE AS PackageSize" + System.Environment.NewLine;
            query = query + "FROM CARRIAGE C WITH (NOLOCK)" + System.Environment.NewLine;
            query = query + "INNER JOIN PACKAGE PKG WITH (NOLOCK) ON PKG.CAR_ID = C.CAR_ID" + System.Environment.NewLine;
            query = query + "INNER JOIN SHIPMENT SHP WITH (NOLOCK) ON SHP.PKG_ID = PKG.PKG_ID" + System.Environment.NewLine;
            query = query + "INNER JOIN COMPANY CY WITH (NOLOCK) ON CY.CPY_ID = PKG.CPY_ID" + System.Environment.NewLine;
            // Every CLIENT row sharing the package's CPY_ID joins to it, and the counts are taken
            // over the joined rows.
            query = query + "INNER JOIN CLIENT CL WITH (NOLOCK) ON CL.CPY_ID = CY.CPY_ID" + System.Environment.NewLine;
            query = query + "LEFT OUTER JOIN PACKAGE_WEIGHT_TAB PKW ON PKW.PKG_ID = PKG.PKG_ID" + System.Environment.NewLine;
            query = query + "WHERE C.CAR_ID IN (@CAR_IDS) " + Environment.NewLine;
            query = query + "GROUP BY CLI_PRF_PCK_SIZE, PCK_SIZ";

            DbCommand cmd = connection.GetCommand(query);
            // The id list is bound under the name CAR_IDS, which the text uses as IN (@CAR_IDS).
            connection.AddIntListParameter(cmd, "CAR_IDS", idList);

            // The adapter returned here is not stored, so dataAdapter still holds the previous
            // load's adapter.
            connection.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);
            return new DataView(tbl);
        }
        /// <summary>
        /// Retourne boolean
        /// </summary>
        public static bool HasEmptyElements(int carId)
        {
            // Returns true when some distinct shipment detail in the carriage's packages has no
            // NEST_STOCK row with the same SDT_ID and TPP_ID, or only a non-positive NST_ID.
            // Returns false when there are none or when anything throws.
            DbCommand cmd;
            bool res = false;
            try
            {
                String query = "";

                query = query + "SELECT COUNT(*)" + Environment.NewLine;
                query = query + "FROM" + Environment.NewLine;
                query = query + "(" + Environment.NewLine;
                query = query + "	SELECT DISTINCT SD.SDT_ID" + Environment.NewLine;
                query = query + "	FROM PACKAGE P WITH (NOLOCK)" + Environment.NewLine;
                query = query + "    INNER JOIN SHIPMENT S WITH (NOLOCK) ON S.PKG_ID = P.PKG_ID" + Environment.NewLine;
                query = query + "    INNER JOIN SHIPMENT_DETAIL SD WITH (NOLOCK) ON SD.SHP_ID = S.SHP_ID" + Environment.NewLine;
                query = query + "    LEFT OUTER JOIN NEST_STOCK NST WITH (NOLOCK) ON NST.SDT_ID = SD.SDT_ID" + Environment.NewLine;
                query = query + "   	AND NST.TPP_ID = SD.TPP_ID" + Environment.NewLine;
                query = query + "    WHERE P.CAR_ID  = @CAR_ID" + Environment.NewLine;
                // ISNULL maps a missing NEST_STOCK match to -1, so both a missing match and a
                // non-positive id count as empty.
                query = query + "   	AND ISNULL(NST.NST_ID, -1) <= 0" + Environment.NewLine;
                query = query + ") EMPTY_ELEMENTS" + Environment.NewLine;
                
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CAR_ID", System.Data.DbType.Int32, carId);
                // The count is read with ToInt32 and fallback 0; the empty catch below makes any
                // failure read as false.
                res = cmd.ExecuteScalar().ToInt32(0) > 0;
            }
            catch
            {

            }
            return res;
        }

        /// <summary>
        /// Returns one more than the highest numeric suffix among the company's carriage names that
        /// start with the trimmed prefix, compared in upper case. For example, prefix 'tr ' trims
        /// to 'TR' (length 2); names TR007 and TR015 yield 8 and 16, and 16 is returned. A name
        /// whose suffix holds a non-digit, or whose number is 0, is ignored.
        /// </summary>
        public static int? GetLastNum(int cpyId, string carriageAutoPrefix)
        {
            var query = "";
            DbCommand cmd;

            var carriageAutoPrefixLength = carriageAutoPrefix.Trim().Length;
            // The {n} placeholders hold the trimmed prefix length L or L + 1. SUBSTRING(CAR_NAM, L
            // + 1, LEN(CAR_NAM) - L) is the part after the prefix, and LEFT(CAR_NAM, L) is the
            // part compared with @PREFIX. The inner TOP 1 already returns at most one row, so the
            // outer ORDER BY does not change the value.
            query = string.Format(
                "SELECT TOP 1 LAST_TMP_SEQ" + Environment.NewLine
                + "FROM" + Environment.NewLine
                + "(" + Environment.NewLine
                + "	SELECT TOP 1 CAST(SUBSTRING(CAR_NAM, {0}, LEN(CAR_NAM) - {1}) AS INT) + 1 AS LAST_TMP_SEQ, CAR_ID" + Environment.NewLine
                + "	FROM CARRIAGE WITH (NOLOCK)" + Environment.NewLine
                + "	WHERE CPY_ID = @CPY_ID" + Environment.NewLine
                + "	AND SUBSTRING(CAR_NAM, {2}, LEN(CAR_NAM) - {3}) NOT LIKE '%[^0-9]%'" + Environment.NewLine
                + "	AND UPPER(LEFT(CAR_NAM, {4})) = @PREFIX" + Environment.NewLine
                + "	AND CAST(SUBSTRING(CAR_NAM, {5}, LEN(CAR_NAM) - {6}) AS INT) > 0" + Environment.NewLine
                + "	ORDER BY LAST_TMP_SEQ DESC" + Environment.NewLine
                + ") SQ" + Environment.NewLine
                + "ORDER BY CAR_ID ASC",
                carriageAutoPrefixLength + 1,
                carriageAutoPrefixLength,
                carriageAutoPrefixLength + 1,
                carriageAutoPrefixLength,
                carriageAutoPrefixLength,
                carriageAutoPrefixLength + 1,
                carriageAutoPrefixLength);

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPY_ID", cpyId);
            // The prefix is trimmed and upper-cased the same way as the length was computed, so
            // LEFT(CAR_NAM, L) and @PREFIX have equal length.
            ConnexionManager.PlmMain.AddParameter(cmd, "@PREFIX", DbType.String, carriageAutoPrefix.Trim().ToUpper());
            cmd.CommandType = CommandType.Text;
            try
            {
                // The scalar passes through ToInt32 with fallback 0; exceptions are logged and
                // rethrown.
                return ConnexionManager.PlmMain.ExecDbCommandScalar(cmd, false).ToInt32(0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the CAR_ID of the package holding shipment shpId, or -1 when no row comes back,
        /// the value cannot be converted, or anything throws.
        /// </summary>
        public static int GetCarIdOfShpId(int shpId)
        {
            var query = "";
            DbCommand cmd;
            var carId = -1;
            try
            {

                query = query + "SELECT CAR_ID " + System.Environment.NewLine;
                query = query + "FROM PACKAGE P WITH (NOLOCK) " + System.Environment.NewLine;
                query = query + "INNER JOIN SHIPMENT S WITH (NOLOCK) ON S.PKG_ID = P.PKG_ID " + System.Environment.NewLine;
                query = query + "WHERE S.SHP_ID = @SHP_ID" + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@SHP_ID", System.Data.DbType.Int32, shpId);
                // ExecuteScalar reads the first column of the first row, so if several rows
                // matched, only the first would be used.
                carId = cmd.ExecuteScalar().ToInt32(-1);
            }
            catch
            {

            }
            return carId;
        }

        /// <summary>
        /// Builds, without executing, eight DELETE commands that strip the listed carriages of
        /// shipment links, packages, shipment details and shipments. The caller must run them in
        /// list order: several subqueries read PACKAGE rows that the seventh command removes, and
        /// two id lists are read while building.
        /// </summary>
        public static IEnumerable<DbCommand> GetCommandDeleteByCarIdsSentOrDelivered(List<int> carIdsSentOrDelivered, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null) 
            { 
                cnxObject = ConnexionManager.PlmMain;
            }

            var commandList = new List<DbCommand>();
            var query = "";
            // First command: removes CARRIAGE_SHIPMENT links for shipments in these carriages'
            // packages, limited by WS_ID < 1.
            query = query + "DELETE FROM CARRIAGE_SHIPMENT WHERE SHP_ID IN " + Environment.NewLine;
            query = query + "(SELECT S.SHP_ID FROM  SHIPMENT S WITH (NOLOCK) INNER JOIN PACKAGE P WITH (NOLOCK)" + Environment.NewLine;
            query = query + "ON S.PKG_ID = P.PKG_ID " + Environment.NewLine;
            query = query + "WHERE P.PKG_ID IN (SELECT PKG_ID FROM PACKAGE WITH (NOLOCK) WHERE CAR_ID IN (@CAR_IDS)))" + Environment.NewLine;
            query = query + "AND WS_ID < 1" + Environment.NewLine;

            DbCommand cmd = cnxObject.GetCommand(query);
            // Each command gets its own array from ToArray, bound under the name CAR_IDS.
            cnxObject.AddIntListParameter(cmd, "CAR_IDS", (IEnumerable<int>)carIdsSentOrDelivered.ToArray());
            commandList.Add(cmd);

            query = "";

            // Second command: removes every remaining link for those shipments, whatever their
            // WS_ID.
            query = query + "DELETE FROM CARRIAGE_SHIPMENT WHERE SHP_ID IN " + Environment.NewLine;
            query = query + "(SELECT S.SHP_ID FROM  SHIPMENT S WITH (NOLOCK) INNER JOIN PACKAGE P WITH (NOLOCK)" + Environment.NewLine;
            query = query + "ON S.PKG_ID = P.PKG_ID " + Environment.NewLine;
            query = query + "WHERE P.PKG_ID IN (SELECT PKG_ID FROM PACKAGE WITH (NOLOCK) WHERE CAR_ID IN (@CAR_IDS)))" + Environment.NewLine;

            DbCommand cmdFull = cnxObject.GetCommand(query);
            cnxObject.AddIntListParameter(cmdFull, "CAR_IDS", (IEnumerable<int>)carIdsSentOrDelivered.ToArray());
            commandList.Add(cmdFull);

            query = "";
            // Third command: removes the carriages' packages whose PKG_POS is below 1; packages
            // with a position survive until the seventh command.
            query = query + "DELETE FROM PACKAGE WHERE CAR_ID IN (@CAR_IDS)" + Environment.NewLine;
            query = query + "AND PKG_POS < 1" + Environment.NewLine;

            DbCommand cmdEmpty = cnxObject.GetCommand(query);
            cnxObject.AddIntListParameter(cmdEmpty, "CAR_IDS", (IEnumerable<int>)carIdsSentOrDelivered.ToArray());
            commandList.Add(cmdEmpty);

            query = "";
            // Fourth command: removes details of shipments in these packages whose WS_ID is below
            // 1. It relies on PACKAGE still holding the rows its subquery reads.
            query = query + "DELETE FROM SHIPMENT_DETAIL WHERE SHP_ID IN " + Environment.NewLine;
            query = query + "(SELECT S.SHP_ID FROM  SHIPMENT S WITH (NOLOCK) INNER JOIN PACKAGE P WITH (NOLOCK)" + Environment.NewLine;
            query = query + "ON S.PKG_ID = P.PKG_ID " + Environment.NewLine;
            query = query + "WHERE P.PKG_ID IN (SELECT PKG_ID FROM PACKAGE WITH (NOLOCK) WHERE CAR_ID IN (@CAR_IDS)))" + Environment.NewLine;
            query = query + "AND SHP_ID IN (SELECT SHP_ID FROM SHIPMENT WITH (NOLOCK) WHERE WS_ID < 1)" + Environment.NewLine;

            DbCommand cmdDetails = cnxObject.GetCommand(query);
            cnxObject.AddIntListParameter(cmdDetails, "CAR_IDS", (IEnumerable<int>)carIdsSentOrDelivered.ToArray());
            commandList.Add(cmdDetails);

            // Read now, while the commands are only being built, so the list reflects packages as
            // they are before any delete runs.
            List<int> pkgIds = ShipmentDet_Factory.GetPkgIdsByCarIds(carIdsSentOrDelivered);

            query = "";
            // Fifth command: removes shipments with WS_ID below 1 that sit in the carriages'
            // packages.
            query = query + "DELETE FROM SHIPMENT WHERE WS_ID < 1 AND SHP_ID IN " + Environment.NewLine;
            query = query + "(SELECT S.SHP_ID FROM  SHIPMENT S WITH (NOLOCK) INNER JOIN PACKAGE P WITH (NOLOCK)" + Environment.NewLine;
            query = query + "ON S.PKG_ID = P.PKG_ID " + Environment.NewLine;
            query = query + "WHERE P.PKG_ID IN (SELECT PKG_ID FROM PACKAGE WITH (NOLOCK) WHERE CAR_ID IN (@CAR_IDS)))" + Environment.NewLine;

            DbCommand cmdShipments = cnxObject.GetCommand(query);
            cnxObject.AddIntListParameter(cmdShipments, "CAR_IDS", (IEnumerable<int>)carIdsSentOrDelivered.ToArray());
            commandList.Add(cmdShipments);

            query = "";
            query = query + "DELETE FROM SHIPMENT WHERE WS_ID < 1 " + Environment.NewLine;
            // Sixth command: the same WS_ID test, but matched on PKG_ID against the pkgIds read
            // above; the list keeps the parameter name CAR_IDS although it carries package ids.
            query = query + "AND PKG_ID IN (@CAR_IDS)" + Environment.NewLine;

            DbCommand cmdFull22 = cnxObject.GetCommand(query);
            cnxObject.AddIntListParameter(cmdFull22, "CAR_IDS", (IEnumerable<int>)pkgIds.ToArray());
            commandList.Add(cmdFull22);

            // Shipment ids linked to the carriages are captured before any delete runs, because
            // the second command removes those links.
            List<int> shpIdsBeforeDelete = CarriageShp_Factory.GetShpIdsByCarIds(carIdsSentOrDelivered);

            query = "";
            // Seventh command: removes all remaining packages of the carriages; every command
            // keyed on these packages comes before it.
            query = query + "DELETE FROM PACKAGE WHERE CAR_ID IN (@CAR_IDS)" + Environment.NewLine;

            DbCommand cmdFull2 = cnxObject.GetCommand(query);
            cnxObject.AddIntListParameter(cmdFull2, "CAR_IDS", (IEnumerable<int>)carIdsSentOrDelivered.ToArray());
            commandList.Add(cmdFull2);

            query = "";
            // Eighth command: removes shipments by the ids captured above, again bound under the
            // name CAR_IDS.
            query = query + "DELETE FROM SHIPMENT " + Environment.NewLine;
            query = query + "WHERE SHP_ID IN (@CAR_IDS)";

            DbCommand cmdFull3 = cnxObject.GetCommand(query);
            cnxObject.AddIntListParameter(cmdFull3, "CAR_IDS", (IEnumerable<int>)shpIdsBeforeDelete.ToArray());
            commandList.Add(cmdFull3);
            return (IEnumerable<DbCommand>)commandList;
        }

        /// <summary>
        /// Builds, without executing, a query for the lowest OPZ_ID among packages matched by the
        /// closed-fabjob text from Fabjob_Factory and tied to carId through alias F.
        /// </summary>
        public static DbCommand GetCommandToRemoveProduction(int carId, ConnectionMsSql cnxObject = null)
        {
            DbCommand cmd = null;
            if (cnxObject == null) 
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            // The text from QueryFabJobClosedState must leave a condition open that the appended
            // AND F.CAR_ID = @CAR_ID) completes and closes.
            var query = @"SELECT TOP 1 OPZ_ID FROM PACKAGE P WITH (NOLOCK) " + Fabjob_Factory.QueryFabJobClosedState() + @" AND F.CAR_ID = @CAR_ID) ORDER BY OPZ_ID" + Environment.NewLine;

            cmd = cnxObject.GetCommand(query);
            cnxObject.AddIntParameter(cmd, "CAR_ID", carId);

            return cmd;
        }
        /// <summary>
        /// Inserts a new carriage for the current company and user with the given weights, then
        /// renames it from its id and returns that id.
        /// </summary>
        public static int CreateCarriage(double totalNetWeight, double totalGrossWeight)
        {
            // GetById(-1) supplies a table of the carriage shape to which the new row is added.
            Carriage_Table tbl = GetById(-1);
            // A Guid string has 36 characters; its first 31 serve as a temporary name until the id
            // is known.
            var car = new Carriage_Row(tbl.GetTable())
            {
                CPY_ID = CurrentCompany.ID,
                CAR_NAM = Guid.NewGuid().ToString().Substring(0, 31),
                CAR_NET_WGT = totalNetWeight,
                CAR_GRS_WGT = totalGrossWeight,
                DATC = DateTime.Now,
                USR_IDC = CurrentUser.ID,
            };
            // The row is added to tbl, so the save below writes it as an insert.
            tbl.NewRow(car);

            // The same SP_Database instance is saved twice so that the rename updates the row
            // inserted by the first save.
            var oDb = new SP_Database();
            oDb.Add(tbl);
            oDb.Save();

            // After the first save, CAR_ID is read to build the final name: the translated word
            // 'Ajout', a dash and the id, for example 'Ajout-57'. The second save writes that
            // name.
            tbl.First().CAR_NAM = Traduction.TradWord("Ajout") + "-" + tbl.First().CAR_ID.ToString();
            oDb.Save();
            return tbl.First().CAR_ID.ToInt32(0);
        }

        /// <summary>
        /// Builds an UPDATE that raises the status of the carriage holding shipment shpId to
        /// newStatus, never lowering it. With CAR_STA 2, a newStatus of 3 updates the row, while a
        /// newStatus of 1 leaves it at 2.
        /// </summary>
        public static DbCommand GetCommandUpdateStaByShpId(int shpId, PackageStatus newStatus, ConnectionMsSql cnxObject = null)
        {
            DbCommand res = null;
            if (cnxObject == null) 
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            var query = "";

            query += "UPDATE CARRIAGE SET CAR_STA = @CAR_STA" + System.Environment.NewLine;
            query += "FROM PACKAGE WITH (NOLOCK) " + System.Environment.NewLine;
            query += "INNER JOIN SHIPMENT WITH (NOLOCK) " + System.Environment.NewLine;
            query += "			ON SHIPMENT.PKG_ID = PACKAGE.PKG_ID " + System.Environment.NewLine;
            query += "WHERE SHIPMENT.SHP_ID = @SHP_ID " + System.Environment.NewLine;
            // This condition ties the updated CARRIAGE row to the package in FROM; without it
            // every carriage would qualify.
            query += "AND CARRIAGE.CAR_ID = PACKAGE.CAR_ID " + System.Environment.NewLine;
            query += "AND CARRIAGE.CAR_STA < @CAR_STA" + System.Environment.NewLine;

            res = cnxObject.GetCommand(query);
            cnxObject.AddParameter(res, "@SHP_ID", System.Data.DbType.Int32, shpId);
            // The enum value is bound as an Int32 parameter, so comparisons use its numeric value.
            cnxObject.AddParameter(res, "@CAR_STA", System.Data.DbType.Int32, newStatus);
            return res;
        }

        /// <summary>
        /// Same raise-only status update as GetCommandUpdateStaByShpId, but keyed directly on
        /// package pkgId.
        /// </summary>
        public static DbCommand GetCommandUpdateStaByPkgId(int pkgId, PackageStatus newStatus, ConnectionMsSql cnxObject = null)
        {
            DbCommand res = null;
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            var query = "";

            query += "UPDATE CARRIAGE SET CAR_STA = @CAR_STA " + System.Environment.NewLine;
            query += "FROM PACKAGE P WITH (NOLOCK) " + System.Environment.NewLine;
            query += "WHERE P.PKG_ID = @PKG_ID " + System.Environment.NewLine;
            query += "AND CARRIAGE.CAR_ID = P.CAR_ID " + System.Environment.NewLine;
            // The < test keeps the update from lowering a status that is already further along.
            query += "AND CARRIAGE.CAR_STA < @CAR_STA " + System.Environment.NewLine;

            res = cnxObject.GetCommand(query);
            cnxObject.AddParameter(res, "@PKG_ID", System.Data.DbType.Int32, pkgId);
            cnxObject.AddParameter(res, "@CAR_STA", System.Data.DbType.Int32, newStatus);
            return res;
        }

        /// <summary>
        /// Removes every CARRIAGE row through the connection helper.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("CARRIAGE");
        }

        /// <summary>
        /// Returns the CARRIAGE row count from GetRowCount.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("CARRIAGE");
        }
        
        /// <summary>
        /// sauvegarde le tableau des Colis
        /// </summary>
        /// <param name="tblPackage"></param>
        public static void Save(Carriage_Table tblPackage, ConnectionMsSql cnxObject = null)
        {
            // Writes the table back through the shared dataAdapter, so the last load before this
            // call decides which adapter SaveTable receives.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            cnxObject.SaveTable(dataAdapter, tblPackage);
        }
    }
}
