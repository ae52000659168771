/*
 * Interface combining ManagedForm and SOLVEVAN_SPForms with a settable original
 * PlanningProject_Table.
 */
using ElnoRa;
using NormeLin.Plm.Plan.PlanningProject;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Plan
{
	public interface IFormPlanningProjectBaseManager : ManagedForm, SOLVEVAN_SPForms {
		PlanningProject_Table OrigPlpTable { get; set; }
	}
}
