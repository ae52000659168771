/*
 * Answers questions about a part, identified by its id, against the PLM database: three flags for
 * robot simulation, renaming the part within an assembly, listing the part names of a company, and
 * checking whether toolings, scribings or markings exist. Each method builds SQL text, or names a
 * stored procedure, and gets a command from ConnexionManager. It binds its parameters and then
 * reads one row, reads an output parameter or fills a table. No state is kept between calls, and
 * each call creates its own command, so the methods can be called in any order.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Production;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {

        /// <summary>
        /// Runs one query that returns a single row of three 0/1 columns and copies them into the
        /// out flags. HMacro is 1 when the part has a PceBlank or a PceMacros row. HLeadCut is 1
        /// only when a PceMachineData row has both LeadEntry and LeadOut set. IsT is 1 when a
        /// Project points at the Profile of this part.
        /// </summary>
        public static void GetInfoForRobotSimulation(int pceId, out bool haveMacro, out bool haveLeadcut, out bool isT)
        {
            string sqlMacro = "";
            DbCommand sqlCommand = null;

            // Out parameters must be assigned on every path, and these defaults are what the
            // caller gets if the reader yields no row.
            haveMacro = false;
            haveLeadcut = false;
            isT = false;

            sqlMacro += "SELECT " + "\r\n";
            sqlMacro += "	CASE" + "\r\n";
            sqlMacro += "		WHEN EXISTS (SELECT Id FROM PceBlank WHERE PceId = @pceId)" + "\r\n";
            sqlMacro += "		THEN 1" + "\r\n";
            sqlMacro += "		WHEN EXISTS (Select Pceid from PceMacros where PceId = @pceId)" + "\r\n";
            sqlMacro += "		THEN 1" + "\r\n";
            sqlMacro += "		ELSE 0" + "\r\n";
            sqlMacro += "	END AS HMacro," + "\r\n";
            sqlMacro += "	CASE" + "\r\n";
            sqlMacro += "		WHEN EXISTS (Select PceId from PceMachineData where PceId = @pceId and LeadEntry = 1 and LeadOut = 1)" + "\r\n";
            sqlMacro += "		THEN 1" + "\r\n";
            sqlMacro += "		ELSE 0" + "\r\n";
            sqlMacro += "	END AS HLeadCut," + "\r\n";
            sqlMacro += "	CASE" + "\r\n";
            // The inner subquery is compared with '=', so it must return at most one Profile row
            // for the part, or SQL Server raises an error at run time.
            sqlMacro += "		WHEN EXISTS (select Id from Project where ProfId = (Select Id from Profile where PceId = @pceId))" + "\r\n";
            sqlMacro += "		THEN 1" + "\r\n";
            sqlMacro += "		ELSE 0" + "\r\n";
            sqlMacro += "	END AS IsT" + "\r\n";

            sqlCommand = ConnexionManager.Default.GetCommand(sqlMacro);
            ConnexionManager.Default.AddIntParameter(sqlCommand, "@pceId", pceId);


            using (DbDataReader reader = ConnexionManager.PlmMain.GetReader(sqlCommand))
            {
                if (reader.Read())
                {
                    // Each column is converted with false passed as the fallback value.
                    haveMacro = reader["HMacro"].ToBoolean(false);
                    haveLeadcut = reader["HLeadCut"].ToBoolean(false);
                    isT = reader["IsT"].ToBoolean(false);
                }
            }
        }


        public static int RenamePartForAssembly(int pceId, int assId, string newNameForAssembly)
        {
            if (pceId <= 0)
                throw new ArgumentOutOfRangeException("pceId");
            if (assId <= 0)
                throw new ArgumentOutOfRangeException("assId");
            if (string.IsNullOrWhiteSpace(newNameForAssembly))
                throw new ArgumentNullException("newNameForAssembly");

            DbCommand sqlCommand = ConnexionManager.PlmMain.GetCommand("bpi_RenamePartForAssembly");
            sqlCommand.CommandType = CommandType.StoredProcedure;

            ConnexionManager.PlmMain.AddIntParameter(sqlCommand, "@UserId", CurrentUser.ID);
            ConnexionManager.PlmMain.AddIntParameter(sqlCommand, "@pceId", pceId);
            ConnexionManager.PlmMain.AddIntParameter(sqlCommand, "@assemblyId", assId);
            ConnexionManager.PlmMain.AddBooleanParameter(sqlCommand, "@HGererRevision", Param.GestionRevision);
            ConnexionManager.PlmMain.AddBooleanParameter(sqlCommand, "@HGererGuid", Param.GestionGuid);
            ConnexionManager.PlmMain.AddParameter(sqlCommand, "@NewNameForAssembly", DbType.String, newNameForAssembly);
            ConnexionManager.PlmMain.AddBooleanParameter(sqlCommand, "@IsContract", Param.Contract);
            ConnexionManager.PlmMain.AddParameter(sqlCommand, "@MachineName", DbType.String, Env.MachineID);
            // @HPrj is always sent as -1 from here.
            ConnexionManager.PlmMain.AddIntParameter(sqlCommand, "@HPrj", -1);
            DbParameter retOutput = ConnexionManager.PlmMain.AddOutputParameter(sqlCommand, "@RetOut", DbType.Int32);

            // Raised to 200 seconds, well above the usual ADO.NET default of 30, so a long rename
            // is not cut off.
            sqlCommand.CommandTimeout = 200;
            // The scalar result is discarded. The output parameter only holds its value after
            // execution, which is why it is read afterwards.
            ConnexionManager.PlmMain.ExecDbCommandScalar(sqlCommand, true);

            return retOutput.Value.ToInt32(-1);
        }


        /// <summary>
        /// Lists every Envelope and Profile row of the company, with sizes, thickness, weight and
        /// the looked-up X, Y, material and phase names. UNION ALL keeps rows from both tables even
        /// when they share an Id. The left joins keep parts with no match and give NULL for those
        /// names.
        /// </summary>
        public static DataTable GetAllPartNames(int cpyId)
        {
            SP_DataTable sp = null;
            DbCommand sqlCommand = null;
            string req = string.Empty;

            req += "SELECT " + "\r\n";
            req += "	pce.Id,pce.CpyId,pce.Name,pce.Symbol," + "\r\n";
            req += "	pce.Out_Dev_Height,pce.Out_Dev_Length,pce.Out_Dev_Width,pce.ThickInMM,pce.Weight," + "\r\n";
            req += "	px.Name as XName," + "\r\n";
            req += "	py.Name as YName," + "\r\n";
            req += "	mat.Code as cMat," + "\r\n";
            req += "	phase.[Out.Phase.Code] as cPhase" + "\r\n";
            req += "FROM " + "\r\n";
            req += "	(SELECT Id, CpyId,Name, Symbol,XId,YId,MatId,matPhaseId,Out_Dev_Height,Out_Dev_Length,Out_Dev_Width,ThickInMM,Weight,RefInd FROM Envelope WHERE CpyId = @cpyId" + "\r\n";
            req += "	 UNION ALL" + "\r\n";
            req += "	 SELECT Id, CpyId,Name, Symbol,XId,YId,MatId,matPhaseId,Out_Dev_Height,Out_Dev_Length,Out_Dev_Width,ThickInMM,Weight,RefInd FROM Profile WHERE CpyId = @cpyId) AS pce" + "\r\n";
            req += "	LEFT OUTER JOIN OpkX AS px ON px.Id = pce.XId" + "\r\n";
            req += "	LEFT OUTER JOIN OpkY AS py ON py.Id = pce.YId" + "\r\n";
            req += "	LEFT OUTER JOIN Mat AS mat on mat.Id = pce.MatId" + "\r\n";
            req += "	LEFT OUTER JOIN MatPhase AS phase ON phase.Id = pce.matPhaseId" + "\r\n";
            req += "WHERE" + "\r\n";
            // Rows whose Symbol is NULL are dropped as well, because '<>' against NULL is not
            // true.
            req += "	pce.Symbol <> 'REF'" + "\r\n";

            sqlCommand = ConnexionManager.Default.GetCommand(req);
            ConnexionManager.Default.AddIntParameter(sqlCommand, "@cpyId", cpyId);


            // sp starts as null and is passed by reference so that the call can fill it.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, ref sp, false);

            return sp;

        }
        /// <summary>
        /// Counts the PceMachineAction rows for the part and action type and returns true when
        /// there is at least one. With toolingOrigin at -1 or below, which is the default, rows of
        /// any origin count. With toolingOrigin 0, for example, only rows with HOrigine = 0 count.
        /// </summary>
        public static bool HasToolings(int pceId, int toolingType, int toolingOrigin = -1)
        {
            string cmdSql = "";
            DbCommand cmd = null;
            bool ret = false;



            // An aggregate with no GROUP BY always returns exactly one row, so Read succeeds even
            // when nothing matches and Nb is then 0.
            cmdSql += "SELECT ISNULL(Count(*),0) as Nb" + "\r" + "\n";
            cmdSql += "FROM PceMachineAction" + "\r" + "\n";
            cmdSql += "WHERE 1=1" + "\r" + "\n";
            cmdSql += "AND (PceId = @pceId)" + "\r" + "\n";
            cmdSql += "AND (MachineActionTypeId = @machineActionType)" + "\r" + "\n";
            if (toolingOrigin > -1)
                cmdSql += "AND (HOrigine = @HOrigine)" + "\r" + "\n";

            cmd = ConnexionManager.PlmMain.GetCommand(cmdSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@pceId", DbType.Int32, pceId);

            // The parameter is added only when the matching clause was added, so the SQL text and
            // the parameters stay in step.
            if (toolingOrigin > -1)
                ConnexionManager.PlmMain.AddParameter(cmd, "@HOrigine", DbType.Int32, toolingOrigin);

            ConnexionManager.PlmMain.AddParameter(cmd, "@machineActionType", DbType.Int32, toolingType);

            using (DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
            {
                if (reader.Read())
                {
                    // Once Read has returned true, HasRows is also true, so this check never
                    // changes the result.
                    if (reader.HasRows)
                    {
                        ret = reader["Nb"].ToInt32(0) > 0;
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Adds two counts. The first is the CutAxisStudy rows of the part, filtered by
        /// CutAxisTypeId when type is 0 or more. The second is the components of the part in the
        /// P3AXIS_ROBOT database whose object has ObjTypeId 2. The outer query counts the derived
        /// table T and adds the scalar subquery to it in one row.
        /// </summary>
        public static bool HasScribings(int pceId, int type = -1)
        {
            string cmdSql = "";
            DbCommand cmd = null;
            bool ret = false;


            cmdSql += "SELECT ISNULL(Count(*),0) +" + "\r" + "\n";

            cmdSql += " (SELECT ISNULL(Count(*),0) " + "\r" + "\n";
            // Three-part names need the P3AXIS_ROBOT database to be reachable on the same server
            // as the main connection.
            cmdSql += "FROM [P3AXIS_ROBOT].dbo.TcmRobotPceComponent comp" + "\r" + "\n";
            cmdSql += "INNER JOIN [P3AXIS_ROBOT].dbo.TcmRobotPceObject oj ON oj.Id = comp.ObjId" + "\r" + "\n";
            cmdSql += "WHERE" + "\r" + "\n";
            cmdSql += "comp.PceId = @pceId" + "\r" + "\n";
            cmdSql += "and oj.ObjTypeId = 2) AS RET FROM" + "\r" + "\n";

            cmdSql += "(" + "\r" + "\n";
            cmdSql += "SELECT" + "\r" + "\n";
            cmdSql += "*" + "\r" + "\n";
            cmdSql += "FROM CutAxisStudy" + "\r" + "\n";
            cmdSql += "WHERE 1 = 1" + "\r" + "\n";

            cmdSql += "AND (PceId = @pceId)" + "\r" + "\n";
            
            // The type filter applies only to CutAxisStudy and never to the robot component count.
            if (type > -1)
                cmdSql += "AND (CutAxisTypeId = @type)" + "\r" + "\n";

            cmdSql += ") AS T" + "\r" + "\n";

            cmd = ConnexionManager.PlmMain.GetCommand(cmdSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@pceId", DbType.Int32, pceId);

            if (type > -1)
                ConnexionManager.PlmMain.AddParameter(cmd, "@type", DbType.Int32, type);

            using (DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
            {
                if (reader.Read())
                {
                    if (reader.HasRows)
                    {
                        ret = reader["RET"].ToInt32(0) > 0;
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Built the same way as HasScribings, but it counts RobotProfileImpression rows, filtered
        /// by TypeId, and robot components whose object has ObjTypeId 21.
        /// </summary>
        public static bool HasMarkings(int pceId, int type = -1)
        {
            string cmdSql = "";
            DbCommand cmd = null;
            bool ret = false;



            cmdSql += "SELECT ISNULL(Count(*),0) +" + "\r" + "\n";

            cmdSql += " (SELECT ISNULL(Count(*),0) " + "\r" + "\n";
            cmdSql += "FROM [P3AXIS_ROBOT].dbo.TcmRobotPceComponent comp" + "\r" + "\n";
            cmdSql += "INNER JOIN [P3AXIS_ROBOT].dbo.TcmRobotPceObject oj ON oj.Id = comp.ObjId" + "\r" + "\n";
            cmdSql += "WHERE" + "\r" + "\n";
            cmdSql += "comp.PceId = @pceId" + "\r" + "\n";
            cmdSql += "and oj.ObjTypeId = 21) AS RET FROM" + "\r" + "\n";

            cmdSql += "(" + "\r" + "\n";
            cmdSql += "SELECT" + "\r" + "\n";
            cmdSql += "*" + "\r" + "\n";
            cmdSql += "FROM RobotProfileImpression" + "\r" + "\n";
            cmdSql += "WHERE 1 = 1" + "\r" + "\n";

            cmdSql += "AND (PceId = @pceId)" + "\r" + "\n";

            // As in HasScribings, the optional filter narrows only the RobotProfileImpression
            // side.
            if (type > -1)
                cmdSql += "AND (TypeId = @type)" + "\r" + "\n";

            cmdSql += ") AS T" + "\r" + "\n";

            cmd = ConnexionManager.PlmMain.GetCommand(cmdSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@pceId", DbType.Int32, pceId);

            if (type > -1)
                ConnexionManager.PlmMain.AddParameter(cmd, "@type", DbType.Int32, type);

            using (DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
            {
                if (reader.Read())
                {
                    if (reader.HasRows)
                    {
                        // For example, 0 impression rows plus 3 matching components gives RET = 3,
                        // so the method returns true.
                        ret = reader["RET"].ToInt32(0) > 0;
                    }
                }
            }

            return ret;
        }
    }
}
