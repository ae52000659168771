/*
 * Reads rows of the projet table into Project_Table objects, each public static method building
 * its own SQL text for a different filter such as company, client, mef, nes id or project type.
 * Each method follows the same path: build the request string, get a DbCommand from a connection,
 * add any parameters, let GetSPTableEtDataAdapter or GetSP produce the SP_DataTable, and wrap that
 * table in a new Project_Table. Most methods use ConnexionManager.PlmMain, while GetByCpyId and
 * GetByCompanyId accept another connection and fall back to PlmMain when given null.
 * GetProjectBarre and GetProjectEquivStatusForListMef take the company from CurrentCompany.ID.
 * Every method except GetProjectEquivStatusForListMef catches any exception and returns null
 * instead of a table, so callers must test for null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Enums;
namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
	{
		/// <summary>
		/// Returns every project with only its name, id and company id, with no WHERE clause,
		/// sorted by pro_nom as the database compares names, without the UPPER used by most methods
		/// here.
		/// </summary>
		public static Project_Table GetOnlyNameIdAndCpyId()
		{
            DbCommand dbCommand = default;
            DbDataAdapter dbDataAdapter;
            Project_Table project_Table = default;
            // Starts null and is passed by ref so the connection call can hand back the result
            // table.
            SP_DataTable dataTable = null;
            try
            {
                string requestString = "SELECT pro_nom, pro_id, pro_cpy_id" + Environment.NewLine;
                requestString = requestString + "FROM projet" + Environment.NewLine;
                requestString = requestString + "ORDER BY pro_nom" + Environment.NewLine;
                dbCommand = ConnexionManager.PlmMain.GetCommand(requestString);
                // The adapter comes back as the return value while the rows arrive in dataTable
                // through the ref argument; Project_Table is then built from that table.
                dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
                project_Table = new Project_Table(dataTable);
            }
            catch 
            {
                // Any failure, from building the command to reading rows, ends here and the caller
                // gets null rather than an empty table.
                project_Table = null;
            }
			return project_Table;
        }
        /// <summary>
        /// Finds the projects reached from a note_esquisse row through ordre: pro_id must equal
        /// ord_pro_id and that order's ord_nes_id must equal nesId. With no DISTINCT, a project
        /// linked to several orders of that nes id comes back once per order.
        /// </summary>
        public static Project_Table GetByNesId(int nesId)
        {
            try
            {
                string str = "select pro_id,pro_nom from projet,ordre ,note_esquisse where pro_id = ord_pro_id" + Environment.NewLine;
                str = str + "                                                 and ord_nes_id = nes_id" + Environment.NewLine;
                str = str + "                                                 and nes_id = @nesId";
                string requestString = str;
                DbDataAdapter dbDataAdapter = default;
                // GetSP takes the parameter name without the @ prefix and its value as text, so
                // nesId is converted with ToString; the adapter slot is passed by ref.
                SP_DataTable selectRequestData = ConnexionManager.PlmMain.GetSP(ref dbDataAdapter, requestString, "nesId", nesId.ToString());
                return new Project_Table(selectRequestData);
            }
            catch 
            {
                return null;
            }
        }
        /// <summary>
        /// The SQL text comes from RequestGetByCpyId, built from cpyId and withStdProject, and this
        /// method adds no parameter to the command.
        /// </summary>
        public static Project_Table GetByCpyId(int cpyId, bool withStdProject = true, ConnectionFlavorBase cnxObject = null)
		{
            // A null connection means the main PLM connection, so callers pass one only to query
            // through another connection.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            DbCommand dbCommand = default;
            DbDataAdapter dbDataAdapter;
            Project_Table project_Table = default;
            SP_DataTable dataTable = null;
            try
            {
                string requestString = RequestGetByCpyId(cpyId, withStdProject);
                dbCommand = cnxObject.GetCommand(requestString);
                dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
                project_Table = new Project_Table(dataTable);
            }
            catch 
            {
                project_Table = null;
            }
			return project_Table;
        }
        public static Project_Table GetByCompanyId(int cpyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter projectStatusFilter = ZalneBex.Enums.ProjectManager.ProjectStatusFilter.None, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            DbCommand dbCommand = default;
            DbDataAdapter dbDataAdapter;
            Project_Table project_Table = default;
            SP_DataTable dataTable = null;
            try
            {
                string whereClause = null;
                // With the None filter no type restriction is added beyond the fixed exclusion of
                // types 0 and 3.
                if (projectStatusFilter != ZalneBex.Enums.ProjectManager.ProjectStatusFilter.None)
                {
                    // Each DrawingStatus from the filter is cast to its int value and matched
                    // against pro_type; for example two statuses with values 1 and 2 add " AND
                    // pro_type IN (1,2)". A null or empty list adds nothing.
                    List<DrawingStatus> listDs = projectStatusFilter.ToDrawingStatusList();
                    if (listDs != null && listDs.Count > 0)
                    {
                        whereClause += " AND pro_type IN (" + string.Join(",", listDs.Select(ds => (int)ds)) + ")";
                    }
                }
                // A positive cpyId keeps only the projects of that company; -1 keeps every company.
                if (cpyId > 0)
                    whereClause += " AND pro_cpy_id = @pCpyId";
                // Types 0 and 3 are always left out, whatever filter is passed.
                string requestString = "SELECT pro_id, pro_nom, pro_type, pro_cpy_id, pro_pro_id FROM projet WHERE pro_type NOT IN (" + string.Join(",", new int[] { 0, 3 }) + ")" + whereClause + " ORDER BY UPPER(pro_nom)";
                dbCommand = cnxObject.GetCommand(requestString);
                cnxObject.AddIntParameter(dbCommand, "@pCpyId", cpyId);
                dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
                project_Table = new Project_Table(dataTable);
            }
            catch (Exception exc)
            {
                // This is the only method here that logs the exception before returning null.
                Log.WriteLog(exc);
                project_Table = null;
            }
            return project_Table;
        }
        /// <summary>
        /// Merges contract articles and projects of one company into one list shaped like projet
        /// rows. Article rows come from projet_article joined to a non-archived contrat of the
        /// company, and are given pro_type 4 and a blank pro_pro_id so their columns line up with
        /// the projet selects.
        /// </summary>
        public static Project_Table GetByCpyIdWithContract(int cpyId, bool withStdProject = true)
		{
            DbCommand dbCommand = default;
            DbDataAdapter dbDataAdapter;
            Project_Table project_Table = default;
            SP_DataTable dataTable = null;
            try
            {
                string requestString = "";
                requestString = requestString + "SELECT * " + Environment.NewLine;
                requestString = requestString + "FROM (SELECT pra_id pro_id,4 pro_type, pra_nom pro_nom,pra_cpy_id pro_cpy_id, ' ' pro_pro_id " + Environment.NewLine;
                requestString = requestString + "FROM   projet_article ,contrat WHERE pra_ctr_id = ctr_id AND ctr_archive = 0 AND ctr_cpy_id = @cpyId ";
                requestString = requestString + Environment.NewLine;

                // Each optional block ends with its own UNION, so whichever blocks are included
                // the chain always closes with the type 4 SELECT below; UNION also drops rows that
                // are identical across branches.
                requestString = requestString + "UNION " + Environment.NewLine;

                // Standard projects add the company's projects other than types 0 and 3, its type
                // 0 projects, and the type 3 projects of the other companies that
                // GestionMultiSites registre entries list under this company's key.
                if (withStdProject)
                {
                    requestString = requestString + "SELECT pro_id , pro_type, pro_nom, pro_cpy_id, pro_pro_id FROM projet WHERE pro_cpy_id = @cpyId AND pro_type NOT IN (0,3) " + Environment.NewLine;
                    requestString = requestString + "UNION " + Environment.NewLine;
                    requestString = requestString + "SELECT pro_id , pro_type, pro_nom, pro_cpy_id, pro_pro_id FROM projet WHERE pro_cpy_id IN  (SELECT rg_valeur FROM comparse.registre WHERE rg_name = 'GestionMultiSites'  AND rg_key = @cpyId AND rg_valeur <> @cpyId ) AND pro_type = 3" + Environment.NewLine;
                    requestString = requestString + "UNION " + Environment.NewLine;
                    requestString = requestString + "SELECT pro_id , pro_type, pro_nom, pro_cpy_id, pro_pro_id FROM projet WHERE pro_cpy_id = @cpyId AND pro_type = 0 " + Environment.NewLine;
                    requestString = requestString + "UNION " + Environment.NewLine;
                }
                requestString = requestString + "SELECT pro_id , pro_type, pro_nom, pro_cpy_id, pro_pro_id FROM projet WHERE pro_cpy_id = @cpyId AND pro_type = 4 " + Environment.NewLine;
                // The whole union is aliased projet so the outer WHERE and ORDER BY can use the
                // pro_ column names.
                requestString = requestString + " )projet ";

                if (!withStdProject)
                {
                    requestString += " WHERE (NOT EXISTS (SELECT rg_valeur FROM comparse.registre WHERE rg_name = 'GestionMultiSites' AND rg_key = @cpyId AND rg_valeur <> @cpyId)";
                    requestString += " OR pro_type = 4) ";
                }


                requestString = requestString + "ORDER BY UPPER(pro_nom) " + Environment.NewLine;
                dbCommand = ConnexionManager.PlmMain.GetCommand(requestString);
                // One parameter value serves every @cpyId placeholder in the query, including
                // those inside the registre subqueries.
                ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@cpyId", cpyId);
                dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
                project_Table = new Project_Table(dataTable);
            }
            catch 
            {
                project_Table = null;
            }
            return project_Table;
		}
        /// <summary>
        /// Returns all columns of the client's projects, leaving out types 0 and 3, sorted by
        /// upper-cased name so letter case does not change the order.
        /// </summary>
        public static Project_Table GetByCliId(int cliId)
        {
            DbCommand dbCommand = default;
            DbDataAdapter dbDataAdapter;
            Project_Table project_Table = default;
            SP_DataTable dataTable = null;
            try
            {
                string requestString = "";
                requestString = requestString + "SELECT * " + Environment.NewLine;
                requestString = requestString + "FROM projet " + Environment.NewLine;
                requestString = requestString + "    WHERE pro_cli_id = @cliId" + Environment.NewLine;
                requestString = requestString + "    AND pro_type NOT IN (0,3) " + Environment.NewLine;
                requestString = requestString + "   ORDER BY UPPER(pro_nom) ";
                dbCommand = ConnexionManager.PlmMain.GetCommand(requestString);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@cliId", DbType.Int32, cliId);
                dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
                project_Table = new Project_Table(dataTable);
            }
            catch 
            {
                project_Table = null;
            }
            return project_Table;
		}
        /// <summary>
        /// Unlike the client and company queries, only type 0 is left out here, so type 3 projects
        /// of the mef are returned; rows are grouped by pro_type and then ordered by lower-cased
        /// name.
        /// </summary>
        public static Project_Table GetByMefId(int mefId)
        {
            DbCommand dbCommand = default;
            DbDataAdapter dbDataAdapter;
            Project_Table project_Table = default;
            SP_DataTable dataTable = null;
            try
            {
                string requestString = "";
                requestString = requestString + "SELECT *" + Environment.NewLine;
                requestString = requestString + "FROM projet" + Environment.NewLine;
                requestString = requestString + "    WHERE pro_mef_id = @mefId" + Environment.NewLine;
                requestString = requestString + "    AND pro_type not in (0) " + Environment.NewLine;
                requestString = requestString + "    order by pro_type, LOWER(pro_nom)";
                dbCommand = ConnexionManager.PlmMain.GetCommand(requestString);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@mefId", DbType.Int32, mefId);
                dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
                project_Table = new Project_Table(dataTable);
            }
            catch 
            {
                project_Table = null;
            }
            return project_Table;
        }
        /// <summary>
        /// Returns the type 1 projects of the current company, read from CurrentCompany.ID at call
        /// time; the query has no ORDER BY, so row order is left to the database.
        /// </summary>
        public static Project_Table GetProjectBarre()
		{
            DbCommand dbCommand = default;
            DbDataAdapter dbDataAdapter;
            Project_Table project_Table = default;
            SP_DataTable dataTable = null;
            try
            {
                string requestString = "";
                requestString = requestString + "SELECT *" + Environment.NewLine;
                requestString = requestString + "FROM  projet" + Environment.NewLine;
                requestString = requestString + "    WHERE pro_Type = 1" + Environment.NewLine;
                requestString = requestString + "    and pro_cpy_id = @cpyId";
                dbCommand = ConnexionManager.PlmMain.GetCommand(requestString);
                ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@cpyId", CurrentCompany.ID);
                dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
                project_Table = new Project_Table(dataTable);
            }
            catch 
            {
                project_Table = null;
            }
			return project_Table;
        }
		/// <summary>
		///  Test le status des equivalences de projet d'une liste de mef
		///  equivalence pour la copy ou déplacement de mef/projet
		/// </summary>
		public static Project_Table GetProjectEquivStatusForListMef(List<int> bradavanMef)
		{
			// Builds the SQL text directly from the int values in bradavanMef, so nothing is passed as
			// a parameter. An empty list throws at bradavanMef[0] before any query runs, and the
			// exception is not caught here, unlike the other methods.
			string requestString = "";
			// Example with bradavanMef = [5, 7] and company 2: the text becomes SELECT pro_pro_id,
			// pro_type FROM projet WHERE (((pro_mef_id = 5 OR pro_mef_id = 7) AND pro_cpy_id = 2)
			// OR ((mef_pro_original_id = 5 OR mef_pro_original_id = 7) AND pro_type=1)).
			requestString = "SELECT pro_pro_id, pro_type FROM projet ";
			requestString += "WHERE ((";

			if (bradavanMef.Count == 1)
			{
				requestString += "pro_mef_id = " + bradavanMef[0].ToString() ;
			}
			else
			{
				// The OR list is wrapped in its own parentheses because AND binds tighter than OR;
				// without them the company test would apply only to the last mef id.
				requestString += "(pro_mef_id = " + bradavanMef[0].ToString();
				for (int i = 1; i < bradavanMef.Count; i++)
					requestString += " OR pro_mef_id = " + bradavanMef[i].ToString();
				requestString += ")";
			}

			requestString += " AND pro_cpy_id = " + CurrentCompany.ID.ToString() + ")";
			requestString += " OR (";
			// The second branch matches on mef_pro_original_id with no company test and keeps only
			// type 1 rows; for a single id the trailing line break is only whitespace before the
			// AND.
			if (bradavanMef.Count == 1)
			{
				requestString += "mef_pro_original_id = " + bradavanMef[0].ToString() + "\r\n";
			}
			else
			{
				requestString += "(mef_pro_original_id = " + bradavanMef[0].ToString();
				for (int i = 1; i < bradavanMef.Count; i++)
					requestString += " OR mef_pro_original_id = " + bradavanMef[i].ToString();
				requestString += ")";
			}
			requestString += " AND pro_type=1))";

			DbDataAdapter ih;


			DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(requestString);
			SP_DataTable myDataTable = null;
			ih = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref myDataTable);
			return new Project_Table(myDataTable);
		}
	}
}
