/*
 * Reads fabrication-job rows from the database in three ways: by nesting ids, by company and date
 * range for a dashboard, and as a filtered list for a tree view. The two table-returning methods
 * take an optional connection, default it from ConnexionManager, and run a SQL function. Each
 * stores the data adapter from GetSPTableEtDataAdapter in the class-level dbDataAdapter and wraps
 * the filled SP_DataTable in a new Fabjob_Table. GetForTreeView instead builds its SQL text by
 * concatenation, choosing columns and WHERE clauses from filterMode, tokens found in the filter
 * and onlyStockError. It runs that text on ConnexionManager.Default and hands back a DbDataReader.
 * AppendMefConditions is the shared helper that adds the MEF state condition to whatever text has
 * been built so far.
 */
using ValvoNia.Base.Extensions;

using NormeLin.Base.Enums;

using ZalneBex.Enums;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Core = ValvoNia;

namespace NormeLin.Plm.Fabjob
{
	/// <summary>
	/// Factory des fabjobs.
	/// </summary>
	public static partial class Fabjob_Factory
	{
		/// <summary>
		/// Récupère une liste de Fabjob pour la liste de ids donné
		/// </summary>
		/// <param name="nestingIds"></param>
		/// <param name="cnxObject"></param>
		/// <returns></returns>
		public static Fabjob_Table GetByNestingIds(HashSet<int> nestingIds, ConnectionFlavorBase cnxObject = null)
		{
			// A caller may leave out the connection; in that case ConnexionManager.Default is
			// used, which is a different default from the PlmMain one that GetForDashboard falls
			// back to.
			if (cnxObject.IsNull())
			{
				cnxObject = ConnexionManager.Default;
			}

			// A null or empty set never reaches the database and yields an empty Fabjob_Table, so
			// callers can pass an empty selection without a guard.
			if (nestingIds != null && nestingIds.Any())
			{
				// Liste contenant un seul shape
				bool isSingle = nestingIds.Count == 1;

				// The function name is built from a shared stem plus a suffix. For {7} the text
				// becomes "dbo.fn_getFabjobByNestingIdTable(@nestingId)". For {3, 5} it becomes
				// "dbo.fn_getFabjobByNestingIdTable_list(@nestingIds)".
				string sqlCommand = "dbo.fn_getFabjobByNestingIdTable";

				if (isSingle == false)
				{
					sqlCommand += "_list(@nestingIds)";
				}
				else
				{
					sqlCommand += "(@nestingId)";
				}

				// Stays null until GetSPTableEtDataAdapter fills it through its out parameter.
				SP_DataTable resultTable = null;

				//récupérations des jobs
				var cmd = cnxObject.GetCommand(sqlCommand);

				// The parameter added here must match the name placed in sqlCommand above, so the
				// single and list branches have to stay paired with the isSingle choice made
				// earlier.
				if (isSingle)
				{
					//id du shape contenu dans la liste
					cnxObject.AddIntParameter(cmd, "@nestingId", nestingIds.First()) ;
				}
				else
				{
					//un type table est utilisé pour renseigner la liste de ids
					if (cnxObject is ConnectionMsSqlBase msSqlCnx)
					{
						// AddIntListParameter exists only on ConnectionMsSqlBase, so the id set is
						// passed as a table-valued parameter only when the connection is of that
						// type.
						msSqlCnx.AddIntListParameter(cmd, "@nestingIds", nestingIds); //remplir la variable type table
					}
				}

				//récupération de datatable des données en retour
				dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out resultTable);

				return new Fabjob_Table(resultTable);
			}
			else
			{
				return new Fabjob_Table();
			}
		}

