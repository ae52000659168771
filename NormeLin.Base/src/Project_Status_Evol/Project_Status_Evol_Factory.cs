/*
 * Reads the PROJECT_STATUS_EVOL rows of one project or of several projects, joined with the user
 * name and a COM_LIBELLES label in the current language, and writes changes back. Each read method
 * builds a parameterised query and loads it through ConnexionManager.PlmMain. It keeps the
 * returned data adapter in a static field and wraps the filled SP_DataTable in a
 * Project_Status_Evol_Table. Save writes through that stored adapter, so a read must come before a
 * save. Any later read, by either method, replaces the adapter that Save uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Project_Status_Evol
{
    /// <summary>
    /// Classe de synchronisation avec la base de données pour la table PROJECT_STATUS_EVOL
    /// </summary>
    public class Project_Status_Evol_Factory
    {
        /// <summary>
        /// Le DataAdapter de la table PROJECT_STATUS_EVOL
        /// </summary>
        private static DbDataAdapter obda_PSE_Data_Adapter;

        /// <summary>
        /// Cette fonction renvoie la suite d'évolution complète d'un projet donné
        /// </summary>
        /// <param name="CpyId">Id de la société</param>
        /// <param name="ProjectId">Id du projet dont on veut l'évolution</param>
        /// <returns>
        /// Project_Status_Evol_Table
        /// </returns>
        public static Project_Status_Evol_Table GetByProjectId(int CpyId, int ProjectId)
        {
            // COM_ID is not read from a table: the @COM_ID parameter is selected as a constant, so
            // every row carries the company id passed in. The label filter accepts a NULL LAN_ID
            // as well as the current language. Status rows with no matching COM_LIBELLES entry
            // therefore survive the outer join instead of being dropped. Rows come back with the
            // highest PSE_ID first.
            string szQuery = string.Concat(new string[]
            {
                "SELECT PROJECT_STATUS_EVOL.PSE_ID,@COM_ID AS COM_ID,PROJECT_STATUS_EVOL.COM_CAT,PROJECT_STATUS_EVOL.COM_REV,",
                Environment.NewLine,
                "com_lib.COM_COM AS COM_LIB,PROJECT_STATUS_EVOL.COM_CAT_LIB,PROJECT_STATUS_EVOL.USR_ID,USERS.USR_NAM",
                Environment.NewLine,
                "FROM COM_LIBELLES com_lib",
                Environment.NewLine,
                "RIGHT OUTER JOIN PROJECTS",
                Environment.NewLine,
                "RIGHT OUTER JOIN PROJECT_STATUS_EVOL ON PROJECTS.PRO_ID = PROJECT_STATUS_EVOL.PRO_ID",
                Environment.NewLine,
                "LEFT OUTER JOIN USERS ON PROJECT_STATUS_EVOL.USR_ID = USERS.USR_ID ON com_lib.COM_CAT = PROJECT_STATUS_EVOL.COM_CAT",
                Environment.NewLine,
                "WHERE (com_lib.LAN_ID = @LAN_ID or com_lib.LAN_ID is NULL) AND PROJECTS.PRO_ID = @PRO_ID",
                Environment.NewLine,
                "ORDER BY PROJECT_STATUS_EVOL.PSE_ID DESC"
            });
            DbCommand dbc = ConnexionManager.PlmMain.GetCommand(szQuery);
            ConnexionManager.PlmMain.AddParameter(dbc, "PRO_ID", DbType.Int32, ProjectId);
            ConnexionManager.PlmMain.AddParameter(dbc, "COM_ID", DbType.Int32, CpyId);
            // The language enum is cast to its integer value to be compared with LAN_ID.
            ConnexionManager.PlmMain.AddParameter(dbc, "LAN_ID", DbType.Int32, (int)ValvoNia.Base.Variables.Langue);
            SP_DataTable dt = null;
            // GetSPTableEtDataAdapter fills dt through the ref argument and returns the adapter.
            // Keeping the adapter in the static field is what lets Save write this table back
            // later.
            Project_Status_Evol_Factory.obda_PSE_Data_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref dt);
            return new Project_Status_Evol_Table(dt);
        }

        /// <summary>
        /// Cette fonction renvoie la suite d'évolution complète des projets donnés
        /// </summary>
        /// <param name="cpyId">Id de la société</param>
        /// <param name="bradavanProjectIds">Ids des projets dont on veut l'évolution</param>
        /// <returns>
        /// Project_Status_Evol_Table
        /// </returns>
        public static Project_Status_Evol_Table GetByProjectIds(int cpyId, HashSet<int> bradavanProjectIds)
        {
            // The query has the same shape as GetByProjectId, but it filters on
            // PROJECT_STATUS_EVOL.PRO_ID directly without joining PROJECTS. It also selects
            // PRO_ID, so rows of different projects can be told apart.
            string szQuery = "SELECT PROJECT_STATUS_EVOL.PSE_ID,@COM_ID AS COM_ID,PROJECT_STATUS_EVOL.COM_CAT,PROJECT_STATUS_EVOL.COM_REV,"
                + Environment.NewLine + "com_lib.COM_COM AS COM_LIB,PROJECT_STATUS_EVOL.COM_CAT_LIB,PROJECT_STATUS_EVOL.USR_ID,USERS.USR_NAM,PROJECT_STATUS_EVOL.PRO_ID"
                + Environment.NewLine + "FROM COM_LIBELLES com_lib"
                + Environment.NewLine + "RIGHT OUTER JOIN PROJECT_STATUS_EVOL"
                + Environment.NewLine + "LEFT OUTER JOIN USERS ON PROJECT_STATUS_EVOL.USR_ID = USERS.USR_ID ON com_lib.COM_CAT = PROJECT_STATUS_EVOL.COM_CAT"
                + Environment.NewLine + "WHERE (com_lib.LAN_ID = @LAN_ID or com_lib.LAN_ID is NULL) AND PROJECT_STATUS_EVOL.PRO_ID IN (@PRO_IDS)"
                + Environment.NewLine + "ORDER BY PROJECT_STATUS_EVOL.PSE_ID DESC";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(szQuery);
            // The whole set of project ids is bound to the single @PRO_IDS placeholder inside IN
            // (...) by AddIntListParameter.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "PRO_IDS", bradavanProjectIds);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "COM_ID", cpyId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "LAN_ID", (int)ValvoNia.Base.Variables.Langue);
            SP_DataTable dt = null;
            Project_Status_Evol_Factory.obda_PSE_Data_Adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            // After loading, PRO_ID and USR_ID are set to accept DBNull, so rows with null in
            // these columns can be added to or kept in the returned table. GetByProjectId does not
            // relax these columns.
            dt.Columns["PRO_ID"].AllowDBNull = true;
            dt.Columns["USR_ID"].AllowDBNull = true;
            return new Project_Status_Evol_Table(dt);
        }

        /// <summary>
        /// Enregister les modifications de la table PROJECT_STATUS_EVOL
        /// </summary>
        public static void Save(Project_Status_Evol_Table projectStatusEvolTable)
        {
            // Save uses whichever adapter the last GetByProjectId or GetByProjectIds call stored.
            // Until one of them has run, the field is null.
            ConnexionManager.PlmMain.SaveTable(Project_Status_Evol_Factory.obda_PSE_Data_Adapter, projectStatusEvolTable);
        }
    }
}
