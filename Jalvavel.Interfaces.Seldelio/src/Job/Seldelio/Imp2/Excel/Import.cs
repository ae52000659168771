/*
 * Reads one or more spreadsheet or CSV files row by row and turns each valid row into new
 * fabrication job, nesting, fabrication detail and nesting detail rows, which are saved together
 * once per file. For each row, the contract, drawing, assembly and part names are resolved to
 * identifiers through factory lookups; a row that fails any lookup is logged and skipped, and the
 * rest of the file carries on. Before any row of a file is read, InitializeLocalVariables rebuilds
 * the shared database unit and its tables. A list of import states groups nesting detail rows by
 * job name and nesting scope. The options set the file format, column indexes, start row and
 * backup folder, and a license check guards both the import and the options dialog.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Link.Exceptions;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SmartXLS;
using ValvoNia.Base.Collections;
using NormeLin.Base.Param;

namespace Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel
{
	[LinkObjectInfoAttribute(0)]
	public class Import : BackgroundImport, IFabricationJobImport
	{
		/// <summary>
		/// Feature record from the protection manager; it stays null when the manager is not
		/// initialized, and CheckLicense then returns false.
		/// </summary>
		private VelviLor.FeatureInfo softProtect;

		/// <summary>
		/// Passed to the options form; it changes only through SetReadOnly.
		/// </summary>
		private bool readOnly;

		private Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportOptions options;

		/// <summary>
		/// Save unit for one file, holding the fabjob, fabdet, nesting and nestdet tables;
		/// InitializeLocalVariables replaces it for every file.
		/// </summary>
		private NormeLin.SP_Database SpDatabase;

		/// <summary>
		/// Names of jobs that already exist, loaded once per file and used to reject rows for those
		/// jobs. Rows for a job that is new in this file pass this check and are joined through
		/// fabjobTable instead.
		/// </summary>
		private NormeLin.Plm.Fabjob.Fabjob_Table fabjobNamesTable;

		/// <summary>
		/// Receives the new job rows created while reading the current file; the first row of a job
		/// adds it, and later rows of that job find it by name.
		/// </summary>
		private NormeLin.Plm.Fabjob.Fabjob_Table fabjobTable;

		private NormeLin.Plm.Fabdet.Fabdet_Table fabdetTable;

		private NormeLin.Plm.Nesting.Nesting_Table nestingTable;

		private NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable;

		/// <summary>
		/// Project names used to resolve the contract column to a COM_ID.
		/// </summary>
		private NormeLin.Base.Project.Project_Table projectNamesTable;

		/// <summary>
		/// Loaded lazily by GetGrpWsWayWsId and kept across files, unlike the per-file tables.
		/// </summary>
		private NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Table grpWsWayTable;

		public override bool HasOptions => true;

		public override string Name => "Seldelio FB Import 2";

		/// <summary>
		/// More than one file can be selected; BgwImportDoWork processes each path in turn.
		/// </summary>
		public override bool SingleFile => false;

		public override bool LookInSubFolders => false;

		public Import()
		{
			if (VelviLor.Manager.Initialized)
			{
				softProtect = VelviLor.Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.CustomInterface];
			}
			options = new Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportOptions();
		}

		/// <summary>
		/// Rethrows the error reported by the save unit, so that a failure raised during
		/// SpDatabase.Save reaches the per-file catch in BgwImportDoWork and is logged for that
		/// file.
		/// </summary>
		private void SpDatabaseOnSaveError(object sender, NormeLin.NormeLinBaseSaveErrorEventArgs e)
		{
			throw e.Exception;
		}

		public override string GetFileFilter()
		{
			// The filter follows options.Format: XLSX gives .xlsx, CSV gives .csv, and any other
			// format, or null options, gives .xls.
			if (options != null)
			{
				InterfaceFileFormat format = options.Format;
				if (format != InterfaceFileFormat.CSV)
				{
					if (format == InterfaceFileFormat.XLSX)
					{
						return "Excel 2007/2010 Files |*.xlsx";
					}

					return "Excel 97/2000/2003 Files |*.xls";
				}

				return "CSV Files|*.csv";
			}

			return "Excel 97/2000/2003 Files |*.xls";
		}

		protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
		{
			bgwImport.LogEnabled = true;
			if (!CheckLicense())
			{
				throw new ProtectException();
			}
			// Last progress percentage reported, so progress is sent only when the rounded value
			// changes.
			int num = 0;
			for (int i = 0; i < filePath.Length; i++)
			{
				if (bgwImport.CancellationPending)
				{
					e.Cancel = true;
					return;
				}

				string fileName = Path.GetFileName(filePath[i]);
				SpWorkBook spWorkBook = new SpWorkBook();
				try
				{
					// The extension is compared in upper case, so ".Xlsx" is read as XLSX. An
					// unknown extension throws into the per-file catch, which logs it and skips
					// the backup move.
					string text = Path.GetExtension(filePath[i]).ToUpperInvariant();
					if (!(text == ".XLS"))
					{
						if (!(text == ".CSV"))
						{
							if (text == ".XLSX")
							{
								spWorkBook.readXLSX(filePath[i]);
							}
							else
							{
								throw new Exception("Invalid file format");
							}
						}
						else
						{
							// char.Parse accepts only a one-character separator; any other string
							// throws, and the whole file is logged as failed.
							spWorkBook.CSVSeparator = char.Parse(options.CSVSeparator);
							spWorkBook.readCSV(filePath[i]);
						}
					}
					else
					{
						spWorkBook.read(filePath[i]);
					}
					// A workbook with no sheets saves nothing but still goes on to the backup
					// move.
					if (spWorkBook.NumSheets > 0)
					{
						object userId = base.LinkRow.GetUserId();
						List<Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportState> importStates = new List<Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportState>();
						// Fresh tables per file mean each file is saved on its own; rows from a
						// failed file are not carried into the next one.
						InitializeLocalVariables();
						for (int j = options.StartRowIndex; j <= spWorkBook.LastRow; j++)
						{
							// Cancelling in the middle of a file returns before Save, so none of
							// that file's rows are stored.
							if (bgwImport.CancellationPending)
							{
								e.Cancel = true;
								return;
							}
							Part_Row part_Row = null;
							string fabjobName = spWorkBook.readText(j, options.FabricationJobColumnIndex, "");
							if (string.IsNullOrEmpty(fabjobName))
							{
								bgwImport.AddLogMessage(new ElementImportException(fabjobName, "jobname is invalid"));
							}
							else if (fabjobNamesTable.FindName(fabjobName) != null)
							{
								bgwImport.AddLogMessage(new ElementImportException(fabjobName, "fabjob already exists"));
							}
							else
							{
								string text3 = spWorkBook.readText(j, options.ContractColumnIndex, "");
								string text4 = spWorkBook.readText(j, options.AssemblyColumnIndex, "");
								string text5 = spWorkBook.readText(j, options.DrawingColumnIndex, "");
								// A blank drawing cell falls back to options.DefaultDwgName.
								if (text5 == null || text5.Trim() == string.Empty)
								{
									text5 = options.DefaultDwgName;
								}
								string text6 = spWorkBook.readText(j, options.PartNameColumnIndex, "");
								// A cell that is not numeric reads as the default 0 and converts
								// to 0.
								int currentNestingScope = ((object)spWorkBook.readNumber(j, options.NestingScopeColumnIndex, 0d)).ToInt32(0);
								int loadingGroup = ((object)spWorkBook.readNumber(j, options.LoadingGroupColumnIndex, 0d)).ToInt32(0);
								int sequenceOfLoad = ((object)spWorkBook.readNumber(j, options.SequenceOfLoadColumnIndex, 0d)).ToInt32(0);
								string psa = spWorkBook.readText(j, options.StorageLocationColumnIndex, "");
								spWorkBook.readText(j, options.ExitPointColumnIndex, "");
								DateTime? deliveryDateColumnIndex = null;
								DateTime? productionDateColumnIndex = null;
								// A date that cannot be read stays null, and the row is still
								// imported.
								try
								{
									deliveryDateColumnIndex = spWorkBook.readDateTime(j, options.DeliveryDateColumnIndex, options.Format, Thread.CurrentThread.CurrentCulture.Name);
								}
								catch
								{
								}
								try
								{
									productionDateColumnIndex = spWorkBook.readDateTime(j, options.ProductionDateColumnIndex, options.Format, Thread.CurrentThread.CurrentCulture.Name);
								}
								catch
								{
								}
								int num2 = 0;
								// The quantity must parse as an int; otherwise an
								// InvalidOperationException is logged and the row is skipped.
								if (int.TryParse(spWorkBook.readText(j, options.PartQtyColumnIndex, ""), out num2))
								{
									int num3 = -1;
									// The lookups run in order: project by contract name, then
									// drawing by project id and name, then assembly, then part.
									// Each miss logs the unresolved name and moves to the next
									// row.
									Project_Row project_Row = projectNamesTable.FindName(text3);
									if (project_Row != null)
									{
										num3 = project_Row.COM_ID.ToInt32();
									}
									else
									{
										bgwImport.AddLogMessage(new ElementImportException(text3, "Project identifier not exists"));
										continue;
									}
									int num4 = -1;
									Drawing_Row byProjectIdAndNam = NormeLin.Plm.Drawing.Drawing_Factory.GetByProjectIdAndNam(num3, text5);
									if (byProjectIdAndNam != null)
									{
										num4 = byProjectIdAndNam.DWG_ID.ToInt32();
									}
									else
									{
										bgwImport.AddLogMessage(new ElementImportException(text5, "Drawing identifier not exists"));
										continue;
									}
									int num5 = -1;
									Assembly_Row first = NormeLin.Plm.Assembly.Assembly_Factory.GetByAssNamAndComId(text4, num3).GetFirst();
									if (first != null)
									{
										num5 = first.ASS_ID.ToInt32();
									}
									else
									{
										bgwImport.AddLogMessage(new ElementImportException(text4, "Assembly identifier not exists"));
										continue;
									}
									int num6 = -1;
									// A part cell such as "$123" gives PCE_ID 123 directly. Text
									// after "$" that is not numeric logs the parse exception and
									// skips the row.
									if (text6.StartsWith("$"))
									{
										try
										{
											num6 = int.Parse(text6.Substring(1));
										}
										catch (Exception ex)
										{
											bgwImport.AddLogMessage(ex);
											continue;
										}
									}
									else
									{
										part_Row = NormeLin.Plm.Part.Part_Factory.GetByPceNamAndComId(text6, num3).GetFirst();
										if (part_Row != null)
										{
											num6 = part_Row.PCE_ID.ToInt32();
										}
										else
										{
											bgwImport.AddLogMessage(new ElementImportException(text6, "Part identifier not exists"));
											continue;
										}
									}
									// Checks that the part belongs to the resolved project,
									// drawing and assembly, and replaces part_Row with the row
									// found there.
									part_Row = NormeLin.Plm.Part.Part_Factory.GetPartInProject(num3, num4, num5).FindPrimaryKey(num6);
									if (part_Row == null)
									{
										bgwImport.AddLogMessage(new ElementImportException(text6, "Part identifier not exists"));
										continue;
									}
									NormeLin.Plm.Fabjob.Fabjob_Row fabjob_Row = fabjobTable.FindName(fabjobName);
									// The first row of a job in this file creates the fabjob row
									// and a nesting row with NES_TYP 0 and a null NES_BON.
									if (fabjob_Row == null)
									{
										fabjob_Row = new NormeLin.Plm.Fabjob.Fabjob_Row((System.Data.DataTable)fabjobTable.GetTable());
										fabjob_Row.MEF_NAM = (fabjobName);
										fabjob_Row.MEF_USI = (1);
										fabjob_Row.CPY_ID = (ValvoNia.Base.CurrentCompany.ID);
										fabjob_Row.USR_IDC = userId;
										fabjob_Row.USR_IDM = userId;
										fabjobTable.NewRow(fabjob_Row);
										NormeLin.Plm.Nesting.Nesting_Row nesting_Row = new NormeLin.Plm.Nesting.Nesting_Row((System.Data.DataTable)nestingTable.GetTable());
										// The MEF_ID is copied before any save; the dependency
										// declared in InitializeLocalVariables links nesting to
										// fabjob on this column.
										nesting_Row.MEF_ID = fabjob_Row.MEF_ID;
										nesting_Row.NES_BON = System.DBNull.Value;
										nesting_Row.NES_TYP = 0;
										nesting_Row.NES_STA = 0;
										nesting_Row.USR_IDC = userId;
										nesting_Row.USR_IDM = userId;
										nestingTable.NewRow(nesting_Row);
									}
									// One NES_TYP 1 nesting row per pair of job name and nesting
									// scope in a file. For example, rows (A,1), (A,1) and (A,2)
									// create two such rows, and both rows for (A,1) share the
									// first.
									Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportState importState = importStates.FirstOrDefault((ImportState sta) => sta.FabjobName == fabjobName && sta.NestingScope == currentNestingScope);
									if (importState == null)
									{
										NormeLin.Plm.Nesting.Nesting_Row nesting_Row2 = new NormeLin.Plm.Nesting.Nesting_Row((System.Data.DataTable)nestingTable.GetTable());
										nesting_Row2.MEF_ID = fabjob_Row.MEF_ID;
										// NES_BON is taken from the company counter parameter
										// "NES_BON" through UpdateCompteurParam.
										nesting_Row2.NES_BON = NormeLin.Base.Param.Param_Factory.UpdateCompteurParam(ValvoNia.Base.CurrentCompany.ID, "NES_BON");
										nesting_Row2.NES_TYP = 1;
										nesting_Row2.NES_STA = 40;
										nesting_Row2.USR_IDC = userId;
										nesting_Row2.USR_IDM = userId;
										nestingTable.NewRow(nesting_Row2);
										importState = new Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportState
										{
											FabjobName = fabjobName,
											NestingScope = currentNestingScope,
											NestingRow = nesting_Row2
										};
										importStates.Add(importState);
									}
									// The fabdet row is added before the workstation check, so a
									// row skipped at that check keeps its fabdet row, as well as
									// any fabjob and nesting rows already added.
									NormeLin.Plm.Fabdet.Fabdet_Row fabdet_Row = new NormeLin.Plm.Fabdet.Fabdet_Row((System.Data.DataTable)fabdetTable.GetTable());
									fabdet_Row.MEF_ID = fabjob_Row.MEF_ID;
									// LMF_CMT holds the sequence-of-load value.
									fabdet_Row.LMF_CMT = sequenceOfLoad;
									fabdet_Row.LMF_DAT_DLV = deliveryDateColumnIndex;
									fabdet_Row.LMF_DAT_PRD = productionDateColumnIndex;
									fabdet_Row.LMF_QTY = num2;
									fabdet_Row.PCE_ID = num6;
									fabdet_Row.DWG_ID = num4;
									fabdet_Row.ASS_ID = num5;
									fabdet_Row.USR_IDC = userId;
									fabdet_Row.USR_IDM = userId;
									fabdetTable.NewRow(fabdet_Row);
									int workStationId = -1;
									int wayWorkStationId = -1;
									if (part_Row == null)
									{
										part_Row = NormeLin.Plm.Part.Part_Factory.GetById(num6).GetFirst();
									}
									if (part_Row != null)
									{
										// The workstation comes first from the part's group; a
										// missing GRP_ID gives -1 and skips the group lookup.
										int num7 = part_Row.GRP_ID.ToInt32(-1);
										if (num7 != -1)
										{
											NormeLin.Plm.GrpFab.GrpFab_Row first2 = NormeLin.Plm.GrpFab.GrpFab_Factory.GetById(num7).GetFirst();
											if (first2 != null)
											{
												workStationId = first2.WS_ID.ToInt32(-1);
												// The routing workstation is looked up only when the
												// part's group has no workstation and PCE_DORREVIK is 1.
												if (workStationId == -1 && part_Row.PCE_DORREVIK.ToInt32() == 1)
												{
													wayWorkStationId = GetGrpWsWayWsId(num7);
												}
											}
										}
									}
									// With neither a group workstation nor a routing workstation,
									// no nestdet row is written for this row.
									if (workStationId == -1 && wayWorkStationId == -1)
									{
										bgwImport.AddLogMessage(new ElementImportException(text6, "Group work station identifier never affected"));
										continue;
									}
									NormeLin.Plm.Nestdet.Nestdet_Row nestdet_Row = new NormeLin.Plm.Nestdet.Nestdet_Row((System.Data.DataTable)nestdetTable.GetTable());
									nestdet_Row.NES_ID = (importState.NestingRow.NES_ID);
									// When only a routing workstation was found, WS_ID is stored
									// as null.
									if (workStationId == -1)
									{
										nestdet_Row.WS_ID = (System.DBNull.Value);
									}
									else
									{
										nestdet_Row.WS_ID = (workStationId);
									}
									nestdet_Row.DWG_ID = (num4);
									nestdet_Row.ASS_ID = (num5);
									nestdet_Row.PCE_ID = (num6);
									nestdet_Row.NED_QTY = (num2);
									nestdet_Row.USR_IDC = userId;
									nestdet_Row.USR_IDM = userId;
									// NED_PRI is set only for a positive loading group; 0,
									// including an unreadable cell, leaves it unset.
									if (loadingGroup > 0)
									{
										nestdet_Row.NED_PRI = (loadingGroup);
									}
									nestdetTable.NewRow(nestdet_Row);
									if (wayWorkStationId > -1)
									{
										workStationId = wayWorkStationId;
									}
									// Percentage of the file's data rows passed so far. With
									// StartRowIndex 1 and LastRow 10, row 5 gives
									// (5-1+1)/(10+1-1)*100 = 50. Progress is sent only from rows
									// that reach this point.
									int num8 = (int)Math.Round((double)(j - options.StartRowIndex + 1) / (double)(spWorkBook.LastRow + 1 - options.StartRowIndex) * 100.0);
									if (num8 != num)
									{
										num = num8;
										bgwImport.ReportProgress(num, fileName);
									}
								}
								else
								{
									bgwImport.AddLogMessage(new InvalidOperationException());
								}
							}
						}
						// Save runs with CurrentUser.ID set to the link row's user (the current ID
						// is the fallback if the conversion fails); the finally block restores it
						// even when Save throws.
						int userId2 = ValvoNia.Base.CurrentUser.ID;
						try
						{
							ValvoNia.Base.CurrentUser.ID = userId.ToInt32(userId2);
							try
							{
								SpDatabase.Save();
							}
							catch
							{
								throw;
							}
						}
						finally
						{
							ValvoNia.Base.CurrentUser.ID = userId2;
						}
					}
					// The file is moved to the backup folder only after it has been processed
					// without an exception, and only when the folder exists. A failed move goes to
					// the general log, not to the import log.
					if (!string.IsNullOrWhiteSpace(options.BackupFolderPath) && System.IO.Directory.Exists(options.BackupFolderPath))
					{
						try
						{
							File.Move(filePath[i], Path.Combine(options.BackupFolderPath, fileName));
						}
						catch (Exception ex2)
						{
							ValvoNia.Base.Log.WriteLog(ex2, "", Name);
						}
					}
				}
				catch (Exception value)
				{
					bgwImport.AddLogMessage(value);
				}
				finally
				{
					if (spWorkBook != null)
					{
						spWorkBook.Dispose();
					}
				}
				// 100 percent is reported for every file, including files that failed.
				bgwImport.ReportProgress(100, fileName);
			}
		}

		/// <summary>
		/// Returns the WS_ID of the initial routing row (GWY_INI = 1) for the group, but only when
		/// exactly one such row exists; none or several give -1. Each call replaces the filter on
		/// the shared cached table.
		/// </summary>
		private int GetGrpWsWayWsId(int gfaId)
		{
			int result = -1;
			if (grpWsWayTable == null)
			{
				grpWsWayTable = NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
			}
			grpWsWayTable.Filter = string.Format("(GFA_ID = {0} AND GWY_INI = 1)", gfaId);
			if (grpWsWayTable.Count == 1)
			{
				result = grpWsWayTable.GetFirst().WS_ID.ToInt32();
			}
			return result;
		}

		private void InitializeLocalVariables()
		{
			// Must run before the row loop: it reloads the existing job and project names and
			// creates the empty target tables, all registered in a new save unit.
			SpDatabase = new NormeLin.SP_Database();
			fabjobNamesTable = NormeLin.Plm.Fabjob.Fabjob_Factory.GetOnlyNameIdAndCpyId();
			projectNamesTable = NormeLin.Base.Project.Project_Factory.GetOnlyNameIdAndCpyId();
			fabjobTable = NormeLin.Plm.Fabjob.Fabjob_Factory.GetById(-1);
			SpDatabase.Add(fabjobTable);
			fabdetTable = NormeLin.Plm.Fabdet.Fabdet_Factory.GetById(-1);
			SpDatabase.Add(fabdetTable);
			nestingTable = NormeLin.Plm.Nesting.Nesting_Factory.GetById(-1);
			SpDatabase.Add(nestingTable);
			nestdetTable = NormeLin.Plm.Nestdet.Nestdet_Factory.GetById(-1);
			SpDatabase.Add(nestdetTable);
			// Declares the foreign keys between the tables (nesting and fabdet to fabjob on
			// MEF_ID, nestdet to nesting on NES_ID), so the save unit knows how the new rows are
			// related.
			SpDatabase.AddDependency(nestingTable, new string[] { "MEF_ID" }, fabjobTable, new string[] { "MEF_ID" }, "FK_NESTING_FABJOB");
			SpDatabase.AddDependency(fabdetTable, new string[] { "MEF_ID" }, fabjobTable, new string[] { "MEF_ID" }, "FK_FABDET_FABJOB");
			SpDatabase.AddDependency(nestdetTable, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "FK_NESTDET_NESTING");
			SpDatabase.OnSaveError += SpDatabaseOnSaveError;
		}

		public override DialogResult ShowDialogOptions()
		{
			// Without a valid license the dialog is not opened and ProtectException is thrown.
			if (!CheckLicense())
			{
				throw new ProtectException();
			}
			DialogResult result = DialogResult.None;
			// Opens the options form on the current options object and the readOnly flag.
			using (FormImportOptionsManager formImportOptionsManager = new FormImportOptionsManager(options, readOnly))
			{
				formImportOptionsManager.Load();
				result = formImportOptionsManager.ShowDialog();
			}
			return result;
		}

		public override void SetOptions(LinkOptions options)
		{
			// Null options are ignored; options of any other type throw
			// ArgumentOutOfRangeException.
			if (options != null)
			{
				Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportOptions importOptions = options as Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportOptions;
				if (importOptions == null)
				{
					throw new ArgumentOutOfRangeException();
				}
				this.options = importOptions;
				// When UniteDefaut is set, the global unit overrides the stored unit.
				if (ValvoNia.Base.Param.UniteDefaut)
				{
					this.options.Unit = ValvoNia.Base.Param.Unite;
				}
			}
		}

		public override LinkOptions GetOptions()
		{
			return options;
		}

		public override string SerializeOptions()
		{
			return LinkDllLoader.Serialize(options);
		}

		public override void DeserializeOptions(string xml)
		{
			// XML that does not give an ImportOptions falls back to a fresh default instance, so
			// options is never left null.
			options = (LinkDllLoader.Deserialize(xml, typeof(Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportOptions)) as Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportOptions);
			if (options == null)
			{
				options = new Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel.ImportOptions();
			}
			if (ValvoNia.Base.Param.UniteDefaut)
			{
				options.Unit = ValvoNia.Base.Param.Unite;
			}
		}

		public override bool CheckLicense()
		{
			// Without a feature record the license is treated as invalid.
			if (softProtect != null)
			{
				return softProtect.IsValid;
			}
			return false;
		}

		/// <summary>
		/// Affects only whether the options form opens read-only.
		/// </summary>
		public void SetReadOnly(bool value)
		{
			readOnly = value;
		}
	}
}