		/// <summary>
		/// Récupère une fabjobs pour le tableau de bord
		/// </summary>
		/// <param name="companyId"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="cnxObject"></param>
		/// <returns></returns>
		public static Fabjob_Table GetForDashboard(int companyId, DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
		{
			DbCommand cmd;

			// When no connection is given, this query defaults to ConnexionManager.PlmMain rather
			// than Default.
			if (cnxObject.IsNull())
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			SP_DataTable dataTable = null;
			// The If extension is applied with companyId > 0 to decide whether the extra
			// "@fabtypeEstimCutList," argument text is spliced into the call between @cpyId and
			// @startDate. The number of function arguments therefore changes with the company id.
			var query = string.Format("select* from dbo.fn_tableDashBoardFabjob(@cpyId,{0}@startDate,@endDate)", "@fabtypeEstimCutList,".If(companyId > 0));

			try
			{
				cmd = cnxObject.GetCommand(query);

				// Passing .Date drops the time of day, so a start at 14:30 is sent as midnight of
				// the same day; the end date is truncated the same way.
				cnxObject.AddDateParameter(cmd, "@startDate", startDate.Date);

				cnxObject.AddDateParameter(cmd, "@endDate", endDate.Date);

				// @cpyId is bound only for a positive company id, the same test that controls the
				// extra argument in the query text.
				if (companyId > 0)
				{
					cnxObject.AddIntParameter(cmd, "@cpyId", companyId);
				}

				// The third argument, false, is passed through to GetSPTableEtDataAdapter
				// unchanged; the filled table comes back through dataTable.
				dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out dataTable, false);

				return new Fabjob_Table(dataTable);
			}
			catch (Exception ex)
			{
				// The exception is written to the shared log before being rethrown, so callers
				// still see the failure.
				ValvoNia.Base.Log.WriteLog(ex);

				throw ex;
			}
		}

