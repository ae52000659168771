/*
 * Builds SQL text against the WORKSTATION table for several needs: cutting machines, subcontract
 * stations, nesting targets, stations reached by production arcs and stations tied to an employee.
 * Each method runs that text through a connection object and wraps the returned SP_DataTable in a
 * Ws_Table. Each method assembles its query line by line, then hands it to GetSPTableEtDataAdapter
 * with a null ws passed by ref to receive the table. Values are either bound as named parameters
 * on a DbCommand or concatenated into the text. Each method stores that call's return value in the
 * shared aav member, so aav always reflects the most recent query. Station kinds are tested as bit
 * masks on WS_STAT, taken from WorkstationType.WsType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm;
using Newtonsoft.Json.Linq;

namespace NormeLin.Plm.Ws
{
    using WorkstationType = ValvoNia.Base.WorkstationType;
    /// <summary>Classe dont l'unique rôle est de fournir les tables WORKSTATION à la demande en fonction du besoin.</summary>
    public static partial class Ws_Factory
    {
        /// <summary>Retourne la/les machine(s) de decoupe qui sont utilisables 
        ///    pour n'importe quelle tole découpable</summary>
		public static Ws_Table GetAnyPlateCuttingMachine()
        {
            // The query starts empty and grows one clause per line; each line ends with
            // Environment.NewLine so clauses never run together.
            string sqlQuery = "";
            SP_DataTable ws = null;
            sqlQuery += "SELECT       ws.*" + Environment.NewLine;
            sqlQuery += "FROM         WORKSTATION AS ws WITH (NOLOCK)" + Environment.NewLine;
            // In T-SQL & binds tighter than =, so each clause reads NOT ((WS_STAT & bit) = 0),
            // meaning the bit is set. Because the four clauses are joined by AND, a station is
            // kept only when its WS_STAT carries all four kind bits at once. A station with only
            // the Laser bit already fails this first clause.
            sqlQuery += "WHERE (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.DrillingMachine) + " = 0))" + Environment.NewLine;
            sqlQuery += "  AND (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.Plasma) + " = 0))" + Environment.NewLine;
            sqlQuery += "  AND (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.Autogenous) + " = 0))" + Environment.NewLine;
            sqlQuery += "  AND (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.Laser) + " = 0))" + Environment.NewLine;
            // Rows are sorted by TYE_LABEL_USUAL, then company, then station id, the same ordering
            // used by the other cutting and subcontract lookups.
            sqlQuery += "ORDER BY ws.TYE_LABEL_USUAL, ws.COP_ID, ws.WS_ID" + Environment.NewLine;
            // The text has no parameters and is run as is; the loader's return value replaces
            // whatever aav held before.
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlQuery, ref ws);
            return new Ws_Table(ws);
        }

        /// <summary>Retourne les machines de decoupe qui sont utilisables pour n'importe quelle sortie de production</summary>
		public static Ws_Table GetCuttingMachines(int cpyId)
        {
            string sqlQuery = "";
            DbCommand cmd;
            SP_DataTable ws = null;
            sqlQuery += "SELECT       ws.*" + Environment.NewLine;
            sqlQuery += "FROM         WORKSTATION AS ws WITH (NOLOCK)" + Environment.NewLine;
            sqlQuery += "WHERE (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.DrillingMachine) + " = 0))" + Environment.NewLine;
            sqlQuery += "  AND (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.Plasma) + " = 0))" + Environment.NewLine;
            sqlQuery += "  AND (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.Autogenous) + " = 0))" + Environment.NewLine;
            sqlQuery += "  AND (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.Laser) + " = 0))" + Environment.NewLine;
            // Same four-bit test as GetAnyPlateCuttingMachine, narrowed to one company.
            sqlQuery += "  AND ws.COP_ID = :COP_ID" + Environment.NewLine;
            sqlQuery += "ORDER BY ws.TYE_LABEL_USUAL, ws.COP_ID, ws.WS_ID" + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            // cpyId is bound as the :COP_ID parameter on the command instead of being written into
            // the SQL text.
            ConnexionManager.PlmMain.AddIntParameter(cmd, ":COP_ID", cpyId);
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ws);
            return new Ws_Table(ws);
        }

        /// <summary>Retourne une table de travail contenant les poste de soutraitance pour l'entreprise indiquée</summary>
		public static Ws_Table GetWsSubcontractWithoutLinkExport(int cpyId)
        {
            string sql = "";
            DbCommand cmd;
            SP_DataTable ws = null;

            sql += "SELECT       ws.*" + Environment.NewLine;
            sql += "FROM         WORKSTATION AS ws WITH (NOLOCK)" + Environment.NewLine;
            // The masked value is compared to the bit itself, so this holds only when the
            // Subcontract bit is set in WS_STAT.
            sql += "WHERE (ws.WS_STAT & " + ((int)WorkstationType.WsType.Subcontract) + " = " + ((int)WorkstationType.WsType.Subcontract) + ")" + Environment.NewLine;
            // Drops stations whose NoExport bit is set; a station carrying both Subcontract and
            // NoExport passes the line above but fails here.
            sql += "  AND (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.NoExport) + " = " + ((int)WorkstationType.WsType.NoExport) + "))" + Environment.NewLine;
            sql += "  AND ws.COP_ID = :COP_ID" + Environment.NewLine;
            sql += "ORDER BY ws.TYE_LABEL_USUAL, ws.COP_ID, ws.WS_ID" + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, ":COP_ID", cpyId);
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ws);
            return new Ws_Table(ws);
        }

        /// <summary>Récupère les machines pouvant recevoir des sorties de productions/nestbars pour un type d'imbrication particulier</summary>
        /// <param name="cpyId">id du compagnons dont on veut récupérer les machines</param>
        /// <param name="type">Type de nesting ciblé</param>
		public static Ws_Table GetForFormNesting(int cpyId, NestingType type)
        {
            string query = "";
            SP_DataTable ws = null;
            query += "SELECT DISTINCT ws.*" + Environment.NewLine;
            query += "FROM        WORKSTATION AS ws" + Environment.NewLine;
            // The LEFT OUTER JOIN yields one row per workstation/shape link. DISTINCT keeps a
            // station that matches several shape ids from appearing several times.
            query += "LEFT OUTER JOIN  STKSHAPE_WORKSTATION AS ss ON ws.WS_ID = ss.WS_ID" + Environment.NewLine;
            // The two opening parentheses group the status, company and shape tests so that the OR
            // added at the end applies to that whole group.
            query += "WHERE " + Environment.NewLine;
            query += "((" + Environment.NewLine;
            query += "NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.Subcontract) + " = " + ((int)WorkstationType.WsType.Subcontract) + ")" + Environment.NewLine;
            query += "  AND (NOT (ws.WS_STAT & " + ((int)WorkstationType.WsType.NoExport) + " = " + ((int)WorkstationType.WsType.NoExport) + "))" + Environment.NewLine;
            query += "  AND (ws.WS_STAT & " + (int)WorkstationType.WsType.ProductionItem + " = " + (int)WorkstationType.WsType.ProductionItem + ")" + Environment.NewLine;
            // Unlike the parameterised methods, cpyId is formatted straight into the query text.
            query += "  AND ws.COP_ID = " + cpyId + Environment.NewLine;
            switch (type)
            {
                // For Plate, a row is accepted only when it links to one of four shape ids with
                // cut-path simulation enabled. Because these tests sit in WHERE on the left-joined
                // table, a station with no link row has NULL ss columns and is dropped.
                case NestingType.Plate:
                    query += "     AND ((ss.SSH_ID = 1 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 131073 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 65537 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 262145 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1))" + Environment.NewLine;
                    break;
                // Profil uses its own five shape ids, each again requiring
                // WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1.
                case NestingType.Profil:
                    query += "     AND ((ss.SSH_ID = 7 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 196615 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 65543 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 262151 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 131079 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1))" + Environment.NewLine;
                    break;
                // All accepts the union of the Profil and Plate shape lists, nine ids in total.
                case NestingType.All:
                    query += "     AND ((ss.SSH_ID = 7 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 196615 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 65543 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 262151 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 131079 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 1 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 131073 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 65537 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1)" + Environment.NewLine;
                    query += "      OR (ss.SSH_ID = 262145 AND ss.WSK_IS_CUT_PATH_SIMULATION_ENABLED = 1))" + Environment.NewLine;
                    break;
                // Any other NestingType adds no shape test, so stations with no link row also
                // survive the left join.
                default:
                    break;
            }
            // Closes the inner group opened before the status tests.
            query += ")" + Environment.NewLine;
            // This OR branch returns a row whose WS_ID equals the integer value of
            // WsType.DrillingMachine, even when the company, status or shape tests fail.
            query += "      OR (ws.WS_ID = " + (int)WorkstationType.WsType.DrillingMachine + "))" + Environment.NewLine;
            query += "      ORDER BY ws.TYE_LABEL_USUAL, ws.COP_ID, ws.WS_ID" + Environment.NewLine;
            // The text carries no parameters, so it is loaded directly without a DbCommand.
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(query, ref ws);
            return new Ws_Table(ws);
        }

        /// <summary>
        /// Query building is delegated to RequeteWorkstationForTypeAndPart, which receives a fixed
        /// 1 as its last argument. The loader gets two extra false arguments; gestionT and
        /// gestionHaunch default to false.
        /// </summary>
        public static Ws_Table GetWsByCpyIDForTypeAndPart(int cpyId, NestingType type, List<int> bradavanPart, bool gestionT = false, bool gestionHaunch = false)
        {
            SP_DataTable ws = null;
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(RequeteWorkstationForTypeAndPart(cpyId, type, bradavanPart, gestionT, gestionHaunch, 1), ref ws, false, false);
            return new Ws_Table(ws);
        }

        /// <summary>
        /// The SQL comes entirely from QueryForWsWithFeedback; this method only loads it and wraps
        /// the table.
        /// </summary>
        public static Ws_Table GetWsByCpyWithFeedback(int cpyId)
        {
            SP_DataTable ws = null;
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(QueryForWsWithFeedback(cpyId), ref ws);
            return new Ws_Table(ws);
        }

        public static Ws_Table GetIntersitesByMefId(int mefId)
        {
            string sqlQuery = "";
            DbCommand cmd;
            SP_DataTable ws = null;

            // SELECT * across the join returns the columns of both WORKSTATION and PRODUCTION_ARC.
            // There is one row per arc whose WS_ID_NEXT is the station, so a station reached by
            // several arcs of the same MEF_ID appears several times.
            sqlQuery += "SELECT *" + Environment.NewLine;
            sqlQuery += "FROM WORKSTATION a" + Environment.NewLine;
            sqlQuery += "INNER JOIN PRODUCTION_ARC b ON a.WS_ID = b.WS_ID_NEXT" + Environment.NewLine;
            sqlQuery += "WHERE MEF_ID = :paramMefId" + Environment.NewLine;
            // The same named parameter appears twice but is bound once; (WS_STAT & p) <> p keeps
            // only stations whose Subcontract bit is clear.
            sqlQuery += "AND WS_STAT & :paramWsStat <> :paramWsStat" + Environment.NewLine;
            // Rows come back in the arcs' PAR_ORDER sequence rather than by station.
            sqlQuery += "ORDER BY b.PAR_ORDER" + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            ConnexionManager.PlmMain.AddParameter(cmd, ":paramMefId", DbType.Int32, mefId);
            ConnexionManager.PlmMain.AddParameter(cmd, ":paramWsStat", DbType.Int32, WorkstationType.WsType.Subcontract);
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ws);
            return new Ws_Table(ws);
        }

        /// <summary>Récupère les machines disponible pour la main d'oeuvre donnée</summary>
        public static Ws_Table GetByEmplId(int empId, ConnectionFlavorBase cnxObject = null)
        {
            string sqlQuery = "";
            DbCommand cmd;

            // When no connection is supplied, PlmMain is used, so a caller can run the same lookup
            // against another connection.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable ws = null;
            // Each station is multiplied by every matching production, competency and competency
            // item row; DISTINCT collapses those repeats into one row per station.
            sqlQuery += "SELECT DISTINCT WORKSTATION.* FROM        WORKSTATION WITH (NOLOCK)" + Environment.NewLine;
            sqlQuery += "INNER JOIN PRODUCTION_EMPLY ON WORKSTATION.WS_ID = PRODUCTION_EMPLY.WS_ID" + Environment.NewLine;
            sqlQuery += "INNER JOIN EMPLOYEE_COMPETENCY ON PRODUCTION_EMPLY.EMPM_ID = EMPLOYEE_COMPETENCY.EMPM_ID " + Environment.NewLine;
            sqlQuery += "INNER JOIN EMPLOYEE_COMPETENCY_ITEM ON EMPLOYEE_COMPETENCY.EMPC_ID =  EMPLOYEE_COMPETENCY_ITEM.EMPC_ID " + Environment.NewLine;
            // emp_ID is unqualified, so it resolves to whichever joined table carries that column.
            sqlQuery += "WHERE emp_ID = :paramEmpID" + Environment.NewLine;
            cmd = cnxObject.GetCommand(sqlQuery);
            cnxObject.AddParameter(cmd, ":paramEmpID", DbType.Int32, empId);
            // The command, its parameter and the load all go through the same cnxObject, so the
            // query runs entirely on the chosen connection.
            aav = cnxObject.GetSPTableEtDataAdapter(cmd, ref ws);
            return new Ws_Table(ws);
        }
    }
}
