/*
 * Builds SQL text for the manual production-feedback screens, runs it through the connection
 * manager and returns the rows as View_Feedback_Man_Table or DataTable, then adds helpers that
 * work on rows and views already loaded. Most public loaders are thin overloads that fill fixed
 * positions of the private GetFeedbackManTable, whose flags decide which stored fragments are
 * concatenated and which parameters are bound. The next and previous process subqueries come from
 * QueryPreviousProcess and QueryNextProcess, which GetFeedbackManTable, GetPreviousProcessWs and
 * GetNextProcessWs all use. Every call to GetSPTableEtDataAdapter here overwrites the one static
 * dataAdapter, and Save writes a table back through whatever adapter the latest such call left, so
 * the order of load and save calls matters. The Query*Dbstb methods only return SQL text for
 * callers to run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
	/// <summary>
	/// Declared static so the helpers in its last region can be extension methods on row
	/// collections and views; apart from the shared dataAdapter field it keeps no state between
	/// calls.
	/// </summary>
	public static class View_Feedback_Man_Factory
	{
		// Another version's names of the next-process table's piece and project-reference columns, which 053's analysis stock-tracking screen reads; GetNextProcessWs's columns are hidden strings here.
		public static string PieceIndexFieldName => throw new NotSupportedException("View_Feedback_Man_Factory.PieceIndexFieldName: no query here gives this column");
		public static string ReferenceAffaireFieldName => throw new NotSupportedException("View_Feedback_Man_Factory.ReferenceAffaireFieldName: no query here gives this column");
		/// <summary>
		/// Assigned by every method here that calls GetSPTableEtDataAdapter, whichever caller made
		/// that call, so it always holds the adapter of the latest such query. Save hands it to
		/// SaveTable, so a table saved after another load goes through that later load's adapter.
		/// </summary>
		private static DbDataAdapter dataAdapter;

        public static View_Feedback_Man_Table GetByMefID(int mefId, bool cncMode = false)
		{
            string strSQL = String.Empty;
            DbCommand dbCmd = null;

            // schedule manager (DisponibilityByForm)
            int withScheduling = 0;
            // hasScheduleManagement asks the module manager on every call, so the digit reflects
            // the modules loaded at the moment of the query, not when the table was first built.
            if (hasScheduleManagement()) withScheduling = 1;

            SP_DataTable pTable = null;

            strSQL += global::lm.iwe(1379227) + Environment.NewLine;
            strSQL += global::lm.iwe(1379188) + Environment.NewLine;
            strSQL += global::lm.iwe(1378388) + Environment.NewLine;
            strSQL += global::lm.iwe(1378326) + withScheduling.ToString() + String.Format(global::lm.iwe(1379271), cncMode ? 1 : 0) + Environment.NewLine;

			dbCmd = ConnexionManager.PlmMain.GetCommand(strSQL);
			ConnexionManager.PlmMain.AddParameter(dbCmd, "@MEFID", DbType.Int32, mefId);

			// pTable is filled through the ref argument, and the returned adapter replaces the
			// shared field, so a later Save targets this query.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref pTable);

            return new View_Feedback_Man_Table(pTable);
        }

		/// <summary>
		/// Return Table View_Feedback_Man for feedback man form initialization using cpyId
		/// </summary>
		public static View_Feedback_Man_Table GetByCpyId(int cpyId, bool cncMode = false)
		{
			// Follows the same shape as GetByMefID, but the scheduling state is bound as a boolean
			// parameter whose name is a stored fragment instead of being written into the text.
			// Only cncMode is formatted into the SQL, as 1 or 0, and cpyId is bound as @CPYID.
			string strSQL = String.Empty;
			DbCommand dbCmd = null;

            SP_DataTable pTable = null;

            strSQL += global::lm.iwe(1378968) + Environment.NewLine;
            strSQL += global::lm.iwe(1379006) + Environment.NewLine;
            strSQL += global::lm.iwe(1378841) + Environment.NewLine;
            strSQL += String.Format(global::lm.iwe(1378923), cncMode ? 1 : 0) + Environment.NewLine;

            dbCmd = ConnexionManager.PlmMain.GetCommand(strSQL);

			ConnexionManager.PlmMain.AddParameter(dbCmd, "@CPYID", DbType.Int32, cpyId);
			ConnexionManager.PlmMain.AddBooleanParameter(dbCmd, global::lm.iwe(1378869), hasScheduleManagement());

			// Replaces the shared dataAdapter in the same way as GetByMefID does.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref pTable);

            return new View_Feedback_Man_Table(pTable);
        }

		/// <summary>
		/// The only caller that passes skipPrefix true, so GetFeedbackManTable leaves out its whole
		/// prefix block. Every id is -1 and fullList is true, so no id-dependent fragment or
		/// conditional parameter is added. schedulingManagement is true, but its filter fragment
		/// also needs a positive aliasWsId, so only the boolean binding remains.
		/// </summary>
		public static View_Feedback_Man_Table GetForFeedbackManualEmpty(bool nextprevious, bool paramManageGuid = false, bool paramPreAssembly = false, bool paramPrepDegreeMgt = false, PreparationDegree paramDefaultPrepDegree = default(PreparationDegree), ProdPriorityMode paramProdPriorityMode = default(ProdPriorityMode), bool cncMode = false, bool paramSubContracting = false)
		{
			return GetFeedbackManTable(-1, -1, -1, -1, ProductionEntityType.All, -1, -1, -1, -1, -1, nextprevious, true, null, -1, false, null, -1, false, true, false, false, false,
				paramManageGuid, paramPreAssembly, paramPrepDegreeMgt, paramDefaultPrepDegree, paramProdPriorityMode, cncMode, true, false, -1, paramSubContracting);
		}

		/// <summary>
		/// Uses the global Param settings for GUID, pre-assembly, preparation degree, priority and
		/// phase handling. nextprevious is false and fullList is true. mefId has no condition of
		/// its own in GetFeedbackManTable: it is always bound as a parameter, and -1 is bound when
		/// it is omitted.
		/// </summary>
		public static View_Feedback_Man_Table GetForFormFeedbackManual(int cpyId, int mefId = -1)
		{
			return GetFeedbackManTable(cpyId, -1, mefId, -1, ProductionEntityType.All, -1, -1, -1, -1, -1, false, true, null, -1, false, null, -1, false, false, false, false, false,
				Param.GestionGuid, Param.bPreAssemblage, Param.PreparationDegreeManagement, Param.DefaultPreparationDegree, Param.ProdPriorityMode, false, true, Param.bPhase, -1, false);
		}

		/// <summary>
		/// The only overload that forwards loadExtendedData, withProjectCategory, handlingSlave and
		/// schedulingManagement from the caller. It also passes fullList false.
		/// </summary>
		public static View_Feedback_Man_Table GetForFormFeedbackWAPC(int cpyId, int wsId, int empId, bool nextprevious, int aliasWsId = -1, bool loadExtendedData = false, bool withGuidInfo = false, bool withProjectCategory = false, bool handlingSlave = false, bool paramManageGuid = false, bool paramPreAssembly = false, bool paramPrepDegreeMgt = false, PreparationDegree paramDefaultPrepDegree = default(PreparationDegree), ProdPriorityMode paramProdPriorityMode = default(ProdPriorityMode), bool cncMode = false, bool schedulingManagement = false, bool paramPhaseAndJob = false, bool paramSubContracting = false, ConnectionFlavorBase cnxObject = null)
		{
			ConnectionMsSqlBase cnxMsSql = null;
			// A non-null connection must be a ConnectionMsSqlBase, or the cast throws
			// InvalidCastException. A null connection stays null here, so GetFeedbackManTable
			// falls back to PlmMain.
			if (cnxObject != null)
			{
				cnxMsSql = (ConnectionMsSqlBase)cnxObject;
			}

			return GetFeedbackManTable(cpyId, wsId, -1, -1, ProductionEntityType.All, empId, -1, -1, -1, -1, nextprevious, false, null, -1, false, cnxMsSql, aliasWsId, loadExtendedData, false, withGuidInfo, withProjectCategory, handlingSlave,
				paramManageGuid, paramPreAssembly, paramPrepDegreeMgt, paramDefaultPrepDegree, paramProdPriorityMode, cncMode, schedulingManagement, paramPhaseAndJob, -1, paramSubContracting);
		}

		/// <summary>
		/// The only overload that forwards a process id set. Any non-null set, even an empty one,
		/// adds the process filter fragment in GetFeedbackManTable, and the set is always handed to
		/// AddIntListParameter. entityType decides which per-type sections are built.
		/// </summary>
		public static View_Feedback_Man_Table GetForFormFeedbackManual(int cpyId, int wsId, int empId, ProductionEntityType entityType, bool nextprevious, HashSet<int> pcsId = null, bool withChecking = false, ConnectionMsSql cnxObject = null, int wsAliasId = -1, bool paramManageGuid = false, bool paramPreAssembly = false, bool paramPrepDegreeMgt = false, PreparationDegree paramDefaultPrepDegree = default(PreparationDegree), ProdPriorityMode paramProdPriorityMode = default(ProdPriorityMode), bool paramPhaseAndJob = false, bool withGuidInfo = false)
		{
			return GetFeedbackManTable(cpyId, wsId, -1, -1, entityType, empId, -1, -1, -1, -1, nextprevious, false, pcsId, -1, withChecking, cnxObject, wsAliasId, false, false, withGuidInfo, false, false,
				paramManageGuid, paramPreAssembly, paramPrepDegreeMgt, paramDefaultPrepDegree, paramProdPriorityMode, false, true, paramPhaseAndJob, -1, false);
		}

		/// <summary>
		/// The overloads from here on differ only in which ids they pass. C# tells them apart by
		/// the count of int parameters and where entityType sits among them, so changing a
		/// parameter list can send existing calls to a different overload. All of them switch off
		/// the Param-driven options.
		/// </summary>
		public static View_Feedback_Man_Table GetForFormFeedbackManual(int cpyId, int mefId, int wsId, int empId, ProductionEntityType entityType, bool nextprevious, bool withChecking = false, ConnectionMsSql cnxObject = null)
		{
			return GetFeedbackManTable(cpyId, wsId, mefId, -1, entityType, empId, -1, -1, -1, -1, nextprevious, false, null, -1, withChecking, cnxObject, -1, false, false, false, false, false,
				false, false, false, default(PreparationDegree), default(ProdPriorityMode), false, true, false, -1, false);
		}

		/// <summary>
		/// pceId filters only when entityType is Part: its fragment and its parameter both require
		/// Part and a value above 0. For example, passing Assembly with pceId 42 binds nothing for
		/// 42 and adds no filter.
		/// </summary>
		public static View_Feedback_Man_Table GetForFormFeedbackManual(int cpyId, int empId, ProductionEntityType entityType, int pceId, bool nextprevious, bool withChecking = false, ConnectionMsSql cnxObject = null)
		{
			return GetFeedbackManTable(cpyId, -1, -1, -1, entityType, empId, -1, -1, -1, pceId, nextprevious, false, null, -1, withChecking, cnxObject, -1, false, false, false, false, false,
				false, false, false, default(PreparationDegree), default(ProdPriorityMode), false, true, false, -1, false);
		}

		/// <summary>
		/// dwgId and assId behave like pceId: each adds its fragment and binds its parameter only
		/// for Part with a positive value, and each one is checked on its own.
		/// </summary>
		public static View_Feedback_Man_Table GetForFormFeedbackManual(int cpyId, int empId, ProductionEntityType entityType, int dwgId, int assId, bool nextprevious, bool withChecking = false, ConnectionMsSql cnxObject = null)
		{
			return GetFeedbackManTable(cpyId, -1, -1, -1, entityType, empId, -1, dwgId, assId, -1, nextprevious, false, null, -1, withChecking, cnxObject, -1, false, false, false, false, false,
				false, false, false, default(PreparationDegree), default(ProdPriorityMode), false, true, false, -1, false);
		}

		/// <summary>
		/// Same as the overload above, plus wsId. A positive wsId changes the prefix fragments and
		/// is bound in every case.
		/// </summary>
		public static View_Feedback_Man_Table GetForFormFeedbackManual(int cpyId, int wsId, int empId, ProductionEntityType entityType, int dwgId, int assId, bool nextprevious, bool withChecking = false, ConnectionMsSql cnxObject = null)
		{
			return GetFeedbackManTable(cpyId, wsId, -1, -1, entityType, empId, -1, dwgId, assId, -1, nextprevious, false, null, -1, withChecking, cnxObject, -1, false, false, false, false, false,
				false, false, false, default(PreparationDegree), default(ProdPriorityMode), false, true, false, -1, false);
		}

		/// <summary>
		/// This is the only entry point that passes pdeKey1. Its filter fragment is added, and the
		/// parameter bound, only when the value is greater than 0. Keep these two conditions in
		/// mind if you change either of them.
		/// </summary>
		public static View_Feedback_Man_Table GetForFormFeedbackManual(int cpyId, int wsId, int empId, ProductionEntityType entityType, int pceId, int assId, int pdeKey1, bool nextprevious, bool withChecking = false, ConnectionMsSql cnxObject = null)
		{
			// assId and pceId keep the Part-only rule of the overloads above, so with any other
			// entity type only wsId, empId, cpyId and pdeKey1 shape the query.
			return GetFeedbackManTable(cpyId, wsId, -1, -1, entityType, empId, -1, -1, assId, pceId, nextprevious, false, null, pdeKey1, withChecking, cnxObject, -1, false, false, false, false, false,
				false, false, false, default(PreparationDegree), default(ProdPriorityMode), false, true, false, -1, false);
		}

		/// <summary>
		/// Fixes the entity type to Nesting, so only the nesting sections are built. nesId filters
		/// and is bound only when it is above 0; with 0 or -1 neither the nesting fragment nor its
		/// parameter is added.
		/// </summary>
		public static View_Feedback_Man_Table GetForNestingFeedbackManual(int mefId, int nesId, bool paramManageGuid = false, bool paramPreAssembly = false, bool paramPrepDegreeMgt = false, PreparationDegree paramDefaultPrepDegree = default(PreparationDegree), ProdPriorityMode paramProdPriorityMode = default(ProdPriorityMode))
		{
			return GetFeedbackManTable(-1, -1, mefId, nesId, ProductionEntityType.Nesting, -1, -1, -1, -1, -1, false, true, null, -1, false, null, -1, false, false, false, false, false,
				paramManageGuid, paramPreAssembly, paramPrepDegreeMgt, paramDefaultPrepDegree, paramProdPriorityMode, false, true, false, -1, false);
		}

		/// <summary>
		/// The only Nesting overload that passes a supplier id. When supId is above 0,
		/// GetFeedbackManTable adds its fragment and binds it; the default -1 adds neither.
		/// </summary>
		public static View_Feedback_Man_Table GetForNestingFeedbackManual(int mefId, int nesId, int wsId, int cpyId = -1, int supId = -1)
		{
			return GetFeedbackManTable(cpyId, wsId, mefId, nesId, ProductionEntityType.Nesting, -1, -1, -1, -1, -1, false, true, null, -1, false, null, -1, false, false, false, false, false,
				false, false, false, default(PreparationDegree), default(ProdPriorityMode), false, true, false, supId, false);
		}

		/// <summary>
		/// Bundle counterpart of the Nesting overload. nesId drives the bundle-specific fragment
		/// and the same nesId parameter, again only when it is above 0.
		/// </summary>
		public static View_Feedback_Man_Table GetForBundleFeedbackManual(int mefId, int nesId, int wsId, int cpyId = -1)
		{
			return GetFeedbackManTable(cpyId, wsId, mefId, nesId, ProductionEntityType.Bundle, -1, -1, -1, -1, -1, false, true, null, -1, false, null, -1, false, false, false, false, false,
				false, false, false, default(PreparationDegree), default(ProdPriorityMode), false, true, false, -1, false);
		}

		/// <summary>
		/// supId is nullable, so a lifted comparison picks the value. For null, 0 or -5 the
		/// comparison is false and -1 is passed; for 7 it passes 7 and GetFeedbackManTable adds the
		/// supplier filter.
		/// </summary>
		public static View_Feedback_Man_Table GetForPartFeedbackManual(int cpyId, int wsId, int mefId, int comId, int? supId = -1)
		{
			return GetFeedbackManTable(cpyId, wsId, mefId, -1, ProductionEntityType.Part, -1, comId, -1, -1, -1, false, true, null, -1, false, null, -1, false, false, false, false, false,
				Param.GestionGuid, Param.bPreAssemblage, false, Param.DefaultPreparationDegree, Param.ProdPriorityMode, false, true, false, supId > 0 ? supId.Value : -1, false);
		}

		/// <summary>
		/// Part view narrowed by up to four ids, each applied on its own when above 0. The
		/// preparation-degree columns stay off even though Param.DefaultPreparationDegree is still
		/// stored on the returned table.
		/// </summary>
		public static View_Feedback_Man_Table GetForPartFeedbackManual(int cpyId, int comId, int dwgId, int assId, int pceId)
		{
			return GetFeedbackManTable(cpyId, -1, -1, -1, ProductionEntityType.Part, -1, comId, dwgId, assId, pceId, false, true, null, -1, false, null, -1, false, false, false, false, false,
				Param.GestionGuid, Param.bPreAssemblage, false, Param.DefaultPreparationDegree, Param.ProdPriorityMode, false, true, false, -1, false);
		}

		/// <summary>
		/// Assembles one batch in a fixed order: an optional slave header, the prefix, the nesting,
		/// part and bundle sections chosen by entityType, the optional next and previous block, the
		/// main formatted select, then filter fragments. Each conditional parameter binding below
		/// follows the same condition as its fragment, so a change to one condition needs the
		/// matching change to the other. The loaded table then has nine columns made writable and
		/// gets the default preparation degree.
		/// </summary>
		private static View_Feedback_Man_Table GetFeedbackManTable(int cpyId, int wsId, int mefId, int nesId, ProductionEntityType entityType, int empId, int comId, int dwgId, int assId, int pceId, bool nextprevious, bool fullList, IEnumerable<int> pcsIds = null, int pdeKey1 = -1, bool withChecking = false, ConnectionMsSqlBase cnxObject = null, int aliasWsId = -1, bool loadExtendedData = false, bool skipPrefix = false, bool withGuidInfo = false, bool withProjectCategory = false, bool handlingSlave = false, bool manageGuid = false, bool preAssembly = false, bool prepDegreeMgt = false, PreparationDegree defaultPrepDegree = default(PreparationDegree), ProdPriorityMode prodPriorityMode = default(ProdPriorityMode), bool cncMode = false, bool schedulingManagement = true, bool phaseAndJob = false, int supId = -1, bool subContracting = false)
		{
			// All public overloads except the WAPC one pass a ConnectionMsSql or null, and null
			// falls back to the main PLM connection here.
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			// Spliced into the next and previous block several times, and passed to both process
			// builders, so every use of the name in one query stays the same.
			string viewName = global::lm.iwe(1379744);
			SP_DataTable pTable = null;
			string strSQL = string.Empty;

			// In slave mode, aliasLine is added twice around a middle fragment. When aliasWsId is
			// not above 0 it stays null, and C# concatenation treats null as empty, so both
			// insertions vanish.
			if (handlingSlave)
			{
				string aliasLine = null;
				if (aliasWsId > 0)
				{
					aliasLine = global::lm.iwe(1379595) + Environment.NewLine;
				}
				strSQL += global::lm.iwe(1379566) + aliasLine + global::lm.iwe(1379374) + aliasLine + global::lm.iwe(1380063) + Environment.NewLine;
			}
			// Always added, whatever the flags are.
			strSQL += global::lm.iwe(1379928) + Environment.NewLine;

			// Every caller except GetForFeedbackManualEmpty builds this prefix.
			if (!skipPrefix)
			{
				strSQL += global::lm.iwe(1381102) + Environment.NewLine;
				if (!handlingSlave)
				{
					// The workstation-specific format, which takes wsId as its second argument, is
					// used only when wsId is above 0 and aliasWsId is below 0. For example, wsId
					// 12 with aliasWsId -1 takes it, while wsId 12 with aliasWsId 5 or 0 takes the
					// generic format.
					if (entityType != ProductionEntityType.Nesting)
					{
						if (wsId > 0 && aliasWsId < 0)
						{
							strSQL += String.Format(global::lm.iwe(1381070), cncMode ? 1 : 0, wsId) + Environment.NewLine;
						}
						else
						{
							strSQL += String.Format(global::lm.iwe(1381795), cncMode ? 1 : 0) + Environment.NewLine;
						}
					}
					else
					{
						// Nesting uses its own pair of formats with the same choice, then adds an
						// alias-dependent fragment when wsId is above 0. Note that here aliasWsId
						// 0 counts as no alias, because that check is aliasWsId > 0.
						if (wsId > 0 && aliasWsId < 0)
						{
							strSQL += String.Format(global::lm.iwe(1381601), cncMode ? 1 : 0, wsId) + Environment.NewLine;
						}
						else
						{
							strSQL += String.Format(global::lm.iwe(1381457), cncMode ? 1 : 0) + Environment.NewLine;
						}
						if (wsId > 0)
						{
							if (aliasWsId > 0)
							{
								strSQL += global::lm.iwe(1385930) + Environment.NewLine;
							}
							else
							{
								strSQL += global::lm.iwe(1385874) + Environment.NewLine;
							}
						}
						strSQL += global::lm.iwe(1385806) + Environment.NewLine;
						if (wsId > 0 && aliasWsId < 0)
						{
							// The fixed 6 is the first format argument, the CNC flag the second,
							// and wsId, in the specific variant, the third.
							strSQL += String.Format(global::lm.iwe(1385797), 6, cncMode ? 1 : 0, wsId) + Environment.NewLine;
						}
						else
						{
							strSQL += String.Format(global::lm.iwe(1385663), 6, cncMode ? 1 : 0) + Environment.NewLine;
						}
					}
					// The integer 60 becomes the text "60" through string concatenation. The next
					// format line gets no newline, so whatever follows it continues on the same
					// line.
					strSQL += global::lm.iwe(1386455) + 60 + Environment.NewLine;
					strSQL += String.Format(global::lm.iwe(1386341), 15);
					// The cpyId fragment is added only for a positive id, but cpyId is still bound
					// as a parameter further down in every case.
					if (cpyId > 0)
					{
						strSQL += global::lm.iwe(1386000) + Environment.NewLine;
					}
					strSQL += global::lm.iwe(1386956) + Environment.NewLine;
					strSQL += global::lm.iwe(1386882) + Environment.NewLine;
					strSQL += global::lm.iwe(1386906) + Environment.NewLine;
					// The slave branch has no counterpart to this workstation block.
					if (wsId > 0)
					{
						strSQL += global::lm.iwe(1386853) + Environment.NewLine;
						if (aliasWsId > 0)
						{
							strSQL += global::lm.iwe(1386875) + Environment.NewLine;
						}
						else
						{
							strSQL += global::lm.iwe(1386766) + Environment.NewLine;
						}
					}
				}
				else
				{
					// Slave mode uses a fixed sequence that ignores wsId, aliasWsId and
					// entityType. It shares the 60 and 15 values, the cpyId rule and three
					// trailing fragments with the non-slave path.
					strSQL += global::lm.iwe(1386725) + Environment.NewLine;
					strSQL += global::lm.iwe(1388312) + Environment.NewLine;
					strSQL += global::lm.iwe(1388478) + Environment.NewLine;
					strSQL += global::lm.iwe(1387627) + Environment.NewLine;
					strSQL += global::lm.iwe(1387964) + Environment.NewLine;
					strSQL += global::lm.iwe(1387078) + Environment.NewLine;
					strSQL += global::lm.iwe(1389303) + Environment.NewLine;
					strSQL += global::lm.iwe(1387332) + Environment.NewLine;
					strSQL += global::lm.iwe(1387942) + Environment.NewLine;
					strSQL += global::lm.iwe(1389290) + Environment.NewLine;
					strSQL += global::lm.iwe(1386613) + Environment.NewLine;
					strSQL += global::lm.iwe(1389143) + Environment.NewLine;
					strSQL += global::lm.iwe(1387187) + 60 + Environment.NewLine;
					strSQL += String.Format(global::lm.iwe(1386341), 15);
					if (cpyId > 0)
					{
						strSQL += global::lm.iwe(1386000) + Environment.NewLine;
					}
					strSQL += global::lm.iwe(1386956) + Environment.NewLine;
					strSQL += global::lm.iwe(1386882) + Environment.NewLine;
					strSQL += global::lm.iwe(1386906) + Environment.NewLine;
					strSQL += global::lm.iwe(1389901) + Environment.NewLine;
					strSQL += global::lm.iwe(1389865) + Environment.NewLine;
					strSQL += global::lm.iwe(1389795) + Environment.NewLine;
					strSQL += global::lm.iwe(1389755) + Environment.NewLine;
				}
			}

			// Built for All and Nesting. loadExtendedData both adds lines and chooses between
			// alternative fragments inside this section.
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Nesting)
			{
				strSQL += global::lm.iwe(1390561) + Environment.NewLine;
				if (loadExtendedData)
				{
					strSQL += global::lm.iwe(1425689) + Environment.NewLine;
				}
				strSQL += global::lm.iwe(1426833) + Environment.NewLine;
				strSQL += global::lm.iwe(1427928) + Environment.NewLine;
				strSQL += global::lm.iwe(1429385) + Environment.NewLine;
				// Three separate cncMode choices, each picking between two fragments, are joined
				// with fixed pieces into a single line.
				strSQL += global::lm.iwe(1429515) + (cncMode ? global::lm.iwe(1430347) : global::lm.iwe(1430395))
					+ global::lm.iwe(1430308) + (cncMode ? global::lm.iwe(1430211) : global::lm.iwe(1430267))
					+ global::lm.iwe(1430095) + (cncMode ? global::lm.iwe(1431465) : global::lm.iwe(1431539))
					+ global::lm.iwe(1431826) + Environment.NewLine;
				if (loadExtendedData)
				{
					strSQL += global::lm.iwe(1431767) + Environment.NewLine;
				}
				else
				{
					strSQL += global::lm.iwe(1431730) + Environment.NewLine;
				}
				// No newline is written until the closing fragment, so the optional extended and
				// CNC fragments land on the same line.
				strSQL += global::lm.iwe(1431684);
				if (loadExtendedData)
				{
					strSQL += global::lm.iwe(1433310);
				}
				if (cncMode)
				{
					strSQL += global::lm.iwe(1434035);
				}
				strSQL += global::lm.iwe(1433886) + Environment.NewLine;
				strSQL += global::lm.iwe(1433842) + Environment.NewLine;
				// The fixed 2 is the only format argument of this fragment.
				strSQL += String.Format(global::lm.iwe(1435570), 2) + Environment.NewLine;
				strSQL += global::lm.iwe(1436320) + Environment.NewLine;
			}

			// Added for any entity type and in slave mode as well, whenever preAssembly is set.
			if (preAssembly)
			{
				strSQL += global::lm.iwe(1439071) + Environment.NewLine;
			}

			// Skipped in slave mode. preAssembly adds one more fragment inside it, in addition to
			// the one above.
			if (!handlingSlave)
			{
				strSQL += global::lm.iwe(1440237) + Environment.NewLine;
				strSQL += global::lm.iwe(1439768) + Environment.NewLine;
				if (preAssembly)
				{
					strSQL += global::lm.iwe(1440662) + Environment.NewLine;
				}
				strSQL += global::lm.iwe(1409054) + Environment.NewLine;
			}

			// Built for All and Part. The null locals stay null when their flag is off, and
			// concatenation turns them into nothing.
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Part)
			{
				string projectCategorySelect = withProjectCategory ? global::lm.iwe(1410245) : global::lm.iwe(1410350);
				string projectCategoryJoin = withProjectCategory ? global::lm.iwe(1410211) : string.Empty;
				string guidSource = global::lm.iwe(1410110);
				string guidColumns = null;
				string phaseColumns = null;
				string phaseJoin = null;
				// Extended for a positive aliasWsId, but used only in the manageGuid join further
				// down, so it has no effect when GUID handling is off.
				string aliasFilter = global::lm.iwe(1410072);
				if (aliasWsId > 0)
				{
					aliasFilter += global::lm.iwe(1410071);
				}
				// guidSource must be replaced before it is spliced into the next line, so this
				// block has to stay above it.
				if (manageGuid)
				{
					strSQL += global::lm.iwe(1411038) + Environment.NewLine;
					guidSource = global::lm.iwe(1410613);
				}
				strSQL += global::lm.iwe(1410584) + guidSource + global::lm.iwe(1411581) + Environment.NewLine;
				if (manageGuid)
				{
					strSQL += global::lm.iwe(1413030);
					guidColumns = global::lm.iwe(1413011);
				}
				if (phaseAndJob)
				{
					strSQL += global::lm.iwe(1412973);
					phaseColumns = global::lm.iwe(1412912);
					phaseJoin = global::lm.iwe(1412839) + Environment.NewLine;
					phaseJoin += global::lm.iwe(1412793) + Environment.NewLine;
				}
				strSQL += global::lm.iwe(1412759) + Environment.NewLine;
				strSQL += global::lm.iwe(1412693);
				// The same separator fragment sits between the pieces whether they are filled or
				// empty. With withProjectCategory, manageGuid and phaseAndJob all off, the
				// category select takes its alternative fragment, and the join, GUID and phase
				// pieces add nothing.
				strSQL += global::lm.iwe(1412695) + projectCategorySelect + global::lm.iwe(1414440) + guidColumns + global::lm.iwe(1414341) + phaseColumns
					+ global::lm.iwe(1414312) + projectCategoryJoin + global::lm.iwe(1414341) + phaseJoin + global::lm.iwe(1415445) + Environment.NewLine;
				if (manageGuid)
				{
					// Reuses phaseColumns and phaseJoin, so phase data appears in the GUID join
					// only when phaseAndJob is also set.
					strSQL += global::lm.iwe(1415356) + aliasFilter + global::lm.iwe(1415935) + phaseColumns + global::lm.iwe(1418656) + phaseJoin + global::lm.iwe(1419843) + Environment.NewLine;
				}
				if (withGuidInfo)
				{
					strSQL += global::lm.iwe(1420573) + Environment.NewLine;
				}
				if (prepDegreeMgt)
				{
					strSQL += global::lm.iwe(1421077) + Environment.NewLine;
				}
				if (preAssembly)
				{
					strSQL += global::lm.iwe(1421888) + Environment.NewLine;
				}
			}

			// Built for All and Bundle. loadExtendedData picks two extended fragments, or a single
			// plain one.
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Bundle)
			{
				strSQL += global::lm.iwe(1423034) + Environment.NewLine;
				if (loadExtendedData)
				{
					strSQL += global::lm.iwe(1423772) + Environment.NewLine;
					strSQL += global::lm.iwe(1459051) + Environment.NewLine;
				}
				else
				{
					strSQL += global::lm.iwe(1462194) + Environment.NewLine;
				}
			}

			// Builds the previous and next process data for the view named above. Both builders
			// get a view name, so their inline cpyId, empId and cncMode format is skipped, and
			// only wsId and aliasWsId shape their filter lists.
			if (nextprevious)
			{
				strSQL += global::lm.iwe(1463232) + viewName + global::lm.iwe(1463042) + Environment.NewLine;
				strSQL += global::lm.iwe(1468400) + Environment.NewLine;
				// pcsId is passed as -1, so the builder adds no process filter; with wsId 0 or
				// less its filter list is empty and no filter fragment is added.
				strSQL += QueryPreviousProcess(cpyId, empId, wsId, -1, aliasWsId, global::lm.iwe(1466453), cncMode);
				strSQL += global::lm.iwe(1467814) + viewName + global::lm.iwe(1467802) + Environment.NewLine;
				strSQL += global::lm.iwe(1467761) + Environment.NewLine;
				// traceability is passed as false so that the view-name branch applies; the
				// traceability fragment belongs to GetNextProcessWs.
				strSQL += QueryNextProcess(cpyId, empId, wsId, false, -1, aliasWsId, global::lm.iwe(1466453), cncMode);
				strSQL += global::lm.iwe(1466424) + viewName + global::lm.iwe(1466387) + Environment.NewLine;
				strSQL += global::lm.iwe(1466986) + Environment.NewLine;
				strSQL += global::lm.iwe(1466913) + Environment.NewLine;
				strSQL += global::lm.iwe(1466575) + Environment.NewLine;
				strSQL += global::lm.iwe(1466566) + Environment.NewLine;
				strSQL += global::lm.iwe(1467328) + Environment.NewLine;
				strSQL += global::lm.iwe(1467238) + Environment.NewLine;
				strSQL += global::lm.iwe(1466700) + viewName + global::lm.iwe(1466683) + Environment.NewLine;
				strSQL += global::lm.iwe(1466628) + Environment.NewLine;
				strSQL += global::lm.iwe(1467230) + Environment.NewLine;
				strSQL += global::lm.iwe(1466575) + Environment.NewLine;
				strSQL += global::lm.iwe(1467552) + Environment.NewLine;
				strSQL += global::lm.iwe(1467484) + Environment.NewLine;
				strSQL += global::lm.iwe(1467238) + Environment.NewLine;
				strSQL += global::lm.iwe(1467131) + viewName + global::lm.iwe(1467041) + Environment.NewLine;
				strSQL += global::lm.iwe(1467709) + Environment.NewLine;
				strSQL += global::lm.iwe(1467623) + Environment.NewLine;
				strSQL += global::lm.iwe(1466575) + Environment.NewLine;
				strSQL += global::lm.iwe(1467552) + Environment.NewLine;
				strSQL += global::lm.iwe(1462895) + Environment.NewLine;
				strSQL += global::lm.iwe(1462842) + Environment.NewLine;
				strSQL += global::lm.iwe(1467058) + Environment.NewLine;
				// This is the only place where the subContracting argument has any effect. The
				// main select further down checks Param.SubContracting instead.
				if (subContracting)
				{
					strSQL += global::lm.iwe(1468313);
				}
				strSQL += global::lm.iwe(1469126) + viewName + global::lm.iwe(1469114) + Environment.NewLine;
				strSQL += global::lm.iwe(1473765);
				strSQL += global::lm.iwe(1443097) + viewName + global::lm.iwe(1443065) + Environment.NewLine;
				strSQL += global::lm.iwe(1449262) + Environment.NewLine;
				strSQL += global::lm.iwe(1449222) + Environment.NewLine;
				strSQL += global::lm.iwe(1448612) + Environment.NewLine;
				strSQL += global::lm.iwe(1448626) + Environment.NewLine;
				strSQL += global::lm.iwe(1443036) + Environment.NewLine;
				strSQL += global::lm.iwe(1387942) + Environment.NewLine;
				strSQL += global::lm.iwe(1473768) + Environment.NewLine;
				strSQL += global::lm.iwe(1473771) + Environment.NewLine;
				strSQL += global::lm.iwe(1448520) + Environment.NewLine;
				strSQL += global::lm.iwe(1448538) + Environment.NewLine;
				strSQL += global::lm.iwe(1442850) + Environment.NewLine;
				strSQL += global::lm.iwe(1445498) + Environment.NewLine;
				strSQL += global::lm.iwe(1469022) + Environment.NewLine;
				strSQL += global::lm.iwe(1468990) + Environment.NewLine;
				strSQL += global::lm.iwe(1448498) + Environment.NewLine;
				strSQL += global::lm.iwe(1449443) + Environment.NewLine;
				strSQL += global::lm.iwe(1449414) + Environment.NewLine;
				strSQL += global::lm.iwe(1449428) + Environment.NewLine;
				strSQL += global::lm.iwe(1449401) + viewName + global::lm.iwe(1449361) + Environment.NewLine;
				strSQL += global::lm.iwe(1449340) + Environment.NewLine;
				strSQL += global::lm.iwe(1448721) + Environment.NewLine;
				strSQL += global::lm.iwe(1448655) + Environment.NewLine;
				strSQL += global::lm.iwe(1442989) + Environment.NewLine;
				strSQL += global::lm.iwe(1442962) + Environment.NewLine;
				strSQL += global::lm.iwe(1445452) + Environment.NewLine;
				strSQL += global::lm.iwe(1448750) + Environment.NewLine;
				strSQL += global::lm.iwe(1451910) + Environment.NewLine;
				strSQL += Environment.NewLine;
			}

			// From here on the main select is built for every combination of flags.
			strSQL += global::lm.iwe(1451889) + Environment.NewLine;
			strSQL += global::lm.iwe(1451778) + Environment.NewLine;
			strSQL += global::lm.iwe(1451683) + viewName + global::lm.iwe(1451629) + Environment.NewLine;
			strSQL += global::lm.iwe(1449222) + Environment.NewLine;

			// A positive aliasWsId swaps the workstation source and adds alias columns to the main
			// format. Otherwise aliasColumns is an empty string.
			string wsSource = global::lm.iwe(1452390);
			string aliasColumns = "";
			if (aliasWsId > 0)
			{
				strSQL += global::lm.iwe(1452412) + Environment.NewLine;
				wsSource = global::lm.iwe(1452355);
				aliasColumns = global::lm.iwe(1452383);
			}

			string slaveSelect = global::lm.iwe(1455362);
			if (handlingSlave)
			{
				slaveSelect = global::lm.iwe(1455362);
			}
			// slaveJoin and slaveGroup switch to their slave variants when handlingSlave is set;
			// the GUID block below can override them again.
			string slaveJoin = global::lm.iwe(1455332);
			if (handlingSlave)
			{
				slaveJoin = global::lm.iwe(1455320);
			}
			string slaveGroup = global::lm.iwe(1455117);
			if (handlingSlave)
			{
				slaveGroup = global::lm.iwe(1456096);
			}
			string guidSelect = global::lm.iwe(1456031);
			string guidJoin = global::lm.iwe(1455986);
			string guidFilter = global::lm.iwe(1455917);
			// GUID handling overrides the slave pieces only for All and Part. In slave mode the
			// select and join are replaced a second time with two-line variants, so the order of
			// these assignments matters.
			if (manageGuid)
			{
				if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Part)
				{
					slaveSelect = global::lm.iwe(1457480);
					slaveJoin = global::lm.iwe(1457287);
					if (handlingSlave)
					{
						slaveSelect = global::lm.iwe(1457152) + Environment.NewLine;
						slaveSelect += global::lm.iwe(1491857) + Environment.NewLine;
						slaveJoin = global::lm.iwe(1491494) + Environment.NewLine;
						slaveJoin += global::lm.iwe(1492247) + Environment.NewLine;
					}
					slaveGroup = global::lm.iwe(1492934);
					guidSelect = global::lm.iwe(1495219);
					guidJoin = global::lm.iwe(1495896);
					guidFilter = global::lm.iwe(1496560);
				}
			}

			// Both column lists come from format fragments with fixed numeric arguments, and they
			// fill positions 1 and 2 of the main format.
			string sizeColumns = String.Format(global::lm.iwe(1496488), 13);
			string typeColumns = String.Format(global::lm.iwe(1496424), 14, 196622, 131086, 65550);
			// The main format takes twelve arguments, from 0 to 11, followed directly by "1" or
			// "0" from fullList and a closing fragment. For example, fullList true writes the
			// character '1' right after the formatted text, with no separator. Both conditional
			// pieces depend on the global Param.SubContracting.
			strSQL = strSQL
				+ String.Format(global::lm.iwe(1496117), wsSource, sizeColumns, typeColumns, slaveSelect, slaveJoin, slaveGroup, guidSelect, guidJoin, aliasColumns,
					StringExtensions.If(global::lm.iwe(1498791), Param.SubContracting), StringExtensions.If(global::lm.iwe(1498761), Param.SubContracting), guidFilter)
				+ (fullList ? '1' : '0').ToString()
				+ global::lm.iwe(1498720);

			// Exactly one of the two closing fragments is added, depending on handlingSlave.
			if (!handlingSlave)
			{
				strSQL += global::lm.iwe(1498692) + Environment.NewLine;
			}
			else
			{
				strSQL += global::lm.iwe(1498633) + Environment.NewLine;
			}
			// Added only when the next and previous block was built, so the two stay paired.
			if (nextprevious)
			{
				strSQL += global::lm.iwe(1499598) + Environment.NewLine;
			}
			strSQL += global::lm.iwe(1499782) + Environment.NewLine;

			// The nesting part of the select applies to All and Nesting. Any ProdPriorityMode
			// other than the default adds a priority fragment here, and more priority fragments at
			// the end.
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Nesting)
			{
				strSQL += global::lm.iwe(1499751);
				if (!handlingSlave)
				{
					strSQL += global::lm.iwe(1505736) + Environment.NewLine;
				}
				else
				{
					strSQL += global::lm.iwe(1505583) + Environment.NewLine;
					strSQL += global::lm.iwe(1505423) + Environment.NewLine;
				}
				if (loadExtendedData)
				{
					strSQL += global::lm.iwe(1506259);
				}
				if (prodPriorityMode != default(ProdPriorityMode))
				{
					strSQL += global::lm.iwe(1506141) + Environment.NewLine;
				}
			}
			else
			{
				// The alternative for Part, Bundle and Assembly. loadExtendedData adds one
				// fragment here, with no other variants.
				strSQL += global::lm.iwe(1505965);
				if (loadExtendedData)
				{
					strSQL += global::lm.iwe(1474561) + Environment.NewLine;
				}
			}
			strSQL += global::lm.iwe(1475577) + Environment.NewLine;

			// Builds the Part columns. guidInfoColumns starts as one fragment or empty, and
			// manageGuid adds three lines; with withGuidInfo false and manageGuid true it holds
			// just those three.
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Part)
			{
				string guidInfoColumns = withGuidInfo ? global::lm.iwe(1475546) + Environment.NewLine : string.Empty;
				if (manageGuid)
				{
					guidInfoColumns += global::lm.iwe(1475360) + Environment.NewLine;
					guidInfoColumns += global::lm.iwe(1475267) + Environment.NewLine;
					guidInfoColumns += global::lm.iwe(1475195) + Environment.NewLine;
				}
				string categoryColumns = withProjectCategory ? global::lm.iwe(1475823) : global::lm.iwe(1476075);
				string prepDegreeColumns = prepDegreeMgt ? global::lm.iwe(1475658) : global::lm.iwe(1475690);
				string prepDegreeColumns2 = prepDegreeMgt ? global::lm.iwe(1476561) : global::lm.iwe(1476604);
				string phaseJobColumns = null;
				if (phaseAndJob)
				{
					// phaseJobColumns starts as null; the first += makes it the fragment's text,
					// because null plus a string gives that string.
					phaseJobColumns += global::lm.iwe(1476631) + Environment.NewLine;
					phaseJobColumns += global::lm.iwe(1477522) + Environment.NewLine;
					phaseJobColumns += global::lm.iwe(1477344) + Environment.NewLine;
					phaseJobColumns += global::lm.iwe(1477258) + Environment.NewLine;
				}
				// Uses the same separator fragment as the Part section above between its pieces,
				// and pieces that are switched off add nothing.
				strSQL += global::lm.iwe(1477206) + categoryColumns + global::lm.iwe(1414341) + prepDegreeColumns + global::lm.iwe(1414341)
					+ prepDegreeColumns2 + global::lm.iwe(1414341) + guidInfoColumns + global::lm.iwe(1414341) + phaseJobColumns;
			}
			else
			{
				strSQL += global::lm.iwe(1480224);
			}
			strSQL += global::lm.iwe(1481262) + Environment.NewLine;

			// Each of these paired choices always adds exactly one of two fragments, so the query
			// keeps the same shape for every entity type.
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Bundle)
			{
				strSQL += global::lm.iwe(1481271);
			}
			else
			{
				strSQL += global::lm.iwe(1482849);
			}
			strSQL += global::lm.iwe(1483423) + Environment.NewLine;
			strSQL += global::lm.iwe(1483337) + Environment.NewLine;

			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Assembly)
			{
				strSQL += global::lm.iwe(1483308) + Environment.NewLine;
				strSQL += global::lm.iwe(1484253) + Environment.NewLine;
			}
			else
			{
				strSQL += global::lm.iwe(1484107) + Environment.NewLine;
				strSQL += global::lm.iwe(1484079) + Environment.NewLine;
			}
			// Like the main format, this depends on Param.SubContracting, not on the
			// subContracting argument.
			strSQL += String.Format(global::lm.iwe(1484033), StringExtensions.If(global::lm.iwe(1484656), Param.SubContracting));

			// aliasWsId above 0 adds two fragments, otherwise one. The matching parameter is bound
			// only when wsId is also above 0.
			if (aliasWsId > 0)
			{
				strSQL += global::lm.iwe(1484598);
				strSQL += global::lm.iwe(1484530);
			}
			else
			{
				strSQL += global::lm.iwe(1484446);
			}
			if (nextprevious)
			{
				strSQL += global::lm.iwe(1484331) + Environment.NewLine;
				strSQL += global::lm.iwe(1485304) + Environment.NewLine;
				strSQL += global::lm.iwe(1485242) + Environment.NewLine;
			}
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Nesting)
			{
				strSQL += global::lm.iwe(1485124);
			}
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Part)
			{
				strSQL += global::lm.iwe(1484878) + Environment.NewLine;
				if (withGuidInfo)
				{
					strSQL += global::lm.iwe(1485822) + Environment.NewLine;
				}
			}
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Bundle)
			{
				strSQL += global::lm.iwe(1485674) + Environment.NewLine;
			}
			if (manageGuid && (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Part))
			{
				strSQL += global::lm.iwe(1485585);
			}
			else
			{
				strSQL += global::lm.iwe(1487555);
			}
			if (entityType == ProductionEntityType.All || entityType == ProductionEntityType.Assembly)
			{
				strSQL += global::lm.iwe(1487934) + Environment.NewLine;
				strSQL += global::lm.iwe(1487894) + Environment.NewLine;
				strSQL += global::lm.iwe(1488788) + Environment.NewLine;
			}
			if (prodPriorityMode != default(ProdPriorityMode))
			{
				strSQL += global::lm.iwe(1488697) + Environment.NewLine;
				strSQL += global::lm.iwe(1488694) + Environment.NewLine;
				strSQL += global::lm.iwe(1488651) + Environment.NewLine;
				strSQL += global::lm.iwe(1488569) + Environment.NewLine;
				strSQL += global::lm.iwe(1489105) + Environment.NewLine;
			}
			// Any non-null collection adds this fragment, including an empty HashSet. Only null
			// leaves it out.
			if (pcsIds != null)
			{
				strSQL += global::lm.iwe(1489053) + Environment.NewLine;
			}
			strSQL += global::lm.iwe(1490627) + Environment.NewLine;
			// The filter is added only when pdeKey1 is above 0, the same condition that binds the
			// parameter. Callers other than the pdeKey1 overload pass -1.
			if (pdeKey1 > 0)
			{
				strSQL += global::lm.iwe(1490511) + Environment.NewLine;
			}
			// The nesting-id fragment is tied to the entity type: Nesting and Bundle each have
			// their own, and both need nesId above 0, which is the same rule as the nesId binding
			// below.
			if (entityType == ProductionEntityType.Nesting && nesId > 0)
			{
				strSQL += global::lm.iwe(1490441) + Environment.NewLine;
			}
			if (entityType == ProductionEntityType.Bundle && nesId > 0)
			{
				strSQL += global::lm.iwe(1524162) + Environment.NewLine;
			}
			// Each Part id adds its own fragment independently, so any mix of comId, dwgId, assId
			// and pceId above 0 combines.
			if (entityType == ProductionEntityType.Part)
			{
				if (comId > 0 || dwgId > 0 || assId > 0 || pceId > 0)
				{
					if (comId > 0)
					{
						strSQL += global::lm.iwe(1524008) + Environment.NewLine;
					}
					if (dwgId > 0)
					{
						strSQL += global::lm.iwe(1523946) + Environment.NewLine;
					}
					if (assId > 0)
					{
						strSQL += global::lm.iwe(1523863) + Environment.NewLine;
					}
					if (pceId > 0)
					{
						strSQL += global::lm.iwe(1523739) + Environment.NewLine;
					}
				}
			}
			// The scheduling fragment needs both the flag and a positive alias id; the boolean
			// itself is bound in every case.
			if (schedulingManagement && aliasWsId > 0)
			{
				strSQL += global::lm.iwe(1524642);
			}
			if (supId > 0)
			{
				strSQL += global::lm.iwe(1524597);
			}
			strSQL += global::lm.iwe(1524567) + Environment.NewLine;

			// Seven parameters are bound in every case: the scheduling flag, cpyId, wsId, the
			// process id list, mefId, empId and the entity type. The rest are bound under the same
			// conditions that added their fragments above, so a parameter is never left without
			// the fragment that uses it.
			DbCommand dbCmd = cnxObject.GetCommand(strSQL);
			cnxObject.AddBooleanParameter(dbCmd, global::lm.iwe(1524445), schedulingManagement);
			cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1524368), cpyId);
			cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1524271), wsId);
			if (wsId > 0 && aliasWsId > 0)
			{
				cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1524244), aliasWsId);
			}
			cnxObject.AddIntListParameter(dbCmd, global::lm.iwe(1525234), pcsIds);
			cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1525165), mefId);
			cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1525125), empId);
			// The enum is bound as its underlying int value.
			cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1525085), (int)entityType);
			if (nesId > 0)
			{
				if (entityType == ProductionEntityType.Nesting || entityType == ProductionEntityType.Bundle)
				{
					cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1525047), nesId);
				}
			}
			if (entityType == ProductionEntityType.Part && comId > 0)
			{
				cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1525017), comId);
			}
			if (entityType == ProductionEntityType.Part && dwgId > 0)
			{
				cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1524968), dwgId);
			}
			if (entityType == ProductionEntityType.Part && assId > 0)
			{
				cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1524813), assId);
			}
			if (entityType == ProductionEntityType.Part && pceId > 0)
			{
				cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1524747), pceId);
			}
			if (pdeKey1 > 0)
			{
				cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1525732), pdeKey1);
			}
			if (supId > 0)
			{
				cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1525708), supId);
			}
			// Allows 180 seconds instead of the provider default.
			dbCmd.CommandTimeout = 180;

			// Replaces the shared dataAdapter with the one for this query; pTable is filled
			// through the ref argument.
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref pTable, true, false);

			// The nine columns are looked up by name. DataColumnCollection returns null for a name
			// the result lacks, and reading ReadOnly on that null throws, so every flag and entity
			// combination must return all nine columns.
			pTable.Columns[global::lm.iwe(1526387)].ReadOnly = false;
			pTable.Columns[global::lm.iwe(1526309)].ReadOnly = false;
			pTable.Columns[global::lm.iwe(1526288)].ReadOnly = false;
			pTable.Columns[global::lm.iwe(1537196)].ReadOnly = false;
			pTable.Columns[global::lm.iwe(1537214)].ReadOnly = false;
			pTable.Columns[global::lm.iwe(1538348)].ReadOnly = false;
			pTable.Columns[global::lm.iwe(1538272)].ReadOnly = false;
			pTable.Columns[global::lm.iwe(1538154)].ReadOnly = false;
			pTable.Columns[global::lm.iwe(1538121)].ReadOnly = false;

			// Stores the caller's default preparation degree on the table, even for overloads that
			// turn preparation-degree management off.
			return new View_Feedback_Man_Table(pTable) { DefaultPreparationDegree = defaultPrepDegree };
		}

		#region Shipping

		/// <summary>
		/// Falls back to PlmMain when no connection is given.
		/// </summary>
		public static View_Feedback_Man_Table GetByCarIdForShipping(int cpyId, string preQuery = null, ConnectionMsSql cnxObject = null, bool cncMode = false)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			string strSQL = String.Empty;
			DbCommand dbCmd = null;

			// schedule manager (DisponibilityByForm)
			int withScheduling = 0;
			// Evaluated on each call, then bound as an int 0 or 1.
			if (hasScheduleManagement()) withScheduling = 1;

			SP_DataTable pTable = null;

			// preQuery is inserted unchanged between two fragments; null adds nothing. The SQL
			// text it carries runs in the same batch.
			strSQL = global::lm.iwe(1516584) + preQuery + String.Format(global::lm.iwe(1517358), cncMode ? 1 : 0);

			dbCmd = cnxObject.GetCommand(strSQL);
			// Binds the scheduling value, cpyId and four fixed values under a mix of literal and
			// stored names. GetViewFbkManForShipping binds the same values in the same order.
			cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1516695), withScheduling);
			cnxObject.AddIntParameter(dbCmd, "@CPYID", cpyId);
			cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1516658), -1);
			cnxObject.AddIntParameter(dbCmd, "@OPERATIONFLAG", 2);
			cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1516624), -1);
			cnxObject.AddIntParameter(dbCmd, "@MCHFLG", 15);

			dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref pTable);

			return new View_Feedback_Man_Table(pTable);
		}

		/// <summary>
		/// Always runs on PlmMain. Any exception while building or running the command is caught
		/// and turned into a null return, so callers must handle null.
		/// </summary>
		public static View_Feedback_Man_Table GetViewFbkManForShipping(int cpyId, IEnumerable<SqlDataRecord> inParts, bool cncMode = false)
		{
			DbCommand dbCmd = null;

			View_Feedback_Man_Table viewFeedbackManTable;

			int withScheduling = 0;
			SP_DataTable pTable = null;

			try
			{
				string strSQL = String.Format(global::lm.iwe(1518950), cncMode ? 1 : 0);

				dbCmd = ConnexionManager.PlmMain.GetCommand(strSQL);
				ConnexionManager.PlmMain.AddIntParameter(dbCmd, global::lm.iwe(1519960), withScheduling);
				ConnexionManager.PlmMain.AddIntParameter(dbCmd, "@CPYID", cpyId);
				ConnexionManager.PlmMain.AddIntParameter(dbCmd, global::lm.iwe(1519887), -1);
				ConnexionManager.PlmMain.AddIntParameter(dbCmd, "@OPERATIONFLAG", 2);
				ConnexionManager.PlmMain.AddIntParameter(dbCmd, global::lm.iwe(1519834), -1);
				ConnexionManager.PlmMain.AddIntParameter(dbCmd, "@MCHFLG", 15);
				// A table-valued parameter: each SqlDataRecord in inParts must match the columns
				// of the dbo.TbSingleReferenceArray type on the server.
				ConnexionManager.PlmMain.AddTableParameter(dbCmd, "@ExtUnits", inParts, "dbo.TbSingleReferenceArray");

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref pTable);

				viewFeedbackManTable = new View_Feedback_Man_Table(pTable);
			}
			catch
			{
				viewFeedbackManTable = null;
			}

			return viewFeedbackManTable;
		}

		#endregion

		#region Guid Assembly

		/// <summary>
		/// pcsId and currentJobId are formatted straight into the SQL text with no parameters;
		/// pcsId fills two placeholders. Because both are ints, only digits and a minus sign can
		/// reach the text.
		/// </summary>
		public static DataTable GetGuidAssemblyDetailForProcessing(int pcsId, int currentJobId = -1, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			string strSQL = null;
			DbCommand cmd = null;
			SP_DataTable dt = null;

			strSQL = string.Format(global::lm.iwe(1519715), pcsId, currentJobId, pcsId);

			cmd = cnxObject.GetCommand(strSQL);
			// Like the other loaders, this replaces the shared dataAdapter, so Save would then
			// target this detail query.
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

			return dt;
		}

		/// <summary>
		/// Same as the assembly detail above, but the format takes four values, with pcsId and
		/// currentJobId each filling two placeholders.
		/// </summary>
		public static DataTable GetGuidSubAssemblyDetailForProcessing(int pcsId, int currentJobId = -1, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			string strSQL = null;
			DbCommand cmd = null;
			SP_DataTable dt = null;

			strSQL = string.Format(global::lm.iwe(1556486), pcsId, currentJobId, pcsId, currentJobId);

			cmd = cnxObject.GetCommand(strSQL);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

			return dt;
		}

		#endregion

        /// <summary>
        /// Builds a batch around QueryPreviousProcess using the view name held in viewName, inserts
        /// the entity assignment SQL from Production_Entity_Factory in the middle and its join at
        /// the end, and loads the result with a 300 second timeout.
        /// </summary>
        public static DataTable GetPreviousProcessWs(int cpyId, int empId, int wsId, int pcsId = -1, ConnectionMsSql cnxObject = null, int aliasWsId = -1, bool cncMode = false)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string viewName = global::lm.iwe(1561856);

            SP_DataTable pTable = null;
            string strSQL = string.Empty;
            DbCommand dbCmd = null;

            strSQL += global::lm.iwe(1562696) + viewName + global::lm.iwe(1562656) + Environment.NewLine;
            strSQL += global::lm.iwe(1563626) + Environment.NewLine;
			// viewFeedbackMan is null here, so the builder writes cpyId, empId and the CNC flag
			// into the SQL itself, and adds the pcsId and wsId filters when those values are
			// positive.
			strSQL += QueryPreviousProcess(cpyId, empId, wsId, pcsId, aliasWsId, null, cncMode);
            strSQL += global::lm.iwe(1561830) + viewName + global::lm.iwe(1562333) + Environment.NewLine;
            strSQL += global::lm.iwe(1572022) + Environment.NewLine;
            strSQL += global::lm.iwe(1540392) + Environment.NewLine;
            strSQL += global::lm.iwe(1563360) + Environment.NewLine;
            strSQL += global::lm.iwe(1540266) + Environment.NewLine;
            strSQL += global::lm.iwe(1569568) + Environment.NewLine;
            strSQL += global::lm.iwe(1569934) + Environment.NewLine;
            strSQL += global::lm.iwe(1571350) + viewName + global::lm.iwe(1572319) + Environment.NewLine;
            strSQL += global::lm.iwe(1572203) + Environment.NewLine;
            strSQL += global::lm.iwe(1572112) + Environment.NewLine;
            strSQL += global::lm.iwe(1563360) + Environment.NewLine;
            strSQL += global::lm.iwe(1563576) + Environment.NewLine;
            strSQL += global::lm.iwe(1563469) + Environment.NewLine;
            strSQL += global::lm.iwe(1569934) + Environment.NewLine;
            strSQL += global::lm.iwe(1540189) + viewName + global::lm.iwe(1542833) + Environment.NewLine;
            strSQL += global::lm.iwe(1570908) + Environment.NewLine;
            strSQL += global::lm.iwe(1571527) + Environment.NewLine;
            strSQL += global::lm.iwe(1563360) + Environment.NewLine;
            strSQL += global::lm.iwe(1565662) + Environment.NewLine;
            strSQL += global::lm.iwe(1565388) + Environment.NewLine;
            strSQL += global::lm.iwe(1565258) + Environment.NewLine;
            strSQL += global::lm.iwe(1569893) + Environment.NewLine;
            strSQL += global::lm.iwe(1570966) + Environment.NewLine;
            strSQL += global::lm.iwe(1562830) + Environment.NewLine;
            // The entity assignment SQL comes from Production_Entity_Factory, so changes there
            // change this query too.
            strSQL += Production_Entity_Factory.EntityAffectation();
            strSQL += global::lm.iwe(1563360) + Environment.NewLine;
            strSQL += global::lm.iwe(1542811) + Environment.NewLine;
            strSQL += global::lm.iwe(1563047) + Environment.NewLine;
            strSQL += global::lm.iwe(1562870) + Environment.NewLine;
            strSQL += global::lm.iwe(1542813) + Environment.NewLine;
            strSQL += global::lm.iwe(1542729) + Environment.NewLine;
            strSQL += global::lm.iwe(1566729) + Environment.NewLine;
            strSQL += global::lm.iwe(1567666) + Environment.NewLine;
            strSQL += global::lm.iwe(1565515) + Environment.NewLine;
            strSQL += global::lm.iwe(1565423) + Environment.NewLine;
            strSQL += global::lm.iwe(1571481) + Environment.NewLine;
            strSQL += global::lm.iwe(1571420) + Environment.NewLine;
            strSQL += global::lm.iwe(1543616) + Environment.NewLine;
            // The stored fragment passed to EntityAffectationJointure is the argument its join SQL
            // is built with.
            strSQL += Production_Entity_Factory.EntityAffectationJointure(global::lm.iwe(1543527));

            dbCmd = cnxObject.GetCommand(strSQL);
            dbCmd.CommandTimeout = 300;

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref pTable);

			return pTable;
		}

		/// <summary>
		/// Get next process workstations list
		/// </summary>
		public static DataTable GetNextProcessWs(int cpyId, int empId, int wsId, bool traceability = false, int pcsId = -1, ConnectionMsSql cnxObject = null, int aliasWsId = -1, bool cncMode = false)
        {
            // Falls back to PlmMain when no connection is given.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string viewName = global::lm.iwe(1544100);
            SP_DataTable pTable = null;

            string strSQL = string.Empty;
            DbCommand dbCmd = null;

			// Traceability first adds a setup block. cpyId is appended as text, and the pcsId
			// lines are added only when pcsId is above 0. For example, traceability with pcsId 0
			// writes just the cpyId line and the fixed trailing lines.
			if (traceability)
			{
                strSQL += global::lm.iwe(1544019) + viewName + global::lm.iwe(1543946) + Environment.NewLine;
                strSQL += global::lm.iwe(1545655) + Environment.NewLine;
                strSQL += global::lm.iwe(1545447) + Environment.NewLine;
                strSQL += global::lm.iwe(1545435) + Environment.NewLine;
                strSQL += global::lm.iwe(1545552) + Environment.NewLine;
                strSQL += global::lm.iwe(1545410) + Environment.NewLine;
                strSQL += global::lm.iwe(1545577) + Environment.NewLine;
                strSQL += global::lm.iwe(1545529) + Environment.NewLine;
                strSQL += global::lm.iwe(1543952) + cpyId.ToString() + Environment.NewLine;

                if (pcsId > 0)
                {
                	strSQL += global::lm.iwe(1545352) + Environment.NewLine;
                	strSQL += global::lm.iwe(1545357) + pcsId.ToString() + Environment.NewLine;
                }

                strSQL += global::lm.iwe(1545352) + Environment.NewLine;
                strSQL += global::lm.iwe(1545363) + Environment.NewLine;
                strSQL += global::lm.iwe(1545352) + Environment.NewLine;
                strSQL += global::lm.iwe(1545887) + Environment.NewLine;
			}

			strSQL += global::lm.iwe(1545851) + viewName + global::lm.iwe(1546991) + Environment.NewLine;
            strSQL += global::lm.iwe(1548924) + Environment.NewLine;
            // With traceability true, QueryNextProcess uses its traceability fragment instead of
            // the inline cpyId, empId and CNC format.
            strSQL += QueryNextProcess(cpyId, empId, wsId, traceability, pcsId, aliasWsId, null, cncMode);
            strSQL += global::lm.iwe(1547302) + viewName + global::lm.iwe(1547281) + Environment.NewLine;
            strSQL += global::lm.iwe(1548262) + Environment.NewLine;
            strSQL += global::lm.iwe(1550070) + Environment.NewLine;
            strSQL += global::lm.iwe(1547311) + Environment.NewLine;
            strSQL += global::lm.iwe(1547461) + Environment.NewLine;
            strSQL += global::lm.iwe(1547419) + Environment.NewLine;
            strSQL += global::lm.iwe(1550771) + Environment.NewLine;
            strSQL += global::lm.iwe(1550739) + viewName + global::lm.iwe(1550658) + Environment.NewLine;
            strSQL += global::lm.iwe(1546956) + Environment.NewLine;
            strSQL += global::lm.iwe(1546888) + Environment.NewLine;
            strSQL += global::lm.iwe(1547311) + Environment.NewLine;
            strSQL += global::lm.iwe(1547461) + Environment.NewLine;
            strSQL += global::lm.iwe(1550635) + Environment.NewLine;
            strSQL += global::lm.iwe(1550771) + Environment.NewLine;
            strSQL += global::lm.iwe(1549107) + viewName + global::lm.iwe(1549048) + Environment.NewLine;
            strSQL += global::lm.iwe(1549001) + Environment.NewLine;
            strSQL += global::lm.iwe(1550786) + Environment.NewLine;
            strSQL += global::lm.iwe(1547311) + Environment.NewLine;
            strSQL += global::lm.iwe(1547872) + Environment.NewLine;
            strSQL += global::lm.iwe(1547777) + Environment.NewLine;
            strSQL += global::lm.iwe(1550464) + Environment.NewLine;
            strSQL += global::lm.iwe(1552298) + Environment.NewLine;
            strSQL += global::lm.iwe(1546845) + Environment.NewLine;
            strSQL += global::lm.iwe(1547754) + Environment.NewLine;
            strSQL += Production_Entity_Factory.EntityAffectation();
            strSQL += global::lm.iwe(1545552) + Environment.NewLine;
            strSQL += global::lm.iwe(1549425) + Environment.NewLine;
            strSQL += global::lm.iwe(1549380) + Environment.NewLine;
            strSQL += global::lm.iwe(1550270) + Environment.NewLine;
            strSQL += global::lm.iwe(1550262) + Environment.NewLine;
            strSQL += global::lm.iwe(1550012) + Environment.NewLine;
            strSQL += global::lm.iwe(1549905) + Environment.NewLine;
            strSQL += global::lm.iwe(1550224) + Environment.NewLine;
            strSQL += global::lm.iwe(1550088) + Environment.NewLine;
            strSQL += global::lm.iwe(1550583) + Environment.NewLine;
            strSQL += global::lm.iwe(1550543) + Environment.NewLine;
            strSQL += global::lm.iwe(1547608) + Environment.NewLine;
            strSQL += global::lm.iwe(1547531) + Environment.NewLine;
            strSQL += global::lm.iwe(1547676) + Environment.NewLine;
            strSQL += Production_Entity_Factory.EntityAffectationJointure(global::lm.iwe(1547638));

            dbCmd = cnxObject.GetCommand(strSQL);
            dbCmd.CommandTimeout = 300;

            // Unlike GetPreviousProcessWs, this passes the two extra loader flags as false and
            // false; the adapter still replaces the shared field.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref pTable, false, false);

           return pTable;
		}

        public static DataTable GetDistinctTypeWaiting(int cpyId, int wsId, int empId, int wsIdAlias, ConnectionFlavorBase cnxObject = null, bool cncMode = false)
        {
            SP_DataTable pTable = null;
            
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string strSQL = string.Empty;
            DbCommand dbCmd = null;

            strSQL += String.Format(global::lm.iwe(1551950), cncMode ? 1 : 0) + Environment.NewLine;
            strSQL += global::lm.iwe(1552750) + Environment.NewLine;
            strSQL += global::lm.iwe(1551999) + Environment.NewLine;
            if (wsIdAlias > 0)
            {
                strSQL += global::lm.iwe(1552861) + Environment.NewLine;
            }
            else
            {
                strSQL += global::lm.iwe(1552703) + Environment.NewLine;
            }

            dbCmd = cnxObject.GetCommand(strSQL);
            cnxObject.AddBooleanParameter(dbCmd, "@CNCFLG", false);
            cnxObject.AddIntParameter(dbCmd, "@CPYID", cpyId);
            // Two parameters with stored names are bound to a fixed -1.
            cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1552577), -1);
            cnxObject.AddIntParameter(dbCmd, global::lm.iwe(1552638), -1);
            cnxObject.AddIntParameter(dbCmd, "@EMPID", empId);
            cnxObject.AddIntParameter(dbCmd, "@WSID", wsId);
            if (wsIdAlias > 0)
            {
                cnxObject.AddIntParameter(dbCmd, "@ALIASWSID", wsIdAlias);
            }

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref pTable);

            return pTable;
        }

        /// <summary>
        /// Returns SQL text and does not run it. A cpyId of 0 or less throws before anything is
        /// built. The format fills five placeholders: the scheduling digit, cpyId, a fixed 2, empId
        /// and the CNC flag.
        /// </summary>
        public static string QueryGetProjectForPartFilterDbstb(int cpyId, int empId = -1, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");
			
			int withScheduling = 0;
            if (hasScheduleManagement()) withScheduling = 1;
		
			string strSQL = string.Empty;
			strSQL += global::lm.iwe(1554467) + Environment.NewLine;
			strSQL += global::lm.iwe(1554449) + Environment.NewLine;
			strSQL += global::lm.iwe(1555431) + Environment.NewLine;
			strSQL += global::lm.iwe(1555421) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1555367), withScheduling, cpyId, 2, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1589567) + Environment.NewLine;
			strSQL += global::lm.iwe(1589430) + Environment.NewLine;
			strSQL += global::lm.iwe(1589322) + Environment.NewLine;
			strSQL += global::lm.iwe(1589309) + Environment.NewLine;

           return strSQL;
		}
		
		/// <summary>
		/// Same pattern as the project filter: it checks cpyId, reads the scheduling module, and
		/// formats the same five values, with the fixed 2 in third position.
		/// </summary>
		public static string QueryGetDrawingForPartFilterDbstb(int cpyId, int empId = -1, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");
			
			int withScheduling = 0;
            if (hasScheduleManagement()) withScheduling = 1;

			string strSQL = string.Empty;
			strSQL += global::lm.iwe(1590151) + Environment.NewLine;
			strSQL += global::lm.iwe(1590121) + Environment.NewLine;
			strSQL += global::lm.iwe(1590128) + Environment.NewLine;
			strSQL += global::lm.iwe(1590086) + Environment.NewLine;
			strSQL += global::lm.iwe(1590060) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1590051), withScheduling, cpyId, 2, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1590012) + Environment.NewLine;
			strSQL += global::lm.iwe(1591544) + Environment.NewLine;
			strSQL += global::lm.iwe(1591483) + Environment.NewLine;
			strSQL += global::lm.iwe(1593130) + Environment.NewLine;
				
           return strSQL;
		}
		
		/// <summary>
		/// Same five-value format, with the fixed 2 in third position; it returns text only.
		/// </summary>
		public static string QueryGetAssemblyForPartFilterDbstb(int cpyId, int empId = -1, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");
			
			int withScheduling = 0;
            if (hasScheduleManagement()) withScheduling = 1;
			
			string strSQL = string.Empty;
			strSQL += global::lm.iwe(1593032) + Environment.NewLine;
			strSQL += global::lm.iwe(1593050) + Environment.NewLine;
			strSQL += global::lm.iwe(1592993) + Environment.NewLine;
			strSQL += global::lm.iwe(1592928) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1592927), withScheduling, cpyId, 2, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1593849) + Environment.NewLine;
			strSQL += global::lm.iwe(1593703) + Environment.NewLine;
			strSQL += global::lm.iwe(1593658) + Environment.NewLine;
				
           return strSQL;
		}
		
		/// <summary>
		/// beams adds one join fragment to the final format; otherwise an empty string fills the
		/// same placeholder.
		/// </summary>
		public static string QueryGetProfileForPartFilterDbstb(int cpyId, bool beams, int empId = -1, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");
		
			int withScheduling = 0;
            if (hasScheduleManagement()) withScheduling = 1;
            
            string strJoin = (beams ? global::lm.iwe(1593473) : "");
		
			string strSQL = string.Empty;
			strSQL += global::lm.iwe(1593478) + Environment.NewLine;
			strSQL += global::lm.iwe(1593448) + Environment.NewLine;
			strSQL += global::lm.iwe(1594627) + Environment.NewLine;
			strSQL += global::lm.iwe(1594646) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1594605), withScheduling, cpyId, 2, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1594535) + Environment.NewLine;
			strSQL += global::lm.iwe(1594487) + Environment.NewLine;
			strSQL += global::lm.iwe(1594416) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1595375), strJoin) + Environment.NewLine;
				
           return strSQL;
		}
		
		#region filter nesting

		/// <summary>
		/// The nesting filter passes a fixed 1 where the part filters pass 2, with the other four
		/// values in the same order.
		/// </summary>
		public static string QueryGetNestingForNestingFilterDbstb(int cpyId, int empId = -1, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");

            int withScheduling = hasScheduleManagement() ? 1 : 0;

			string strSQL = String.Empty;
			strSQL += global::lm.iwe(1595174) + Environment.NewLine;
			strSQL += global::lm.iwe(1595144) + Environment.NewLine;
			strSQL += global::lm.iwe(1595166) + Environment.NewLine;
			strSQL += global::lm.iwe(1595085) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1595076), withScheduling, cpyId, 1, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1595038) + Environment.NewLine;
			strSQL += global::lm.iwe(1594914);
			strSQL += global::lm.iwe(1595877);
				
          return strSQL;
		}
				
		/// <summary>
		/// Nesting counterpart of the profile filter: it uses the fixed 1 and the same optional
		/// join for beams.
		/// </summary>
		public static string QueryGetProfileForNestingFilterDbstb(int cpyId, bool beams, int empId = -1, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");
    		
		    int withScheduling = hasScheduleManagement() ? 1 : 0;
            
            string strJoin = (beams ? global::lm.iwe(1595787) : "");
		
			string strSQL = string.Empty;
			strSQL += global::lm.iwe(1595776) + Environment.NewLine;
			strSQL += global::lm.iwe(1595794) + Environment.NewLine;
			strSQL += global::lm.iwe(1595770) + Environment.NewLine;
			strSQL += global::lm.iwe(1595725) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1595716), withScheduling, cpyId, 1, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1595678) + Environment.NewLine;
			strSQL += global::lm.iwe(1595555) + Environment.NewLine;
			strSQL += global::lm.iwe(1595489) + Environment.NewLine;
			strSQL += global::lm.iwe(1595474) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1595395), strJoin) + Environment.NewLine;
				
          return strSQL;
		}
		
		/// <summary>
		/// Bundle filter: a fixed 3 takes the third position.
		/// </summary>
		public static string QueryGetNestingForBundleFilterDbstb(int cpyId, int empId = -1, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");

            int withScheduling = hasScheduleManagement() ? 1 : 0;

			string strSQL = String.Empty;
			strSQL += global::lm.iwe(1596401) + Environment.NewLine;
			strSQL += global::lm.iwe(1596355) + Environment.NewLine;
			strSQL += global::lm.iwe(1596329) + Environment.NewLine;
			strSQL += global::lm.iwe(1596312) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1596319), withScheduling, cpyId, 3, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1596201) + Environment.NewLine;
			strSQL += global::lm.iwe(1596157);
			strSQL += global::lm.iwe(1596094);
				
          return strSQL;
		}

		/// <summary>
		/// Here the third value is the int of productionEntityType instead of a fixed number.
		/// </summary>
		public static string QueryGetSubContractorForFilterDbstb(int cpyId, ProductionEntityType productionEntityType, int empId = -1, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");
			
			int withScheduling = 0;
            if (hasScheduleManagement()) withScheduling = 1;
		
			string strSQL = string.Empty;
			strSQL += global::lm.iwe(1596025) + Environment.NewLine;
			strSQL += global::lm.iwe(1595979) + Environment.NewLine;
			strSQL += global::lm.iwe(1595986) + Environment.NewLine;
			strSQL += global::lm.iwe(1595961) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1595952), withScheduling, cpyId, (int) productionEntityType, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1596874) + Environment.NewLine;
			strSQL += global::lm.iwe(1596826) + Environment.NewLine;

           return strSQL;
		}

        /// <summary>
        /// Same five-value format as the subcontractor filter. An optional workstation list adds
        /// two more fragments at the end.
        /// </summary>
        public static string QueryGetWorkstationForFilterDbstb(int cpyId, ProductionEntityType productionEntityType, int empId = -1, List<int> wsFilterList = null, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");

            int withScheduling = hasScheduleManagement() ? 1 : 0;

            string strWsFilterList = null;
            // With two or more ids, they are joined with a separator fragment inside one format; a
            // single id uses its own format. For example, {3, 8} gives "3", the separator and "8",
            // while {5} formats only 5. The ids go into the text as digits.
            if (wsFilterList != null)
            {
                if (wsFilterList.Count > 1)
                {
                    strWsFilterList += string.Format(global::lm.iwe(1596719), string.Join(global::lm.iwe(1596727), wsFilterList.ToArray()));
                }
                else if (wsFilterList.Count == 1)
                {
                    strWsFilterList += string.Format(global::lm.iwe(1596675), wsFilterList[0]);
                }
            }
		
			string strSQL = string.Empty;
			strSQL += global::lm.iwe(1597656) + Environment.NewLine;
			strSQL += global::lm.iwe(1596634) + Environment.NewLine;
			strSQL += global::lm.iwe(1597696) + Environment.NewLine;
			strSQL += global::lm.iwe(1597823) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1597814), withScheduling, cpyId, (int) productionEntityType, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1596693) + Environment.NewLine;

			// A null or empty list leaves strWsFilterList null, so no workstation filter is added.
			if (!string.IsNullOrWhiteSpace(strWsFilterList))
			{
				strSQL += global::lm.iwe(1597610) + Environment.NewLine;
				strSQL += global::lm.iwe(1597602) + strWsFilterList + Environment.NewLine;
			}

           return strSQL;
		}
				
		/// <summary>
		/// Same five-value format and cpyId check as the other filters; it returns text only.
		/// </summary>
		public static string QueryGetMefForFilterDbstb(int cpyId, ProductionEntityType productionEntityType, int empId = -1, bool cncMode = false)
		{
			if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");
			
			int withScheduling = hasScheduleManagement() ? 1 : 0;
			
			string strSQL = string.Empty;
			strSQL += global::lm.iwe(1599452) + Environment.NewLine;
			strSQL += global::lm.iwe(1599406) + Environment.NewLine;
			strSQL += global::lm.iwe(1599411) + Environment.NewLine;
			strSQL += global::lm.iwe(1599384) + Environment.NewLine;
			strSQL += string.Format(global::lm.iwe(1599391), withScheduling, cpyId, (int) productionEntityType, empId, cncMode ? 1 : 0) + Environment.NewLine;
			strSQL += global::lm.iwe(1599273) + Environment.NewLine;

			return strSQL;
		}
		#endregion
    
		#region QueryPreviousProcess and QueryNextProcess
        /// <summary>
        /// When viewFeedbackMan is null, cpyId, empId and the CNC flag are formatted into the text;
        /// otherwise only the view name is used, and those three arguments have no effect. It then
        /// adds a filter line for pcsId above 0, and one for wsId above 0, which has an alias
        /// variant when aliasWsId is also above 0.
        /// </summary>
        public static string QueryPreviousProcess(int cpyId, int empId, int wsId, int pcsId = -1, int aliasWsId = -1, string viewFeedbackMan = null, bool cncMode = false)
        {
            string strSQL = global::lm.iwe(1599200) + Environment.NewLine;

			strSQL += global::lm.iwe(1599974) + Environment.NewLine;
			strSQL += global::lm.iwe(1599149) + Environment.NewLine;
			strSQL += global::lm.iwe(1599050) + Environment.NewLine;
			strSQL += global::lm.iwe(1599951) + Environment.NewLine;
			strSQL += global::lm.iwe(1599945) + Environment.NewLine;

            if ((viewFeedbackMan == null))
            {
                strSQL += string.Format(global::lm.iwe(1599872), cpyId, empId, cncMode ? 1 : 0) + Environment.NewLine;
            }
            else
            {
                strSQL += string.Format(global::lm.iwe(1599814), viewFeedbackMan) + Environment.NewLine;
            }

            strSQL += global::lm.iwe(1599803) + Environment.NewLine;
            strSQL += global::lm.iwe(1600132) + Environment.NewLine;
            strSQL += global::lm.iwe(1600245) + Environment.NewLine;
            strSQL += global::lm.iwe(1599501) + Environment.NewLine;
            strSQL += global::lm.iwe(1599694) + Environment.NewLine;
            
            // The filter lines are collected first so that the leading fragment is written only
            // when at least one exists. For example, pcsId -1 and wsId 4 give one entry and a
            // single fragment, while pcsId -1 and wsId 0 give none.
            List<string> strSQLLine = new List<string>();
            
            if (pcsId > 0)
            {
                strSQLLine.Add(global::lm.iwe(1600069) + pcsId.ToString());
            }
            
            if (wsId > 0)
            {
                if (aliasWsId > 0)
                {
                    strSQLLine.Add(string.Format(global::lm.iwe(1600040), wsId, aliasWsId));
                }
                else
                {
                    strSQLLine.Add(global::lm.iwe(1600993) + wsId.ToString());
                }
            }
            
            if (strSQLLine.Count > 0)
            {
                strSQL += global::lm.iwe(1600964);
                
                bool strSQLLPE2 = true;
                foreach (string strSQLLine2 in strSQLLine)
                {
                    if (!strSQLLPE2)
                    {
                        strSQL += global::lm.iwe(1600988) + pcsId.ToString();
                    }
                    
                    strSQL += strSQLLine2;
                    strSQLLPE2 = false;
                }
            }
			
            return strSQL;
        }

        /// <summary>
        /// Mirrors QueryPreviousProcess with the next-process fragments. traceability comes first,
        /// so a view name is ignored when traceability is true. The filter list follows the same
        /// rules for pcsId, wsId and aliasWsId.
        /// </summary>
        public static string QueryNextProcess(int cpyId, int empId, int wsId, bool traceability = false, int pcsId = -1, int aliasWsId = -1, string viewFeedbackMan = null, bool cncMode = false)
        {
            string strSQL = global::lm.iwe(1600948) + Environment.NewLine;

            strSQL += global::lm.iwe(1600912) + Environment.NewLine;
            strSQL += global::lm.iwe(1600689) + Environment.NewLine;
            strSQL += global::lm.iwe(1600819) + Environment.NewLine;
            strSQL += global::lm.iwe(1600922) + Environment.NewLine;
            
            if (traceability)
            {
            	strSQL += global::lm.iwe(1601476) + Environment.NewLine;
            }
            else if ((viewFeedbackMan == null))
            {
                strSQL += string.Format(global::lm.iwe(1602725), cpyId, empId, cncMode ? 1 : 0) + Environment.NewLine;
            }
            else
            {
                strSQL += string.Format(global::lm.iwe(1602674), viewFeedbackMan) + Environment.NewLine;
            }

            strSQL += global::lm.iwe(1602643) + Environment.NewLine;
            strSQL += global::lm.iwe(1603583) + Environment.NewLine;
            strSQL += global::lm.iwe(1603431) + Environment.NewLine;
            strSQL += global::lm.iwe(1603415) + Environment.NewLine;
            strSQL += global::lm.iwe(1603495) + Environment.NewLine;
            
            List<string> strSQLLine = new List<string>();
            if (pcsId > 0)
            {
                strSQLLine.Add(global::lm.iwe(1603298) + pcsId.ToString());
            }
            // For a positive wsId, a positive aliasWsId selects a format that takes both ids;
            // otherwise wsId is formatted alone.
            if (wsId > 0)
            {
                if (aliasWsId > 0)
                {
                    strSQLLine.Add(string.Format(global::lm.iwe(1603272), wsId, aliasWsId));
                }
                else
                {
                    strSQLLine.Add(string.Format(global::lm.iwe(1603209), wsId));
                }
            }
            
            if (strSQLLine.Count > 0)
            {
                strSQL += global::lm.iwe(1603223);
                
                bool strSQLLPE = true;
                foreach (string strSQLLine2 in strSQLLine)
                {
                    if (!strSQLLPE)
                    {
                        strSQL += global::lm.iwe(1603183) + pcsId.ToString();
                    }
                    
                    strSQL += strSQLLine2;
                    strSQLLPE = false;
                }
			}
			
            return strSQL;
        }
		#endregion
		
		#region QueryNextProcess
        /// <summary>
        /// A separate one-argument overload that takes no view, workstation or process options.
        /// cpyId is appended as digits, and 60 is concatenated as text between two fragments.
        /// </summary>
        public static string QueryNextProcess(int cpyId)
        {
            string strSQL = @"";

			strSQL += global::lm.iwe(1604453) + Environment.NewLine;
			strSQL += Environment.NewLine;
			strSQL += global::lm.iwe(1603970) + Environment.NewLine;
			strSQL += global::lm.iwe(1603939) + Environment.NewLine;
			strSQL += global::lm.iwe(1604310) + Environment.NewLine;
			strSQL += global::lm.iwe(1603784) + Environment.NewLine;
			strSQL += global::lm.iwe(1604386) + Environment.NewLine;
			strSQL += global::lm.iwe(1604412) + Environment.NewLine;
			strSQL += global::lm.iwe(1604543) + cpyId.ToString() + Environment.NewLine;
			strSQL += global::lm.iwe(1604504) + Environment.NewLine;
			strSQL += global::lm.iwe(1603754) + Environment.NewLine;
			strSQL += global::lm.iwe(1603722) + 60 + global::lm.iwe(1603729) + Environment.NewLine;
			strSQL += Environment.NewLine;
			strSQL += global::lm.iwe(1604042) + Environment.NewLine;
			strSQL += Environment.NewLine;
			strSQL += global::lm.iwe(1604558) + Environment.NewLine;
			strSQL += global::lm.iwe(1604324) + Environment.NewLine;
			strSQL += global::lm.iwe(1604341) + Environment.NewLine;
			strSQL += global::lm.iwe(1603731) + Environment.NewLine;
			strSQL += global::lm.iwe(1603640) + Environment.NewLine;
			strSQL += global::lm.iwe(1603784) + Environment.NewLine;
			strSQL += global::lm.iwe(1603790) + Environment.NewLine;
			strSQL += global::lm.iwe(1603199) + Environment.NewLine;
			strSQL += global::lm.iwe(1603073) + Environment.NewLine;
			strSQL += global::lm.iwe(1603963) + Environment.NewLine;
			strSQL += global::lm.iwe(1603895) + Environment.NewLine;

			return strSQL;
		}

		#endregion

		#region Machining
        /// <summary>
        /// Runs a stored procedure on PlmMain with no parameters, allowing 500 seconds.
        /// </summary>
        public static void ManualFeedBackProcess()
        {
            DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(global::lm.iwe(1605088));
            dbCmd.CommandTimeout = 500;
            dbCmd.CommandType = CommandType.StoredProcedure;
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCmd);
        }

        /// <summary>
        /// Defaults to ConnexionManager.Default, not the PlmMain connection the loaders use.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			cnxObject.DeleteAll(global::lm.iwe(1605062));
		}

		/// <summary>
		/// Returns the row count that the connection reports for a stored table name, on the
		/// default connection when none is given.
		/// </summary>
		public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			return cnxObject.GetRowCount(global::lm.iwe(1605048));
		}

		/// <summary>
		/// Writes the table through the shared dataAdapter, so it must come after the load that
		/// produced this table and before any other load. The reuse update that follows runs on the
		/// table's own connection, not on cnxObject.
		/// </summary>
		public static void Save(View_Feedback_Man_Table tblView_Feedback_Man, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			cnxObject.SaveTable(dataAdapter, tblView_Feedback_Man);

			UpdatePlateOffcutReusable(tblView_Feedback_Man.ConnectionObject);
		}
		
		/// <summary>
		/// Runs one update whose three placeholders are all filled with 1, on the default
		/// connection when none is given.
		/// </summary>
		public static void UpdatePlateOffcutReusable(ConnectionFlavorBase cnxObject = null)
		{

			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			string strSQL = string.Format(global::lm.iwe(1605002), 1, 1, 1);
			DbCommand cmdUpdateMefGenerator = cnxObject.GetCommand(strSQL);
			cnxObject.ExecDbCommandNonQuery(cmdUpdateMefGenerator, true);
		}

		/// <summary>
		/// Runs a scalar query built from fixed fragments with six bound values, including a fixed
		/// false and a fixed -1. It returns true whenever the scalar result is any non-null object.
		/// </summary>
		public static bool HasProcessingForWorkstation(int cpyId, int wsId, int empId, ProductionEntityType productionEntityType, ConnectionFlavorBase cnxObject = null, bool cncMode = false)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

            string effectiveQuery = string.Empty;

            // cncMode goes into the text as 1 or 0, while the first bound parameter is always
            // false.
            effectiveQuery += string.Format(global::lm.iwe(1574389), cncMode ? 1 : 0) + Environment.NewLine;
            effectiveQuery += global::lm.iwe(1573554) + Environment.NewLine;
            effectiveQuery += global::lm.iwe(1574234) + Environment.NewLine;
            effectiveQuery += global::lm.iwe(1573402) + Environment.NewLine;
            effectiveQuery += global::lm.iwe(1574203) + Environment.NewLine;
            effectiveQuery += global::lm.iwe(1573534) + Environment.NewLine;
            effectiveQuery += global::lm.iwe(1574257) + Environment.NewLine;
            effectiveQuery += global::lm.iwe(1573467) + Environment.NewLine;

			DbCommand dbCmdGetProjectForPart = cnxObject.GetCommand(effectiveQuery);
			cnxObject.AddBooleanParameter(dbCmdGetProjectForPart, global::lm.iwe(1574188), false);
			cnxObject.AddIntParameter(dbCmdGetProjectForPart, global::lm.iwe(1573386), cpyId);
			cnxObject.AddIntParameter(dbCmdGetProjectForPart, global::lm.iwe(1573426), -1);
			cnxObject.AddIntParameter(dbCmdGetProjectForPart, global::lm.iwe(1574264), (int) productionEntityType);
			cnxObject.AddIntParameter(dbCmdGetProjectForPart, global::lm.iwe(1573378), empId);
			cnxObject.AddIntParameter(dbCmdGetProjectForPart, global::lm.iwe(1574153), wsId);

			return cnxObject.ExecDbCommandScalar(dbCmdGetProjectForPart) != null;
		}
		#endregion
		
		/// <summary>
		/// Uses a reader on the main connection and closes it. It returns null when there
		/// are no rows or the first column is DBNull. The second column is optional and defaults to
		/// empty text.
		/// </summary>
		public static AssemblyTrackingInfo GetLastWsTrackingId(int wsId, int chjId = -1, int empId = -1)
		{
			// chjId and empId default to -1 and are bound as they are, together with wsId. The
			// command runs on the main connection with a 300 second timeout.
			string strSQL = global::lm.iwe(1574115);

			DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(strSQL);
			ConnexionManager.PlmMain.AddIntParameter(dbCmd, "@CHJID", chjId);
			ConnexionManager.PlmMain.AddIntParameter(dbCmd, "@WSID", wsId);
			ConnexionManager.PlmMain.AddIntParameter(dbCmd, "@EMPID", empId);

			dbCmd.CommandTimeout = 300;

			using (DbDataReader dr = dbCmd.ExecuteReader())
			{
				if (dr.HasRows)
				{
	                dr.Read();
	                if (!dr.IsDBNull(0))
	                {
	                    // GetString requires a text column, so a numeric first column throws
	                    // InvalidCastException; the id comes back as text even though the chjId
	                    // argument is an int.
	                    string chjId2 = dr.GetString(0);
	                    string dwgSymbol = string.Empty;
	                    if (!dr.IsDBNull(1)) dwgSymbol = dr.GetString(1);
	                    return new AssemblyTrackingInfo(chjId2, dwgSymbol);
	                }
	                else
	                    return null;
				}
			}

			return null;
		}
		
		#region Schedule management
		/// <summary>
		/// Checked on every call, so queries built later reflect the modules loaded at that time.
		/// </summary>
		private static bool hasScheduleManagement()
		{
			return ModuleManager.Manager.HaveModule(global::ValvoNia.Base.Features.ProductionScheduling);
		}
		#endregion
		
		#region Extension methods

		#region No obsolete

		/// <summary>
		/// Calculate input quantity sum from collection of View_Feedback_Man_Row
		/// </summary>
		/// <param name="bradavanViewFeedbackManRows"></param>
		/// <returns></returns>
		public static int GetQuantitySum(this IEnumerable<View_Feedback_Man_Row> bradavanViewFeedbackManRows)
		{
			// For each row, a row without input or checking counts 0. A row whose input is not
			// Unchecked and whose state is neither ToCheck nor InChecking counts its input
			// quantity. Otherwise a row in the Checking state counts its checking quantity, and
			// any other row counts 0. For example, input 5 in Machining, checking 3 in Checking
			// and 4 in InChecking sum to 8. Null quantities count as 0.
			int qtyTotal = 0;

			// Sum of an empty sequence is 0 as well, so empty input gives 0 either way; the
			// sequence is enumerated once for Any and once for Sum.
			if (bradavanViewFeedbackManRows.Any())
			{
				qtyTotal = bradavanViewFeedbackManRows.Sum(vfmr => vfmr.HasInputOrChecking()
					? (vfmr.INPUT_DONE != CheckState.Unchecked
						&& vfmr.CheckingState != CheckingState.ToCheck
						&& vfmr.CheckingState != CheckingState.InChecking
							? vfmr.INPUT_QTY.ToInt32(0)
							: (vfmr.CheckingState == CheckingState.Checking
								? vfmr.CHECKING_QTY.ToInt32(0)
								: 0))
					: 0);
			}

			return qtyTotal;
		}
		
		/// <summary>
		/// Calculate input quantity sum excluding checking from collection of View_Feedback_Man_Row
		/// </summary>
		/// <param name="bradavanViewFeedbackManRows"></param>
		/// <returns></returns>
		public static int GetQuantitySumNotInChecking(this IEnumerable<View_Feedback_Man_Row> bradavanViewFeedbackManRows)
		{
			int qtyTotal = 0;

			if (bradavanViewFeedbackManRows.Any())
			{
				// Counts only rows whose input is fully Checked and whose state is Machining.
				// Indeterminate input counts 0. For example, 5 Checked in Machining plus 3 Checked
				// in Checking gives 5.
				qtyTotal = bradavanViewFeedbackManRows.Sum(vfmr => vfmr.INPUT_DONE == CheckState.Checked
						? (vfmr.CheckingState == CheckingState.Machining
							? vfmr.INPUT_QTY.ToInt32(0)
							: 0)
						: 0);
			}

			return qtyTotal;
		}

		/// <summary>
		/// Calculate input time sum from collection of View_Feedback_Man_Row
		/// </summary>
		/// <param name="bradavanViewFeedbackManRows"></param>
		/// <returns></returns>
		public static double GetTimeSum(this IEnumerable<View_Feedback_Man_Row> bradavanViewFeedbackManRows)
		{
			double timTotal = 0.0d;

			if (bradavanViewFeedbackManRows.Any())
			{
				// A null or unconvertible input time counts as 0.0, so the total never fails on a
				// missing value.
				timTotal = bradavanViewFeedbackManRows.Sum(vfmr => vfmr.INPUT_TIM.ToDouble(0.0d));
			}
			
			return timTotal;
		}

		/// <summary>
		/// Revert disabled record
		/// </summary>
		/// <param name="viewFeedbackManView"></param>
		public static void RevertDisabled(this SOLVEVAN_View viewFeedbackManView)
		{
			// A null view is a no-op. Afterwards every row in the view is enabled again.
			if (viewFeedbackManView != null)
			{
				foreach (View_Feedback_Man_Row vfmr in viewFeedbackManView)
				{
					if (!vfmr.Enabled)
					{
						vfmr.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Disable not in checking status
		/// </summary>
		/// <param name="viewFeedbackManView"></param>
		public static void DisableNotInChecking(this SOLVEVAN_View viewFeedbackManView)
		{
			// Disables every row without a checking state and leaves the rest as they were, so
			// RevertDisabled is needed to undo it.
			if (viewFeedbackManView != null)
			{
				foreach (View_Feedback_Man_Row vfmr in viewFeedbackManView)
				{
					if (!vfmr.HasCheckingState())
					{
						vfmr.Enabled = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Test if some record under feedback multiuser control
		/// </summary>
		/// <param name="viewFeedbackManView"></param>
		/// <returns></returns>
		public static bool HasCheckingMultiUser(this SOLVEVAN_View viewFeedbackManView)
		{
			// Stops at the first row that has a checking state and a multi-user count above 0.
			// Null counts read as 0, and a null view returns false.
			if (viewFeedbackManView != null)
			{
				foreach (View_Feedback_Man_Row viewFeedbackManRow in viewFeedbackManView)
				{
					if (viewFeedbackManRow.HasCheckingState())
					{
						if (viewFeedbackManRow.CheckingMultiUser.ToInt32(0) > 0)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the with input qty.
		/// </summary>
		/// <param name="viewFeedbackManView">The view feedback man view.</param>
		/// <returns></returns>
		public static List<View_Feedback_Man_Row> GetWithInputQty(this SOLVEVAN_View viewFeedbackManView)
		{
			// Always returns a list, empty for a null view, holding the rows in view order.
			var result = new List<View_Feedback_Man_Row>();

			if (viewFeedbackManView != null)
			{
				foreach (View_Feedback_Man_Row viewFeedbackManRow in viewFeedbackManView)
				{
					if (viewFeedbackManRow.HasInputQty())
					{
						result.Add(viewFeedbackManRow);
					}
				}
			}

			return result;
		}

		public static List<View_Feedback_Man_Row> GetForPartialProduction(this SOLVEVAN_View viewFeedbackManView)
		{
			var result = new List<View_Feedback_Man_Row>();

			if (viewFeedbackManView != null)
			{
				foreach (View_Feedback_Man_Row viewFeedbackManRow in viewFeedbackManView)
				{
					// Both Checked and Indeterminate count as partial production.
					if (viewFeedbackManRow.PARTIAL_PRODUCTION_CHECK != CheckState.Unchecked)
					{
						result.Add(viewFeedbackManRow);
					}
				}
			}

			return result;
		}
		
		/// <summary>
		/// Uncheck records filtered out of the view that have an input quantity
		/// </summary>
		/// <param name="viewFeedbackManView"></param>
		public static void UncheckedFiltredRow(this SOLVEVAN_View viewFeedbackManView)
		{
			// Unlike the other view helpers, a null view throws here instead of doing nothing.
			if (viewFeedbackManView == null)
			{
                throw new ArgumentNullException(global::lm.iwe(1576550));
			}

			// Walks every row of the underlying table, including rows the view filters out, and
			// uses the view's IList.Contains to find which rows are hidden. Hidden rows that have
			// an input quantity get INPUT_DONE set to Unchecked.
			foreach (DataRow dataRow in viewFeedbackManView.Table.GetTable().Rows)
			{
				View_Feedback_Man_Row vfmr = dataRow.ToSpRow<View_Feedback_Man_Row>();
				if (!((IList)viewFeedbackManView).Contains(vfmr))
				{
					if (vfmr.HasInputQty())
					{
						vfmr.INPUT_DONE = CheckState.Unchecked;
					}
				}
			}
		}

		#endregion

		#region Obsolete
		/// <summary>
		/// Returns false for an empty sequence, although Enumerable.All alone would return true.
		/// </summary>
		public static bool AllHasScrap(this IEnumerable<View_Feedback_Man_Row> bradavanViewFeedbackManRows)
		{
			bool allHasScrap = false;

			if (bradavanViewFeedbackManRows.Any())
			{
                // The ternary binds after the &&, so a row passes only when its input is Checked,
                // its type is Nesting and IsBarRemnantScrap returns true. Any other row makes the
                // result false.
                allHasScrap = bradavanViewFeedbackManRows.All(vfmr => vfmr.INPUT_DONE == CheckState.Checked && vfmr.PDE_TYP.ToEnumType(ProductionEntityType.All) == ProductionEntityType.Nesting ? vfmr.IsBarRemnantScrap() : false);
			}

			return allHasScrap;
		}
		#endregion

		#endregion
    }
}
