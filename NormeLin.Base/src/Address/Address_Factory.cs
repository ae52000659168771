/*
 * Loads address rows into Address_Table objects from the database and writes them back. Each
 * loader either calls a named stored procedure or builds SQL text, runs it through a connection
 * from ConnexionManager (PlmMain or Default when none is passed), and wraps the resulting data
 * table. Every loader also stores the adapter it received in the shared static field, so that
 * field reflects whichever load ran last. Saving uses the adapter carried by the table itself, so
 * a table can be saved after other loads have run. sRequeteViewAddress only builds query text and
 * executes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using Jalvavel.Logic.Objects.Base;
using ZalneBex;
using ZalneBex.Enums.Base;
using NormeLin.Base.Properties;
using ValvoNia.Base.Extensions;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using NormeLin.Base.Messagerie;

namespace NormeLin.Base.Address
{ 
    #region AdressB_Item_list

    /// <summary>
    /// Callers pick a loader by the filter they need, and each returns an Address_Table wrapping
    /// whatever rows the query produced, except GetByCompanyIds, which can return null.
    /// </summary>
    [Serializable]
    public static class Address_Factory
    {
        #region PRIVATE

        /// <summary>
        /// One adapter shared by every loader: each call replaces it. Save(Address_Table)
        /// writes through the table's own adapter, so it does not depend on which load ran last.
        /// </summary>
        private static DbDataAdapter _dbDataAdapter;

        #endregion

        #region METHODES

        /// <summary>
        /// Returns an Address_Table with the Address table's schema and no rows, read through the
        /// Default connection unless one is passed.
        /// </summary>
        public static Address_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return new Address_Table(cnxObject.GetEmptyDataTable("Address", ref _dbDataAdapter));
        }///

        /// <summary>
        /// The default connection here is PlmMain, not Default as in GetEmptyTable and GetByIds,
        /// and the stored procedure returns the whole table.
        /// </summary>
        public static Address_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            return new Address_Table(cnxObject.GetSPAll("SP_ADDRESS_GET_ALL", ref _dbDataAdapter));
        }///

        /// <summary>
        /// Always uses PlmMain, whatever other loaders default to, and passes the id as the
        /// stored-procedure parameter SP_ADDR_ID.
        /// </summary>
        public static Address_Table GetById(int adrId)
        {
            return new Address_Table(
                ConnexionManager.PlmMain.GetSPById("SP_ADDRESS_GET_BY_ID", "SP_ADDR_ID", adrId, ref _dbDataAdapter, ""));
        }///

        /// <summary>
        /// Sends the whole id set in one call as a list parameter, which only the MsSql connection
        /// family offers. Any other connection flavour gets an ArgumentOutOfRangeException instead
        /// of a query.
        /// </summary>
        public static Address_Table GetByIds(
            HashSet<int> adrIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            if (cnxObject is ConnectionMsSqlBase connect)
            {
                return new Address_Table(
                    connect.GetSPByIds("SP_ADDRESS_GET_BY_IDS", "SP_ADDRESS_ID_BRADAVAN", adrIds, ref _dbDataAdapter, "SP_ADDRESS_ID_BRADAVAN"));
            }

            throw new ArgumentOutOfRangeException("cnxObject est null");
        }///

        #region Customer

        /// <summary>
        /// Returns every address flagged ADR_CUSTOMER = 1. The inner join on Country drops customer
        /// addresses whose CNT_ID matches no country. Only Address columns are selected, so the
        /// table keeps the plain Address shape.
        /// </summary>
        public static Address_Table GetCustomerAddress()
        {
            SP_DataTable tblAddress = null;

            string sReq = "//PLM-STD-R05-REQ00004" + Environment.NewLine;
            sReq = sReq + "SELECT Address.*" + Environment.NewLine;
            sReq = sReq + "FROM Address" + Environment.NewLine;
            sReq = sReq + "INNER JOIN" + " Country" + " ON Address.CNT_ID=Country.CNT_ID" + Environment.NewLine;
            sReq = sReq + "WHERE Address.ADR_CUSTOMER=1" + Environment.NewLine;

            var cmCommand = ConnexionManager.PlmMain.GetCommand( sReq );
            _dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmCommand, ref tblAddress);
            return new Address_Table(tblAddress);
        }///

        /// <summary>
        /// Returns the addresses whose CLI_ID equals cliId, bound as the CLI_ID parameter rather
        /// than written into the text. Unlike the parameterless overload, it requires neither
        /// ADR_CUSTOMER = 1 nor a matching country.
        /// </summary>
        public static Address_Table GetCustomerAddress(int cliId)
        {
            SP_DataTable tblAddress = null;

            string sReq = "//PLM-STD-R05-REQ00005 V1.00" + Environment.NewLine;
            sReq = sReq + "//V1.00" + Environment.NewLine;
            sReq += "/**  Address concernées par le client" + Environment.NewLine;
            sReq += "*/" + Environment.NewLine;
            sReq = sReq + "SELECT" + Environment.NewLine;
            sReq = sReq + " address.*" + Environment.NewLine;
            sReq = sReq + "FROM" + Environment.NewLine;
            sReq = sReq + " " + "Address" + " address" + Environment.NewLine;
            sReq = sReq + "-- filtrage par l'attribut CLI_ID de la table ADDRESS" + Environment.NewLine;
            sReq = sReq + "WHERE" + Environment.NewLine;
            sReq = sReq + "      address." + Addr_FieldName.CLI_ID + "= @CLI_ID" + Environment.NewLine;

            var rmCmd = ConnexionManager.PlmMain.GetCommand(sReq);
            ConnexionManager.PlmMain.AddParameter(rmCmd, "CLI_ID", DbType.Int32, cliId);
            _dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(rmCmd, ref tblAddress);

            // Relaxes the loaded schema so that rows with no country or state can be added or
            // edited in this table without a null-constraint error on those two columns.
            tblAddress.Columns[Addr_FieldName.CNT_ID].AllowDBNull = true;
            tblAddress.Columns[Addr_FieldName.STATE_ID].AllowDBNull = true;

            var tblRet = new Address_Table(tblAddress);
            // Declares ADR_ID as the key of the returned table before handing it back.
            tblRet.SetPrimaryKey("ADR_ID");
            return tblRet;
        }///

        #endregion

        #region Supplier

        /// <summary>
        /// Reads one supplier's addresses through a stored procedure on PlmMain, passing supplierId
        /// as SP_SUP_ID.
        /// </summary>
        public static Address_Table GetSupplierAddress(int supplierId)
        {
            const string SP_NAME = "[SP_ADDR_GET_BY_IN_SUP_ID]";
            return new Address_Table(ConnexionManager.PlmMain.GetSP(ref _dbDataAdapter, 
                SP_NAME, "SP_SUP_ID", supplierId));
        }///

        #endregion

        #region Company

        /// <summary>
        /// Same pattern as the supplier loader, but the company id comes from CurrentCompany.ID
        /// rather than from the caller. GetCompanyAddress takes the id explicitly and calls a
        /// different procedure.
        /// </summary>
        public static Address_Table GetCurrentCompanyAddress()
        {
            const string SP_NAME = "SP_ADDRESS_GET__BY_CPY_ID";
            return new Address_Table(ConnexionManager.PlmMain.GetSP(
                ref _dbDataAdapter, SP_NAME, "SP_CPY_ID", CurrentCompany.ID));
        }///

        #endregion

        /// <summary>
        /// Returns the addresses whose ADR_ID is in adrIds, each widened with the country code and
        /// five country names. The ids travel as one list parameter read back with SELECT ID_LIST,
        /// so the query text is the same for any set size. Addresses whose CNT_ID has no Country
        /// row are dropped by the inner join.
        /// </summary>
        public static Address_Table GetAddressesWithCountry(HashSet<int> adrIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable tblAddress = null;

            string sReq = "// Récupération des adresses à partir des IDs et en joignant avec la table des pays" + Environment.NewLine;
            sReq = sReq + "SELECT" + Environment.NewLine;
            sReq = sReq + "Address.*," + Environment.NewLine;
            sReq = sReq + "Country.CNT_CODE," + Environment.NewLine;
            sReq = sReq + "Country.CNT_DESIGN_ENG," + Environment.NewLine;
            sReq = sReq + "Country.CNT_DESIGN_FR," + Environment.NewLine;
            sReq = sReq + "Country.CNT_DESIGN_SP," + Environment.NewLine;
            sReq = sReq + "Country.CNT_DESIGN_DE," + Environment.NewLine;
            sReq = sReq + "Country.CNT_DESIGN_IT" + Environment.NewLine;
            sReq = sReq + "FROM Address " + Environment.NewLine;
            sReq = sReq + "JOIN Country ON Address." + Addr_FieldName.CNT_ID + " = Country.CNT_ID " + Environment.NewLine;
            sReq = sReq + "WHERE Address.ADR_ID IN(SELECT ID_LIST FROM @SP_ADDRESS_ID_BRADAVAN)";

            var cmCommand = cnxObject.GetCommand(sReq);

            // The list parameter exists only on the MsSql connection family, so any other
            // connection is rejected before anything runs.
            if (cnxObject is ConnectionMsSqlBase conn)
            {
                conn.AddIdListParameter(cmCommand, adrIds, "SP_ADDRESS_ID_BRADAVAN");
            }
            else
            {
                throw new ArgumentOutOfRangeException("cnxObject");
            }

            _dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmCommand, ref tblAddress);

            return new Address_Table(tblAddress);
        }///

        /// <summary>
        /// Récupération des adresses avec les informations de pays, en excluant les adresses des périmètres passés dans scope
        /// </summary>
        /// <param name="scope">AddressScope.Customer | AddressScope.Company | AddressScope.Supplier | AddressScope.Exclude</param>
        public static Address_Table GetAddressesWithCountry(int cpyId, int cntId, int comId, int supId, AddressScope scope, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable tblAddress = null;

            // The outer query returns every address with its country columns except those whose id
            // the inner UNION lists. So scope names the address groups to leave out, not the ones
            // to keep.
            string sReq = "SELECT Address.*, Country.CNT_CODE, Country.CNT_DESIGN_ENG, Country.CNT_DESIGN_FR, "
                + "Country.CNT_DESIGN_SP, Country.CNT_DESIGN_DE, Country.CNT_DESIGN_IT "
                + "FROM Address JOIN Country ON Address.CNT_ID = Country.CNT_ID "
                + "WHERE Address.ADR_ID NOT IN (" + Environment.NewLine;
            // With no scope flag set, the inner query stays SELECT 0. That excludes only an
            // address with ADR_ID 0, so every address with a matching country comes back.
            string sReqWhere = "SELECT 0";
            string sReqEnd = ")";

            if (scope != AddressScope.None)
            {
                List<string> bradavanSelects = new List<string>();
                // The Customer branch excludes customer addresses, narrowed to the given company,
                // country or client (comId is matched against CLI_ID). Each clause is keyed
                // through If on its id being positive, matching the parameters bound below.
                // Example: cpyId = 3, cntId = 0, comId = 12 excludes customer addresses with
                // CPY_ID 3 and CLI_ID 12, in any country.
                if (scope.HasFlag(AddressScope.Customer))
                {
                    bradavanSelects.Add(string.Format(
                        "SELECT ADR_ID FROM Address /* {0} */ WHERE ADR_CUSTOMER=1{1}{2}{3}",
                        (int)AddressScope.Customer,
                        " AND CPY_ID=@SP_CPY_ID".If(cpyId > 0),
                        " AND CNT_ID=@SP_CNT_ID".If(cntId > 0),
                        " AND CLI_ID=@SP_CLI_ID".If(comId > 0)) + Environment.NewLine);
                }
                // The Company branch excludes addresses that belong to any company. With cpyId >
                // 0, addresses of that company are spared and stay in the result.
                if (scope.HasFlag(AddressScope.Company))
                {
                    bradavanSelects.Add(string.Format(
                        "SELECT ADR_ID FROM Address /* {0} */ WHERE CPY_ID<>0{1}",
                        (int)AddressScope.Company,
                        " AND CPY_ID<>@SP_CPY_ID".If(cpyId > 0)) + Environment.NewLine);
                }
                // Excludes every address flagged ADR_EXCLUDE_FROM_SEARCH, whatever other flags are
                // set.
                if (scope.HasFlag(AddressScope.Exclude))
                {
                    bradavanSelects.Add(string.Format(
                        "SELECT ADR_ID FROM Address /* {0} */ WHERE ADR_EXCLUDE_FROM_SEARCH = 1",
                        (int)AddressScope.Exclude) + Environment.NewLine);
                }
                // The Supplier branch excludes every supplier-linked address, or only that
                // supplier's addresses when supId > 0.
                if (scope.HasFlag(AddressScope.Supplier))
                {
                    bradavanSelects.Add(string.Format(
                        "SELECT ADR_ID FROM Address /* {0} */ WHERE SUP_ID<>{1}{2}",
                        (int)AddressScope.Supplier, 0,
                        " AND SUP_ID=@SP_SUP_ID".If(supId > 0)) + Environment.NewLine);
                }

                // The branches are joined with UNION. For example, Customer | Exclude yields two
                // SELECT ADR_ID lines merged into one list inside NOT IN (...).
                if (bradavanSelects.Count > 0)
                {
                    sReqWhere = string.Join(" UNION ", bradavanSelects);
                }
            }
            sReq = sReq + sReqWhere + Environment.NewLine + sReqEnd;

            var cmCommand = cnxObject.GetCommand(sReq);
            // SP_CPY_ID is bound even when cpyId is zero and no clause refers to it. The other
            // three are bound only when their id is positive, matching the clauses built above.
            cnxObject.AddIntParameter(cmCommand, "SP_CPY_ID", cpyId);
            if (cntId > 0)
            {
                cnxObject.AddIntParameter(cmCommand, "SP_CNT_ID", cntId);
            }
            if (comId > 0)
            {
                cnxObject.AddIntParameter(cmCommand, "SP_CLI_ID", comId);
            }
            if (supId > 0)
            {
                cnxObject.AddIntParameter(cmCommand, "SP_SUP_ID", supId);
            }

            _dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmCommand, ref tblAddress, false, false);

            return new Address_Table(tblAddress);
        }///

        /// <summary>
        /// Falls back to PlmMain when no connection is given. The parameter type is the concrete
        /// ConnectionMsSql, unlike the other loaders, which accept any flavour.
        /// </summary>
        public static Address_Table GetCompanyAddress(int cpyId, ConnectionMsSql cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.PlmMain;
            const string SP_NAME = "SP_ADDRESS_COMPANY_GET";
            // The query runs for the company given by cpyId.
            return new Address_Table(
                cnxObject.GetSP(
                    ref _dbDataAdapter, SP_NAME, "SP_CPY_ID", cpyId));
        }///

        /// <summary>
        /// Builds one address list for a project view. Each address row is extended with the
        /// current company's billing address (columns prefixed ADR2_), that address's state, city
        /// and country code, and a phone number exposed as CLI_ADR_COMMERCIAL_TEL. A positive cliId
        /// selects one client's customer addresses; otherwise a positive comId selects one
        /// customer's addresses, and with both zero every address linked to an existing customer is
        /// taken.
        /// </summary>
        public static Address_Table GetProjectAddress(int comId, int cliId, bool withSupplier)
        {
            string sSPName = "SELECT addr1.*" + Environment.NewLine;            
            sSPName = sSPName + ", StateCity.STATE_NAME" + Environment.NewLine;
            sSPName = sSPName + ", StateCity.CITY_NAME" + Environment.NewLine;
            sSPName = sSPName + ", Country.CNT_CODE" + Environment.NewLine;
            sSPName = sSPName + ",Adr2.ADR_ID AS ADR2_ADR_ID" + Environment.NewLine;
            sSPName = sSPName + ",Adr2.CLI_ID AS ADR2_CLI_ID" + Environment.NewLine;
            sSPName = sSPName + ",Adr2.ADR_DEPARTMENT AS ADR2_ADR_DEPARTMENT" + Environment.NewLine;
            sSPName = sSPName + ",Adr2.ADR_ADDRESS AS ADR2_ADR_ADDRESS" + Environment.NewLine;
            sSPName = sSPName + ",Adr2.ADR_ZIP_CODE AS ADR2_ADR_ZIP_CODE" + Environment.NewLine;
            sSPName = sSPName + ",Adr2.ADR_CITY AS ADR2_ADR_CITY" + Environment.NewLine;
            sSPName = sSPName + ",Adr2.ADR_COUNTRY AS ADR2_ADR_COUNTRY" + Environment.NewLine;
            // The phone falls back from the customer's commercial number to the address's own
            // ADR_TEL. The customer number is only tried when comId > 0, so calls by cliId alone
            // or with no filter use the address phone.
            sSPName = sSPName + ",COALESCE(" + (comId > 0 ? "Customer.CLI_ADR_COMMERCIAL_TEL, " : "") + "addr1.ADR_TEL, NULL) AS CLI_ADR_COMMERCIAL_TEL" + Environment.NewLine;

            sSPName = sSPName + "FROM" + Environment.NewLine;            
            sSPName = sSPName + "(" + Environment.NewLine;
            sSPName = sSPName + "SELECT Address.*" + Environment.NewLine;
            sSPName = sSPName + "FROM Address" + Environment.NewLine;
            // cliId takes precedence: when it is positive, the comId filter is never added,
            // although SP_COM_ID is still bound below.
            if (cliId > 0)
            {
                sSPName = sSPName + "WHERE Address.ADR_CUSTOMER = 1" + Environment.NewLine;
                sSPName = sSPName + "AND Address.CLI_ID = @SP_CLI_ID" + Environment.NewLine;
            }
            else
            {
                // The inner join keeps only addresses whose CLI_ID matches a Customer row. With
                // comId = 0 no further filter applies, not even the ADR_CUSTOMER check.
                sSPName = sSPName + "INNER JOIN Customer ON Address.CLI_ID = Customer.CLI_ID" + Environment.NewLine;
                if (comId > 0)
                {
                    sSPName = sSPName + "WHERE Address.ADR_CUSTOMER = 1" + Environment.NewLine;
                    sSPName = sSPName + "AND Customer.CLI_ID = @SP_COM_ID" + Environment.NewLine;
                }
            }
            sSPName = sSPName + ") AS addr1" + Environment.NewLine;
            // Company is cross joined and then limited to the current company, so each address row
            // is paired with that company's billing address. The left joins keep the row even when
            // the billing address, state or country is missing.
            sSPName = sSPName + "LEFT OUTER JOIN Customer ON addr1.CLI_ID = Customer.CLI_ID"
                + " CROSS JOIN Company"
                + " LEFT OUTER JOIN Address Adr2 ON Company.CPY_BILLING = Adr2.ADR_ID"
                + " LEFT OUTER JOIN StateCity ON Adr2.STATE_ID = StateCity.STATE_ID"
                + " LEFT OUTER JOIN Country ON Adr2.CNT_ID = Country.CNT_ID"
                + " WHERE Company.CPY_ID = @SP_CPY_ID_CURRENT" + Environment.NewLine;

            // withSupplier appends every address linked to an existing supplier, with the
            // supplier's SUP_TEL as the phone. addr3.* and addr1.* both come from Address, so the
            // two halves of the UNION have matching columns, and UNION drops rows that are
            // identical in both halves.
            if (withSupplier)
            {
                sSPName = sSPName + "UNION" + Environment.NewLine;
                sSPName = sSPName + "SELECT addr3.*" + Environment.NewLine;
                sSPName = sSPName + ", StateCity.STATE_NAME" + Environment.NewLine;
                sSPName = sSPName + ", StateCity.CITY_NAME" + Environment.NewLine;
                sSPName = sSPName + ", Country.CNT_CODE" + Environment.NewLine;
                sSPName = sSPName + ",Adr2.ADR_ID AS ADR2_ADR_ID" + Environment.NewLine;
                sSPName = sSPName + ",Adr2.CLI_ID AS ADR2_CLI_ID" + Environment.NewLine;
                sSPName = sSPName + ",Adr2.ADR_DEPARTMENT AS ADR2_ADR_DEPARTMENT" + Environment.NewLine;
                sSPName = sSPName + ",Adr2.ADR_ADDRESS AS ADR2_ADR_ADDRESS" + Environment.NewLine;
                sSPName = sSPName + ",Adr2.ADR_ZIP_CODE AS ADR2_ADR_ZIP_CODE" + Environment.NewLine;
                sSPName = sSPName + ",Adr2.ADR_CITY AS ADR2_ADR_CITY,Adr2.ADR_COUNTRY AS ADR2_ADR_COUNTRY"
                    + ",Supplier.SUP_TEL AS CLI_ADR_COMMERCIAL_TEL"
                    + " FROM Address addr3 INNER JOIN Supplier ON addr3.SUP_ID = Supplier.SUP_ID"
                    + " CROSS JOIN Company"
                    + " LEFT OUTER JOIN Address Adr2 ON Company.CPY_BILLING = Adr2.ADR_ID"
                    + " LEFT OUTER JOIN StateCity ON Adr2.STATE_ID = StateCity.STATE_ID"
                    + " LEFT OUTER JOIN Country ON Adr2.CNT_ID = Country.CNT_ID"
                    + " WHERE Company.CPY_ID = @SP_CPY_ID_CURRENT" + Environment.NewLine;
            }
            // With comId > 0, rows are ordered by client and then by address id. Example: comId =
            // 5 gives ORDER BY CLI_ID, ADR_ID; otherwise the clause is ORDER BY ADR_ID.
            sSPName = sSPName + "ORDER BY " + (comId > 0 ? "CLI_ID, " : "") + "ADR_ID" + Environment.NewLine;
            sSPName += ";";

            var rmCmd = ConnexionManager.PlmMain.GetCommand(sSPName);

            // SP_COM_ID and the current company id are always bound. SP_CLI_ID is bound only when
            // the query text refers to it.
            ConnexionManager.PlmMain.AddParameter(rmCmd, "SP_COM_ID", DbType.Int32, comId);
            ConnexionManager.PlmMain.AddParameter(rmCmd, "SP_CPY_ID_CURRENT", DbType.Int32, CurrentCompany.ID);
            if (cliId > 0)
            {
                ConnexionManager.PlmMain.AddParameter(rmCmd, "SP_CLI_ID", DbType.Int32, cliId);
            }

            SP_DataTable tblAddress = null;
            _dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(rmCmd, ref tblAddress);

            var tblRet = new Address_Table(tblAddress);
            
            // Keys the result on ADR_ID, as the client overload of GetCustomerAddress does.
            tblRet.SetPrimaryKey("ADR_ID");
            return tblRet;
        }///

        /// <summary>
        /// Returns null rather than an empty table when cpyIds is null or empty. It also returns
        /// null, after logging, when anything inside fails, so callers must check for null.
        /// </summary>
        public static Address_Table GetByCompanyIds(HashSet<int> cpyIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable tblAddress = null;

            try
            {
                if (cpyIds != null && cpyIds.Any())
                {
                    // A single id uses a plain integer parameter instead of the list parameter.
                    // Example: {7} gives WHERE Address.CPY_ID = @SP_CPY_ID bound to 7, while {7,
                    // 9} uses IN over the list.
                    int? hshSet = cpyIds?.Count == 1 ? cpyIds.First() : (int?)null;

                    string sReq = "// Récupération des adresses à partir des IDs d'entreprises" + Environment.NewLine;
                    sReq = sReq + "SELECT" + Environment.NewLine;
                    sReq = sReq + "Address.*" + Environment.NewLine;
                    sReq = sReq + "FROM Address " + Environment.NewLine;

                    if (hshSet == null)
                    {
                        sReq = sReq + "WHERE Address.CPY_ID IN (SELECT ID_LIST FROM @SP_CPY_ID_BRADAVAN)";
                    }
                    else
                    {
                        sReq = sReq + "WHERE Address.CPY_ID = @SP_CPY_ID" + Environment.NewLine;
                    }

                    DbCommand cmCommand = cnxObject.GetCommand(sReq);

                    if (hshSet == null)
                    {
                        // Only the multi-id path needs the MsSql connection family. Its exception
                        // is caught below and becomes a logged null result.
                        if (cnxObject is ConnectionMsSqlBase conn)
                        {
                            conn.AddIdListParameter(cmCommand, cpyIds, "SP_CPY_ID_BRADAVAN");
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("cnxObject");
                        }
                    }
                    else
                    {
                        cnxObject.AddIntParameter(cmCommand, "SP_CPY_ID", hshSet.Value);
                    }

                    _dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmCommand, ref tblAddress);

                    return new Address_Table(tblAddress);
                }

                return null;
            }
            catch (Exception e)
            {
                // Every failure, including a rejected connection flavour or a database error, ends
                // here and is reported to the caller only as null.
                Log.WriteLog(e);
                return null;
            }
        }

        #region REQUETES


        /// <summary>
        /// Returns query text without running it: customer addresses not excluded from search, with
        /// their country columns. Addresses without a matching country are dropped by the join.
        /// </summary>
        public static string sRequeteViewAddress(List<int> bradavanIgnoreAdrIds = null)
        {
            string sReq = "";

            sReq = sReq + "SELECT Address.*, Country.CNT_CODE, Country.CNT_DESIGN_ENG, Country.CNT_DESIGN_FR, Country.CNT_DESIGN_SP, Country.CNT_DESIGN_DE, Country.CNT_DESIGN_IT" + Environment.NewLine;
            sReq = sReq + "FROM Address " + Environment.NewLine;
            sReq = sReq + "JOIN Country ON Address.CNT_ID = Country.CNT_ID " + Environment.NewLine;
            sReq = sReq + "WHERE Address.ADR_CUSTOMER = 1" + Environment.NewLine;
            sReq = sReq + "AND Address.ADR_EXCLUDE_FROM_SEARCH = 0" + Environment.NewLine;

            // Pour les listes de select on veux filtrer les résultats pour ne pas avoir des doublons
            // On passe une liste d'IDs d'adresses qu'on veux condierer comme Exclude
            if (bradavanIgnoreAdrIds != null)
            {
                // An empty list adds nothing, the same as null. Otherwise the ids are written into
                // the text as a comma-separated list; for example, [4, 8] gives ADR_ID IN(4, 8).
                if (bradavanIgnoreAdrIds.Count > 0)
                {
                    sReq += string.Format(@" 
AND Address.ADR_ID NOT IN(	
  SELECT ADR_ID FROM address WHERE ADR_ID IN({0}) 
)
", string.Join(", ", bradavanIgnoreAdrIds.ToArray()));
                }
            }
            return sReq;
        }///

        #endregion

        /// <summary>
        /// Removes every row of the Address table through PlmMain, whatever connection other calls
        /// used.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll( "Address" );
        }///

        /// <summary>
        /// Returns the number of rows in the Address table on PlmMain.
        /// </summary>
        public static int NbEnregistrement()
        {

            return ConnexionManager.PlmMain.GetRowCount( "Address" );
        }///

        /// <summary>
        /// Always saves through PlmMain; the overload below saves through another connection.
        /// </summary>
        public static void Save(Address_Table tblAddress)
        {
            ConnexionManager.PlmMain.SaveTable(tblAddress.DbDataAdapter, tblAddress);
        }///

        /// <summary>
        /// A null connection falls back to Default, not PlmMain, so the two overloads can target
        /// different connections when called without one.
        /// </summary>
        public static void Save(Address_Table tblAddress, ConnectionFlavorBase cnxObject)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable(tblAddress.DbDataAdapter,tblAddress);
        }///

        #endregion
    }
    #endregion
}
