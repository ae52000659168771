/*
 * Supplies the extra data that a late-loading manager asks for once a table of parts, part views,
 * assemblies, drawings, projects, contracts, jobs or phases has been shown. Each handler checks
 * the concrete table type and collects the row ids. It passes them with the event's connection,
 * cast to ConnectionMsSql, to the matching factory query, then attaches the returned DataView to
 * the event through the Add helpers. The part branch stores its query result in the shared
 * filterView field, which the part view branch later reuses, so part views only get details after
 * parts have been handled. Table types that no branch matches get no data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DevComponents.AdvTree;
using NormeLin.Plm;
using ZalneBex;
using ZalneBex.Plm;
using ElnoRa;
using ElnoRa.Graphics;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Job;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Phase;
using Jalvavel.Logic;
using ValvoNia.Data;
using ValvoNia.Base.Collections;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin.Base.Contract;
using NormeLin.Plm.Drawing;
using Jalvavel.Hmi;
using DevComponents.DotNetBar.SuperGrid;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using ElnoRa.Data.Alridex;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager
	{
		/// <summary>
		/// Serves the main request. Assemblies, drawings, projects and contracts get both
		/// additional information and details from one query, while jobs and phases get additional
		/// information only.
		/// </summary>
		void lateLoadingManager_OnLateLoadingDataRequired(object sender, LateLoadingDataRequiredEventArgs e)
		{
			if (e.Table is Part_Table)
			{
				List<int> pceIds = new List<int>();
				foreach(var p in e.Table as Part_Table)
				{
					pceIds.Add(p.PCE_ID.ToInt32(0));
				}
				// Stored in the shared field so that a later PartView_Table request can reuse it
				// without querying again.
				filterView = Part_Factory.GetAdditionalsInformationsForParts(pceIds, (ConnectionMsSql)e.Connection);
				// ToTable builds a separate copy, so the view attached here is independent of
				// filterView.
				DataView download = new DataView(filterView.ToTable());
				AddDetails(e, download);
				// The same view instance is registered under both the documents and defects keys,
				// so both sub-tables read the same rows.
				e.Data.Add(SubTables.part_documents.ToString(), download);
				e.Data.Add(SubTables.part_defects.ToString(), download);

				// Part data is ready at this point, so the drawing loading for the part view table
				// starts only after the part query.
				drawingLateLoading.StartLoading(partViewTable);
			}
			else if (e.Table is PartView_Table)
			{
				// Null until a Part_Table request has run. Until then part views get no details,
				// and no query is made for them here.
				if (filterView != null)
				{
					AddDetails(e, new DataView(filterView.ToTable()));
				}
			}
			else if (e.Table is AssemblyView_Table)
			{
				var ids = new List<int>();
				foreach (var ass in e.Table as AssemblyView_Table)
				{
					ids.Add(ass.ASS_ID.ToInt32(0));
				}

				var dv = NormeLin.Plm.Assembly.Assembly_Factory.GetAdditionalsInformationsForAssemblies(ids, (ConnectionMsSql)e.Connection);
				AddAdditionalsInformations(e, dv);
				AddDetails(e, dv);
			}
			else if (e.Table is Drawing_Table)
			{
				var ids = new List<int>();
				foreach (var drawing in e.Table as Drawing_Table)
				{
					ids.Add(drawing.DWG_ID.ToInt32(0));
				}

				var dv = Drawing_Factory.GetAdditionalsInformationsForDrawings(ids, (ConnectionMsSql)e.Connection);
				AddAdditionalsInformations(e, dv);
				AddDetails(e, dv);
			}
			else if (e.Table is Project_Table)
			{
				var ids = new List<int>();
				foreach (var project in e.Table as Project_Table)
				{
					ids.Add(project.COM_ID.ToInt32(0));
				}

				var dv = Project_Factory.GetAdditionalsInformationsForProjects(ids, (ConnectionMsSql)e.Connection);
				AddAdditionalsInformations(e, dv);
				AddDetails(e, dv);

				// Scheduling periods are added only when the first item of the IsExternalUser
				// result is true. The same project ids are used for them.
				if (this.IsExternalUser().Item1)
				{
					var periods = FbkTypPrdScd_Factory.GetSchedulingPeriodForProjects(ids, (ConnectionMsSql)e.Connection);
					AddSchedulingPeriods(e, periods);
				}
			}
			else if (e.Table is Contract_Table)
			{
				var ids = new List<int>();
				foreach (var contract in e.Table as Contract_Table)
				{
					ids.Add(contract.CNT_ID.ToInt32(0));
				}

				var dv = Contract_Factory.GetAdditionalsInformationsForContracts(ids, (ConnectionMsSql)e.Connection);
				AddAdditionalsInformations(e, dv);
				AddDetails(e, dv);
			}
			else if (e.Table is Job_Table)
			{
				var ids = new List<int>();
				foreach (var job in e.Table as Job_Table)
				{
					ids.Add(job.JOB_ID.ToInt32(0));
				}

				var dv = Job_Factory.GetAdditionalsInformationsForJob(ids, (ConnectionMsSql)e.Connection);
				AddAdditionalsInformations(e, dv);
			}
			else if (e.Table is Phase_Table)
			{
				var ids = new List<int>();
				foreach (var phase in e.Table as Phase_Table)
				{
					ids.Add(phase.FAS_ID.ToInt32(0));
				}

				var dv = Phase_Factory.GetAdditionalsInformationsForPhase(ids, (ConnectionMsSql)e.Connection);
				AddAdditionalsInformations(e, dv);
			}
		}

		void lateLoadingManager_OnLateLoadingDataLoaded(object sender, LateLoadingDataRequiredEventArgs e) { }

		/// <summary>
		/// Adds only scheduling periods, and only when the first item of IsExternalUser is true.
		/// Ids are still collected first in every branch, even when that check fails.
		/// </summary>
		void lateLoadingManager_AdditionalsInformationsRequired(object sender, LateLoadingDataRequiredEventArgs e)
		{
			if (e.Table is Drawing_Table)
			{
				// A HashSet drops repeated drawing ids before querying. The job and phase branches
				// below use lists, so their repeated ids go through unchanged.
				var ids = new HashSet<int>();
				foreach (var drawing in e.Table as Drawing_Table)
				{
					ids.Add(drawing.DWG_ID.ToInt32(0));
				}

				if (this.IsExternalUser().Item1)
				{
					// ToList copies the deduplicated ids into the list form the factory method
					// takes.
					var dv = NormeLin.Plm.Feedback.FbkTypPrdScd.FbkTypPrdScd_Factory.GetSchedulingPeriodForDrawings(ids.ToList(), (ConnectionMsSql)e.Connection);
					AddSchedulingPeriods(e, dv);
				}
			}
			else if (e.Table is Project_Table)
			{
				var ids = new HashSet<int>();
				foreach (var project in e.Table as Project_Table)
				{
					ids.Add(project.COM_ID.ToInt32(0));
				}

				if (this.IsExternalUser().Item1)
				{
					var dv = FbkTypPrdScd_Factory.GetSchedulingPeriodForProjects(ids.ToList(), (ConnectionMsSql)e.Connection);
					AddSchedulingPeriods(e, dv);
				}
			}
			else if (e.Table is Job_Table)
			{
				var ids = new List<int>();
				foreach (var job in e.Table as Job_Table)
				{
					ids.Add(job.JOB_ID.ToInt32(0));
				}

				if (this.IsExternalUser().Item1)
				{
					var dv = FbkTypPrdScd_Factory.GetSchedulingPeriodForJobs(ids.ToList(), (ConnectionMsSql)e.Connection);
					AddSchedulingPeriods(e, dv);
				}
			}
			else if (e.Table is Phase_Table)
			{
				var ids = new List<int>();
				foreach (var phase in e.Table as Phase_Table)
				{
					ids.Add(phase.FAS_ID.ToInt32(0));
				}

				if (this.IsExternalUser().Item1)
				{
					var dv = FbkTypPrdScd_Factory.GetSchedulingPeriodForPhases(ids.ToList(), (ConnectionMsSql)e.Connection);
					AddSchedulingPeriods(e, dv);
				}
			}
		}

		/// <summary>
		/// Asks whether products exist in each assembly, drawing or project and stores the answer
		/// under the products key. Other table types are ignored.
		/// </summary>
		void lateLoadingManager_AssemblyAdditionalsInformationsRequired(object sender, LateLoadingDataRequiredEventArgs e)
		{
			if (e.Table is AssemblyView_Table)
			{
				// Repeated assembly ids are removed, and the set is passed as it is to the factory
				// call.
				var ids = new HashSet<int>();
				foreach (var ass in e.Table as AssemblyView_Table)
				{
					ids.Add(ass.ASS_ID.ToInt32(0));
				}

				var dv = NormeLin.Plm.Assembly.Assembly_Factory.GetAreProductsInAssembly(ids, (ConnectionMsSql)e.Connection);
				Add(e, dv);
			}
			else if (e.Table is Drawing_Table)
			{
				var ids = new HashSet<int>();
				foreach (var drawing in e.Table as Drawing_Table)
				{
					ids.Add(drawing.DWG_ID.ToInt32(0));
				}

				var dv = NormeLin.Plm.Drawing.Drawing_Factory.GetAreProductsInDrawing(ids, (ConnectionMsSql)e.Connection);
				Add(e, dv);
			}
			else if (e.Table is Project_Table)
			{
				var ids = new HashSet<int>();
				foreach (var project in e.Table as Project_Table)
				{
					ids.Add(project.COM_ID.ToInt32(0));
				}

				var dv = Project_Factory.GetAreProductsInProject(ids, (ConnectionMsSql)e.Connection);
				Add(e, dv);
			}
		}

		void lateLoadingManager_AssemblyAdditionalsInformationsLoaded(object sender, LateLoadingDataRequiredEventArgs e) { }

		/// <summary>
		/// Every product-presence result goes under the single additionalsinformations_products key
		/// of the event data.
		/// </summary>
		private void Add(LateLoadingDataRequiredEventArgs args, DataView dv)
		{
			args.Data.Add(SubTables.additionalsinformations_products.ToString(), dv);
		}
	}
}