		/// <summary>
		/// Récupère les fabjobs pour l'arborescence.
		/// </summary>
		public static DbDataReader GetForTreeView(int cpyId, int filterMode = -1,
			string filter = null,
			MefArchiveStatusFilter mefArchiveStateFilter = (MefArchiveStatusFilter)(-1), 
			Core.Base.Enums.MefStatusFilter[] mefStatusFilters = null, 
			bool onlyStockError = false)
		{
			// The stock flags are read from the raw filter before the replacements below, so a
			// filter containing "SOLD" or "STO" still sets isSOLD. The filter is then rewritten so
			// its tokens match the SQL column aliases built later: STO becomes received, OAU
			// becomes open and PBA becomes pba. Replace is ordinal and case-sensitive, and "SOLD"
			// is rewritten before "STO" is searched. For example, "OAU > 0" sets isOAU and becomes
			// "open > 0". "AWA" sets isOAU but is not rewritten.
			bool isDESS = filter?.Contains("DESS") == true,
				isOAU = filter?.Contains("AWA") == true || filter?.Contains("OAU") == true,
				isCALC = filter?.Contains("CALC") == true,
				isSOLD = filter?.Contains("SOLD") == true || filter?.Contains("STO") == true || filter?.Contains("PBA") == true;

			//Replace stock order filters.
			filter = filter?.Replace("SOLD", "solde")
							.Replace("STO", "received")
							.Replace("OAU", "open")
							.Replace("PBA", "pba")
							;

			// The company check comes after the filter has been rewritten. Any non-positive id
			// stops the method before any SQL is built.
			if (cpyId <= 0)
			{
				throw new ArgumentOutOfRangeException();
			}

			var cmdText = "";
			DbCommand cmd;
			// Any value of -1 or below selects the general query. Modes 0 to 3 have their own
			// fixed column lists, and every other value throws at the end of the chain.
			if (filterMode <= -1)
			{
				cmdText += "declare @cpyId int = @cpyId;"+Environment.NewLine;

				// The outer select adds computed awaiting and calculated columns from the open,
				// pba and received aliases. It is opened only when a stock flag or onlyStockError
				// asks for those columns.
				if (isOAU || isCALC || isSOLD || onlyStockError)
				{
					cmdText += "select *, open + pba as awaiting, received + pba + open as calculated from(" + Environment.NewLine;
				}
				
				cmdText += "SELECT " + Environment.NewLine;
				cmdText += "fj.fabJobIdKey, f.fabIdKey," + Environment.NewLine;
				cmdText += "fj.name as FJ, f.name as F, fj.dateCreation," + Environment.NewLine;
				cmdText += "f.projectName, f.customer" + Environment.NewLine;
				cmdText += ", (select [shape] as shapes" + Environment.NewLine;
				cmdText += "    from dbo.fn_tableCrownWithCountSqm(f.fabidkey)) as shapes" + Environment.NewLine;
				cmdText += ", fj.version as version" + Environment.NewLine;
				cmdText += ", fj.fabtypeid" + Environment.NewLine;

				// The open column is a correlated subquery on order_item, matched to the
				// fabrication by index code and order link. Rows whose StockCountOpen is 0.01 or
				// less are excluded, so the division never uses a zero or near-zero count. isnull
				// turns "no matching row" into 0.
				if (isCALC || onlyStockError)
				{
					cmdText += ", isnull(" + Environment.NewLine;
					cmdText += "(				select" + Environment.NewLine;
					cmdText += " (i.Palette1000qty + i.Palette2500qty) / (i.StockCountOpen) * i.cpyQty" + Environment.NewLine;
					cmdText += "				from order_item as i" + Environment.NewLine;
					cmdText += "				where i.csCode = f.fabindexcode" + Environment.NewLine;
					cmdText += "				and f.cptOrderLinkId = i.orderLinkId" + Environment.NewLine;
					cmdText += "				and f.cptOrderLinkStrict = i.copy" + Environment.NewLine;
					cmdText += "				and i.StockCountOpen > 0.01" + Environment.NewLine;

					// With onlyStockError, only items whose two palette quantities do not add up
					// to StockCountOpen contribute to open.
					if (onlyStockError)
					{
						cmdText += "				and i.Palette1000qty + i.Palette2500qty != i.StockCountOpen" + Environment.NewLine;
					}

					// The MEF condition is applied inside the open subquery as well as to the main
					// WHERE below. In both places it refers to fj.statecomment of the outer row.
					AppendMefConditions(ref cmdText, mefArchiveStateFilter, mefStatusFilters);
					cmdText += "), 0) as open" + Environment.NewLine;
				}

				// The pba subquery keeps only items with a positive open count and a positive
				// Palette1000qty whose palette totals disagree with the open count. The received
				// subquery divides received-plus-palette counts by the same counts with open
				// added. Both fall back to 0 through isnull.
				if (isOAU || isSOLD)
				{
					cmdText += ", isnull((select sum(pba.Palette1000qty + pba.Palette2500qty) / (sum(pba.StockCountOpen)) * pba.cpyQty" + Environment.NewLine;
					cmdText += "				from order_item as pba" + Environment.NewLine;
					cmdText += "				where pba.csCode = f.fabindexcode and pba.StockCountOpen > 0" + Environment.NewLine;
					cmdText += "					and pba.palette1000qty > 0 and pba.palette1000qty + pba.palette2500qty != pba.StockCountOpen), 0) as pba" + Environment.NewLine;
					cmdText += ", isnull((select(stockCountRecvd + stockCountPalet1000 + stockCountPalet2500) / (stockCountRecvd + stockCountOpen + stockCountPalet1000 + stockCountPalet2500) * i2.cpyQty" + Environment.NewLine;
					cmdText += "				from order_item as i2" + Environment.NewLine;
					cmdText += "				where i2.csCode = f.fabindexcode), 0) as received" + Environment.NewLine;
				}

				// The dess column joins the stck table to itself on param 2 and param 5 for the
				// same order item and sticker. It then joins order_item copy 0, stock_order and
				// stck_cpt, and scales the summed stock by packageSize times 1000 and by nbPack.
				if (isDESS)
				{
					cmdText += ", isnull((select sum((stockCountRecvd + stockCountPalet1000 + stockCountPalet2500 - stockCountOpen) * soi.cpyQty) / (sum(so.packageSize) * 1000) * sum(stucpt.nbPack)" + Environment.NewLine;
					cmdText += "				from stck as dorrevik02 join stck as dorrevik05 on dorrevik02.param = 2 and dorrevik05.param = 5" + Environment.NewLine;
					cmdText += "				and dorrevik02.orderItemLinkId = dorrevik05.orderItemLinkId and dorrevik02.IdConventionSticker = dorrevik05.IdConventionSticker" + Environment.NewLine;
					cmdText += "				join order_item as soi on dorrevik02.orderItemLinkId = soi.orderLinkId and soi.copy = 0" + Environment.NewLine;
					cmdText += "				join stock_order as so on soi.csCode = so.csCode and soi.cpyImport = so.cpyImport_ADH and soi.importeDate = so.importDate_ADH" + Environment.NewLine;
					cmdText += "				join stck_cpt as stucpt on stucpt.orderItemLinkId = soi.orderLinkId and stucpt.idConventionSticker = dorrevik02.IdConventionSticker" + Environment.NewLine;
					cmdText += "				where dorrevik02.csCode = f.fabindexcode and dorrevik02.StockCountOpen > 0.01), 0) as dess" + Environment.NewLine;
				}

				// Rows are fabrication jobs joined to their fabrication, limited to the company
				// bound as @cpyId when the command is created at the end.
				cmdText += "from Fabric_job as fj JOIN Fabrication as f ON f.fabIdKey = fj.FabIdKey" + Environment.NewLine;
				cmdText += "WHERE		f.cpyId = @cpyId" + Environment.NewLine;

				// The MEF condition is added before the free filter, so it always follows the
				// company restriction directly.
				AppendMefConditions(ref cmdText, mefArchiveStateFilter, mefStatusFilters);

				// The rewritten filter is appended as raw SQL after an AND, so it can refer to any
				// column or alias produced above.
				if (!string.IsNullOrWhiteSpace(filter))
				{
					cmdText += "AND " + Environment.NewLine;
					cmdText += filter;
				}
			}
			else
			{
				// Mode 0 adds the MEF state and production flags to the common columns. It
				// includes pba only for OAU and received only for SOLD/STO/PBA, with no
				// company-wide status restriction beyond the MEF condition.
				if(filterMode == 0) //displayRelAndPNApp
				{
					cmdText += "declare @cpyId int = @cpyId; " + Environment.NewLine;
					cmdText += "SELECT " + Environment.NewLine;
					cmdText += "fj.fabJobIdKey, f.fabIdKey," + Environment.NewLine;
					cmdText += "fj.name as FJ, f.name as F, fj.dateCreation," + Environment.NewLine;
					cmdText += "f.projectName, f.customer" + Environment.NewLine;
					cmdText += ", (select [shape] as shapes" + Environment.NewLine;
					cmdText += "   from dbo.fn_tableCrownWithCountSqm(f.fabidkey)) as shapes" + Environment.NewLine;
					cmdText += ", fj.version as version" + Environment.NewLine;
					cmdText += ", fj.fabtypeid" + Environment.NewLine;
					// With onlyStockError, a constant stockError column of 1 is appended right
					// after mefState, so the reader exposes it whenever that flag is set in this
					// mode.
					cmdText += string.Format(", fj.statecomment as mefState{0}", ", 1 as stockError".If(onlyStockError)) + Environment.NewLine;
					cmdText += ", fj.isInProduction" + Environment.NewLine;
					cmdText += ", fj.isSentToProduction" + Environment.NewLine;

					if (isOAU)
					{
						cmdText += ", isnull((select sum(pba.Palette1000qty + pba.Palette2500qty) / (sum(pba.StockCountOpen)) * pba.cpyQty" + Environment.NewLine;
						cmdText += "				from order_item as pba" + Environment.NewLine;
						cmdText += "				where pba.csCode = f.fabindexcode and pba.StockCountOpen > 0" + Environment.NewLine;
						cmdText += "					and pba.palette1000qty > 0 and pba.palette1000qty + pba.palette2500qty != pba.StockCountOpen), 0) as pba" + Environment.NewLine;
					}

					if (isSOLD)
					{
						cmdText += ", isnull((select(stockCountRecvd + stockCountPalet1000 + stockCountPalet2500) / (stockCountRecvd + stockCountOpen + stockCountPalet1000 + stockCountPalet2500) * i2.cpyQty" + Environment.NewLine;
						cmdText += "				from order_item as i2" + Environment.NewLine;
						cmdText += "				where i2.csCode = f.fabindexcode), 0) as received" + Environment.NewLine;
					}

					if (isDESS)
					{
						cmdText += ", isnull((select sum((stockCountRecvd + stockCountPalet1000 + stockCountPalet2500 - stockCountOpen) * soi.cpyQty) / (sum(so.packageSize) * 1000) * sum(stucpt.nbPack)" + Environment.NewLine;
						cmdText += "				from stck as dorrevik02 join stck as dorrevik05 on dorrevik02.param = 2 and dorrevik05.param = 5" + Environment.NewLine;
						cmdText += "				and dorrevik02.orderItemLinkId = dorrevik05.orderItemLinkId and dorrevik02.IdConventionSticker = dorrevik05.IdConventionSticker" + Environment.NewLine;
						cmdText += "				join order_item as soi on dorrevik02.orderItemLinkId = soi.orderLinkId and soi.copy = 0" + Environment.NewLine;
						cmdText += "				join stock_order as so on soi.csCode = so.csCode and soi.cpyImport = so.cpyImport_ADH and soi.importeDate = so.importDate_ADH" + Environment.NewLine;
						cmdText += "				join stck_cpt as stucpt on stucpt.orderItemLinkId = soi.orderLinkId and stucpt.idConventionSticker = dorrevik02.IdConventionSticker" + Environment.NewLine;
						cmdText += "				where dorrevik02.csCode = f.fabindexcode and dorrevik02.StockCountOpen > 0.01), 0) as dess" + Environment.NewLine;
					}

					cmdText += "from Fabric_job as fj JOIN Fabrication as f ON f.fabIdKey = fj.FabIdKey" + Environment.NewLine;
					cmdText += "WHERE	f.cpyId = @cpyId" + Environment.NewLine;

					AppendMefConditions(ref cmdText, mefArchiveStateFilter, mefStatusFilters);

					if (!string.IsNullOrWhiteSpace(filter))
					{
						cmdText += "AND " + Environment.NewLine;
						cmdText += filter;
					}
				}
				else if(filterMode == 1) //displayPNApp
				{
					// Mode 1 keeps only jobs whose statecomment is 'APP' and whose statements
					// neither start with 'PAL' nor equal 'NA'. Unlike mode 0, it never adds the
					// pba column.
					cmdText += "declare @cpyId int = @cpyId;" + Environment.NewLine;
					cmdText += "SELECT " + Environment.NewLine;
					cmdText += "fj.fabJobIdKey, f.fabIdKey," + Environment.NewLine;
					cmdText += "fj.name as FJ, f.name as F, fj.dateCreation," + Environment.NewLine;
					cmdText += "f.projectName, f.customer" + Environment.NewLine;
					cmdText += ", (select [shape] as shapes" + Environment.NewLine;
					cmdText += "   from dbo.fn_tableCrownWithCountSqm(f.fabidkey)) as shapes" + Environment.NewLine;
					cmdText += ", fj.version as version" + Environment.NewLine;
					cmdText += ", fj.fabtypeid" + Environment.NewLine;
					cmdText += ", fj.statecomment as mefState" + Environment.NewLine;
					cmdText += ", fj.isInProduction" + Environment.NewLine;
					// In modes 1 and 2, the optional stockError column follows isSentToProduction
					// instead of mefState, so its position in the reader differs from modes 0 and
					// 3.
					cmdText += string.Format(", fj.isSentToProduction{0}", ", 1 as stockError".If(onlyStockError)) + Environment.NewLine;

					if (isSOLD)
					{
						cmdText += ", isnull((select(stockCountRecvd + stockCountPalet1000 + stockCountPalet2500) / (stockCountRecvd + stockCountOpen + stockCountPalet1000 + stockCountPalet2500) * i2.cpyQty" + Environment.NewLine;
						cmdText += "				from order_item as i2" + Environment.NewLine;
						cmdText += "				where i2.csCode = f.fabindexcode), 0) as received" + Environment.NewLine;
					}

					if (isDESS)
					{
						cmdText += ", isnull((select sum((stockCountRecvd + stockCountPalet1000 + stockCountPalet2500 - stockCountOpen) * soi.cpyQty) / (sum(so.packageSize) * 1000) * sum(stucpt.nbPack)" + Environment.NewLine;
						cmdText += "				from stck as dorrevik02 join stck as dorrevik05 on dorrevik02.param = 2 and dorrevik05.param = 5" + Environment.NewLine;
						cmdText += "				and dorrevik02.orderItemLinkId = dorrevik05.orderItemLinkId and dorrevik02.IdConventionSticker = dorrevik05.IdConventionSticker" + Environment.NewLine;
						cmdText += "				join order_item as soi on dorrevik02.orderItemLinkId = soi.orderLinkId and soi.copy = 0" + Environment.NewLine;
						cmdText += "				join stock_order as so on soi.csCode = so.csCode and soi.cpyImport = so.cpyImport_ADH and soi.importeDate = so.importDate_ADH" + Environment.NewLine;
						cmdText += "				join stck_cpt as stucpt on stucpt.orderItemLinkId = soi.orderLinkId and stucpt.idConventionSticker = dorrevik02.IdConventionSticker" + Environment.NewLine;
						cmdText += "				where dorrevik02.csCode = f.fabindexcode and dorrevik02.StockCountOpen > 0.01), 0) as dess" + Environment.NewLine;
					}

					cmdText += "from Fabric_job as fj JOIN Fabrication as f ON f.fabIdKey = fj.FabIdKey" + Environment.NewLine;
					cmdText += "WHERE 	f.cpyId = @cpyId" + Environment.NewLine;
					cmdText += "AND " + Environment.NewLine;
					cmdText += "(fj.statecomment = 'APP' and fj.[statements] not like 'PAL%' and fj.[statements] != 'NA')" + Environment.NewLine;

					AppendMefConditions(ref cmdText, mefArchiveStateFilter, mefStatusFilters);

					if (!string.IsNullOrWhiteSpace(filter))
					{
						cmdText += "AND " + Environment.NewLine;
						cmdText += filter;
					}
				}
				else if(filterMode == 2) //displayRAPP
				{
					// Mode 2 excludes statements starting with 'PAL' or 'T'. It is the only mode
					// that indents the filter on its own line and sorts the result.
					cmdText += "declare @cpyId int = @cpyId;" + Environment.NewLine;
					cmdText += "SELECT " + Environment.NewLine;
					cmdText += "fj.fabJobIdKey, f.fabIdKey," + Environment.NewLine;
					cmdText += "fj.name as FJ, f.name as F, fj.dateCreation," + Environment.NewLine;
					cmdText += "f.projectName, f.customer" + Environment.NewLine;
					cmdText += ", (select [shape] as shapes" + Environment.NewLine;
					cmdText += "      from dbo.fn_tableCrownWithCountSqm(f.fabidkey)) as shapes" + Environment.NewLine;
					cmdText += ", fj.version as version" + Environment.NewLine;
					cmdText += ", fj.fabtypeid" + Environment.NewLine;
					cmdText += ", fj.statecomment as mefState" + Environment.NewLine;
					cmdText += ", fj.isInProduction" + Environment.NewLine;
					cmdText += string.Format(", fj.isSentToProduction{0}", ", 1 as stockError".If(onlyStockError)) + Environment.NewLine;

					if (isSOLD)
					{
						cmdText += ", isnull((select(stockCountRecvd + stockCountPalet1000 + stockCountPalet2500) / (stockCountRecvd + stockCountOpen + stockCountPalet1000 + stockCountPalet2500) * i2.cpyQty" + Environment.NewLine;
						cmdText += "				from order_item as i2" + Environment.NewLine;
						cmdText += "				where i2.csCode = f.fabindexcode), 0) as received" + Environment.NewLine;
					}

					if (isDESS)
					{
						cmdText += ", isnull((select sum((stockCountRecvd + stockCountPalet1000 + stockCountPalet2500 - stockCountOpen) * soi.cpyQty) / (sum(so.packageSize) * 1000) * sum(stucpt.nbPack)" + Environment.NewLine;
						cmdText += "				from stck as dorrevik02 join stck as dorrevik05 on dorrevik02.param = 2 and dorrevik05.param = 5" + Environment.NewLine;
						cmdText += "				and dorrevik02.orderItemLinkId = dorrevik05.orderItemLinkId and dorrevik02.IdConventionSticker = dorrevik05.IdConventionSticker" + Environment.NewLine;
						cmdText += "				join order_item as soi on dorrevik02.orderItemLinkId = soi.orderLinkId and soi.copy = 0" + Environment.NewLine;
						cmdText += "				join stock_order as so on soi.csCode = so.csCode and soi.cpyImport = so.cpyImport_ADH and soi.importeDate = so.importDate_ADH" + Environment.NewLine;
						cmdText += "				join stck_cpt as stucpt on stucpt.orderItemLinkId = soi.orderLinkId and stucpt.idConventionSticker = dorrevik02.IdConventionSticker" + Environment.NewLine;
						cmdText += "				where dorrevik02.csCode = f.fabindexcode and dorrevik02.StockCountOpen > 0.01), 0) as dess" + Environment.NewLine;
					}

					cmdText += "from Fabric_job as fj JOIN Fabrication as f ON f.fabIdKey = fj.FabIdKey" + Environment.NewLine;
					cmdText += "WHERE	f.cpyId = @cpyId" + Environment.NewLine;
					cmdText += "AND " + Environment.NewLine;
					cmdText += "(fj.statements not like 'PAL%' and fj.statements not like 'T%')" + Environment.NewLine;

					AppendMefConditions(ref cmdText, mefArchiveStateFilter, mefStatusFilters);

					if (!string.IsNullOrWhiteSpace(filter))
					{
						cmdText += "AND " + Environment.NewLine;
						cmdText += "	" + filter + Environment.NewLine;
					}

					// ORDER BY is added after the filter so that it closes the statement; placing
					// anything after it would change the clause order.
					cmdText += "ORDER BY [version] DESC" + Environment.NewLine;
				}
				else if (filterMode == 3)
				{
					// Mode 3 restricts rows to the current application language and adds pba and
					// received together whenever OAU or SOLD is requested.
					cmdText += "declare @cpyId int = @cpyId;" + Environment.NewLine;
					cmdText += "SELECT " + Environment.NewLine;
					cmdText += "fj.fabJobIdKey, f.fabIdKey," + Environment.NewLine;
					cmdText += "fj.name as FJ, f.name as F, fj.dateCreation," + Environment.NewLine;
					cmdText += "f.projectName, f.customer" + Environment.NewLine;
					cmdText += ", (select [shape] as shapes" + Environment.NewLine;
					cmdText += "   from dbo.fn_tableCrownWithCountSqm(f.fabidkey)) as shapes" + Environment.NewLine;
					cmdText += ", fj.version as version" + Environment.NewLine;
					cmdText += ", fj.fabtypeid" + Environment.NewLine;
					cmdText += string.Format(", fj.statecomment as mefState{0}", ", 1 as stockError".If(onlyStockError)) + Environment.NewLine;
					cmdText += ", fj.isInProduction" + Environment.NewLine;
					cmdText += ", fj.isSentToProduction" + Environment.NewLine;

					if (isOAU || isSOLD)
					{
						cmdText += ", isnull((select sum(pba.Palette1000qty + pba.Palette2500qty) / (sum(pba.StockCountOpen)) * pba.cpyQty" + Environment.NewLine;
						cmdText += "				from order_item as pba" + Environment.NewLine;
						cmdText += "				where pba.csCode = f.fabindexcode and pba.StockCountOpen > 0" + Environment.NewLine;
						cmdText += "					and pba.palette1000qty > 0 and pba.palette1000qty + pba.palette2500qty != pba.StockCountOpen), 0) as pba" + Environment.NewLine;
						cmdText += ", isnull((select(stockCountRecvd + stockCountPalet1000 + stockCountPalet2500) / (stockCountRecvd + stockCountOpen + stockCountPalet1000 + stockCountPalet2500) * i2.cpyQty" + Environment.NewLine;
						cmdText += "				from order_item as i2" + Environment.NewLine;
						cmdText += "				where i2.csCode = f.fabindexcode), 0) as received" + Environment.NewLine;
					}

					if (isDESS)
					{
						cmdText += ", isnull((select sum((stockCountRecvd + stockCountPalet1000 + stockCountPalet2500 - stockCountOpen) * soi.cpyQty) / (sum(so.packageSize) * 1000) * sum(stucpt.nbPack)" + Environment.NewLine;
						cmdText += "				from stck as dorrevik02 join stck as dorrevik05 on dorrevik02.param = 2 and dorrevik05.param = 5" + Environment.NewLine;
						cmdText += "				and dorrevik02.orderItemLinkId = dorrevik05.orderItemLinkId and dorrevik02.IdConventionSticker = dorrevik05.IdConventionSticker" + Environment.NewLine;
						cmdText += "				join order_item as soi on dorrevik02.orderItemLinkId = soi.orderLinkId and soi.copy = 0" + Environment.NewLine;
						cmdText += "				join stock_order as so on soi.csCode = so.csCode and soi.cpyImport = so.cpyImport_ADH and soi.importeDate = so.importDate_ADH" + Environment.NewLine;
						cmdText += "				join stck_cpt as stucpt on stucpt.orderItemLinkId = soi.orderLinkId and stucpt.idConventionSticker = dorrevik02.IdConventionSticker" + Environment.NewLine;
						cmdText += "				where dorrevik02.csCode = f.fabindexcode and dorrevik02.StockCountOpen > 0.01), 0) as dess" + Environment.NewLine;
					}

					cmdText += "from Fabric_job as fj JOIN Fabrication as f ON f.fabIdKey = fj.FabIdKey" + Environment.NewLine;
					cmdText += "WHERE	f.cpyId = @cpyId" + Environment.NewLine;
					cmdText += "AND " + Environment.NewLine;
					// The language is written into the text as its integer value rather than bound
					// as a parameter; for example, a Langue whose value is 2 produces "f.langue =
					// 2".
					cmdText += "f.langue = " + ((int)ValvoNia.Base.Variables.Langue).ToString();

					AppendMefConditions(ref cmdText, mefArchiveStateFilter, mefStatusFilters);
					
					if (!string.IsNullOrWhiteSpace(filter))
					{
						cmdText += "AND " + Environment.NewLine;
						cmdText += "	" + filter;
					}
				}
				else
				{
					// Values above 3 are rejected here, after the flags and filter have already
					// been computed but before any command exists.
					throw new ArgumentOutOfRangeException();
				}
			}

			// Whatever filterMode was chosen, the command always runs on ConnexionManager.Default.
			cmd = ConnexionManager.Default.GetCommand(cmdText);
			// CommandTimeout is in seconds, so the statement is allowed five minutes because of
			// the many correlated subqueries.
			cmd.CommandTimeout = 300;
			// @cpyId is the only value bound as a parameter; every other condition is already
			// inlined in cmdText.
			ConnexionManager.Default.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);

