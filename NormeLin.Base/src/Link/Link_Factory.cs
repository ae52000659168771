/*
 * Builds SQL text and runs queries that read link rows from ECC_lnk, mostly selected through their
 * ECC_stp rows for a company and a link type, and wraps the results in Link_Table objects or a
 * data reader. Most Link_Table fetches store their data adapter in the shared static linkAdapter,
 * and Save writes a table back through whichever adapter the last such fetch left there. Other
 * helpers map links to workstations, test whether the current company has certain export
 * interfaces, and count interface seats against licence limits, throwing
 * ImportExportLicenceException when a limit is passed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Link;

namespace NormeLin.Base.Link
{
    public static partial class Link_Factory
    {
        internal const string ExpTelsazoDllName = "ExpTelsazo_SQL.dll";

        /// <summary>
        /// Shared by every fetch that passes it by ref or assigns it, so each such call replaces
        /// it; Save uses the adapter of the most recent fetch, so fetch the table you mean to save
        /// last.
        /// </summary>
        private static DbDataAdapter linkAdapter;
        /// <summary>
        /// Set only after a check passes without throwing, so a failed check is run again on the
        /// next call, while a passed one is skipped for the rest of the process.
        /// </summary>
        private static bool exportCountChecked;

        /// <summary>
        /// Request for links of a company, only for typ type
        /// </summary>
        /// <param name="cpyId">company Id</param>
        /// <param name="lnkListException">list of link ids added to the filter</param>
        /// <param name="exludeProjectManager">restricts the request when type is project export</param>
        public static string RequestLinkForCompany(int cpyId, ValvoNia.Base.Enums.LinkType type, string lnkListException = null,
            bool exludeProjectManager = false)
        {
            // Returns SQL text only and executes nothing. The company id and the integer value of
            // type are written straight into the text, and ECC_stp joined on ECC_stp_ID_Link picks
            // the links of that company and type.
            var plop = "";
            plop += "SELECT l.*\r\n";
            plop += "FROM [ECC_lnk] AS l\r\n";
            plop += "INNER JOIN [ECC_stp] AS s\r\n";
            plop += "ON l.[ECC_lnk_ID] = s.[ECC_stp_ID_Link]\r\n";
            plop += "WHERE\r\n";
            plop += "s.[ECC_stp_ID_Link] IS NOT NULL\r\n";
            plop += "AND s.[ECC_cpy_ID] = " + cpyId + "\r\n";
            plop += "AND\r\n";
            plop += "s.[ECC_stp_Type] = " + (int)type + "\r\n";
            // The assembler filter is added only when both conditions hold; for any other type
            // exludeProjectManager has no effect.
            if (type == ValvoNia.Base.Enums.LinkType.ProjectExport && exludeProjectManager)
            {
                plop += "AND\r\n";
                plop += "l.[ECC_lnk_file_Assembler] <> 14\r\n";
            }

            // A null list adds no filter; a non-null one is rebuilt by IdList, which throws on any
            // entry that is not an integer.
            if (lnkListException != null)
            {
                plop += "AND\r\n";
                plop += "l.[ECC_lnk_ID] IN " + IdList(lnkListException) + "\r\n";
            }

            return plop;
        }

        private static string IdList(string ids)
        {
            // Removes surrounding spaces and parentheses, then parses each comma-separated part as
            // an int. For example " (3, 5,7) " becomes "(3,5,7)"; an empty string or a part such
            // as "a" makes int.Parse throw FormatException.
            var parts = ids.Trim().TrimStart('(').TrimEnd(')').Split(',');
            return "(" + string.Join(",", parts.Select(p => int.Parse(p.Trim()))) + ")";
        }

        private static string QuoteColumn(string name)
        {
            // Strips one outer pair of brackets if present, doubles every "]" and wraps the result
            // in brackets. For example "[ECC_lnk_Name]" stays "[ECC_lnk_Name]", and "a]b" becomes
            // "[a]]b]".
            var bare = name.Trim();
            if (bare.Length >= 2 && bare.StartsWith("[") && bare.EndsWith("]"))
                bare = bare.Substring(1, bare.Length - 2);
            return "[" + bare.Replace("]", "]]") + "]";
        }

        public static string RequestLinkForCompany(int cpyId, ValvoNia.Base.Enums.LinkType[] types)
        {
            // types[0] is read before the loop, so an empty array throws IndexOutOfRangeException.
            // With two types whose values are 2 and 5 the list is "2,5".
            var list = ((int)types[0]).ToString();
            for (var t = 1; t < types.Length; t++)
            {
                list += "," + (int)types[t];
            }

            var plop = "";
            plop += "SELECT * FROM [ECC_lnk] WHERE\r\n";
            plop += "[ECC_lnk_ID] IN\r\n";
            // IFNULL turns a null link id into 0, though the IS NOT NULL test below already
            // removes those rows.
            plop += "(SELECT IFNULL([ECC_stp_ID_Link],0)\r\n";
            plop += " FROM [ECC_stp]\r\n";
            plop += " WHERE\r\n";
            plop += " ([ECC_stp_ID_Link] IS NOT NULL) AND\r\n";
            plop += " ([ECC_cpy_ID] = " + cpyId + "\r\n";
            plop += ") AND\r\n";
            plop += " ([ECC_stp_Type] IN (" + list + ")) )\r\n";
            return plop;
        }

        /// <summary>
        /// Import des points de controle via interface d'analyse scda
        /// </summary>
        public static string RequeteInterfaceScControlsImport()
        {
            var plop = "";
            // Uses the company held in CurrentCompany rather than a parameter, and fixes the type
            // to ImportProcesses.
            plop += "SELECT l.* FROM [ECC_lnk] AS l INNER JOIN [ECC_stp] AS s ON l.[ECC_lnk_ID] = s.[ECC_stp_ID_Link]" + Environment.NewLine;
            plop += "WHERE s.[ECC_cpy_ID] = " + CurrentCompany.ID + Environment.NewLine;
            plop += "AND" + Environment.NewLine;
            plop += "s.[ECC_stp_Type] = " + (int)ValvoNia.Base.Enums.LinkType.ImportProcesses;
            return plop;
        }

        /// <summary>
        /// Request for link interface by Type specific for import processus or proxt etc...
        /// </summary>
        /// <param name="itfName">Fabjob name of dll launch, sample : ImportControlLibs</param>
        /// <param name="lnkType"></param>
        public static string QueryForSpecificImport(string itfName, ValvoNia.Base.Enums.LinkType lnkType)
        {
            var query = "SELECT l.* FROM [ECC_lnk] AS l INNER JOIN [ECC_stp] AS s ON l.[ECC_lnk_ID] = s.[ECC_stp_ID_Link]" + "\r\n";
            query += "WHERE s.[ECC_cpy_ID] = " + CurrentCompany.ID + "\r\n";
            // Single quotes in itfName are doubled so the name stays inside the SQL literal; a
            // null itfName adds nothing to the text, so the test becomes an equality with an empty
            // string.
            query += "AND l.[ECC_lnk_Executable] = '" + itfName?.Replace("'", "''") + "' AND" + "\r\n";
            query += "s.[ECC_stp_Type] = " + (int)lnkType;
            return query;
        }

        public static Link_Table GetById(int lnkId, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to ConnexionManager.Default; the stored procedure call
            // also replaces linkAdapter.
            cnxObject ??= ConnexionManager.Default;
            return new Link_Table(cnxObject.GetSPById("Get_Link_ById", "ECC_lnk", lnkId, ref linkAdapter));
        }

        public static Link_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            return new Link_Table(cnxObject.GetSPAll("Get_All_Link", ref linkAdapter));
        }

        public static Link_Table GetLinkByTypForCompany(int cpyId, ValvoNia.Base.Enums.LinkType type,
            ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            SP_DataTable tbl = null;
            var query = "";
            DbCommand cmd;
            // The first half of the UNION takes the company's links of this type through ECC_stp.
            // The second half adds, for any company, links of the same type whose file type is 13
            // and whose executable is TelsazoExport.dll, read from ECC_lnk's own ECC_stp_Type
            // column. UNION drops rows found by both halves.
            query += @"SELECT * FROM [ECC_lnk]" + "\r\n";
            query += @"WHERE [ECC_lnk_ID] IN" + "\r\n";
            query += @"(SELECT IFNULL([ECC_stp_ID_Link],0)" + "\r\n";
            query += @"FROM [ECC_stp]" + "\r\n";
            query += @"WHERE" + "\r\n";
            query += @"([ECC_cpy_ID] = @ECC_cpy_ID)" + "\r\n";
            query += @"AND" + "\r\n";
            query += @"([ECC_stp_Type] = @ECC_stp_Type)" + "\r\n";
            query += @")" + "\r\n";
            query += @"UNION" + "\r\n";
            query += @"SELECT * FROM [ECC_lnk]" + "\r\n";
            query += @"WHERE ([ECC_stp_Type] = @ECC_stp_Type)" + "\r\n";
            query += @"AND ([ECC_lnk_file_Type] = 13)" + "\r\n";
            query += @"AND" + "\r\n";
            query += @"([ECC_lnk_Executable] = 'TelsazoExport.dll')" + "\r\n";
            cmd = cnxObject.GetCommand(query);
            // The named parameter @ECC_stp_Type appears twice in the text and is bound once by
            // name.
            cnxObject.AddParameter(cmd, "@ECC_stp_Type", DbType.Int32, (int)type);
            cnxObject.AddParameter(cmd, "@ECC_cpy_ID", DbType.Int32, cpyId);
            linkAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Link_Table(tbl);
        }

        public static Link_Table GetLinkByTypForCompany(int cpyId, ValvoNia.Base.Enums.LinkType[] types,
            bool onlyProjectExportSpec = false, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            // As in the text-only overload, an empty types array throws before any query is built.
            var list = ((int)types[0]).ToString();
            for (var t = 1; t < types.Length; t++)
            {
                list += "," + (int)types[t];
            }

            SP_DataTable tbl = null;
            var query = "";
            {
                DbCommand cmd;
                query += @"SELECT *" + "\r\n";
                query += @"FROM [ECC_lnk]" + "\r\n";
                query += @"WHERE" + "\r\n";
                query += @"(" + "\r\n";
                // A row qualifies if it is linked to the company through any ECC_stp row, or if it
                // is a file type 13 TelsazoExport.dll link; the type list then applies to
                // ECC_lnk's own ECC_stp_Type column, not to ECC_stp.
                query += @"[ECC_lnk_ID] IN" + "\r\n";
                query += @"(SELECT IFNULL([ECC_stp_ID_Link],0)" + "\r\n";
                query += @"FROM [ECC_stp]" + "\r\n";
                query += @"WHERE ([ECC_cpy_ID] = @ECC_cpy_ID))" + "\r\n";
                query += @"OR" + "\r\n";
                query += @"(" + "\r\n";
                query += @"([ECC_lnk_file_Type] = 13)" + "\r\n";
                query += @"AND ([ECC_lnk_Executable] = 'TelsazoExport.dll')" + "\r\n";
                query += @")" + "\r\n";
                query += @")" + "\r\n";
                query += @"AND" + "\r\n";
                query += @"([ECC_stp_Type] IN (" + list + @"))" + "\r\n";
                // Both format arguments are 1, so the added test is file type 1 or link type 1.
                if (onlyProjectExportSpec)
                {
                    query += @"AND" + "\r\n";
                    query += string.Format(@"([ECC_lnk_file_Type] = {0} OR [ECC_stp_Type] = {1})", 1, 1) + "\r\n";
                }

                query += @"ORDER BY ECC_lnk_Name ASC" + "\r\n";
                cmd = cnxObject.GetCommand(query);
                cnxObject.AddIntParameter(cmd, "@ECC_cpy_ID", cpyId);
                linkAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                return new Link_Table(tbl);
            }
        }

        public static Link_Table GetLinkByTypAnyCompany(ValvoNia.Base.Enums.LinkType type)
        {
            SP_DataTable tbl = null;
            var query = "";
            DbCommand cmd;
            query += @"SELECT *" + "\r\n";
            query += @"FROM [ECC_lnk]" + "\r\n";
            query += @"WHERE" + "\r\n";
            query += @"(" + "\r\n";
            query += @"[ECC_stp_Type] = @ECC_stp_Type" + "\r\n";
            query += @")" + "\r\n";
            query += @"AND" + "\r\n";
            query += @"(" + "\r\n";
            query += @"[ECC_lnk_file_Type] = 13" + "\r\n";
            query += @")" + "\r\n";
            query += @"AND" + "\r\n";
            query += @"(" + "\r\n";
            query += @"[ECC_lnk_Executable] = 'TelsazoExport.dll'" + "\r\n";
            query += @")" + "\r\n";
            // Always runs on ConnexionManager.PlmMain and ignores the company, returning only file
            // type 13 TelsazoExport.dll links of the given type.
            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@ECC_stp_Type", DbType.Int32, (int)type);
            linkAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Link_Table(tbl);
        }

        public static Link_Table GetLinkByTypAnyCompany(params ValvoNia.Base.Enums.LinkType[] types)
        {
            SP_DataTable tbl = null;
            var query = "";
            DbCommand cmd;
            query += @"SELECT *" + "\r\n";
            query += @"FROM" + "\r\n";
            query += @"[ECC_lnk]" + "\r\n";
            query += @"WHERE" + "\r\n";
            query += @"(" + "\r\n";
            // Accepts file types 13 and 12 here, unlike the single-type overload, which accepts
            // only 13.
            query += @"[ECC_lnk_file_Type] = 13" + "\r\n";
            query += @"OR" + "\r\n";
            query += @"[ECC_lnk_file_Type] = 12" + "\r\n";
            query += @")" + "\r\n";
            query += @"AND" + "\r\n";
            query += @"(" + "\r\n";
            query += @"[ECC_lnk_Executable] = 'TelsazoExport.dll'" + "\r\n";
            query += @")" + "\r\n";
            query += @"AND" + "\r\n";
            // The enum values are joined as integers into the IN list; this overload binds no
            // parameters.
            query += @"([ECC_stp_Type] IN (" + string.Join(",", types.Select(type => (int)type)) + @"))" + "\r\n";
            cmd = ConnexionManager.PlmMain.GetCommand(query);
            linkAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Link_Table(tbl);
        }

        public static Link_Table GetServiceFabjobImportLinks()
        {
            SP_DataTable tbl = null;
            var query = "";
            DbCommand cmd;
            query += @"SELECT *" + "\r\n";
            query += @"FROM" + "\r\n";
            query += @"[ECC_lnk]" + "\r\n";
            query += @"WHERE" + "\r\n";
            query += @"(" + "\r\n";
            // Returns TelsazoExport.dll links of file type 12 or 13 for every company, leaving out
            // link types 1 and 6; 6 is passed through the @ECC_stp_Type parameter.
            query += @"[ECC_lnk_file_Type] = 13" + "\r\n";
            query += @"OR" + "\r\n";
            query += @"[ECC_lnk_file_Type] = 12" + "\r\n";
            query += @")" + "\r\n";
            query += @"AND" + "\r\n";
            query += @"([ECC_stp_Type] <> 1)" + "\r\n";
            query += @"AND" + "\r\n";
            query += @"([ECC_stp_Type] <> @ECC_stp_Type)" + "\r\n";
            query += @"AND" + "\r\n";
            query += @"([ECC_lnk_Executable] = 'TelsazoExport.dll')" + "\r\n";
            query += @";" + "\r\n";
            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ECC_stp_Type", 6);
            linkAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Link_Table(tbl);
        }

        public static Link_Table GetLinkByIds(HashSet<int> lnkIds, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            SP_DataTable tbl = null;
            var query = "";
            DbCommand cmd;
            query += @"SELECT *" + "\r\n";
            query += @"FROM dbo.ECC_lnk" + "\r\n";
            // STRING_SPLIT is a SQL Server function that splits the comma-separated parameter, so
            // this query works only on the SQL Server connection type.
            query += @"WHERE ECC_lnk_ID IN (select * from STRING_SPLIT(@ECC_lnk_ID, ','));" + "\r\n";
            cmd = cnxObject.GetCommand(query);
            // Any connection not derived from ConnectionMsSqlBase throws here, before the query
            // runs and before linkAdapter is touched.
            if (cnxObject is ConnectionMsSqlBase cnx_mssql)
            {
                cnx_mssql.AddIntListParameter(cmd, "@ECC_lnk_ID", lnkIds);
            }
            else
            {
                throw new ArgumentOutOfRangeException("Method not implemented for MariaDB");
            }

            linkAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
            return new Link_Table(tbl);
        }

        /// <summary>
        /// Always runs on ConnexionManager.PlmMain. Any exception, including a failing query,
        /// yields null instead of an empty table, so callers must test for null.
        /// </summary>
        public static Link_Table GetByAssembly(int cpyId, string assembly, ValvoNia.Base.Enums.LinkType? linkType = null)
        {
            try
            {
                SP_DataTable tbl = null;
                var query = "";
                DbCommand cmd;
                query += @"SELECT *" + "\r\n";
                query += @"FROM [ECC_lnk]" + "\r\n";
                query += @"WHERE [ECC_lnk_ID] IN" + "\r\n";
                query += @"(SELECT IFNULL([ECC_stp_ID_Link],0)" + "\r\n";
                query += @"FROM [ECC_stp]" + "\r\n";
                query += @"WHERE" + "\r\n";
                query += @"([ECC_cpy_ID] = @ECC_cpy_ID)" + "\r\n";
                if (linkType != null)
                {
                    // The optional type is written into the text as an integer inside the ECC_stp
                    // subquery, so it narrows the ECC_stp rows, not the ECC_lnk columns.
                    query += @"AND [ECC_stp_Type] = " + (int)linkType.Value + "\r\n";
                }

                query += @") AND ([ECC_lnk_Executable] = @ECC_lnk_Executable)" + "\r\n";
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@ECC_lnk_Executable", DbType.String, assembly);
                ConnexionManager.PlmMain.AddParameter(cmd, "@ECC_cpy_ID", DbType.Int32, cpyId);
                linkAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                return new Link_Table(tbl);
            }
            catch
            {
                return null;
            }
        }

        public static DbDataReader drLinkForCompany(int cpyId, ValvoNia.Base.Enums.LinkType type,
            ConnectionFlavorBase cnxObject = null, Tuple<string, string> optionsSearch = null)
        {
            cnxObject ??= ConnexionManager.Default;
            string searchParams = null;
            // Item1 is a column name put through QuoteColumn, and Item2 is bound as a parameter
            // wrapped in %, giving a substring match. For example ("ECC_lnk_Name", "abc") adds
            // [ECC_lnk_Name] LIKE '%abc%'.
            if (optionsSearch != null)
            {
                searchParams = @" AND (" + QuoteColumn(optionsSearch.Item1) + " LIKE @SearchValue)";
            }

            string query = @"SELECT * FROM [ECC_lnk] WHERE" + "\r\n" +
                           "[ECC_lnk_ID] IN (SELECT IFNULL([ECC_stp_ID_Link],0) FROM [ECC_stp] WHERE" + "\r\n" +
                           " ([ECC_cpy_ID] = @ECC_cpy_ID) AND" + "\r\n" +
                           " ([ECC_stp_Type] = @ECC_stp_Type) )" + searchParams + ";";
            DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddParameter(cmd, "@ECC_stp_Type", DbType.Int32, (int)type);
            cnxObject.AddParameter(cmd, "@ECC_cpy_ID", DbType.Int32, cpyId);
            if (optionsSearch != null)
                cnxObject.AddParameter(cmd, "@SearchValue", DbType.String, "%" + optionsSearch.Item2 + "%");
            // The reader is returned open and the caller must close or dispose it. Unlike the
            // Link_Table fetches, this method leaves linkAdapter unchanged.
            return cnxObject.GetReader(cmd);
        }

        public static void Save(Link_Table tblLink)
        {
            // Always saves through PlmMain, using the adapter left by the last fetch whatever
            // connection that fetch used; before any fetch the adapter is null.
            ConnexionManager.PlmMain.SaveTable(linkAdapter, tblLink);
        }

        public static HashSet<int> GetWorkstationUsed(int lnkId, ConnectionMsSqlBase connection = null)
        {
            // A link with no workstation rows is absent from the dictionary, so an empty set is
            // returned for it.
            var dico = GetWorkstationUsed(new HashSet<int> { lnkId }, connection);
            if (dico.ContainsKey(lnkId))
                return dico[lnkId];
            return new HashSet<int>();
        }

        public static Dictionary<int, HashSet<int>> GetWorkstationUsed(HashSet<int> lnkIds,
            ConnectionMsSqlBase connection = null)
        {
            // Defaults to PlmMain; the list parameter and STRING_SPLIT need the SQL Server
            // connection type, which this parameter's type requires.
            if (connection == null)
                connection = ConnexionManager.PlmMain;
            var query = "select * from ECC_wks_lnk where ECC_lnk_ID IN (select * from STRING_SPLIT(@ECC_lnk_ID, ','));";
            var cmd = connection.GetCommand(query);
            var toReturn = new Dictionary<int, HashSet<int>>();

            connection.AddIntListParameter(cmd, "@ECC_lnk_ID", lnkIds);
            // Groups ECC_wks_lnk rows by link id. For example rows (5,10), (5,11) and (8,10) give
            // {5: {10, 11}, 8: {10}}, and a repeated pair adds nothing because the values are
            // sets.
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var lnkId = Convert.ToInt32(reader["ECC_lnk_ID"]);
                    HashSet<int> bradavan;
                    if (toReturn.ContainsKey(lnkId))
                        bradavan = toReturn[lnkId];
                    else
                    {
                        bradavan = new HashSet<int>();
                        toReturn.Add(lnkId, bradavan);
                    }
                    var wksId = Convert.ToInt32(reader["ECC_wks_ID"]);
                    bradavan.Add(wksId);
                }
            }

            return toReturn;
        }

        public static bool HaveProjectExportInterfaceCurrentCompany()
        {
            bool haveTelsazo;
            try
            {
                // ExecuteScalar gives null when no row matches, so any matching row means true; a
                // failing query is logged and also gives false.
                var query = @"select ECC_lnk_ID from ECC_lnk as l INNER JOIN ECC_stp as s ON l.ECC_lnk_ID = s.ECC_stp_ID_Link where ECC_stp_Type = 1" + Environment.NewLine;
                query += @" AND ECC_lnk_file_Assembler = " + (int)ProcessusAssembler.AssemblerTelsazoV4 + Environment.NewLine;
                query += @" AND ECC_cpy_ID = " + CurrentCompany.ID;
                haveTelsazo = ConnexionManager.PlmMain.GetCommand(query).ExecuteScalar() != null;
            }
            catch (Exception e)
            {
                Log.WriteLog(e); haveTelsazo = false;
            }
            return haveTelsazo;
        }
        public static bool HaveProjectExportSpecCurrentCompany()
        {
            bool haveTelsazo;
            try
            {
                // Same pattern as above, but it tests assembler 12 with the ExportSpecification
                // type rather than type 1 with the Telsazo V4 assembler.
                var query = @"select ECC_lnk_ID from ECC_lnk as l INNER JOIN ECC_stp as s ON l.ECC_lnk_ID = s.ECC_stp_ID_Link where ECC_lnk_file_Assembler = 12" + Environment.NewLine;
                query += @" AND ECC_stp_Type = " + (int)ValvoNia.Base.Enums.LinkType.ExportSpecification + Environment.NewLine;
                query += @" AND ECC_cpy_ID = " + CurrentCompany.ID;
                haveTelsazo = ConnexionManager.PlmMain.GetCommand(query).ExecuteScalar() != null;
            }
            catch (Exception e)
            {
                Log.WriteLog(e); haveTelsazo = false;
            }
            return haveTelsazo;
        }
        public static bool HaveMefExportInterfaceCurrentCompany()
        {
            bool haveMef;
            try
            {
                // Same pattern, testing type 1 links that use the Mef assembler for the current
                // company.
                var query = @"select ECC_lnk_ID from ECC_lnk as l INNER JOIN ECC_stp as s ON l.ECC_lnk_ID = s.ECC_stp_ID_Link where ECC_stp_Type = 1" + Environment.NewLine;
                query += @" AND ECC_lnk_file_Assembler = " + (int)ProcessusAssembler.AssemblerMef + Environment.NewLine;
                query += @" AND ECC_cpy_ID = " + CurrentCompany.ID;
                haveMef = ConnexionManager.PlmMain.GetCommand(query).ExecuteScalar() != null;
            }
            catch (Exception e)
            {
                Log.WriteLog(e); haveMef = false;
            }
            return haveMef;
        }
        public static int GetNbInterfaceImportExport(ValvoNia.Base.Feature fabExpFeature, int lnkIdFilter, int lnkTypeFilter)
        {
            // A feature with no Dll entries uses no seats, so no query is run.
            if (fabExpFeature.Dll == null || fabExpFeature.Dll.Count <= 0)
                return 0;

            var query = @"select count(*) from ECC_lnk as lnk INNER JOIN ECC_lnk_Dll as dll ON lnk.ECC_lnk_ID = dll.ECC_lnk_ID" + "\r\n";
            var where = "WHERE (";
            // Adds one bracketed condition per Dll entry, joined by OR. With two entries the text
            // reads WHERE ((…) OR (…)). Quotes in the file name are doubled, and the other two
            // values are written in as quoted text.
            foreach (var d in fabExpFeature.Dll)
            {
                query += string.Format("{0}(dll.assembly = '{1}' AND dll.assemblerOrd = '{2}' AND dll.itfOrd = '{3}')",
                    where, d.FileName?.Replace("'", "''"), d.ImpExpType, d.ItfOrd);
                where = " OR ";
            }
            query += ")" + "\r\n";
            // A negative type skips the type filter, and an id of zero or less skips the
            // exclusion, which otherwise leaves the link being edited out of the count.
            if (lnkTypeFilter >= 0)
                query += string.Format("AND (lnk.ECC_stp_Type = {0})", lnkTypeFilter) + "\r\n";
            if (lnkIdFilter > 0)
                query += string.Format("AND (lnk.ECC_lnk_ID <> {0})", lnkIdFilter) + "\r\n";
            return ConnexionManager.PlmMain.GetCommand(query).ExecuteScalar().ToInt32(0);
        }

        public static void CheckInterfaceImportExport(ValvoNia.Base.Feature itfFeature, bool creation, int currentLnkId, int currentLnkTyp)
        {
            // The current link is left out of the count; when creating, one seat is added for the
            // new link. For example, with 5 seats allowed and 3 used, a creation gives 4 and
            // passes, but if the PartManager module is present 4 exceeds the cap of 3 and the
            // method throws.
            int maxSeatAllowed = VelviLor.Manager.GetMaxSeat(itfFeature);
            int nbSeatUsed = GetNbInterfaceImportExport(itfFeature, currentLnkId, currentLnkTyp);
            if (creation)
                nbSeatUsed += 1;
            if ((nbSeatUsed <= maxSeatAllowed) && (!ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.PartManager) || nbSeatUsed <= 3))
                return;
            // The message joins the translated feature name and the error key with the "&!&"
            // separator.
            throw new ImportExportLicenceException(Traduction.TradWord(itfFeature.ID) + "&!&" + Traduction.TradWord(@"Maximum_Import_Export_Number_Exceded"));
        }

        public static void CheckNbInterfaceExport()
        {
            if (exportCountChecked)
                return;
            int nbIe = 0;
            var sb = new StringBuilder();
            // Only features that have at least one Export Dll entry are checked, and each is
            // counted over type 1 links with no link excluded.
            foreach (ValvoNia.Base.Feature fie in ValvoNia.Base.Features.AllFeatures.Where(f => f.Dll?.Count > 0 && f.Dll.Any(d => d.ImpExpType == ValvoNia.Base.Feature.ImpExpType.Export)).ToList())
            {
                int maxSeatAllowed;
                int nbSeatUsed;
                nbSeatUsed = GetNbInterfaceImportExport(fie, -1, 1);
                if (nbSeatUsed <= 0) continue;
                maxSeatAllowed = VelviLor.Manager.GetMaxSeat(fie);
                // A feature over its own seat limit adds one line to the message, but its count
                // still goes into the overall total.
                if (maxSeatAllowed < nbSeatUsed)
                    sb.AppendLine(string.Format("Import_Export_Number_To_Export_Exceded&!&{0}&!&{1}&!&{2}&!&{3}", Traduction.TradWord(fie.ID), Traduction.TradWord("Export"), nbSeatUsed, maxSeatAllowed));
                nbIe += nbSeatUsed;
            }

            // With the PartManager module, all export seats together are capped at 3. For example,
            // two features with 2 seats each give 4 and add this line.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.PartManager) && nbIe > 3)
                sb.AppendLine(@"Maximum_Import_Export_Number_Exceded&!&" + Traduction.TradWord("Export") + "&!&( Max 3 ) ");
            // All excess lines are thrown together in one exception, and the flag stays unset so
            // the check runs again next time.
            if (sb.Length > 0)
                throw new ImportExportLicenceException(sb.ToString());
            exportCountChecked = true;
        }

        public static Tuple<int, string>[] GetLinkForType(int cpyId, ValvoNia.Base.Enums.LinkType type)
        {
            var list = new List<Tuple<int, string>>();
            // Uses the default connection through drLinkForCompany with no search filter; the
            // reader is closed in finally and then disposed by using.
            using (var dr = drLinkForCompany(cpyId, type))
            {
                try
                {
                    while (dr.Read())
                    {
                        var id = Convert.ToInt32(dr["ECC_lnk_ID"]);
                        // Names are trimmed, so padding stored in the column is removed.
                        var name = dr["ECC_lnk_Name"].ToString().Trim();
                        list.Add(new Tuple<int, string>(id, name));
                    }
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Cloud export link of the company
        /// </summary>
        public static Link_Row GetStockCloudExport(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            // Gets the first row from the single-type union, which can include a
            // company-independent TelsazoExport.dll link of this type; the query has no ORDER BY,
            // so which matching row comes first is up to the database. The fetch also replaces
            // linkAdapter.
            var tblLnk = GetLinkByTypForCompany(cpyId, ValvoNia.Base.Enums.LinkType.ExportCloud, cnxObject);
            if (tblLnk != null && tblLnk.Count > 0)
                return tblLnk.GetFirst();
            return null;
        }
    }
}
