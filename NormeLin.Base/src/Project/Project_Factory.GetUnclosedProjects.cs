/*
 * Runs read queries on the main PLM connection and wraps each result in a Project_Table. Each
 * table-returning method follows the same steps: build a command from SQL text, bind its
 * parameters, fill an SP_DataTable through GetSPTableEtDataAdapter, and store the adapter in the
 * shared static _dataAdapter, which each such call overwrites. GetForDashboard can use a
 * connection passed in by the caller instead of ConnexionManager.PlmMain. Two methods send a set
 * of names as a table-valued parameter of type MyTableStrProject with column str_1.
 * GetCompareProjectRevision instead returns an open DbDataReader over a grouped union of two
 * revision subqueries.
 */
namespace NormeLin.Base.Project;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

public static partial class Project_Factory
{
    /// <summary>Key column of the project table, the one Project_Table creates (NormeLin.Plm's GestionT joins its tables on it).</summary>
    public const string KeyName = "COM_ID";


	public static Project_Table GetUnclosedProjects(int cpyId, HashSet<string> bradavanProjectNames)
	{
		SP_DataTable sP_DataTable = null;
		DbCommand command = null;
		string sqlString = "SELECT    * FROM PROJECT " + Environment.NewLine + "WHERE PROJ_CPY_ID = @CPY_ID AND NOT PROJ_NAME IN (SELECT str_1 FROM @tableArgument);";
		// PlmMain is cast to ConnectionMsSqlBase below to call AddTableParameter, and that cast
		// throws InvalidCastException if the connection is of another type.
		command = ConnexionManager.PlmMain.GetCommand(sqlString);
		ConnexionManager.PlmMain.AddIntParameter(command, "@CPY_ID", cpyId);
		ConnexionManager.PlmMain.AddIntParameter(command, "@CODE_CLIENT", 60);
		((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(command, "@tableArgument", bradavanProjectNames.ToSqlDataRecordList("str_1"), "MyTableStrProject");
		_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sP_DataTable);
		return new Project_Table(sP_DataTable);
	}

	/// <summary>
	/// Keeps the company's projects whose PROJ_COD_IMA is none of the listed codes and that have at
	/// least one drawing whose status is neither ANNULE nor SUPPRIME. The GROUP BY in the subquery
	/// only makes each project id appear once. A NULL PROJ_COD_IMA fails every comparison, so those
	/// projects are left out. The COMPANY join adds company columns to each row.
	/// </summary>
	public static Project_Table GetUnclosedProjects(int cpyId)
	{
		SP_DataTable sP_DataTable = null;
		DbCommand command = null;
		string sqlString = "SELECT	* from PROJECT INNER Join COMPANY ON COMPANY.CPY_ID = PROJECT.PROJ_CPY_ID WHERE (PROJ_COD_IMA  <> 3 AND PROJ_COD_IMA  != 5 and PROJ_COD_IMA  != 6 and PROJ_COD_IMA  != 9 and PROJ_COD_IMA  != 0 and PROJ_PRJ_ID IN (SELECT PROJ_PRJ_ID as project from PROJECT INNER JOIN  DRAWING ON dwg_proj_id = proj_prj_id where DRAWING.STATUS <> 'ANNULE' and DRAWING.STATUS <> 'SUPPRIME' GROUP BY PROJECT.PROJ_PRJ_ID )  ) and PROJECT.PROJ_CPY_ID = @CPY_ID";
		command = ConnexionManager.PlmMain.GetCommand(sqlString);
		ConnexionManager.PlmMain.AddIntParameter(command, "@CPY_ID", cpyId);
		ConnexionManager.PlmMain.AddIntParameter(command, "@CODE_CLIENT", 60);
		_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sP_DataTable);
		return new Project_Table(sP_DataTable);
	}