			// The reader is returned as is, so the columns present depend on the mode and flags
			// chosen above.
			return ConnexionManager.Default.GetReader(cmd);
		}

		/// <summary>
		/// Ajoute à la requête les conditions sur le statut de MEF
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="mefArchiveStateFilter"></param>
		/// <param name="mefStatusFilters"></param>
		private static void AppendMefConditions(ref string cmdText, 
			MefArchiveStatusFilter mefArchiveStateFilter = (MefArchiveStatusFilter)(-1), 
			Core.Base.Enums.MefStatusFilter[] mefStatusFilters = null)
		{
			// An explicit status list takes precedence. The archive filter is used only when no
			// list is given and the filter is not the -1 sentinel that means "none". Its condition
			// text comes from EnumHelper, and the early return keeps a second MEF clause from
			// being added.
			if (mefStatusFilters.IsNull() && (int)mefArchiveStateFilter != -1)
			{
				cmdText += "--condition sur le statut MEF" + Environment.NewLine;
				cmdText += "AND " + EnumHelper.NewMefStateConditionFromArchiveStatus(mefArchiveStateFilter) + Environment.NewLine;
				return;
			}
			// When a list is present, the archive filter is ignored, and the list is rendered by
			// ToStringClause inside an IN. When neither is set, nothing is appended and the query
			// is unrestricted by MEF state.
			if (!mefStatusFilters.IsNull())
			{
				cmdText += "--condition sur le statut MEF" + Environment.NewLine;
				cmdText += "AND fj.statecomment IN (" + mefStatusFilters.ToStringClause() + ")" + Environment.NewLine;
			}
		}
	}
}
