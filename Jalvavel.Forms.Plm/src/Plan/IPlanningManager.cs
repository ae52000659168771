/*
 * Disposable planning manager that checks a planning by id and updates it from a
 * PlanningProject_Row.
 */
using System;
using ElnoRa;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.Task;

namespace Jalvavel.Forms.Plm.Plan
{
	public interface IPlanningManager : IDisposable
	{
		void CheckPlanning(int id);
		void UpdatePlanning(PlanningProject_Row planningProjectRow);
	}
}
