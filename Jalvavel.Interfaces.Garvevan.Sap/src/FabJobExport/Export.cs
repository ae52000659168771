/*
 * Reassigns SAP work centers for the bars of selected nestings. Run first resolves the nestings,
 * either from an explicit id list or from a MEF id. For each bar it looks up the workstation name
 * and sends it through SapBarProcessor for the bar's main OdP and, when NedId is not positive, for
 * that OdP's children. Tooling rows whose C name matches no bar or plate cutting machine are then
 * resent for every nesting. Options must be set through DeserializeOptions or SetOptions before
 * ShowDialogOptions or Run, since both read the options field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Plm;
using Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model;
using VelviLor;
using Licensing = VelviLor;
using Core = ValvoNia;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Garvevan.Sap.FabJobExport
{
	public partial class Export : IFabricationJobExport
	{
		#region constants

		private const string FabjobTableName = "FABJOB";
		private const string FabjobIdColName = "MEF_ID";
		private const string FabjobSAPProgName = "GARVEVAN.SAP.PROGRAM";
		#endregion constants

		#region Export members

		private bool readOnly = false;

		private Licensing.FeatureInfo softProtect;

		private ExportOptions options;

		public Export()
		{
			// Without initialized licensing softProtect stays null, so CheckLicense returns false
			// and both ShowDialogOptions and Run raise ProtectException.
			if (Licensing.Manager.Initialized)
				softProtect = Licensing.Manager.CompleteFeatureInfoList[Core.Base.Features.CustomInterface];
		}

		public bool CheckLicense()
		{
			return softProtect != null && softProtect.IsValid;
		}

		public void SetReadOnly(bool value)
		{
			readOnly = value;
		}

		#endregion Export members

		#region ILinkExport members

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(options);
		}

		public void DeserializeOptions(string xml)
		{
			// A null result or another LinkOptions type falls back to default options, so options
			// is non-null afterwards.
			options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

			if (options == null)
				options = new ExportOptions();
		}

		public LinkOptions GetOptions()
		{
			return options;
		}

		public void SetOptions(LinkOptions options)
		{
			// A null argument keeps the current options, while a LinkOptions of another type is
			// rejected.
			if (options != null)
			{
				var exportOptions = options as ExportOptions;
				if (exportOptions == null)
					throw new ArgumentOutOfRangeException();

				this.options = exportOptions;
			}
		}

		public DialogResult ShowDialogOptions()
		{
			if (!CheckLicense())
				throw new ProtectException();


			DialogResult result = DialogResult.None;

			using (var manager = new FormExportOptionsManager(options, readOnly))
			{
				manager.Load();
				result = manager.ShowDialog();
			}
			return result;
		}

		public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
		{
			exportThreading.LogEnabled = true;
			exportThreading.ShowLog(false);

			try
			{
				if (!CheckLicense())
					throw new ProtectException();

				int mefId = -1;
				List<int> nestingIds = null;

				// Only FabricationJobExportParameters carries a MEF id, so mefId stays -1 for
				// other parameter types.
				if (parameters is FabricationJobExportParameters)
				{
					var intPars = (FabricationJobExportParameters)parameters;
					mefId = intPars.MefId;
					nestingIds = intPars.NestingIdList;
				}
				else
				{
					nestingIds = parameters.NestingIdList;
				}

				var wsTable = Ws_Factory.GetAll();
				Nesting_Table dtNesting = null;
				NestBar_Table dtNestBar = null;

				if (nestingIds != null && nestingIds.Count > 0)
				{
					dtNesting = Nesting_Factory.GetAllNesting(nestingIds);
				}
				else
				{
					// With no nesting ids and no positive MEF id there is nothing to export, and
					// the finally block still reports 100%.
					if (mefId > 0)
						dtNesting = Nesting_Factory.GetByMefIdSansProvisoire(mefId);
					else
						return;
				}

				List<Tuple<string, int>> lsWsCLs = null;
				var emachines = Ws_Factory.GetAnyBarCuttingMachine();
				var pmachines = Ws_Factory.GetAnyPlateCuttingMachine();
				var barList = emachines.Select(r => new Tuple<string, int>((r.WS_NAM).ToString().Trim(), r.WS_ID.ToInt32())).Distinct();
				var plateList = pmachines.Select(r => new Tuple<string, int>((r.WS_NAM).ToString().Trim(), r.WS_ID.ToInt32())).Distinct();
				// Tuple equality is by value, so a name and id pair present in both machine lists
				// is kept once.
				lsWsCLs = barList.Concat(plateList).Distinct().ToList();
				DataTable dt = null;
				// This picks the same source as the nesting lookup, and the early return above
				// means one branch always runs.
				if (nestingIds != null && nestingIds.Count > 0)
				{
					dt = GarvevanBarData_Factory.GetOdpWsAndToolings(nestingIds);
				}
				else if (mefId > 0)
				{
					dt = GarvevanBarData_Factory.GetOdpWsAndToolings(mefId);
				}
				var zdel = new List<Tuple<string, string, string>>();
				foreach (var r in dt.AsEnumerable())
				{
					// The match is on the trimmed name only, compared case-sensitively. For
					// example, a row with C name "X " against a machine named "X" is not
					// collected.
					if (lsWsCLs.Where(cm => cm.Item1 == r[_COL_C_NAME].ToString().Trim()).FirstOrDefault() == null)
						zdel.Add(new Tuple<string, string, string>(r[_COL_C_NAME].ToString().Trim(), r[_COL_WS_NAME].ToString().Trim(), r[_COL_TOOLING_NAME].ToString().Trim()));
				}

				// The runner wraps the helper and is disposed first, and both are shared by every
				// nesting.
				using (var sap = new SapHelper(options.ConnectionOptions, IsDebugMode))
				using (var runner = new SapRunner(exportThreading, sap))
				{

					foreach (Nesting_Row nestRow in dtNesting)
					{
						dtNestBar = NestBar_Factory.GetByNesId(nestRow.NES_ID.ToInt32(), false, true);
						var bon = nestRow.NES_BON.ToInt32();				
						// The managers are rebuilt for each nesting because the bar manager is
						// keyed by company and that nesting's NES_BON.
						using (var mgProjectPart = new ProjectPartExoDataManager4Nesting(new List<string>()))
						using (var mgBar = new NestingBarExoDataManager(CurrentCompany.ID, bon))
						using (var process = new SapBarProcessor(mgBar, mgProjectPart, runner, exportThreading))
						{
							foreach (NestBar_Row barRow in dtNestBar)
							{
								var wsId = barRow.WS_ID.ToInt32();
								var bar_id = barRow.BAR_ID.ToInt32();
								var ws = wsTable.Where(r => r.WS_ID.ToInt32() == wsId);
								var wcName = ws.Select(r => r.WS_NAM.ToString()).FirstOrDefault();
								// Bars whose workstation is missing from wsTable, or has a blank
								// name, are skipped.
								if (!string.IsNullOrWhiteSpace(wcName))
								{
									var mainOdp = mgBar.GetMainOdP(bar_id);
									if (mainOdp != null)
									{
										process.ProcessChangeWcSAP(mainOdp, wcName);
										//si ce n'est pas un OdP pour revêtement alors il faut appliquer la WC aux enfants par SQL car CPSAP02 ne peut le faire
										if (mainOdp.NedId <= 0)
										{
											process.ProcessChangeChildrenWcSAP(mainOdp, wcName);
										}
									}
								}
							}
							//laver l'ancienne WC OUTILS !!!! mais en reportant l'Outil dans le champs outil
							foreach (Tuple<string, string, string> tuple in zdel)
							{
								// These tuples come from the pre-built zdel list, so the same
								// calls repeat once per nesting.
								process.ProcessChangeWcSAP(tuple.Item1, tuple.Item2, tuple.Item3);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and shown in the export log rather than rethrown, so a failure
				// stops the remaining nestings silently to the caller.
				Log.WriteLog(ex);
				if (exportThreading != null)
					exportThreading.AddLogMessage(ex);
			}
			finally
			{
				if (exportThreading != null)
				{
					exportThreading.ReportProgress(100);
					Application.DoEvents();
				}
			}
		}

		public bool HasOptions { get { return true; } }

		public string Name { get { return Constants.FabJobInterfaceName; } }

		public bool IsDebugMode
        {
            get
            {
				return true;
            }
        }

        #endregion ILinkExport members
    }
}
