/*
 * Runs a cancellable process that passes the GUID given at construction to
 * PlateOffcut_Factory.FillOffcutReportTable, reporting start, initialization, completion,
 * cancellation or abort through the ApplicationProcess events. OnRun drives the sequence: it
 * resets the counter, makes the single factory call, then checks for cancellation.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Enums;
using NormeLin.Plm.Plate_Offcut;

namespace Jalvavel.Processes.Plm.Met
{
	public class GenerateReportPlateOffcuts : ApplicationProcess
	{
		private string _guid;

		public override string Name
		{
			get
			{
				return "GenerateReportPlateOffcuts";
			}
		}

		public override string Text
		{
			get
			{
				return "Offcut report generation";
			}
		}

		public string Guid
		{
			get
			{
				return _guid;
			}
			private set
			{
				_guid = value;
			}
		}

		public GenerateReportPlateOffcuts(string guid)
		{
			CanCancel = true;
			TradStatus = false;
			Guid = guid;
		}

		private bool CheckCancel()
		{
			if (Cancel)
			{
				OnLog(LogEventType.Info, this.Text + "........... canceled!");
				OnCancelled();
				return true;
			}
			return false;
		}

		private void Init()
		{
			NbProcessed = 0;
		}

		protected override void OnRun(RunParam<object, object> param)
		{
			OnLog(LogEventType.Debug, this.Text + "........... start!");
			base.OnStarted(Traduction.TradWord("GenerateReport"));
			try
			{
				base.OnInitializing(Traduction.TradWord("Initializing processing"));
				Init();
				// Cancel is checked only after this call returns, so a cancel request cannot
				// interrupt it; any exception it throws is logged and turned into OnAborted below.
				PlateOffcut_Factory.FillOffcutReportTable(Guid);
				if (CheckCancel())
				{
					return;
				}
				OnLog(LogEventType.Debug, this.Text + "........... completed!");
				base.OnCompleted(Traduction.TradWord("finished processing"));
			}
			catch (Exception e)
			{
				OnLog(e, "Un problème est survenu pendant le traitement de " + this.Text + "...");
				OnAborted(e);
			}
		}
	}
}
