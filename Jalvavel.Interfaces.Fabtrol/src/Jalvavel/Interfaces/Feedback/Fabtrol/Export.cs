/*
 * Reports finished quantities from a monitor table to a Fabtrol installation. Run holds a per-link
 * lock and logs in with the current options. It resolves the configured employee to a worker id
 * and loads work areas and projects once. For each row, it maps the row's work area to a
 * workstation and employee and finds the project. It can look the part up in a per-project cache,
 * then asks Fabtrol to complete the part or its assembly and writes back the exported and
 * remaining quantities. Run, the options dialog and the serialize methods all share one options
 * instance.
 */
using System;

using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Plm.Feedback.Fabdet_Monitor;
using NormeLin.Plm.Feedback.LinkFabdetMonitor;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Licensing = VelviLor;

namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
	[LinkObjectInfo]
	public class Export : IFeedbackDataExport
	{
		public bool HasOptions
		{
			get { return true; }
		}

		public string Name
		{
			get { return "Export to Fabtrol"; }
		}

		/// <summary>
		/// Stays null when the licensing manager is not initialized, and CheckLicense passes it on
		/// as it is.
		/// </summary>
		private Licensing.FeatureInfo _featureInfo;

		private bool _readOnly = false;

		public Export()
		{
			if (Licensing.Manager.Initialized)
			{
				_featureInfo = Licensing.Manager.CompleteFeatureInfoList[Features.FABTROLInterface];
			}

			_options = new ExportOptions();
		}

		/// <summary>
		/// SetOptions and DeserializeOptions replace this whole instance, and Run reads the folder,
		/// credentials and mappings from whichever instance is current.
		/// </summary>
		private ExportOptions _options;

		/// <summary>
		/// Exporte
		/// </summary>
		/// <param name="exportFolderPath">Dossier d'export</param>
		public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
		{
			// The license check comes before the argument check, so an unlicensed call throws
			// ProtectException even when linkData is null.
			if (!CheckLicense())
				throw new Licensing.ProtectException();

			if (linkData == null)
				throw new ArgumentNullException(nameof(linkData));

			Log.WriteLog(LogEventType.Information, "Starting Export - Fabtrol");

			var linkId = linkData.Id;

			//Check if the export is not already running
			NormeLin.Base.Lock.Lock lockObject = null;

			try
			{
				LockKey key = LockKey.Key(linkId.ToString());

				// All export work runs only when AddVerrou returns something other than
				// Verrou.ErrorLocked; on Verrou.ErrorLocked the method skips straight to the finally block
				// and the closing log line.
				if (LockFonction.AddVerrou("LINK", "LINK_EXPORT", key, out lockObject) != Verrou.ErrorLocked)
				{
					Log.WriteLog(LogEventType.Information, "Is already locked for export");

					using (var util = new FabTrolInstance(_options.FabTrolFolder))
					{
						Log.WriteLog(LogEventType.Information, "Logging with worker");

						//Login
						util.Login(_options.FabTrolUserName, _options.FabTrolPassword);

						Log.WriteLog(LogEventType.Information, "Logged in");

						// Only the first row's WorkerID is used. A missing or non-positive id
						// throws ExportErrorException, which the outer catch handles, so no row is
						// exported.
						var workers = util.Worker.GetEmployeeForID(_options.FabtrolEmployeeId);

						if (workers != null && workers.Rows.Count > 0)
						{
							var workerId = workers.Rows[0]["WorkerID"].ToInt32(-1);

							if (workerId > 0)
							{
								var workAreas = util.Worker.GetAllWorkAreas();

								// Work areas and projects are fetched once here, and each row is
								// matched against these tables.
								if (workAreas == null || workAreas.Rows.Count == 0)
									throw new ExportErrorException("No Workarea found");

								var projects = util.Worker.GetAllProjects();

								if (projects == null || projects.Rows.Count == 0)
									throw new ExportErrorException("No Projects found");

								// Keyed by project id, so each project's part table is fetched
								// from Fabtrol at most once per Run, on first use.
								EntityCache<int> cache = new EntityCache<int>();
								cache.AddCache("Part", projectId => util.Worker.GetPartsForProject(projectId));
								cache.AddCache("ProdTrackAssembly", projectId => util.Worker.GetAssembliesForProject(projectId));
								cache.AddCache("ProdTrackPart", projectId => util.Worker.GetLotsForProject(projectId));
								cache.AddCache("ProdTrackTransfer", projectId => util.Worker.GetSequencesForProject(projectId));

								var tableUI = Fabdet_Monitor_Factory.GetForFabtrolApiExport(CurrentCompany.ID, linkId);

								Log.WriteLog(LogEventType.Information, "Rows to export loaded");

								// An interactive user reviews the rows first. Closing the dialog
								// with anything but OK returns before any row is exported. The
								// finally block still releases the lock, but the closing log line
								// is not written.
								if (Environment.UserInteractive)
								{
									using (FormFabdetMonitorManager formFabdetMonitor = new FormFabdetMonitorManager(tableUI))
									{
										formFabdetMonitor.Load();
										formFabdetMonitor.ShowDialog();

										//If the user clicks OK, we export
										if (formFabdetMonitor.Form.DialogResult != System.Windows.Forms.DialogResult.OK)
											return;
									}
								}

								// Each row has its own try, so a failing row is logged and passed
								// to the threading manager and the loop moves on to the next row.
								foreach (System.Data.DataRow tableRow in tableUI.Rows)
								{
									try
									{
										int idDetail = tableRow["FabdetailID"].ToInt32(0);

										//Retrieve fabpause parameters
										int workArea = tableRow["WorkArea"].ToInt32(-1);
										string fabpause = tableRow["Fabpause"].ToStringValue(string.Empty).Trim();
										string project = tableRow["ContractName"].ToStringValue(string.Empty).Trim();
										string drawing1 = tableRow["Drawing1"].ToStringValue(string.Empty).Trim();
										string description = tableRow["Description"].ToStringValue(string.Empty).Trim();
										string drawing2 = tableRow["Drawing2"].ToStringValue(string.Empty).Trim();
										string lot = tableRow["Lot"].ToStringValue(string.Empty).Trim();
										int quantity = tableRow["Quantity"].ToInt32(0);
										bool isPart = tableRow["IsPart"].ToBoolean(false);
										string drawing4 = tableRow["Drawing4"].ToStringValue(string.Empty);
										string drawing5 = tableRow["Drawing5"].ToStringValue(string.Empty);
										bool completeAssembly = tableRow["CompleteAssembly"].ToBoolean(false);

										// The options map the row's work area to a Fabtrol
										// workstation and employee. A workstation below zero, or
										// one missing from the loaded work areas, leads to the
										// "Define a valid workarea" error.
										int workstationIdFabpauser = _options.GetFabtrolWorkstation(workArea);
										int employeeId = _options.GetFabtrolEmployee(workArea, workerId);

										Log.WriteLog(LogEventType.Information, $"Export of fabpause {idDetail} {fabpause} {project} {drawing1} {drawing2} {lot} - Workstation {workstationIdFabpauser} - Employee {employeeId}");

										// Stays 0 unless a completion call sets it, so a row that
										// fails any lookup is recorded as nothing exported. For
										// example, quantity 5 becomes exported 0, remaining 5.
										int complete = 0;

										if (workstationIdFabpauser > -1 && FabTrolHelper.Table.WorkArea.Exist(workAreas, workstationIdFabpauser))
										{
											var projectId = FabTrolHelper.Table.Project.GetId(projects, project);

											if (projectId > 0)
											{
												if (_options.DataChecking)
												{
													var table = cache.GetTable("Part", projectId);

													if (table != null)
													{
														System.Data.DataRow part = null;

														// Parts are matched on lot, Drawing4, Drawing5 and
														// Drawing2. Assemblies are matched on lot, Drawing2
														// and a sequence taken from Description or Drawing1,
														// as DrawingIsSequence selects.
														if (isPart)
														{
															part = util.Worker.GetPartRow(table, lot, drawing4, drawing5, drawing2);
														}
														else
														{
															string sequence = null;

															if (_options.DrawingIsSequence == DrawingSequence.Description)
															{
																sequence = description;
															}
															else
															{
																sequence = drawing1;
															}

															part = util.Worker.GetPartRow(table, lot, sequence, drawing2, _options.DrawingIsSequence);
														}

														if (part != null)
														{
															complete = util.Worker.ProdTrackCompletePart(employeeId, workstationIdFabpauser, part["PartID"].ToInt32(-1), quantity);

															// When completing the part returns 0, the whole
															// assembly is completed instead, but only if this
															// part is the assembly's main part.
															if (complete == 0)
															{
																var mainPart = FabTrolHelper.GetFirstRowOrDefault(util.Worker.GetMainPartForAssembly(part["AssemblyID"].ToInt32(-1)));

																if (mainPart != null && mainPart["PartID"].ToInt32(0) == part["PartID"].ToInt32(-1))
																{
																	complete = util.Worker.ProdTrackCompleteAssembly(employeeId, workstationIdFabpauser, part["AssemblyID"].ToInt32(-1), quantity);

																	if (complete == 0)
																	{
																		Log.WriteLog(LogEventType.Warning, $"Can't complete the assemlby for {project} {drawing1} {drawing2} {lot}");
																	}
																	else
																	{
																		Log.WriteLog(LogEventType.Information, $"Success of the Export for fabpause {idDetail} {fabpause} {project} {drawing1} {drawing2} {lot}");
																	}
																}
															}
															else
															{
																Log.WriteLog(LogEventType.Information, $"Success of the Export for fabpause {idDetail} {fabpause} {project} {drawing1} {drawing2} {lot}");
															}
														}
														else
														{
															Log.WriteLog(LogEventType.Error, $"Part not found in Fabtrol Database - {project} - {drawing1} - {drawing2} - {lot}");
														}
													}
													else
													{
														Log.WriteLog(LogEventType.Error, $"Fabpause {project} is not defined in the Fabtrol database - ProjectId {projectId}");
													}
												}
												else if (completeAssembly)
												{
													// Without data checking the assembly is completed by
													// project and Drawing2 alone; the return value is
													// stored in complete.
													complete = util.Worker.ProdTrackCompleteAssembly(employeeId, workstationIdFabpauser, projectId, drawing2, quantity);
												}
											}
											else
											{
												Log.WriteLog(LogEventType.Error, $"Fabpause {project} is not defined in the application");
											}
										}
										else
										{
											Log.WriteLog(LogEventType.Error, $"Define a valid workarea for fabpause {fabpause} - WorkArea {workArea} - Workstation {workstationIdFabpauser}");
										}

										// The value returned by the completion call is stored as
										// exported, and quantity minus that value as remaining.
										// For example, quantity 10 with a return of 10 gives 10
										// and 0.
										LinkFabdetMonitor_Factory.SetExportedQuantity(linkId, idDetail, complete, quantity - complete);
									}
									catch (Exception ex)
									{
										Log.WriteLog(ex);

										exportThreading.AddLogMessage(ex);
									}
								}
							}
							else
							{
								throw new ExportErrorException("WorkerID null for the login");
							}
						}
						else
						{
							throw new ExportErrorException("WorkerID null for the login");
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors outside the row loop, including each ExportErrorException, end the
				// export. They are shown in a message box when interactive, otherwise logged, and
				// are not rethrown.
				if (Environment.UserInteractive)
				{
					MessageBox.Show(ex);
				}
				else
				{
					Log.WriteLog(ex);
				}
			}
			finally
			{
				// Runs on every exit path, including the return after the review dialog, and
				// releases the lock that AddVerrou handed back.
				if (lockObject != null)
				{
					Log.WriteLog(LogEventType.Information, "Deleting the Lock");

					LockFonction.DelVerrou(lockObject);

					lockObject = null;
				}
			}

			Log.WriteLog(LogEventType.Information, "Export Process Finished - Fabtrol");
		}

		/// <summary>
		/// The dialog receives the current options instance and the read-only flag, and its
		/// DialogResult is returned to the caller.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowDialogOptions()
		{
			if (!CheckLicense())
				throw new Licensing.ProtectException();

			var result = System.Windows.Forms.DialogResult.None;

			using (FormExportOptionsManager windows = new FormExportOptionsManager(_options, _readOnly))
			{
				windows.Load();

				result = windows.ShowDialog();
			}

			return result;
		}

		/// <summary>
		/// Null is ignored and keeps the current options. Any object that is not ExportOptions
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				var tempOption = options as ExportOptions;

				if (tempOption == null)
					throw new ArgumentOutOfRangeException();

				_options = tempOption;
			}
		}

		public LinkOptions GetOptions()
		{
			return _options;
		}

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(_options);
		}

		/// <summary>
		/// A string that does not deserialize to ExportOptions falls back to default options rather
		/// than leaving _options null.
		/// </summary>
		public void DeserializeOptions(string xml)
		{
			_options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

			if (_options == null)
				_options = new ExportOptions();
		}

		public bool CheckLicense()
		{
			return NormeLin.Base.Link.LinkExtensions.CheckFeedbackDataExportLicense(_featureInfo);
		}

		public void SetReadOnly(bool value)
		{
			_readOnly = value;
		}
	}
}
