/*
 * Runs a background import that opens a SQL Server connection from the stored options and loads a
 * batch list through LorbeviaCommonClass. If any rows come back, it imports parts, turns each row
 * into a ProjectEntity and hands all of them to FabjobCreator to build nestings. One ImportOptions
 * instance is shared by the options dialog, SetOptions, GetOptions and serialization. Both the
 * work routine and the dialog refuse to run without a valid license unless debug mode is on. The
 * connection lives in a static property that is set at the start of the work routine and always
 * closed and cleared in its finally block.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Link;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.PartImport;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static ValvoNia.Base.Features;
using System.Linq;

namespace Jalvavel.Interfaces.Lorbevia.JobImport {
	public class JobImport : BackgroundImport, IFabricationJobImport, SOLVEVANReadOnly {
		private bool readOnly;
		private FeatureInfo softProtect;
		private ImportOptions options;
		/// <summary>
		/// When true, CheckProtection lets work proceed even without a valid license.
		/// </summary>
		private bool isDebugMode = false;
		public bool IsDebugMode {
			get { return isDebugMode; }
			set { isDebugMode = value; }
		}
        public override bool HasOptions { get { return true; } }
        public override string Name { get { return "Imprt Lorbevia cut list"; } }
		public override bool SingleFile { get { return false; } }
		public override bool LookInSubFolders { get { return false; } }
		public JobImport() {
			// If the manager is not initialized, softProtect stays null, so CheckLicense returns
			// false and only debug mode lets the import run.
			if (Manager.Initialized)
				softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
			options = new ImportOptions();
			Log.WriteLog(LogEventType.Debug, Name + " created");
			bgwImport.StartLogMode(false);
		}

		/// <summary>
		/// Either returns true or throws ProtectException, so callers continue only when licensed
		/// or in debug mode.
		/// </summary>
		private bool CheckProtection() {
			if (!CheckLicense() && !isDebugMode) {
				throw new ProtectException((string)null);
			}
			return true;
		}

        public override string GetFileFilter() {
            return null;
		}

		protected override void BgwImportDoWork(object sender, DoWorkEventArgs e) {
			try {
				try {
					bgwImport.LogEnabled = true;
					if (!CheckProtection()) {
						throw new ProtectException((string)null);
					}
					Log.WriteLog(LogEventType.Debug, "in bgwimport isDebug=" + isDebugMode);
					// Stored in a static property; the outer finally closes and nulls it on every
					// exit, including the early returns for cancellation.
					ConnectionSQLServer.CurrentConnection = new ConnectionSQLServer(this.options.Connection);
					LorbeviaBatches_Table job = null;
					using (LorbeviaCommonClass dorlafenClass = new LorbeviaCommonClass()) {
						job = dorlafenClass.DoProjectImport();
					}
					//import all parts
					if (job != null && job.Count > 0) {
						// The event args are passed in so the helper can set Cancel, which is
						// checked immediately afterwards.
						PartImportHelper.ImportPartAndRefreshGeometries(bgwImport, base.LinkRow.LNK_ID.ToInt32(), e, null);
						if (e.Cancel)
							return;
						bgwImport.AddLogMessage(string.Format("import.nestingCreation {0}", Traduction.TradWord("fabJob.nestsStart")));
						MefEntity mef;
						mef = new MefEntity();
						//import project informations
						foreach (LorbeviaBatches_Row kbr in job) {
							// Single-argument String.Concat turns the value into a string, giving
							// an empty string instead of throwing for null.
							ProjectEntity project = new ProjectEntity {
								ProjectName = String.Concat(kbr.batchNum), AssemblyName = String.Concat(kbr.sequenceNum), Comment1 = kbr.dueDate.ToString(),
								PartName = kbr.partNum.ToString(), Quantity = kbr.pieces
							};
							// Checked per row, so a cancelled import never reaches nesting
							// creation.
							if (bgwImport.CancellationPending) {
								e.Cancel = true;
								return;
							}
							project.Priority = kbr.cutOrder;
							project.DrawingName = "lorbevia cut list";
							mef.Entities.Add(project);
						}
						// generate all nestings
						using (var creator = new FabjobCreator()) {
							// Every row is carried in the single MefEntity, and plate or beam
							// nesting is allowed only when the matching module is available.
							var fabargs = new FabjobCreatorArgs {
								AutoSetNestingNumber = true,
								SaveWithException = true,
								CreateBars = true,
								CanCreatePlateNesting = ModuleManager.Manager.HaveModule(Features.PlateNesting),
								CanCreateBeamNesting = ModuleManager.Manager.HaveModule(Features.SectionNesting),
								MefList = new List<MefEntity>() { mef },
								UserId = LinkRow.GetUserId().ToInt32(0),
							};
							// Each progress event is forwarded to the worker and logged, and a
							// pending cancellation on the worker is passed on to the creator.
							creator.ProgressChanged += (obj, args) => {
								bgwImport.ReportProgress(args.Percent, args.StatusText);
								if (bgwImport.CancellationPending) {
									creator.CancelProcess();
								}
								bgwImport.AddLogMessage(string.Format("import.imported {0}", args.StatusText));
							};
							FabjobCreatorResult result = creator.Run(fabargs);
							// Creation errors come back in the result instead of being thrown, so
							// each message is logged after a blank separator line.
							if (result.Exceptions != null && result.Exceptions.Count > 0) {
								bgwImport.AddLogMessage(String.Empty);
								foreach (Exception ex in result.Exceptions) {
									bgwImport.AddLogMessage(string.Format("import.errorReason {0}", ex.Message));
								}
							}
						}
					}
					if (bgwImport.CancellationPending) {
						e.Cancel = true;
						return;
					}
				} catch (Exception kex) {
					bgwImport.AddLogMessage(kex);
				}
				bgwImport.ReportProgress(100);
			} finally {
				if (ConnectionSQLServer.CurrentConnection != null)
					ConnectionSQLServer.CurrentConnection.CloseConnexion();
				ConnectionSQLServer.CurrentConnection = null;
			}
			Log.WriteLog(LogEventType.Debug, "out of bgwImport routine");
		}
		
        /// <summary>
        /// The local manager variable shadows the options field, which is why the field is reached
        /// through this.options; the dialog edits that shared instance.
        /// </summary>
        public override System.Windows.Forms.DialogResult ShowDialogOptions() {
			if (!CheckProtection()) {
				throw new ProtectException((string)null);
			}
			System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.None;
			using (var options = new FormImportOptionsManager(this.options, readOnly)) {
				if (IsDebugMode)
					options.SetTitle(this.Name + " - " + options.Form.Text);
				options.Load();
				dialogResult = options.ShowDialog();
			}
			return dialogResult;
		}

		/// <summary>
		/// A null argument keeps the current options, while an object of any other options type
		/// throws.
		/// </summary>
		public override void SetOptions(LinkOptions options) {
			if (options != null) {
				ImportOptions opt = options as ImportOptions;
				if (opt == null)
                    throw new ArgumentOutOfRangeException();
				this.options = opt;
			}
		}

        public override LinkOptions GetOptions() {
			return this.options;
		}

		public override string SerializeOptions() {
			return LinkDllLoader.Serialize(this.options);
		}

		public override void DeserializeOptions(string xml) {
			// If deserialization fails or yields another type, it falls back to fresh defaults, so
			// options is never left null.
			options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
			if (options == null)
				options = new ImportOptions();
		}

        public override bool CheckLicense() {
			return softProtect != null && softProtect.IsValid;
		}

		public void SetReadOnly(bool value) {
			readOnly = value;
		}
	}

	[Serializable]
	public class ImportOptions : BaseOptions {
		/// <summary>
		/// New instances start with SaveAfterRun set, including the fallback created in
		/// DeserializeOptions.
		/// </summary>
		public ImportOptions() {
			SaveAfterRun = true;
		}
	}
}
