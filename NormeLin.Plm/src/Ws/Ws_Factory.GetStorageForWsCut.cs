/*
 * Builds SQL text for read-only queries over stock material, workstations, sites and departments,
 * runs it through the connection managers and returns either a table or a list of workstation ids.
 * Two of the table methods store the extra result of GetSPTableEtDataAdapter in the shared static
 * member aav, so each such call replaces what the previous one left there. The id-list methods log
 * any failure and still return the list, which may then be partial or empty. GetStorageForWsCut
 * logs and rethrows, and the remaining methods let exceptions reach the caller.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.WsActivity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Ws
{
    using WorkstationType = ValvoNia.Base.WorkstationType;
    public static partial class Ws_Factory
    {
        /// <summary>
        /// Returns active stock rows of company 1 joined to their material, keeping only materials
        /// whose thickness exceeds 3, with the stock id, label and actual quantity next to the
        /// material name and dimensions.
        /// </summary>
        public static System.Data.DataTable GetStorageForWsCut()
        {
            SP_DataTable dataTable;
            try
            {
                // Each fragment ends with a newline, so the keywords and column lists stay
                // separated when the pieces are joined.
                string aSQLState = "SELECT" + Environment.NewLine;
                aSQLState += "dorrevik.id, " + Environment.NewLine;
                aSQLState += "dorrevik.label, " + Environment.NewLine;
                aSQLState += "dorrevik.qty_actual, " + Environment.NewLine;
                aSQLState += "mate.name, " + Environment.NewLine;
                aSQLState += "mate.WIDTH, " + Environment.NewLine;
                aSQLState += "mate.LENGTH, " + Environment.NewLine;
                aSQLState += "mate.THK " + Environment.NewLine;
                aSQLState += "FROM" + Environment.NewLine;
                aSQLState += "[dbo].[stock_material] dorrevik" + Environment.NewLine;
                aSQLState += "JOIN [dbo].[material] mate on mate.id = dorrevik.fk_id_material" + Environment.NewLine;
                aSQLState += "WHERE" + Environment.NewLine;
                aSQLState += "dorrevik.fk_id_company = 1" + Environment.NewLine;
                aSQLState += "AND dorrevik.active = 1" + Environment.NewLine;
                aSQLState += "AND mate.thk > 3" + Environment.NewLine;

                DbCommand command = ConnexionManager.PlmMain.GetCommand(aSQLState);
                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dataTable);
                // Makes the label column writable so callers can edit labels in the returned
                // table, whatever state the load left that column in.
                dataTable.Columns["label"].ReadOnly = false;
                return dataTable;
            }
            catch (Exception theException)
            {
                Log.WriteLog(theException, "GetStorageForWs");
                // A bare throw passes the original exception on with its stack trace intact after
                // logging.
                throw;
            }
        }

        /// <summary>
        /// Lists workstations whose operation belongs to workshop 3 and gives each one a display
        /// text built from its label and site. There is no try/catch, so database errors reach the
        /// caller unlogged.
        /// </summary>
        public static System.Data.DataTable GetWsRensarenMessaging()
        {
            string aSQLState;

            aSQLState = "SELECT" + Environment.NewLine;
            aSQLState = aSQLState + "ws.id," + Environment.NewLine;
            // Expr1 joins the label, the site id and the site name, so label "Saw", site 5 and
            // name "North" give "Saw (5-North)". In SQL Server a NULL label or site name makes the
            // whole Expr1 NULL.
            aSQLState = aSQLState + "ws.LABEL + CAST(' (' AS varchar) + " + Environment.NewLine;
            aSQLState = aSQLState + "CAST(si.id AS varchar) +  '-' + " + Environment.NewLine;
            aSQLState = aSQLState + "si.name + ')' AS Expr1" + Environment.NewLine;
            aSQLState = aSQLState + "FROM " + Environment.NewLine;
            aSQLState = aSQLState + "workstation ws" + Environment.NewLine;
            aSQLState = aSQLState + " inner join [operation] op on ws.fk_id_operation = op.id" + Environment.NewLine;
            aSQLState = aSQLState + " inner join site si on ws.fk_id_site =  si.id" + Environment.NewLine;
            aSQLState = aSQLState + " WHERE op.fk_id_workshop = 3" + Environment.NewLine;


            DbCommand command = ConnexionManager.PlmMain.GetCommand(aSQLState);
            SP_DataTable dtDataTable;
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dtDataTable);
            return dtDataTable;
        }

        /// <summary>
        /// Collects the ids of one company's workstations whose tolerance corridor equals tolCor.
        /// Both values are passed as Int32 parameters rather than written into the SQL.
        /// </summary>
        public static List<int> GetBradavanWsIdsByTolCor(int tolCor, int cpyId)
        {
            List<int> wsIds = new List<int>();
            try
            {

                string aSQLState = "";

                aSQLState = "SELECT " + Environment.NewLine;
                aSQLState += "ws.id " + Environment.NewLine;
                aSQLState += "FROM     workstation ws" + Environment.NewLine;
                aSQLState += "WHERE " + Environment.NewLine;
                aSQLState += "ws.fk_id_company  = @companyId" + Environment.NewLine;
                aSQLState += "AND " + Environment.NewLine;
                aSQLState += "ws.tolerance_corridor_lgr  = @tol" + Environment.NewLine;

                System.Data.Common.DbCommand objDbCommand = ConnexionManager.PlmMain.GetCommand(aSQLState);
                ConnexionManager.PlmMain.AddParameter(objDbCommand, "@tol", System.Data.DbType.Int32, tolCor);
                ConnexionManager.PlmMain.AddParameter(objDbCommand, "@companyId", System.Data.DbType.Int32, cpyId);


                using (System.Data.Common.DbDataReader objDbDataReader = objDbCommand.ExecuteReader())
                {
                    while (objDbDataReader.Read())
                    {
                        wsIds.Add((objDbDataReader["id"]).ToInt32(0));
                    }

                    objDbDataReader.Close();
                }

            }
            catch (Exception theException)
            {
                // The exception is swallowed here, so a failure mid-read returns only the ids
                // added before it.
                Log.WriteLog(theException, "GetBradavanWsIdsByTolCor");
            }

            return wsIds;
        }

        /// <summary>
        /// Returns distinct site and department pairs for workstations, sorted by site name and
        /// then department label. The flag selects the query: the full form keeps only workshop 3
        /// operations, drops discarded workstations and sites, and drops rows without a department
        /// label. The short form has none of these filters.
        /// </summary>
        public static SP_DataTable GetSiteDeptInfo(int cpyId = -1, bool loadOnlyWsSiteAndDepartement = false)
        {
            // Starting from null is harmless because C# treats a null string as empty when
            // concatenating, so the first += yields just the appended text.
            string aSQLState = null;


            SP_DataTable dtDataTable = null;
            string queryByCompany = string.Empty;

            if (!loadOnlyWsSiteAndDepartement)
            {
                aSQLState += "SELECT DISTINCT" + Environment.NewLine;
                aSQLState += "site.id AS SiteId" + Environment.NewLine;
                aSQLState += ",site.name AS SiteName ," + Environment.NewLine;
                aSQLState += "department.id AS [DepartmentId]" + Environment.NewLine;
                aSQLState += ",department.label AS [DepartmentName]" + Environment.NewLine;
                aSQLState += "FROM " + Environment.NewLine;
                aSQLState += "    workstation ws " + Environment.NewLine;
                aSQLState += "    LEFT JOIN dbo.department department " + Environment.NewLine;
                aSQLState += "    ON ws.fk_id_department = department.id" + Environment.NewLine;
                aSQLState += "	INNER JOIN site site" + Environment.NewLine;
                aSQLState += "ON ws.fk_id_site = site.id" + Environment.NewLine;

                aSQLState += "INNER JOIN operation op " + Environment.NewLine;
                aSQLState += "ON ws.fk_id_operation = [op].id" + Environment.NewLine;
                aSQLState += "AND [op].fk_id_workshop = 3" + Environment.NewLine;
                aSQLState += "WHERE " + Environment.NewLine;
                aSQLState += "ws.fk_id_operation in" + Environment.NewLine;
                aSQLState += "(SELECT o.id FROM" + Environment.NewLine;
                aSQLState += "[operation] o" + Environment.NewLine;
                aSQLState += "JOIN dbo.workshop w ON o.fk_id_workshop = w.id" + Environment.NewLine;
                aSQLState += ")" + Environment.NewLine;
                aSQLState += "AND ws.is_discarded = 0" + Environment.NewLine;
                // This test on the left-joined department removes workstations that have no
                // department, so the left join gives no more rows than an inner join would.
                aSQLState += "AND department.label IS NOT NULL" + Environment.NewLine;
                aSQLState += "AND site.is_discarded = 0" + Environment.NewLine;
            }
            else
            {

                aSQLState +=
           string.Concat("SELECT DISTINCT   ", Environment.NewLine,
                         @"       site.id AS SiteId,   ", Environment.NewLine,
                 @"       site.name AS SiteName, ", Environment.NewLine,
                 @"       department.id AS [DepartmentId],  ", Environment.NewLine,
                 @"       department.label AS [DepartmentName]  ", Environment.NewLine,
                 @"FROM workstation ws ", Environment.NewLine,
                 @"    LEFT JOIN dbo.department department ON ws.fk_id_department = department.id ", Environment.NewLine,
                 @"    INNER JOIN site site ON ws.fk_id_site = site.id ", Environment.NewLine,
                 @"WHERE 1 = 1 ", Environment.NewLine);
            }

            // The default of -1, or any value of zero or less, skips the company filter and
            // returns pairs for all companies. The id is written straight into the SQL as its
            // decimal text.
            if (cpyId > 0)
            {
                aSQLState += "AND ws.fk_id_company = " + cpyId.ToString() + Environment.NewLine;
            }



            // The ORDER BY must come after the optional company clause, because SQL requires WHERE
            // conditions to come before the ordering.
            aSQLState = aSQLState + "ORDER BY site.name, department.label" + Environment.NewLine;

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(aSQLState, out dtDataTable);

            return dtDataTable;
        }

        /// <summary>
        /// Returns one company's workstation ids by joining each workstation to its operation and
        /// filtering on workshop values from WorkstationType.WsType. Unlike the methods above, it
        /// uses ConnexionManager.Default instead of PlmMain.
        /// </summary>
        public static List<int> GetPlateWsIdList(int cpyId)
        {
            List<int> wsIds = new List<int>();
            try
            {
                string aSQLState = @"SELECT  
                                                  dbo.workstation.id
                                                    FROM            dbo.workstation 
                                                    INNER JOIN      dbo.operation ON 
                                                    dbo.workstation.fk_id_operation = dbo.operation.id
                                                    WHERE dbo.workstation.fk_id_company=@id_cpy
                                                    AND dbo.operation.fk_id_workshop=@id_dep
                                                    AND dbo.workstation.fk_id_operation in
                                                    (SELECT  id
                                                    FROM    dbo.operation 
                                                    WHERE   fk_id_workshop=@id_wsdep
                                                    )";


                System.Data.Common.DbCommand objDbCommand = ConnexionManager.Default.GetCommand(aSQLState);
                ConnexionManager.Default.AddParameter(objDbCommand, "@id_cpy", System.Data.DbType.Int32, cpyId);
                // @id_wsdep restricts the subquery to operations of the Debiting workshop, while
                // @id_dep filters the joined operation to the Cut workshop. Both conditions apply
                // to the same operation row.
                ConnexionManager.Default.AddParameter(objDbCommand, "@id_wsdep", System.Data.DbType.Int32, WorkstationType.WsType.Debiting);
                ConnexionManager.Default.AddParameter(objDbCommand, "@id_dep", System.Data.DbType.Int32, WorkstationType.WsType.Cut);

                using (System.Data.Common.DbDataReader objDbDataReader = objDbCommand.ExecuteReader())
                {

                    while (objDbDataReader.Read())
                    {
                        wsIds.Add((objDbDataReader["id"]).ToInt32(0));
                    }

                    objDbDataReader.Close();
                }

            }
            catch (Exception theException)
            {
                // As in GetBradavanWsIdsByTolCor, errors are logged and not rethrown, so callers
                // cannot tell a failure from an empty result.
                Log.WriteLog(theException, "GetPlateWsIdList");
            }
            return wsIds;
        }

        /// <summary>
        /// Loads the rows returned by the query text from QueryGetSiteForWs and keys the table on
        /// SiteId.
        /// </summary>
        public static System.Data.DataTable GetSiteForWorkstation()
        {
            SP_DataTable dataTable = null;
            string aSQLState = QueryGetSiteForWs();
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(aSQLState, out dataTable);
            // Setting SiteId as the primary key makes Rows.Find work by site id. DataTable raises
            // an exception here if the loaded SiteId values contain duplicates or nulls.
            dataTable.PrimaryKey = new System.Data.DataColumn[1] { dataTable.Columns["SiteId"] };
            return dataTable;

        }
    }
}
