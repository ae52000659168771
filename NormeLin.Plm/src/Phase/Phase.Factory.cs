/*
 * Loads phase rows from the database under many filters: one id, one project, a set of projects,
 * an import batch, an employee, a company, a date range, a list of bars or a list of phase ids.
 * Each result comes back as a Phase_Table, a DataView, a DataTable or two out values. Most loaders
 * build their SELECT text in code and bind typed parameters through a ConnectionFlavorBase, which
 * defaults to ConnexionManager.PlmMain. They then keep the data adapter that the connection
 * returns in one static field. Save later reuses that field with a delete-only command attached,
 * so a load must come before Save, and the most recent load decides which adapter writes. Error
 * handling differs from method to method: some return null, some log and return null, and some log
 * or rethrow.
 */
namespace NormeLin.Plm.Phase
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Linq;
	using ValvoNia.Base;
	using ValvoNia.Base.Extensions;
	using NormeLin.Base.Tools;
	using NormeLin.Plm.OptimizeCuttingView;
	using NormeLin.Plm.Production;
	using NormeLin.Plm.WorkshopDisplay.DisplayItems;
	using NormeLin.Plm.WsActivity;

	/// <summary>
	/// Apart from the adapter field, the class holds no state. Every member is reached through the
	/// type name, so every caller in the process shares the one adapter that Save uses.
	/// </summary>
	public static class Phase_Factory
	{
		#region Request

		/// <summary>
		/// Returns a query string for a project's phases joined to IdName on IDC_ID. Only the int
		/// project id is put into the text, and nothing is executed here.
		/// </summary>
		public static string sRequetePhaseForProject(int iComId)
		{
			// The id goes in as the text of an int, so nothing but a number can enter the SQL
			// through it. The inner join keeps only phases whose IDC_ID has a matching IdName row,
			// and a phase without one is left out.
			return "select * from Phase inner join IdName on Phase.IDC_ID = IdName.IDC_ID where Phase.COM_ID = " + iComId.ToString();
		}

		/// <summary>
		/// Returns a query string for the IdName rows of one project. Nothing is executed here.
		/// </summary>
		public static string sRequeteIdNamForProject(int iComId)
		{
			// The text has the same shape as the phase query above but reads idName alone. It
			// returns that project's IdName rows whether or not any phase refers to them.
			return "select * from idName where COM_ID = " + iComId.ToString();
		}

		#endregion Request

		#region Get

		#region Fonctions

		#endregion Fonctions

		#region GetBy

		/// <summary>
		/// Shared by all methods that assign it. Each load overwrites it, and Save uses whatever
		/// the last load left here. Concurrent loads from different threads therefore race on it.
		/// </summary>
		static DbDataAdapter adapter;

		/// <summary>
		/// Returns the single phase row for the given FAS_ID, or null when the procedure returns no
		/// row or more than one.
		/// </summary>
		public static DataRow GetDataRowByFasId(int FAS_ID)
		{
			// The ref argument lets the call set the shared adapter, so this single-row lookup
			// also becomes the adapter a later Save would use, whatever count it returns.
			DataTable tblPhase = ConnexionManager.PlmMain.GetSPById("PRC_PhaseSelectByFASID", "@FAS_ID", FAS_ID, ref adapter);
			// Exactly one row is required. Zero rows and two or more rows both lead to null, so a
			// caller cannot tell a missing phase from a duplicated FAS_ID.
			if (tblPhase.Rows.Count == 1)
			{
				// The returned row still belongs to the table filled above, so it keeps that
				// table's columns and row state.
				return tblPhase.Rows[0];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// The name is trimmed before it is sent, so a null name throws before any database call.
		/// Returns null when no phase matches.
		/// </summary>
		public static Phase_Row GetByComIdAndName(int idCom, string name)
		{
			// The function takes two bound parameters, so the trimmed name travels as a value and
			// is never spliced into the SQL text.
			string cmdText = "SELECT * FROM PHASE_BY_COM_ID_AND_NAME(@idCom, @Name)";
			// FirstOrDefault keeps the first row the function returns and drops any others, and it
			// gives null when there are none. Trim makes " P1 " and "P1" search the same name.
			return new Phase_Table(ConnexionManager.PlmMain.GetSP(ref adapter, cmdText, "@idCom", idCom, "@Name", name.Trim())).FirstOrDefault();
		}

		/// <summary>
		/// Loads phases by key through a stored procedure and returns the whole table. No row count
		/// check is made, unlike GetDataRowByFasId, so the caller receives whatever rows the
		/// procedure gives and has to check for one itself.
		/// </summary>
		public static Phase_Table GetById(int iIdPhase)
		{
			return new Phase_Table(ConnexionManager.PlmMain.GetSPById("PRC_PhaseSelectById", "@PHASE_ID ", iIdPhase, ref adapter));
		}

		/// <summary>
		/// Loads every phase through the select-all procedure and makes this the adapter that Save
		/// will use.
		/// </summary>
		public static Phase_Table GetAll()
		{
			// No filter is sent, so the table holds the full result of the select-all procedure,
			// and its size grows with the phase data.
			return new Phase_Table(ConnexionManager.PlmMain.GetSPAll("PRC_PhaseSelectAll", ref adapter));
		}

		/// <summary>
		/// Loads one project's phases through the procedure keyed on COM_ID.
		/// </summary>
		public static Phase_Table GetByProjectId(int COM_ID)
		{
			// The project id is sent as the @COM_ID procedure parameter, and the procedure's
			// result replaces whatever adapter an earlier load left in the field.
			return new Phase_Table(ConnexionManager.PlmMain.GetSPById("PRC_PhaseSelectByComId", "@COM_ID", COM_ID, ref adapter));
		}

		/// <summary>
		/// Loads phases with their activity columns for every project id in comIds. Any exception,
		/// including a database error, is swallowed and null is returned, so callers must check for
		/// null.
		/// </summary>
		public static Phase_Table GetByProjectIds(HashSet<int> comIds)
		{
			// Declared outside the try so the ref call below can fill it. If that call throws, the
			// table is never wrapped and the catch returns null.
			SP_DataTable table = null;
			try
			{
				var commandText = string.Empty;

				// The column list is comma-first, one column per appended line, so any line but
				// the first can be removed or added without touching its neighbours.
				commandText += "SELECT Phase.PHASE_ID" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_NM" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_INDEX" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_PHASE" + Environment.NewLine;
				commandText += "       ,Phase.COM_ID" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_START_TIMING" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_END_TIMING" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_QTY" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_SENT" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_DONE" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine;
				commandText += "       ,Phase.CREATED_AT" + Environment.NewLine;
				commandText += "       ,Phase.UPDATED_AT" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_UG_VERSION" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_SYN_VERSION" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine;
				commandText += "       ,Phase.DWG_ID" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_6_DRAWING" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_IDC_GEN" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_FAS_ID" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_INDEX_DWG" + Environment.NewLine;
				commandText += "       ,Phase.EMP_ID" + Environment.NewLine;
				commandText += "       ,Phase.ETG_ID" + Environment.NewLine;
				commandText += "       ,Phase.ETG_NM" + Environment.NewLine;
				commandText += "       ,Phase.EMP_NM" + Environment.NewLine;
				commandText += "       ,Phase.STA_NM" + Environment.NewLine;
				commandText += "       ,Phase.STA_CO" + Environment.NewLine;
				commandText += "       ,Phase.EMP_ID_Holder" + Environment.NewLine;
				commandText += "       ,Phase.EMPH_NM" + Environment.NewLine;
				commandText += "       ,Phase.EMPH_INI" + Environment.NewLine;
				commandText += "       ,Phase.ACT_ID" + Environment.NewLine;
				commandText += "       ,Phase.CRAFT_ID" + Environment.NewLine;
				commandText += "       ,Phase.TSK_ACT_TIME" + Environment.NewLine;
				commandText += "       ,Phase.TSK_ACT_DURATION" + Environment.NewLine;
				commandText += "       ,Phase.TSK_PRV_TIME" + Environment.NewLine;
				commandText += "       ,Phase.TSK_PRV_DURATION" + Environment.NewLine;
				commandText += "       ,Phase.TSK_TH_TIME" + Environment.NewLine;
				commandText += "       ,Phase.TSK_TH_DURATION" + Environment.NewLine;
				commandText += Environment.NewLine;
				// The table-valued function receives the whole id set as one argument. The alias
				// Phase keeps every Phase.X column above valid.
				commandText += "FROM PhaseByComIdWithTskActivity (@comIds) Phase" + Environment.NewLine;

				// The command is created and given its list parameter on the same main connection,
				// and only then is it run below.
				var cmd = ConnexionManager.PlmMain.GetCommand(commandText);
				// The HashSet holds each id once, so duplicates cannot reach the query. If the set
				// is null or empty, the outcome is decided by AddIdListParameter, and any
				// exception it raises ends in the catch below as null.
				ConnexionManager.PlmMain.AddIdListParameter(cmd, comIds, "@comIds");

				// This assignment makes this query the one a later Save writes through.
				adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
				// The SP_DataTable filled through ref is wrapped in a Phase_Table. The shared
				// adapter was assigned just before, so Save can already reach this query.
				return new Phase_Table(table);
			}
			catch
			{
				// A failure inside GetSPTableEtDataAdapter leaves the previous adapter in the
				// field, because the assignment never happens. A failure after it leaves the new
				// adapter set even though the caller gets null.
				return null;
			}
		}

		/// <summary>
		/// Same project-list load as GetByProjectIds, with drawing and job columns added. This
		/// method has no try block, so database errors reach the caller instead of becoming null.
		/// </summary>
		public static Phase_Table GetByProjectIdsProductionScheduling(HashSet<int> comIds)
		{
			var commandText = string.Empty;
			DbCommand cmd;
			SP_DataTable table = null;

			// Drawing columns come first, then phase and job columns. Names that start with a
			// digit, such as [0_DRAWING], are bracketed because a bare T-SQL identifier cannot
			// begin with a digit.
			commandText += "SELECT D.DWG_ID" + Environment.NewLine;
			commandText += "      ,D.DWG_NM" + Environment.NewLine;
			commandText += "      ,D.DWG_REV" + Environment.NewLine;
			commandText += "      ,D.SUP_CODE" + Environment.NewLine;
			commandText += "      ,D.DWG_APRV_STATUS" + Environment.NewLine;
			commandText += "      ,D.DWG_IS_PRESERIE" + Environment.NewLine;
			commandText += "      ,D.DWG_PRESERIE_DATE" + Environment.NewLine;
			commandText += "      ,D.COM_ID" + Environment.NewLine;
			commandText += "      ,D.DOF_ASS_ID" + Environment.NewLine;
			commandText += "      ,D.ROOT_DWG_ID" + Environment.NewLine;
			commandText += "      ,D.DWG_DESCRIPTION" + Environment.NewLine;
			commandText += "      ,D.BAM_CODE" + Environment.NewLine;
			commandText += "      ,D.BAM_DESIGNATION" + Environment.NewLine;
			commandText += "      ,D.BAM_INDICE" + Environment.NewLine;
			commandText += "      ,D.[0_DRAWING]" + Environment.NewLine;
			commandText += "      ,D.[1_DRAWING]" + Environment.NewLine;
			commandText += "      ,D.[4_DRAWING]" + Environment.NewLine;
			commandText += "      ,D.[5_DRAWING]" + Environment.NewLine;
			commandText += "      ,D.[6_DRAWING]" + Environment.NewLine;
			commandText += "      ,D.DWG_NOTICE" + Environment.NewLine;
			commandText += "      ,D.DWG_BRANDING" + Environment.NewLine;
			commandText += "      ,D.DRV_ID" + Environment.NewLine;
			commandText += "      ,D.DWG_IS_STD" + Environment.NewLine;
			commandText += "      ,D.DWG_IS_NORM" + Environment.NewLine;
			commandText += "      ,D.DWG_NORM_CODE" + Environment.NewLine;
			commandText += "      ,D.DWG_NORM_INDICE" + Environment.NewLine;
			commandText += "      ,D.DOF_NORM_CODE" + Environment.NewLine;
			commandText += "      ,D.DWG_HAS_MAT_EXCLUDE" + Environment.NewLine;
			commandText += "      ,D.DWG_INDICE" + Environment.NewLine;
			commandText += "      ,D.DWG_DATE" + Environment.NewLine;
			commandText += "      ,D.DWG_MASTER_NM" + Environment.NewLine;
			commandText += "      ,D.DOF_CODE" + Environment.NewLine;
			commandText += "      ,D.SUP_ADD_1" + Environment.NewLine;
			// An identifier may start with an underscore, so _1_DRAWING needs no brackets. It is a
			// separate column from [1_DRAWING] above.
			commandText += "      ,D._1_DRAWING" + Environment.NewLine;
			commandText += "      ,D.[2_DRAWING]" + Environment.NewLine;
			commandText += "      ,D.[3_DRAWING]" + Environment.NewLine;
			commandText += "      ,D.DWG_SUP_CODE" + Environment.NewLine;
			commandText += "      ,D.BAM_REMARK" + Environment.NewLine;
			commandText += "      ,D.BAM_REMARK2" + Environment.NewLine;
			commandText += "      ,D.BAM_REMARK3" + Environment.NewLine;
			commandText += "      ,D.BAM_REMARK4" + Environment.NewLine;
			// The phase block repeats COM_ID and DWG_ID, which already come from the drawing
			// columns. The result therefore carries those names twice, and code reading it by name
			// must not assume one column per name.
			commandText += "      ,Phase.PHASE_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_NM" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_INDEX" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_PHASE" + Environment.NewLine;
			commandText += "      ,Phase.COM_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_START_TIMING" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_END_TIMING" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_QTY" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SENT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_DONE" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine;
			commandText += "      ,Phase.CREATED_AT" + Environment.NewLine;
			commandText += "      ,Phase.UPDATED_AT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_UG_VERSION" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SYN_VERSION" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine;
			commandText += "      ,Phase.DWG_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_6_DRAWING" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_IDC_GEN" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_FAS_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_INDEX_DWG" + Environment.NewLine;
			commandText += "      ,Phase.EMP_ID" + Environment.NewLine;
			commandText += "      ,Phase.ETG_ID" + Environment.NewLine;
			commandText += "      ,Phase.ETG_NM" + Environment.NewLine;
			commandText += "      ,Phase.STA_NM" + Environment.NewLine;
			commandText += "      ,Phase.STA_CO" + Environment.NewLine;
			commandText += "      ,Phase.EMP_ID_Holder" + Environment.NewLine;
			commandText += "      ,Phase.EMPH_NM" + Environment.NewLine;
			commandText += "      ,Phase.EMPH_INI" + Environment.NewLine;
			commandText += "      ,Phase.ACT_ID" + Environment.NewLine;
			commandText += "      ,Phase.CRAFT_ID" + Environment.NewLine;
			commandText += "      ,Phase.TSK_ACT_TIME" + Environment.NewLine;
			commandText += "      ,Phase.TSK_ACT_DURATION" + Environment.NewLine;
			commandText += "      ,Phase.TSK_PRV_TIME" + Environment.NewLine;
			commandText += "      ,Phase.TSK_PRV_DURATION" + Environment.NewLine;
			commandText += "      ,Phase.TSK_TH_TIME" + Environment.NewLine;
			commandText += "      ,Phase.TSK_TH_DURATION" + Environment.NewLine;
			// These three columns are the ones this phase block has that GetByProjectIds does not.
			commandText += "      ,Phase.PHASE_WEIGHT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_LENGTH" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_AREA" + Environment.NewLine;
			commandText += "      ,Job.JOB_ID" + Environment.NewLine;
			commandText += "      ,Job.JOB_NUMBER" + Environment.NewLine;
			commandText += "      ,Job.JOB_DATE_CREATION" + Environment.NewLine;
			commandText += "      ,Job.JOB_DATE_LIVRAISON_PREVUE" + Environment.NewLine;
			commandText += "      ,Job.JOB_DIAGONAL_PLAN" + Environment.NewLine;
			commandText += "      ,Job.JOB_PRY" + Environment.NewLine;
			commandText += "      ,Job.CLI_NAME" + Environment.NewLine;
			commandText += "      ,Job.COM_NAME" + Environment.NewLine;
			commandText += "      ,Job.JOB_START_TIMING" + Environment.NewLine;
			commandText += "      ,Job.JOB_END_TIMING" + Environment.NewLine;
			commandText += "      ,Job.JOB_DELAY" + Environment.NewLine;
			commandText += "      ,Job.JOB_DIAGONAL_FAB" + Environment.NewLine;
			commandText += "      ,Job.JOB_USER_DEF_VAL1" + Environment.NewLine;
			commandText += Environment.NewLine;
			commandText += "FROM PhaseByComIdWithJobWithDwg (@comIds) Phase" + Environment.NewLine;

			cmd = ConnexionManager.PlmMain.GetCommand(commandText);
			ConnexionManager.PlmMain.AddIdListParameter(cmd, comIds, "@comIds");

			// This method has no try, so an exception here propagates and leaves the shared
			// adapter as the previous load set it.
			adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
			// A successful call leaves this drawing and job query as the one Save writes through.
			return new Phase_Table(table);
		}

		/// <summary>
		/// Loads the phases of one import batch, limited to the current company read from
		/// CurrentCompany.ID at call time. The catch rethrows, so errors propagate unchanged.
		/// </summary>
		public static Phase_Table GetForImport(int iNoImport)
		{
			SP_DataTable table = null;
			try
			{
				var commandText = string.Empty;
				// The columns match GetByProjectIds in the same order, with PHASE_WEIGHT,
				// PHASE_LENGTH and PHASE_AREA added at the end.
				commandText += "SELECT Phase.PHASE_ID" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_NM" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_INDEX" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_PHASE" + Environment.NewLine;
				commandText += "       ,Phase.COM_ID" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_START_TIMING" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_END_TIMING" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_QTY" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_SENT" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_DONE" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine;
				commandText += "       ,Phase.CREATED_AT" + Environment.NewLine;
				commandText += "       ,Phase.UPDATED_AT" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_UG_VERSION" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_SYN_VERSION" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine;
				commandText += "       ,Phase.DWG_ID" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_6_DRAWING" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_IDC_GEN" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_FAS_ID" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_INDEX_DWG" + Environment.NewLine;
				commandText += "       ,Phase.EMP_ID" + Environment.NewLine;
				commandText += "       ,Phase.ETG_ID" + Environment.NewLine;
				commandText += "       ,Phase.ETG_NM" + Environment.NewLine;
				commandText += "       ,Phase.EMP_NM" + Environment.NewLine;
				commandText += "       ,Phase.STA_NM" + Environment.NewLine;
				commandText += "       ,Phase.STA_CO" + Environment.NewLine;
				commandText += "       ,Phase.EMP_ID_Holder" + Environment.NewLine;
				commandText += "       ,Phase.EMPH_NM" + Environment.NewLine;
				commandText += "       ,Phase.EMPH_INI" + Environment.NewLine;
				commandText += "       ,Phase.ACT_ID" + Environment.NewLine;
				commandText += "       ,Phase.CRAFT_ID" + Environment.NewLine;
				commandText += "       ,Phase.TSK_ACT_TIME" + Environment.NewLine;
				commandText += "       ,Phase.TSK_ACT_DURATION" + Environment.NewLine;
				commandText += "       ,Phase.TSK_PRV_TIME" + Environment.NewLine;
				commandText += "       ,Phase.TSK_PRV_DURATION" + Environment.NewLine;
				commandText += "       ,Phase.TSK_TH_TIME" + Environment.NewLine;
				commandText += "       ,Phase.TSK_TH_DURATION" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_WEIGHT" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_LENGTH" + Environment.NewLine;
				commandText += "       ,Phase.PHASE_AREA" + Environment.NewLine;
				// The function takes the import number and the company id. Both placeholders are
				// bound below as Int32 parameters, so neither value enters the text.
				commandText += "FROM PHASE_FOR_IMPORT(@iNoImport, @COM_ID) Phase" + Environment.NewLine;

				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(commandText);
				ConnexionManager.PlmMain.AddParameter(cmd, "@iNoImport", DbType.Int32, iNoImport);
				// CurrentCompany.ID is read when this line runs, so changing the current company
				// between two calls changes the rows returned for the same import number.
				ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", DbType.Int32, CurrentCompany.ID);

				// Like the other loaders, this one replaces the shared adapter, so an import load
				// followed by Save deletes through this import query's adapter.
				adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
				return new Phase_Table(table);
			}
			catch
			{
				// throw with no operand rethrows the caught exception with its original stack
				// trace, so callers see the same error as if there were no try.
				throw;
			}
		}

		/// <summary>
		/// Loads a project's phases with job details. No drawing filter is applied because -1 is
		/// passed as dwgId. If cnxObject is null, the main PLM connection is used. Any failure
		/// returns null.
		/// </summary>
		public static Phase_Table GetByProjectIdAndJobId(int comId, int jobId = -1, ConnectionFlavorBase cnxObject = null)
		{
			try
			{
				// The default connection is chosen inside the try. Everything from here on,
				// including building the command, ends in the null return on failure.
				if (cnxObject is null)
				{
					cnxObject = ConnexionManager.PlmMain;
				}

				SP_DataTable table = null;
				// Passing -1 for dwgId makes GetCommandByProjectId add neither the DWG join nor
				// @dwgId, and true adds the WS_JOB join and its columns. With jobId at its default
				// of -1, the test @jobId <= 0 holds for every row, so all jobs of the project are
				// kept.
				DbCommand cmd = GetCommandByProjectId(comId, -1, jobId, true, cnxObject);

				// The adapter is requested from the same connection that built the command,
				// whether that is the caller's or the default one.
				adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
				return new Phase_Table(table);
			}
			catch(Exception)
			{
				// The exception is neither logged nor rethrown, so a null result gives no clue
				// whether the command, the connection or the fill failed.
				return null;
			}
		}

		/// <summary>
		/// Loads the phases assigned to one employee, optionally limited to one company. Any
		/// failure returns null rather than throwing.
		/// </summary>
		public static Phase_Table GetPhaseForOperations(int empId, int cpyId = -1, ConnectionFlavorBase cnxObject = null)
		{
			try
			{
				if (cnxObject is null)
				{
					cnxObject = ConnexionManager.PlmMain;
				}

				SP_DataTable table = null;
				// GetCommandForOperation filters on EMP_ID and, when cpyId is positive, on CPY_ID,
				// and it builds the command on this same cnxObject.
				DbCommand cmd = GetCommandForOperation(empId, cpyId, cnxObject);

				adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table, false, false);
				return new Phase_Table(table);
			}
			catch
			{
				// As in GetByProjectIdAndJobId, every exception becomes null with nothing logged,
				// so callers must test for null before using the table.
				return null;
			}
		}

		/// <summary>
		/// Loads the phases whose ids are in phaseIds. Only connections deriving from
		/// ConnectionMsSqlBase can pass the id list. Any other connection throws
		/// ArgumentOutOfRangeException before the query runs.
		/// </summary>
		public static Phase_Table GetByIds(HashSet<int> phaseIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject is null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			var commandText = string.Empty;
			DbCommand cmd;
			SP_DataTable table = null;

			// These columns match the list in GetByProjectIds in the same order. The difference is
			// the source: the base Phase table filtered by id instead of a function keyed on
			// projects.
			commandText += "SELECT Phase.PHASE_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_NM" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_INDEX" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_PHASE" + Environment.NewLine;
			commandText += "       ,Phase.COM_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_START_TIMING" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_END_TIMING" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_QTY" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SENT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_DONE" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine;
			commandText += "       ,Phase.CREATED_AT" + Environment.NewLine;
			commandText += "       ,Phase.UPDATED_AT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_UG_VERSION" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SYN_VERSION" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine;
			commandText += "       ,Phase.DWG_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_6_DRAWING" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_IDC_GEN" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_FAS_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_INDEX_DWG" + Environment.NewLine;
			commandText += "       ,Phase.EMP_ID" + Environment.NewLine;
			commandText += "       ,Phase.ETG_ID" + Environment.NewLine;
			commandText += "       ,Phase.ETG_NM" + Environment.NewLine;
			commandText += "       ,Phase.EMP_NM" + Environment.NewLine;
			commandText += "       ,Phase.STA_NM" + Environment.NewLine;
			commandText += "       ,Phase.STA_CO" + Environment.NewLine;
			commandText += "       ,Phase.EMP_ID_Holder" + Environment.NewLine;
			commandText += "       ,Phase.EMPH_NM" + Environment.NewLine;
			commandText += "       ,Phase.EMPH_INI" + Environment.NewLine;
			commandText += "       ,Phase.ACT_ID" + Environment.NewLine;
			commandText += "       ,Phase.CRAFT_ID" + Environment.NewLine;
			commandText += "       ,Phase.TSK_ACT_TIME" + Environment.NewLine;
			commandText += "       ,Phase.TSK_ACT_DURATION" + Environment.NewLine;
			commandText += "       ,Phase.TSK_PRV_TIME" + Environment.NewLine;
			commandText += "       ,Phase.TSK_PRV_DURATION" + Environment.NewLine;
			commandText += "       ,Phase.TSK_TH_TIME" + Environment.NewLine;
			commandText += "       ,Phase.TSK_TH_DURATION" + Environment.NewLine;
			commandText += Environment.NewLine;
			// No WHERE is written yet. The only filter is appended inside the SQL Server branch
			// below, together with the parameter it names.
			commandText += "FROM [dbo].[Phase]" + Environment.NewLine;
			// The id list is passed as a single parameter, which only the SQL Server connection
			// types can build.
			if(cnxObject is ConnectionMsSqlBase)
			{
				// This clause and the @phaseIds parameter are added in the same branch, so the
				// text never names a parameter that was not bound.
				commandText += "WHERE Phase.PHASE_ID IN (@phaseIds)" + Environment.NewLine;
				cmd = cnxObject.GetCommand(commandText);
				((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, phaseIds, "@phaseIds");
			}
			else
				throw new ArgumentOutOfRangeException("Other connection type not managed");

			// Only the SQL Server branch reaches this line. cmd is assigned only there, which is
			// why the other branch has to throw instead of falling through.
			adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
			return new Phase_Table(table);
		}

		/// <summary>
		/// Returns phases with their drawing's status names and descriptions, one per line. The
		/// INNER JOIN on Dwg drops phases whose DWG_ID has no match. If connection is null, the
		/// main PLM connection is used.
		/// </summary>
		public static DataView GetAdditionalsInformationsForPhase(List<int> idList, ConnectionMsSql connection)
		{
			if (connection is null)
			{
				connection = ConnexionManager.PlmMain;
			}

			var commandText = string.Empty;
			DbCommand cmd;
			SP_DataTable table = null;

			// The phase columns here match those of GetForImport in the same order. The two status
			// columns computed from each phase's drawing follow them.
			commandText += "SELECT Phase.PHASE_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_NM" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_INDEX" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_PHASE" + Environment.NewLine;
			commandText += "      ,Phase.COM_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_START_TIMING" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_END_TIMING" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_QTY" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SENT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_DONE" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine;
			commandText += "      ,Phase.CREATED_AT" + Environment.NewLine;
			commandText += "      ,Phase.UPDATED_AT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_UG_VERSION" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SYN_VERSION" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine;
			commandText += "      ,Phase.DWG_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_6_DRAWING" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_IDC_GEN" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_FAS_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_INDEX_DWG" + Environment.NewLine;
			commandText += "      ,Phase.EMP_ID" + Environment.NewLine;
			commandText += "      ,Phase.ETG_ID" + Environment.NewLine;
			commandText += "      ,Phase.ETG_NM" + Environment.NewLine;
			commandText += "      ,Phase.EMP_NM" + Environment.NewLine;
			commandText += "      ,Phase.STA_NM" + Environment.NewLine;
			commandText += "      ,Phase.STA_CO" + Environment.NewLine;
			commandText += "      ,Phase.EMP_ID_Holder" + Environment.NewLine;
			commandText += "      ,Phase.EMPH_NM" + Environment.NewLine;
			commandText += "      ,Phase.EMPH_INI" + Environment.NewLine;
			commandText += "      ,Phase.ACT_ID" + Environment.NewLine;
			commandText += "      ,Phase.CRAFT_ID" + Environment.NewLine;
			commandText += "      ,Phase.TSK_ACT_TIME" + Environment.NewLine;
			commandText += "      ,Phase.TSK_ACT_DURATION" + Environment.NewLine;
			commandText += "      ,Phase.TSK_PRV_TIME" + Environment.NewLine;
			commandText += "      ,Phase.TSK_PRV_DURATION" + Environment.NewLine;
			commandText += "      ,Phase.TSK_TH_TIME" + Environment.NewLine;
			commandText += "      ,Phase.TSK_TH_DURATION" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_WEIGHT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_LENGTH" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_AREA" + Environment.NewLine;
			// FOR XML PATH('') joins every status name of the drawing into one string, each
			// prefixed with CHAR(10). STUFF(..., 1, 1, '') then removes the first character, the
			// leading line feed. Statuses "A" and "B" become "A\nB". A drawing with no status
			// gives NULL.
			commandText += "      ,STUFF((SELECT CHAR(10) + ST.STATUS_NAME FROM DWG_STATUS DS INNER JOIN STATUS ST ON DS.STATUS_ID = ST.STATUS_ID WHERE DS.DWG_ID = Dwg.DWG_ID FOR XML PATH('')), 1, 1, '') AS sStatus" + Environment.NewLine;
			// Built the same way as sStatus but from the descriptions, so its lines follow the
			// same order as the names in sStatus only as far as SQL Server returns the subquery
			// rows in the same order.
			commandText += "      ,STUFF((SELECT CHAR(10) + ST.STATUS_DESC FROM DWG_STATUS DS INNER JOIN STATUS ST ON DS.STATUS_ID = ST.STATUS_ID WHERE DS.DWG_ID = Dwg.DWG_ID FOR XML PATH('')), 1, 1, '') AS sStatusDesc" + Environment.NewLine;
			// Both status columns sit at the end of the list, so every column before them keeps
			// its position whether or not a drawing has statuses.
			commandText += Environment.NewLine;
			commandText += "FROM [dbo].[Phase]" + Environment.NewLine;
			// This join also gives the Dwg alias that the two status subqueries correlate on, so
			// each phase's statuses are those of its own drawing.
			commandText += "INNER JOIN [dbo].[Dwg] ON Phase.DWG_ID = Dwg.DWG_ID" + Environment.NewLine;
			commandText += "WHERE Phase.PHASE_ID IN (@phaseIds)" + Environment.NewLine;

			// connection has the concrete ConnectionMsSql type, so its list parameter helper is
			// called directly, without the cast that GetByIds needs.
			cmd = connection.GetCommand(commandText);
			// This helper takes the parameter name before the list, the reverse of the argument
			// order that AddIdListParameter uses elsewhere in the class.
			connection.AddIntListParameter(cmd, "@phaseIds", idList);

			// The returned adapter is not stored in the shared field, so this query never becomes
			// the target of Save.
			connection.GetSPTableEtDataAdapter(cmd, ref table, false);
			// The DataView has no sort or row filter set, so it shows the rows in the order the
			// table holds them.
			return new DataView(table);
		}

		/// <summary>
		/// Loads phases from PHASE_BY_COM_ID with job and client columns for one company id, or
		/// with no WHERE when the id is not positive. Any exception is logged and turned into null,
		/// while GetForDashboard logs and rethrows.
		/// </summary>
		public static Phase_Table GetByCompanyId(int companyId, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject is null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			var commandText = string.Empty;
			DbCommand cmd;
			SP_DataTable table = null;

			try
			{
				// The {0} slot receives the WHERE clause only when companyId > 0, through the If
				// extension. The parameter is always added further down, because the function
				// argument uses it too.
				commandText = string.Format(@"SELECT Phase.PHASE_ID
                                              ,Phase.PHASE_NM
                                              ,Phase.PHASE_INDEX
                                              ,Phase.PHASE_PHASE
                                              ,Phase.COM_ID
                                              ,Phase.PHASE_UG_SAVE_PATH
                                              ,Phase.PHASE_UG_PART_NAME
                                              ,Phase.PHASE_SYN_SAVE_PATH
                                              ,Phase.PHASE_SYN_PART_NAME
                                              ,Phase.PHASE_START_TIMING
                                              ,Phase.PHASE_END_TIMING
                                              ,Phase.PHASE_QTY
                                              ,Phase.PHASE_SENT
                                              ,Phase.PHASE_DONE
                                              ,Phase.PHASE_REMAINING_TIME
                                              ,Phase.CREATED_AT
                                              ,Phase.UPDATED_AT
                                              ,Phase.PHASE_UG_VERSION
                                              ,Phase.PHASE_SYN_VERSION
                                              ,Phase.PHASE_CADNIG_CREATED_AT
                                              ,Phase.PHASE_CADNING_CREATED_VERSION
                                              ,Phase.DWG_ID
                                              ,Phase.PHASE_6_DRAWING
                                              ,Phase.PHASE_FAN_AXIS_HEIGHT
                                              ,Phase.PHASE_IDC_GEN
                                              ,Phase.PHASE_FAS_ID
                                              ,Phase.PHASE_INDEX_DWG
                                              ,Phase.PHASE_WEIGHT
                                              ,Phase.EMP_ID
                                              ,Phase.ETG_ID
                                              ,Phase.ETG_NM
                                              ,Phase.EMP_NM
                                              ,Phase.STA_NM
                                              ,Phase.STA_CO
                                              ,Phase.EMP_ID_Holder
                                              ,Phase.EMPH_NM
                                              ,Phase.EMPH_INI
                                              ,Phase.ACT_ID
                                              ,Phase.CRAFT_ID
                                              ,Phase.TSK_ACT_TIME
                                              ,Phase.TSK_ACT_DURATION
                                              ,Phase.TSK_PRV_TIME
                                              ,Phase.TSK_PRV_DURATION
                                              ,Phase.TSK_TH_TIME
                                              ,Phase.TSK_TH_DURATION
                                              ,Phase.PHASE_LENGTH
                                              ,Phase.PHASE_AREA
                                              ,Phase.JOB_ID
                                              ,Phase.JOB_NUMBER
                                              ,Phase.CLI_NAME
                                        FROM PHASE_BY_COM_ID(@COM_ID) Phase {0}", "WHERE Phase.COM_ID = @COM_ID".If(companyId > 0)
				);

				// The command is built on cnxObject from the formatted text, and @COM_ID is bound
				// to it on the next line.
				cmd = cnxObject.GetCommand(commandText);

				cnxObject.AddIntParameter(cmd, "@COM_ID", companyId);

				// Success makes this query the one Save writes through, replacing any adapter left
				// by an earlier load.
				adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
				return new Phase_Table(table);
			}
			catch (Exception exp)
			{
				// The exception is logged with an empty message, and null then tells the caller
				// the load failed.
				Log.WriteLog(exp, message: string.Empty);
				return null;
			}
		}

		/// <summary>
		/// Loads dashboard phases for a date range, optionally limited to one project. Unlike
		/// GetByCompanyId, failures are logged and then rethrown.
		/// </summary>
		public static Phase_Table GetForDashboard(int companyId, DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject is null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			var commandText = string.Empty;
			DbCommand cmd;
			SP_DataTable table = null;

			try
			{
				// The function receives @COM_ID, @START_DATE and @END_DATE in that order, and all
				// three are bound below whatever companyId is. Only the WHERE on P.COM_ID depends
				// on companyId being positive.
				commandText = string.Format(@"SELECT P.PHASE_ID
											, P.PHASE_INDEX
											, P.PHASE_PHASE
											, P.PHASE_NM
											, P.COM_ID
											, P.PHASE_UG_SAVE_PATH
											, P.PHASE_UG_PART_NAME
											, P.PHASE_SYN_SAVE_PATH
											, P.PHASE_SYN_PART_NAME
											, P.PHASE_START_TIMING
											, P.PHASE_END_TIMING
											, P.PHASE_QTY
											, P.PHASE_SENT
											, P.PHASE_DONE
											, P.PHASE_REMAINING_TIME
											, P.PHASE_UG_VERSION
											, P.PHASE_SYN_VERSION
											, P.PHASE_CADNIG_CREATED_AT
											, P.PHASE_CADNING_CREATED_VERSION
											, P.DWG_ID
											, P.PHASE_6_DRAWING
											, P.PHASE_FAN_AXIS_HEIGHT
											, P.PHASE_IDC_GEN
											, P.PHASE_FAS_ID
											, P.PHASE_INDEX_DWG
											, P.PHASE_WEIGHT
											, P.PHASE_LENGTH
											, P.PHASE_AREA
											, P.EMP_ID		
											, P.ETG_ID
											, P.ETG_NM
											, P.EMP_NM
											, P.STA_NM
											, P.STA_CO
											, P.EMP_ID_Holder
											, P.EMPH_NM
											, P.EMPH_INI
											, P.ACT_ID
											, P.CRAFT_ID
											, P.TSK_ACT_TIME
											, P.TSK_ACT_DURATION
											, P.TSK_PRV_TIME
											, P.TSK_PRV_DURATION
											, P.TSK_TH_TIME
											, P.TSK_TH_DURATION	
											, P.PHASE_TSK_PROD		
											, P.PHASE_TSK_CUT
											, P.PHASE_TSK_ALP
											, P.PHASE_TSK_PLI
											, P.PHASE_TSK_PAINT
											, P.PHASE_TSK_PACK
											, P.PHASE_NEST_TSK_NESTING
											, P.PHASE_NEST_TSK_CUT
											, P.JOB_NUMBER
											, P.DWG_NM
											, P.CLI_NAME
											, P.CPY_NAME
											, P.CPY_CO
											, P.COM_PRY
											, P.COM_NAME
											, P.JALON_1
											, P.JALON_2
											, P.JALON_3
											, P.JALON_4
											, P.JALON_5
											, P.JALON_6
											, P.JALON_7
											, P.JALON_8
											, P.JALON_9
											, P.JALON_10
											, P.JALON_11
											, P.JALON_12
											, P.JALON_13
											, P.JALON_14
											, P.JALON_15
											, P.JALON_16
                                            , P.PARENT_PHASE_ID
                                    FROM dbo.PHASE_FOR_DASHBOARD(@COM_ID, @START_DATE, @END_DATE) P {0}", "WHERE P.COM_ID = @COM_ID".If(companyId > 0)
				);

				cmd = cnxObject.GetCommand(commandText);
				// Only the date part is sent: a start of 14:30 is sent as midnight of that day,
				// and so is the end date.
				cnxObject.AddDateParameter(cmd, "@START_DATE", startDate.Date);
				// A range from Monday 09:00 to Friday 17:00 goes out as Monday 00:00 and Friday
				// 00:00, so whether phases later on Friday are included depends on how the
				// function compares against that midnight.
				cnxObject.AddDateParameter(cmd, "@END_DATE", endDate.Date);
				cnxObject.AddIntParameter(cmd, "@COM_ID", companyId);

				adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table, false);
				return new Phase_Table(table);
			}
			catch (Exception exp)
			{
				Log.WriteLog(exp, message: string.Empty);
				// After logging, the original exception reaches the caller unchanged. A caller
				// that also logs will record it twice.
				throw;
			}
		}

		/// <summary>
		/// Builds the stored procedure command used for deletions. PHASE_ID is bound to the row's
		/// Original version because a deleted DataRow exposes no Current version.
		/// </summary>
		private static DbCommand GetSaveCommand()
		{
			// A new command is built on the main connection at each call, so each Save attaches a
			// fresh object to the adapter.
			DbCommand saveCom = ConnexionManager.PlmMain.GetCommand("PRC_PhaseDelete");
			// With CommandType.StoredProcedure, the text above is taken as a procedure name and
			// not as SQL to parse.
			saveCom.CommandType = CommandType.StoredProcedure;
			// The string "PHASE_ID" after the type names the DataTable column that supplies the
			// value, so each deleted row supplies its own PHASE_ID to @PHASE_ID.
			ConnexionManager.PlmMain.AddParameter(saveCom, "@PHASE_ID", DbType.Int32, "PHASE_ID", DataRowVersion.Original);
			return saveCom;
		}

		/// <summary>
		/// Returns raw ventilation data with optional filters. The clause for company, project list
		/// or counter list is appended only when its argument is positive or non-empty, and its
		/// parameter is added under the same condition. Any exception returns null.
		/// </summary>
		public static DataTable GetPhaseVentilationInfos(int cpyId, HashSet<int> comIds, HashSet<int> cntIds = null)
		{
			SP_DataTable table = null;
			try
			{
				// All columns are appended in one concatenation. The last one, JOB_START_TIMING,
				// has no newline of its own, and the FROM append supplies it.
				string sSqlCommand = "";
				sSqlCommand += "" +
							 "SELECT Phase.PHASE_ID" + Environment.NewLine +
							 "      ,Phase.PHASE_NM" + Environment.NewLine +
							 "      ,Phase.PHASE_INDEX" + Environment.NewLine +
							 "      ,Phase.PHASE_PHASE" + Environment.NewLine +
							 "      ,Phase.COM_ID" + Environment.NewLine +
							 "      ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine +
							 "      ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine +
							 "      ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine +
							 "      ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine +
							 "      ,Phase.PHASE_START_TIMING" + Environment.NewLine +
							 "      ,Phase.PHASE_END_TIMING" + Environment.NewLine +
							 "      ,Phase.PHASE_QTY" + Environment.NewLine +
							 "      ,Phase.PHASE_SENT" + Environment.NewLine +
							 "      ,Phase.PHASE_DONE" + Environment.NewLine +
							 "      ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine +
							 "      ,Phase.CREATED_AT" + Environment.NewLine +
							 "      ,Phase.UPDATED_AT" + Environment.NewLine +
							 "      ,Phase.PHASE_UG_VERSION" + Environment.NewLine +
							 "      ,Phase.PHASE_SYN_VERSION" + Environment.NewLine +
							 "      ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine +
							 "      ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine +
							 "      ,Phase.DWG_ID" + Environment.NewLine +
							 "      ,Phase.PHASE_6_DRAWING" + Environment.NewLine +
							 "      ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine +
							 "      ,Phase.PHASE_IDC_GEN" + Environment.NewLine +
							 "      ,Phase.PHASE_FAS_ID" + Environment.NewLine +
							 "      ,Phase.PHASE_INDEX_DWG" + Environment.NewLine +
							 "      ,Phase.PHASE_WEIGHT" + Environment.NewLine +
							 "      ,Phase.EMP_ID" + Environment.NewLine +
							 "      ,Phase.ETG_ID" + Environment.NewLine +
							 "      ,Phase.ETG_NM" + Environment.NewLine +
							 "      ,Phase.EMP_NM" + Environment.NewLine +
							 "      ,Phase.STA_NM" + Environment.NewLine +
							 "      ,Phase.STA_CO" + Environment.NewLine +
							 "      ,Phase.EMP_ID_Holder" + Environment.NewLine +
							 "      ,Phase.EMPH_NM" + Environment.NewLine +
							 "      ,Phase.EMPH_INI" + Environment.NewLine +
							 "      ,Phase.ACT_ID" + Environment.NewLine +
							 "      ,Phase.CRAFT_ID" + Environment.NewLine +
							 "      ,Phase.TSK_ACT_TIME" + Environment.NewLine +
							 "      ,Phase.TSK_ACT_DURATION" + Environment.NewLine +
							 "      ,Phase.TSK_PRV_TIME" + Environment.NewLine +
							 "      ,Phase.TSK_PRV_DURATION" + Environment.NewLine +
							 "      ,Phase.TSK_TH_TIME" + Environment.NewLine +
							 "      ,Phase.TSK_TH_DURATION" + Environment.NewLine +
							 "      ,Phase.COM_NAME" + Environment.NewLine +
							 "      ,Phase.COM_CO" + Environment.NewLine +
							 "      ,Phase.COM_PRY" + Environment.NewLine +
							 "      ,Phase.CLI_ID" + Environment.NewLine +
							 "      ,Phase.CLI_NAME" + Environment.NewLine +
							 "      ,Phase.CLI_MAIL" + Environment.NewLine +
							 "      ,Phase.JOB_ID" + Environment.NewLine +
							 "      ,Phase.JOB_CREATION" + Environment.NewLine +
							 "      ,Phase.JOB_LIVRAISON" + Environment.NewLine +
							 "      ,Phase.JOB_NUMBER" + Environment.NewLine +
							 "      ,Phase.JOB_END_TIMING" + Environment.NewLine +
							 "      ,Phase.JOB_START_TIMING" +
							 "";

				// PHASE_VENTILATION_INFOS is read with no arguments, so every filter comes from
				// the WHERE clauses appended below.
				sSqlCommand += "" + Environment.NewLine +
							  "FROM PHASE_VENTILATION_INFOS Phase" + Environment.NewLine;

				// The empty and null checks here must match the ones that add the parameters
				// below. Otherwise the SQL would name a parameter that was never supplied.
				var sClause = "WHERE ";
				// Clauses are written in this order: counters, then projects, then company.
				// sClause turns from WHERE into AND after the first one. For example, an empty
				// cntIds, comIds {3, 4} and cpyId 7 give WHERE COM_ID IN (@comIds) followed by AND
				// CPY_ID = @cpyId.
				if (cntIds != null && cntIds.Count > 0)
				{
					sSqlCommand += sClause + "Phase.CNT_ID IN (@cntIds)" + Environment.NewLine;
					sClause = "  AND ";
				}

				if (comIds != null && comIds.Count > 0)
				{
					sSqlCommand += sClause + "COM_ID IN (@comIds) " + Environment.NewLine;
					sClause = "  AND ";
				}

				// sClause needs no update after this one because it is the last possible clause.
				// When no filter applies, no WHERE is written and the whole source is returned.
				if (cpyId > 0)
				{
					sSqlCommand += sClause + "CPY_ID = @cpyId" + Environment.NewLine;
				}

				var cmd = ConnexionManager.PlmMain.GetCommand(sSqlCommand);

				if (cpyId > 0)
				{
					ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
				}
				if (comIds != null && comIds.Count > 0)
				{
					ConnexionManager.PlmMain.AddIdListParameter(cmd, comIds, "@comIds");
				}
				if (cntIds != null && cntIds.Count > 0)
				{
					ConnexionManager.PlmMain.AddIdListParameter(cmd, cntIds, "@cntIds");
				}

				// The shared adapter is set here too, so this ventilation query becomes the one
				// Save would use even though callers get a plain DataTable.
				adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
				// The SP_DataTable is returned as a DataTable and is not wrapped in Phase_Table
				// like the results of the other loaders.
				return table;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Totals two sums over OPERATION_ARTICLE_INFOS for one FAS_ID and returns them through out
		/// parameters. Rows with a CST_CODE in a fixed list are left out. There is no try, so
		/// database errors reach the caller.
		/// </summary>
		public static void GetPoidsSurfaceInPhase(int fasId, out double poids, out double surface)
		{
			// Both outs are set first because C# requires out parameters to be assigned before
			// return. They stay 0 when the reader yields no row.
			poids = 0;
			surface = 0;
			string sSqlCommand = "";

			// The batch zeroes @POIDS and @SURF. It then sets @POIDS to the sum of PDT_WEI times
			// PDT_QTY and @SURF to the plain sum of PDT_AREA, which is not multiplied by quantity.
			// Rows with weight 2.5 and quantity 4 plus weight 1 and quantity 3 give @POIDS 13.
			sSqlCommand += "" +
						  "declare @PDT_QTY INT 	" + Environment.NewLine +
						  "		, @PDT_WEI_TOT float" + Environment.NewLine +
						  "		, @POIDS float	" + Environment.NewLine +
						  "		, @SURF float" + Environment.NewLine +
						  "" + Environment.NewLine +
						  "set @POIDS=0" + Environment.NewLine +
						  "set @SURF=0" + Environment.NewLine +
						  "" + Environment.NewLine +
						  "select @POIDS=SUM(OP.PDT_WEI * OP.PDT_QTY)" + Environment.NewLine +
						  "      ,@SURF=SUM(OP.PDT_AREA)" + Environment.NewLine +
						  "FROM OPERATION_ARTICLE_INFOS OP" + Environment.NewLine;
			// The FAS_ID filter is a bound placeholder, set below as an Int32 parameter.
			sSqlCommand += "WHERE OP.FAS_ID = @FAS_ID" + Environment.NewLine;
			// Rows whose CST_CODE is in this fixed list are left out of both sums. Editing the
			// list changes every weight and area this method reports.
			sSqlCommand += @"              and OP.CST_CODE not in (
				'CST-514','CST-673','CST-559','CST-755','CST-202'
				,'CST-214','CST-204','CST-249','CST-278','CST-98'
				,'CST-280','CST-244','CST-207','CST-243','CST-619'
				)" + Environment.NewLine;
			// SUM over no rows gives NULL, which overwrites the initial 0. ISNULL here turns such
			// a NULL back into 0, so a FAS_ID with no matching rows returns 0 and 0.
			sSqlCommand += "select ISNULL(@POIDS, 0) as POIDS, ISNULL(@SURF, 0) as SURF" + Environment.NewLine;

			var cmd = ConnexionManager.PlmMain.GetCommand(sSqlCommand);
			ConnexionManager.PlmMain.AddParameter(cmd, "@FAS_ID", DbType.Int32, fasId);

			// The assigning SELECT in the batch returns no result set, so the reader's first
			// result set is this final SELECT. The using block disposes the reader even if a
			// conversion below throws.
			using (DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
			{
				// A single row is expected. If Read returns false, both outs keep their 0.
				if (reader.Read())
				{
					poids = Convert.ToDouble(reader["POIDS"]);
					surface = Convert.ToDouble(reader["SURF"]);
				}
			}
		}

		/// <summary>
		/// Builds the command that loads production phases for a list of ids. It does not run the
		/// command. On failure it logs and returns null, so callers must check the result.
		/// </summary>
		public static DbCommand GetCommandForIdList(List<int> idList)
		{
			// cmd stays null unless the try below completes, which is the null the summary tells
			// callers to check.
			DbCommand cmd = null;

			var commandText = string.Empty;
			commandText += "SELECT Phase.PHASE_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_INDEX" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_PHASE" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_NM" + Environment.NewLine;
			commandText += "      ,Phase.COM_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_START_TIMING" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_END_TIMING" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_QTY" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SENT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_DONE" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine;
			commandText += "      ,Phase.CREATED_AT" + Environment.NewLine;
			commandText += "      ,Phase.UPDATED_AT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_UG_VERSION" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_SYN_VERSION" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine;
			commandText += "      ,Phase.DWG_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_6_DRAWING" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_IDC_GEN" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_FAS_ID" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_INDEX_DWG" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_WEIGHT" + Environment.NewLine;
			commandText += "      ,Phase.EMP_ID" + Environment.NewLine;
			commandText += "      ,Phase.ETG_ID" + Environment.NewLine;
			commandText += "      ,Phase.ETG_NM" + Environment.NewLine;
			commandText += "      ,Phase.EMP_NM" + Environment.NewLine;
			commandText += "      ,Phase.STA_NM" + Environment.NewLine;
			commandText += "      ,Phase.STA_CO" + Environment.NewLine;
			commandText += "      ,Phase.EMP_ID_Holder" + Environment.NewLine;
			commandText += "      ,Phase.EMPH_NM" + Environment.NewLine;
			commandText += "      ,Phase.EMPH_INI" + Environment.NewLine;
			commandText += "      ,Phase.ACT_ID" + Environment.NewLine;
			commandText += "      ,Phase.CRAFT_ID" + Environment.NewLine;
			commandText += "      ,Phase.TSK_ACT_TIME" + Environment.NewLine;
			commandText += "      ,Phase.TSK_ACT_DURATION" + Environment.NewLine;
			commandText += "      ,Phase.TSK_PRV_TIME" + Environment.NewLine;
			commandText += "      ,Phase.TSK_PRV_DURATION" + Environment.NewLine;
			commandText += "      ,Phase.TSK_TH_TIME" + Environment.NewLine;
			commandText += "      ,Phase.TSK_TH_DURATION" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_LENGTH" + Environment.NewLine;
			commandText += "      ,Phase.PHASE_AREA" + Environment.NewLine;
			// This repeats Phase.DWG_ID from earlier in the list, so the result carries that value
			// in two columns.
			commandText += "      ,Phase.DWG_ID" + Environment.NewLine;
			commandText += "      ,Phase.JOB_ID" + Environment.NewLine;
			commandText += "      ,Phase.COM_NAME" + Environment.NewLine;
			commandText += "      ,Phase.COM_CO" + Environment.NewLine;
			commandText += "      ,Phase.COM_PRY" + Environment.NewLine;
			commandText += "      ,Phase.CPY_ID" + Environment.NewLine;
			commandText += "      ,Phase.CPY_NAME" + Environment.NewLine;
			commandText += "      ,Phase.CPY_CO" + Environment.NewLine;
			commandText += "      ,Phase.JOB_IDC_ID" + Environment.NewLine;
			commandText += "      ,Phase.CNT_ID" + Environment.NewLine;
			commandText += "      ,Phase.CNT_NAME" + Environment.NewLine;
			commandText += "      ,Phase.JALON_1" + Environment.NewLine;
			commandText += "      ,Phase.JALON_2" + Environment.NewLine;
			commandText += "      ,Phase.JALON_3" + Environment.NewLine;
			commandText += "      ,Phase.JALON_4" + Environment.NewLine;
			commandText += "      ,Phase.JALON_5" + Environment.NewLine;
			commandText += "      ,Phase.JALON_6" + Environment.NewLine;
			commandText += "      ,Phase.JALON_7" + Environment.NewLine;
			commandText += "      ,Phase.JALON_8" + Environment.NewLine;
			commandText += "      ,Phase.JALON_9" + Environment.NewLine;
			commandText += "      ,Phase.JALON_10" + Environment.NewLine;
			commandText += "      ,Phase.JALON_11" + Environment.NewLine;
			commandText += "      ,Phase.JALON_12" + Environment.NewLine;
			commandText += "      ,Phase.JALON_13" + Environment.NewLine;
			commandText += "      ,Phase.JALON_14" + Environment.NewLine;
			commandText += "      ,Phase.JALON_15" + Environment.NewLine;
			commandText += "      ,Phase.JALON_16" + Environment.NewLine;
			commandText += Environment.NewLine;
			// No newline is added after the FROM because nothing is appended to the text after it.
			commandText += "FROM dbo.PHASE_FOR_PRODUCTION_FROM_ID_LIST(@idList) Phase";

			try
			{
				// The command is created on ConnexionManager.Default, while the list parameter on
				// the next line is added through ConnexionManager.PlmMain cast to
				// ConnectionMsSqlBase. If PlmMain is not of that type, the cast throws and the
				// catch below logs it.
				DbCommand saveCom = ConnexionManager.Default.GetCommand(commandText);

				((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(saveCom, "@idList", idList.ToArray());

				// cmd is assigned only after the parameter is added, so a failure in either step
				// leaves cmd null.
				cmd = saveCom;
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex);
			}

			return cmd;
		}

		/// <summary>
		/// Loads the phases linked to the given bars with their job. The LEFT OUTER JOIN keeps
		/// phases without a job, and their Job columns come back as DBNull. Failures are logged and
		/// return null.
		/// </summary>
		public static Phase_Table GetPhasesAndJobs(HashSet<int> barIds, ConnectionFlavorBase cnxObject = null)
		{
			// The phase columns match those of GetForImport in the same order. The WS_JOB columns
			// come from the outer join written after the FROM.
			var commandText = string.Empty;
			commandText += "SELECT Phase.PHASE_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_NM" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_INDEX" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_PHASE" + Environment.NewLine;
			commandText += "       ,Phase.COM_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_START_TIMING" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_END_TIMING" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_QTY" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SENT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_DONE" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine;
			commandText += "       ,Phase.CREATED_AT" + Environment.NewLine;
			commandText += "       ,Phase.UPDATED_AT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_UG_VERSION" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SYN_VERSION" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine;
			commandText += "       ,Phase.DWG_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_6_DRAWING" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_IDC_GEN" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_FAS_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_INDEX_DWG" + Environment.NewLine;
			commandText += "       ,Phase.EMP_ID" + Environment.NewLine;
			commandText += "       ,Phase.ETG_ID" + Environment.NewLine;
			commandText += "       ,Phase.ETG_NM" + Environment.NewLine;
			commandText += "       ,Phase.EMP_NM" + Environment.NewLine;
			commandText += "       ,Phase.STA_NM" + Environment.NewLine;
			commandText += "       ,Phase.STA_CO" + Environment.NewLine;
			commandText += "       ,Phase.EMP_ID_Holder" + Environment.NewLine;
			commandText += "       ,Phase.EMPH_NM" + Environment.NewLine;
			commandText += "       ,Phase.EMPH_INI" + Environment.NewLine;
			commandText += "       ,Phase.ACT_ID" + Environment.NewLine;
			commandText += "       ,Phase.CRAFT_ID" + Environment.NewLine;
			commandText += "       ,Phase.TSK_ACT_TIME" + Environment.NewLine;
			commandText += "       ,Phase.TSK_ACT_DURATION" + Environment.NewLine;
			commandText += "       ,Phase.TSK_PRV_TIME" + Environment.NewLine;
			commandText += "       ,Phase.TSK_PRV_DURATION" + Environment.NewLine;
			commandText += "       ,Phase.TSK_TH_TIME" + Environment.NewLine;
			commandText += "       ,Phase.TSK_TH_DURATION" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_WEIGHT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_LENGTH" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_AREA" + Environment.NewLine;
			commandText += "       ,Job.JOB_ID" + Environment.NewLine;
			commandText += "       ,Job.JOB_NUMBER" + Environment.NewLine;
			commandText += "       ,Job.JOB_DATE_CREATION" + Environment.NewLine;
			commandText += "       ,Job.JOB_DATE_LIVRAISON_PREVUE" + Environment.NewLine;
			commandText += "       ,Job.JOB_DIAGONAL_PLAN" + Environment.NewLine;
			commandText += "       ,Job.JOB_PRY" + Environment.NewLine;
			commandText += "       ,Job.CLI_NAME" + Environment.NewLine;
			commandText += "       ,Job.COM_NAME" + Environment.NewLine;
			commandText += "       ,Job.JOB_START_TIMING" + Environment.NewLine;
			commandText += "       ,Job.JOB_END_TIMING" + Environment.NewLine;
			commandText += "       ,Job.JOB_DELAY" + Environment.NewLine;
			commandText += "       ,Job.JOB_DIAGONAL_FAB" + Environment.NewLine;
			// This last column has no newline of its own, and the next append supplies it before
			// the FROM.
			commandText += "       ,Job.JOB_USER_DEF_VAL1";
			commandText += Environment.NewLine;
			// The function receives the bar id set as one argument. The Phase alias lets the join
			// and the select list refer to its columns.
			commandText += "FROM [dbo].[PHASE_FOR_OPTI_CUT_PLAN](@barIds) Phase" + Environment.NewLine;
			// Each phase matches the WS_JOB rows whose JOB_ID equals its own. A phase whose JOB_ID
			// matches more than one row would appear once per match.
			commandText += "LEFT OUTER JOIN [dbo].[WS_JOB] Job ON Job.JOB_ID = Phase.JOB_ID" + Environment.NewLine;

			try
			{
				// If no connection is given, the main PLM connection is used.
				cnxObject = cnxObject is null ? ConnexionManager.PlmMain : cnxObject;

				SP_DataTable table = null;
				// The command is built on cnxObject, but the id list is added through PlmMain cast
				// to ConnectionMsSqlBase. An InvalidCastException from that cast is caught below
				// and returns null.
				DbCommand cmd = cnxObject.GetCommand(commandText);
				((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmd, barIds, "@barIds");

				adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
				// Success replaces the shared adapter, so this bar-based query becomes the one
				// Save writes through.
				return new Phase_Table(table);
			}
			catch (Exception exp)
			{
				Log.WriteLog(exp, message: string.Empty);
				return null;
			}
		}

		#endregion GetBy

		#endregion Get

		/// <summary>
		/// Builds, without running, the project query that GetByProjectIdAndJobId uses. It reads
		/// one project's phases from PHASE_BY_COM_ID and can add WS_JOB columns, a drawing filter
		/// and a job filter; jobId or dwgId at 0 or below turns the matching filter off. On failure
		/// it logs and returns null.
		/// </summary>
		public static DbCommand GetCommandByProjectId(
			int comId, int dwgId = -1,
			int jobId = -1, bool withInfos = false,
			ConnectionFlavorBase cnxObject = null)
		{
			var commandText = string.Empty;
			DbCommand cmd;

			commandText += "SELECT Phase.PHASE_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_NM" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_INDEX" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_PHASE" + Environment.NewLine;
			commandText += "       ,Phase.COM_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_START_TIMING" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_END_TIMING" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_QTY" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SENT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_DONE" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine;
			commandText += "       ,Phase.CREATED_AT" + Environment.NewLine;
			commandText += "       ,Phase.UPDATED_AT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_UG_VERSION" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_SYN_VERSION" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine;
			commandText += "       ,Phase.DWG_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_6_DRAWING" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_IDC_GEN" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_FAS_ID" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_INDEX_DWG" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_WEIGHT" + Environment.NewLine;
			commandText += "       ,Phase.EMP_ID" + Environment.NewLine;
			commandText += "       ,Phase.ETG_ID" + Environment.NewLine;
			commandText += "       ,Phase.ETG_NM" + Environment.NewLine;
			commandText += "       ,Phase.EMP_NM" + Environment.NewLine;
			commandText += "       ,Phase.STA_NM" + Environment.NewLine;
			commandText += "       ,Phase.STA_CO" + Environment.NewLine;
			commandText += "       ,Phase.EMP_ID_Holder" + Environment.NewLine;
			commandText += "       ,Phase.EMPH_NM" + Environment.NewLine;
			commandText += "       ,Phase.EMPH_INI" + Environment.NewLine;
			commandText += "       ,Phase.ACT_ID" + Environment.NewLine;
			commandText += "       ,Phase.CRAFT_ID" + Environment.NewLine;
			commandText += "       ,Phase.TSK_ACT_TIME" + Environment.NewLine;
			commandText += "       ,Phase.TSK_ACT_DURATION" + Environment.NewLine;
			commandText += "       ,Phase.TSK_PRV_TIME" + Environment.NewLine;
			commandText += "       ,Phase.TSK_PRV_DURATION" + Environment.NewLine;
			commandText += "       ,Phase.TSK_TH_TIME" + Environment.NewLine;
			commandText += "       ,Phase.TSK_TH_DURATION" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_LENGTH" + Environment.NewLine;
			commandText += "       ,Phase.PHASE_AREA" + Environment.NewLine;
			// This repeats Phase.DWG_ID from earlier in the list, so the result carries that value
			// in two columns.
			commandText += "       ,Phase.DWG_ID" + Environment.NewLine;
			commandText += "       ,Phase.JOB_ID" + Environment.NewLine;
			commandText += "       ,Phase.COM_NAME" + Environment.NewLine;
			commandText += "       ,Phase.COM_CO" + Environment.NewLine;
			commandText += "       ,Phase.COM_PRY" + Environment.NewLine;
			commandText += "       ,Phase.CPY_ID" + Environment.NewLine;
			commandText += "       ,Phase.CPY_NAME" + Environment.NewLine;
			commandText += "       ,Phase.CPY_CO" + Environment.NewLine;
			commandText += "       ,Phase.JOB_IDC_ID" + Environment.NewLine;
			commandText += "       ,Phase.CNT_ID" + Environment.NewLine;
			commandText += "       ,Phase.CNT_NAME" + Environment.NewLine;

			// withInfos controls both these Job columns and the LEFT OUTER JOIN below. The two
			// checks must stay in step, or the Job alias would be selected without being joined.
			if (withInfos)
			{
				// Job.COM_NAME and Job.JOB_ID share names with Phase columns selected above, so
				// with withInfos the result has two columns of each of those names.
				commandText += "       ,Job.COM_NAME" + Environment.NewLine;
				commandText += "       ,Job.JOB_ID" + Environment.NewLine;
				commandText += "       ,Job.CLI_NAME" + Environment.NewLine;
				commandText += "       ,Job.JOB_NUMBER" + Environment.NewLine;
				commandText += "       ,Job.JOB_START_TIMING" + Environment.NewLine;
				commandText += "       ,Job.JOB_END_TIMING" + Environment.NewLine;
			}

			// The JALON columns come after the optional Job block, so with withInfos their
			// positions in the result move six places later.
			commandText += "       ,Phase.JALON_1" + Environment.NewLine;
			commandText += "       ,Phase.JALON_2" + Environment.NewLine;
			commandText += "       ,Phase.JALON_3" + Environment.NewLine;
			commandText += "       ,Phase.JALON_4" + Environment.NewLine;
			commandText += "       ,Phase.JALON_5" + Environment.NewLine;
			commandText += "       ,Phase.JALON_6" + Environment.NewLine;
			commandText += "       ,Phase.JALON_7" + Environment.NewLine;
			commandText += "       ,Phase.JALON_8" + Environment.NewLine;
			commandText += "       ,Phase.JALON_9" + Environment.NewLine;
			commandText += "       ,Phase.JALON_10" + Environment.NewLine;
			commandText += "       ,Phase.JALON_11" + Environment.NewLine;
			commandText += "       ,Phase.JALON_12" + Environment.NewLine;
			commandText += "       ,Phase.JALON_13" + Environment.NewLine;
			commandText += "       ,Phase.JALON_14" + Environment.NewLine;
			commandText += "       ,Phase.JALON_15" + Environment.NewLine;
			commandText += "       ,Phase.JALON_16" + Environment.NewLine;
			commandText += Environment.NewLine;
			// @comId is the function's only argument and is always bound below, whatever the other
			// arguments are.
			commandText += "FROM PHASE_BY_COM_ID(@comId) Phase" + Environment.NewLine;

			if (withInfos)
			{
				commandText += "LEFT OUTER JOIN [dbo].[WS_JOB] Job ON Job.JOB_ID = Phase.JOB_ID" + Environment.NewLine;
			}

			// The drawing join and @dwgId are both controlled by dwgId > 0. Adding one without the
			// other would leave an unbound parameter or an unused one.
			if (dwgId > 0)
			{
				// This is an inner join, so with a drawing given, the only phases kept are those
				// that the drawing's DWG_IDC_PHASE points at.
				commandText += "INNER JOIN [dbo].[DWG] dwg ON dwg.DWG_IDC_PHASE = Phase.PHASE_ID" + Environment.NewLine;
				commandText += "WHERE dwg.DWG_ID = @dwgId" + Environment.NewLine;
			}
			// The job test is always written and @jobId is always bound. dwgId 0 with jobId -1
			// gives WHERE (@jobId <= 0 OR ...), which is true for every row. dwgId 12 with jobId 5
			// gives WHERE dwg.DWG_ID = @dwgId AND (...), which keeps job 5 only.
			commandText += (dwgId > 0 ? "  AND" : "WHERE") + " (@jobId <= 0 OR Phase.JOB_ID = @jobId)" + Environment.NewLine;

			try
			{
				if (cnxObject is null)
				{
					cnxObject = ConnexionManager.PlmMain;
				}

				// The three parameters are added through ConnexionManager.PlmMain even when a
				// different cnxObject built this command.
				cmd = cnxObject.GetCommand(commandText);

				ConnexionManager.PlmMain.AddIntParameter(cmd, "@comId", comId);

				ConnexionManager.PlmMain.AddIntParameter(cmd, "@jobId", jobId);

				if (dwgId > 0)
				{
					ConnexionManager.PlmMain.AddIntParameter(cmd, "@dwgId", dwgId);
				}

				return cmd;
			}
			catch (Exception exp)
			{
				Log.WriteLog(exp, message: string.Empty);
				// A null here reaches GetByProjectIdAndJobId, which passes it to
				// GetSPTableEtDataAdapter inside its own try.
				return null;
			}
		}

		/// <summary>
		/// Writes back to the database only the rows of tblPhase marked deleted, using the shared
		/// adapter. Some load method in this class must have run first so the adapter is set.
		/// Whichever query set it last is the one the adapter carries.
		/// </summary>
		public static void Save(Phase_Table tblPhase)
		{
			// The delete command is attached at save time because each load replaces the static
			// adapter and would drop a command attached earlier.
			adapter.DeleteCommand = GetSaveCommand();
			// When no load has set the shared adapter yet, the line above throws
			// NullReferenceException and this call is never reached.
			ConnexionManager.PlmMain.SaveTable(adapter, tblPhase);
		}

		/// <summary>
		/// Req sql ordo opération
		/// </summary>
		/// <param name="empId"></param>
		/// <param name="cpyId"></param>
		/// <returns></returns>
		public static DbCommand GetCommandForOperation(int empId, int cpyId = -1, ConnectionFlavorBase cnxObject = null)
		{
			// The command is built and returned without being run. GetPhaseForOperations is the
			// caller in this class that fills a table from it.
			DbCommand cmd;
			if (cnxObject is null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			string sSqlCommand = "";
			// Reads straight from [dbo].[PHASE] instead of a table-valued function, so every
			// listed column, JALON_1 to JALON_16 included, must exist on that source. As in
			// GetCommandForIdList, Phase.DWG_ID is selected twice.
			sSqlCommand += "SELECT Phase.PHASE_ID" + Environment.NewLine +
							"      ,Phase.PHASE_NM" + Environment.NewLine +
							"      ,Phase.PHASE_INDEX" + Environment.NewLine +
							"      ,Phase.PHASE_PHASE" + Environment.NewLine +
							"      ,Phase.COM_ID" + Environment.NewLine +
							"      ,Phase.PHASE_UG_SAVE_PATH" + Environment.NewLine +
							"      ,Phase.PHASE_UG_PART_NAME" + Environment.NewLine +
							"      ,Phase.PHASE_SYN_SAVE_PATH" + Environment.NewLine +
							"      ,Phase.PHASE_SYN_PART_NAME" + Environment.NewLine +
							"      ,Phase.PHASE_START_TIMING" + Environment.NewLine +
							"      ,Phase.PHASE_END_TIMING" + Environment.NewLine +
							"      ,Phase.PHASE_QTY" + Environment.NewLine +
							"      ,Phase.PHASE_SENT" + Environment.NewLine +
							"      ,Phase.PHASE_DONE" + Environment.NewLine +
							"      ,Phase.PHASE_REMAINING_TIME" + Environment.NewLine +
							"      ,Phase.CREATED_AT" + Environment.NewLine +
							"      ,Phase.UPDATED_AT" + Environment.NewLine +
							"      ,Phase.PHASE_UG_VERSION" + Environment.NewLine +
							"      ,Phase.PHASE_SYN_VERSION" + Environment.NewLine +
							"      ,Phase.PHASE_CADNIG_CREATED_AT" + Environment.NewLine +
							"      ,Phase.PHASE_CADNING_CREATED_VERSION" + Environment.NewLine +
							"      ,Phase.DWG_ID" + Environment.NewLine +
							"      ,Phase.PHASE_6_DRAWING" + Environment.NewLine +
							"      ,Phase.PHASE_FAN_AXIS_HEIGHT" + Environment.NewLine +
							"      ,Phase.PHASE_IDC_GEN" + Environment.NewLine +
							"      ,Phase.PHASE_FAS_ID" + Environment.NewLine +
							"      ,Phase.PHASE_INDEX_DWG" + Environment.NewLine +
							"      ,Phase.PHASE_WEIGHT" + Environment.NewLine +
							"      ,Phase.EMP_ID" + Environment.NewLine +
							"      ,Phase.ETG_ID" + Environment.NewLine +
							"      ,Phase.ETG_NM" + Environment.NewLine +
							"      ,Phase.EMP_NM" + Environment.NewLine +
							"      ,Phase.STA_NM" + Environment.NewLine +
							"      ,Phase.STA_CO" + Environment.NewLine +
							"      ,Phase.EMP_ID_Holder" + Environment.NewLine +
							"      ,Phase.EMPH_NM" + Environment.NewLine +
							"      ,Phase.EMPH_INI" + Environment.NewLine +
							"      ,Phase.ACT_ID" + Environment.NewLine +
							"      ,Phase.CRAFT_ID" + Environment.NewLine +
							"      ,Phase.TSK_ACT_TIME" + Environment.NewLine +
							"      ,Phase.TSK_ACT_DURATION" + Environment.NewLine +
							"      ,Phase.TSK_PRV_TIME" + Environment.NewLine +
							"      ,Phase.TSK_PRV_DURATION" + Environment.NewLine +
							"      ,Phase.TSK_TH_TIME" + Environment.NewLine +
							"      ,Phase.TSK_TH_DURATION" + Environment.NewLine +
							"      ,Phase.PHASE_LENGTH" + Environment.NewLine +
							"      ,Phase.PHASE_AREA" + Environment.NewLine +
							"      ,Phase.DWG_ID" + Environment.NewLine +
							"      ,Phase.JOB_ID" + Environment.NewLine +
							"      ,Phase.COM_NAME" + Environment.NewLine +
							"      ,Phase.COM_CO" + Environment.NewLine +
							"      ,Phase.COM_PRY" + Environment.NewLine +
							"      ,Phase.CPY_ID" + Environment.NewLine +
							"      ,Phase.CPY_NAME" + Environment.NewLine +
							"      ,Phase.CPY_CO" + Environment.NewLine +
							"      ,Phase.JOB_IDC_ID" + Environment.NewLine +
							"      ,Phase.CNT_ID" + Environment.NewLine +
							"      ,Phase.CNT_NAME" + Environment.NewLine +
							"      ,Phase.JALON_1" + Environment.NewLine +
							"      ,Phase.JALON_2" + Environment.NewLine +
							"      ,Phase.JALON_3" + Environment.NewLine +
							"      ,Phase.JALON_4" + Environment.NewLine +
							"      ,Phase.JALON_5" + Environment.NewLine +
							"      ,Phase.JALON_6" + Environment.NewLine +
							"      ,Phase.JALON_7" + Environment.NewLine +
							"      ,Phase.JALON_8" + Environment.NewLine +
							"      ,Phase.JALON_9" + Environment.NewLine +
							"      ,Phase.JALON_10" + Environment.NewLine +
							"      ,Phase.JALON_11" + Environment.NewLine +
							"      ,Phase.JALON_12" + Environment.NewLine +
							"      ,Phase.JALON_13" + Environment.NewLine +
							"      ,Phase.JALON_14" + Environment.NewLine +
							"      ,Phase.JALON_15" + Environment.NewLine +
							"      ,Phase.JALON_16" + Environment.NewLine +
							"" + Environment.NewLine +
							"FROM [dbo].[PHASE] Phase" + Environment.NewLine +
							"" + Environment.NewLine +
							"WHERE EMP_ID = @empId" + Environment.NewLine +
							"  AND (@cpyId <= 0 OR Phase.CPY_ID = @cpyId)";

			cmd = cnxObject.GetCommand(sSqlCommand);
			// Both parameters are added through ConnexionManager.PlmMain even when a different
			// cnxObject built the command.
			ConnexionManager.PlmMain.AddIntParameter(cmd, "@empId", empId);
			// A cpyId of 0 or below turns the company test off: -1 keeps every company for the
			// employee, and 3 keeps only CPY_ID 3. @empId has no such escape, so it always
			// filters.
			ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
			return cmd;
		}
	}
}
