/*
 * Deletes one fabrication job (mef), found by id or by name, and can switch the global current
 * company while doing so. OnRun turns a name into an id, cleans plate nestings when the job has an
 * internal nesting and the Solrozo check returns 1, reads a per-company parameter for the flag
 * passed to DeleteMEF, then logs the deleted name. The finally block puts back the previous
 * company and its tooling and copies any caught exception into the result. Errors are not
 * rethrown: they are logged, raised through OnAborted and returned in Result.Exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using Jalvavel.Processes.Plm.Met;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.Processes.Plm.Nesting
{
	public class DeleteMefProcess : ApplicationProcess<DeleteMefProcessArgs, DeleteMefProcessResult>
	{
		protected RunParam<DeleteMefProcessArgs, DeleteMefProcessResult> runParam;
		protected System.Data.Common.DbCommand currentCommand;

		public override string Name => "Delete Mef";
		public override string Text => "Delete Mef Process";

		protected override void OnRun(RunParam<DeleteMefProcessArgs, DeleteMefProcessResult> param)
		{
			if (param.Args == null)
				throw new ArgumentNullException("param.Args");

			this.runParam = param;

			List<Exception> exceptions = null;
			int currentCpyId = -1;
			try
			{
				this.Initialize();
				this.OnStarted(Traduction.TradWord("Initialisation..."));

				this.OnInitializing(Traduction.TradWord("Suppression de la mef"));
				int mefId = this.runParam.Args.MefId;
				string mefName = this.runParam.Args.MefName;

				// A non-blank name wins over MefId: the first fabjob with that name supplies the
				// id, or -1 when its MEF_ID does not convert. When no fabjob matches, the MefId
				// argument is kept.
				if (string.IsNullOrWhiteSpace(mefName) == false)
				{
					Fabjob_Table fabjobs = Fabjob_Factory.GetByNam(mefName, -1);
					if (fabjobs != null && fabjobs.Count > 0)
					{
						mefId = fabjobs.GetFirst().MEF_ID.ToInt32(-1);
					}
				}

				// This only throws when neither a positive id nor a name is given. A name that
				// gives no positive id skips the deletion, and the run still completes.
				if (mefId <= 0)
				{
					if (string.IsNullOrWhiteSpace(mefName))
						throw new ArgumentNullException("param.Args.MefId/param.Args.MefName");
				}

				if (mefId > 0)
				{
					// currentCpyId keeps the previous company so that finally can restore it. It
					// stays -1 when no switch happens, which is what the finally test checks.
					// Cutting and outline tooling are reloaded because they are fetched for
					// CurrentCompany.ID.
					if (this.runParam.Args.CpyId > 0 && CurrentCompany.ID != this.runParam.Args.CpyId)
					{
						currentCpyId = CurrentCompany.ID;
						CurrentCompany.ID = this.runParam.Args.CpyId;

						CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Cutting, null);
						CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Outline, null);
					}

					Nesting_Table nestings = Nesting_Factory.GetByMefId(mefId);

					// On ne fait le nettoyage des PlateNesting que quand est présent le registre Solrozo
					if (nestings.Count > 0 && nestings.Any(nesting => nesting.NES_TYP.ToEnumType<NestingType>(NestingType.Metal) == NestingType.Internal) && MaintenancePlanProcess.CheckSolrozoIsPresent() == 1)
					{
						// The version name given to FixSolrozoRegistry starts as
						// ActcutVersion.Act. It is replaced by PRM_C of the first ACTCUT_VERSION
						// row only when that row's PRM_X is null or empty and PRM_C is not null.
						Param_Table parametersAct = Param_Factory.GetByParameterName("ACTCUT_VERSION");
						Param_Row parameterAct = null;

						ActcutVersion actcutVersion = ActcutVersion.Act;
						string registryActcutVersion = actcutVersion.ToString();
						if (parametersAct != null && parametersAct.Count > 0)
						{
							parameterAct = parametersAct[0];
							string value = (parameterAct != null ? parameterAct.PRM_X.ToStringValue() : null) ?? String.Empty;

							if (string.IsNullOrEmpty(value))
							{
								object obj = parameterAct.PRM_C;
								registryActcutVersion = (obj != null ? obj.ToStringValue() : null) ?? actcutVersion.ToString();
							}
						}						
						
						string fixRegistry = MaintenancePlanProcess.FixSolrozoRegistry(registryActcutVersion);

						// Any non-blank text returned by the registry fix is logged as a warning,
						// and the cleanup still runs.
						if (string.IsNullOrWhiteSpace(fixRegistry) == false)
							OnLog(LogEventType.Warning, fixRegistry);

						new PlateNestingCleaner(mefId, -1, -1).Run();
					}

					// isFinish defaults to true. It is overridden by PRM_N of the first
					// company-typed row whose PRM_M equals Args.CpyId, and stays true when PRM_N
					// does not convert. With CpyId 0 the filter looks for PRM_M='0'.
					Boolean isFinish = true;
					Param_Row[] rows = Param_Factory.GetByParameterName("XD01_PROD01_DELETE_NESTING")
						.Select(string.Format("PRM_M='{0}' AND PRM_TYP={1}", this.runParam.Args.CpyId, (int)Param_Type.EM_Company));

					if (rows != null)
					{
						if (rows.Length > 0)
						{
							isFinish = rows[0].PRM_N.ToBoolean(true);
						}
					}

					// DeleteMEF only takes the id, so the name is fetched first, and only for the
					// log message that follows.
					if (string.IsNullOrWhiteSpace(mefName))
					{
						Fabjob_Table mefs = Fabjob_Factory.GetById(mefId);
						mefName = mefs?.FirstOrDefault()?.MEF_NAM.ToStringValue();
					}
					Fabjob_Factory.DeleteMEF(mefId, isFinish);

					if (string.IsNullOrWhiteSpace(mefName) == false)
					{
						OnLog(LogEventType.Information, string.Format("Suppression 'mef' effectuée ({0})", mefName.Trim()));
					}
				}

				// A result is made here when the caller gave none, so a successful run returns a
				// result whose Exceptions is null.
				if (this.runParam.Result == null)
					this.runParam.Result = new DeleteMefProcessResult();
				OnLog(LogEventType.Debug, Text + " : OK", "");
				this.OnCompleted(Traduction.TradWord("Terminé !"));
			}
			catch (Exception ex)
			{
				// The exception is logged, stored and raised through OnAborted. Callers must check
				// Result.Exceptions because nothing is thrown.
				OnLog(ex, "Une erreur a empêché l'exécution de " + this.Text + ".");

				if (exceptions == null)
					exceptions = new System.Collections.Generic.List<Exception>();

				exceptions.Add(ex);

				this.OnAborted(ex);
			}
			finally
			{
				// This runs on success and on failure, so a company switched above never leaks out
				// of this process.
				if (currentCpyId > 0)
				{
					CurrentCompany.ID = currentCpyId;

					CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Cutting, null);
					CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Outline, null);
				}

				if (exceptions != null && exceptions.Count > 0)
				{
					if (this.runParam.Result == null)
						this.runParam.Result = new DeleteMefProcessResult();
					this.runParam.Result.Exceptions = new System.Collections.Generic.List<Exception>(exceptions);
				}
			}
		}

		/// <summary>
		/// When Cancel is set, this logs, cancels currentCommand if it is non-null, raises
		/// OnCancelled and returns true. Otherwise it returns false and does nothing.
		/// </summary>
		protected bool CancelPending()
		{
			if (this.Cancel == true)
			{
				this.OnLog(LogEventType.Warning, Text + " : Annulation en cours");
				if (currentCommand != null)
				{
					this.OnLog(LogEventType.Debug, "DbCommand.Cancel");
					this.currentCommand.Cancel();
				}

				this.OnCancelled("");
				return true;
			}
			return false;
		}

		/// <summary>
		/// base.OnCancel runs before the local cancellation steps.
		/// </summary>
		protected override void OnCancel()
		{
			base.OnCancel();
			this.CancelPending();
		}

		/// <summary>
		/// This resets NbProcessed; OnRun calls it before raising OnStarted.
		/// </summary>
		protected void Initialize()
		{
			this.NbProcessed = 0;
		}
	}

    /// <summary>
    /// A CpyId above zero that differs from the current company switches the company for the run. A
    /// non-blank MefName takes precedence over MefId.
    /// </summary>
    public class DeleteMefProcessArgs
    {
		private int _cpyId;
		private int _mefId;
		private string _mefName;

		public int CpyId
		{
			get => _cpyId;
			set => _cpyId = value;
		}
		public int MefId
        {
            get => _mefId;
            set => _mefId = value;
        }
        public string MefName
        {
            get => _mefName;
            set => _mefName = value;
        }
    }
    public class DeleteMefProcessResult
    {
        private System.Collections.Generic.List<System.Exception> _exceptions;
        public System.Collections.Generic.List<System.Exception> Exceptions
        {
            get => _exceptions;
            set => _exceptions = value;
        }
    }
}