	/// <summary>
	/// Looks up an exact name within one company, and the returned table holds every match, which
	/// may be none.
	/// </summary>
	public static Project_Table GetProjectByName(int cpyId, string prjName)
	{
		SP_DataTable sP_DataTable = null;
		DbCommand command = null;
		string sqlString = "SELECT * FROM PROJECT WHERE PROJ_NAME = @PROJ_NAME AND PROJ_CPY_ID = @CPY_ID";
		command = ConnexionManager.PlmMain.GetCommand(sqlString);
		ConnexionManager.PlmMain.AddIntParameter(command, "@CPY_ID", cpyId);
		ConnexionManager.PlmMain.AddParameter(command, "@PROJ_NAME", prjName);
		_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sP_DataTable);
		return new Project_Table(sP_DataTable);
	}

	/// <summary>
	/// Keeps the company's projects that have at least one drawing whose STATUS equals the integer
	/// value of dStat.
	/// </summary>
	public static Project_Table GetProjectsWithStatus(int cpyId, DrawingStatus dStat)
	{
		SP_DataTable sP_DataTable = null;
		DbCommand command = null;
		string sqlString = "SELECT * from PROJECT where PROJECT.PROJ_PRJ_ID IN (SELECT DRAWING.DWG_PROJ_ID FROM DRAWING where DRAWING.STATUS = @DWG_STATUS) AND PROJECT.PROJ_CPY_ID = @CPY_ID;";
		command = ConnexionManager.PlmMain.GetCommand(sqlString);
		ConnexionManager.PlmMain.AddIntParameter(command, "@CPY_ID", cpyId);
		ConnexionManager.PlmMain.AddIntParameter(command, "@DWG_STATUS", (int)dStat);
		_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sP_DataTable);
		return new Project_Table(sP_DataTable);
	}

	/// <summary>
	/// Returns the company's projects whose name appears in projectNameList. An empty list gives no
	/// rows, because IN over an empty subquery is never true.
	/// </summary>
	public static Project_Table GetByCpyAndNamesWithoutStd(int cpyId, IEnumerable<string> projectNameList)
	{
		SP_DataTable sP_DataTable = null;
		DbCommand command = null;
		// Each -- starts an SQL comment that runs to the end of its line, so the conditions in
		// effect are the company, a name in @tableArgument, and PROJ_CODCLT_ID other than 1410.
		string sqlString = "SELECT * from PROJECT WHERE PROJ_CPY_ID = @CPY_ID -- Must filter , DRAWING.STATUS <> 'ANNULE' and DRAWING.STATUS <> 'SUPPRIME' AND DRAWING.STATUS <> 'Traité' and DRAWING.STATUS <> 'Vérifié'\r\nAND PROJ_NAME IN (SELECT str_1 FROM @tableArgument ) AND PROJECT.PROJ_CODCLT_ID != 1410 -- STD CUSTOMER AND PROJECT.PROJ_CODCLT_ID != 62 AND PROJECT.PROJ_CODCLT_ID != 343 and PROJECT.PROJ_CODCLT_ID != 99 -- BEN";
		command = ConnexionManager.PlmMain.GetCommand(sqlString);
		ConnexionManager.PlmMain.AddIntParameter(command, "@CPY_ID", cpyId);
		((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(command, "@tableArgument", projectNameList.ToSqlDataRecordList("str_1"), "MyTableStrProject");
		_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sP_DataTable);
		return new Project_Table(sP_DataTable);
	}

	/// <summary>
	/// Unlike the single-argument GetUnclosedProjects, this query has no COMPANY join, so each row
	/// carries only PROJECT columns.
	/// </summary>
	public static Project_Table GetProjectsWithPackageWeightLimit(int cpyId)
	{
		SP_DataTable sP_DataTable = null;
		DbCommand command = null;
		// Same PROJ_COD_IMA and drawing-status exclusions as the unclosed-project query, with the
		// drawing-status filter applied through a subquery on DRAWING.
		string sqlString = "SELECT	*\r\nfrom PROJECT\r\nWHERE (\r\n    PROJ_COD_IMA  <> 3 AND \r\n    PROJ_COD_IMA  != 5 and \r\n    PROJ_COD_IMA  != 6 and \r\n    PROJ_COD_IMA  != 9 and \r\n    PROJ_COD_IMA  != 0 and \r\n    PROJ_PRJ_ID IN (SELECT DRAWING.DWG_PROJ_ID FROM DRAWING WHERE \r\n    DRAWING.STATUS <> 'ANNULE' and \r\n    DRAWING.STATUS <> 'SUPPRIME')\r\n) and PROJECT.PROJ_CPY_ID = @CPY_ID";
		command = ConnexionManager.PlmMain.GetCommand(sqlString);
		ConnexionManager.PlmMain.AddIntParameter(command, "@CPY_ID", cpyId);
		ConnexionManager.PlmMain.AddIntParameter(command, "@CODE_CLIENT", 60);
		_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sP_DataTable);
		return new Project_Table(sP_DataTable);
	}

	/// <summary>
	/// Counts, per project, the drawings that have a DRAWING_INDICE_PROCESSUS row with process id
	/// 92, DIPS_REALISE set to 1 and DIPS_DATE_REAL within the date range, where BETWEEN includes
	/// both bounds.
	/// </summary>
	public static Project_Table GetForDashboard(int companyId, DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
	{
		SP_DataTable sP_DataTable = null;
		DbCommand command = null;
		try
		{
			// When cnxObject is null the query falls back to PlmMain, so a caller can point it at
			// another connection.
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			string sqlString = $"select proj_prj_id ,PROJ_CPY_ID ,PROJ_NAME ,CODCLT_NOM ,CPY_NOM, COUNT (DWG_DRW_ID) AS NBDESS from PROJECT\r\nINNER Join COMPANY ON COMPANY.CPY_ID = PROJECT.PROJ_CPY_ID\r\nINNER Join DRAWING ON PROJ_PRJ_ID = DWG_PROJ_ID\r\nWHERE DWG_DRW_ID IN (SELECT  DIPS_DWG_ID FROM DRAWING_INDICE_PROCESSUS WHERE DIPS_PROCESS_ID = 92 AND DIPS_REALISE = 1 {"\r\nand PROJECT.PROJ_CPY_ID = @cpyId".If(companyId > 0)} AND DIPS_DATE_REAL BETWEEN convert(date, @dateStart) AND convert(date, @dateEnd))\r\nGROUP BY proj_prj_id ,PROJ_CPY_ID ,PROJ_NAME ,CODCLT_NOM ,CPY_NOM, proj_cod_ima";
			command = cnxObject.GetCommand(sqlString);
			// .Date drops the time of day, and the SQL also converts both bounds to date, so the
			// range is set by calendar days.
			cnxObject.AddDateParameter(command, "@dateStart", startDate.Date);
			cnxObject.AddDateParameter(command, "@dateEnd", endDate.Date);
			// The @cpyId parameter is bound under the same companyId > 0 test that guards the
			// cpyId clause in the SQL text, which keeps the two in step.
			if (companyId > 0)
			{
				cnxObject.AddIntParameter(command, "@cpyId", companyId);
			}
			_dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref sP_DataTable);
			return new Project_Table(sP_DataTable);
		}
		catch (Exception ex)
		{
			// Each failure is logged here before it is rethrown to the caller.
			Log.WriteLog(ex, "", "");
			throw ex;
		}
	}

	/// <summary>
	/// Puts the subqueries that sRequeteProjectForRevision builds for iNumRevMin (with "OLD") and
	/// for iNumRevMax (with "NEW") in a UNION. It then sums NBDESS per DATE, PROJET, N, COD_IMA and
	/// REVISION, ordered by project, N, date and revision.
	/// </summary>
	public static DbDataReader GetCompareProjectRevision(int iComId, int iNumRevMin, int iNumRevMax)
	{
		DbCommand dbCommand = null;
		string text = $"SELECT DATE,PROJET,N,COD_IMA,REVISION,SUM(NBDESS) AS NBDESS FROM (";
		text = text + "	" + sRequeteProjectForRevision(iComId.ToString(), iNumRevMin.ToString(), "OLD") + Environment.NewLine;
		text = text + "	" + "UNION" + Environment.NewLine;
		text = text + "	" + sRequeteProjectForRevision(iComId.ToString(), iNumRevMax.ToString(), "NEW") + Environment.NewLine;
		text += ")T GROUP BY DATE,PROJET,N,COD_IMA,REVISION ORDER BY PROJET,N,DATE,REVISION";
		dbCommand = ConnexionManager.PlmMain.GetCommand(text);
		// CommandTimeout is in seconds, so 200 lets this grouped union run well past the usual
		// 30-second default.
		dbCommand.CommandTimeout = 200;
		// The reader is returned open, and the caller reads it and disposes it.
		return ConnexionManager.PlmMain.GetReader(dbCommand);
	}
}
