/*
 * Exports a fabrication job's sheet parts from the PLM database to files in a folder named after
 * the job. Run checks the license, reads the job's parts, dispatching rows and job row, and sums
 * the quantity of each piece across the dispatching rows. It then queries generic part data and
 * assembly data for those pieces. After that it walks the Cam3D data of each part and writes an
 * info file, an XML file and optional DXF files, depending on the current ExportOptions. The
 * options are held in one field, which SetOptions, DeserializeOptions and the options dialog can
 * change, and Run reads it on every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Autocad;
using NormeLin;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Part;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
	[LinkObjectInfo(LinkObjectType.Export)]
	public class ExportTrumpf : IProjectExport, ILinkExport, ILinkObject
	{
		public string Name => ResourceStrings.Get(5462);

		/// <summary>
		/// Always true; the options are edited through ShowDialogOptions and stored through
		/// SerializeOptions.
		/// </summary>
		public bool HasOptions
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The license feature is looked up only when Manager is already initialized; otherwise
		/// softProtect stays null, CheckLicense returns false, and both Run and ShowDialogOptions
		/// throw ProtectException. The options start at their defaults.
		/// </summary>
		public ExportTrumpf()
		{
			if (Manager.Initialized)
			{
				this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
			}
			this.options = new ExportOptions();
		}

		/// <summary>
		/// Runs the whole export on the calling thread, reporting progress and errors through
		/// exportThreading. Only ProjectExportParameters lead to any file being written; other
		/// parameter types reach only the final progress report.
		/// </summary>
		public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
		{
			// The license is checked before any database or file work, and outside the try block,
			// so ProtectException reaches the caller instead of being logged.
			if (!this.CheckLicense())
			{
				throw new ProtectException((string)null);
			}
			try
			{
				Part_Table partTable = null;
				Fabjob_Row fabjobRow = null;
				DataTable dataTable = null;
				DataTable operatorsForAssembly = null;
				// Maps each piece id to its total quantity over all dispatching rows of the job;
				// it feeds both the generic part query and GetPartQuantity.
				Dictionary<int, int> dictionary = new Dictionary<int, int>();
				if (parameters is ProjectExportParameters)
				{
					ProjectExportParameters projectExportParameters = (ProjectExportParameters)parameters;
					// Nothing is exported unless a job id of 0 or more, a non-empty workstation
					// list and a threading manager are all present.
					if (projectExportParameters.MefId > -1 && projectExportParameters.WsIdList != null && projectExportParameters.WsIdList.Count > 0 && exportThreading != null)
					{
						int mefId = projectExportParameters.MefId;
						string folderPath = exportFolderPath;
						string mefName = projectExportParameters.MefName;
						// When the job has a name, files go into a subfolder of that name, created
						// if missing; with an empty name they go straight into exportFolderPath.
						if (!string.IsNullOrEmpty(mefName))
						{
							folderPath = Path.Combine(exportFolderPath, mefName.ToString());
							System.IO.Directory.CreateDirectory(folderPath);
						}
						// The database reads also need an export folder and a first workstation id
						// of 0 or more; when this fails, partTable, fabjobRow and both data tables
						// stay null.
						if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1 && projectExportParameters.WsIdList != null && projectExportParameters.WsIdList.Count > 0 && projectExportParameters.WsIdList[0] > -1)
						{
							partTable = Part_Factory.GetPartsFromMefAndWs(mefId, projectExportParameters.WsIdList, -1);
							Fabdet_Factory.GetDispatchingForPart(mefId, projectExportParameters.WsIdList, -1);
							Fabjob_Table fabjob_Table = Fabjob_Factory.GetById(mefId);
							if (fabjob_Table != null && fabjob_Table.Count > 0)
							{
								fabjobRow = fabjob_Table[0];
							}
							Fabdet_Table fabdetTable = Fabdet_Factory.GetByMefId(mefId);
							if (fabdetTable != null && fabdetTable.Count > 0)
							{
								// Quantities for the same piece are added up; for example, rows
								// (piece 5, qty 2), (piece 5, qty 3) and (piece 7, qty 1) give {5:
								// 5, 7: 1}.
								foreach (Fabdet_Row item in fabdetTable)
								{
									int pieceId = item.PCE_ID.ToInt32(0);
									int quantity = item.LMF_QTY.ToInt32(0);
									if (!dictionary.ContainsKey(pieceId))
									{
										dictionary.Add(pieceId, quantity);
									}
									else
									{
										dictionary[pieceId] += quantity;
									}
								}
							}
							// The generic part query runs only when at least one piece was found,
							// and the assembly query only when that query returned a table, so
							// either table can be null further on.
							if (dictionary.Count > 0)
							{
								dataTable = this.FillGenericPartInfo(dictionary);
							}
							if (dataTable != null)
							{
								operatorsForAssembly = this.GetAllAssemblyForProject(dataTable);
							}
						}
						// Info file pass: Cam3D data is loaded at part level, and for each row
						// only the first part of its project structure is used, and only when its
						// profile is a sheet.
						if (this.options.ExportCam)
						{
							InfoFile infoFile = new InfoFile();
							using (Cam3DPartTableManager cam3DPartTableManager = new Cam3DPartTableManager(partTable, null))
							{
								cam3DPartTableManager.Context.Level = Cam3DUpdateLevel.Part;
								cam3DPartTableManager.Load();
								foreach (Cam3DPartRowManager cam3DPartRowManager in cam3DPartTableManager.Rows)
								{
									global::ValvoNia.Cad.Cam3D.Cam3D cam = cam3DPartRowManager.Cam3D;
									if (cam != null)
									{
										global::ValvoNia.Cad.Cam3D.ProjectStructure.ProjectStructure projectStructure = cam.ProjectStructure;
										global::ValvoNia.Cad.Cam3D.ProjectStructure.Part part = (projectStructure != null && projectStructure.Parts != null) ? projectStructure.Parts.FirstOrDefault<global::ValvoNia.Cad.Cam3D.ProjectStructure.Part>() : null;
										if (part != null && part.GetProfile().Type == global::ValvoNia.Cad.Cam3D.SectionType.Sheet)
										{
											InfoFileRow infoFileRow = new InfoFileRow(part);
											// The quantity comes from the summed dictionary
											// through the part's generic row, falling back to 1 as
											// described at GetPartQuantity.
											infoFileRow.Quantity = this.GetPartQuantity(part, dictionary, dataTable);
											infoFile.Rows.Add(infoFileRow);
											if (this.options.ExportDxf)
											{
												// Each sheet part gets a DXF file named after its
												// info row, with a suffix from the resource table.
												DxfConverter.CreateFile(Path.Combine(folderPath, infoFileRow.FileName + ResourceStrings.Get(5527)), part, this.options.AutocadExportOptions).Write();
											}
										}
									}
								}
							}
							if (infoFile != null)
							{
								infoFile.Write(folderPath);
							}
						}
						// XML pass: it builds and loads its own table manager, so the Cam3D data
						// is read again independently of the info file pass.
						if (this.options.ExportXml)
						{
							InfoXmlFile infoXmlFile = new InfoXmlFile();
							// Counts only the sheet parts that are accepted, so the order numbers
							// built from the job name and this counter run 1, 2, 3 without gaps.
							int rowIndex = 0;
							using (Cam3DPartTableManager cam3DPartTableManager2 = new Cam3DPartTableManager(partTable, null))
							{
								cam3DPartTableManager2.Context.Level = Cam3DUpdateLevel.Part;
								cam3DPartTableManager2.Load();
								foreach (Cam3DPartRowManager cam3DPartRowManager2 in cam3DPartTableManager2.Rows)
								{
									global::ValvoNia.Cad.Cam3D.Cam3D cam2 = cam3DPartRowManager2.Cam3D;
									if (cam2 != null)
									{
										global::ValvoNia.Cad.Cam3D.ProjectStructure.ProjectStructure projectStructure2 = cam2.ProjectStructure;
										global::ValvoNia.Cad.Cam3D.ProjectStructure.Part part2 = (projectStructure2 != null && projectStructure2.Parts != null) ? projectStructure2.Parts.FirstOrDefault<global::ValvoNia.Cad.Cam3D.ProjectStructure.Part>() : null;
										if (part2 != null && part2.GetProfile().Type == global::ValvoNia.Cad.Cam3D.SectionType.Sheet)
										{
											InfoXmlRow infoXmlRow = new InfoXmlRow();
											rowIndex++;
											infoXmlRow.OrderNo = string.Format(ResourceStrings.Get(5531), mefName, rowIndex);
											infoXmlRow.CustomerOrderNo = mefName;
											infoXmlRow.Category = mefName;
											part2.GetProject().GetCustomer();
											// When no generic row matches the part, its part
											// number, description and material are left unset, and
											// the part version below becomes 0.
											DataRow partDataTableRow = this.GetPartDataTableRow(part2, dataTable);
											if (partDataTableRow != null)
											{
												infoXmlRow.SetPartNo(partDataTableRow);
												string assemblyLabel = ResourceStrings.Get(5559);
												// The assembly check picks both the workplan name
												// and the label that goes into the description.
												if (this.IsSingleAssembly(partDataTableRow[ResourceStrings.Get(5555)].ToInt32(0), partDataTableRow[ResourceStrings.Get(5564)].ToInt32(0), operatorsForAssembly))
												{
													infoXmlRow.WorkplanName = ResourceStrings.Get(4613);
													assemblyLabel = ResourceStrings.Get(4670);
												}
												else
												{
													infoXmlRow.WorkplanName = ResourceStrings.Get(4654);
												}
												// Five fields are joined with the same separator
												// resource string between each pair, with the
												// assembly label in fourth place.
												infoXmlRow.PartDescription = string.Concat(new string[]
												{
													partDataTableRow[ResourceStrings.Get(4822)].ToTrimNullable(),
													ResourceStrings.Get(4830),
													partDataTableRow[ResourceStrings.Get(4828)].ToTrimNullable(),
													ResourceStrings.Get(4830),
													partDataTableRow[ResourceStrings.Get(4804)].ToTrimNullable(),
													ResourceStrings.Get(4830),
													assemblyLabel,
													ResourceStrings.Get(4830),
													partDataTableRow[ResourceStrings.Get(4814)].ToTrimNullable()
												});
												infoXmlRow.Material = this.options.GetMaterialCode(partDataTableRow[ResourceStrings.Get(4854)].ToTrimNullable(), partDataTableRow[ResourceStrings.Get(4862)].ToTrimNullable());
											}
											infoXmlRow.DesiredQuantity = this.GetPartQuantity(part2, dictionary, dataTable);
											// The due date is the job's production date when it is
											// not DBNull, otherwise the DATC column; both use the
											// same format string. Without a job row the date is
											// left unset.
											if (fabjobRow != null)
											{
												if (fabjobRow.MEF_DAT_PROD != DBNull.Value)
												{
													infoXmlRow.DueDate = fabjobRow.MEF_DAT_PROD.ToDateTime(true).ToString(ResourceStrings.Get(4838));
												}
												else
												{
													infoXmlRow.DueDate = fabjobRow.DATC.ToDateTime(true).ToString(ResourceStrings.Get(4838));
												}
											}
											PartXmlRow partXmlRow = new PartXmlRow();
											partXmlRow.PartNo = infoXmlRow.PartNo;
											partXmlRow.Version = ((partDataTableRow != null) ? partDataTableRow[ResourceStrings.Get(4882)].ToInt32(0) : 0);
											// A DXF file already at this path, for instance one
											// from the info file pass, is kept rather than
											// rewritten; CADFilename is set to the path in both
											// cases.
											if (this.options.ExportDxf)
											{
												string dxfPath = Path.Combine(folderPath, infoXmlRow.GetDXFFileName(part2) + ResourceStrings.Get(5527));
												if (!File.Exists(dxfPath))
												{
													DxfConverter.CreateFile(dxfPath, part2, this.options.AutocadExportOptions).Write();
												}
												infoXmlRow.CADFilename = dxfPath;
											}
											infoXmlFile.RowData.Add(infoXmlRow);
										}
									}
								}
							}
							if (infoXmlFile != null)
							{
								// The XML file name is the job name between a prefix and a suffix
								// from the resource table, placed in the same folder as the DXF
								// files.
								string path = Path.Combine(folderPath, ResourceStrings.Get(4866) + mefName + ResourceStrings.Get(4925));
								infoXmlFile.Write(path);
							}
						}
					}
				}
				exportThreading.ReportProgress(100);
			}
			catch (UserCanceledOperationException)
			{
				throw;
			}
			catch (Exception ex)
			{
				if (exportThreading != null)
				{
					exportThreading.AddLogMessage(ex);
				}
			}
			finally
			{
				// Restores the thread culture to Variables.Culture after success, failure or
				// cancellation alike.
				Thread.CurrentThread.CurrentCulture = Variables.Culture;
			}
		}

		/// <summary>
		/// Shows the options form over the current options object and returns its dialog result;
		/// the form is disposed before returning.
		/// </summary>
		public DialogResult ShowDialogOptions()
		{
			if (!this.CheckLicense())
			{
				throw new ProtectException((string)null);
			}
			DialogResult result = DialogResult.None;
			using (FormExportOptionsManager formExportOptionsManager = new FormExportOptionsManager(this.options, this.readOnly))
			{
				formExportOptionsManager.Load();
				result = formExportOptionsManager.ShowDialog();
			}
			return result;
		}

		/// <summary>
		/// Null leaves the current options unchanged; any object that is not ExportOptions is
		/// rejected with ArgumentOutOfRangeException.
		/// </summary>
		public void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				ExportOptions exportOptions = options as ExportOptions;
				if (exportOptions == null)
				{
					throw new ArgumentOutOfRangeException();
				}
				this.options = exportOptions;
			}
		}

		public LinkOptions GetOptions()
		{
			return this.options;
		}

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(this.options);
		}

		/// <summary>
		/// Falls back to default options when deserialization yields null or another type, so the
		/// options field never becomes null.
		/// </summary>
		public void DeserializeOptions(string xml)
		{
			this.options = (LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions);
			if (this.options == null)
			{
				this.options = new ExportOptions();
			}
		}

		/// <summary>
		/// Valid only when the feature was found at construction and reports itself valid.
		/// </summary>
		public bool CheckLicense()
		{
			return this.softProtect != null && this.softProtect.IsValid;
		}

		public List<WsType> Workstations
		{
			get
			{
				return null;
			}
		}

		public bool CreateCAM
		{
			get
			{
				return false;
			}
		}

		public bool IsMixedWSType
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Finds a part's generic row by a filter built from its project name and part name, and
		/// returns the first match. It returns null when the table is null or nothing matches.
		/// </summary>
		private DataRow GetPartDataTableRow(global::ValvoNia.Cad.Cam3D.ProjectStructure.Part part, DataTable dtbl)
		{
			if (dtbl == null)
			{
				return null;
			}
			string filterExpression = string.Format(ResourceStrings.Get(5087), part.GetProject().Name, part.Name);
			DataRow[] array = dtbl.Select(filterExpression);
			if (array != null && array.Length != 0)
			{
				return array[0];
			}
			return null;
		}

		/// <summary>
		/// Returns the summed quantity for the part's piece id. For example, with {5: 5} and a row
		/// whose piece id is 5 it returns 5. It returns 1 when no row matches, and also on any
		/// exception, such as a piece id missing from the dictionary.
		/// </summary>
		private int GetPartQuantity(global::ValvoNia.Cad.Cam3D.ProjectStructure.Part part, Dictionary<int, int> lookupDictionary, DataTable dtbl)
		{
			int result;
			try
			{
				DataRow partDataTableRow = this.GetPartDataTableRow(part, dtbl);
				if (partDataTableRow != null)
				{
					int pieceId = partDataTableRow[ResourceStrings.Get(5119)].ToInt32(0);
					result = lookupDictionary[pieceId];
				}
				else
				{
					result = 1;
				}
			}
			catch
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Builds the query text one resource string per line and runs it for every piece id at
		/// once; any failure gives null instead of an exception.
		/// </summary>
		private DataTable FillGenericPartInfo(Dictionary<int, int> lookupDict)
		{
			string commandText = string.Empty;
			commandText += ResourceStrings.Get(7610) + Environment.NewLine;
			commandText += ResourceStrings.Get(7526) + Environment.NewLine;
			commandText += ResourceStrings.Get(7529) + Environment.NewLine;
			commandText += ResourceStrings.Get(7328) + Environment.NewLine;
			commandText += ResourceStrings.Get(7378) + Environment.NewLine;
			commandText += ResourceStrings.Get(5112) + Environment.NewLine;
			commandText += ResourceStrings.Get(5098) + Environment.NewLine;
			commandText += ResourceStrings.Get(7579) + Environment.NewLine;
			commandText += ResourceStrings.Get(7563) + Environment.NewLine;
			commandText += ResourceStrings.Get(7224) + Environment.NewLine;
			commandText += ResourceStrings.Get(7209) + Environment.NewLine;
			commandText += ResourceStrings.Get(7196) + Environment.NewLine;
			commandText += ResourceStrings.Get(7178) + Environment.NewLine;
			commandText += ResourceStrings.Get(7793) + Environment.NewLine;
			commandText += ResourceStrings.Get(7790) + Environment.NewLine;
			commandText += ResourceStrings.Get(7299) + Environment.NewLine;
			commandText += ResourceStrings.Get(7346) + Environment.NewLine;
			commandText += ResourceStrings.Get(7256) + Environment.NewLine;
			commandText += ResourceStrings.Get(7287) + Environment.NewLine;
			commandText += ResourceStrings.Get(7270) + Environment.NewLine;
			commandText += ResourceStrings.Get(7316) + Environment.NewLine;
			commandText += ResourceStrings.Get(7467) + Environment.NewLine;
			commandText += ResourceStrings.Get(7505) + Environment.NewLine;
			commandText += ResourceStrings.Get(7586) + Environment.NewLine;
			commandText += ResourceStrings.Get(7666) + Environment.NewLine;
			commandText += ResourceStrings.Get(7685) + Environment.NewLine;
			commandText += ResourceStrings.Get(7722) + Environment.NewLine;
			commandText += ResourceStrings.Get(7364) + Environment.NewLine;
			commandText += ResourceStrings.Get(7440) + Environment.NewLine;
			DataTable result;
			SP_DataTable sp_DataTable = null;
			DbCommand command = ConnexionManager.PlmMain.GetCommand(commandText);
			try
			{
				// The dictionary keys are the distinct piece ids, so each id is passed once in the
				// integer list parameter.
				List<int> list = new List<int>(lookupDict.Keys);
				ConnexionManager.PlmMain.AddIntListParameter(command, ResourceStrings.Get(7838), list);
				ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sp_DataTable, false, false);
				result = sp_DataTable;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Collects the distinct values of one column of the generic table and queries the assembly
		/// data for them; a null input or any query failure gives null.
		/// </summary>
		private DataTable GetAllAssemblyForProject(DataTable dtblNests)
		{
			DataTable result = null;
			if (dtblNests == null)
			{
				return null;
			}
			// The HashSet removes duplicate ids before they are passed as the list parameter.
			HashSet<int> hashSet = new HashSet<int>();
			foreach (DataRow dataRow in dtblNests.Rows)
			{
				hashSet.Add(dataRow[ResourceStrings.Get(7833)].ToInt32(0));
			}
			string text = string.Empty;
			text += ResourceStrings.Get(7909) + Environment.NewLine;
			text += ResourceStrings.Get(7924) + Environment.NewLine;
			text += ResourceStrings.Get(7875) + Environment.NewLine;
			text += ResourceStrings.Get(7891) + Environment.NewLine;
			text += ResourceStrings.Get(7917) + Environment.NewLine;
			text += ResourceStrings.Get(7810) + Environment.NewLine;
			text += ResourceStrings.Get(7953) + Environment.NewLine;
			SP_DataTable sp_DataTable = null;
			DbCommand command = ConnexionManager.PlmMain.GetCommand(text);
			try
			{
				ConnexionManager.PlmMain.AddIntListParameter(command, ResourceStrings.Get(7972), hashSet);
				ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sp_DataTable, false, false);
				result = sp_DataTable;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Reads the rows selected for partCadId, then the ones among them that match pceId, and
		/// takes each of those rows' assembly id. It returns false as soon as a selected row has
		/// that assembly id with a different piece id. For example, selected rows (assembly 10,
		/// piece 5) and (assembly 10, piece 6) with pceId 5 give false. With no conflicting row,
		/// including when nothing matches pceId, it returns true; only a null table gives false up
		/// front.
		/// </summary>
		private bool IsSingleAssembly(int partCadId, int pceId, DataTable operatorNestsDataTable)
		{
			if (operatorNestsDataTable == null)
			{
				return false;
			}
			DataRow[] array = operatorNestsDataTable.Select(string.Format(ResourceStrings.Get(7983), partCadId));
			if (array != null)
			{
				DataRow[] assemblyRows = (from o in array
				where o[ResourceStrings.Get(5583)].ToInt32(0) == pceId
				select o).ToArray<DataRow>();
				if (assemblyRows != null)
				{
					for (int i = 0; i < assemblyRows.Length; i++)
					{
						DataRow diffDtRow = assemblyRows[i];
						int assId = diffDtRow[ResourceStrings.Get(8020)].ToInt32(0);
						if (array.Count((DataRow o) => o[ResourceStrings.Get(5621)].ToInt32(0) == assId && o[ResourceStrings.Get(5630)].ToInt32(0) != pceId) > 0)
						{
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Set by the constructor, SetOptions and DeserializeOptions, none of which stores null, so
		/// Run can read it without checks.
		/// </summary>
		private ExportOptions options;

		/// <summary>
		/// Passed to the options form when it is created.
		/// </summary>
		private bool readOnly;

		/// <summary>
		/// Null when Manager was not initialized at construction, which makes every license check
		/// fail.
		/// </summary>
		private FeatureInfo softProtect;
	}
}
