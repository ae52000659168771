/*
 * Imports the order parts of a parsed PNI input in one of two ways, chosen by ImportMode: each
 * part is written as a CCam to a shared temporary CAM file, or each part is merged into a single
 * shared Cam3D model. OnRun checks the arguments, loops over the order parts, sends each one to
 * the converter for the mode, collects one ProjectEntity per processed part, and then builds the
 * result. Part geometry is looked for in a fixed order: first a matching CNC part, then CAM data
 * stored in the database for the part's project, and finally, when CreatePartsIfNoDSTV is set, a
 * blank part built from the profile table. Database tables are cached per project across parts.
 * Rows whose comment columns change are recorded by id so that _UpdatePartsFromDb can write them
 * back once, after the loop.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Jalvavel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Cam3D.Lotting;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.Part;
using Jalvavel.Pni;
using Jalvavel.Pni.Base;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;
namespace Jalvavel.Processes.Plm.Pni
{
	/// <summary>
	/// Implementation of process for pni import.<para></para> 
	/// This take what return PniParse and use it to create projects and parts base on some database tables.<para></para> 
	/// Logic is : read all the line of part in the file, create or update project base on database informations.<para></para> 
	/// On projects detected, it can use database data (part_table) to display elements (part_part, part_assembly) or to import CAM file or display any element that be register in the database --&gt; Cam3D.<para></para> 
	/// When the "run" method is complete, the Cam3D objects are returned, they concentrate the all project hierarchy.<para></para> 
	/// Sp.Processes.Base.ApplicationProcess`2 is used to display log and allow to cancel running.<para></para> 
	/// </summary>
	public class PniPartsImporter : ApplicationProcess<PniPartsImporterArgs, PniPartsImporterResult>, IDisposable
	{
		/// <summary>
		/// Cache of converted CCam objects keyed by CNC part, filled by _ConvertCamFile so that a
		/// CNC part matched by several order parts is converted only once; it stays null until the
		/// first successful conversion.
		/// </summary>
		private Dictionary<CNCPart, ValvoNia.Cad.Cam.CCam> _cams = null;
		/// <summary>
		/// The one Cam3D that every ProtocoleV4 part is merged into; it is created on first use and
		/// becomes the only element of the result list when it holds any content.
		/// </summary>
		private Cam3D _cam3D = null;
		/// <summary>
		/// Run parameters stored by OnRun before any part is processed; every helper reads its
		/// arguments through this field, so a helper cannot run before OnRun has set it.
		/// </summary>
		private RunParam<PniPartsImporterArgs, PniPartsImporterResult> _param = null;
		/// <summary>
		/// PRT_ID values of database rows that _UpdateDataRow left in the Modified state; a set, so
		/// a part met several times is saved once; while it is null or empty, _UpdatePartsFromDb
		/// does nothing.
		/// </summary>
		private HashSet<Int32> _prtIdChanged = null;
		/// <summary>
		/// Per-project cache of the import table returned by GetPartInfoForImport, keyed by the
		/// untrimmed project name; rows are edited in place and their pending changes are read back
		/// by _UpdatePartsFromDb.
		/// </summary>
		private Dictionary<String, DataTable> _db_cam3dInfo = null;
		/// <summary>
		/// Per-project cache of Part_Table used by the ProtocoleV4 path; only non-null tables are
		/// stored, so a project whose lookup returns null is queried again for each of its parts.
		/// </summary>
		private Dictionary<String, Part_Table> _db_Cam3dInProject = null;

		/// <summary>
		/// Path of the temporary CAM file that every part writes to in UpdateAndDontOverwritePart
		/// mode; OnRun assigns it only in that mode.
		/// </summary>
		private String _camFilePath = null;
		public override string Name => "PniPartsImporter";
		public override string Text => "Import des parts";
		/// <summary>
		/// Loads the profile table on first access and stores it back into the arguments, so every
		/// later access reuses the same table; the PRF_ID primary key lets FindPrimaryKey look up a
		/// profile by an order part's Profile value.
		/// </summary>
		private Profile_Table _ProfileTable
		{
			get
			{
				if (_param.Args.ProfileTable == null)
				{
					OnLog(LogEventType.Speed, "Get profile_table", "");
					_param.Args.ProfileTable = NormeLin.Base.Profile.Profile_Factory.GetAll();
					_param.Args.ProfileTable.SetPrimaryKey("PRF_ID");
				}
				return _param.Args.ProfileTable;
			}
		}

		/// <summary>
		/// No param constructor
		/// </summary>
		public PniPartsImporter()
			: base()
		{
			// Cancellation is allowed; IsRunning checks the Cancel flag before each part is
			// converted.
			this.CanCancel = true;
			this.TradStatus = false;
		}
		/// <summary>
		/// Returns true, after raising the cancelled event and logging, when a cancel has been
		/// requested; on true, OnRun returns at once, without building a result or writing changes
		/// back to the database.
		/// </summary>
		private Boolean IsRunning()
		{
			if (Cancel)
			{
				OnCancelled("");
				OnLog(LogEventType.Information, Text + " IsRunning : false", "");
				return true;
			}
			return false;
		}
		private void ResetNbProcessed()
		{
			NbProcessed = 0;
		}

		/// <summary>
		/// Writes changed comment columns back to the database: it loads the recorded parts by id,
		/// copies five columns from every changed row of every cached project table onto the part
		/// with the same PRT_ID, and saves once; rows whose id is not in the loaded table are
		/// ignored.
		/// </summary>
		private void _UpdatePartsFromDb()
		{
			HashSet<Int32> partIds = this._prtIdChanged;
			if (partIds != null && partIds.Count > 0)
			{
				// The ids are passed as an integer SQL record list, so a single query loads every
				// changed part.
				Part_Table partTable = Part_Factory.GetPartsForCam3DImportChecking(partIds.ToSqlDataRecordList("integer"));
				if (partTable != null && partTable.Count > 0)
				{
					using (SP_Database database = new SP_Database())
					{
						database.Add(partTable);
						foreach (KeyValuePair<String, DataTable> keyVal in _db_cam3dInfo)
						{
							// DataTable.GetChanges returns only rows changed since the table was
							// loaded or last accepted, and returns null when there are none, so
							// untouched rows are never copied.
							DataTable dtChanged = keyVal.Value?.GetChanges();
							if (dtChanged != null && dtChanged.Rows.Count > 0)
							{
								foreach (DataRow rowChanged in dtChanged.Rows)
								{									
									int prtId = rowChanged["PRT_ID"].ToInt32(0);
									var prt = partTable.FindPrimaryKey(prtId);
									if (prt != null)
									{										
										prt.PCE_DES = rowChanged["PCE_DES"];
										prt.PCE_CMT3 = rowChanged["PCE_CMT3"];
										prt.PCE_CMT1 = rowChanged["PCE_CMT1"];
										prt.PCE_CMT2 = rowChanged["PCE_CMT2"];
										prt.PCE_APP = rowChanged["PCE_APP"];
									}
								}
							}
						}
						// Save is called once, after every changed row has been copied, inside the
						// using scope of the database object.
						database.Save();
					}
				}
			}
		}

		/// <summary>
		/// Change current project, part and assembly info base on part info
		/// </summary>
		/// <param name="cam3d"></param>
		/// <param name="part"></param>
		/// <returns></returns>
		private Boolean _UpdateCam3D(Cam3D cam3d, OrderPart part)
		{
			// Updates the first part of a Cam3D loaded from the database with the order part's
			// values and returns true only when a length, width or comment actually differed;
			// toolings added at the end never affect the returned flag.
			Boolean b_modified = false;
			if (cam3d != null)
			{
				if (part != null)
				{
					// Only the first part of the model is considered; a model without parts is
					// left untouched and reported as unmodified.
					var prt = cam3d.ProjectStructure.Parts.GetFirst();
					if (prt == null)
					{
						return b_modified;
					}

					var prtPrfitm = prt.GetPartProfileItem();
					if (prtPrfitm != null)
					{
						// The comparison uses the metric value, e.g. an order length that converts
						// to 6000 against a stored 5990 sets the item to 6000 and marks the part
						// modified.
						if (prtPrfitm.Length != part.Length.ToMetric(part.Length.UOM))
						{
							prtPrfitm.Length = part.Length.ToMetric(part.Length.UOM);
							b_modified = true;
						}

						// Width is taken only for tubes and only when positive, so a zero width in
						// the input never erases a stored tube width.
						if (prtPrfitm.ProfileType == ProfileType.Tube)
						{
							if (prtPrfitm.Width != part.Width.ToMetric(part.Width.UOM))
							{
								if (part.Width.ToMetric(part.Width.UOM) > 0)
								{
									prtPrfitm.Width = part.Width.ToMetric(part.Width.UOM);
									b_modified = true;
								}
							}
						}
					}

					// The mapping is shifted by one: Comment goes to Description, Comment2 to
					// Comment1, and so on up to Comment5 to Comment4; empty input never clears
					// stored text.
					if (!String.IsNullOrEmpty(part.Comment))
					{
						if (prt.Description != part.Comment)
						{
							prt.Description = part.Comment;
							b_modified = true;
						}
					}

					if (!String.IsNullOrEmpty(part.Comment2))
					{
						if (prt.Comment1 != part.Comment2)
						{
							prt.Comment1 = part.Comment2;
							b_modified = true;
						}
					}

					if (!String.IsNullOrEmpty(part.Comment3))
					{
						if (prt.Comment2 != part.Comment3)
						{
							prt.Comment2 = part.Comment3;
							b_modified = true;
						}
					}

					if (!String.IsNullOrEmpty(part.Comment4))
					{
						if (prt.Comment3 != part.Comment4)
						{
							prt.Comment3 = part.Comment4;
							b_modified = true;
						}
					}

					if (!String.IsNullOrEmpty(part.Comment5))
					{
						if (prt.Comment4 != part.Comment5)
						{
							prt.Comment4 = part.Comment5;
							b_modified = true;
						}
					}
					__SetToolings(part, prt);					
				}
			}
			return b_modified;
		}

		private bool _UpdateDataRow(DataRow partRow, OrderPart part)
		{
			// Copies non-empty order comments into the database row using a mapping different from
			// the Cam3D one: Comment to PCE_CMT3, Comment2 to PCE_CMT1, Comment3 to PCE_CMT2,
			// Comment4 to PCE_DES and Comment5 to PCE_APP.
			if (partRow != null)
			{
				if (part != null)
				{
					if (!String.IsNullOrEmpty(part.Comment))
					{
						// A DBNull column is compared as an empty string; the assignment happens
						// only when the stored text differs from the order text.
						if (partRow["PCE_CMT3"].ToStringValue(String.Empty) != part.Comment)
						{
							partRow["PCE_CMT3"] = part.Comment;
						}
					}

					if (!String.IsNullOrEmpty(part.Comment2))
					{
						if (partRow["PCE_CMT1"].ToStringValue(String.Empty) != part.Comment2)
						{
							partRow["PCE_CMT1"] = part.Comment2;
						}
					}

					if (!String.IsNullOrEmpty(part.Comment3))
					{
						if (partRow["PCE_CMT2"].ToStringValue(String.Empty) != part.Comment3)
						{
							partRow["PCE_CMT2"] = part.Comment3;
						}
					}

					if (!String.IsNullOrEmpty(part.Comment4))
					{
						if (partRow["PCE_DES"].ToStringValue(String.Empty) != part.Comment4)
						{
							partRow["PCE_DES"] = part.Comment4;
						}
					}

					if (!String.IsNullOrEmpty(part.Comment5))
					{
						if (partRow["PCE_APP"].ToStringValue(String.Empty) != part.Comment5)
						{
							partRow["PCE_APP"] = part.Comment5;
						}
					}
				}
			}
			// RowState reflects every edit since the table was last accepted, not only the edits
			// made in this call, so a row changed by an earlier order part of the same project
			// still counts and its id is added again, which the set ignores.
			Boolean isModfied = partRow.RowState == DataRowState.Modified;
			if (isModfied)
			{
				if (_prtIdChanged == null)
				{
					_prtIdChanged = new HashSet<Int32>();
				}
				_prtIdChanged.Add(partRow["PRT_ID"].ToInt32(0));
			}
			return isModfied;
		}
		/// <summary>
		/// Builds one CCam for an order part and writes it to the temporary CAM file. The source is
		/// the cached or freshly converted CNC part, then the PRT_CA3 bytes stored for the part in
		/// its project table, and then, if CreatePartsIfNoDSTV is set, a blank CAM initialised from
		/// the profile table. If no source yields a CAM, nothing is written.
		/// </summary>
		private void _ConvertCamFile(OrderPart part, Profile_Category category)
		{

			var currentOrderPart = part;
			var cam = (ValvoNia.Cad.Cam.CCam)null;

			// The dimensions start from the order's metric values; they are replaced by PRT_LG and
			// PRT_LAR when a stored CAM is found, or by the CAM headers when the geometry was
			// generated from CNC data.
			Double _Length_Profil = 0.0;
			Double _Width_Profil = 0.0;
			// When true, the stored CAM was used: the whole header and write block below is
			// skipped, and only the database row is updated.
			Boolean _wasInputCamUsed = false;
			// True when the geometry came from DSTV conversion rather than from a Cam3D, so length
			// and width are later read back from the CAM headers.
			Boolean _alreadyGeneratedCNCGeometry = false;

			_Length_Profil = currentOrderPart.Length.ToMetric(currentOrderPart.Length.UOM);
			_Width_Profil = currentOrderPart.Width.ToMetric(currentOrderPart.Width.UOM);

			//cam file is already converted in CCam
			if (_param.Args.Pni.CNCParts.Count > 0)
			{
				// The first CNC part equivalent to the order part is used; later equivalent
				// entries are never consulted.
				var cncPart = _param.Args.Pni.CNCParts.Find(match => currentOrderPart.IsEquivalentTo(match));
				if (cncPart != null)
				{
					if (_cams != null && _cams.ContainsKey(cncPart))
					{
						cam = _cams[cncPart];
						// For a cached CAM the flag is recomputed from whether the CNC part
						// carries a Cam3D, giving the same value as at the first conversion.
						_alreadyGeneratedCNCGeometry = cncPart.Cam3D == null;
					}
					else
					{
						//firstly check the cam3d has been already read
						if (cncPart.Cam3D != null)
						{
							var cam3DPartProfileItem = cncPart.Cam3D.ProfileItems.PartProfileItems.First();
							if (cam3DPartProfileItem != null)
							{
								// A non-positive stored length is replaced before conversion, e.g.
								// a Cam3D read with length 0 for an order length of 6000 is
								// converted with 6000.
								if (cam3DPartProfileItem.Length <= 0)
								{
									cam3DPartProfileItem.Length = _Length_Profil;
								}
							}

							cam = CamConverter.ToCam(cncPart.Cam3D);
							_alreadyGeneratedCNCGeometry = false;
						}
						else
						{
							var cams = cncPart.ConvertToCam(_param.Args.DstvOptions);
							if (cams != null && cams.Count > 0)
							{
								// Only the first CAM of the conversion is kept.
								cam = cams[0];
							}

							_alreadyGeneratedCNCGeometry = true;
						}

						// Only successful conversions are cached, so a failed conversion is
						// attempted again for the next equivalent order part.
						if (cam != null)
						{
							if (_cams == null)
							{
								_cams = new Dictionary<CNCPart, CCam>();
							}
							_cams[cncPart] = cam;
						}
					}
				}
			}

			//if cam is null so check if the part can be import by DB file form the project
			if (cam == null)
			{
				DataTable table = null;
				if (this._db_cam3dInfo == null)
				{
					this._db_cam3dInfo = new Dictionary<String, DataTable>();
				}

				// The lookup result is cached even when it is null or empty, so each project is
				// queried at most once on this path.
				if (_db_cam3dInfo.ContainsKey(currentOrderPart.Project)) table = _db_cam3dInfo[currentOrderPart.Project];
				else
				{
					table = NormeLin.Plm.Part.Part_Factory.GetPartInfoForImport(currentOrderPart.Project, false, true);
					_db_cam3dInfo.Add(currentOrderPart.Project, table);
				}

				if (table != null && table.Rows.Count > 0)
				{
					// The row is found through the table's primary key, using the order part name.
					DataRow partRow = table.Rows.Find(currentOrderPart.Part);
					if (partRow != null)
					{
						if (!partRow["PRT_CA3"].IsNullOrDbNull())
						{
							// When stored CAM data exists, the database dimensions take precedence
							// over those from the order line.
							_Length_Profil = partRow["PRT_LG"].ToDouble(0);
							_Width_Profil = partRow["PRT_LAR"].ToDouble(0);

							var tempString = CamHelper.GetCamString((byte[])partRow["PRT_CA3"]);
							if (tempString != string.Empty)
							{
								cam = new CCam();
								cam.Lire(tempString);
								if (cam.type == 0)
								{
									//cam must be cut in this case
									cam = null;
								}
								else
								{
									_wasInputCamUsed = true;
									// The returned flag is not needed here; the call records the
									// row id for the write-back at the end of the run.
									_UpdateDataRow(partRow, currentOrderPart);
								}
							}
						}
					}
				}
			}

			if (cam == null)
			{
				//parts without cnc data are only created when requested
				if (_param.Args.CreatePartsIfNoDSTV == true)
				{
					// The blank CAM is named after the temporary file and given type EP before its
					// profile is set.
					cam = new CCam() { nom = Variables.TempImportCamFileName, type = CamEntitee.EP };

					var profileRow = _ProfileTable.FindPrimaryKey(currentOrderPart.Profile);
					// If the profile is not in the table, the CAM is left uninitialised but is
					// still written below.
					if (profileRow != null)
					{
						ValvoNia.Base.Log.WriteLog(LogEventType.Speed, "PromePart Grv : currentOrderPart.ProfileInit = " + profileRow.PRF_ID + " | " + profileRow.PRF_NAM, "", "");

						cam.InitCam(profileRow.ToProfileCam(), _Length_Profil, _Width_Profil, Param.Unite, true);
					}
				}
			}
			if (cam != null)
			{
				if (!_wasInputCamUsed)
				{
					if (_alreadyGeneratedCNCGeometry)
					{
						//reading length and width from cam is correct because only CAM3D support GRV and SHP, other files used parameters details
						_Length_Profil = (cam.ReadHead("PRT_LG") as object).ToDouble(0);
						_Width_Profil = (cam.ReadHead("PRT_LAR") as object).ToDouble(0);
					}

					// Param.UniteDefaut forces the application unit; otherwise an unknown unit
					// falls back to the unit passed in the arguments.
					if (Param.UniteDefaut)
					{
						cam.Shape.Unit = Param.Unite;
					}
					if (cam.Shape.Unit == Unite.Unknow)
					{
						//the value is forced by the app but no default unit
						cam.Shape.Unit = _param.Args.Unit;
					}
					Int32 NbPartProj = (cam.ReadHead("PR1") as object).ToInt32(0);
					Int32 NbBarProj = (cam.ReadHead("PR2") as object).ToInt32(0);
					// Assembly quantity defaults to 1 when the input gives zero or less, e.g.
					// AssemblyQuantity 0 writes PR1 as 1.
					Int32 NbPartAssembly = 1;
					if (currentOrderPart.AssemblyQuantity > 0)
					{
						NbPartAssembly = currentOrderPart.AssemblyQuantity;
					}
					cam.WriteHead("PR1", NbPartAssembly.ToString());


					if (!String.IsNullOrEmpty(currentOrderPart.AssemblyDescription))
					{
						cam.WriteHead("PR25", currentOrderPart.AssemblyDescription);
						cam.WriteHead("PR67", currentOrderPart.AssemblyDescription);
					}

					if (!String.IsNullOrEmpty(currentOrderPart.AssemblyComment1))
					{
						// These headers are given the assembly comment text when it is set.
						cam.WriteHead("PR75", currentOrderPart.AssemblyComment1);
						cam.WriteHead("PR83", currentOrderPart.AssemblyComment1);
					}

					if (!String.IsNullOrEmpty(currentOrderPart.AssemblyComment2))
					{
						cam.WriteHead("PR91", currentOrderPart.AssemblyComment2);
						cam.WriteHead("PR99", currentOrderPart.AssemblyComment2);
					}

					if (!String.IsNullOrEmpty(currentOrderPart.AssemblyComment3))
					{
						cam.WriteHead("PR107", currentOrderPart.AssemblyComment3);
					}

					// A main part gets the marker string in both PR109 and PR4.
					if (currentOrderPart.MainPart)
					{
						cam.WriteHead("PR109", "*****");
						cam.WriteHead("PR4", "*****");
					}
					cam.WriteHead("PR111", currentOrderPart.Contract);
					cam.WriteHead("PR112", currentOrderPart.Project);
					// Project headers come from the first equivalent OrderProject. PR105 receives
					// PrjObject after Comment2, so PrjObject wins when both are set. PR108 from
					// Comment5 is replaced unconditionally further down by the nesting version
					// text.
					if (_param.Args.Pni.OrderProjects.Count > 0)
					{
						OrderProject pni_project = _param.Args.Pni.OrderProjects.Find(match => currentOrderPart.IsEquivalentTo(match));
						if (pni_project != null)
						{
							if (!String.IsNullOrEmpty(pni_project.Manager))
							{
								cam.WriteHead("PR116", pni_project.Manager);
							}

							if (!String.IsNullOrEmpty(pni_project.Comment))
							{
								cam.WriteHead("PR117", pni_project.Comment);
							}

							if (!String.IsNullOrEmpty(pni_project.Comment2))
							{
								cam.WriteHead("PR105", pni_project.Comment2);
							}

							if (!String.IsNullOrEmpty(pni_project.PrjObject))
							{
								cam.WriteHead("PR105", pni_project.PrjObject);
							}

							if (!String.IsNullOrEmpty(pni_project.Comment3))
							{
								cam.WriteHead("PR106", pni_project.Comment3);
							}

							if (!String.IsNullOrEmpty(pni_project.Comment4))
							{
								// PR107 may already hold the assembly comment from above; the
								// project Comment4 overwrites it.
								cam.WriteHead("PR107", pni_project.Comment4);
							}

							if (!String.IsNullOrEmpty(pni_project.Comment5))
							{
								cam.WriteHead("PR108", pni_project.Comment5);
							}

							if (!String.IsNullOrEmpty(pni_project.Customer))
							{
								cam.WriteHead("PR79", pni_project.Customer);
							}

							if (!String.IsNullOrEmpty(pni_project.Typology))
							{
								cam.WriteHead("PR80", pni_project.Typology);
							}

							if (!String.IsNullOrEmpty(pni_project.Category))
							{
								cam.WriteHead("PR81", pni_project.Category);
							}

							if (!String.IsNullOrEmpty(pni_project.AccountManager))
							{
								cam.WriteHead("PR82", pni_project.AccountManager);
							}

							if (!String.IsNullOrEmpty(pni_project.FinalDate))
							{
								try
								{
									DateTime date;
									// Only dates that TryParse can read with the current culture
									// are written, and they are written in dd/MM/yyyy form;
									// unreadable dates leave PR78 unset.
									if (DateTime.TryParse(pni_project.FinalDate, out date))
									{
										cam.WriteHead("PR78", date.ToString("dd/MM/yyyy"));
									}
								}
								catch { }
							}
						}
					}

					cam.WriteHead("PR5", currentOrderPart.Drawing);
					cam.WriteHead("PR68", currentOrderPart.Assembly);
					cam.WriteHead("PR69", currentOrderPart.Part);
					cam.WriteHead("PR74", currentOrderPart.Grade);
					cam.WriteHead("PR2", currentOrderPart.Quantity.ToString());
					// Dimensions are written to the headers only when positive, so zero values
					// keep whatever the CAM already held.
					if (_Length_Profil > 0)
					{
						cam.WriteHead("PRT_LG", _Length_Profil.ToString());
					}
					if (_Width_Profil > 0)
					{
						cam.WriteHead("PRT_LAR", _Width_Profil.ToString());
					}
					// PR8 receives the marker string when the length unit converts to Mm, and an
					// empty string otherwise.
					cam.WriteHead("PR8", currentOrderPart.Length.UOM.ToUnit() == Unite.Mm ? "*****" : "");

					// Part comments go through SetStringCam before being stored in PR12 to PR16.
					if (!String.IsNullOrEmpty(currentOrderPart.Comment))
					{
						cam.WriteHead("PR12", StringFunctions.SetStringCam(currentOrderPart.Comment));
					}

					if (!String.IsNullOrEmpty(currentOrderPart.Comment2))
					{
						cam.WriteHead("PR13", StringFunctions.SetStringCam(currentOrderPart.Comment2));
					}

					if (!String.IsNullOrEmpty(currentOrderPart.Comment3))
					{
						cam.WriteHead("PR14", StringFunctions.SetStringCam(currentOrderPart.Comment3));
					}

					if (!String.IsNullOrEmpty(currentOrderPart.Comment4))
					{
						cam.WriteHead("PR15", StringFunctions.SetStringCam(currentOrderPart.Comment4));
					}

					if (!String.IsNullOrEmpty(currentOrderPart.Comment5))
					{
						cam.WriteHead("PR16", StringFunctions.SetStringCam(currentOrderPart.Comment5));
					}

					if (!String.IsNullOrEmpty(currentOrderPart.ProfileGroup))
					{
						cam.WriteHead("PR34", currentOrderPart.ProfileGroup);
					}
					cam.WriteHead("PR20", currentOrderPart.Profile);
					cam.WriteHead("PR59", currentOrderPart.ItemCode);
					// PR32 gets the marker string when the part appears in any cut-to-length
					// nesting; the part-type check below can overwrite it.
					if (_param.Args.Pni.Nestings.NestingsList.Any(nesting => nesting.CutToLength == 1 && nesting.NestedParts.Exists(nestedPart => currentOrderPart.IsEquivalentTo(nestedPart))))
					{
						cam.WriteHead("PR32", "*****");
					}
					cam.WriteHead("PR108", String.Format("Preprod Nesting Version :({0})", _param.Args.Pni.GetVersion()));
					cam.WriteHead("PR6", category.ToString());
					cam.WriteHead("PR73", currentOrderPart.Painting);
					cam.WriteHead("PR72", currentOrderPart.Treatment);
					Int32 hasBeenPainted = 0;
					// PartType 1, or 3 with an odd quantity, is written to PR32, e.g. type 3 with
					// quantity 5 is written and with quantity 4 is not; a non-numeric value parses
					// to 0 and writes nothing.
					if (!string.IsNullOrEmpty(currentOrderPart.PartType))
					{
						Int32.TryParse(currentOrderPart.PartType, out hasBeenPainted);
						if (hasBeenPainted == 1 || (hasBeenPainted == 3 && (currentOrderPart.Quantity % 2 != 0)))
						{
							cam.WriteHead("PR32", currentOrderPart.PartType);
						}
					}

					if (currentOrderPart.Toolings?.Count > 0)//cam usinages
					{
						// Each order tooling becomes one machining entry with quantity 1, named
						// after the tooling.
						currentOrderPart.Toolings.ForEach(tooling =>
						{
							var usinage = new CamMachining();
							usinage.Quantity = 1;
							usinage.Name = tooling.Name;

							cam.Machining.Add(usinage);
						});
					}
					cam.Shape.Length = _Length_Profil;
					cam.Shape.Width = _Width_Profil;

					// A CAM with no outline in the CADRE, BLUM or UGLOBLUM categories receives a
					// rectangle through (0,0), (L,0), (L,W) and (0,W), e.g. L=1200 and W=300 gives
					// (1200,300) as its far corner.
					if (cam.Outline.Count == 0)
					{
						if (cam.Shape.Category == Profile_Category.CADRE || cam.Shape.Category == Profile_Category.BLUM || cam.Shape.Category == Profile_Category.UGLOBLUM)
						{
							cam.Outline.Clear();
							cam.Outline.Add(new CamContour(default(Niveau), 0.0, 0.0, 0.0));
							cam.Outline.Add(new CamContour(default(Niveau), cam.Shape.Length, 0.0, 0.0));
							cam.Outline.Add(new CamContour(default(Niveau), cam.Shape.Length, cam.Shape.Width, 0.0));
							cam.Outline.Add(new CamContour(default(Niveau), 0.0, cam.Shape.Width, 0.0));
						}
					}

					cam.CheckHoles();



					ValvoNia.Base.Log.WriteLog(LogEventType.Speed, "_camFile = " + _camFilePath, "", "");

					// Every part in this mode writes to the same path, which OnRun deletes
					// beforehand unless NoDeleteTmpCamFileBefore is set.
					cam.Ecrire_Entite_In_File(_camFilePath, true);
				}
			}
		}

		/// <summary>
		/// Merges one order part into the shared _cam3D. The part is looked up by project and name;
		/// if absent, it is taken from a matching CNC part, then from a Cam3D stored in the
		/// project's Part_Table, and finally created empty when CreatePartsIfNoDSTV is set. A part
		/// from none of these sources is skipped. Otherwise it gets its profile, unit, contract,
		/// project, drawing and assembly links, quantities, GUIDs, base data and toolings.
		/// </summary>
		private void _ConvertCamFile3DNEW(OrderPart part, Profile_Category category)
		{
			var currentOrderPart = part;
			Double length = 0.0;
			Double width = 0.0;
			// True when the geometry was produced by DSTV conversion; the part's profile
			// dimensions then override the order dimensions.
			Boolean isCncPart = false;
			CNCPart cncPart = null;

			if (_cam3D == null) _cam3D = new Cam3D(Cam3DType.Part);

			var prt = _cam3D.ProjectStructure.Parts.FindByName(currentOrderPart.Project, currentOrderPart.Part);

			length = currentOrderPart.Length.ToMetric(currentOrderPart.Length.UOM);
			width = currentOrderPart.Width.ToMetric(currentOrderPart.Width.UOM);

			if (_param.Args.Pni.CNCParts.Count > 0)
			{
				cncPart = _param.Args.Pni.CNCParts.Find(match => currentOrderPart.IsEquivalentTo(match));
				if (cncPart != null)
				{
					// A part already in the shared model is not converted again; only the flag is
					// derived from the CNC part.
					if (prt != null)
					{
						isCncPart = cncPart.Cam3D == null;
					}
					else
					{
						isCncPart = DefinePartFromDstv(cncPart, length, ref prt);
					}
				}
			}

			//Check if the part can be import by DB file form the project
			if (prt == null)
			{
				Part_Table db_dt = null;

				//Retrieve the data from the file if available or add if not yet defined
				if (this._db_Cam3dInProject == null)
				{
					this._db_Cam3dInProject = new Dictionary<String, Part_Table>();
				}

				if (_db_Cam3dInProject.ContainsKey(currentOrderPart.Project)) db_dt = _db_Cam3dInProject[currentOrderPart.Project];
				else
				{
					db_dt = Part_Factory.GetPartInProject(currentOrderPart.Project);
					if (db_dt != null) _db_Cam3dInProject.Add(currentOrderPart.Project, db_dt);
				}

				if (db_dt != null && db_dt.Count > 0)
				{
					Boolean hasToolings = currentOrderPart.Toolings != null && currentOrderPart.Toolings.Count > 0;
					// The stored Cam3D is used only when a CNC part matched, CreatePartsIfNoDSTV
					// is set, or the order line carries toolings.
					if (cncPart != null || _param.Args.CreatePartsIfNoDSTV || hasToolings)
					{
						var partRow = db_dt.FindPrimaryKey(currentOrderPart.Part);

						if (partRow != null)
						{
							var dbCam3D = partRow.Cam3D;
							if (dbCam3D != null)
							{
								//Rewrite the profile information from the stored project
								dbCam3D.ProjectStructure.Drawings.Clear();
								dbCam3D.ProjectStructure.Assemblies.Clear();
								_UpdateCam3D(dbCam3D, currentOrderPart);

								//Add the cam3d to the main one
								var id = _cam3D.AddCam3D(dbCam3D);

								// AddCam3D returns the id of the added part, or -1, in which case
								// prt stays null and the next fallback applies.
								if (id > -1)
								{
									prt = _cam3D.ProjectStructure.Parts.GetItemById(id);
								}
							}
						}
					}
				}
			}

			//check if the part can be import from pni_file or Not
			if (prt == null)
			{
				if (_param.Args.CreatePartsIfNoDSTV)
				{
					//If the part has been not imported from DSTV so create a new one with no profile, the profile will be created in the next method
					prt = new Part(currentOrderPart.Part);
					_cam3D.ProjectStructure.Parts.Add(prt);
				}
			}

			//update the profile information
			if (prt != null)
			{
				var Prt = prt;

				#region Update prtarticleProfile if prt come from DB

				if (Prt == null) throw new ArgumentNullException(paramName: "Cam3d.ProjectStructure.Part");

				var PrtItem = (ProfileItem)null;

				if (isCncPart)
				{
					PrtItem = Prt.GetProfileItem();

					if (PrtItem != null)
					{
						length = PrtItem.Length;
						width = PrtItem.Width;
					}
				}
				else
				{
					//Update del profil width form DB - overwrite with the value determinated in cnc .part
					PrtItem = Prt.GetProfileItem();


					// For a part that did not come from DSTV conversion, the order width fills a
					// stored width only when the stored width is 0 and the order width is
					// positive, after rounding.
					if (PrtItem != null &&
						PrtItem.Width == 0 &&
						width > 0)
					{
						PrtItem.Width = ValvoNia.Base.Tools.Math.Round(width, false);
					}
				}

				if (Prt != null)
				{
					if (!String.IsNullOrWhiteSpace(currentOrderPart.Profile))
					{
						var prtAssemblyBeamProfile = Prt.GetProfileItem();
						if (prtAssemblyBeamProfile != null)
						{
							// The profile is renamed only when the item points to a profile, i.e.
							// ProfileId is not -1.
							if (prtAssemblyBeamProfile.ProfileId > -1)
							{
								var prtProfile = prtAssemblyBeamProfile.GetProfile();

								if (prtProfile != null)
								{
									if (currentOrderPart.Profile != prtProfile.Name)
									{
										//Overwrite profile name with the Pni one
										prtProfile.Name = currentOrderPart.Profile; 
									}
								}
							}
						}
					}
				}

				if (Param.UniteDefaut)
				{
					Prt.Unit = Param.Unite;
				}
				if (Prt.Unit == Unite.Unknow)
				{
					Prt.Unit = _param.Args.Unit;
				}
				#endregion

				#region Update Projet info from PniProject...

				//Porter le num de Chantier du contract
				var contract = (Contract)null;
				// Contract and project are found by trimmed name or created, and the project is
				// linked to the contract when there is one.
				if (!String.IsNullOrWhiteSpace(currentOrderPart.Contract))
				{
					var contractName = currentOrderPart.Contract.ToTrim(); // on applique trim par sécurite car bien souvent le contrat est concaténé avec le project en supprimant le caractère de séparation (souvent un retour charriot)
					contract = _cam3D.ProjectStructure.Contracts.FindByName(contractName);
					if (contract == null)
					{
						contract = new Contract(contractName);
						_cam3D.ProjectStructure.Contracts.Add(contract);
					}
				}

				var project = (Project)null;
				if (!String.IsNullOrWhiteSpace(currentOrderPart.Project))
				{
					var prjName = currentOrderPart.Project.ToTrim(); // on applique trim par sécurite car bien souvent le project est concaténé avec le project en supprimant le caractère de séparation (souvent un retour charriot)
					project = _cam3D.ProjectStructure.Projects.FindByName(prjName);
					if (project == null)
					{
						project = new Project(prjName);
						_cam3D.ProjectStructure.Projects.Add(project);
					}

					if (contract != null) project.ContractId = contract.Id;
				}

				var drawing = (Drawing)null;
				if (!String.IsNullOrWhiteSpace(currentOrderPart.Drawing))
				{
					var prtDrawing = currentOrderPart.Drawing.ToTrim();
					// The drawing is searched with the untrimmed project name and the trimmed
					// drawing name; with no drawing given, the first drawing of the model is used.
					drawing = _cam3D.ProjectStructure.Drawings.FindByName(currentOrderPart.Project, prtDrawing);
					if (drawing == null)
					{
						drawing = new Drawing(prtDrawing);
						_cam3D.ProjectStructure.Drawings.Add(drawing);
					}
					drawing.ProjectId = project.Id;
				}
				else
				{
					drawing = _cam3D.ProjectStructure.Drawings.GetFirst();
				}


				// Number of assembly instances; it divides the part quantity and sets how many
				// assembly items exist.
				Int32 totalAssembly = 1;

				if (currentOrderPart.AssemblyQuantity > 0)
				{
					totalAssembly = currentOrderPart.AssemblyQuantity;
				}

				var assembly = (Assembly)null;
				var assemblyDrawing = (AssemblyDrawing)null;
				if (!String.IsNullOrWhiteSpace(currentOrderPart.Assembly))
				{
					var prtAss = currentOrderPart.Assembly.ToTrim();
					assembly = _cam3D.ProjectStructure.Assemblies.FindByName(currentOrderPart.Project, prtAss);
					if (assembly == null)
					{
						// Descriptive assembly fields are copied only when the assembly is
						// created, so the first order line of an assembly sets them.
						assembly = new Assembly(prtAss);
						_cam3D.ProjectStructure.Assemblies.Add(assembly);

						if (!String.IsNullOrEmpty(currentOrderPart.AssemblyDescription))
						{
							assembly.Description = currentOrderPart.AssemblyDescription;
						}

						if (!String.IsNullOrEmpty(currentOrderPart.AssemblyComment1))
						{
							assembly.Comment1 = currentOrderPart.AssemblyComment1;
						}

						if (!String.IsNullOrEmpty(currentOrderPart.AssemblyComment2))
						{
							assembly.Comment2 = currentOrderPart.AssemblyComment2;
						}

						if (!String.IsNullOrEmpty(currentOrderPart.AssemblyComment3))
						{
							assembly.Comment3 = currentOrderPart.AssemblyComment3;
						}
					}

					if (assembly != null)
					{
						if (currentOrderPart.MainPart == true)
						{
							assembly.MainPartId = Prt.Id;
						}
					}

					//add new dependence for assembly box
					assemblyDrawing = assembly.Drawings.FindDrawing(drawing.Id);
					if (assemblyDrawing == null)
					{
						assemblyDrawing = new AssemblyDrawing(drawing.Id, totalAssembly);
						assembly.Drawings.Add(assemblyDrawing);

					}

					if (assemblyDrawing != null)
					{
						assemblyDrawing.Quantity = totalAssembly;
						assemblyDrawing.DrawingId = drawing.Id;

						// Assembly items are created only once per drawing, indexed 0 to
						// totalAssembly-1; item n takes the external GUID at index n of the
						// assembly GUID list when that entry is not empty.
						var assemblyItems = assembly.AssemblyItems.FindByDrawing(drawing.Id);
						//add new dependence item for assembly box
						if (assemblyItems == null || assemblyItems.Count == 0)
						{
							//Manage assmbelGuids to link external GUID with asm item
							List<GuidInfo> partAssGuidInfos = null;
							if (Param.GestionGuid)
							{
								partAssGuidInfos = currentOrderPart.AssemblyGuids.ToList();
								//If assembly guids list is empty but part guids list not so set equal with number preset in assembly drawing
								//each assembly item must contain 
								if (currentOrderPart.PartGuids != null &&
									currentOrderPart.PartGuids.Count > 0)
								{
									// With GUID management on, if part GUIDs exist but assembly
									// GUIDs do not, totalAssembly assembly GUIDs are generated so
									// that every assembly item can be linked.
									if (partAssGuidInfos.Count == 0)
									{
										//how assembly index
										currentOrderPart.AssemblyGuids = new GuidInfoList();
										//Set assemly info list
										currentOrderPart.AssemblyGuids.AddGuids(totalAssembly, true);
										//Get the guid in a list
										partAssGuidInfos = currentOrderPart.AssemblyGuids.ToList();
									}
								}

							}

							for (Int32 no = 0; no < totalAssembly; no++)
							{
								var asIt = new AssemblyItem(no, assemblyDrawing.Id);
								assembly.AssemblyItems.Add(asIt);

								if (partAssGuidInfos != null &&
									partAssGuidInfos.Count > no)
								{
									if (!partAssGuidInfos[no].IsEmpty())
									{
										var guid = new AssemblyGuid();
										guid.ExternalGuid = partAssGuidInfos[no].Guid.ToString();
										asIt.Guids.Add(guid);
									}
								}
							}
						}
					}
				}
				else
				{
					//si aucun assemblage renseigné, on prend le premier assemblage du cam
					assembly = _cam3D.ProjectStructure.Assemblies.GetFirst();
				}

				//Check for already target assembly connected with the project
				//that's very important if that's a case of multiple assembly override 
				var partAssembly = assembly != null ? Prt.Assemblies.FindAssembly(assembly.Id) : null;

				if (partAssembly == null && assembly != null)
				{
					// Quantity per assembly uses integer division, e.g. Quantity 10 with
					// totalAssembly 4 gives 2 and the remainder is dropped.
					partAssembly = new PartAssembly(assembly.Id, currentOrderPart.Quantity / totalAssembly);

					Prt.Assemblies.Add(partAssembly);
				}

				if (partAssembly != null)
				{
					partAssembly.Quantity = currentOrderPart.Quantity / totalAssembly;
					partAssembly.AssemblyId = assembly.Id;

					// Part items are created only when none belong to this part assembly. For item
					// n, every assembly item whose GUID matches an entry with AssemblyIndex above
					// 0 contributes the n-th part GUID carrying that index, so one part item can
					// receive several GUIDs.
					if (Prt.PartItems.Any(prtItm => prtItm.GetPartAssembly().Id == partAssembly.Id) == false) //not found the partItm in assembly
					{
						List<GuidInfo> partGuidInfos = null;
						List<GuidInfo> assemblyGuidInfos = null;
						if (Param.GestionGuid)
						{
							partGuidInfos = currentOrderPart.PartGuids.ToList();
							assemblyGuidInfos = currentOrderPart.AssemblyGuids.ToList();

							if (currentOrderPart.AssemblyGuids != null)
							{
								if (currentOrderPart.AssemblyGuids.Count > 0)
								{
									//If part guids list is empty but assemlby guids list not so set equal with number preset in assembly drawing
									//each part item must contain 
									if (partGuidInfos.Count == 0)
									{
										currentOrderPart.PartGuids = new GuidInfoList();
										//Set part info list
										currentOrderPart.PartGuids.AddGuids(currentOrderPart.Quantity, false);
										partGuidInfos = currentOrderPart.PartGuids.ToList();
									}
								}
							}
						}
						for (Int32 no = 0; no < partAssembly.Quantity; no++)
						{
							var prIt = new PartItem(no, partAssembly.Id);
							Prt.PartItems.Add(prIt);
							if (assemblyGuidInfos != null &&
								partGuidInfos != null &&
								assemblyGuidInfos.Count > 0 &&
								partGuidInfos.Count > no) //verify that guid is linked to the part qty index
							{
								foreach (var assItm in assembly.AssemblyItems)
								{
									//first find the corresponding guid info of the assemly item
									var assExternalGuid = assItm.GetGUID().ExternalGuid;
									var assGuidInfo = assemblyGuidInfos.Find(match => match.Guid.ToString() == assExternalGuid); //get the external guid form the assItm

									//if there is excatlly a GuidInfo match than attribute to the partItm
									if (assGuidInfo != null)
									{
										//Only take into account the valid assembly index
										if (assGuidInfo.AssemblyIndex > 0)
										{
											//find all guids that respect this criteria
											var attrGuidInfos = partGuidInfos.FindAll(match => match.AssemblyIndex == assGuidInfo.AssemblyIndex);
											//to be safe verify that element exist in the array of guid 
											if (attrGuidInfos.Count > no)
											{
												var guidString = attrGuidInfos[no].Guid.ToString();

												var idGui = new PartGuid();
												idGui.AssemblyItemId = assItm.Id;
												idGui.ExternalGuid = guidString;
												prIt.Guids.Add(idGui);
											}
										}
									}
								}
							}
						}
					}
				}

				// The part name is always made equal to the order part name.
				if (String.IsNullOrWhiteSpace(Prt.Name) || Prt.Name != currentOrderPart.Part)
				{
					Prt.Name = currentOrderPart.Part;
				}

				// Project data is applied first, then the table profile and dimensions, then the
				// auto mark location, and last the part comments.
				__Do_UpdatePrtInfoProjectFromPni(currentOrderPart, project);
				__UpdatePartFromDSTV(currentOrderPart, Prt, length, width);
				//Porter les données de position de repère automatique
				if (Prt != null)
				{
					Prt.UpdateAutoMarkLocation();
				}
				__Do_UpdatePartInfoFromPni(currentOrderPart, Prt);

				//Gestion d'aspect
				if (!String.IsNullOrWhiteSpace(currentOrderPart.Grade))
				{
					var grade = currentOrderPart.Grade.ToTrim();
					var material = _cam3D.BaseData.Materials.FindByName(grade);
					if (material == null)
					{
						material = new Material(grade);
						_cam3D.BaseData.Materials.Add(material);
					}

					Prt.MaterialId = material.Id;
				}


				if (!String.IsNullOrEmpty(currentOrderPart.ProfileGroup))
				{
					var profGroup = currentOrderPart.ProfileGroup.ToTrim();

					var profile = _cam3D.BaseData.ProfileGroups.FindByName(profGroup);
					if (profile == null)
					{
						profile = new ProfileGroup(profGroup);
						_cam3D.BaseData.ProfileGroups.Add(profile);
					}

					Prt.ProfileGroupId = profile.Id;
				}

				// The version text is set only when Comment3 is blank; since a non-empty project
				// Comment5 has already been copied into Comment3, Comment5 takes precedence.
				if (project != null && String.IsNullOrWhiteSpace(project.Comment3))
				{
					project.Comment3 = String.Format("Preprod Nesting Version :({0})", _param.Args.Pni.GetVersion());
				}

				if (!String.IsNullOrWhiteSpace(currentOrderPart.Treatment))
				{
					var trmt = currentOrderPart.Treatment.ToTrim();
					var treatment = _cam3D.BaseData.Treatments.FindByName(trmt);
					if (treatment == null)
					{
						treatment = new Treatment(trmt);
						_cam3D.BaseData.Treatments.Add(treatment);
					}

					Prt.TreatmentId = treatment.Id;
				}

				if (!String.IsNullOrWhiteSpace(currentOrderPart.Painting))
				{
					var paint = currentOrderPart.Painting.ToTrim();
					var painting = _cam3D.BaseData.Paintings.FindByName(paint);
					if (painting == null)
					{
						painting = new Painting(paint);
						_cam3D.BaseData.Paintings.Add(painting);
					}

					Prt.PaintingId = painting.Id;
				}

				#region Retrieve info from DSTVP14 line 2 -10
				Prt.Code = currentOrderPart.ItemCode;

				// Parts found in any cut-to-length nesting get the DORREVIK flag, which the
				// part-type rule below may replace.
				if (_param.Args.Pni.Nestings.NestingsList.Any(nesting => nesting.CutToLength == 1 && nesting.NestedParts.Exists(nestedPart => currentOrderPart.IsEquivalentTo(nestedPart))))
				{
					Prt.PartDorrevik = PartDorrevik.DORREVIK;
				}

				var hasBeenPainted = 0;
				if (!String.IsNullOrEmpty(currentOrderPart.PartType))
				{
					Int32.TryParse(currentOrderPart.PartType, out hasBeenPainted);
					// A part type of 1, or of 3 with an odd quantity, replaces the DORREVIK flag from
					// nesting with the part type.
					if (hasBeenPainted == 1 || (hasBeenPainted == 3 && (currentOrderPart.Quantity % 2 != 0))) //if value = 3 so its a part realised in additional painting os its a part that has been already painted
					{
						Prt.PartDorrevik = (PartDorrevik)hasBeenPainted;
					}
				}
				#endregion

				#endregion

				__SetToolings(currentOrderPart, Prt);
			}
		}

		/// <summary>
		/// Convert the cnc part to cam3d, merge it with the cam3d already read and add it to the main cam3d
		/// </summary>
		/// <param name="cncPart">Cnc part of the order part</param>
		/// <param name="length">Shape length in metric</param>
		/// <param name="prt">Part added in the main cam3d</param>
		/// <returns>true if the cnc part has been converted</returns>
		private Boolean DefinePartFromDstv(CNCPart cncPart, Double length, ref Part prt)
		{
			Boolean isConverted = false;
			Cam3D cam3D = null;

			// isConverted reflects only the DSTV conversion; a Cam3D already read from the CNC
			// part does not set it.
			var cam3Ds = cncPart.ConvertToCam3D(_param.Args.DstvOptions);
			if (cam3Ds != null && cam3Ds.Count > 0)
			{
				cam3D = cam3Ds[0];
				isConverted = true;
			}

			// When both exist, the converted model keeps its geometry, drops its drawings and
			// assemblies, takes the project and part names from the read Cam3D, and receives Clone
			// copies of its tool paths and markings. If conversion failed, the read Cam3D itself
			// is merged and false is returned.
			if (cncPart.Cam3D != null)
			{
				if (cam3D != null)
				{
					cam3D.ProjectStructure.Drawings.Clear();
					cam3D.ProjectStructure.Assemblies.Clear();

					var cncProject = cncPart.Cam3D.ProjectStructure.Projects.GetFirst();
					var cncPrt = cncPart.Cam3D.ProjectStructure.Parts.GetFirst();

					if (cncProject != null)
					{
						var project = cam3D.ProjectStructure.Projects.GetFirst();
						if (project != null)
						{
							project.Name = cncProject.Name;
						}
					}

					if (cncPrt != null)
					{
						var newPrt = cam3D.ProjectStructure.Parts.GetFirst();
						newPrt.Name = cncPrt.Name;

						var markings = cncPrt.GetToolings().Markings;
						var toolPaths = cncPrt.GetToolings().ToolPaths;

						if (toolPaths != null && toolPaths.Count > 0)
						{
							var newToolPaths = new List<PartToolPath>();
							toolPaths.ForEach(tp => newToolPaths.Add((PartToolPath)tp.Clone()));
							newPrt.AddToolings(newToolPaths);
						}

						if (markings != null && markings.Count > 0)
						{
							var newMarkings = new List<PartMarking>();
							markings.ForEach(mark => newMarkings.Add((PartMarking)mark.Clone()));
							newPrt.AddToolings(newMarkings);
						}
					}
				}
				else
				{
					cam3D = cncPart.Cam3D;
				}
			}

			if (cam3D != null)
			{
				// A non-positive length on the first profile item is replaced by the order length
				// before the merge.
				var partProfileItem = cam3D.ProfileItems.PartProfileItems.First();
				if (partProfileItem != null && partProfileItem.Length <= 0)
				{
					partProfileItem.Length = length;
				}

				// prt is assigned only for a valid id, so the caller keeps null when the merge
				// fails.
				var id = _cam3D.AddCam3D(cam3D);
				if (id > -1)
				{
					prt = _cam3D.ProjectStructure.Parts.GetItemById(id);
				}
			}

			return isConverted;
		}

		private void __Do_UpdatePartInfoFromPni(OrderPart Pni_Part, Part Prt)
		{
			// Same shifted mapping as _UpdateCam3D, but the text goes through SetStringCam and is
			// assigned without comparing.
			if (!String.IsNullOrEmpty(Pni_Part.Comment))
			{
				Prt.Description = ValvoNia.Base.Tools.StringFunctions.SetStringCam(Pni_Part.Comment);
			}
			if (!String.IsNullOrEmpty(Pni_Part.Comment2))
			{
				Prt.Comment1 = ValvoNia.Base.Tools.StringFunctions.SetStringCam(Pni_Part.Comment2);
			}
			if (!String.IsNullOrEmpty(Pni_Part.Comment3))
			{
				Prt.Comment2 = ValvoNia.Base.Tools.StringFunctions.SetStringCam(Pni_Part.Comment3);
			}
			if (!String.IsNullOrEmpty(Pni_Part.Comment4))
			{
				Prt.Comment3 = ValvoNia.Base.Tools.StringFunctions.SetStringCam(Pni_Part.Comment4);
			}
			if (!String.IsNullOrEmpty(Pni_Part.Comment5))
			{
				Prt.Comment4 = ValvoNia.Base.Tools.StringFunctions.SetStringCam(Pni_Part.Comment5);
			}
		}

		/// <summary>
		/// Add the cnc operation list of the order part to the part tooling
		/// </summary>
		private void __SetToolings(OrderPart Pni_Part, Part Prt)
		{
			if (Pni_Part.Toolings?.Count > 0)
			{
				// Each order tooling is added as one unmapped tooling with instance count 1, at
				// position -1.
				Pni_Part.Toolings.ForEach(tooling =>
				{
					//unmapped cnc tooling
					var prt_operation = new PartUnmappedTooling();
					prt_operation.Name = tooling.Name;
					prt_operation.InstanceCount = 1;
					Prt.AddTooling(prt_operation, -1);
				});
			}
		}

		private void __Do_UpdatePrtInfoProjectFromPni(OrderPart Pni_Part, Project project)
		{
			// Copies data from the first equivalent OrderProject onto the project. PrjObject
			// overrides Comment2 for Obj, and Comment3 to Comment5 map to Comment1 to Comment3.
			// Customer, typology, category and employee are created and linked only when the
			// project has none; otherwise the linked object is renamed.
			if (_param.Args.Pni.OrderProjects.Count > 0)
			{
				OrderProject pni_project = _param.Args.Pni.OrderProjects.Find(match => Pni_Part.IsEquivalentTo(match));
				if (pni_project != null)
				{
					if (!String.IsNullOrEmpty(pni_project.Manager))
					{
						project.Manager = pni_project.Manager.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.Comment))
					{
						project.Description = pni_project.Comment.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.Comment2))
					{
						project.Obj = pni_project.Comment2.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.PrjObject))
					{
						project.Obj = pni_project.PrjObject.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.Comment3))
					{
						project.Comment1 = pni_project.Comment3.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.Comment4))
					{
						project.Comment2 = pni_project.Comment4.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.Comment5))
					{
						project.Comment3 = pni_project.Comment5.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.Customer))
					{
						var customer = project.GetCustomer();
						if (customer == null)
						{
							customer = new Core.Cad.Cam3D.BaseData.Customer();
							_cam3D.BaseData.Customers.Add(customer);
							project.CustomerId = customer.Id;
						}

						customer.Name = pni_project.Customer.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.Typology))
					{
						var typo = project.GetTypology();
						if (typo == null)
						{
							typo = new Core.Cad.Cam3D.BaseData.Typology();
							_cam3D.BaseData.Typologies.Add(typo);
							project.ComTypId = typo.Id;
						}

						typo.ComTypNam = pni_project.Typology.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.Category))
					{
						var cat = project.GetCategory();
						if (cat == null)
						{
							cat = new Core.Cad.Cam3D.BaseData.Category();
							_cam3D.BaseData.Categories.Add(cat);
							project.ComCatId = cat.Id;
						}

						cat.ComCatNam = pni_project.Category.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.AccountManager))
					{
						var emp = project.GetEmployee();
						if (emp == null)
						{
							emp = new Core.Cad.Cam3D.BaseData.Employee();
							_cam3D.BaseData.Employees.Add(emp);
							project.EmpId = emp.Id;
						}

						emp.EmpRegNum = pni_project.AccountManager.ToTrim();
					}

					if (!String.IsNullOrEmpty(pni_project.FinalDate))
					{
						try
						{
							DateTime date;
							// An unreadable date leaves EndDate unchanged; any exception is logged
							// and the rest of the project data is kept.
							if (DateTime.TryParse(pni_project.FinalDate, out date))
							{
								project.EndDate = date;
							}
						}
						catch (Exception ex)
						{
							OnLog(ex, "");
						}
					}
				}
			}
		}

		/// <summary>
		/// Method for update the profile and the shape length and width info in cam3d using the profile table<para></para> 
		/// </summary>
		/// <param name="orderPart">Data from DSTV file</param>
		/// <param name="prt">Part in cam3d</param>
		/// <param name="length">Shape length in metric</param>
		/// <param name="width">Shape width in metric</param>
		private void __UpdatePartFromDSTV(OrderPart orderPart, Part prt, Double length = 0.0, Double width = 0.0)
		{
			//Prise en compte de l'image réelle du profil si disponible en Table
			var profRow = _ProfileTable.FindPrimaryKey(orderPart.Profile);
			// Nothing changes when the order profile is not in the profile table.
			if (profRow != null)
			{
				var ProfileNamePPM = profRow.PRF_NAM.ToString();

				ValvoNia.Base.Log.WriteLog(LogEventType.Speed, $"__UpdatePartFromDSTV Grv profile PRF_ID = {profRow.PRF_ID} | PRF_NAM = {ProfileNamePPM}", "", "");
				var prf = (Core.Cad.Cam3D.BaseData.Profile)profRow.ToCam3D();

				if (prf != null)
				{
					//if the delegate profil with the id exist use it
					if (prt.ProfileItemId > -1)
					{
						_cam3D.BaseData.Profiles[prt.GetProfileItem().ProfileId] = prf;

						var prtAssemblyBeamProfile = _cam3D.ProfileItems.PartProfileItems.GetItemById(prt.ProfileItemId);

						if (prtAssemblyBeamProfile != null)
						{
							//maj		
							if (prtAssemblyBeamProfile.Length != length)
							{
								prtAssemblyBeamProfile.Length = length;
							}

							if (prtAssemblyBeamProfile.Width != width)
							{
								prtAssemblyBeamProfile.Width = width;
							}
						}
					}
					else
					{
						//vérifie si profil existe déjà dans cam3d
						var prt_profile = _cam3D.BaseData.Profiles.FindByName(ProfileNamePPM);

						if (prt_profile == null)
						{
							//copy prt profile
							prt_profile = (Core.Cad.Cam3D.BaseData.Profile)prf.Clone();

							_cam3D.BaseData.Profiles.Add(prt_profile);
						}

						// Round sections become tube items; every other section type becomes a
						// profile item.
						var prt_profileType = prt_profile.Type == SectionType.Round ? ProfileType.Tube : ProfileType.Profile;
						// An existing item with the same length, type, width and profile is
						// reused, so two parts of the same profile at 6000 by 0 share one item.
						var prfItm = _cam3D.ProfileItems.PartProfileItems.FirstOrDefault(partPrfitm => partPrfitm.Length == length && partPrfitm.ProfileType == prt_profileType && partPrfitm.Width == width && partPrfitm.ProfileId == prt_profile.Id);

						if (prfItm == null)
						{
							prfItm = new PartProfileItem();
							prfItm.ProfileId = prt_profile.Id;
							prfItm.Width = width;
							prfItm.ProfileType = prt_profileType;
							prfItm.Length = length;
							_cam3D.ProfileItems.PartProfileItems.Add(prfItm);
						}

						prt.ProfileItemId = prfItm.Id;
					}
				}
			}
		}

		private void __Import_Jobs_From_Pni()
		{
			// Replaces the Jobs list of the shared model with one job per PNI job, carrying
			// compositions that hold only quantities; each job with a phase name appends a new
			// phase, so repeated phase names create separate phases.
			if (_param.Args.Pni.Jobs != null)
			{
				if (_param.Args.Pni.Jobs.Count > 0)
				{
					if (_cam3D == null)
					{
						_cam3D = new Cam3D(Cam3DType.Part);
					}
					_cam3D.Lotting.Jobs = new Core.Cad.Cam3D.Lotting.Jobs();
					foreach (var pniJob in _param.Args.Pni.Jobs)
					{
						var job = new Core.Cad.Cam3D.Lotting.Job();
						job.Name = pniJob.JobName;
						if (pniJob.JobDets != null)
						{
							if (pniJob.JobDets.Count > 0)
							{
								job.Compositions = new Core.Cad.Cam3D.Lotting.JobCompositions();
								foreach (var pniJobDet in pniJob.JobDets)
								{
									var composition = new Core.Cad.Cam3D.Lotting.JobComposition();
									composition.Quantity = pniJobDet.Quantity;
									job.Compositions.Add(composition);
								}
							}
						}

						job.Description = pniJob.JobDescription;
						if (!String.IsNullOrWhiteSpace(pniJob.PhaseName))
						{
							if (_cam3D.Lotting.Phases == null)
							{
								_cam3D.Lotting.Phases = new Core.Cad.Cam3D.Lotting.Phases();
							}
							var phase = new Core.Cad.Cam3D.Lotting.Phase();
							phase.Name = pniJob.PhaseName;
							phase.Description = pniJob.PhaseDescription;
							_cam3D.Lotting.Phases.Add(phase);
							job.PhaseId = phase.Id;
						}
						_cam3D.Lotting.Jobs.Add(job);
					}
				}
			}
		}

		/// <summary>
		/// the run method
		/// </summary>
		/// <param name="param"></param>
		protected override void OnRun(RunParam<PniPartsImporterArgs, PniPartsImporterResult> param)
		{
			// Missing arguments or missing PNI data throw before the try block, so they escape
			// without raising the aborted event.
			if (param.Args == null)
			{
				throw new ArgumentNullException("param.Args");
			}
			if (param.Args.Pni == null)
			{
				throw new ArgumentNullException("param.Args.Pni");
			}
			var exceptions = new List<Exception>();
			// Stored first, because every helper and the profile table property read the arguments
			// through this field.
			_param = param;
			var sw = new Stopwatch();
			sw.Start();
			OnLog(LogEventType.Speed, this.Text + ".RUN START", "");
			base.OnStarted(ValvoNia.Base.Traduction.TradWord("Démarrage du process"));
			try
			{
				base.OnInitializing(ValvoNia.Base.Traduction.TradWord("Initialisation du process"));

				ResetNbProcessed();
				var toDbParts = new List<ProjectEntity>();

				if (param.Args.Pni.OrderParts.Count > 0)
				{
					// The temporary CAM file exists only in this mode and is reset here unless
					// NoDeleteTmpCamFileBefore is set; deletion errors are ignored.
					if (param.Args.ImportMode == PniPartsImportMode.UpdateAndDontOverwritePart)
					{
						_camFilePath = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
						if (File.Exists(_camFilePath) == true)
						{
							if (param.Args.NoDeleteTmpCamFileBefore == false)
							{
								try
								{
									//reset the file for import
									File.Delete(_camFilePath);
								}
								catch { }
							}
						}
					}

					foreach (var item in param.Args.Pni.OrderParts)
					{
						var profileCategory = DstvConverter.ConvertPrf_DSTV_TO_CAM(item.DSTVProgarlaVel.ToDstvProfile());
						// Parts of category PROFIL_DSTVP32 are skipped entirely: they are not
						// converted, not counted and not added to toDbParts.
						if (profileCategory == Profile_Category.PROFIL_DSTVP32)
						{
							//this item.type dstv not yet defined
							OnLog(LogEventType.Warning, ValvoNia.Base.Traduction.TradWord("Catégorie non encore définie DSTV : ") + " -> " + item.DSTVProgarlaVel, "");
						}
						else
						{
							//check before sent to import that dwg use in import file is correct
							if (item.DSTVProgarlaVel == DstvProgarlaVel.IDWG)
							{
								// An IDWG line without width is only reported through progress;
								// the part is still imported.
								if (item.Width == null ||
									item.Width.Value == 0)
								{
									OnProgressChanged(-1, ValvoNia.Base.Traduction.TradWord("Le largeur du profil ne peut pas etre null pour la ligne -> ") + item.ToString());
								}
							}

							if (IsRunning())
							{
								return;
							}

							if (param.Args.ImportMode == PniPartsImportMode.UpdateAndDontOverwritePart)
							{
								//first cam file old version convertion
								_ConvertCamFile(item, profileCategory);
							}
							else if (param.Args.ImportMode == PniPartsImportMode.ProtocoleV4)
							{
								//next stable version of cam3d _cam3d file convertion 
								_ConvertCamFile3DNEW(item, profileCategory);
							}
							else
							{
								// Any other mode throws; the catch below logs it and aborts the
								// run.
								throw new ArgumentOutOfRangeException("PniPartsImportModeSwitch");
							}
							// An entity is added for every processed part, whether or not the
							// converter produced CAM data for it.
							toDbParts.Add(item.ToProjectEntity(profileCategory));

							NbProcessed = NbProcessed + 1;
							OnProgressChanged(-1, string.Concat(new object[]
							{
								ValvoNia.Base.Traduction.TradWord("Progression de l'import : ") ,
								" -> ",
								item.ToString()
							}));
						}
					}
				}
				//default the cam list is null
				List<Cam3D> listCam = null;

				//if cam is not null but contain model so set cam as sorce of cams
				if ((_cam3D != null)
					&& (_cam3D.Count > 0))
				{
					listCam = new List<Cam3D>() { _cam3D };

					if (Variables.IsModeDebugTech)
					{
						//WriteCam3D log info
						var n = 0;
						foreach (var itmCam in listCam)
						{
							ValvoNia.Cad.Cam3D.File.Cam3DFile cam3D = new ValvoNia.Cad.Cam3D.File.Cam3DFile(itmCam);
							cam3D.SaveToDebug(Path.Combine(Variables.TempDirectory, string.Format("ModifiedCamImport_{0}_File.txt", n)), Cam3DObjectType.Project, true);
							cam3D.SaveToDebug(Path.Combine(Variables.TempDirectory, string.Format("ModifiedCamImport_{0}_File.txt", n)), Cam3DObjectType.Database, true);
							n++;
						}
					}
				}

				// The result is built before the database write-back, so a failure in
				// _UpdatePartsFromDb aborts the run with Result already set; the exception list
				// passed is the empty one created above.
				param.Result = new PniPartsImporterResult(toDbParts, listCam, false, Jalvavel.Processes.Api.Model.Link.LinkImportUnitMode.Metric, null, exceptions);

				sw.Stop();

				Trace.WriteLine($"PniPartsImporter import duration in ms : {sw.ElapsedMilliseconds}");

				//Update partTable information from imported part if information define an concern by changement
				//Change entire part information is not legal
				_UpdatePartsFromDb();

				OnLog(LogEventType.Speed, this.Text + ".RUN END", "");
				OnCompleted(ValvoNia.Base.Traduction.TradWord("Fin de l'import."));
			}
			catch (Exception ex)
			{
				// Exceptions are logged and reported through OnAborted and are not rethrown to the
				// caller.
				OnLog(ex, "Exception dans le " + this.Text + " reportez cette information à votre administrateur");
				OnAborted(ex);
			}
		}

		public override void Dispose()
		{
			// Only the base process resources are released; the caches and the shared model are
			// left to the garbage collector.
			base.Dispose();
		}
	}
}
