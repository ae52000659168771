/*
 * Builds and runs the SQL that reads, checks, copies and saves planning projects through
 * ConnexionManager.PlmMain. Several readers write a base query as text and pass it to
 * PlpCommandQuery, which wraps it as a common table expression and adds production columns and
 * optional joins. The readers then bind parameters, fill an SP_DataTable and usually wrap it in a
 * PlanningProject_Table keyed on Plp_Id. Every table fetch stores its data adapter in the shared
 * static _da, and Save reuses that adapter, so Save writes through whichever fetch ran last. Other
 * methods return yes/no checks read from output parameters, a stored-procedure command, or WHERE
 * fragments for callers to put into their own queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
namespace NormeLin.Plm.Plan.PlanningProject
{
    public static class PlanningProject_Factory
    {
        /// <summary>
        /// Adapter from the most recent fetch by any reader here, all of which overwrite it. Save
        /// depends on it, so a table should be saved before another fetch replaces the adapter it
        /// was loaded with. It is static, so every caller in the process shares it.
        /// </summary>
        private static DbDataAdapter _da;

        public static PlanningProject_Table GetAll()
        {
            // Reads every planning project through a stored procedure and keeps the adapter it
            // returns for a later Save.
            SP_DataTable dt = ConnexionManager.PlmMain.GetSPAll("sp_Plan_PlanningProject_All",out _da);
            return new PlanningProject_Table(dt);
        }
        public static PlanningProject_Table GetById(int iIdPlanningProject)
        {
            // Same as GetAll, but the stored procedure takes the id through @in_Plp_Id, so the
            // table holds only that planning project's rows.
            SP_DataTable dt = ConnexionManager.PlmMain.GetSPById("sp_Plan_PlanningProject_By_ID", "@in_Plp_Id", iIdPlanningProject,out _da);
            return new PlanningProject_Table(dt);
        }
        /// <summary>
        /// Lists a company's planning projects with their production. The mode picks the joins and
        /// filters, and the flags are passed on to PlpCommandQuery. withProjectAndContractList
        /// takes effect only in Production mode. A projectFilterId above zero keeps only rows whose
        /// production project list equals that of the given planning project.
        /// </summary>
        public static PlanningProject_Table GetByCpyId(int cpyId, PlanningProjectMode projectMode, bool withProjectAndContractList = false, bool withDates = false, bool withLastProdDate = false, int projectFilterId = -1)
        {
            string sql = String.Empty;
            sql = sql + "       select pro_Id" + Environment.NewLine;
            sql = sql + "             ,Plp_Id" + Environment.NewLine;
            sql = sql + "             ,Plp_Pro_ID" + Environment.NewLine;
            sql = sql + "             ,pro_Int" + Environment.NewLine;
            sql = sql + "             ,pro_Ext" + Environment.NewLine;
            sql = sql + "             ,mef_Id" + Environment.NewLine;
            // The project list and last production date come from database functions on the
            // production id and are computed for each row.
            sql = sql + "             ,plm.udf_ProductionPlp_List (pro_Id) as projectList" + Environment.NewLine;
            sql = sql + "             ,plm.udf_ProductionPlp_LastProdDate (pro_Id, null) as LastProdDate" + Environment.NewLine;
            sql = sql + "       from Plm.Production" + Environment.NewLine;

            switch (projectMode)
            {
                // Planning mode joins material management rows through the planning project they
                // request, so a project with several such rows appears once per row because the
                // join is a left join.
                case PlanningProjectMode.Planning:
                    sql = sql + "       inner join Plan.PlanningProject on Plp_Pro_ID = Pro_ID and Plp_Cpy_ID = @cpyId" + Environment.NewLine;
                    sql = sql + "       left join Plm.MaterialManagement on Mef_Plp_Asked_ID = Plp_Id" + Environment.NewLine;
                    sql = sql + "       where pro_deleted = 0" + Environment.NewLine;
                    break;
                // Production mode joins material management through the production instead. It
                // keeps only productions of the 'Con' account type that have a non-null project
                // list.
                case PlanningProjectMode.Production:
                    sql = sql + "       inner join Plan.PlanningProject on Plp_Pro_ID = Pro_ID and Plp_Cpy_ID = @cpyId" + Environment.NewLine;
                    sql = sql + "       left join Plm.MaterialManagement on Mef_Pro_ID = Pro_ID" + Environment.NewLine;
                    sql = sql + "       where pro_deleted = 0" + Environment.NewLine;
                    sql = sql + "         and pro_Cpy_CptID = Cast('Con' as cfg.udt_typecompte)" + Environment.NewLine;
                    sql = sql + "         and exists (select plp_id from Plan.PlanningProject where plp_pro_id = pro_id and plp_cpy_id = @cpyId)" + Environment.NewLine;
                    sql = sql + "         and plm.udf_ProductionPlp_List (pro_Id) IS NOT NULL" + Environment.NewLine;
                    break;
                default:
                    // Any other mode fails here, before a command is built or the database is
                    // reached.
                    throw new System.InvalidOperationException();
            }

            // The contract/project flag is reduced to true only in Production mode. For example,
            // Planning mode with the flag set still calls PlpCommandQuery with false.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(PlpCommandQuery(sql, (withProjectAndContractList && projectMode == PlanningProjectMode.Production), withDates, withLastProdDate, projectFilterId));
            // @cpyId appears twice in Production mode, in the join and in the exists subquery, and
            // this one parameter serves both.
            ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);

            SP_DataTable dt = null;
            // Replaces the shared adapter, so a later Save uses this query's command.
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            PlanningProject_Table ret = new PlanningProject_Table(dt);
            ret.SetPrimaryKey("Plp_Id");
            return ret;
        }

        /// <summary>
        /// Returns the planning project requested by one material management row. Ids of zero or
        /// below are rejected before any SQL is built.
        /// </summary>
        public static PlanningProject_Table GetByMefId(int mefId)
        {
            if (mefId <= 0)
                throw new ArgumentOutOfRangeException();

            string sql = String.Empty;
            sql = sql + "-- PlanningProject_Factory.GetByMefId" + Environment.NewLine;
            sql = sql + "select Plp.*" + Environment.NewLine;
            // Constant columns give ComCode, PrjCode and StandardSteelProject an empty string and
            // Nest_Priority a zero in every row.
            sql = sql + "      ,'' as ComCode" + Environment.NewLine;
            sql = sql + "      ,'' as PrjCode" + Environment.NewLine;
            sql = sql + "      ,0  as Nest_Priority" + Environment.NewLine;
            sql = sql + "      ,'' as StandardSteelProject" + Environment.NewLine;
            sql = sql + "      ,Plm.MinimumEndingDatePordProject(Prj.Prj_Id, Pro.Pro_Id) as MinimumEndingDate" + Environment.NewLine;
            sql = sql + "  from Plm.MaterialManagement as Mef" + Environment.NewLine;
            sql = sql + "  inner join Plan.PlanningProject as Plp on Plp.Plp_Id=Mef_Plp_Asked_ID" + Environment.NewLine;
            sql = sql + "  left join  Plm.Production as Pro on Pro.Pro_ID = Mef.Mef_Pro_ID" + Environment.NewLine;
            sql = sql + "  left join  Plm.Expedition as Exp on Exp.Exp_ID = Mef.Mef_Exp_ID" + Environment.NewLine;
            // Production and expedition are left joins, so the row is kept even when either is
            // missing. The project comes from the production first and falls back to the
            // expedition's project when the production has none.
            sql = sql + "  left join  Prj.Project as Prj on Coalesce(Pro.Pro_Prj_ID, Exp.Exp_Prj_ID) = Prj_ID" + Environment.NewLine;
            sql = sql + " where Mef_ID = @mefId" + Environment.NewLine;
            // The first SQL line is a comment and ends with a newline, so the comment stops there
            // and the rest of the wrapped query stays live.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(PlpCommandQuery(sql, false, false, false, -1));
            ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);

            SP_DataTable dt = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            PlanningProject_Table ret = new PlanningProject_Table(dt);
            ret.SetPrimaryKey("Plp_Id");
            return ret;
        }
        /// <summary>
        /// Like GetByMefId, but with inner joins to both production and expedition. The material
        /// management row must therefore have both links, or the result is empty. The flags pass
        /// through to PlpCommandQuery unchanged.
        /// </summary>
        public static PlanningProject_Table GetForFabJob(int mefId, bool withProjectAndContractList = false, bool withDates = false, bool withLastProdDate = false)
        {
            if (mefId <= 0)
                throw new ArgumentOutOfRangeException();

            string sql = String.Empty;
            sql = sql + "select Plp.*" + Environment.NewLine;
            sql = sql + "      ,'' as ComCode" + Environment.NewLine;
            sql = sql + "      ,'' as PrjCode" + Environment.NewLine;
            sql = sql + "      ,0  as Nest_Priority" + Environment.NewLine;
            sql = sql + "      ,'' as StandardSteelProject" + Environment.NewLine;
            sql = sql + "      ,Plm.MinimumEndingDatePordProject(Prj.Prj_Id, Pro.Pro_Id) as MinimumEndingDate" + Environment.NewLine;
            sql = sql + "  from Plm.MaterialManagement as Mef" + Environment.NewLine;
            sql = sql + "  inner join Plan.PlanningProject as Plp on Plp.Plp_Id=Mef_Plp_Asked_ID" + Environment.NewLine;
            sql = sql + "  inner join Plm.Production as Pro on Pro.Pro_ID = Mef.Mef_Pro_ID" + Environment.NewLine;
            sql = sql + "  inner join Plm.Expedition as Exp on Exp.Exp_ID = Mef.Mef_Exp_ID" + Environment.NewLine;
            sql = sql + "  left join  Prj.Project as Prj on Coalesce(Pro.Pro_Prj_ID, Exp.Exp_Prj_ID) = Prj_ID" + Environment.NewLine;
            // The contract is taken from the project first and otherwise from the expedition,
            // using the same fallback order as the project join above.
            sql = sql + "  left join  Prj.Contract as Ctr on Coalesce(Prj.Prj_Ctr_ID, Exp.Exp_Ctr_ID) = Ctr_ID" + Environment.NewLine;
            sql = sql + " where Mef_ID = @mefId" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(PlpCommandQuery(sql, withProjectAndContractList, withDates, withLastProdDate, -1));
            ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);

            SP_DataTable dt = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            PlanningProject_Table ret = new PlanningProject_Table(dt);
            ret.SetPrimaryKey("Plp_Id");
            return ret;

        }

        /// <summary>
        /// Returns the planning projects merged into one nest-to-fab record through merge rows that
        /// are not invalidated. Each one needs a production and a project, because both joins are
        /// inner joins.
        /// </summary>
        public static PlanningProject_Table GetByNesId(int nesId)
        {
            if (nesId <= 0)
                throw new ArgumentOutOfRangeException();

            string sql = String.Empty;
            sql = sql + "select Plp.*" + Environment.NewLine;
            sql = sql + "      ,'' as ComCode" + Environment.NewLine;
            sql = sql + "      ,'' as PrjCode" + Environment.NewLine;
            sql = sql + "      ,0  as Nest_Priority" + Environment.NewLine;
            sql = sql + "      ,'' as StandardSteelProject" + Environment.NewLine;
            sql = sql + "      ,Plm.MinimumEndingDatePordProject(Prj.Prj_Id, Pro.Pro_Id) as MinimumEndingDate" + Environment.NewLine;
            // @nesId is used both here and in the where clause below, and the single parameter
            // added later feeds both.
            sql = sql + "      ,Plm.udf_FabProject_MaxMEF_DTM(@nesId) as LastMasterDtm" + Environment.NewLine;
            sql = sql + "  from Cnc.NestToFab" + Environment.NewLine;
            sql = sql + "  inner join Plan.PlanningProjectStdMerge on inv_ID=pjm_Inv_ID and pjm_Invalidated=0" + Environment.NewLine;
            sql = sql + "  inner join Plan.PlanningProject as Plp on Plp.Plp_Id=pjm_Plp_ID" + Environment.NewLine;
            sql = sql + "  inner join Plm.Production as Pro on Pro.Pro_ID =Plp.Plp_Pro_ID" + Environment.NewLine;
            sql = sql + "  inner join Prj.Project as Prj on Pro.Pro_Prj_ID=Prj.Prj_Id" + Environment.NewLine;
            sql = sql + "  where NtoF_Id = @nesId" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(PlpCommandQuery(sql, false, false, false, -1));
            ConnexionManager.PlmMain.AddParameter(cmd, "@nesId", DbType.Int32, nesId);

            SP_DataTable dt = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            PlanningProject_Table ret = new PlanningProject_Table(dt);
            ret.SetPrimaryKey("Plp_Id");
            return ret;
        }

        /// <summary>
        /// Returns the planning project an order points to through Plp_To_Nest_ID. The order must
        /// also reference a production, or no row comes back.
        /// </summary>
        public static PlanningProject_Table GetProvByComId(int comId)
        {
            if (comId <= 0)
                throw new ArgumentOutOfRangeException();

            string sql = String.Empty;
            sql = sql + "-- PlanningProject_Factory.GetProvByComId" + Environment.NewLine;
            sql = sql + "       select Plp.*" + Environment.NewLine;
            sql = sql + "             ,'' as ComCode" + Environment.NewLine;
            sql = sql + "             ,'' as PrjCode" + Environment.NewLine;
            sql = sql + "             ,0  as Nest_Priority" + Environment.NewLine;
            sql = sql + "             ,'' as StandardSteelProject" + Environment.NewLine;
            // Unlike the other material-based readers, this takes MinimumEndingDate directly from
            // the production's estimated ending date rather than from the database function.
            sql = sql + "             ,Pro.Pro_EndingDateEstimated as MinimumEndingDate" + Environment.NewLine;
            sql = sql + "       from Com.Commande" + Environment.NewLine;
            sql = sql + "       inner join Plan.PlanningProject as Plp on Plp.Plp_Id=Plp_To_Nest_ID" + Environment.NewLine;
            sql = sql + "       inner join Plm.Production as Pro on Pro_Id=Com_Pro_ID" + Environment.NewLine;
            sql = sql + "      where Com_Id = @comId" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(PlpCommandQuery(sql, false, false, false, -1));
            ConnexionManager.PlmMain.AddParameter(cmd, "@comId", DbType.Int32, comId);

            SP_DataTable dt = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            PlanningProject_Table ret = new PlanningProject_Table(dt);
            ret.SetPrimaryKey("Plp_Id");
            return ret;

        }
        public static void DeleteAll()
        {
            // Passes the table name to the connection helper, which removes the planning project
            // rows.
            ConnexionManager.PlmMain.DeleteAll("Plan.PlanningProject");
        }
        public static int NbEnregistrement()
        {
            // Row count of the planning project table, taken from the connection helper.
            return ConnexionManager.PlmMain.GetRowCount("Plan.PlanningProject");
        }
        public static void Save(PlanningProject_Table tblPlanningProject)
        {
            // Writes the table back with the adapter left by the last fetch. Before any fetch in
            // this process, _da has not been set by this class.
            ConnexionManager.PlmMain.SaveTable(_da, tblPlanningProject);
        }
        #region Copie d'un plp
        /// <summary>
        /// Runs the copy stored procedure for one planning project as the current user and returns
        /// the new planning project id read from its output parameter.
        /// </summary>
        public static int PlanningProjectCopy(int plpId, string newName, int level, bool keepExcludedRsc)
        {
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand("plm.Plp_Copy");
            ConnexionManager.PlmMain.AddParameter(cmd, "@userId", DbType.Int32, CurrentUser.ID);
            // The boolean is sent as the integer 1 or 0, because the parameter is declared as
            // Int32.
            ConnexionManager.PlmMain.AddParameter(cmd, "@KeepExcRsc", DbType.Int32, keepExcludedRsc ? 1 : 0);
            cmd.CommandType = CommandType.StoredProcedure;
            ConnexionManager.PlmMain.AddParameter(cmd, "@srcPlp_Id", DbType.Int32, plpId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@level", DbType.Int32, level);
            ConnexionManager.PlmMain.AddParameter(cmd, "@newName", DbType.String, newName);
            DbParameter dbParamValue = ConnexionManager.PlmMain.AddOutputParameter(cmd, "@out_New_Plp_Id", DbType.Int32);
            // The timeout is in seconds under ADO.NET, so the copy may run for up to 200 seconds
            // before the command is cancelled.
            cmd.CommandTimeout = 200;
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, true);
            // A null or non-numeric output gives -1, which callers can test to tell a failed copy
            // from a real id.
            return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dbParamValue.Value, -1);
        }
        #endregion Copie d'un plp
        #region planning projet standard
        /// <summary>
        /// Builds the standard-merge stored-procedure command and returns it without running it, so
        /// the caller executes it and owns it.
        /// </summary>
        public static DbCommand PlanningProjectStdMerge(int srcPlpId, List<int> excludeTasks)
        {
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand("plan.Plp_Std_Merge");
            // @userId and @estimatedEndDate get no value here. They name the source columns userId
            // and estimatedEndDate with DataRowVersion.Current, so their values are meant to come
            // from a row when the caller runs the command.
            ConnexionManager.PlmMain.AddParameter(cmd, "@userId", DbType.Int32, "userId", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@srcPlp_Id", DbType.Int32, srcPlpId);
            cmd.CommandTimeout = 200;
            ConnexionManager.PlmMain.AddParameter(cmd, "@estimatedEndDate", DbType.DateTime, "estimatedEndDate", DataRowVersion.Current);
            // excludeTasks must not be null, because ToArray is called on it directly. An empty
            // list sends an empty integer list.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@taskList", excludeTasks.ToArray());
            cmd.CommandType = CommandType.StoredProcedure;
            return cmd;
        }
        /// <summary>
        /// True when the planning project is linked, with type 1, to a company flagged for standard
        /// selberel. A missing or null output converts to -1, which reads as false.
        /// </summary>
        public static bool IsStandardProject(int plpId)
        {
            string sqlQuery = string.Empty;
            // Assigning the variable inside a select leaves it null when no row matches. With
            // several matches it keeps the value from one of them, which is enough for the
            // greater-than-zero test below.
            sqlQuery += "select @iStdCompany = Cpy_ID" + Environment.NewLine;
            sqlQuery += "  from Plan.PlanningProject as plp" + Environment.NewLine;
            sqlQuery += " inner join Plan.PlanningProject_Companies as plpCom on plpCom.PlC_Plp_ID = plp.Plp_Id and plpCom.PlC_Companies_Type = 1" + Environment.NewLine;
            sqlQuery += " inner join Com.Company as cpy on Cpy_ID = PlC_Cpy_ID and Cpy_StandardSteelProject = 1" + Environment.NewLine;
            sqlQuery += "where Plp_Id=@iPlp_Id" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            ConnexionManager.PlmMain.AddParameter(cmd, "@iPlp_Id", DbType.Int32, plpId);
            DbParameter output = ConnexionManager.PlmMain.AddOutputParameter(cmd, "@iStdCompany", DbType.Int32);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
            return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(output.Value, -1) > 0;
        }
        /// <summary>
        /// True when the company owns at least one planning project that meets three conditions. It
        /// must be linked with type 1 to a company flagged StandardSteelProject, be requested by a
        /// material management row, and that row's production must belong to a project.
        /// </summary>
        public static bool HasStandardPlp(int cpyId)
        {
            string sqlQuery = string.Empty;
            sqlQuery += "     select @iStdProject = Mef_Plp_Asked_ID" + Environment.NewLine;
            sqlQuery += "     from Plan.PlanningProject as plp" + Environment.NewLine;
            sqlQuery += "     inner join Plan.PlanningProject_Companies as plpCom on plpCom.PlC_Plp_ID = plp.Plp_Id and plpCom.PlC_Companies_Type = 1" + Environment.NewLine;
            sqlQuery += "     inner join Com.Company as cpy on Cpy_ID = PlC_Cpy_ID and Cpy_StandardSteelProject = 1" + Environment.NewLine;
            sqlQuery += "     inner join Plm.MaterialManagement on Plp.Plp_Id = Mef_Plp_Asked_ID" + Environment.NewLine;
            sqlQuery += "     inner join Plm.Production  on Pro_Id = Mef_Pro_ID" + Environment.NewLine;
            sqlQuery += "     inner join Prj.Project  on Pro_Prj_Id = Prj_Id" + Environment.NewLine;
            sqlQuery += "     where Plp.Plp_Cpy_ID = @ipCpy_Id" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            ConnexionManager.PlmMain.AddParameter(cmd, "@ipCpy_Id", DbType.Int32, cpyId);
            DbParameter output = ConnexionManager.PlmMain.AddOutputParameter(cmd, "@iStdProject", DbType.Int32);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
            // No matching row leaves @iStdProject null, which converts to -1 and so gives false.
            return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(output.Value, -1) > 0;
        }
        #endregion planning projet standard
        #region Contrôle de l'intégrité
        /// <summary>
        /// True when the company already has a planning project with exactly this name. The name is
        /// compared by the database's equality under its own collation.
        /// </summary>
        public static bool AlreadyExists(int cpyId, string plpNam)
        {
            string sqlQuery = string.Empty;
            sqlQuery += "select @iPlpId = Plp_Id" + Environment.NewLine;
            sqlQuery += " from Plan.PlanningProject" + Environment.NewLine;
            sqlQuery += " where Plp_Cpy_ID = @CpyId" + Environment.NewLine;
            sqlQuery += "   and Plp_Name = @PlpNam" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CpyId", DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PlpNam", DbType.String, plpNam);
            DbParameter output = ConnexionManager.PlmMain.AddOutputParameter(cmd, "@iPlpId", DbType.Int32);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
            // An unmatched name leaves @iPlpId null, which converts to -1 and so gives false.
            return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(output.Value, -1) > 0;
        }
        /// <summary>
        /// Returns true whenever a message is set, and message holds the reason. That covers three
        /// cases: a duplicate name, a matching row with a null id or name, and any exception while
        /// reading. False, with a null message, means the query ran and found no row.
        /// </summary>
        public static bool ExistePlanningProjectForCompany(int cpyId, string name, out string message)
        {
            string sqlQuery = string.Empty;
            message = null;

            sqlQuery += " select Plp_Id  as idPlanning" + Environment.NewLine;
            sqlQuery += "       ,Plp_Name as Name" + Environment.NewLine;
            sqlQuery += "  from Plan.PlanningProject" + Environment.NewLine;
            sqlQuery += " where Plp_Cpy_ID = @cpyId" + Environment.NewLine;
            sqlQuery += "   and Plp_Name = @name" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@name", DbType.String, name);
            DbDataReader reader = null;
            try
            {
                reader = ConnexionManager.PlmMain.GetReader(cmd);
                // Only the first matching row is read, because one row is enough to report the
                // duplicate.
                if (reader.HasRows)
                {
                    reader.Read();
                    if (reader["idPlanning"].IsNullOrDbNull() == false && reader["Name"].IsNullOrDbNull() == false)
                        message = "-- Un planing projet pour cette société avec le nom : " + name + " existe déjà --";
                    else
                        message = "Une erreur inconnue a été constatée";
                }
                else
                {
                    message = null;
                }
            }
            catch
            {
                message = "Error: connexion with database.";
            }
            finally
            {
                // The reader stays null when GetReader throws, so it is closed and disposed only
                // when it was actually obtained.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            return message != null ? true : false;
        }
        #endregion Contrôle de l'intégrité

        #region Wizard PlanningProject
        #region Wizard PlanningProject_OfMatraliManagementList
        /// <summary>
        /// Lists the planning projects linked with type 2 to the given company whose owning company
        /// has Cpy_Order 0, for the production builder wizard. A mefId above zero also keeps the
        /// planning project with that Plp_Id, provided it still passes the inner joins.
        /// </summary>
        public static DataTable GetMefForFormProductionPlanningProjectBuilder(int cpyId, int mefId)
        {
            string sql = string.Empty;
            sql = sql + "     -- Liste des affaires" + Environment.NewLine;
            sql = sql + "     select Plp_Id" + Environment.NewLine;
            sql = sql + "           ,Plp_Name" + Environment.NewLine;
            sql = sql + "           ,Plp_Cpy_ID" + Environment.NewLine;
            // The id column prefixes the planning project id with "plp", so id 42 becomes "plp42".
            sql = sql + "           ,'plp'+cast(Plp_ID as varchar) as id" + Environment.NewLine;
            sql = sql + "           ,Plm.udf_ProductionPlp_List(Plp_Pro_ID) as Projets" + Environment.NewLine;
            sql = sql + "           ,Plp_Pro_ID" + Environment.NewLine;
            sql = sql + "           ,Tcp_Code" + Environment.NewLine;
            sql = sql + "           ,Tcp_Id" + Environment.NewLine;
            sql = sql + "           ,Cpy_NameSuppliTo" + Environment.NewLine;
            sql = sql + "           ,Cpy_Name" + Environment.NewLine;
            sql = sql + "           ,Cpy_IWEplmCode" + Environment.NewLine;
            sql = sql + "           ,Plng_Cpy_ID" + Environment.NewLine;
            sql = sql + "           ,Cpy_NameSuppliTo+' : '+ Plp_Name as iName" + Environment.NewLine;
            sql = sql + "           ,Grd_Code as Grade" + Environment.NewLine;
            sql = sql + "           ,Spg_Code" + Environment.NewLine;
            sql = sql + "           ,Cpy_IWEplmCode as iCompagnie" + Environment.NewLine;
            sql = sql + "           ,Plp_Assembly" + Environment.NewLine;
            sql = sql + "           ,Mli_ID" + Environment.NewLine;
            sql = sql + "           ,Mli_Code" + Environment.NewLine;
            sql = sql + "           ,Mli_Mss_ID" + Environment.NewLine;
            sql = sql + " from Plan.PlanningProject" + Environment.NewLine;
            sql = sql + "   inner join Com.Company              on Cpy_Id    =Plp_Cpy_ID" + Environment.NewLine;
            sql = sql + "   inner join Plan.PlanningProject_Companies    on PlC_Plp_ID=Plp_Id" + Environment.NewLine;
            sql = sql + "                                   and PlC_Cpy_ID=@cpyId" + Environment.NewLine;
            sql = sql + "                                   and PlC_Companies_Type = 2" + Environment.NewLine;
            sql = sql + "   inner join Cfg.TypeCompte        on Tcp_Id    =Cpy_Tcp_ID" + Environment.NewLine;
            sql = sql + "   left join Prd.Grd_Grade         on Grd_ID    =Plp_Grd_ID" + Environment.NewLine;
            sql = sql + "   left join Prd.Spg_SteelGrade     on Spg_ID    =Plp_Spg_ID" + Environment.NewLine;
            sql = sql + "   left join Plm.MaterialLimit  on Mli_ID    =Plp_Mli_ID" + Environment.NewLine;
            sql = sql + " where Cpy_Order=0" + Environment.NewLine;
            // The extra condition is joined with or, so it widens the result rather than narrowing
            // it. The parameter is added only in that same case, which keeps the query text and
            // the parameters in step.
            if (mefId > 0)
                sql = sql + "   or Plp_id=@mefId" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
            if (mefId > 0)
                ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
            SP_DataTable dt = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            // The wrapper is built only to set the Plp_Id key. The method returns dt, not the
            // wrapper.
            PlanningProject_Table tbl = new PlanningProject_Table(dt);
            tbl.SetPrimaryKey("Plp_Id");
            return dt;
        }
        #endregion Wizard PlanningProject_OfMatraliManagementList
        #region Wizard PlanningProject_OfNesting
        /// <summary>
        /// Same pattern as the material management list, but it selects whole planning project rows
        /// plus company and grade details. It keeps owning companies with Cpy_Order 1, again
        /// widened by Plp_id when mefId is above zero.
        /// </summary>
        public static DataTable GetNestingForFormProductionPlanningProjectBuilder(int cpyId, int mefId)
        {
            string sql = string.Empty;
            sql = sql + "     -- Liste des Plp Provisoires" + Environment.NewLine;
            sql = sql + "     select Plp.*,'plp'+cast(Plp.Plp_ID as varchar) as id, Plm.udf_ProductionPlp_List(Plp_Pro_ID) as Projets, Cpy_NameSuppliTo+' Affaire : '+ Plp_Name as iName, Grd_Code as Grade, " + Environment.NewLine;
            sql = sql + "            Cpy_IWEplmCode as iCompagnie, Cpy.Cpy_Guid, Cpy_Contrat, Spg.Spg_Code" + Environment.NewLine;
            sql = sql + "     from Plan.PlanningProject as Plp" + Environment.NewLine;
            sql = sql + "     inner join Com.Company as Cpy on Cpy_Id = Plp_Cpy_ID " + Environment.NewLine;
            sql = sql + "     inner join Plan.PlanningProject_Companies as PlC on PlC_Plp_ID = Plp_Id and PlC_Cpy_ID = @cpyId and PlC_Companies_Type = 2" + Environment.NewLine;
            sql = sql + "     inner join Cfg.TypeCompte as Tcp      on Tcp_Id	= Cpy_Tcp_ID" + Environment.NewLine;
            sql = sql + "     left  join Prd.Grd_Grade as Grd      on Grd_ID    = Plp_Grd_ID" + Environment.NewLine;
            sql = sql + "     left  join Prd.Spg_SteelGrade as Spg     on Spg_ID    = Plp_Spg_ID" + Environment.NewLine;
            sql = sql + "     where (Cpy_Order=1)" + Environment.NewLine;
            if (mefId > 0)
                sql = sql + " or Plp_id = @mefId" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
            if (mefId > 0)
                ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);
            SP_DataTable dt = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            PlanningProject_Table tbl = new PlanningProject_Table(dt);
            tbl.SetPrimaryKey("Plp_Id");
            return dt;
        }
        #endregion Wizard PlanningProject_OfNesting
        #region Wizard PlanningProject_Resource
        /// <summary>
        /// Lists companies usable as resources. They must not be of the 'CLI' account type and must
        /// have a code of at most five characters. They are narrowed either to those already set as
        /// resources of plpId or, when plpId is not positive, to the single company cpyId.
        /// </summary>
        public static DataTable GetAllAllowdedResource(int cpyId, int plpId)
        {
            string sql = string.Empty;
            DbCommand cmd;
            sql = string.Empty;
            sql = sql + "--RESSOURCES DE TYPE INTERNE OU EXTERNE" + Environment.NewLine;
            sql = sql + "SELECT Cpy_Id       as Rsc_Id" + Environment.NewLine;
            sql = sql + "      ,Cpy_Code     as Rsc_Code" + Environment.NewLine;
            sql = sql + "  FROM Com.Company" + Environment.NewLine;
            sql = sql + "  INNER JOIN Cfg.TypeCompte     ON	Tcp_Id	= Cpy_Tcp_ID" + Environment.NewLine;
            // plpId is written into the SQL text as an integer rather than bound as a parameter.
            // Both this join and the filter below depend on that text.
            sql = sql + "  LEFT  JOIN Plan.PlanningProject_Resource as Rsc    ON Plp_Rsc_ResourceID = Cpy_Id and Plp_Rsc_PlpID = " + plpId.ToString() + Environment.NewLine;
            sql = sql + "  WHERE Tcp_Code != 'CLI' and len(Cpy_Code)<=5" + Environment.NewLine;
            if (plpId > 0)
            {
                // Testing the resource table's column in the where clause means only companies
                // with a resource row for this planning project are returned, even though the join
                // is a left join.
                sql = sql + "    and Plp_Rsc_PlpID = " + plpId.ToString() + Environment.NewLine;
            }
            else
            {
                // For example, plpId 0 and cpyId 7 add "and Cpy_Id=7". If both are zero or
                // negative, ArgumentException is thrown before the database is queried.
                if (cpyId > 0)
                    sql = sql + " and Cpy_Id=" + cpyId + Environment.NewLine;
                else
                    throw new System.ArgumentException();

            }
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            SP_DataTable dt = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            // The key is set on a throwaway wrapper around dt, and dt itself is returned. The
            // shared adapter now belongs to this resource query.
            new PlanningProject_Table(dt).SetPrimaryKey("Rsc_Id");
            return dt;
        }
        #endregion Wizard PlanningProject_Resource
        /// <summary>
        /// Returns a WHERE fragment, starting with "where", for a caller's query over
        /// Plm.Production. It keeps undeleted productions tied to the company and then filters on
        /// the 'Con' account type according to the mode.
        /// </summary>
        public static string PlpListForCompanyQuery(int cpyId, PlanningProjectMode projectMode)
        {
            string retour = string.Empty;
            retour = retour + "       where pro_deleted = 0" + Environment.NewLine;
            retour = retour + "         and( (pro_Automatic = 1" + Environment.NewLine;
            // Automatic productions qualify in two ways: a material management row on them
            // requests one of the company's planning projects, or one of the company's planning
            // projects points to the production directly.
            retour = retour + "               and ( exists (select mef_id from Plm.MaterialManagement     where Mef_Pro_ID = Pro_ID and Mef_Plp_asked_Id in (select plp_id from Plan.PlanningProject where plp_cpy_id = {0}))" + Environment.NewLine;
            retour = retour + "                  or exists (select plp_id  from Plan.PlanningProject where  plp_pro_id = pro_id and plp_cpy_id = {0})"  + Environment.NewLine;
            retour = retour + "                   )" + Environment.NewLine;
            retour = retour + "              ) --** Fin affaires auto" + Environment.NewLine;
            // Manual productions qualify only in the second way, through a planning project of the
            // company that points to them.
            retour = retour + "             or (pro_Automatic=0" + Environment.NewLine;
            retour = retour + "                 and exists (select plp_id from Plan.PlanningProject where  plp_pro_id = pro_id and plp_cpy_id = {0})" + Environment.NewLine;
            retour = retour + "                ) --** Fin affaires manuelle" + Environment.NewLine;
            retour = retour + " )" + Environment.NewLine;

            switch (projectMode)
            {
                // Planning mode excludes 'Con' productions and Production mode requires them, so
                // the two modes return disjoint sets.
                case PlanningProjectMode.Planning:
                    retour = retour + "         and pro_Cpy_CptID" + Environment.NewLine;
                    retour = retour + "               <> Cast('Con' as cfg.udt_typecompte)" + Environment.NewLine;
                    break;
                case PlanningProjectMode.Production:
                    retour = retour + "         and pro_Cpy_CptID" + Environment.NewLine;
                    retour = retour + "               = Cast('Con' as cfg.udt_typecompte)" + Environment.NewLine;
                    break;
                default :
                    // Any other mode throws before any formatting is done.
                    throw new System.InvalidOperationException();
            }
            
            // Each {0} becomes the company id. For example, cpyId 12 produces "plp_cpy_id = 12" in
            // all three subqueries. The text has no other braces that string.Format would treat as
            // placeholders.
            return string.Format(retour, cpyId);
        }
        /// <summary>
        /// Returns a WHERE fragment over Plm.Production that writes the company id into five places
        /// through {0:d}, which formats the integer in plain decimal.
        /// </summary>
        public static string PlpListForCompanyWOStandardQuery(int cpyId)
        {
            return string.Format(string.Empty
                + "       where ( pro_Automatic=1" + Environment.NewLine
                + "                and exists (select 1 from plan.PlanningProject" + Environment.NewLine
                + "                            where  plp_pro_id=pro_id" + Environment.NewLine
                + "                              and plp_cpy_id = {0:d})" + Environment.NewLine
                + "              )" + Environment.NewLine
                + "          or (pro_Automatic=0" + Environment.NewLine
                + "              and exists (select 1 from plan.PlanningProject" + Environment.NewLine
                + "                          where  plp_pro_id=pro_id" + Environment.NewLine
                + "                            and plp_cpy_id = {0:d} ) )" + Environment.NewLine
                + " and not exists (select mef_id" + Environment.NewLine
                + "                 from Plm.MaterialManagement" + Environment.NewLine
                + "                  inner join Plan.PlanningProject as Plp on Plp.Plp_Id=Mef_Plp_Asked_ID" + Environment.NewLine
                + "                  inner join Plan.PlanningProject_Companies as plpCom on plpCom.PlC_Plp_ID = plp.Plp_Id and plpCom.PlC_Companies_Type = 1 and plpCom.plC_cpy_id = {0:d}" + Environment.NewLine
                + "                  inner  join Com.Company as cpy on Cpy_ID = PlC_Cpy_ID" + Environment.NewLine
                + "                        and Cpy_StandardSteelProject = 1" + Environment.NewLine
                + "                 where Pro_ID = Mef_Pro_ID )" + Environment.NewLine
                + " and not exists (select mef_id" + Environment.NewLine
                + "                 from Plm.MaterialManagement" + Environment.NewLine
                + "                 inner join Plan.PlanningProject as Plp on Plp.Plp_Id=Mef_Plp_Asked_ID" + Environment.NewLine
                + "                  inner join Plan.PlanningProject_Companies as plpCom on plpCom.PlC_Plp_ID = plp.Plp_Id and plpCom.PlC_Companies_Type = 1 and plpCom.plC_cpy_id = {0:d}" + Environment.NewLine
                + "                 inner join Com.Company as cpy on Cpy_ID = PlC_Cpy_ID" + Environment.NewLine
                + "                       and Cpy_StandardSteelProject = 1" + Environment.NewLine
                + "                 where Pro_ID = Mef_Pro_Id_Std )" + Environment.NewLine,
                cpyId);
        }
        /// <summary>
        /// cette méthode génère la requête SQL pour le select du plp
        /// au lieu d'ajouter toute les colonnes sur toutes les requêtes
        /// dans lesquelles on a besoin du plp
        /// </summary>
        /// <returns></returns>
        private static string PlpCommandQuery(string mainSql, bool withProjectAndContractList = false, bool withDates = false, bool withLastProdDate = false, int projectFilterId = -1)
        {
            // The leading semicolon ends any previous statement so the with clause starts a new
            // one. mainSql must expose Plp_Id and Plp_Pro_ID, because the outer joins use both.
            string retour = string.Empty;
            retour += "/** PlpCommandQuery **/" + Environment.NewLine;
            retour += ";with PlpSource as" + Environment.NewLine;
            retour += "(" + Environment.NewLine;
            // mainSql goes inside a common table expression, so under SQL Server it cannot carry
            // an ORDER BY without TOP. Its comment lines must end with a newline so they do not
            // swallow the closing parenthesis.
            retour += mainSql;
            retour += ")" + Environment.NewLine;
            retour += "select PLP.*" + Environment.NewLine;
            retour += "      ,pro.Pro_Code as Plp_Pro_Code" + Environment.NewLine;
            retour += "      ,pro.Pro_Automatic as Plp_Pro_Automax" + Environment.NewLine;
            retour += "      ,pro.Pro_IcadProjectName AS iName" + Environment.NewLine;

            // The select list is built before the from clause. Each optional column is therefore
            // matched by an optional join further down under the same flag: Prj_Code with the
            // project join and Ctr_Code with the contract join, both also gated by Param.Contract.
            if (withProjectAndContractList)
            {
                retour += "      ,Prj_Code as Plp_Cmd_Code" + Environment.NewLine;
                if (Param.Contract)
                    retour += "      ,Ctr_Code AS Con_Code" + Environment.NewLine;
            }
            if (withDates)
            {
                retour += "      ,pro.Pro_ProductionDateRemote as StartDate" + Environment.NewLine;
                retour += "      ,pro.Pro_EndingDateEstimated as EndDate" + Environment.NewLine;
            }
            // PC.LastProdDate relies on the PC subquery, which is joined below only when the same
            // flag is set.
            if (withLastProdDate)
                retour += "      ,PC.LastProdDate" + Environment.NewLine;
            // The mono-subcontract function receives the parent production id when pro_pro_id is
            // above zero, and otherwise the production's own id.
            retour += "      ,dbo.udf_project_isMonoSubContract(case when pro.pro_pro_id>0 then pro.pro_pro_id else pro.pro_id end) as proj_monocpy" + Environment.NewLine;
            retour += "  from PlpSource as PLP" + Environment.NewLine;
            // This is a left join, so planning projects without a production are kept and their
            // production columns are null.
            retour += "  left join Plm.Production as pro on pro.Pro_ID = PLP.Plp_Pro_ID" + Environment.NewLine;

            // The filter is an inner join, so only rows whose production project list equals the
            // list of planning project projectFilterId remain. If that planning project does not
            // exist, no rows are returned. The id is written into the text as an integer.
            if (projectFilterId > 0)
            {
                retour = retour + "  inner join (select plm.udf_ProductionPlp_List(pro_id) as FilterList" + Environment.NewLine;
                retour = retour + "       from plan.PlanningProject" + Environment.NewLine;
                retour = retour + "      inner join plm.Production  on Pro_Id = Plp_Pro_ID" + Environment.NewLine;
                retour = retour + "      where Plp_Id = " + projectFilterId.ToString() + Environment.NewLine;
                retour = retour + "    ) as Flt on Flt.FilterList = plm.udf_ProductionPlp_List(pro.Pro_Id)" + Environment.NewLine;
            }
            if (withProjectAndContractList)
            {
                retour += "  left join Prj.Project as Prj on Prj.Prj_ID=Pro.Pro_Prj_Id" + Environment.NewLine;
                if (Param.Contract)
                    retour += "  left join Prj.Contract on Ctr_Id = Prj.Prj_Ctr_ID" + Environment.NewLine;
            }
            if (withLastProdDate)
            {
                // For each requested planning project, this takes the latest calculated end time
                // in the work plan. Only undeleted material management, production, order, order
                // and operation rows on manual productions count. Because it is a left join,
                // projects without such rows get a null date.
                retour = retour + "  left join (" + Environment.NewLine;
                retour = retour + "            --Ultima fecha produccion" + Environment.NewLine;
                retour = retour + "            SELECT MEF_PLP_ASKED_ID" + Environment.NewLine;
                retour = retour + "                  ,MAX(W1.WPL_EndCalculateRemote) AS LastProdDate" + Environment.NewLine;
                retour = retour + "            FROM Plm.MaterialManagement" + Environment.NewLine;
                retour = retour + "            Inner join Com.Commande                 on Com_Pro_Id = Mef_Pro_Id" + Environment.NewLine;
                retour = retour + "            Inner join Plm.Production               on Pro_Id     = Mef_Pro_Id" + Environment.NewLine;
                retour = retour + "            Inner join  Com.T_OF_TMP_Ordre         on ORD_COM_ID = Com_Id" + Environment.NewLine;
                retour = retour + "            Inner Join  Com.T_OF_TMP_Operation     on Ord_ID     = Of_ORD_ID" + Environment.NewLine;
                retour = retour + "            Inner Join  Com.T_OF_TMP_Of_WPlanning  on INFO_BID   = BID_Id" + Environment.NewLine;
                retour = retour + "            Inner Join  Com.T_OF_TMP_WPlanning as W1 on BID_WPL_Id = WPL_ID" + Environment.NewLine;
                retour = retour + "            WHERE Mef_Deleted = 0" + Environment.NewLine;
                retour = retour + "              and Pro_Deleted = 0" + Environment.NewLine;
                retour = retour + "              and Com_Deleted = 0" + Environment.NewLine;
                retour = retour + "              and ORD_DELETED = 0" + Environment.NewLine;
                retour = retour + "              and Of_Deleted  = 0" + Environment.NewLine;
                retour = retour + "              and Pro_Automatic = 0" + Environment.NewLine;
                retour = retour + "            GROUP BY MEF_PLP_ASKED_ID" + Environment.NewLine;
                retour = retour + "              ) as PC ON PC.MEF_PLP_ASKED_ID = PLP.Plp_Id" + Environment.NewLine;
            }

            return retour;
        }

        #endregion Wizard PlanningProject
    }
}
