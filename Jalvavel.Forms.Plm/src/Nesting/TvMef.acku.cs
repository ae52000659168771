/*
 * Builds a tree of nesting data on a background worker and hands every change to the visible tree
 * to _multiThread.InvokeMethod. The DoWork handler first queues ClearTree. It then either loads
 * rows from NestItem_Factory through ackw, or calls FillTree when a cached table is present. ackw
 * reads rows in the order the query returns them and opens a new node whenever a level's key
 * changes, so that ordering decides the grouping. Per-level nodes live on a shared scope object
 * whose methods are passed as delegates. ackx then writes summary cells on each finished bon-debit
 * node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin.Plm.NestItem;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Forms.Plm.Nesting
{
	internal partial class TvMef : ValvoNia.UI.SpUserControl, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly 
	{
		/// <summary>
		/// Collapses the whole tree with SuspendExpandChanging set to true for the duration of
		/// CollapseAll and back to false afterwards.
		/// </summary>
		void acku(object sender, EventArgs e)
		{
			spTreeView.SuspendExpandChanging = true;
			spTreeView.CollapseAll();
			spTreeView.SuspendExpandChanging = false;
		}

		/// <summary>
		/// DoWork handler: ClearTree is queued before any node is built, so the old content is
		/// removed ahead of the new additions.
		/// </summary>
		void ackv(object sender, DoWorkEventArgs e)
		{
			_multiThread.InvokeMethod(
				new System.Windows.Forms.MethodInvoker(ClearTree));
			
			// ackw queries the factory only when both _bundleTable and _optimizeCuttingViewTable
			// are null; if either one is set, FillTree is used instead.
			if (_bundleTable == null && _optimizeCuttingViewTable == null)
				ackw();
			else
				FillTree();
		}

		/// <summary>
		/// Each current* variable keeps the last key seen at one level (type, bon debit, packet,
		/// typology, bar). A change of key creates a node for that level, and a change of bon debit
		/// resets the keys of the levels below it.
		/// </summary>
		void ackw()
		{
			// These values are reused across rows; all tree mutation goes through
			// _multiThread.InvokeMethod because this method runs on the worker thread.
			ValvoNia.Base.Enums.Unite partUnit = default;
			double barLength = default;
			int barNumber = default;
			Jalvavel.Forms.Plm.Nesting.TvMef.ako scope =
				new Jalvavel.Forms.Plm.Nesting.TvMef.ako();
				
			scope.acnp = this;
			// Start values (-2, -1, -1, -1, -99) make the first row open new nodes at every level,
			// unless its key happens to equal the start value.
			int currentType = -2;
			int currentBonDebit = -1;
			int currentBar = -1;
			int currentPacket = -1;
			int currentTypology = -99;
			scope.nodetype = null;
			scope.nodeBonDebit = null;
			scope.nodeBarreTole = null;
			scope.nodeBundle = null;
			scope.nodeTypology = null;
			// barCount and barProductCount sum over the bars of the current bon debit and are
			// flushed to ackx when the bon debit changes and once more after the loop.
			// refreshStock is read from the first row of each bon debit.
			int barCount = 0;
			int barProductCount = 0;
			int refreshStock = 0;
			scope.nodePacket = null;
			scope.nodeNonTraiteNesting = null;
			
			// Loaded once and passed to AddSubBarNodes for every row that has a value in the
			// sub-bar column.
			System.Data.DataTable itemsWithoutBar =
				NormeLin.Plm.NestItem.NestItem_Factory.GetItemsSsBar(filterMefId);
			
			System.Data.DataTable items = null;
			
			System.Console.WriteLine(global::aps.aicm(462613) + mode.ToString());
			
			// Bundle mode takes precedence over filterMode. Otherwise filterMode selects which
			// argument of GetItemForMef receives filterBarreToleId, and the other filter slots get
			// -1. For example, Project puts it in the fourth argument and Status in the seventh.
			if (mode == Jalvavel.Forms.Plm.Nesting.ModeTvMef.Bundle)
				items = NormeLin.Plm.NestItem.NestItem_Factory.GetItemBundleForMef(filterMefId);
			else if (filterMode == Jalvavel.Forms.Plm.Nesting.FilterMode.Any)
				
				items =
					NormeLin.Plm.NestItem.NestItem_Factory.GetItemForMef(filterMefId,
					onlyElementWhitoutBarOnUnselectedMef, -1, -1, -1, filterCopyId, -1, typologyNode);
			
			else if (filterMode == Jalvavel.Forms.Plm.Nesting.FilterMode.Profil)
				
				items =
					NormeLin.Plm.NestItem.NestItem_Factory.GetItemForMef(filterMefId,
					onlyElementWhitoutBarOnUnselectedMef, filterBarreToleId, -1, -1, filterCopyId, -1, typologyNode);
			
			else if (filterMode == Jalvavel.Forms.Plm.Nesting.FilterMode.Project)
				
				items =
					NormeLin.Plm.NestItem.NestItem_Factory.GetItemForMef(filterMefId,
					onlyElementWhitoutBarOnUnselectedMef, -1, filterBarreToleId, -1, filterCopyId, -1, typologyNode);
			
			else if (filterMode == Jalvavel.Forms.Plm.Nesting.FilterMode.Customer)
				
				items =
					NormeLin.Plm.NestItem.NestItem_Factory.GetItemForMef(filterMefId,
					onlyElementWhitoutBarOnUnselectedMef, -1, -1, filterBarreToleId, filterCopyId, -1, typologyNode);
			
			else if (filterMode == Jalvavel.Forms.Plm.Nesting.FilterMode.Status)
				
				items =
					NormeLin.Plm.NestItem.NestItem_Factory.GetItemForMef(filterMefId,
					onlyElementWhitoutBarOnUnselectedMef, -1, -1, -1, filterCopyId, filterBarreToleId, typologyNode);
			
			// When items is not an SP_DataTable, the as-cast yields null, and the exception from
			// reading DebugQuery is swallowed, leaving the property unchanged.
			try
			{
				spTreeView.DebugQuery = (items as NormeLin.SP_DataTable).DebugQuery;
			}
			catch
			{
			}
			
			// The list is created empty and passed to RatInfoManager before the loop fills it;
			// each akd wrapper also receives that manager.
			System.Collections.Generic.List<Jalvavel.Forms.Plm.Nesting.TvMef.akd> rows =
				new System.Collections.Generic.List<Jalvavel.Forms.Plm.Nesting.TvMef.akd>();
			
			NormeLin.Plm.Nestdet.RatInfoManager ratInfoManager =
				new NormeLin.Plm.Nestdet.RatInfoManager(rows);
			
			foreach (System.Data.DataRow dataRow in items.Rows)
			{
				Jalvavel.Forms.Plm.Nesting.TvMef.akd rowInfo =
					new Jalvavel.Forms.Plm.Nesting.TvMef.akd(dataRow, ratInfoManager);
				
				rows.Add(rowInfo);
			}
			
			// Every row is wrapped before this second pass builds any node.
			foreach (Jalvavel.Forms.Plm.Nesting.TvMef.akd row in rows)
			{
				string phaseCode = null;
				string phaseName = null;
				
				// Phase columns are read only when Param.bPhase is on; otherwise the node
				// constructors receive null phase values.
				if (ValvoNia.Base.Param.bPhase)
				{
					phaseCode = row[global::aps.aicm(462706)].ToString();
					phaseName = row[global::aps.aicm(462714)].ToString();
				}
				
				// A row is skipped when its type column converts to 0 or less and the second
				// column is DBNull. Convert.ToInt32 throws on DBNull, so the type column must
				// always hold a value.
				if (System.Convert.ToInt32(row[global::aps.aicm(462658)]) > 0
					|| row[global::aps.aicm(462666)] != System.DBNull.Value)
				{
					// With bPreAssemblage on, rows whose flag column reads true are skipped; a
					// value that cannot be read as a boolean counts as false.
					if (ValvoNia.Base.Param.bPreAssemblage == false
						|| (ValvoNia.Base.Param.bPreAssemblage == true
						&& row[global::aps.aicm(462752)].ToBoolean(false) == false))
					
					{
						if (mode != Jalvavel.Forms.Plm.Nesting.ModeTvMef.Bundle
							&& System.Convert.ToInt32(row[global::aps.aicm(462658)]) != currentType)
						{
							currentType = System.Convert.ToInt32(row[global::aps.aicm(462658)]);
							scope.nodetype = new NodeType(currentType);
							// The ?? assignment stores the delegate on the scope the first time it
							// is needed, so later rows reuse the same instance.
							_multiThread.InvokeMethod(scope.acnq ?? (scope.acnq = scope.acoc));
						}
						
						if (mode != Jalvavel.Forms.Plm.Nesting.ModeTvMef.Bundle)
						{
							// Types 0 and below, and type 99, are added as plain NodePart entries
							// and then continue to the next row. They never create bon-debit,
							// packet or bar nodes.
							if (currentType <= 0 || currentType == 99)
							{
								Jalvavel.Forms.Plm.Nesting.TvMef.akp partScope =
									new Jalvavel.Forms.Plm.Nesting.TvMef.akp();
								
								partScope.acoo = scope;
								
								partUnit = (ValvoNia.Base.Enums.Unite)row[global::aps.aicm(462781)].
									ToEnumType(typeof(ValvoNia.Base.Enums.Unite),
									default(ValvoNia.Base.Enums.Unite));
								
								// Here the last numeric column falls back to -1 when unreadable,
								// while NodeItemBarreTole further down falls back to 0.
								partScope.item = new Jalvavel.Forms.Plm.Nesting.NodePart(
									row[global::aps.aicm(462827)].ToString(), row[global::aps.aicm(462666)].ToString(),
									row[global::aps.aicm(462835)].ToString(), row[global::aps.aicm(462843)].ToString(),
									row[global::aps.aicm(462787)].ToString(), row[global::aps.aicm(462795)].ToString(),
									row[global::aps.aicm(462803)].ToString(), row[global::aps.aicm(462811)].ToString(),
									row[global::aps.aicm(462371)].ToString(), row[global::aps.aicm(462379)].ToDouble(0d),
									row[global::aps.aicm(462387)].ToDouble(-1d), partUnit, phaseCode, phaseName, null, null);
								
								_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(partScope.acop));
								continue;
							}
						}
						
						// Before opening a new bon debit, the previous group's totals are flushed.
						// The lower keys are then reset, so a bar, packet or typology id that
						// repeats from the previous group still opens a new node.
						if (System.Convert.ToInt32(row[global::aps.aicm(462395)]) != currentBonDebit)
						{
							if (barCount > 0)
							{
								if (scope.nodeBonDebit != null)
									ackx(scope.nodeBonDebit, barCount, barProductCount, refreshStock);
							}
							
							currentBonDebit = System.Convert.ToInt32(row[global::aps.aicm(462395)]);
							scope.nodeNonTraiteNesting = null;
							currentBar = -1;
							currentPacket = -1;
							currentTypology = -99;
							refreshStock = row.NES_DORREVIK.ToInt32(0);
							
							// The third argument is the type plus twice another column. For
							// example, type 1 with a value of 3 gives 1 + 3 × 2 = 7.
							scope.nodeBonDebit =
								new Jalvavel.Forms.Plm.Nesting.NodeBonDebit(currentBonDebit,
								System.Convert.ToInt32(row[global::aps.aicm(462658)]),
								System.Convert.ToInt32(row[global::aps.aicm(462658)]) + System.
								Convert.ToInt32(row[global::aps.aicm(462568)]) * 2);
							
							scope.nodeBonDebit.NodeDoubleClick += NodeBonDebitDoubleClick;
							
							// Adds four blank cells, one more in MefFabjob mode, and then a last
							// cell. That cell holds the translated drawing status when
							// Param.DrawingStatus is on, or is blank otherwise.
							for (int cellIndex = 0; cellIndex < 4; cellIndex++)
								scope.nodeBonDebit.Cells.Add(new DevComponents.AdvTree.
									Cell(""));
							
							if (mode == ModeTvMef.MefFabjob)
								scope.nodeBonDebit.Cells.Add(new DevComponents.AdvTree.Cell(""));
							
							if (ValvoNia.Base.Param.DrawingStatus)
							{
								scope.nodeBonDebit.Cells.Add(new DevComponents.AdvTree.
									Cell(ValvoNia.Base.Traduction.TradWord(row[global::aps.aicm(462546)].
									ToString())));
							}
							else
								scope.nodeBonDebit.Cells.Add(new DevComponents.AdvTree.Cell(""));
							
							// Bundle mode and the other modes attach the bon-debit node through
							// different scope delegates.
							if (mode == Jalvavel.Forms.Plm.Nesting.ModeTvMef.Bundle)
								_multiThread.InvokeMethod(scope.acnr ?? (scope.acnr = scope.acod));
							else
								_multiThread.InvokeMethod(scope.acns ?? (scope.acns = scope.acoe));
							
							// Counters restart after the flush above, so each bon debit reports
							// only its own bars.
							barCount = 0;
							barProductCount = 0;
						}
						
						// Rows without a bar id go under a non-nested group node. That node is
						// created on demand once per bon debit, because it is cleared when the bon
						// debit changes, and it receives the part columns before being attached.
						if (row[global::aps.aicm(462558)] == System.DBNull.Value)
						{
							Jalvavel.Forms.Plm.Nesting.TvMef.akq nonNestedScope =
								new Jalvavel.Forms.Plm.Nesting.TvMef.akq();
							
							nonNestedScope.acoq = scope;
							
							if (nonNestedScope.acoq.nodeNonTraiteNesting == null)
							{
								nonNestedScope.acoq.nodeNonTraiteNesting =
									new DevComponents.AdvTree.Node(ValvoNia.Base.Traduction.
									TradWord(global::aps.aicm(462118)));
								
								Jalvavel.Forms.Plm.Nesting.
									CreateTreeViewColumn.AddPartColumns(
									nonNestedScope.acoq.nodeNonTraiteNesting);
								
								_multiThread.InvokeMethod(nonNestedScope.acoq.acnt ?? (nonNestedScope.acoq.acnt = nonNestedScope.acoq.acof));
							}
							
							partUnit = (ValvoNia.Base.Enums.Unite)row[global::aps.aicm(462781)].
								ToEnumType(typeof(ValvoNia.Base.Enums.Unite),
								default(ValvoNia.Base.Enums.Unite));
							
							nonNestedScope.item = new Jalvavel.Forms.Plm.Nesting.NodePart(
								row[global::aps.aicm(462827)].ToString(), row[global::aps.aicm(462666)].
								ToString(), row[global::aps.aicm(462835)].ToString(), row[global::aps.aicm(
								462843)].ToString(), row[global::aps.aicm(462787)].ToString(), row[global::
								aps.aicm(462795)].ToString(), row[global::aps.aicm(462803)].ToString(),
								row[global::aps.aicm(462811)].ToString(), row[global::aps.aicm(462371)].ToString(),
								row[global::aps.aicm(462379)].ToDouble(0d), row[global::aps.aicm(462387)].ToDouble(-1d), partUnit, 
								phaseCode, phaseName, row[global::aps.aicm(462129)].ToString(), row[global::aps.aicm(462141)].
								ToString());
							
							_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(nonNestedScope.acor));
							continue;
						}
						else
						{
							// Typology nodes are built only when typologyNode is set. An
							// unreadable typology id becomes -1, and that node's text is replaced
							// with a translated label.
							if (typologyNode &&
								ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[global::aps.aicm(462089)], -1)
								!= currentTypology)
							{
								scope.nodeTypology = new DevComponents.AdvTree.Node(row[global::aps.
									aicm(462100)].ToString());
								
								currentTypology =
									ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[global::
									aps.aicm(462089)], -1);
								
								if (currentTypology == -1)
								{
									scope.nodeTypology.Text =
										ValvoNia.Base.Traduction.TradWord(global::aps.aicm(462206));
								}
								
								// The lambda reads scope.nodeTypology and scope.nodeBonDebit from
								// the shared scope when it runs.
								_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(() => scope.nodeBonDebit.Nodes.Add(scope.nodeTypology)));
							}
							
							// In Bundle mode, every packet change creates a NodeBundleMef. In
							// other modes, a NodePacket is created only when the packet column is
							// not DBNull; otherwise nodePacket is cleared so the bar is attached
							// without a packet.
							if (mode == Jalvavel.Forms.Plm.Nesting.ModeTvMef.Bundle)
							{
								if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[global::
									aps.aicm(462151)],
									0) != currentPacket)
								{
									currentPacket = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[global
										::aps.aicm(462151)],
										0);
									
									scope.nodeBundle =
										new Jalvavel.Forms.Plm.Nesting.NodeBundleMef(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[global::aps.
										aicm(462158)],
										0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row
										[global::aps.aicm(462165)],
										0), currentPacket);
									
									// The parent delegate depends on whether a typology node
									// exists for this group.
									if (scope.nodeTypology != null)
										_multiThread.InvokeMethod(scope.acnu ?? (scope.acnu = scope.acog));
									else
										_multiThread.InvokeMethod(scope.acnv ?? (scope.acnv = scope.acoh));
								}
							}
							else if (row[global::aps.aicm(462151)] != System.DBNull.Value)
							{
								if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[global::
									aps.aicm(462151)],
									0) != currentPacket)
								{
									currentPacket = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[global
										::aps.aicm(462151)],
										0);
									
									scope.nodePacket =
										new Jalvavel.Forms.Plm.Nesting.NodePacket(ValvoNia.Base.Extensions.ObjectExtensions.
										ToInt32(row[global::aps.aicm(462158)],
										0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[global
										::aps.aicm(462165)],
										0), currentPacket);
									
									if (scope.nodeTypology != null)
										_multiThread.InvokeMethod(scope.acnw ?? (scope.acnw = scope.acoi));
									else
										_multiThread.InvokeMethod(scope.acnx ?? (scope.acnx = scope.acoj));
								}
							}
							else
								scope.nodePacket = null;
							
							// A bar node is created only when the bar id changes, so the totals
							// are added once per bar rather than once per row. For example, rows
							// for bars 5, 5, 6 add counts twice.
							if (System.Convert.ToInt32(row[global::aps.aicm(462558)]) != currentBar)
							{
								currentBar = System.Convert.ToInt32(row[global::aps.aicm(462558)]);
								
								int barIndex = System.Convert.ToInt32(row[global::aps.aicm(462212)]);
								
								ValvoNia.Base.TradCombos.StockType stockType = null;
								
								// The stock type is looked up only when isVisibleStockInfo is set;
								// otherwise the node gets null.
								if (isVisibleStockInfo)
									stockType = _stockTypeCollection.GetByItem(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[global::aps.aicm(462219)], 0));
								
								ValvoNia.Base.Enums.Unite barUnit =
									(ValvoNia.Base.Enums.Unite)row[global::aps.aicm(462227)].
									ToEnumType(typeof(ValvoNia.Base.Enums.Unite),
									default(ValvoNia.Base.Enums.Unite));
								string fabjob = "";
								
								// The fabjob text is read only in MefFabjob mode and is blank
								// otherwise.
								if (mode == Jalvavel.Forms.Plm.Nesting.ModeTvMef.MefFabjob)
									fabjob = row[global::aps.aicm(462235)].ToString().Trim();
								
								object det = row[global::aps.aicm(462306)];
								
								string barDetail = (det == null) ? null : det.ToString();
								
								// An unreadable length becomes -1 and an unreadable bar number
								// becomes 0.
								barLength = row[global::aps.aicm(461770)].ToDouble(-1d);
								
								barNumber = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row
									[global::aps.aicm(462325)], 0);
								
								scope.nodeBarreTole = new NodeBarreTole(
									barIndex,
									currentBar,
									row[global::aps.aicm(462280)].ToString(), row[global::aps.aicm(461863)].
									ToString(), row[global::aps.aicm(461616)]
									.ToString(), row[global::aps.aicm(461630)].ToString(), row[global::aps.aicm(461574)].
									ToString(),
									(ValvoNia.Base.Enums.NestingType)System.Convert.ToInt32(row[global::aps.aicm(462658)]),
									stockType, barUnit, row[global::aps.aicm(461798)].ToDouble(0d), row[global::aps.aicm(
									461806)].ToDouble(0d),
									(Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage)row[global::aps.aicm(461814)].ToInt32(-1),
									fabjob,
									barLength, 
									ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<ValvoNia.Base.Enums.BarState>(
									row[global::aps.aicm(461760)], default(ValvoNia.Base.Enums.BarState)), barNumber, barDetail,
									ValvoNia.Base.Extensions.ObjectExtensions.ToInt32Nullable(row.NST_LCK));
								
								barCount += row[global::aps.aicm(461630)].
									ToInt32(0);
								
								barProductCount += row[global::aps.aicm(461574)].ToInt32(0);
								
								// Outside Bundle mode, the parent delegate is picked in this
								// order: a packet is present, else a typology node is present,
								// else neither.
								if (mode != Jalvavel.Forms.Plm.Nesting.ModeTvMef.Bundle)
								{
									bool tryAccess = scope.nodePacket != null;
									
									if (tryAccess)
										_multiThread.InvokeMethod(scope.acnz ?? (scope.acnz = scope.acol));
									else
									{
										if (scope.nodeTypology != null)
											_multiThread.InvokeMethod(scope.
												acoa ?? (scope.acoa = scope.acom));
										else
											_multiThread.InvokeMethod(scope.
												acob ?? (scope.acob = scope.acon));
									}
								}
								else
									_multiThread.InvokeMethod(scope.
										acny ?? (scope.acny = scope.acok));
							}
						}
						
						// Rows without a sub-bar id become a NodeItemBarreTole added through the
						// scope. Other rows are expanded by AddSubBarNodes under the current bar
						// node, using itemsWithoutBar and the bon-debit id.
						if (row[global::aps.aicm(461350)] == System.DBNull.Value)
						{
							Jalvavel.Forms.Plm.Nesting.TvMef.akr itemScope =
								new Jalvavel.Forms.Plm.Nesting.TvMef.akr();
							
							itemScope.acos = scope;
							
							ValvoNia.Base.Enums.Unite itemUnit =
								(ValvoNia.Base.Enums.Unite)row[global::aps.aicm(
								462781)].
								ToEnumType(typeof(ValvoNia.Base.Enums.Unite),
								default(ValvoNia.Base.Enums.Unite));
							
							itemScope.item = new Jalvavel.Forms.Plm.Nesting.NodeItemBarreTole(row[
								global::aps.aicm(462827)].ToString(), row[global::aps.aicm(
								462666)].
								ToString(), row[global::aps.aicm(462835)].ToString(),
								row[global::aps.aicm(462843)].
								ToString(), row[global::aps.aicm(462787)].ToString(),
								row[global::aps.aicm(461324)].ToString(), row[global::
								aps.aicm(462379)].ToDouble(0d), row[global::aps.aicm(462387)].
								ToDouble(0d), itemUnit, phaseCode, phaseName,
								row[global::aps.aicm(461382)].ToInt32(0));
							
							_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(itemScope.acot));
						}
						else
						{
							AddSubBarNodes(
							row[global::aps.aicm(461350)].ToInt32(0),
							scope.nodeBarreTole, itemsWithoutBar,
							row[global::aps.aicm(462395)].ToInt32(0));
						}
					}
				}
			}
			
			// Flushes the last bon debit's totals, which the key-change check inside the loop
			// never reaches. A group whose bars summed to zero gets no summary.
			if (barCount > 0)
			{
				if (scope.nodeBonDebit != null)
					ackx(scope.nodeBonDebit, barCount, barProductCount, refreshStock);
			}
		}

		/// <summary>
		/// Copies the totals onto a new akg scope and queues its five summary delegates in a fixed
		/// order. It then builds the lock cell on the calling thread and queues acmt last to place
		/// it.
		/// </summary>
		void ackx(NodeBonDebit nodeBonDebit, int nbBar,
			int nbBarProduct, int refreshStock)
		{
			Jalvavel.Forms.Plm.Nesting.TvMef.akg scope =
				new Jalvavel.Forms.Plm.Nesting.TvMef.akg();
			
			scope.nodeBonDebit = nodeBonDebit;
			scope.nbBar = nbBar;
			scope.nbBarProduct = nbBarProduct;
			
			_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(scope.acmo));
			_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(scope.acmp));
			_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(scope.acmq));
			_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(scope.acmr));
			_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(scope.acms));
			
			scope.cellLock = new DevComponents.AdvTree.Cell("");
			
			// Only a refreshStock value above 1 gets an icon and a tooltip; 0 or 1 leaves the lock
			// cell blank.
			if (refreshStock > 1)
			{
				scope.cellLock.Images.Image =
					ElnoRa.SP_ImageCell.SetRefreshStockIcon(refreshStock).ToBitmap();
				scope.cellLock.Tooltip =
					ElnoRa.SP_ImageCell.SetRefreshStockText(refreshStock);
			}
			
			_multiThread.InvokeMethod(new System.Windows.Forms.MethodInvoker(scope.acmt));
		}
	}
}
