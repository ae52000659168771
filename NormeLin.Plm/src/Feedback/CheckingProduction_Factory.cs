/*
 * Reads, saves and deletes production-tracking rows, each of which ties an employee to a job with
 * a start time (CHP_DAT_DEB) and an end time (CHP_DAT_FIN). Read methods run a stored procedure or
 * a SQL text built here, fall back to ConnexionManager.Default or PlmMain when no connection is
 * given, and wrap the resulting SP_DataTable in a CheckingProduction_Table. Most reads store the
 * data adapter they get in the shared static _dataAdapter, and Save writes a table back through
 * whatever adapter the last such read left there. A table should therefore be saved after the read
 * that produced it and before any other read. StopChecking, PartialStopChecking and ResumeChecking
 * change end dates on rows already loaded and save them through SP_Database, while the two Delete
 * builders only return commands for a caller to run.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ws;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace NormeLin.Plm.Feedback
{
  public static class CheckingProduction_Factory
  {
    #region Fields


    /// <summary>
    /// Holds the adapter from the most recent read that asked for one. Each such read replaces it
    /// and Save uses it, so loading another table between reading and saving makes Save use the
    /// adapter of that later read.
    /// </summary>
    private static DbDataAdapter _dataAdapter;

    #endregion Fields

    #region Methods

    #region Methods - Getdeclaration

    /// <summary>
    /// Runs the select-all procedure that TableNames gives for the CheckingProduction table. A null
    /// connection falls back to ConnexionManager.Default.
    /// </summary>
    public static CheckingProduction_Table GetAll(ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      return new CheckingProduction_Table(cnxObject.GetSPAll(TableNames.CheckingProduction.GetProcedure(ProcedureType.SelectAll), out _dataAdapter));

    }

    /// <summary>
    /// Passes the id to the select-by-id procedure under the table's id column name, so the
    /// returned table holds the matching rows.
    /// </summary>
    public static CheckingProduction_Table GetById(int idCheckingProduction, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      return new CheckingProduction_Table(cnxObject.GetSPById(TableNames.CheckingProduction.GetProcedure(ProcedureType.SelectById),
        TableNames.CheckingProduction.GetIdColumnName(), idCheckingProduction, out _dataAdapter));

    }

    /// <summary>
    /// Reads the production records that belong to the given job id.
    /// </summary>
    public static CheckingProduction_Table GetByJobId(int idCheckingProductionJob, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      SP_DataTable dtb = null;
      // The job id is bound through ParameterNames.JobId, which has to name the @jobId placeholder
      // in this text. The view is filtered on CHJ_ID.
      var cmd = cnxObject.GetCommand("Select * from vue_CheckingProduction_Python where CHJ_ID = @jobId");
      cnxObject.AddIntParameter(cmd, ParameterNames.JobId, idCheckingProductionJob);
      _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dtb, true);
      return new CheckingProduction_Table(dtb);

    }

    /// <summary>
    /// Gets a table with the CheckingProduction shape but no rows, together with its adapter.
    /// AddUserToCheckingProductionJob adds a new row to such a table before saving it.
    /// </summary>
    public static CheckingProduction_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      return new CheckingProduction_Table(cnxObject.GetEmptyDataTable(TableNames.CheckingProduction.Name, out _dataAdapter));

    }

    /// <summary>
    /// Unlike the reads above, the fallback connection here is ConnexionManager.PlmMain. The
    /// employee id is passed under the EMP_ID column name.
    /// </summary>
    public static CheckingProduction_Table GetNotTerminatedByEmployee(int idEmployee, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;
      var r = cnxObject.GetSP(out _dataAdapter, TableNames.CheckingProduction.GetProcedure(ProcedureType.SelectNotTerminatedByEmployee),
        CheckingProduction_Row.Columns.EMP_ID, idEmployee);
      return new CheckingProduction_Table(r);
    }

    public static CheckingProduction_Table GetPartialStopByEmployee(int idEmployee, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;
      // Runs the partial-stop-by-user procedure listed under CheckingProductionJob, passing the
      // employee id under the EMP_ID column name.
      var r = cnxObject.GetSP(out _dataAdapter, TableNames.CheckingProductionJob.GetProcedure(ProcedureType.SelectPartialStopByUserId),
        CheckingProduction_Row.Columns.EMP_ID, idEmployee);
      return new CheckingProduction_Table(r);
    }

    public static CheckingProduction_Table GetActivesByEmpIdPcsAdded(int empId, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;
      SP_DataTable dtb = null;

      // The command is created with empty text, and the procedure name is then set as its text.
      // The employee id is bound as an Int32 through ParameterNames.EmpId.
      var cmd = cnxObject.GetCommand(string.Empty);
      cmd.CommandText = TableNames.CheckingProduction.GetProcedure(ProcedureType.SelectActivesByEmpIdPcsAdded);

      cnxObject.AddParameter(cmd, ParameterNames.EmpId, DbType.Int32, empId);
      _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dtb, true);
      return new CheckingProduction_Table(dtb);
    }

    public static CheckingProduction_Table GetActivesPcsAdded(int wsId, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;
      SP_DataTable dtb = null;
      Ws_Row wsRow = null;

      string sqlRequest = Environment.NewLine;

      // The workstation row is read by id. When no workstation matches, FirstOrDefault gives null
      // and the else branch is taken.
      wsRow = Ws_Factory.GetById(wsId).FirstOrDefault();
      if (wsRow != null && !wsRow.IsAssemblyWorkstation() && !wsRow.IsSubAssemblyWorkstation())
        sqlRequest += "Select * from (" + Environment.NewLine;
      else
        sqlRequest += "Select * from (" + Environment.NewLine;


      // The inner query yields one row per distinct CHJ_ID. The left joins keep jobs that have no
      // matching production or detail rows, and the Where then keeps the joined rows whose
      // CHP_DAT_FIN is null.
      sqlRequest += "Select distinct vue_CheckingProductionJob.CHJ_ID from vue_CheckingProductionJob" + Environment.NewLine;
      sqlRequest += "Left join vue_CheckingProduction on vue_CheckingProduction.CHJ_ID = vue_CheckingProductionJob.CHJ_ID" + Environment.NewLine;
      sqlRequest += "Left join vue_CheckingProductionInfosDetails on vue_CheckingProduction.CHP_ID = vue_CheckingProductionInfosDetails.CHP_ID Where CHP_DAT_FIN is Null" + Environment.NewLine;
      sqlRequest += ") as t" + Environment.NewLine;

      var cmd = cnxObject.GetCommand(sqlRequest);

      _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dtb, true);

      return new CheckingProduction_Table(dtb);
    }

    public static CheckingProduction_Table GetPartialStopPcsAdded(int wsId, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;
      SP_DataTable dtb = null;
      Ws_Row wsRow = null;

      string sqlRequest = Environment.NewLine;

      wsRow = Ws_Factory.GetById(wsId).FirstOrDefault();
      if (wsRow != null && !wsRow.IsAssemblyWorkstation() && !wsRow.IsSubAssemblyWorkstation())
        sqlRequest += "Select * from (" + Environment.NewLine;
      else
        sqlRequest += "Select * from (" + Environment.NewLine;


      // Same shape as GetActivesPcsAdded but without the CHP_DAT_FIN filter. Every distinct CHJ_ID
      // of vue_CheckingProductionJob comes back, whatever the state of its productions.
      sqlRequest += "Select distinct vue_CheckingProductionJob.CHJ_ID from vue_CheckingProductionJob" + Environment.NewLine;
      sqlRequest += "Left join vue_CheckingProduction on vue_CheckingProduction.CHJ_ID = vue_CheckingProductionJob.CHJ_ID" + Environment.NewLine;
      sqlRequest += "Left join vue_CheckingProductionInfosDetails on vue_CheckingProduction.CHP_ID = vue_CheckingProductionInfosDetails.CHP_ID" + Environment.NewLine;
      sqlRequest += ") as t" + Environment.NewLine;

      var cmd = cnxObject.GetCommand(sqlRequest);

      _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dtb, true);

      return new CheckingProduction_Table(dtb);
    }

    ///<summary>
    /// Recupère tous les dtbData provenant des ordres pas encore terminés de l'empId et associé au keyri, keydi, preassi.
    /// Si un paramètre est égale a 0 alors on ne prendra pas en compte comme élément de recherche.
    ///</summary>
    public static CheckingProduction_Table GetActivesByEmpIdPcsId(int empId, int pcsId, int keyriId, int keydiId, int preAssiId, ConnectionMsSql cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;
      SP_DataTable dtb = null;

      var search1 = string.Empty;
      var search2 = string.Empty;

      // Both keyriId and keydiId must be above 0 for the two extra filters to be added. preAssiId
      // is then written as given, so keyri 5, keydi 7 and preAssi 0 produce and (KEYRI_ID = 5 or
      // KEYDI_ID = 7 or PREASSI_ID = 0).
      if (keyriId > 0 && keydiId > 0)
      {
        search1 = "and vue_Nestbar.PCS_ID = @PcsId" + Environment.NewLine;
        search2 = string.Format("and (KEYRI_ID = {0} or KEYDI_ID = {1} or PREASSI_ID = {2})", keyriId, keydiId, preAssiId) + Environment.NewLine;
      }

      // EMP_ID is always filtered. vue_Nestbar is joined through CHP_ChiNestBar so that the
      // optional PCS_ID filter has a column to test.
      string sqlRequest = "Select * from vue_CheckingProduction" + Environment.NewLine +
                          "Left Join vue_Nestbar on vue_Nestbar.NestBarID = vue_CheckingProduction.CHP_ChiNestBar" + Environment.NewLine +
                          "Left Join vue_CheckingProductionJob on vue_CheckingProduction.CHJ_ID = vue_CheckingProductionJob.CHJ_ID" + Environment.NewLine +
                          "Where EMP_ID = @EmpId" + Environment.NewLine +
                          search1 + search2;
      var cmd = cnxObject.GetCommand(sqlRequest);

      // PcsId is bound on every call, although the text refers to @PcsId only when the filters
      // above were added.
      cnxObject.AddParameter(cmd, ParameterNames.EmpId, DbType.Int32, empId);
      cnxObject.AddParameter(cmd, ParameterNames.PcsId, DbType.Int32, pcsId);
      _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dtb, true);

      return new CheckingProduction_Table(dtb);
    }

    public static CheckingProduction_Table GetActivesByPcsId(int pcsId, int keyriId, int keydiId, int preAssiId, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;
      SP_DataTable dtb = null;

      var search1 = string.Empty;
      var search2 = string.Empty;

      // When either id is zero, no filter is added and every record is returned.
      if (keyriId > 0 && keydiId > 0)
      {
        search1 = "and vue_Nestbar.PCS_ID = @PcsId" + Environment.NewLine;
        search2 = string.Format("and (KEYRI_ID = {0} or KEYDI_ID = {1} or PREASSI_ID = {2})", keyriId, keydiId, preAssiId) + Environment.NewLine;
      }

      // Where 1 = 1 lets each optional filter be appended starting with and, with no special case
      // for the first one.
      string sqlRequest = "Select * from vue_CheckingProduction" + Environment.NewLine +
                          "Left Join vue_Nestbar on vue_Nestbar.NestBarId = vue_CheckingProduction.CHP_ChiNestBar" + Environment.NewLine +
                          "Left Join vue_CheckingProductionJob on vue_CheckingProduction.CHJ_ID = vue_CheckingProductionJob.CHJ_ID" + Environment.NewLine +
                          "Where 1 = 1" + Environment.NewLine + search1 + search2 + Environment.NewLine;
      var cmd = cnxObject.GetCommand(sqlRequest);
      cnxObject.AddParameter(cmd, ParameterNames.PcsId, DbType.Int32, pcsId);
      _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dtb, true);

      return new CheckingProduction_Table(dtb);
    }

    /// <summary>
    /// Returns the employee's open productions (no CHP_DAT_FIN) whose job is on the given
    /// workstation and has CHJ_ACT = 1. It always uses ConnexionManager.PlmMain, and distinct drops
    /// identical rows from the view.
    /// </summary>
    public static CheckingProduction_Table GetNotTerminatedByEmpIdWsId(int empId, int wsId)
    {
      SP_DataTable dtb = null;

      string sqlRequest = "Select distinct vue_CheckingProduction_Python.* from vue_CheckingProduction_Python";

      sqlRequest += Environment.NewLine + "Where EMP_ID = @EmpId and CHP_DAT_FIN is null and CHP_CHJ_ID in (Select CHJ_ID from vue_CheckingProductionJob where WS_ID = @wsId and CHJ_ACT = 1)";


      var cmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);
      ConnexionManager.PlmMain.AddParameter(cmd, ParameterNames.EmpId, DbType.Int32, empId);
      // This parameter is named with the literal @wsId, which matches the placeholder in the text.
      ConnexionManager.PlmMain.AddParameter(cmd, "@wsId", DbType.Int32, wsId);
      _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtb, true);

      return new CheckingProduction_Table(dtb);
    }

    /// <summary>
    /// Reads one employee's open productions on one job from PlmMain. The two ids are bound through
    /// ParameterNames.JobId and ParameterNames.EmpId.
    /// </summary>
    public static CheckingProduction_Table GetNotTerminatedByJobIdEmpId(int jobId, int empId)
    {
      SP_DataTable dtb = null;

      const string sqlRequest = "Select * from vue_CheckingProduction_Python where CHP_DAT_FIN is null and CHJ_ID = @jobId and EMP_ID = @empId";

      var cmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);
      ConnexionManager.PlmMain.AddParameter(cmd, ParameterNames.JobId, DbType.Int32, jobId);
      ConnexionManager.PlmMain.AddParameter(cmd, ParameterNames.EmpId, DbType.Int32, empId);
      _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtb, true);

      return new CheckingProduction_Table(dtb);
    }

    /// <summary>
    /// Groups open productions by job id (CHP_CHJ_ID) into one list of rows per job. With null or
    /// empty wsIds, search stays null, the interpolated text ends after CHP_DAT_FIN is null, and
    /// open rows of every workstation are read.
    /// </summary>
    public static Dictionary<int, List<DataRow>> GetNotTerminatedWithWSAndBreak(HashSet<int> wsIds = null)
    {
      SP_DataTable dtb = null;
      Dictionary<int, List<DataRow>> dic = new Dictionary<int, List<DataRow>>();
      string search = null;
      if (wsIds != null && wsIds.Count > 0)
        search = "and CHJ_WS_ID in @wsIds";
      string sqlRequest = $"Select * from vue_CheckingProduction_Python where CHP_DAT_FIN is null {search}";
      var cmd = ConnexionManager.PlmMain.GetCommand(sqlRequest);

      if (wsIds != null && wsIds.Count > 0)
      {
        // AddIdListParameter binds the set to the in @wsIds list under the workstation id column
        // name. The set is bound only when the text contains that list.
        ConnexionManager.PlmMain.AddIdListParameter(cmd, wsIds, TableNames.Ws.GetIdColumnName());
      }

      // The adapter returned here is not stored, so _dataAdapter keeps the one from the previous
      // read.
      ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtb);

      // For open rows of jobs 4, 4 and 9, the result is {4: two rows, 9: one row}. A query with no
      // rows gives an empty dictionary.
      if (dtb.Rows != null)
      {
        foreach (DataRow row in dtb.Rows)
        {
          // A job's list is created on its first row.
          if (!dic.ContainsKey(row[CheckingProduction_ViewRow.Columns.CHP_CHJ_ID].ToInt32()))
          {
            dic[row[CheckingProduction_ViewRow.Columns.CHP_CHJ_ID].ToInt32()] = new List<DataRow>();

          }
          dic[row[CheckingProduction_ViewRow.Columns.CHP_CHJ_ID].ToInt32()].Add(row);
        }
      }



      return dic;
    }

    /// <summary>
    /// Reads finished productions (CHP_DAT_FIN set) tied to one MEF id through the Default
    /// connection. mefId is an int written into the text, so no parameter is bound.
    /// </summary>
    public static CheckingProduction_Table GetByMefId(int mefId)
    {
      SP_DataTable dtb = null;

      string sqlRequest = "Select distinct * from vue_CheckingProduction_Python" + Environment.NewLine;
      sqlRequest += "Where CHP_ChiMEF_ID =" + mefId.ToString() + Environment.NewLine;
      sqlRequest += "and CHP_DAT_FIN is not null";

      var cmd = ConnexionManager.Default.GetCommand(sqlRequest);
      _dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dtb);
      dtb.TableName = TableNames.CheckingProduction.Name;

      return new CheckingProduction_Table(dtb);
    }

    /// <summary>
    /// Supprime tous les enregistrements de la table.
    /// Ceci s'exécute de manière synchrone.
    /// </summary>
    public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      cnxObject.DeleteAll(TableNames.CheckingProduction.Name);
    }

    /// <summary>
    /// Retourne le nombre d'enregistrement de la table spécifiée.
    /// </summary>
    public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      return cnxObject.GetRowCount(TableNames.CheckingProduction.Name);
    }

    #endregion Methods - Getdeclaration

    /// <summary>
    /// Writes the table's changes through the shared _dataAdapter rather than through an adapter
    /// tied to this table. The last read before this call therefore has to be the one that produced
    /// tblCheckingProduction.
    /// </summary>
    public static void Save(CheckingProduction_Table tblCheckingProduction, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      cnxObject.SaveTable(_dataAdapter, tblCheckingProduction);
    }

    /// <summary>
    /// Met à jour la feedback poste (in db)
    /// </summary>
    /// <param name="checkingProductionJobRow">The checking production job row </param>
    /// <param name="jobInputTime">Get the total job input time</param>
    public static void StopChecking(CheckingProductionJob_Row checkingProductionJobRow, int empId, double jobInputTime = 0)
    {
      // Picks the employee's open row on this job (matching EMP_ID, no CHP_DAT_FIN). If there is
      // none, nothing is changed or saved.
      var row = checkingProductionJobRow.CheckingProductionTable.FirstOrDefault(c => c.EMP_ID.ToInt32() == empId && c.CHP_DAT_FIN.IsNullOrDbNull());
      if (row == null)
        return;

      CheckingProductionBreak_Factory.ResumeChecking(row);

      // With jobInputTime 0 the end time is now. Otherwise it is the start plus the input time
      // plus the row's total break time, taken as seconds, so a start of 08:00 with 600 s of input
      // and 120 s of breaks gives 08:12.
      if (jobInputTime == 0)
        row.CHP_DAT_FIN = DateTime.Now;
      else
      {
        var totalBreak = CheckingProductionBreak_Factory.GetTotalBreakTime(row.CHP_ID.ToInt32());
        row.CHP_DAT_FIN = row.CHP_DAT_DEB.ToDateTime().AddSeconds(jobInputTime + totalBreak);
      }

      // The production table and the detail table are saved together through one SP_Database.
      // Unlike PartialStopChecking, the job row's own table is not added here.
      using (var dba = new SP_Database())
      {
        dba.Add(checkingProductionJobRow.CheckingProductionTable);
        dba.Add(checkingProductionJobRow.GetCheckingProductionDetailTable());
        dba.Save();
      }
    }

    /// <summary>
    /// Closes the employee's open row as StopChecking does, but always at the current time. It also
    /// marks the job with CHJ_ACT = 2, the value IsInPartialStopState later looks for.
    /// </summary>
    public static void PartialStopChecking(CheckingProductionJob_Row checkingProductionJobRow, int empId)
    {
      var row = checkingProductionJobRow.CheckingProductionTable.FirstOrDefault(c => c.EMP_ID.ToInt32() == empId && c.CHP_DAT_FIN.IsNullOrDbNull());
      if (row == null)
        return;

      CheckingProductionBreak_Factory.ResumeChecking(row);
      // The job row gets this employee as EMP_ID before the job table, production table and detail
      // table are saved together.
      checkingProductionJobRow.EMP_ID = empId;
      row.CHP_DAT_FIN = DateTime.Now;
      checkingProductionJobRow.CHJ_ACT = 2;

      using (var dba = new SP_Database())
      {
        dba.Add(checkingProductionJobRow.Table);
        dba.Add(checkingProductionJobRow.CheckingProductionTable);
        dba.Add(checkingProductionJobRow.GetCheckingProductionDetailTable());
        dba.Save();
      }
    }

    /// <summary>
    /// Retourne la durée totale d'accès au poste par l'utilisateur.
    /// </summary>
    public static TimeSpan GetProductionTime(int chpId, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;

      var dur = TimeSpan.Zero;

      // Sums, in seconds, the durations of every production row of the job that owns chpId,
      // counting open rows up to @Value, the current time. Rows of 300 s and 200 s plus one open
      // row started 100 s ago give 600 s.
      string reqSql = "Select SUM(CAST(DATEDIFF(second, CHP_DAT_DEB, " +
        "Isnull(CHP_DAT_FIN, @Value)) as float)) from vue_CheckingProduction " +
        "where CHJ_ID in (Select CHJ_ID from vue_CheckingProduction " +
        "where CHP_ID = @ChpId)";

      double value = 0;
      try
      {
        var cmd = cnxObject.GetCommand(reqSql);
        cnxObject.AddParameter(cmd, ParameterNames.CustomValue, DbType.DateTime, DateTime.Now);
        cnxObject.AddIntParameter(cmd, ParameterNames.ChpId, chpId);
        value = cmd.ExecuteScalar().ToDouble(0);


        // A negative sum is clamped to 0. Any failure in the try block also leaves value at 0, so
        // the result is then TimeSpan.Zero.
        if (value < 0)
          value = 0;
      }
      catch { /* Dans les cas, ou ça plante*/ }
      return TimeSpan.FromSeconds(value);
    }

    public static void AddUserToCheckingProductionJob(int chjId, int empId, bool resetJobUser, List<AssemblyTrackingInfo> bradavanTraceability,
      string comment = "", int wsId = -1, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;
      // The partial-stop check runs before the new row is built. When the job is in partial stop
      // (CHJ_ACT = 2) for this employee, the new row is not saved below.
      var isInPartialStopState = IsInPartialStopState(chjId, empId, cnxObject);

      var tbl = GetEmptyTable(cnxObject);
      var row = tbl.AddNew();
      row.CHJ_ID = chjId;
      row.EMP_ID = empId;
      row.CHP_DAT_DEB = DateTime.Now;
      // A wsId of 0 or less means none was given, so the workstation of the job's most recent
      // production is looked up. A lookup result of 0 or less leaves WS_ID unset.
      if (wsId <= 0)
        wsId = GetCheckingProductionWorkstation(chjId, cnxObject);
      if (wsId > 0)
        row.WS_ID = wsId;


      if (!isInPartialStopState)
      {
        using (var dba = new SP_Database())
        {
          dba.Add(tbl);
          dba.Save();
        }
      }

      // The infos table is generated for the row's CHP_ID after the optional save, together with
      // the given traceability list.
      row.CheckingProductionInfosTable = CheckingProductionInfos_Factory.Generate(row.CHP_ID.ToInt32(), bradavanTraceability, cnxObject);

      // When resetJobUser is set, resetting the job's user is the last step.
      if (resetJobUser)
        CheckingProductionJob_Factory.ResetJobUser(chjId, cnxObject);
    }

    /// <summary>
    /// Returns true only when the job appears among the employee's active jobs with CHJ_ACT equal
    /// to 2. A job missing from that list gives false.
    /// </summary>
    public static bool IsInPartialStopState(int chjId, int empId, ConnectionFlavorBase cnxObject)
    {
      var state = false;
      foreach (CheckingProductionJob_Row c in CheckingProductionJob_Factory.GetActivesForEmpId(empId, cnxObject))
      {
        if (!c.CHJ_ID.ToInt32().Equals(chjId))
          continue;

        if (!c.CHJ_ACT.ToInt32().Equals(2))
          continue;

        state = true;
        break;
      }
      return state;
    }

    /// <summary>
    /// Builds a command without running it. Its text opens a transaction, drops the #ids temporary
    /// table if present, and deletes the infos rows before the production rows that CHI_CHP_ID
    /// points to. The text holds no commit.
    /// </summary>
    public static DbCommand GetDeleteByChpIdsWithDependanceCommand(HashSet<int> chpIds)
    {
      DbCommand cmd = null;
      string sql = "";
      sql += "Begin transaction" + Environment.NewLine;
      sql += "If object_id(N'dbo.#ids', N'U') is not null" + Environment.NewLine;
      sql += "Drop table #ids" + Environment.NewLine;

      sql += ("Delete from CheckingProductionInfos where CHI_CHP_ID in @chpIds") + Environment.NewLine;
      sql += ("Delete from CheckingProduction where CHP_ID in @chpIds") + Environment.NewLine;
      cmd = ConnexionManager.PlmMain.GetCommand(sql);
      // AddIdListParameter binds the id set to both in @chpIds lists under ParameterNames.IdChp.
      ConnexionManager.PlmMain.AddIdListParameter(cmd, chpIds, ParameterNames.IdChp);
      return cmd;
    }

    /// <summary>
    /// Follows the same steps by job id. The infos rows are found through the production rows of
    /// those jobs, so they must be deleted first, while those production rows still exist for the
    /// subquery to resolve.
    /// </summary>
    public static DbCommand GetDeleteByChjIdsWithDependanceCommand(HashSet<int> chjIds)
    {
      DbCommand cmd = null;
      string sql = "";
      sql += "Begin transaction" + Environment.NewLine;
      sql += "If object_id(N'dbo.#ids', N'U') is not null" + Environment.NewLine;
      sql += "Drop table #ids" + Environment.NewLine;
      sql += ("Delete from CheckingProductionInfos where CHI_CHP_ID in (select CHP_ID from CheckingProduction where CHP_F_CheckingProductionJobBaseId in @chjIds)") + Environment.NewLine;
      sql += ("Delete from CheckingProduction where CHP_F_CheckingProductionJobBaseId in @chjIds") + Environment.NewLine;

      cmd = ConnexionManager.PlmMain.GetCommand(sql);
      ConnexionManager.PlmMain.AddIdListParameter(cmd, chjIds, ParameterNames.IdChj);
      return cmd;
    }
    /// <summary>
    /// Reopens a production by clearing its end date, then saves the whole given table. The row has
    /// to belong to checkingProductionTable for the change to be written.
    /// </summary>
    public static void ResumeChecking(CheckingProduction_Table checkingProductionTable, CheckingProduction_Row checkingProductionRow)
    {
      checkingProductionRow.CHP_DAT_FIN = null;

      using (SP_Database spd = new SP_Database())
      {
        spd.Add(checkingProductionTable);
        spd.Save();
      }
    }

    /// <summary>
    /// Returns the employee's first open production that is not prodId and has no active break, or
    /// null if there is none. Both tables can be passed in to skip their queries.
    /// </summary>
    public static CheckingProduction_Row GetOtherProdNotBreakByEmpForPcs(int empId, int? prodId = null,
      CheckingProduction_Table prodNotTerminatedByEmpId = null, CheckingProductionBreak_Table breakTable = null, ConnectionFlavorBase sqlConnection = null)
    {
      CheckingProduction_Row retProdRow = null;
      if (prodNotTerminatedByEmpId == null)
        prodNotTerminatedByEmpId = GetNotTerminatedByEmployee(empId, sqlConnection);
      if (prodNotTerminatedByEmpId.HasData())
      {
        foreach (var prod in prodNotTerminatedByEmpId)
        {
          // When prodId is null, the int comparison is false, so no row is skipped here.
          if (prod.CHP_ID.ToInt32() == prodId)
            continue;
          if (CheckingProductionBreak_Factory.GetActiveBreakJobByProd(prod.CHP_ID.ToInt32(), breakTable, sqlConnection) != null)
            continue;
          retProdRow = prod;
          break;
        }
      }
      return retProdRow;
    }

    /// <summary>
    /// Reads the WS_ID joined from vue_WsLitAffectedToCheckingProduction for the job's latest
    /// production by CHP_DAT_DEB. The value -1 is given to ToInt32, and
    /// AddUserToCheckingProductionJob treats any result of 0 or less as no workstation.
    /// </summary>
    public static int GetCheckingProductionWorkstation(int jobId, ConnectionFlavorBase cnxObject = null)
    {
      DbCommand cmd = null;

      if (cnxObject == null)
        cnxObject = ConnexionManager.PlmMain;

      var sql = "";

      sql += "Select top 1 WS_ID from CheckingProduction";
      sql += " Left Join(Select * from vue_WsLitAffectedToCheckingProduction) vue on vue.CHP_ID = CheckingProduction.CHP_ID";
      sql += " where CHP_CHJ_ID = @jobId Order by CHP_DAT_DEB desc";

      cmd = cnxObject.GetCommand(sql);
      cnxObject.AddIntParameter(cmd, ParameterNames.JobId, jobId);

      return cmd.ExecuteScalar().ToInt32(-1);
    }

    #endregion Methods
  }
}
