/*
 * Runs a one-shot batch control over the PLM database from a small window, with start, cancel and
 * log buttons. The Start click sets up module globals, licensing and the database source module,
 * then hands the work to a BackgroundWorker. On the worker thread, every company is visited in
 * turn, its fab jobs are filtered, and the kept ones go through UpdateMef and then
 * CheckProductionMef. Label and progress updates go through a MultiThreading helper, and all
 * messages collect in one StringBuilder that the log button shows once the worker completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Company;
using NormeLin.Base.Link;
using NormeLin.Base.Material;
using NormeLin.Base.Painting_Tooling;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Base.Tooling;
using NormeLin.Base.Treatment;
using NormeLin.Base.Treatment_Tooling;
using NormeLin.Base.Users;
using NormeLin.Plm;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.ToolStd;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Nesting;
using Variables = ValvoNia.Base.Variables;
using Usinage = ValvoNia.Base.Enums.Usinage;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;

namespace Jalvavel.ControlMef
{
	public class FormControlMef : SpOffice2007Form
	{
		#region ---   CONST   ---

		/// <summary>
		/// Name of the PLM user setting read at start; its out value can replace
		/// Variables.ServerKey before licensing is initialised.
		/// </summary>
		private const string LICENSE_SERVER = "LICENSE_SERVER";

		#endregion



		#region ---   FIELDS   ---

		/// <summary>
		/// Bound to progressBar; every label and progress change made from DoWork goes through its
		/// InvokeMethod rather than touching the controls directly from the worker thread.
		/// </summary>
		private MultiThreading multiThread;

		/// <summary>
		/// Log for the whole run, from the start time in StartToolStripButton_Click to the end time
		/// in RunWorkerCompleted; the event handlers and DoWork both append to it, and btnLog_Click
		/// hands it to the log form.
		/// </summary>
		private StringBuilder strLog;
		
		#region Designer

		#region Not WinForms Controls

		private System.ComponentModel.IContainer Components = null;

		#endregion

		private DevComponents.DotNetBar.Bar bar1;
		internal DevComponents.DotNetBar.ButtonItem btnStart;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		internal DevComponents.DotNetBar.ButtonItem btnLog;
		internal DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private DevComponents.DotNetBar.LabelX lblNomBase;
		private DevComponents.DotNetBar.LabelX lblStatut;

		#endregion

		#endregion


		#region ---   CTORS   ---

		public FormControlMef()
			: base()
		{
			this.InitializeComponent();
			// Must follow InitializeComponent, because progressBar is still null until the
			// designer code has created it.
			multiThread = new MultiThreading(progressBar);
			strLog = new StringBuilder();
			ValvoNia.Cad.Graphics.EyeshotHelper.UnlockLicense();
		}

		#endregion


		#region ---   EVENTS   ---

		/// <summary>
		/// Global state (module names, parameters, local settings, licence key, source module) is
		/// set on the UI thread before the worker starts, because DoWork relies on it being in
		/// place.
		/// </summary>
		private void StartToolStripButton_Click(object sender, EventArgs e)
		{
			strLog.AppendLine("Start time= " + DateTime.Now.ToString());

			// btnStart stays hidden for the rest of the form's life, since RunWorkerCompleted only
			// shows btnLog and hides btnCancel, so one form instance runs the batch once.
			btnCancel.Visible = true;
			btnStart.Visible = false;

			lblStatut.Text = "login";

			Variables.ModuleName = "Module Travaux MEF";
			Variables.DisplayModuleName = "Routage MEF";

			Variables.VersionApplication = PackageVersion.GetVersion("", true);

			Param_Factory.InitParam(true);
			ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile("UserSettingsCAD");

			string connectionStringName;
			if (!SpConfiguration.BorrowPlmUserSetting(LICENSE_SERVER, out connectionStringName))
			{
				Variables.ServerKey = connectionStringName;
			}
                
			// Licensing is initialised after the optional ServerKey override just above, so that
			// override is the key it receives.
			VelviLor.Manager.InitLicensing(Variables.ServerKey);

			DataBaseSourceModule sourceDataBase = new DataBaseSourceModule();
			ModuleManager.Manager.SetSourceModule(sourceDataBase);

			// Needs WorkerSupportsCancellation, set in InitializeComponent, for the cancel
			// button's CancelAsync to be allowed.
			backgroundWorker1.RunWorkerAsync();
		}

		private void CancelToolStripButton_Click(object sender, EventArgs e)
		{
			// Only requests cancellation; DoWork checks CancellationPending before each company,
			// each fab job and each production check, so a step already under way runs to its end.
			backgroundWorker1.CancelAsync();
		}

		/// <summary>
		/// Lookup tables are read once here and shared by every UpdateMef run. If no user matches
		/// the name from ValvoNia.Single.Tools.UserSelbeRel, nothing is processed and the worker
		/// completes at once.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			// Batch size: kept jobs are flushed once this many have gathered. With 1, every kept
			// job is processed as soon as it is counted, and each flush also steps the progress
			// bar by this amount.
			int nbFabjobProcess = 1;
            
			multiThread.InvokeMethod(() => lblStatut.Text = "Création profil");

			Profile_Table profileTable = Profile_Factory.GetAll();

			Material_Table materialTable = Material_Factory.GetAll();

			Treatment_Table treatmentTable = Treatment_Factory.GetAll();

			WsCutParamset_Table wsCutParamSetTable = WsCutParamset_Factory.GetAll();
            
			NormeLin.Base.Users.Users_Row user = Users_Factory.GetByNam(ValvoNia.Single.Tools.UserSelbeRel).GetFirst();
			if (user != null)
			{
				// The current user and, below, the CurrentCompany static members are process-wide
				// state that the factories and processes depend on, so they are set before any
				// company data is loaded.
				CurrentUser.SetUserCourant(user.USR_ID.ToInt32(0), user.USR_NAM.ToString(), user.USR_LOG.ToString(), true);

				foreach (Company_Row companyRow in Company_Factory.GetAll())
				{
					// Returning here skips the remaining companies, and RunWorkerCompleted still
					// runs.
					if (backgroundWorker1.CancellationPending)
					{
						return;
					}

					multiThread.InvokeMethod(() => lblNomBase.Text = companyRow.CPY_NAM.ToString().Trim());
					multiThread.InvokeMethod(() => lblStatut.Text = "Chargement des dossiers");
					CurrentCompany.ID = companyRow.CPY_ID.ToInt32(0);
					CurrentCompany.Name = companyRow.CPY_NAM.ToString();
					CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Cutting);
					CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Outline);
					Fabjob_Table fabjobTable = Fabjob_Factory.GetForControlGlobal(companyRow.CPY_ID.ToInt32(0));

					// Companies with no fab jobs are skipped entirely, including their final
					// progress step and "Soc:" status.
					if (fabjobTable.Count > 0)
					{
						multiThread.InvokeMethod(() =>
						{
							// The bar counts this company's fab jobs. Only kept jobs step it, plus
							// one step at the end, so with 10 jobs of which 2 are excluded it ends
							// at 9 of 10.
							progressBar.Value = 0;
							progressBar.Maximum = fabjobTable.Count;
							progressBar.Step = nbFabjobProcess;
						});
                        
						List<int> bradavanMefNesting = new List<int>();
						List<int> bradavanMefUsi = new List<int>();
						List<int> bradavanMefProduction = new List<int>();

						int nbFabjobSuccces = 0;
						// These per-company settings are read once, outside the job loop, and
						// copied into every UpdateMef created for this company.
						bool usinageStandard = ToolStd_Factory.HasRow(companyRow.CPY_ID.ToInt32(0));
						int UsinageAssemblage = Tooling_Factory.GetToolingForCorrespondance(companyRow.CPY_ID.ToInt32(0), Usinage.Marquage);
						System.Data.DataTable dtFabdet = Fabdet_Factory.GetMefFabdetWithoutGrpProfile(companyRow.CPY_ID.ToInt32(0));
						bool usinageTraitement = Treatment_Tooling_Factory.HasRow(companyRow.CPY_ID.ToInt32(0));
						Ws_Table wsTable = Ws_Factory.GetWsByCpyIDForType(companyRow.CPY_ID.ToInt32(0), NestingType.NEST_STANDARD);
						WSPARAM_Table wsParamTable = WSPARAM_Factory.GetByCompanyAndNestingType(companyRow.CPY_ID.ToInt32(0), NestingType.NEST_STANDARD);
						bool usinageFinition = Painting_Tooling_Factory.HasRow(companyRow.CPY_ID.ToInt32(0));
                        
						foreach (Fabjob_Row fabjobRow in fabjobTable)
						{
							if (backgroundWorker1.CancellationPending)
							{
								// A break leaves the job loop but still runs the leftover flush
								// below; the company loop then returns at its own cancellation
								// check.
								break;
							}

							multiThread.InvokeMethod(() => lblStatut.Text = "Traitement: " + progressBar.Value.ToString() + " / " + progressBar.Maximum.ToString());
							
							try
							{
								// Rows.Find searches dtFabdet's primary key. A job whose MEF_ID is
								// found is left out and only logged; only jobs that are not found
								// are counted and queued.
								if (dtFabdet.Rows.Find(fabjobRow.MEF_ID) == null)
								{
									nbFabjobSuccces++;

									// A job can join several lists: nesting when NES_CTRL is 1,
									// machining when MEF_USI is 1, production check when
									// MEF_CHK_PROD is positive.
									if (fabjobRow.NES_CTRL.ToInt32(0) == 1)
									{
										bradavanMefNesting.Add(fabjobRow.MEF_ID.ToInt32(0));
									}

									if (fabjobRow.MEF_USI.ToInt32(0) == 1)
									{
										bradavanMefUsi.Add(fabjobRow.MEF_ID.ToInt32(0));
									}

									if (fabjobRow.MEF_CHK_PROD.ToInt32(0) > 0)
									{
										bradavanMefProduction.Add(fabjobRow.MEF_ID.ToInt32(0));
									}

									if (nbFabjobSuccces == nbFabjobProcess)
									{
										// UpdateMef is created only when there is nesting or
										// machining work, and a list is assigned only when it is
										// non-empty. A job queued only for a production check
										// skips UpdateMef and goes straight to CheckProductionMef.
										if ((bradavanMefNesting.Count > 0) || (bradavanMefUsi.Count > 0))
										{
											UpdateMef updateMef = new UpdateMef();
											if (bradavanMefNesting.Count > 0)
											{
												updateMef.BradavanMefNesting = bradavanMefNesting;
											}
											if (bradavanMefUsi.Count > 0)
											{
												updateMef.BradavanMefUsi = bradavanMefUsi;
											}
											// The handlers are attached just for this Run and
											// detached straight after. If Run throws, the detach
											// lines are skipped and the catch below logs the job
											// and moves on.
											updateMef.Log += this.updateMef_Log;
											updateMef.UpdateVerifGrp += this.updateMef_UpdateVerifGrp;
											updateMef.DataExport += this.updateMef_DataExport;

											updateMef.UsiStandard = usinageStandard;
											updateMef.UsiAssemblage = UsinageAssemblage;
											updateMef.UsiTraitement = usinageTraitement;
											updateMef.WsTable = wsTable;
											updateMef.WsParamTable = wsParamTable;
											updateMef.UsiFinition = usinageFinition;

											updateMef.ProfileTable = profileTable;
											updateMef.MaterialTable = materialTable;
											updateMef.TreatmentTable = treatmentTable;
											updateMef.WsCutParamSetTable = wsCutParamSetTable;

											updateMef.BatchMode = true;
											updateMef.Run();
											updateMef.Log -= this.updateMef_Log;
											updateMef.UpdateVerifGrp -= this.updateMef_UpdateVerifGrp;
											updateMef.DataExport -= this.updateMef_DataExport;
											updateMef = null;
										}

										for (int i = 0; i < bradavanMefProduction.Count; i++)
										{
											if (backgroundWorker1.CancellationPending)
											{
												break;
											}

											multiThread.InvokeMethod(() => lblStatut.Text += ".");
											// Production checks run one MEF per CheckProductionMef
											// instance, disposed in finally, so an exception from
											// one check still releases that instance.
											List<int> bradavan = new List<int> {bradavanMefProduction[i]};
											CheckProductionMef checkProduction = new CheckProductionMef();
											try
											{
												checkProduction.Log += this.checkProduction_Log;
												checkProduction.BradavanMef = bradavan;
												checkProduction.SaveMode = true;
												checkProduction.Run();
											}
											finally
											{
												checkProduction.Log -= this.checkProduction_Log;
												checkProduction.Dispose();
											}
										}
										// Resetting the lists and counter opens the next batch.
										// This is skipped when the flush throws, and the entries
										// that are left are then taken by the flush after the
										// loop.
										bradavanMefNesting.Clear();
										bradavanMefUsi.Clear();
										bradavanMefProduction.Clear();
										nbFabjobSuccces = 0;

										multiThread.InvokeMethod(() => progressBar.PerformStep());
									}
								}
								else
								{
									strLog.AppendLine("Nom du dossier à ne pas exclure: " + fabjobRow.MEF_NAM.ToString());
								}
							}
							catch (Exception ex)
							{
								// Any exception in one job, including a failed flush, is logged
								// with the job name and the loop moves on to the next job.
								strLog.AppendLine(
									"Erreur lors du traitement du dossier " + fabjobRow.MEF_NAM.ToString().Trim() + ", on passe au suivant; " +
										ex.Message);
							}
						}
						// Handles whatever the loop left queued. With a batch size of one, entries
						// remain here only when an earlier flush threw before the lists were
						// cleared.
						try
						{
							if ((bradavanMefNesting.Count > 0) || (bradavanMefUsi.Count > 0))
							{
								UpdateMef updateMef = new UpdateMef();
								if (bradavanMefNesting.Count > 0)
								{
									updateMef.BradavanMefNesting = bradavanMefNesting;
								}
								if (bradavanMefUsi.Count > 0)
								{
									updateMef.BradavanMefUsi = bradavanMefUsi;
								}
								updateMef.Log += this.updateMef_Log;
								updateMef.UpdateVerifGrp += this.updateMef_UpdateVerifGrp;
								updateMef.DataExport += this.updateMef_DataExport;

								updateMef.UsiStandard = usinageStandard;
								updateMef.UsiAssemblage = UsinageAssemblage;
								updateMef.UsiTraitement = usinageTraitement;
								updateMef.WsTable = wsTable;
								updateMef.WsParamTable = wsParamTable;
								updateMef.UsiFinition = usinageFinition;

								updateMef.ProfileTable = profileTable;
								updateMef.MaterialTable = materialTable;
								updateMef.TreatmentTable = treatmentTable;
								updateMef.WsCutParamSetTable = wsCutParamSetTable;

								updateMef.BatchMode = true;
                                
								updateMef.Run();
								updateMef.Log -= this.updateMef_Log;
								updateMef.UpdateVerifGrp -= this.updateMef_UpdateVerifGrp;
								updateMef.DataExport -= this.updateMef_DataExport;
								updateMef = null;
							}

							for (int i = 0; i < bradavanMefProduction.Count; i++)
							{
								if (backgroundWorker1.CancellationPending)
								{
									break;
								}

								multiThread.InvokeMethod(() => lblStatut.Text += ".");
								List<int> bradavan = new List<int> {bradavanMefProduction[i]};
								CheckProductionMef checkProduction = new CheckProductionMef();
								try
								{
									checkProduction.Log += this.checkProduction_Log;
									checkProduction.BradavanMef = bradavan;
									checkProduction.SaveMode = true;
									checkProduction.Run();
								}
								finally
								{
									checkProduction.Log -= this.checkProduction_Log;
									checkProduction.Dispose();
								}
							}
						}
						catch (Exception ex)
						{
							strLog.AppendLine("Erreur lors du traitement du dossier " + ex.Message);
						}
						
						// One extra step per company, on top of the per-batch steps. The "Soc:"
						// text then reads the same bar's value and maximum.
						multiThread.InvokeMethod(() => progressBar.PerformStep());
						multiThread.InvokeMethod(() => lblStatut.Text = "Soc: " + progressBar.Value.ToString() + " / " + progressBar.Maximum.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Raised by UpdateMef with a list of MEF ids; runs a profile group check over them with
		/// fixed "GEN.ACC" and "ACC" arguments, disposing the checker even if Run throws.
		/// </summary>
		private void updateMef_UpdateVerifGrp(object sender, UpdateMefVerifGrpEventArgs e)
		{
			CheckProfileGroup checkProfileGroup = new CheckProfileGroup("GEN.ACC", "ACC", e.BradavanMef);
			try
			{
				checkProfileGroup.Run();
			}
			finally
			{
				checkProfileGroup.Dispose();
			}
		}

		/// <summary>
		/// Called from UpdateMef both before and after saving, as told by BeforeSave. After the
		/// save, when the export link id is positive, an import is run through that link for the
		/// optimised cutting view and again for deleted nestings. Before the save, with the
		/// production manager module and the workstation parameter on, the deleted nestings update
		/// their workstations.
		/// </summary>
		private void updateMef_DataExport(object sender, DataExportEventArgs e)
		{
			if (e.LnkIdExport > 0)
			{
				if (e.BeforeSave == false)
				{
					// One import manager, built from the link row found by LnkIdExport, serves
					// both imports below.
					LinkImportManager importMgr = new LinkImportManager(Link_Factory.GetById(e.LnkIdExport).GetFirst());

					if (e.OptimizeCuttingViewTable != null)
					{
						// Each import gets its own MultiThreading bound to lblNomBase.
						NestDorrevikExportImportParameters parameters = new NestDorrevikExportImportParameters(new MultiThreading(lblNomBase),
							e.OptimizeCuttingViewTable, e.LnkIdExport, e.ProfileTable, e.MaterialTable, e.TreatmentTable);

						importMgr.RunImport(parameters, null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
					}

					if (e.NestingTableDelete != null)
					{
						NestDorrevikExportImportParameters parameters = new NestDorrevikExportImportParameters(new MultiThreading(lblNomBase),
							e.NestingTableDelete);

						importMgr.RunImport(parameters, null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
					
					}
				}
			}

			if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
			{
				if (Param.MefRemovedUpdateWorkstation)
				{
					if (e.NestingTableDelete != null)
					{
						if (e.NestingTableDelete.Count > 0)
						{
							if (Param.MefRemovedUpdateWorkstation)
							{
								if (e.BeforeSave)
								{
									List<int> bradavanMefIdUpdate = new List<int>();
									List<int> bradavanNesIdDelete = new List<int>();
									foreach (NormeLin.Plm.Nesting.Nesting_Row nestingRow in e.NestingTableDelete)
									{
										// MEF ids are de-duplicated because several deleted
										// nestings can share a MEF, while every nesting id is
										// kept. For example, nestings (MEF 5, NES 1) and (MEF 5,
										// NES 2) give MEF list [5] and NES list [1, 2].
										if (bradavanMefIdUpdate.IndexOf(nestingRow.MEF_ID.ToInt32(0)) < 0)
										{
											bradavanMefIdUpdate.Add(nestingRow.MEF_ID.ToInt32(0));
										}
										bradavanNesIdDelete.Add(nestingRow.NES_ID.ToInt32(0));
									}
									new MefWsUpdater(bradavanMefIdUpdate, bradavanNesIdDelete).Update();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only non-null, non-empty messages reach the log, so UpdateMef can raise empty messages
		/// without adding blank lines.
		/// </summary>
		private void updateMef_Log(object sender, LogEventArgs e)
		{
			if (e.Message != null)
			{
				if (e.Message != string.Empty)
				{
					strLog.AppendLine(e.Message);
				}
			}
		}


		/// <summary>
		/// Only messages that carry an exception are logged, with the exception text appended;
		/// plain progress messages are dropped.
		/// </summary>
		private void checkProduction_Log(object sender, LogEventArgs e)
		{
			if (e.Exception != null)
			{
				strLog.AppendLine(e.Message + "; erreur= " + e.Exception.Message);
			}
		}

		/// <summary>
		/// Runs on the UI thread after DoWork returns, whether it finished, was cancelled or threw.
		/// An exception that escaped DoWork arrives here as e.Error and is shown to the user.
		/// </summary>
		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				ElnoRa.MessageBox.Show(e.Error);
			}

			btnLog.Visible = true;
			btnCancel.Visible = false;
			lblStatut.Text = "Terminé";
			strLog.AppendLine("End time= " + DateTime.Now.ToString());
		}
        
		private void btnLog_Click(object sender, EventArgs e)
		{
			// Gives the form the same StringBuilder, so it holds everything logged up to this
			// click; the form is modal and is disposed when closed.
			using (FormLogControlMefManager formLog = new FormLogControlMefManager(strLog))
			{
				formLog.Load();
				formLog.ShowDialog();
			}
		}

		#endregion


		#region ---   METHODS   ---

		/// <summary>
		/// Disposes the designer container, if any, before the base form releases its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (Components != null)
					Components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormControlMef));
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.btnStart = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.btnLog = new DevComponents.DotNetBar.ButtonItem();
			this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.lblNomBase = new DevComponents.DotNetBar.LabelX();
			this.lblStatut = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			this.SuspendLayout();
			// 
			// bar1
			// 
			this.bar1.AntiAlias = true;
			this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.bar1.IsMaximized = false;
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnStart,
            this.btnCancel,
            this.btnLog});
			this.bar1.Location = new System.Drawing.Point(0, 173);
			this.bar1.Name = "bar1";
			this.bar1.Size = new System.Drawing.Size(590, 43);
			this.bar1.Stretch = true;
			this.bar1.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			this.bar1.TabIndex = 0;
			this.bar1.TabStop = false;
			this.bar1.Text = "bar1";
			// 
			// btnStart
			// 
			this.btnStart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnStart.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStart.Icon")));
			this.btnStart.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnStart.Name = "btnStart";
			this.btnStart.Text = "Démarrer";
			this.btnStart.Click += new System.EventHandler(this.StartToolStripButton_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Annuler";
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(this.CancelToolStripButton_Click);
			// 
			// btnLog
			// 
			this.btnLog.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnLog.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLog.Icon")));
			this.btnLog.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnLog.Name = "btnLog";
			this.btnLog.Text = "Journal";
			this.btnLog.Visible = false;
			this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
			// 
			// progressBar
			// 
			this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.progressBar.Location = new System.Drawing.Point(21, 78);
			this.progressBar.Name = "pgb";
			this.progressBar.Size = new System.Drawing.Size(557, 23);
			this.progressBar.TabIndex = 1;
			this.progressBar.Text = "progressBarX1";
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			// 
			// lblNomBase
			// 
			this.lblNomBase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNomBase.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNomBase.ForeColor = System.Drawing.Color.DarkRed;
			this.lblNomBase.Location = new System.Drawing.Point(21, 26);
			this.lblNomBase.Name = "lblNomBase";
			this.lblNomBase.Size = new System.Drawing.Size(557, 23);
			this.lblNomBase.TabIndex = 2;
			this.lblNomBase.Text = "Nom base";
			this.lblNomBase.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// lblStatut
			// 
			this.lblStatut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblStatut.Location = new System.Drawing.Point(21, 120);
			this.lblStatut.Name = "lblStatut";
			this.lblStatut.Size = new System.Drawing.Size(557, 23);
			this.lblStatut.TabIndex = 3;
			this.lblStatut.Text = "Statut";
			this.lblStatut.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// SplashScreenRouter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(590, 216);
			this.Controls.Add(this.lblStatut);
			this.Controls.Add(this.lblNomBase);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.bar1);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "SplashScreenRouter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Router";
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
