/*
 * Builds SQL queries about workstations (the WS table) and their planning, tooling tolerances and
 * links, and returns each result as a DataTable. Most methods follow the same path: they build the
 * SQL text, create a command on ConnexionManager.PlmMain (or on a connection the caller passes),
 * bind named parameters, then call GetSPTableEtDataAdapter, which fills an SP_DataTable passed by
 * ref. GetWsAndPartsByCpyIDForTypeAndPart takes its command ready-made from
 * RequeteWorkstationAndPartsForTypeAndPartList, and GetWsScheduleAndRscId reads its SQL text from
 * TARRAY. Three methods catch exceptions and return null, so their callers must test for null. The
 * others let database errors reach the caller.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Ws
{
    public static partial class Ws_Factory
    {
        #region Methods


        /// <summary>
        /// Returns ID, CODE and DESIGNATION of workstations that are the successor (WS_SUIVANT_ID)
        /// in a LIEN_WS row and have no POINTEMENT_SORTIE_WS row. With no DISTINCT, a workstation
        /// that is the successor in several links comes back once per link.
        /// </summary>
        public static DataTable GetAllLinkWsValid()
        {
            DbCommand cmd;
            DataTable dataTable;
            SP_DataTable table = null;
            try
            {
                string sqlToExecute = "";
                sqlToExecute += "select " + Environment.NewLine;

                sqlToExecute += "WS.ID, " + Environment.NewLine;
                sqlToExecute += "WS.CODE," + Environment.NewLine;
                sqlToExecute += "WS.DESIGNATION" + Environment.NewLine;
                sqlToExecute += "from WS" + Environment.NewLine;
                sqlToExecute += "INNER JOIN LIEN_WS ON WS.ID = LIEN_WS.WS_SUIVANT_ID" + Environment.NewLine;
                sqlToExecute += "LEFT JOIN POINTEMENT_SORTIE_WS ON POINTEMENT_SORTIE_WS.WS_ID = WS.ID" + Environment.NewLine;
                // The left join together with IS NULL keeps only the workstations for which the
                // join found no exit record.
                sqlToExecute += "WHERE POINTEMENT_SORTIE_WS.WS_ID IS NULL" + Environment.NewLine;
     
                cmd = ConnexionManager.PlmMain.GetCommand(sqlToExecute);
                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);

                dataTable = table;

            }

            catch
            {
                // Any failure, whether building the command or reading data, ends here. It is
                // swallowed without logging, and the caller gets null rather than an exception.
                dataTable = null;
            }

            return dataTable;
        }

        /// <summary>
        /// Finds the ID and CODE of workstations linked, through WORKSTATION_TOLERANCE and
        /// TOLERANCE_OUTIL, to a tool whose DESIGNATION equals toolingName. A null, empty or
        /// whitespace-only name throws ArgumentNullException before any query runs. There is no
        /// try/catch, so database errors reach the caller.
        /// </summary>
        public static DataTable GetWsWithToolingForGarranixImp1Import(string toolingName)
        {

            if (string.IsNullOrWhiteSpace(toolingName)) throw new ArgumentNullException("toolingName");

            string sqlToExecute ;
            DbCommand cmd;

            SP_DataTable table = null;

            sqlToExecute = "SELECT WS.ID, WS.CODE FROM WS " + Environment.NewLine;
            sqlToExecute += "       LEFT JOIN WORKSTATION_TOLERANCE WST ON WS.ID = WST.WORKSTATION_ID" + Environment.NewLine;
            sqlToExecute += "       LEFT JOIN TOLERANCE_OUTIL TOL ON WST.TOLERANCE_OUTIL_ID = TOL.ID" + Environment.NewLine;
            sqlToExecute += "       LEFT JOIN OUTIL ON OUTIL.TOLERANCE_ID = TOL.ID" + Environment.NewLine;
            // Filtering on OUTIL.DESIGNATION drops every row where a left join found nothing,
            // because NULL never equals the parameter. The chain therefore acts like inner joins.
            sqlToExecute += "WHERE OUTIL.DESIGNATION = @tooling_name" + Environment.NewLine;
            

            cmd = ConnexionManager.PlmMain.GetCommand(sqlToExecute);
            // The tooling name is bound as a String parameter rather than concatenated into the
            // SQL text.
            ConnexionManager.PlmMain.AddParameter(cmd, "@tooling_name", System.Data.DbType.String, toolingName);
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            return table;

        }

        /// <summary>
        /// Runs the command built by RequeteWorkstationAndPartsForTypeAndPartList from the company
        /// id, nesting type and the two id lists, and returns the filled table. Nothing here checks
        /// the arguments or catches errors.
        /// </summary>
        public static DataTable GetWsAndPartsByCpyIDForTypeAndPart(int cpyId, NestingType type, List<int> bradavanPart, List<int> bradavanWS)
        {
            SP_DataTable table = null;
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(RequeteWorkstationAndPartsForTypeAndPartList(cpyId, type, bradavanPart, bradavanWS), ref table);

            return table;
        }

        public static DataTable GetWsScheduleAndRscId(int wsId, int cpyId)
        {

            string sqlToExecute = "";
            DbCommand cmd;

            SP_DataTable table = null;

            // The SQL text comes from TARRAY.ws_schedule_and_rsc_id. It has to use the
            // placeholders @ws_id and @cpy_id, because those are the only parameters bound below.
            sqlToExecute = TARRAY.ws_schedule_and_rsc_id;

           
            cmd = ConnexionManager.PlmMain.GetCommand(sqlToExecute);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ws_id", wsId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpy_id", cpyId);

            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);

            return table;
        }

        /// <summary>
        /// Returns WS_ID, SEQUENCE and PART_ID for a MEF by combining two sources with UNION ALL in
        /// the derived table TBL. The first uses the planning days tied to this MEF through a
        /// specific demand row. The second uses the planning days whose WORK_DAY and PLAN_DATE
        /// match the MEF's LAUNCH_DATE and DEVIS_DATE.
        /// </summary>
        public static DataTable GetWsListForBarsByMef(int mefId)
    {
            string sqlToExecute = "";
            DbCommand cmd;

	        SP_DataTable table = null;

	        sqlToExecute = "SELECT TBL.WS_ID, TBL.SEQUENCE, TBL.PART_ID ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "FROM( ";
			sqlToExecute += Environment.NewLine;
			// list of ws if there is a specfic scheduling for the mef
			sqlToExecute += "SELECT distinct WS_PLAN.WORKSTATION_ID AS WS_ID, gamme.ORDRE AS SEQUENCE,gamme.PIECE_ID as PART_ID ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "FROM WORKSTATION_PLANNING_SPECIFICITE_DEMANDE WS_SPEC ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "INNER JOIN WORKSTATION_PLANNING_JOUR WS_PLAN ON WS_SPEC.WORKSTATION_PLANNING_JOUR_ID = WS_PLAN.ID ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "INNER JOIN GAMME_ELEMENT_PLU GAMME ON GAMME.WS_ID=WS_PLAN.WORKSTATION_ID ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "WHERE WS_SPEC.MEF_ID = @Mef_id ";
			sqlToExecute += Environment.NewLine;
			// Routing elements with no ORDRE are kept alongside those whose ORDRE equals
			// Mef_indice.
			sqlToExecute += "AND(GAMME.ORDRE = Mef_indice or GAMME.ORDRE is NULL)";
			sqlToExecute += Environment.NewLine;
			//list of list of ws if there is not a specific scheduling for the mef (with formula)
			sqlToExecute += "UNION ALL";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "SELECT WS_PLAN.WORKSTATION_ID AS WS_ID, gamme.ORDRE  AS SEQUENCE,gamme.PIECE_ID as PART_ID ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "FROM WORKSTATION_PLANNING_JOUR WS_PLAN ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "INNER JOIN GAMME_ELEMENT_PLU GAMME ON GAMME.WS_ID=WS_PLAN.WORKSTATION_ID ";
			sqlToExecute += Environment.NewLine;
			// In this branch the ORDRE condition on the next line belongs to the ON clause of the
			// MEF join rather than to the WHERE. With inner joins this filters the same rows
			// either way.
			sqlToExecute += "INNER JOIN MEF ON WS_PLAN.WORK_DAY = mef.LAUNCH_DATE AND WS_PLAN.PLAN_DATE = mef.DEVIS_DATE ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "AND(GAMME.ORDRE = Mef_indice or GAMME.ORDRE is NULL)";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "WHERE MEF.ID = @Mef_id ";
			sqlToExecute += Environment.NewLine;
			// This excludes only planning days reserved by a specific demand for a different MEF.
			// A day tied to this same MEF can still match here and also in the first branch.
			sqlToExecute += "AND NOT EXISTS ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "( ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "            SELECT 1 ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "            FROM WORKSTATION_PLANNING_SPECIFICITE_DEMANDE WS_SPEC ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "            WHERE WS_SPEC.WORKSTATION_PLANNING_JOUR_ID = WS_PLAN.ID ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += "                AND WS_SPEC.MEF_ID <> @Mef_id ";
			sqlToExecute += Environment.NewLine;
			sqlToExecute += ")";
			sqlToExecute += Environment.NewLine;          
            sqlToExecute += ") TBL ";
            sqlToExecute += Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sqlToExecute);

			// One @Mef_id parameter serves all three places where the SQL text refers to it.
			ConnexionManager.PlmMain.AddIntParameter(cmd, "@Mef_id", mefId);

			aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
			return table;
	}

        /// <summary>
        /// Lists the launch date, workstation, order and part for a MEF from the planning days on
        /// or after its launch date. It uses the same two-branch union as GetWsListForBarsByMef,
        /// this time with WORK_DAY &gt;= LAUNCH_DATE. The result is then joined to a set of index
        /// orders, built from one parameter row plus the MEF_INDICE rows of the MEF, keeping only
        /// the routing steps whose order is greater.
        /// </summary>
        public static DataTable GetNextWsForPartByMef(int mefId)
        {
            string sqlToExecute = "";
            DbCommand cmd;

            SP_DataTable table = null;

            // recuperation de l'empreinte de temps de la machine sur une MEF (gamme specifique ou non)
            sqlToExecute = "SELECT next.*";

            sqlToExecute += Environment.NewLine;
            sqlToExecute += "from(";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "SELECT DISTINCT LAUNCH_DATE,WS_ID,ORDRE,PIECE_ID ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "FROM ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "(";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "SELECT distinct MEF.LAUNCH_DATE as LAUNCH_DATE,WS_PLAN.WORKSTATION_ID AS WS_ID, gamme.ORDRE as ORDRE,gamme.piece_id as PIECE_ID ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "FROM WORKSTATION_PLANNING_SPECIFICITE_DEMANDE WS_SPEC ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "INNER JOIN WORKSTATION_PLANNING_JOUR WS_PLAN ON WS_SPEC.WORKSTATION_PLANNING_JOUR_ID = WS_PLAN.ID ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "INNER JOIN MEF ON WS_SPEC.MEF_ID = mef.ID ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "INNER JOIN GAMME_ELEMENT_PLU GAMME ON GAMME.WS_ID=WS_PLAN.WORKSTATION_ID ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += " WHERE MEF_ID = @mef_id AND WS_PLAN.WORK_DAY >= MEF.LAUNCH_DATE ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "UNION ALL ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "SELECT distinct MEF.LAUNCH_DATE as LAUNCH_DATE,WS_PLAN.WORKSTATION_ID AS WS_ID,gamme.ORDRE as ORDRE, ";
            sqlToExecute += "gamme.piece_id as PIECE_ID ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "FROM WORKSTATION_PLANNING_JOUR WS_PLAN ";
            sqlToExecute += Environment.NewLine;
            // This join pairs each planning day with every MEF that has the same DEVIS_DATE and
            // was launched on or before that day. The WHERE below then narrows it to the requested
            // MEF.
            sqlToExecute += "INNER JOIN MEF ON WS_PLAN.WORK_DAY >= MEF.LAUNCH_DATE AND WS_PLAN.PLAN_DATE = mef.DEVIS_DATE ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "INNER JOIN GAMME_ELEMENT_PLU GAMME ON ";
            sqlToExecute += "GAMME.WS_ID = WS_PLAN.WORKSTATION_ID  ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "    WHERE MEF.ID = @mef_id AND WS_PLAN.WORK_DAY >= MEF.LAUNCH_DATE ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += " AND NOT EXISTS ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "( ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "            SELECT 1 ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "            FROM WORKSTATION_PLANNING_SPECIFICITE_DEMANDE WS_SPEC ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "            WHERE WS_SPEC.WORKSTATION_PLANNING_JOUR_ID = WS_PLAN.ID ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "               AND WS_SPEC.MEF_ID <> @Mef_id ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += ") ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += ")TBL ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "INNER JOIN ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "(";
            sqlToExecute += Environment.NewLine;
            // The first row of INDICE comes from parameters, and the MEF_INDICE rows of the MEF
            // follow it through UNION ALL.
            sqlToExecute += "select @mefindice as orde,@mef_code";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "union ALL";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "select MEF_INDICE.ORDRE as ORDRE,MEF_INDICE.CODE as CODE from MEF_INDICE ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "inner join mef b on b.id=MEF_INDICE.MEF_ID ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "where b.id=@mefid ";
            sqlToExecute += Environment.NewLine;
            // A TBL row is repeated once for each INDICE order below its own. For example, with
            // index orders 1 and 2, a step with ORDRE 3 appears twice, ORDRE 2 once and ORDRE 1
            // not at all.
            sqlToExecute += ") INDICE ON TBL.ordre>INDICE.orde ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += "ORDER BY TBL.LAUNCH_DATE,TBL.ORDRE,TBL.WS_ID ";
            sqlToExecute += Environment.NewLine;
            sqlToExecute += ")next ";
            sqlToExecute += Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sqlToExecute);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@mef_id", mefId);

            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);

            return table;
        }


        /// <summary>
        /// Returns the ID and DESIGNATION of the tolerance tools attached to workstation wsId whose
        /// TOLERANCE is at least tolCor. For example, with tolCor 5, tools with tolerance 5 or 10
        /// are kept and one with tolerance 3 is dropped. Errors are logged under
        /// "GetToolingWsByTolCor", and the method then returns null.
        /// </summary>
        public static DataTable GetToolingWsByTolCor(int wsId, int tolCor,ConnectionFlavorBase connection = null)
        {

            DbCommand cmd;
            DataTable dataTable;

            // Leaving the optional argument out runs the query on the main PLM connection. Passing
            // a connection runs it on that one instead.
            if (connection == null)
            {
                connection = ConnexionManager.PlmMain;
            }

            SP_DataTable table = null;
            try
            {
                string sqlToExecute = "";

                sqlToExecute += "SELECT TOL.ID, TOL.DESIGNATION" + Environment.NewLine;
                sqlToExecute += "FROM TOLERANCE_OUTIL TOL" + Environment.NewLine;
                sqlToExecute += "WHERE TOL.ID IN (SELECT TOLERANCE_OUTIL_ID FROM WORKSTATION_TOLERANCE WHERE WORKSTATION_ID = @ws_id)" + Environment.NewLine;
                // Because of the @tol > 0 test, a tolCor of zero or below gives an empty table
                // rather than every tool.
                sqlToExecute += "AND @tol > 0  AND @tol <= TOL.TOLERANCE" + Environment.NewLine;


                cmd = connection.GetCommand(sqlToExecute);

                connection.AddParameter(cmd, "@tol", System.Data.DbType.Int32, tolCor);
                connection.AddParameter(cmd, "@ws_id", System.Data.DbType.Int32, wsId);

                aav = connection.GetSPTableEtDataAdapter(cmd, ref table);

                dataTable = table;
            }
            catch (Exception ex)
            {
                 ValvoNia.Base.Log.WriteLog(ex, "GetToolingWsByTolCor", "", false);

                dataTable = null;
            }

            return dataTable;
        }
        /// <summary>
        /// Returns the workstations that have exactly one enabled WORKSTATION_TOLERANCE row among
        /// the given tool ids. For example, with the list {4, 7}, a workstation with both 4 and 7
        /// enabled counts 2 and is dropped, one with only 7 is kept, and one with neither is
        /// absent.
        /// </summary>
        public static DataTable GetWsByTolCor(List<int> tooling)
        {
            DbCommand cmd;
            DataTable dataTable;

            SP_DataTable table = null;
            try
            {
                string sqlToExecute = "";

               
                sqlToExecute += "SELECT M.WORKSTATION_ID" + Environment.NewLine;
                sqlToExecute += "FROM(" + Environment.NewLine;
                sqlToExecute += "SELECT WORKSTATION_ID, COUNT(WORKSTATION_ID) AS COUNTED_VALUE" + Environment.NewLine;
                sqlToExecute += "        FROM WORKSTATION_TOLERANCE" + Environment.NewLine;
                // Rows whose STATE is anything other than 'ENABLE' are not counted, so a disabled
                // link does not stop a workstation from being kept.
                sqlToExecute += "        WHERE TOLERANCE_OUTIL_ID IN @tooling_id AND STATE = 'ENABLE'" + Environment.NewLine;
                sqlToExecute += "        GROUP BY WORKSTATION_ID)M" + Environment.NewLine;
                sqlToExecute += "WHERE M.COUNTED_VALUE = 1" + Environment.NewLine;


                cmd = ConnexionManager.PlmMain.GetCommand(sqlToExecute);
                // The id list is bound through AddIntListParameter under the name that appears
                // after IN in the SQL text.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@tooling_id", tooling);

                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);


                dataTable = table;
            }

            catch (Exception ex)
            {
                 // The log label reads "GetWsByTolCour", so log searches for this method's errors
                 // need that spelling.
                 ValvoNia.Base.Log.WriteLog(ex, "GetWsByTolCour", "", false);

                dataTable = null;
            }

            return dataTable;
        }

        #endregion
    }
}
