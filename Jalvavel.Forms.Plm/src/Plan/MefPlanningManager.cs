/*
 * Adapts the generic planning manager to fabrication job rows (Fabjob_Row), with each override
 * keyed on the row's MEF_ID, except the company workstation lookup, which uses CPY_ID. Planning
 * projects and job rows are linked in both directions through MEF_ID, so the value written when a
 * project is created is the one later used to find the project again. Resource data comes from the
 * shared ResourceCategory_Factory planning-manager queries, with the job id in the first argument
 * and -1 in the second.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Data.SqlClient;
using ElnoRa.Data.Alridex;
using Jalvavel.Forms.Plm.WorkResource;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.WorkResource.ResourceCategory;
using NormeLin.Plm.Plan.PlanningProject;

namespace Jalvavel.Forms.Plm.Plan {
    /// <summary>
    /// Class provides handling for all planning manager interactions with Mef database.
    /// </summary>
    public class MefPlanningManager : BasePlanningManager<Fabjob_Row> {

        public MefPlanningManager() : base() {
        }

        /// <summary>
        /// Rejects zero and negative ids with ArgumentOutOfRangeException before any database
        /// lookup, then loads the job table by id and hands its first row to the CheckPlanning
        /// overload that takes a row.
        /// </summary>
        public override void CheckPlanning(int id) {
            if (id <= 0) {
                throw new ArgumentOutOfRangeException();
            }
            Fabjob_Table temp = Fabjob_Factory.GetById(id);
            Fabjob_Row row = temp.GetFirst();
            CheckPlanning(row);
        }

        protected override void InitNewPlanningProjectWithScheduleItemRow(NormeLin.Plm.Plan.PlanningProject.PlanningProject_Row planningProjectRow, Fabjob_Row scheduleItemRow) {
            // Copying MEF_ID is what links the new project to its job, since
            // GetPlanningProjectTableForScheduleItemRow and GetScheduleItemRowForPlanningProject
            // both look each other up through this field.
            planningProjectRow.MEF_ID = scheduleItemRow.MEF_ID;
            // The project name comes from the job name, and the company comes from the job's own
            // CPY_ID.
            planningProjectRow.PLP_NAM = scheduleItemRow.MEF_NAM;
            planningProjectRow.CPY_ID = scheduleItemRow.CPY_ID;            
        }

        protected override NormeLin.Plm.Plan.PlanningProject.PlanningProject_Table GetPlanningProjectTableForScheduleItemRow(Fabjob_Row scheduleItemRow) {
            return PlanningProject_Factory.GetByMefId(scheduleItemRow.MEF_ID.ToInt32(-1));
        }

        protected override Fabjob_Row GetScheduleItemRowForPlanningProject(NormeLin.Plm.Plan.PlanningProject.PlanningProject_Row planningProjectRow) {
            // Reverse of the lookup above: the project's stored MEF_ID selects the job table, and
            // only its first row is returned.
            Fabjob_Table temp = Fabjob_Factory.GetById(planningProjectRow.MEF_ID.ToInt32(-1));
            return temp.GetFirst();            
        }

        protected override ResourceCategory_Table GetResourceCategoryTable(Fabjob_Row plannedItemRow) {
            return ResourceCategory_Factory.GetByMefIdForPlanningManager(plannedItemRow.MEF_ID.ToInt32(-1), -1);
        }

        protected override DataTable GetWorkstationForCompany(Fabjob_Row plannedItemRow) {
            // Workstations are selected by the job's company id, not by its MEF_ID, unlike the
            // other resource queries here.
            return ResourceCategory_Factory.GetWorkstationForCompany(plannedItemRow.CPY_ID.ToInt32(-1));
        }

        protected override DataTable GetUsedWorkstation(Fabjob_Row plannedItemRow) {
            return ResourceCategory_Factory.GetUsedWorkstationForPlanningManager(plannedItemRow.MEF_ID.ToInt32(-1), -1);
        }

        protected override DataTable GetProcessing(Fabjob_Row plannedItemRow) {
            return ResourceCategory_Factory.GetProcessingForPlanningManager(plannedItemRow.MEF_ID.ToInt32(-1), -1);
        }

        protected override DataTable GetTransitionDetails(Fabjob_Row plannedItemRow) {
            return ResourceCategory_Factory.GetTransitionDetailsForPlanningManager(plannedItemRow.MEF_ID.ToInt32(-1), -1);
        }
    }
}
