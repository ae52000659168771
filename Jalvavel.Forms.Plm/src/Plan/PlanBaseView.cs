/*
 * Plan views numbered 0 to 2, with Filter set apart at -1.
 */
namespace Jalvavel.Forms.Plm.Plan
{
	public enum PlanBaseView
	{
		Filter = -1,
		Project = 0,
		Task = 1,
		Gantt = 2
	}
}
