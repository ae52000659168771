/*
 * Splits the part of one nesting detail into a new part made of sub-assemblies, one per cut, and
 * links the new nesting and fabrication rows back to the original. OnRun first brings the
 * fabrication job up to date if needed. It then opens one transaction per pass and, in order,
 * copies the part, builds the split sub-assemblies, adds them to the fabrication job, links their
 * nesting details, and takes the quantity from the original fabrication rows before committing.
 * AddMachinOrder copies standard tool rows onto each new part, and Process_Log forwards auto-mark
 * log events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartView;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.PartAction.Actions.SplitPartAction;

namespace Jalvavel.Processes.Plm.Nesting
{
	public class SplitNestdetProcess : ApplicationProcess<object, SplitNestdetProcessResult>
	{
		/// <summary>
		/// Nesting detail being split; new rows store it in RAT_NED_ID, and it is compared with
		/// TOP_RAT_NED_ID to find the top-level detail.
		/// </summary>
		private int m_nedIdRoot = -1;

		/// <summary>
		/// Quantity to split off; OnRun overwrites it with 1 when the part has a GUID.
		/// </summary>
		private int m_quantity;

		private SplitOptions m_splitOpts;

		private int m_prodPartAssId = -1;

		/// <summary>
		/// When set, every nesting detail linked in a pass gets NED_AUTO = 1.
		/// </summary>
		private bool m_autoGenarate;

		/// <summary>
		/// Supplies all lookups; the constructor falls back to a SplitNestdetProcessContext when
		/// none is given.
		/// </summary>
		private ISplitNestdetProcessContext m_processContext;

		public override string Name
		{
			get
			{
				return "SplitNestingProcess";
			}
		}

		public override string Text
		{
			get
			{
				return "SplitNesting";
			}
		}

		public SplitNestdetProcess(int nedId, int quantity, SplitOptions splitOptions, int prodPartAssId, bool autoGenerate = false, ISplitNestdetProcessContext context = null)
		{
			this.m_processContext = context;
			bool flag = this.m_processContext == null;
			if (flag)
			{
				this.m_processContext = new SplitNestdetProcessContext();
			}
			this.m_nedIdRoot = nedId;
			this.m_quantity = quantity;
			this.m_splitOpts = splitOptions;
			this.m_prodPartAssId = prodPartAssId;
			this.m_autoGenarate = autoGenerate;
		}

		/// <summary>
		/// Runs the split and returns one result item per pass. Every check of base.Cancel before
		/// Commit throws OperationCanceledException inside the using block, so that pass's
		/// transaction is never committed.
		/// </summary>
		protected override void OnRun(RunParam<object, SplitNestdetProcessResult> param)
		{
			List<SplitNestdetProcessResultItem> list = new List<SplitNestdetProcessResultItem>();
			int fabJobId = -1;
			// Nesting detail ids of the new sub-assemblies; declared outside the loop, so it
			// gathers ids from every pass.
			HashSet<int> hashSet = new HashSet<int>();
			// Fabrication row ids of the sub-assemblies, filled only when the quantity comes from
			// a single source row.
			HashSet<int> hashSet2 = new HashSet<int>();
			// Standard tool rows, declared outside the loop, so rows found in earlier passes are
			// applied again to later parts.
			List<PartTool_Row> list2 = new List<PartTool_Row>();
			AutoMarkOptions autoMarkOptions = this.m_processContext.GetAutoMarkOptions(CurrentCompany.ID);
			// Separator used for tube parts; it becomes the name suffix and replaces underscores
			// in component names for auto-marking.
			string strAutoMarkOption = autoMarkOptions.GetOptionsForPart(MasterPartState.TUBE, FinishedPieceState.NOT_DEBITED, true).Separator;
			Fabjob_Row fabjobRow = this.m_processContext.GetFabJobRow(this.m_nedIdRoot);
			// The fabrication job is updated through UpdateMef only when FabdetMofify reports
			// false for its MEF id, and this happens once, before any transaction is opened.
			if (fabjobRow != null && !Fabdet_Factory.FabdetMofify(fabjobRow.MEF_ID.ToInt32(0)))
			{
				UpdateMef updateMef = new UpdateMef();
				updateMef.BradavanMefNesting = new List<int>
				{
					fabjobRow.MEF_ID.ToInt32(0)
				};
				updateMef.Run();
			}
			Nestdet_Row nestDetRow = this.m_processContext.GetNestDetRow(this.m_nedIdRoot);
			// A part with a GUID is split one unit at a time. For example, a quantity of 3 gives
			// three passes of quantity 1, and each pass creates its own new part and result item.
			bool flag = this.m_processContext.PartHaveGuid(nestDetRow.PCE_ID.ToInt32(0));
			int num = 1;
			bool flag2 = flag;
			if (flag2)
			{
				num = this.m_quantity;
				this.m_quantity = 1;
			}
			for (int i = 0; i < num; i++)
			{
				ConnectionFlavorBase plmMain = ConnexionManager.PlmMain;
				using (DbTransactionManager dbTransactionManager = new DbTransactionManager(new ConnectionFlavorBase[]
				{
					plmMain
				}))
				{
					base.OnProgressChanged(-1, "SplittingNesting", null);
					Assembly_Row assemblyRow = this.m_processContext.GetAssemblyRow(this.m_prodPartAssId);
					Nestdet_Row nestdet_Row = nestDetRow;
					// Auto-mark statistics are read from the top-level detail, so a detail split
					// out of another split uses its TOP_RAT_NED_ID row instead of itself.
					bool flag3 = !nestDetRow.TOP_RAT_NED_ID.IsNullOrDbNull() && nestDetRow.TOP_RAT_NED_ID.ToInt32(0) != this.m_nedIdRoot;
					if (flag3)
					{
						nestdet_Row = Nestdet_Factory.GetById(nestDetRow.TOP_RAT_NED_ID.ToInt32(0)).GetFirst();
					}
					Nesting_Row nestingRow = this.m_processContext.GetNestingRow(nestDetRow.NES_ID.ToInt32(0));
					string a = nestingRow.NES_BON.ToString().Trim();
					int mefId = nestingRow.MEF_ID.ToInt32(0);
					int pceId = nestDetRow.PCE_ID.ToInt32(0);
					int comId = assemblyRow.COM_ID.ToInt32(0);
					int assId = assemblyRow.ASS_ID.ToInt32(0);
					bool cancel = base.Cancel;
					if (cancel)
					{
						throw new OperationCanceledException();
					}
					base.OnProgressChanged(-1, "SplittingNestingCreateNewPart", true);
					// The new part name uses the nesting's NES_BON plus "_" as its prefix, and
					// GetNextPartNameForPrefix picks the next free name for the company.
					string nextPartNameForPrefix = Part_Factory.GetNextPartNameForPrefix(comId, a + "_", null);
					ContractElement ceDest = new ContractElement(Level.Part, assId);
					// Copies the original part's contract elements into a new part under the
					// production assembly, with the pass quantity, then reads the new part id back
					// by its name.
					Contract_Factory.CopieContractElements(new ContractElement(Level.Part, pceId), ceDest, nextPartNameForPrefix, this.m_quantity, false, plmMain, -1);
					int pceId2 = ((Part_Row)Part_Factory.GetByPceNamAndComId(nextPartNameForPrefix, comId, plmMain).GetFirst()).PCE_ID.ToInt32(0);
					bool cancel2 = base.Cancel;
					if (cancel2)
					{
						throw new OperationCanceledException();
					}
					SP_Database sp_Database = new SP_Database(dbTransactionManager);
					try
					{
						// Tool rows with a nonzero PTO_STD are kept as standard tools and then
						// copied onto the new part within the same save.
						PartTool_Table byPceId = PartTool_Factory.GetByPceId(pceId, true, false);
						sp_Database.Add(byPceId);
						foreach (PartTool_Row partTool_Row in byPceId)
						{
							bool flag4 = partTool_Row.PTO_STD.ToInt32(0) != 0;
							if (flag4)
							{
								list2.Add(partTool_Row);
							}
						}
						this.AddMachinOrder(byPceId, pceId2, list2);
						sp_Database.Save(null);
					}
					finally
					{
						if (sp_Database != null)
						{
							((IDisposable)sp_Database).Dispose();
						}
					}
					HashSet<int> hashSet3 = new HashSet<int>();
					HashSet<int> hashSet4 = new HashSet<int>();
					PartView_Row[] array = null;
					base.OnForceProgressChanged(-1, "SplittingNestingCreateSubassemblies", null);
					SP_Database sp_Database2 = new SP_Database(dbTransactionManager);
					try
					{
						PartView_DefaultValues defaultValues = new PartView_DefaultValues(-1, -1, -1, -1, Param.Unite);
						// Loads the part view of the new part, the one built by the copy above, so
						// the split applies to the copy and leaves the original part unchanged.
						PartView_Table partView = PartView_Factory.GetPartView(sp_Database2, comId, -1, -1, ProjectGuid.Null, pceId2, defaultValues, false, false, false, false, plmMain);
						partView.GetPartTable().DsGrpProfilAuto = this.m_processContext.GetDataSetGrpFab();
						partView.GetPartTable().UsinageStandard = this.m_processContext.HasToolStd();
						PartView_Row partView_Row = partView.GetFirst();
						// The original part name is kept in the first comment field of the new
						// part.
						partView_Row.PCE_CMT1 = nestDetRow.PCE_NAM;
						bool cancel3 = base.Cancel;
						if (cancel3)
						{
							throw new OperationCanceledException();
						}
						// The default suffix is used only when the separator is empty; otherwise
						// the separator is appended to the original name for the sub-assembly
						// names.
						string value = ".aby";
						bool flag5 = strAutoMarkOption != string.Empty;
						if (flag5)
						{
							value = strAutoMarkOption;
						}
						// Builds one sub-assembly component per cut, using the weld thickness and
						// the FromEnd direction, and returns the components in array. When this
						// returns false, array may stay null and no marking or tooling is done.
						bool flag6 = partView_Row.BuildSplittedProfileSubAssembly(this.m_splitOpts.Cuts, SubAssemblyOptions.FromParam(SubAssemblyTool.Cut, this.m_splitOpts.WeldThickness), false, nestDetRow.PCE_NAM.ToString() + value, out array, this.m_splitOpts.FromEnd);
						if (flag6)
						{
							bool flag7 = partView_Row.HasAutoMark();
							if (flag7)
							{
								// One statistic for the top-level part drives marking of every
								// component, and any existing marks on a component are removed
								// first so the new ones replace them.
								AutoMarkPartStat autoMarkPartStat = Part_Factory.GetPartStatForAutoMarking(Level.Part, nestdet_Row.PCE_ID.ToInt32(0), Param.bPreAssemblage)[nestdet_Row.PCE_ID.ToInt32(0)];
								foreach (PartView_Row partView_Row2 in array)
								{
									bool flag8 = partView_Row2.GetPartRow().HaveAutoMarks();
									if (flag8)
									{
										partView_Row2.GetPartRow().DeleteAutoMark();
									}
									AutoMarkPartStat fromNewSubAssemblyComponent = AutoMarkPartStat.GetFromNewSubAssemblyComponent(autoMarkPartStat, partView_Row2, partView_Row.BOO_GUID.ToInt32(0) == 2, partView_Row2.PCE_NAM.ToString((string)null).Replace("_", strAutoMarkOption));
									bool flag9 = fromNewSubAssemblyComponent != null;
									if (flag9)
									{
										AutoMarkProcessArgs args = new AutoMarkProcessArgs(autoMarkOptions, fromNewSubAssemblyComponent, partView_Row2.GetPartRow(), partView_Row2.PCE_NAM.ToString(), false);
										AutoMarkProcess autoMarkProcess = new AutoMarkProcess();
										autoMarkProcess.Log += this.Process_Log;
										autoMarkProcess.Run(args);
									}
								}
							}
							foreach (PartView_Row partView_Row3 in array)
							{
								PartTool_Table parttoolTable = partView_Row3.PartViewTable.GetParttoolTable();
								int tolId = this.m_processContext.GetCutToolId();
								// The cut tool is added to a component only when NES_TYP is not 2
								// and the component has no row for that tool yet; the added row
								// has quantity 1 and PTO_STD 99.
								bool flag10 = nestingRow.NES_TYP.ToInt32(0) != 2;
								if (flag10)
								{
									bool flag11 = !parttoolTable.Any((PartTool_Row t) => t.PCE_ID.ToInt32(0) == partView_Row3.PCE_ID.ToInt32(0) && t.TOL_ID.ToInt32(0) == tolId);
									if (flag11)
									{
										PartTool_Row partTool_Row2 = new PartTool_Row(parttoolTable.GetTable());
										partTool_Row2.PCE_ID = partView_Row3.PCE_ID.ToInt32(0);
										partTool_Row2.TOL_ID = tolId;
										partTool_Row2.PTO_QTY = 1;
										partTool_Row2.PTO_QT1 = 0;
										partTool_Row2.PTO_QT2 = 0;
										partTool_Row2.PTO_QT3 = 0;
										partTool_Row2.PTO_QT4 = 0;
										partTool_Row2.PTO_STD = 99;
										parttoolTable.NewRow(partTool_Row2);
									}
								}
								this.AddMachinOrder(parttoolTable, partView_Row3.PCE_ID.ToInt32(0), list2);
							}
						}
						bool cancel4 = base.Cancel;
						if (cancel4)
						{
							throw new OperationCanceledException();
						}
						// The new part and each of its sub-assemblies get PCE_CAT and PCE_CHK set
						// to 1 before the single save.
						partView_Row.GetPartRow().PCE_CAT = 1;
						partView_Row.GetPartRow().PCE_CHK = 1;
						foreach (PartView_Row partView_Row4 in partView_Row.SubAssemblyRowCollection)
						{
							partView_Row4.GetPartRow().PCE_CAT = 1;
							partView_Row4.GetPartRow().PCE_CHK = 1;
						}
						sp_Database2.Save(null);
						foreach (PartView_Row partView_Row5 in partView_Row.SubAssemblyRowCollection)
						{
							partView_Row5.PCE_NAM.ToString().Trim();
							hashSet4.Add(partView_Row5.PCE_ID.ToInt32(0));
						}
						// hashSet3 holds the new part and its sub-assemblies and selects the
						// nesting details loaded below.
						hashSet3.UnionWith(hashSet4);
						hashSet3.Add(partView_Row.PCE_ID.ToInt32(0));
					}
					finally
					{
						if (sp_Database2 != null)
						{
							((IDisposable)sp_Database2).Dispose();
						}
					}
					bool cancel5 = base.Cancel;
					if (cancel5)
					{
						throw new OperationCanceledException();
					}
					base.OnForceProgressChanged(-1, "SplittingNestingNestdetAndFab", null);
					SP_Database sp_Database3 = new SP_Database(dbTransactionManager);
					try
					{
						// Applied by AddToFabjob to each added fabrication row: it sets NOM_ID to
						// 40, clears the job, phase, assembly and drawing names, and sets the
						// drawing status to the translated AProduire word.
						Action<Fabdet_Row> action = delegate(Fabdet_Row fabdetRow)
						{
							fabdetRow["NOM_ID"] = 40;
							fabdetRow.JOB_NAM = string.Empty;
							fabdetRow.FAS_NAM = string.Empty;
							fabdetRow.ASS_NAM = string.Empty;
							fabdetRow.DWG_NAM = string.Empty;
							fabdetRow["DWG_ETA"] = Traduction.TradWord(Traduction.GetTradEnumKeyWord<DrawingStatus>(DrawingStatus.AProduire));
						};
						Fabdet_Table byMefId = Fabdet_Factory.GetByMefId(mefId);
						Nestdet_Table fabdet_Table = null;
						// Each production sub-assembly of the new part is added to the job's
						// fabrication rows, and nesting detail rows the call creates come back
						// through fabdet_Table, which is saved only when not null.
						foreach (Fabdet_Row fabdet_Row in new Fabdet_Table((SP_DataTable)Part_Factory.GetProdSubassemblyAddInMef(pceId2)))
						{
							Fabdet_Factory.AddToFabjob(mefId, byMefId, fabdet_Row, ref fabdet_Table, action, false);
						}
						sp_Database3.Add(byMefId);
						bool flag12 = fabdet_Table != null;
						if (flag12)
						{
							sp_Database3.Add(fabdet_Table);
						}
						// The nesting detail update command for the MEF runs after the last table
						// is saved, so it sees the rows added in this save.
						sp_Database3.dbcExecAfterLastTable.Add(Fabjob_Factory.GetCommandUpdateNestdetForMef(mefId, CurrentCompany.ID, -1));
						sp_Database3.Save(null);
					}
					finally
					{
						if (sp_Database3 != null)
						{
							((IDisposable)sp_Database3).Dispose();
						}
					}
					bool cancel6 = base.Cancel;
					if (cancel6)
					{
						throw new OperationCanceledException();
					}
					Dictionary<int, int> dictionary = new Dictionary<int, int>();
					Nestdet_Row nestdet_Row2 = null;
					List<Nestdet_Row> list3 = new List<Nestdet_Row>();
					SP_Database sp_Database4 = new SP_Database(dbTransactionManager);
					try
					{
						// Rows are keyed by PCE_ID so the new part's detail can be found directly.
						// Each part appears once, so dictionary.Add below gets no duplicate key.
						Nestdet_Table byPceIds = Nestdet_Factory.GetByPceIds(hashSet3);
						byPceIds.SetPrimaryKey(new string[]
						{
							"PCE_ID"
						});
						sp_Database4.Add(byPceIds);
						nestdet_Row2 = byPceIds.FindPrimaryKey(new object[]
						{
							pceId2
						});
						// If the new part has no nesting detail, nothing is linked, fabJobId keeps
						// its value, and the quantity step below fails on an empty sequence.
						bool flag13 = nestdet_Row2 != null;
						if (flag13)
						{
							// fabJobId holds the new part's NED_ID. The new part points to the
							// root detail, and each other detail points to the new part and takes
							// the root's WS_ID.
							fabJobId = nestdet_Row2.NED_ID.ToInt32(0);
							nestdet_Row2.RAT_NED_ID = this.m_nedIdRoot;
							foreach (Nestdet_Row nestdet_Row3 in byPceIds)
							{
								dictionary.Add(nestdet_Row3.PCE_ID.ToInt32(0), nestdet_Row3.NED_ID.ToInt32(0));
								bool autoGenarate = this.m_autoGenarate;
								if (autoGenarate)
								{
									nestdet_Row3.NED_AUTO = 1;
								}
								bool flag14 = nestdet_Row3.NED_ID.ToInt32(0) != nestdet_Row2.NED_ID.ToInt32(0);
								if (flag14)
								{
									list3.Add(nestdet_Row3);
									hashSet.Add(nestdet_Row3.NED_ID.ToInt32(0));
									nestdet_Row3.RAT_NED_ID = nestdet_Row2.NED_ID;
								}
								nestdet_Row3.WS_ID = nestDetRow.WS_ID;
							}
						}
						sp_Database4.Save(null);
					}
					finally
					{
						if (sp_Database4 != null)
						{
							((IDisposable)sp_Database4).Dispose();
						}
					}
					SP_Database sp_Database5 = new SP_Database(dbTransactionManager);
					try
					{
						Fabdet_Table byMefIdAddPhase = Fabdet_Factory.GetByMefIdAddPhase(mefId);
						sp_Database5.Add(byMefIdAddPhase);
						// Declares a dependency between the PARENT_KEY and CHILD_KEY columns of
						// the same fabrication table before the rows are changed and saved.
						sp_Database5.AddDependency(byMefIdAddPhase, new string[]
						{
							"PARENT_KEY"
						}, byMefIdAddPhase, new string[]
						{
							"CHILD_KEY"
						}, "");
						// First fabrication row of the new part's detail; all quantity links below
						// hang from it.
						Fabdet_Row fabdet_Row3 = byMefIdAddPhase.GetForNestdet(nestdet_Row2).First<Fabdet_Row>();
						Fabdet_Row[] array4 = byMefIdAddPhase.GetForNestdet(nestDetRow);
						// Takes the split quantity from the original detail's fabrication rows in
						// order and skips rows with no quantity. For example, a quantity of 5 over
						// rows with 3 and 4 gives (row1, 3) with row1 set to 0, then (row2, 2)
						// with row2 set to 2.
						int i2 = this.m_quantity;
						List<Tuple<Fabdet_Row, int>> list4 = new List<Tuple<Fabdet_Row, int>>();
						foreach (Fabdet_Row fabdet_Row2 in array4)
						{
							bool flag15 = i2 <= 0;
							if (flag15)
							{
								break;
							}
							int num2 = fabdet_Row2.LMF_QTY.ToInt32(0);
							bool flag16 = num2 <= 0;
							if (flag16)
							{
								continue;
							}
							int item;
							bool flag17 = i2 > num2;
							if (flag17)
							{
								item = num2;
								i2 -= num2;
								fabdet_Row2.LMF_QTY = 0;
							}
							else
							{
								item = i2;
								fabdet_Row2.LMF_QTY = num2 - i2;
								i2 = 0;
							}
							list4.Add(new Tuple<Fabdet_Row, int>(fabdet_Row2, item));
						}
						// A quantity larger than the rows hold leaves a remainder and aborts the
						// pass before anything is committed.
						bool flag18 = i2 > 0;
						if (flag18)
						{
							throw new InvalidOperationException();
						}
						// With one source row, the new part's row points to it and keeps its own
						// quantity, and each sub-assembly row points to the new part's row.
						bool flag19 = list4.Count == 1;
						if (flag19)
						{
							fabdet_Row3.RAT_LMF_ID = list4[0].Item1.LMF_ID;
							foreach (Nestdet_Row nestdet_Row4 in list3)
							{
								Fabdet_Row fabdet_Row4 = byMefIdAddPhase.GetForNestdet(nestdet_Row4).First<Fabdet_Row>();
								fabdet_Row4.RAT_LMF_ID = fabdet_Row3.LMF_ID;
								hashSet2.Add(fabdet_Row4.LMF_ID.ToInt32(0));
							}
						}
						else
						{
							bool flag20 = list4.Count > 1;
							if (!flag20)
							{
								// Reached when every source row had zero quantity, so there is
								// nothing to take.
								throw new InvalidOperationException();
							}
							// With several source rows, the first one goes on the existing rows.
							// For each further source, the new part's row is cloned with that
							// source and amount, and every sub-assembly row is cloned to point at
							// the clone with the same amount.
							fabdet_Row3.RAT_LMF_ID = list4[0].Item1.LMF_ID;
							fabdet_Row3.LMF_QTY = list4[0].Item2;
							foreach (Nestdet_Row nestdet_Row5 in list3)
							{
								Fabdet_Row fabdet_Row5 = byMefIdAddPhase.GetForNestdet(nestdet_Row5).First<Fabdet_Row>();
								fabdet_Row5.RAT_LMF_ID = fabdet_Row3.LMF_ID;
								fabdet_Row5.LMF_QTY = fabdet_Row3.LMF_QTY;
							}
							for (int j = 1; j < list4.Count; j++)
							{
								Fabdet_Row fabdet_Row6 = new Fabdet_Row(byMefIdAddPhase.GetTable());
								fabdet_Row6.UpdateWithDataRow(fabdet_Row3.DataRow, false, null);
								fabdet_Row6.RAT_LMF_ID = list4[j].Item1.LMF_ID;
								fabdet_Row6.LMF_QTY = list4[j].Item2;
								byMefIdAddPhase.NewRow(fabdet_Row6);
								foreach (Nestdet_Row nestdet_Row6 in list3)
								{
									Fabdet_Row fabdet_Row7 = byMefIdAddPhase.GetForNestdet(nestdet_Row6).First<Fabdet_Row>();
									Fabdet_Row fabdet_Row8 = new Fabdet_Row(byMefIdAddPhase.GetTable());
									fabdet_Row8.UpdateWithDataRow(fabdet_Row7.DataRow, false, null);
									fabdet_Row8.RAT_LMF_ID = fabdet_Row6.LMF_ID;
									fabdet_Row8.LMF_QTY = fabdet_Row6.LMF_QTY;
									byMefIdAddPhase.NewRow(fabdet_Row8);
								}
							}
						}
						sp_Database5.Save(null);
					}
					finally
					{
						if (sp_Database5 != null)
						{
							((IDisposable)sp_Database5).Dispose();
						}
					}
					// Commits only after all five saves succeed; the work below only reads ids
					// that are already in memory.
					dbTransactionManager.Commit();
					HashSet<int> hashSet5 = new HashSet<int>();
					// A missing component array is treated as empty, so no ids are looked up for
					// it.
					PartView_Row[] array5 = array ?? new PartView_Row[0];
					for (int k = 0; k < array5.Length; k++)
					{
						PartView_Row partView_Row6 = array5[k];
						// Throws if a component has no nesting row; when no sub-assemblies were
						// built there are no components to look up.
						hashSet5.Add(dictionary[partView_Row6.PCE_ID.ToInt32(0)]);
					}
					// One item per pass: the new part's detail id, the accumulated detail and
					// fabrication ids, and the component detail ids.
					list.Add(new SplitNestdetProcessResultItem(fabJobId, hashSet, hashSet2, hashSet5));
					base.OnForceProgressChanged(100, "IHMLiteSplittingFinished", null);
				}
			}
			param.Result = new SplitNestdetProcessResult(list.ToArray());
		}

		/// <summary>
		/// Copies each listed tool row onto newPceId unless parttoolTable already has a row keyed
		/// by (newPceId, TOL_ID). Copies take quantities, machining, description, DES_ID and
		/// PTO_STD from the source, and PTO_REV is reset to 0. An empty list adds nothing.
		/// </summary>
		private void AddMachinOrder(PartTool_Table parttoolTable, int newPceId, List<PartTool_Row> parttoolSubassemblyList)
		{
			bool flag = parttoolSubassemblyList.Count > 0;
			if (flag)
			{
				foreach (PartTool_Row partTool_Row in parttoolSubassemblyList)
				{
					bool flag2 = parttoolTable.FindPrimaryKey(new object[]
					{
						newPceId,
						partTool_Row.TOL_ID
					}) == null;
					if (flag2)
					{
						PartTool_Row partTool_Row2 = new PartTool_Row(parttoolTable.GetTable());
						partTool_Row2.PCE_ID = newPceId;
						partTool_Row2.PTO_REV = 0;
						partTool_Row2.TOL_ID = partTool_Row.TOL_ID;
						partTool_Row2.PTO_QTY = partTool_Row.PTO_QTY;
						partTool_Row2.PTO_QT1 = partTool_Row.PTO_QT1;
						partTool_Row2.PTO_QT2 = partTool_Row.PTO_QT2;
						partTool_Row2.PTO_QT3 = partTool_Row.PTO_QT3;
						partTool_Row2.PTO_QT4 = partTool_Row.PTO_QT4;
						partTool_Row2.PTO_USI = partTool_Row.PTO_USI;
						partTool_Row2.PTO_DES = partTool_Row.PTO_DES;
						partTool_Row2["DES_ID"] = partTool_Row["DES_ID"];
						partTool_Row2.PTO_STD = partTool_Row.PTO_STD;
						parttoolTable.NewRow(partTool_Row2);
					}
				}
			}
		}

		/// <summary>
		/// Relays log events from each auto-mark run as this process's own log.
		/// </summary>
		private void Process_Log(object sender, LogEventArgs e)
		{
			base.OnLog(this, e);
		}
	}
}
