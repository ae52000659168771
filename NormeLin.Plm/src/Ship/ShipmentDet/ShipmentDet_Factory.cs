/*
 * Reads, counts and updates shipment detail lines in the PLM database, mostly by building SQL text
 * and handing it to a connection from ConnexionManager (PlmMain unless the caller passes one).
 * Table reads fill a ShipmentDet_Table through GetSPTableEtDataAdapter or the GetSP helpers, and
 * all of them assign or pass by reference the one static dataAdapter, which Save later uses to
 * write a table back. Several readers go through BuildShipmentDetQuery, which turns optional ids
 * into a stored procedure exec. The GetCommand methods only build DbCommands with their parameters
 * and leave running them to the caller. Many readers turn errors into null, while a few pass them
 * on.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Commons;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Core = ValvoNia;

namespace NormeLin.Plm.Ship.ShipmentDet
{
    public static class ShipmentDet_Factory
    {
        /// <summary>
        /// Single adapter shared by every read in this class: each GetSPTableEtDataAdapter call
        /// assigns it and the GetSP helpers receive it by reference. Save hands whatever adapter is
        /// held at that moment to SaveTable, so a GetSPTableEtDataAdapter read of another table
        /// between loading a table and saving it leaves Save with that other read's adapter.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Par défaut le filtre est sur l'id de la société
        /// </summary>
        private static string BuildShipmentDetQuery(int cpyId, int mefId = -1, int shpId = -1, int carId = -1, HashSet<int> comIds = null, int cliId = -1, string filter = null, bool assemblyWeight = false)
        {
            // Builds two parts: first a block comment holding a readable SELECT with the chosen
            // filters as a reference, then the exec text that actually runs. When SubContracting
            // is set, the procedure ending in 1 replaces the one ending in 0, with the same
            // arguments.
            var sp = "P_BlmShipmentDet0";
            if (Core.Base.Param.SubContracting) sp = "P_BlmShipmentDet1";

            string assemblyCondition = "";
            string separator = "--------------------------------------------------" + Environment.NewLine;
            string familyComment = "";
            if (assemblyWeight)
            {
                assemblyCondition = "\tAND\tFAS_CODE IN (SELECT FAS_CODE FROM FAS_FAMILLE_PRODUIT (NOLOCK)" + Environment.NewLine + "\t\t\tWHERE FAS_BLM_PCE = 1)";
                separator = "--Poids des assemblages" + Environment.NewLine + separator;
                familyComment = "--Filtre sur les familles de produit pièce" + Environment.NewLine;
            }

            // filters collects '--' header lines and parameters collects 'name = value' pairs, and
            // both feed only the descriptive block. A shipment id adds a pair but no header line.
            string filters = "";
            List<string> parameters = new List<string>();
            if (mefId > 0)
            {
                filters = filters + "--Filtre sur le matériel" + Environment.NewLine;
                parameters.Add("@MefId = " + mefId.ToString());
            }
            // The id list gets a header line here, and the exec passes @IdList. The caller binds
            // it as a command parameter.
            if ((comIds != null ? comIds.Any() : false))
            {
                filters = filters + "--Filtre sur la liste d'ids @IdList" + Environment.NewLine;
            }
            if (cliId > 0)
            {
                filters = filters + "--Filtre sur le client" + Environment.NewLine;
                parameters.Add("@CliId = " + cliId.ToString());
            }
            if (shpId > 0)
            {
                parameters.Add("@ShpId = " + shpId.ToString());
            }
            if (carId > 0)
            {
                filters = filters + "--Filtre sur l'id du camion" + Environment.NewLine;
                parameters.Add("@CarId = " + carId.ToString());
            }
            // The company pair is listed only when no equipment id is given. This matches the exec
            // below, which names @CpyId only when mefId is not positive.
            if (cpyId > 0 && mefId < 0)
            {
                if (!filters.Contains("Filtre sur la société"))
                    filters = filters + "--Filtre sur la société" + Environment.NewLine;
                parameters.Add(string.Format("@CpyId = {0}", cpyId));
            }

            var query = "/*";
            query = query + "\n--- !!Requête Manuelle: Cela est affiché pour faciliter les tests dans SMSS" + Environment.NewLine + filters + Environment.NewLine + " --Requête avec les filtres : " + Environment.NewLine;
            if (parameters.Any())
                query = query + "--Paramètres : " + string.Join(", ", parameters) + Environment.NewLine;
            query = query + "SELECT * FROM V_BlmShipmentComponentView " + Environment.NewLine;
            query = query + "WHERE 1 = 1" + Environment.NewLine;

            // Closes the comment block and starts the exec. For example, with cpyId 5, shpId 12
            // and nothing else (SubContracting off), the parameter line reads '@ShpId = 12, @CpyId
            // = 5' and the exec becomes 'exec P_BlmShipmentDet0 @CpyId = 5', followed by ',@ShpId
            // = 12' on the next line.
            var result = query + "\n" + separator + "--- Requête Shipment Ligne\n" + separator + "\t" + familyComment + "\t" + assemblyCondition + "\nORDER BY TRI_FIN\n*/\nexec " + sp + " ";
            // The first argument is @MefId when a positive equipment id is given. Otherwise it is
            // @CpyId, which is written even for a cpyId of 0 or below (as '@CpyId = 0', for
            // example). Each later argument starts with a comma. Numbers are written into the text
            // as literals, and only @IdList names a bound parameter.
            if (mefId > 0)
                result = result + "@MefId = " + mefId.ToString() + Environment.NewLine;
            else
                result = result + string.Format("@CpyId = {0}", cpyId) + Environment.NewLine;
            if (cliId > 0)
                result = result + ",@CliId = " + cliId.ToString() + Environment.NewLine;
            if (shpId > 0)
                result = result + ",@ShpId = " + shpId.ToString() + Environment.NewLine;
            if (carId > 0)
                result = result + ",@CarId = " + carId.ToString() + Environment.NewLine;
            if (comIds != null && comIds.Any())
                result = result + ",@IdList = @IdList" + Environment.NewLine;
            // The free-text filter is written as a '--' line after the exec arguments. Replacing
            // CR and LF with spaces keeps all of it on that single comment line, so the text is
            // carried along without changing the arguments.
            if (filter != null && filter.Trim().Length > 0)
                result = result + "--Filtre : " + filter.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine;
            return result;
        }

        /// <summary>
        /// Returns the summed quantity of all shipment lines that carry this package. No lines (SUM
        /// gives NULL) gives 0. Any error is passed on to the caller.
        /// </summary>
        public static int GetTotalQuantityOfPkgAssigned(int pkgId)
        {
            DbCommand cmd;
            int rt;
            try
            {
                string query = "";
                query = query + "SELECT  SUM(shpdet.SHP_DET_QTY) as SHP_DET_QTY" + Environment.NewLine;
                query = query + "FROM    BLM_SHIPMENT_DET shpdet" + Environment.NewLine;
                query = query + "WHERE   shpdet.PKG_ID = @PKG_ID" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@PKG_ID", System.Data.DbType.Int32, pkgId);
                // Runs ExecuteScalar on the PlmMain command directly. The sum counts every line
                // carrying the package, whatever the package quantity is, unlike
                // GetPackageShippedQuantity.
                rt = cmd.ExecuteScalar().ToInt32(0);
            }
            catch
            {
                throw;
            }

            return rt;
        }

        /// <summary>
        /// Loads every shipment detail line through P_BlmShipmentDetAll and passes the shared
        /// adapter to the helper by reference. Errors are not caught here.
        /// </summary>
        public static ShipmentDet_Table GetAll()
        {
            return new ShipmentDet_Table(ConnexionManager.PlmMain.GetSPAll("P_BlmShipmentDetAll", ref dataAdapter));
        }

        public static ShipmentDet_Table GetById(int iIdShipmentDet)
        {
            return new ShipmentDet_Table(ConnexionManager.PlmMain.GetSPById("P_BlmShipmentDetByID", "@SHP_DET_ID", iIdShipmentDet, ref dataAdapter));
        }

        public static ShipmentDet_Table GetByIds(HashSet<int> shipmentDetIds, ConnectionFlavorBase cnxObject = default)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            var connectionMsSqlBase = cnxObject as ConnectionMsSqlBase;
            if (connectionMsSqlBase != null)
            {
                var table = connectionMsSqlBase.GetSPByIds("P_BlmShipmentDetByIDList", "@IdList", shipmentDetIds, ref dataAdapter, "");
                return new ShipmentDet_Table(table);
            }
            else throw new ArgumentOutOfRangeException("Method not implemented for this connection!");
        }

        public static ShipmentDet_Table GetByShpId(int shpId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbShipmentDet = null;
            try
            {
                string query = "" + "exec P_BlmShipmentDetByShpId" + Environment.NewLine;
                query = query + "\t@ShpId = @ShpId" + Environment.NewLine;
                query = query + "--Filtre sur l'id d'expédition" + Environment.NewLine;

                var cmd = cnxObject.GetCommand(query);
                cnxObject.AddParameter(cmd, "@ShpId", System.Data.DbType.Int32, shpId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);
                return new ShipmentDet_Table(tbShipmentDet);
            }
            catch
            {
                return null;
            }
        }

        public static ShipmentDet_Table GetByFreeProduct(int freeProductId)
        {
            return new ShipmentDet_Table(ConnexionManager.PlmMain.GetSPById("P_BlmShipmentDetByFreeProductId", "@FreeProductId", freeProductId, ref dataAdapter));
        }


        /// <summary>
        /// Counts rows of BLM_SHIPMENT_DET for one shipment. Any error gives 0, so a caller cannot
        /// tell a failed count from a shipment with no lines; ExistForShipment runs a similar count
        /// but lets errors through.
        /// </summary>
        public static int GetCountByShpId(int shpId)
        {
            DbCommand cmd;
            int rt;
            try
            {
                string query = "" + "SELECT   Count(SHP_DET_ID)" + Environment.NewLine;
                query = query + "FROM     BLM_SHIPMENT_DET " + Environment.NewLine;
                query = query + "WHERE    SHP_ID = @SHP_ID" + Environment.NewLine;


                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@SHP_ID", System.Data.DbType.Int32, shpId);
                rt = cmd.ExecuteScalar().ToInt32(0);
            }
            catch
            {
                rt = 0;
            }

            return rt;

        }


        public static ShipmentDet_Table GetByShpIdWithFilterIds(int cpyId, int shpId, ConnectionMsSql cnxObject = default, bool forPlanning = false, bool assemblyweight = false)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbShipmentDet = null;

            try
            {
                string query = BuildShipmentDetQuery(cpyId, -1, shpId, -1, null, -1, null, assemblyweight);

                var cmd = cnxObject.GetCommand(query);
                // Unlike the direct exec readers above, the built queries get
                // QueriesFactory.DefaultCommandTimeout.
                cmd.CommandTimeout = QueriesFactory.DefaultCommandTimeout;
                cnxObject.AddParameter(cmd, "@ShpId", System.Data.DbType.Int32, shpId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);

                // DataColumnCollection's string indexer returns null for an unknown column. If the
                // result lacks DWG_LIV or ASS_LIV, the property access throws and the catch
                // returns null. The two columns below are checked with Contains first.
                tbShipmentDet.Columns["DWG_LIV"].AllowDBNull = true;

                tbShipmentDet.Columns["ASS_LIV"].AllowDBNull = true;

                // MaxLength 60 caps the text these columns accept; setting a longer string on a
                // row raises an error.
                if (tbShipmentDet.Columns.Contains("MassPerArea"))
                    tbShipmentDet.Columns["MassPerArea"].MaxLength = 60;

                if (tbShipmentDet.Columns.Contains("PCE_NAM"))
                    tbShipmentDet.Columns["PCE_NAM"].MaxLength = 60;

                // Clears ReadOnly on every column so the rows the fill marked read-only can be
                // edited before Save.
                SetColumnsWritable(tbShipmentDet);
                // ForPlanning is set only on the wrapper; the query is the same whatever its
                // value.
                return new ShipmentDet_Table(tbShipmentDet) { ForPlanning = forPlanning };
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same flow as GetByShpIdWithFilterIds but filtered by truck id and always on PlmMain.
        /// Here only ASS_LIV is made nullable, so a missing ASS_LIV ends in the null return, and
        /// ASS_NAM rather than PCE_NAM gets the 60 limit.
        /// </summary>
        public static ShipmentDet_Table GetByCarIdWithFilterIds(int cpyId, int carId, bool forPlanning = false)
        {
            SP_DataTable tbShipmentDet = null;
            try
            {
                string query = BuildShipmentDetQuery(cpyId, -1, -1, carId);

                var cmd = ConnexionManager.PlmMain.GetCommand(query);
                cmd.CommandTimeout = QueriesFactory.DefaultCommandTimeout;
                ConnexionManager.PlmMain.AddParameter(cmd, "@CarId", System.Data.DbType.Int32, carId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);

                tbShipmentDet.Columns["ASS_LIV"].AllowDBNull = true;

                if (tbShipmentDet.Columns.Contains("MassPerArea"))
                    tbShipmentDet.Columns["MassPerArea"].MaxLength = 60;

                if (tbShipmentDet.Columns.Contains("ASS_NAM"))
                    tbShipmentDet.Columns["ASS_NAM"].MaxLength = 60;

                SetColumnsWritable(tbShipmentDet);

                return new ShipmentDet_Table(tbShipmentDet) { ForPlanning = forPlanning };
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Company-wide read, or equipment-wide when mefId is positive. The filter text ends up
        /// only as a trailing comment line in the built query.
        /// </summary>
        public static ShipmentDet_Table GetByCpyIdWithFilterIds(int cpyId, string filter, int mefId = -1)
        {
            SP_DataTable tbShipmentDet = null;

            try
            {
                string query = BuildShipmentDetQuery(cpyId, mefId: mefId, filter: filter);

                var cmd = ConnexionManager.PlmMain.GetCommand(query);
                cmd.CommandTimeout = QueriesFactory.DefaultCommandTimeout;

                // Bound only for a negative mefId. The exec text already carries the company id as
                // a literal whenever mefId is not positive.
                if (mefId < 0)
                    ConnexionManager.PlmMain.AddParameter(cmd, "@CpyId", System.Data.DbType.Int32, cpyId);

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);

                // Unlike the shipment and truck readers, this one makes no column nullable.
                if (tbShipmentDet.Columns.Contains("MassPerArea"))
                    tbShipmentDet.Columns["MassPerArea"].MaxLength = 60;

                if (tbShipmentDet.Columns.Contains("PCE_NAM"))
                    tbShipmentDet.Columns["PCE_NAM"].MaxLength = 60;

                SetColumnsWritable(tbShipmentDet);

                return new ShipmentDet_Table(tbShipmentDet);
            }
            catch
            {
                return null;
            }
        }

        public static ShipmentDet_Table GetByCarId(int carId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbShipmentDet = null;
            try
            {
                string query = "";
                query = query + @"exec P_BlmShipmentDetVirages @CarId" + Environment.NewLine;
                query = query + "--Filtre sur l'id du camion" + Environment.NewLine;
                query = query + "--Lignes d'expédition du camion" + Environment.NewLine;
                query = query + "--ORDER BY TRI_FIN" + Environment.NewLine;

                var cmd = cnxObject.GetCommand(query);
                cnxObject.AddParameter(cmd, "@CarId", System.Data.DbType.Int32, carId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);
                return new ShipmentDet_Table(tbShipmentDet);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Has no try/catch, so unlike most readers here any error reaches the caller instead of
        /// giving a null result.
        /// </summary>
        public static ShipmentDet_Table GetByPkgId(int pkgId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbShipmentDet = null;
            string query = "";
            query = query + "exec P_BlmShipmentDetByPkgId" + Environment.NewLine;
            query = query + "\t@PkgId = @PkgId" + Environment.NewLine;
            query = query + "--Filtre sur l'id du package" + Environment.NewLine;
            var cmd = cnxObject.GetCommand(query);
            cnxObject.AddParameter(cmd, "@PkgId", System.Data.DbType.Int32, pkgId);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);
            return new ShipmentDet_Table(tbShipmentDet);
        }

        public static ShipmentDet_Table GetByComIds(int cpyId, HashSet<int> comIds)
        {
            SP_DataTable tbShipmentDet = null;

            try
            {
                string query = BuildShipmentDetQuery(cpyId, -1, -1, -1, comIds);

                var cmd = ConnexionManager.PlmMain.GetCommand(query);
                cmd.CommandTimeout = QueriesFactory.DefaultCommandTimeout;

                if (comIds != null)
                {
                    // Kept in step with BuildShipmentDetQuery, which writes ',@IdList = @IdList'
                    // under the same non-empty test. Text that names @IdList with no bound
                    // parameter would fail as an undeclared variable.
                    if (comIds.Any())
                        ConnexionManager.PlmMain.AddIdListParameter(cmd, comIds, "@IdList");
                }

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);

                return new ShipmentDet_Table(tbShipmentDet);
            }
            catch
            {
                return null;
            }

        }

        public static ShipmentDet_Table GetByCliId(int cpyId, int cliId)
        {
            DbCommand cmd;
            SP_DataTable tbShipmentDet = null;
            try
            {
                string query = BuildShipmentDetQuery(cpyId, -1, -1, -1, null, cliId);

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                cmd.CommandTimeout = QueriesFactory.DefaultCommandTimeout;

                ConnexionManager.PlmMain.AddParameter(cmd, "@CliId", System.Data.DbType.Int32, cliId);

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);

                return new ShipmentDet_Table(tbShipmentDet);
            }
            catch
            {
                return null;
            }
        }

        public static ShipmentDet_Table GetByMefId(int cpyId, int mefId)
        {
            DbCommand cmd;
            SP_DataTable tbShipmentDet = null;
            try
            {
                string query = BuildShipmentDetQuery(cpyId, mefId);
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                cmd.CommandTimeout = QueriesFactory.DefaultCommandTimeout;


                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);
                return new ShipmentDet_Table(tbShipmentDet);
            }
            catch
            {
                return null;
            }
        }

        public static ShipmentDet_Table GetByShpIdWithPartWeight(int shpId)
        {
            DbCommand cmd;
            SP_DataTable tbShipmentDet = null;
            try
            {
                string query = "" + "exec [P_BlmShipmentDet0]" + Environment.NewLine + ",(select [PCE_WGT] from TF_Blm_PCE_PIECE ( default,@ShpId)) " + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@ShpId", System.Data.DbType.Int32, shpId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbShipmentDet);
                return new ShipmentDet_Table(tbShipmentDet);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Rend toutes les colonnes modifiables
        /// </summary>
        /// <param name="tbShipmentDet"></param>
        private static void SetColumnsWritable(SP_DataTable tbShipmentDet)
        {
            foreach (System.Data.DataColumn column in tbShipmentDet.Columns)
            {
                if (column.ReadOnly)
                    column.ReadOnly = false;
            }
        }

        /// <summary>
        /// Builds one SELECT over V_BlmShipmentComponentView from up to two parts: loose shipment
        /// lines with a positive quantity and package lines (PKG_ID not null), joined by UNION ALL
        /// when both apply. Unlike the other methods it defaults to ConnexionManager.Default. It
        /// returns null when there is nothing to filter on or when an error is logged. A connection
        /// not derived from ConnectionMsSqlBase raises ArgumentOutOfRangeException from outside the
        /// try.
        /// </summary>
        public static ShipmentDet_Table GetShippingProductToDestock(int companyId, HashSet<int> shipmentIds, HashSet<int> packageIds, bool withPackageShipmentDetail, ConnectionFlavorBase cnxObject = default)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.Default;
            var connectionMsSqlBase = cnxObject as ConnectionMsSqlBase;
            if (connectionMsSqlBase != null)
            {
                SP_DataTable datatable = null;
                try
                {
                    // Shipment mode turns on for a non-empty set. A set of exactly one id also
                    // takes the single-id path and is bound as @ShpId instead of going through the
                    // id table. For example, {7} gives 'A.SHP_ID = @ShpId' and {7, 8} gives the
                    // BLM_ID_TABLE(@shipmentIds) test.
                    var filterModeShpIds = shipmentIds != null ? shipmentIds.Any() : false;
                    var optimizeShpFilter = shipmentIds == null || shipmentIds.Count != 1 ? (int?)null : shipmentIds.First();

                    var filterModePkgIds = packageIds != null ? packageIds.Any() : false;
                    int? optimizePkgFilter = null;

                    // With a company and no ids at all, both parts are switched on, so the result
                    // covers the company's loose lines and its package lines. When any ids are
                    // given, only the parts for the supplied sets are built, even with a company.
                    // For example, companyId 3 with both sets null gives both parts filtered by
                    // A.COM_ID = @CpyId.
                    if (companyId > 0)
                    {
                        if (!filterModePkgIds && !filterModeShpIds)
                        {
                            filterModeShpIds = true;
                            filterModePkgIds = true;
                        }
                    }

                    // With no company (0 or below) and no ids, neither mode is on and the method
                    // returns null without querying.
                    if (filterModeShpIds || filterModePkgIds)
                    {
                        var query = "";
                        var shipmentQuery = "";
                        var packageQuery = "";

                        if (filterModeShpIds)
                        {
                            // Each header is a '--' SQL comment passed to StringExtensions.If with
                            // its condition, so it never changes the rows returned.
                            query += string.Format("--Déstockage par expédition\n{0}{1}{2}{3}",
                                StringExtensions.If("--Filtre sur une liste d'expéditions" + Environment.NewLine, shipmentIds != null ? shipmentIds.Count > 1 : false),
                                StringExtensions.If("--Filtre sur la société" + Environment.NewLine, companyId > 0),
                                StringExtensions.If("--Filtre sur les ventes de la société" + Environment.NewLine, companyId > 0),
                                StringExtensions.If("--Filtre sur l'id d'expédition" + Environment.NewLine, optimizeShpFilter.HasValue));

                            shipmentQuery = "SELECT\tA.*\nFROM\tV_BlmShipmentComponentView A (NOLOCK)\nWHERE\t";
                            // Lines with a NULL quantity count as 0 and are dropped, as are zero
                            // and negative quantities.
                            var shipmentCondition = "\n\tAND ISNULL(A.SHP_DET_QTY, 0) > 0";

                            if (!optimizeShpFilter.HasValue)
                            {
                                // A set of ids wins over the company. The company filter on
                                // shipment lines applies only when no shipment ids were given, and
                                // then it also keeps only lines without a package. Those lines are
                                // therefore disjoint from the package part, which requires PKG_ID
                                // IS NOT NULL.
                                if (shipmentIds != null && shipmentIds.Count > 0)
                                    shipmentQuery = shipmentQuery + "A.SHP_ID IN (SELECT [Id] FROM [dbo].[BLM_ID_TABLE] (@shipmentIds))" + shipmentCondition + "\n";
                                else if (companyId > 0)
                                    shipmentQuery = shipmentQuery + "A.COM_ID = @CpyId" + shipmentCondition + "\n\tAND A.PKG_ID IS NULL" + "\n--Filtre sur la société\n";
                            }
                            else
                                shipmentQuery = shipmentQuery + "A.SHP_ID = @ShpId" + shipmentCondition + "\n--Filtre sur l'id d'expédition\n";
                        }

                        if (filterModePkgIds)
                        {
                            query += string.Format("--Déstockage par package\n{0}{1}{2}{3}",
                                StringExtensions.If("--Filtre sur une liste de packages" + Environment.NewLine, packageIds != null ? packageIds.Count > 1 : false),
                                StringExtensions.If("--Filtre sur la société" + Environment.NewLine, companyId > 0),
                                StringExtensions.If("--Filtre sur les ventes de la société" + Environment.NewLine, companyId > 0),
                                StringExtensions.If("--Filtre sur l'id du package" + Environment.NewLine, optimizePkgFilter.HasValue));

                            // withPackageShipmentDetail only picks which '--' lines are written
                            // here, in the condition and after the WHERE. The package part returns
                            // the same rows either way.
                            packageQuery += string.Format("SELECT\tA.*\n{0}{1}FROM\tV_BlmShipmentComponentView A (NOLOCK)\nWHERE\t",
                                StringExtensions.If("--Avec le détail d'expédition des packages" + Environment.NewLine, withPackageShipmentDetail),
                                StringExtensions.If("--Sans le détail d'expédition des packages" + Environment.NewLine, !withPackageShipmentDetail));
                            var packageCondition = string.Format("\n\tAND A.PKG_ID IS NOT NULL{0}",
                                StringExtensions.If("\n\t--Lignes de détail de package incluses" + Environment.NewLine, withPackageShipmentDetail));

                            if (!optimizePkgFilter.HasValue)
                            {
                                // Package ids go through the id table even when there is only one.
                                // With no ids, the company filter takes every line of the company
                                // that has a package.
                                if (packageIds != null && packageIds.Count > 0)
                                    packageQuery = packageQuery + "A.PKG_ID IN (SELECT [Id] FROM [dbo].[BLM_ID_TABLE] (@packageIds))" + packageCondition + "\n";
                                else if (companyId > 0)
                                    packageQuery = packageQuery + "A.COM_ID = @CpyId" + packageCondition + "\n--Filtre sur la société\n";
                            }
                            else
                                packageQuery = packageQuery + "A.PKG_ID = @PkgId" + packageCondition + "\n--Filtre sur l'id du package\n";

                            if (withPackageShipmentDetail)
                                packageQuery += "--Avec le détail d'expédition des packages\n";
                        }

                        // Parts are joined in a fixed order, shipment part first. UNION ALL keeps
                        // duplicates, and both parts select A.* from the same view, so their
                        // columns line up.
                        query += string.Format("{0}{1}{2}",
                            StringExtensions.If(shipmentQuery, filterModeShpIds),
                            StringExtensions.If("UNION ALL\n", filterModeShpIds & filterModePkgIds),
                            StringExtensions.If(packageQuery, filterModePkgIds));

                        var cmd = connectionMsSqlBase.GetCommand(query);

                        // Each binding mirrors the text chosen above: @ShpId for one shipment,
                        // @shipmentIds for several and @packageIds for the package set.
                        if (filterModeShpIds)
                        {
                            if (optimizeShpFilter.HasValue)
                                connectionMsSqlBase.AddIntParameter(cmd, "@ShpId", optimizeShpFilter.Value);
                            else if (shipmentIds != null && shipmentIds.Count > 0)
                                connectionMsSqlBase.AddIdListParameter(cmd, shipmentIds, "@shipmentIds");
                        }

                        if (filterModePkgIds)
                        {
                            if (optimizePkgFilter.HasValue)
                                connectionMsSqlBase.AddIntParameter(cmd, "@PkgId", optimizePkgFilter.Value);
                            else if (packageIds != null && packageIds.Count > 0)
                                connectionMsSqlBase.AddIdListParameter(cmd, packageIds, "@packageIds");
                        }

                        // These two are bound whenever a query is built, whichever filters the
                        // text uses. companyId is bound as given, even 0.
                        if (filterModeShpIds || filterModePkgIds)
                        {
                            connectionMsSqlBase.AddIntParameter(cmd, "@ShpDetStatus", 256);
                            connectionMsSqlBase.AddIntParameter(cmd, "@CpyId", companyId);
                        }

                        // Assigns the shared adapter, so a later Save works through this read's
                        // adapter.
                        dataAdapter = connectionMsSqlBase.GetSPTableEtDataAdapter(cmd, out datatable, false);

                        var everythingRows = new ShipmentDet_Table(datatable);

                        return everythingRows;
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    // Every failure inside the try, including SQL errors, is logged and becomes
                    // null, which callers cannot tell apart from the no-filter null above.
                    Core.Base.Log.WriteLog(ex);
                    return null;
                }
            }
            else throw new ArgumentOutOfRangeException("Function not implemented for this connection!");
        }

        /// <summary>
        /// Refills an existing table in place with every line instead of returning a new
        /// ShipmentDet_Table, passing the shared adapter like GetAll.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("P_BlmShipmentDetAll", ref dataAdapter));
        }

        public static DbCommand GetCommandUpdateChkByCarId(int carId, ConnectionMsSql cnxObject = default)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            DbCommand cmd;

            string query = "";
            query = query + "UPDATE  sp" + Environment.NewLine;
            query = query + "SET     SHP_DET_CHK = IsNull(selScV.SHP_DET_CHK, 0)" + Environment.NewLine;
            query = query + "--" + Environment.NewLine;
            query = query + "FROM    V_BlmShipmentDet AS sp" + Environment.NewLine;
            query = query + "INNER JOIN BLM_SHIPMENT AS expTrs" + Environment.NewLine;
            query = query + "ON      sp.SHP_ID = expTrs.SHP_ID" + Environment.NewLine;
            query = query + "INNER JOIN BLM_MAT_ACTIVITY_WORKSTATION AS actMef" + Environment.NewLine;
            query = query + "ON      sp.MEF_ID = actMef.MEF_ID" + Environment.NewLine;
            query = query + "INNER JOIN V_BlmMaterielPresentResult AS selScV" + Environment.NewLine;
            query = query + "--" + Environment.NewLine;
            query = query + "ON      actMef.MAT_ACT_ID = selScV.MAT_ACT_ID" + Environment.NewLine;
            query = query + "AND     sp.MEF_ID = selScV.MEF_ID" + Environment.NewLine;
            query = query + "AND     (CASE" + Environment.NewLine;
            query = query + "            WHEN actMef.[WS_ID] IS NOT NULL AND sp.WS_ID <> selScV.WS_ID THEN NULL" + Environment.NewLine;
            query = query + "            ELSE selScV.MAT_ACT_ID" + Environment.NewLine;
            query = query + "        END) IS NOT NULL" + Environment.NewLine;
            query = query + "WHERE   expTrs.CAR_ID = @CarID" + Environment.NewLine;
            query = query + "AND	 ISNULL(sp.SHP_DET_CHK,0) <> IsNull(selScV.SHP_DET_CHK,0)" + Environment.NewLine;
            // Only rows whose check actually changes are touched. Lines whose SHP_DET_PKG_PCK_ID
            // (NULL as 0) equals @PckStatus, bound below as 512, are left alone.
            query = query + "AND     ISNULL(sp.SHP_DET_PKG_PCK_ID, 0) <> @PckStatus" + Environment.NewLine;
            query = query + "--Mise à jour de la coche des lignes d'expédition" + Environment.NewLine;
            query = query + "--en fonction du matériel présent" + Environment.NewLine;
            query = query + "--sur le poste d'origine" + Environment.NewLine;

            // Nothing runs here; the caller executes the returned command, with both parameters
            // already bound.
            cmd = cnxObject.GetCommand(query);
            cnxObject.AddParameter(cmd, "@PckStatus", System.Data.DbType.Int32, 512);
            cnxObject.AddParameter(cmd, "@CarID", System.Data.DbType.Int32, carId);
            return cmd;
        }

        /// <summary>
        /// Builds an UPDATE that sets each line's check from a package view row with the same
        /// COM_ID (NULL as 0). It covers packages of any type other than pkgTypId that have
        /// PKG_USE_BOARD = 1. The inner joins keep only lines whose catalog entry has a variable
        /// field entry linked to a variable field list row. The package's LIN_BC1_FROM_EXPED and
        /// LIN_BC1_FROM_ORDPLN must each be NULL or equal SHP_EXPEDITION_NUM and ORD_PLN_NUM
        /// respectively.
        /// </summary>
        public static DbCommand GetCommandUpdateChkByPkgTypId(int pkgTypId)
        {
            DbCommand cmd;

            string query = "";
            query = query + "UPDATE    shpdet" + Environment.NewLine;
            query = query + "SET       SHP_DET_CHK = isNull(selPkg.PKG_CHK,0)" + Environment.NewLine;
            query = query + "--" + Environment.NewLine;
            query = query + "FROM      V_BlmShipmentDet As shpdet" + Environment.NewLine;
            query = query + "INNER JOIN	BLM_SHIPMENT As Shp" + Environment.NewLine;
            query = query + "ON		shpdet.SHP_ID = Shp.SHP_ID" + Environment.NewLine;
            query = query + "INNER JOIN	BLM_CATALOG As com" + Environment.NewLine;
            query = query + "ON		shpdet.COM_ID = com.COM_ID" + Environment.NewLine;
            query = query + "INNER JOIN	BLM_VARIABLE_FIELD_ENTRY As vfe" + Environment.NewLine;
            query = query + "--" + Environment.NewLine;
            query = query + "ON		com.COM_ID = vfe.COM_ID" + Environment.NewLine;
            query = query + "INNER JOIN	BLM_VARIABLE_FIELD_LIST As vfl" + Environment.NewLine;
            query = query + "ON		vfe.VFL_ID1 = vfl.VFL_ID" + Environment.NewLine;
            query = query + "INNER JOIN	V_BlmPackageView As selPkg" + Environment.NewLine;
            query = query + "ON		shpdet.COM_ID = selPkg.COM_ID" + Environment.NewLine;
            query = query + "WHERE     NOT (selPkg.PKG_TYP_ID = @PkgTypId)" + Environment.NewLine;
            query = query + "AND       (ISnull(shpdet.SHP_DET_CHK ,0)) <> IsNull(selPkg.PKG_CHK,0)" + Environment.NewLine;
            query = query + "AND	selPkg.PKG_USE_BOARD = 1" + Environment.NewLine;
            query = query + "AND	(selPkg.LIN_BC1_FROM_EXPED IS NULL" + Environment.NewLine;
            query = query + "		OR selPkg.LIN_BC1_FROM_EXPED = SHP_EXPEDITION_NUM)" + Environment.NewLine;
            query = query + "AND	(selPkg.LIN_BC1_FROM_ORDPLN IS NULL" + Environment.NewLine;
            query = query + "		OR selPkg.LIN_BC1_FROM_ORDPLN = ORD_PLN_NUM);" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PckStatus", System.Data.DbType.Int32, 512);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PkgTypId", System.Data.DbType.Int32, pkgTypId);
            return cmd;
        }

        /// <summary>
        /// Builds an UPDATE for one equipment id's lines. A NULL LMF_ID becomes 1, any value below
        /// 6 becomes 7 and 6 or more stays, while LMF_NUM is set to -1 on every matched row. For
        /// example, NULL gives 1, 1 and 5 give 7, and 6 and 9 stay. Each line must join, through
        /// the activity-workstation table, to a present-material row for the same equipment.
        /// </summary>
        public static DbCommand GetCommandUpdateLmfId(int mefId)
        {
            DbCommand cmd;

            string query = "";
            query = query + "UPDATE    shpdet" + Environment.NewLine;
            query = query + "SET       LMF_ID = (CASE WHEN (LMF_ID IS NULL) THEN 1 ELSE (CASE WHEN LMF_ID < 6 THEN 7 ELSE LMF_ID END) END)" + Environment.NewLine;
            query = query + ",		LMF_NUM =  -1" + Environment.NewLine;
            query = query + "FROM	V_BlmShipmentDet AS shpdet" + Environment.NewLine;
            query = query + "INNER JOIN	BLM_SHIPMENT AS shp ON shpdet.SHP_ID = shp.SHP_ID" + Environment.NewLine;
            query = query + "INNER JOIN	BLM_MAT_ACTIVITY_WORKSTATION AS matActWs ON shpdet.MEF_ID = matActWs.MEF_ID" + Environment.NewLine;
            query = query + "INNER JOIN	V_BlmMaterielPresentResult AS selScV" + Environment.NewLine;
            query = query + "ON		matActWs.MAT_ACT_ID = selScV.MAT_ACT_ID" + Environment.NewLine;
            query = query + "WHERE     		selScV.MEF_ID = @MefId" + Environment.NewLine;
            query = query + "AND	shpdet.MEF_ID = @MefId" + Environment.NewLine;
            // The line's check (NULL as 0) must equal 0 when the shipment's SHP_CHK is 0, and
            // otherwise the material's MEF_CHK (NULL as 0). A NULL shipment SHP_CHK fails the WHEN
            // test and uses MEF_CHK.
            query = query + "AND	(ISNULL(shpdet.SHP_CHK, 0) = ISNULL(CASE WHEN (shp.SHP_CHK = 0) THEN shp.SHP_CHK ELSE selScV.MEF_CHK END, 0))" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@MefId", System.Data.DbType.Int32, mefId);
            return cmd;
        }

        /// <summary>
        /// Same LMF_ID mapping as GetCommandUpdateLmfId, but for lines carrying a package whose
        /// view row has the same equipment id, and LMF_NUM is left untouched. A NULL PKG_CHK makes
        /// the equality unknown, so those lines are not updated, while a NULL line SHP_CHK compares
        /// as 0.
        /// </summary>
        public static DbCommand GetCommandUpdatePkgLmfId(int mefId)
        {
            DbCommand cmd;

            string query = "";
            query = query + "UPDATE    shpdet" + Environment.NewLine;
            query = query + "SET       LMF_ID = " + Environment.NewLine;
            query = query + "			(CASE WHEN (LMF_ID IS NULL) THEN 1" + Environment.NewLine;
            query = query + "			ELSE(CASE WHEN LMF_ID < 6 THEN 7" + Environment.NewLine;
            query = query + "				ELSE LMF_ID END) END)" + Environment.NewLine;

            query = query + "FROM		V_BlmShipmentDet AS shpdet" + Environment.NewLine;
            query = query + "INNER JOIN	V_BlmPackageView As pkgView" + Environment.NewLine;
            query = query + "ON		shpdet.PKG_ID = pkgView.PKG_ID" + Environment.NewLine;

            query = query + "WHERE     		pkgView.MEF_ID = @MefId" + Environment.NewLine;
            query = query + "AND	shpdet.MEF_ID = @MefId" + Environment.NewLine;
            query = query + "AND	(ISNULL(shpdet.SHP_CHK, 0) = pkgView.PKG_CHK)" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@MefId", System.Data.DbType.Int32, mefId);
            return cmd;
        }

        /// <summary>
        /// Sets LMF_ID and LMF_NUM back to NULL for the equipment's lines whose LMF_ID is 1 or at
        /// least 6. This covers every value the two update commands above can leave behind: 1, 7,
        /// or an unchanged 6 or more. Values 2 to 5 are not cleared.
        /// </summary>
        public static DbCommand GetCommandClearLmfId(int mefId)
        {
            DbCommand cmd;

            string query = "";
            query = query + "UPDATE    V_BlmShipmentDet" + Environment.NewLine;
            query = query + "SET       LMF_ID = NUll, LMF_NUM = NULL" + Environment.NewLine;
            query = query + "WHERE     MEF_ID = @MefId " + Environment.NewLine;
            query = query + "AND		(LMF_ID >= 6 OR LMF_ID = 1)" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@MefId", System.Data.DbType.Int32, mefId);
            return cmd;
        }

        /// <summary>
        /// Writes the status's integer value straight into the SET text and binds only the package
        /// id, so every line carrying that package gets the new SHP_DET_PKG_PCK_ID. The status is
        /// cast, not checked, so whatever integer the enum value holds is written as is.
        /// </summary>
        public static DbCommand GetCommandUpdateByPkgId(int pkgId, Core.Base.Enums.PackageStatus status, ConnectionFlavorBase cnxObject = default)
        {
            DbCommand cmd;
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            var query = "UPDATE    V_BlmShipmentDet SET       SHP_DET_PKG_PCK_ID = " + ((int)status).ToString() + Environment.NewLine;

            query = query + "WHERE     PKG_ID = @PKG_ID" + Environment.NewLine;

            cmd = cnxObject.GetCommand(query);
            cnxObject.AddParameter(cmd, "@PKG_ID", System.Data.DbType.Int32, pkgId);
            return cmd;
        }



        /// <summary>
        /// Returns null for an empty list, so callers must check before running the result, and a
        /// null list throws on Count. The ids are written into the IN list as text; for example,
        /// [4, 9] gives 'SHP_ID IN (4,9)'.
        /// </summary>
        public static DbCommand GetCommandDeleteByShpIds(List<int> shpIds, ConnectionMsSql cnxObject = default)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            if (shpIds.Count > 0)
            {
                string query = "";
                query = query + "--Suppression des lignes d'expédition" + Environment.NewLine;
                query = query + "--des expéditions sélectionnées" + Environment.NewLine;
                query = query + string.Format(@"DELETE FROM BLM_SHIPMENT_DET 
WHERE		SHP_ID IN ({0})",
                string.Join(",", shpIds.ToArray()))
                + Environment.NewLine;

                return cnxObject.GetCommand(query);
            }
            else { return null; }
        }

        /// <summary>
        /// Returns query text only, with the id inlined: 12 gives 'Select * from
        /// V_BlmShipmentDetViewByShp(12)'. Nothing is executed or bound.
        /// </summary>
        public static string GetAllShipmentDataByShpIdQuery(int shpId)
        {
            return string.Format(@"Select * from V_BlmShipmentDetViewByShp({0})", shpId);
        }

        /// <summary>
        /// Copies a component view row onto a shipment line row, taking the shipment id and
        /// quantity from the arguments rather than the view. If either row is null,
        /// ArgumentNullException is thrown before any field is written.
        /// </summary>
        public static void FillFromShipmentComponentViewRow(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row sdRow, NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Row scvRow, int shpId, int qty)
        {
            if (sdRow == null || scvRow == null)
                throw new ArgumentNullException();

            sdRow.BOO_PRODUCT = scvRow.BOO_PRODUCT;
            sdRow.PCE_ID = scvRow.PCE_ID;
            sdRow.ASS_ID = scvRow.ASS_ID;
            sdRow.DWG_ID = scvRow.DWG_ID;
            sdRow.COM_ID = scvRow.COM_ID;
            sdRow.COMMENTAIRE = scvRow.COMMENTAIRE;
            // Catalog, assembly and drawing names are copied only when the view row has no BAR_ID
            // (null or DBNull). Otherwise the line keeps the names it already had.
            if (scvRow.BAR_ID.IsNullOrDbNull())
            {
                sdRow.COM_NAM = scvRow.COM_NAM;
                sdRow.ASS_NAM = scvRow.ASS_NAM;
                sdRow.DWG_NAM = scvRow.DWG_NAM;
            }

            sdRow.ASS_PRI = scvRow.ASS_PRI;
            sdRow.CLI_ID = scvRow.CLI_ID;
            sdRow.DESCRIPTION = scvRow.DESCRIPTION;
            sdRow.ASS_LIV = scvRow.ASS_LIV;
            sdRow.PCS_ID = scvRow.PCS_ID;
            sdRow.DWG_LIV = scvRow.DWG_LIV;
            sdRow.PCE_NAM = scvRow.PCE_NAM;
            sdRow.SHP_DET_QTY = qty;
            // The view's REVISION column goes to SHP_DET_REV.
            sdRow.SHP_DET_REV = scvRow.REVISION;
            sdRow.SHP_ID = shpId;
            sdRow.MEF_ID = scvRow.MEF_ID;
            sdRow.MEF_NAM = scvRow.MEF_NAM;
            sdRow.FAS_ID = scvRow.FAS_ID;
            sdRow.FAS_NAM = scvRow.FAS_NAM;
            sdRow.WIDTH = scvRow.WIDTH;
            sdRow.DEPTH = scvRow.DEPTH;
            sdRow.JOB_ID = scvRow.JOB_ID;
            sdRow.JOB_NAM = scvRow.JOB_NAM;
            sdRow.LENGTH = scvRow.LENGTH;
            sdRow.LMF_ID = scvRow.LMF_ID;
            // A filled line starts with SHP_CHK 0, whatever the source row holds.
            sdRow.SHP_CHK = 0;
            sdRow.PRF_NAM = scvRow.PRF_NAM;
            sdRow.MAT_NAM = scvRow.MAT_NAM;
            sdRow.WS_ID = scvRow.WS_ID;
            sdRow.PDS = scvRow.PDS;
            sdRow.PDS_BRUT = scvRow.PDS_BRUT;
            sdRow.TRT_NOM = scvRow.TRT_NOM;
            sdRow.PNT_NOM = scvRow.PNT_NOM;
            sdRow.SFP_ID = scvRow.SFP_ID;
            sdRow.SURFACE = scvRow.SURFACE;
            sdRow.NES_BON = scvRow.NES_BON;
            sdRow.BAR_ID = scvRow.BAR_ID;
            sdRow.BAR_IDT = scvRow.BAR_IDT;
        }

        /// <summary>
        /// Fills a line that stands for a whole package. Ids and the package check are converted
        /// with ToInt32(0), gross weight goes to PDS and net weight to PDS_NET, and part, assembly
        /// and drawing fields are left untouched.
        /// </summary>
        public static void FillFromPackageViewRow(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row sdRow, NormeLin.Plm.Ship.PackageView.PackageView_Row pvRow, int shpId, int qty)
        {
            if (sdRow == null || pvRow == null)
                throw new ArgumentNullException();

            sdRow.COM_ID = pvRow.COM_ID.ToInt32(0);
            sdRow.PKG_NUM = pvRow.PKG_NUM;
            sdRow.PDS = pvRow.PKG_GRS_WGT;
            // The package check becomes the line check, while SHP_CHK below is reset to 0.
            sdRow.SHP_DET_CHK = pvRow.PKG_CHK.ToInt32(0);
            sdRow.PKG_ID = pvRow.PKG_ID.ToInt32(0);
            sdRow.SHP_ID = shpId;
            sdRow.SHP_CHK = 0;

            sdRow.SHP_DET_QTY = qty;
            sdRow.COM_NAM = pvRow.COM_NAM;
            sdRow.PDS_NET = pvRow.PKG_NET_WGT;
        }

        /// <summary>
        /// Supprime tous les éléments de la table des expéditions
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("P_BlmShipmentDetAll");
        }

        /// <summary>
        /// Counts rows of the V_BlmShipmentDet view across all shipments through the connection
        /// helper.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("V_BlmShipmentDet");
        }

        /// <summary>
        /// Writes tbl back through the shared adapter set by the last read, on the given connection
        /// or PlmMain. Load and save the same table with no other adapter-setting read in between,
        /// since it is that adapter which is handed to SaveTable.
        /// </summary>
        public static void Save(ShipmentDet_Table tbl, ConnectionMsSql cnxObject = default)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            cnxObject.SaveTable(dataAdapter, tbl as SOLVEVAN_Table);
        }

        /// <summary>
        /// Collects the distinct package ids of all lines on the shipments of the given trucks.
        /// Lines without a package (NULL or 0) are excluded, so 0 never appears. A null carIds
        /// throws on ToArray before any query runs.
        /// </summary>
        public static List<int> GetPkgIdsByCarIds(List<int> carIds)
        {
            string query;
            DbCommand cmd;

            List<int> pkgIds = new List<int>();

            query = "";

            query = query + "SELECT	DISTINCT ISNULL(PKG_ID,0) as PKG_ID" + Environment.NewLine;
            query = query + "FROM    V_BlmShipmentDet" + Environment.NewLine;
            query = query + "WHERE	SHP_ID IN (SELECT SHP_ID FROM BLM_SHIPMENT WHERE CAR_ID IN (SELECT Id from [BLM_ID_TABLE](@CarIds)))" + Environment.NewLine;
            query = query + "AND     ISNULL(PKG_ID,0) <> 0" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@CarIds", carIds.ToArray());

            // The using disposes the reader and the finally also closes it, so the reader is
            // released whether the loop ends normally or throws.
            using (var dr = ConnexionManager.PlmMain.GetReader(cmd))
            {
                try
                {
                    // A read error is passed on to the caller.
                    while (dr.Read())
                        pkgIds.Add(dr["PKG_ID"].ToInt32(0));
                }
                finally
                {
                    dr.Close();
                }
            }
            return pkgIds;
        }
        
        /// <summary>
        /// Same query keyed by shipment ids, returning a HashSet and passing the set directly to
        /// AddIntListParameter. Errors are not caught.
        /// </summary>
        public static HashSet<int> GetPkgIdsByShpIds(HashSet<int> shpIds)
        {
            string query;
            DbCommand cmd;

            HashSet<int> pkgIds = new HashSet<int>();

            query = "";

            query = query + "SELECT	DISTINCT ISNULL(PKG_ID,0) as PKG_ID" + Environment.NewLine;
            query = query + "FROM    V_BlmShipmentDet" + Environment.NewLine;
            query = query + "WHERE	SHP_ID IN (SELECT Id FROM [BLM_ID_TABLE](@ShpIds))" + Environment.NewLine;
            query = query + "AND     ISNULL(PKG_ID,0) <> 0" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@ShpIds", shpIds);

            using (var dr = ConnexionManager.PlmMain.GetReader(cmd))
            {
                try
                {
                    while (dr.Read())
                        pkgIds.Add(dr["PKG_ID"].ToInt32(0));
                }
                finally
                {
                    dr.Close();
                }
            }
            return pkgIds;
        }

        /// <summary>
        /// Sums the shipped quantity of a package. Lines whose package quantity is 0 add 0 when
        /// their own quantity is zero or more, and add their own quantity when it is negative. For
        /// example, package quantity 0 with lines 3 and -1 gives 0 + (-1) = -1. Any error is passed
        /// on to the caller.
        /// </summary>
        public static int GetPackageShippedQuantity(int pkgId, ConnectionMsSql cnxObject = default)
        {
            DbCommand cmd;
            int rt;
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            try
            {
                string query = "" + "SELECT		Sum(CASE WHEN PKG_QTY = 0 AND SHP_DET_QTY >= 0 THEN PKG_QTY ELSE SHP_DET_QTY END)" + Environment.NewLine;
                // The inner join on BLM_PACKAGE drops lines whose package row is missing, so they
                // add nothing to the sum.
                query = query + "FROM		BLM_SHIPMENT_DET sdt INNER JOIN	BLM_PACKAGE pkg ON pkg.PKG_ID = sdt.PKG_ID" + Environment.NewLine;
                query = query + "WHERE		sdt.PKG_ID = @PkgId" + Environment.NewLine;

                cmd = cnxObject.GetCommand(query);
                cnxObject.AddIntParameter(cmd, "@PkgId", pkgId);
                rt = cnxObject.ExecDbCommandScalar(cmd, false).ToInt32(0);
            }
            catch
            {
                throw;
            }

            return rt;
        }

        /// <summary>
        /// True when at least one BLM_SHIPMENT_DET row has the shipment id. Errors are not caught,
        /// unlike in GetCountByShpId.
        /// </summary>
        public static bool ExistForShipment(int shpId, ConnectionFlavorBase cnxObject = default)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.PlmMain;
            var query = "SELECT COUNT(*) from BLM_SHIPMENT_DET where SHP_ID = @Shpid";
            DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddIntParameter(cmd, "@Shpid", shpId);
            return cnxObject.ExecDbCommandScalar(cmd, false).ToInt32(0) > 0;
        }

        /// <summary>
        /// Maps package detail ids to shipment line ids. A null or empty set returns an empty set
        /// without querying. Any failure is logged and returns null, so null means an error rather
        /// than no match.
        /// </summary>
        public static HashSet<int> GetIdsByPackageDetailIds(HashSet<int> packageDetailIds, ConnectionFlavorBase cnxObject = default)
        {
            if (cnxObject == default) cnxObject = ConnexionManager.Default;
            try
            {
                HashSet<int> ret = new HashSet<int>();
                if (packageDetailIds != null)
                    if (packageDetailIds.Any())
                    {
                        // A single id is compared directly as @PkgDetId, while two or more go
                        // through BLM_ID_TABLE(@packageDetIds).
                        int? singleId = packageDetailIds == null || packageDetailIds.Count != 1 ? (int?)null : packageDetailIds.First();
                        var query = "SELECT SHP_DET_ID FROM BLM_SHIPMENT_DET WITH (NOLOCK) WHERE ";
                        if (singleId == null)
                            query+= "PKG_DET_ID IN ( SELECT Id FROM [dbo].[BLM_ID_TABLE] (@packageDetIds))";
                        else
                            query += "PKG_DET_ID = @PkgDetId";

                        DbCommand cmd = cnxObject.GetCommand(query);
                        if (singleId != null)
                            cnxObject.AddIntParameter(cmd, "@PkgDetId", singleId.Value);
                        else
                            if (cnxObject is ConnectionMsSqlBase cnxMs)
                                cnxMs.AddIdListParameter(cmd, packageDetailIds, "@packageDetIds");
                            else throw new ArgumentOutOfRangeException("Method not implemented for this connexion!");

                        using (var dr = cnxObject.GetReader(cmd))
                        {
                            try
                            {
                                // Read errors go to the outer handler.
                                while (dr.Read())
                                    ret.Add(dr["SHP_DET_ID"].ToInt32(0));
                            }
                            finally
                            {
                                dr.Close();
                            }
                        }
                    }
                return ret;
            }
            catch (Exception ex)
            {
                Core.Base.Log.WriteLog(ex);
                return null;
            }
        }
    }
}
