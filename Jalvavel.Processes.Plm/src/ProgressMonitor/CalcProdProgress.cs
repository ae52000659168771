/*
 * Recomputes the stored production progress figures for a list of ids by handing them to the
 * fabrication-job or project factory, depending on Level. Callers set BradavanId, and set Level
 * either through the property or the constructor, before the process runs. OnRun reports -1, makes
 * one or two factory calls and then reports 100. The second call, for fabrication detail or
 * project section, happens only when sub-contracting is off.
 */
using ValvoNia.Base;
using NormeLin.Plm.Fabjob;
using System;
using System.Collections.Generic;
using NormeLin.Base.Extensions;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using NormeLin.Base.Enums;
using NormeLin.Base.Project;
using ValvoNia.Base.ProgressMonitor;

namespace Jalvavel.Processes.Plm.ProgressMonitor
{
    /// <summary>
    /// Process that recalculates stored production progress figures for the ids in BradavanId, at
    /// project or fabrication-job level as set by Level.
    /// </summary>
    public class CalcProdProgress : ApplicationProcess
    {
		#region Vars

		public override string Name => nameof(CalcProdProgress);

		public override string Text => "Calcul de l'avancement";
		
		/// <summary>
		/// Starts as -1 cast to the enum, so Level is expected to be set before running, because
		/// OnRun handles only Fabrication and Project and throws NotImplementedException for any
		/// other value.
		/// </summary>
		private NormeLin.Base.Enums.ProgressBarLevel level = (NormeLin.Base.Enums.ProgressBarLevel)(-1);
		
		private NormeLin.ConnectionMsSql sqlConnection;
		
		private List<int> bradavanIds;
		#endregion

		#region Props
		public NormeLin.Base.Enums.ProgressBarLevel Level
		{
			get
			{
				return level;
			}
			set
			{
				level = value;
			}
		}

		public List<int> BradavanId
		{
			get
			{
				return bradavanIds;
			}
			set
			{
				bradavanIds = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// A null connection falls back to the shared PlmMain connection, so callers can leave the
		/// argument out.
		/// </summary>
		public CalcProdProgress(NormeLin.ConnectionMsSql connection = null)
		{
			if (connection == null)
				connection = NormeLin.ConnexionManager.PlmMain;
			sqlConnection = connection;
		}

		public CalcProdProgress(NormeLin.Base.Enums.ProgressBarLevel level, NormeLin.ConnectionMsSql connection = null)
			: this(connection)
		{
			this.level = level;
		}
		#endregion

		protected override void OnRun(RunParam<object, object> param)
		{
			// Progress is reported only twice: -1 before any work and 100 after the factory calls
			// return, with no steps in between.
			OnProgressChanged(-1, "");
			if (level == NormeLin.Base.Enums.ProgressBarLevel.Fabrication)
			{
				// The third argument is the negation of the sub-contracting flag on this main
				// pass, while the detail pass below passes true and runs only when sub-contracting
				// is off.
				NormeLin.Plm.Fabjob.Fabjob_Factory.CalcProdProgressBar(bradavanIds, NormeLin.Base.Enums.ProgressBarLevel.Fabrication, !ValvoNia.Base.Param.SubContracting, sqlConnection);
				if (!ValvoNia.Base.Param.SubContracting)
					NormeLin.Plm.Fabjob.Fabjob_Factory.CalcProdProgressBar(bradavanIds, NormeLin.Base.Enums.ProgressBarLevel.FabricationDetail, true, sqlConnection);
			}
			else
			{
				// Project level follows the same two-pass pattern as fabrication, with
				// ProjectSection as the detail level.
				if (level == NormeLin.Base.Enums.ProgressBarLevel.Project)
				{
					// Project analyse
					NormeLin.Base.Project.Project_Factory.CalcProdProgressBar(bradavanIds, NormeLin.Base.Enums.ProgressBarLevel.Project, (!ValvoNia.Base.Param.SubContracting), sqlConnection);
					if (!ValvoNia.Base.Param.SubContracting)
						NormeLin.Base.Project.Project_Factory.CalcProdProgressBar(bradavanIds, NormeLin.Base.Enums.ProgressBarLevel.ProjectSection, true, sqlConnection);
				}
				else
					throw new NotImplementedException();
			}
			OnProgressChanged(100, "");
		}
    }
}
