/*
 * Adapts the generic planning manager to nesting rows, following the same pattern as the Mef
 * manager but keyed on NES_ID. Planning projects and nesting rows are linked in both directions
 * through NES_ID. The shared ResourceCategory_Factory planning-manager queries are called with -1
 * in the first argument and the nesting id in the second, the reverse of the Mef manager's
 * argument order. A new project takes its company from CurrentCompany rather than from the nesting
 * row.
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
using NormeLin.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Plan {
    /// <summary>
    /// Class provides handling for all planning manager interactions with Nesting database.
    /// </summary>
    public class NestingPlanningManager : BasePlanningManager<Nesting_Row> {

        public NestingPlanningManager() : base() {
        }

        /// <summary>
        /// Rejects zero and negative ids with ArgumentOutOfRangeException before loading, then
        /// passes the first nesting row found for the id to the CheckPlanning overload that takes a
        /// row.
        /// </summary>
        public override void CheckPlanning(int id) {
            if (id <= 0) {
                throw new ArgumentOutOfRangeException();
            }
            Nesting_Table temp = Nesting_Factory.GetById(id);
            Nesting_Row row = temp.GetFirst();
            CheckPlanning(row);
        }

        protected override void InitNewPlanningProjectWithScheduleItemRow(NormeLin.Plm.Plan.PlanningProject.PlanningProject_Row planningProjectRow, Nesting_Row scheduleItemRow) {
            planningProjectRow.NES_ID = scheduleItemRow.NES_ID;
            // The company is the current company, not a value read from the nesting row as the Mef
            // manager does.
            planningProjectRow.CPY_ID = CurrentCompany.ID;
            // The project name is taken from the row's NES_BON field.
            planningProjectRow.PLP_NAM = scheduleItemRow.NES_BON;
        }

        protected override NormeLin.Plm.Plan.PlanningProject.PlanningProject_Table GetPlanningProjectTableForScheduleItemRow(Nesting_Row scheduleItemRow) {
            return PlanningProject_Factory.GetByNesId(scheduleItemRow.NES_ID.ToInt32(-1));
        }

        protected override Nesting_Row GetScheduleItemRowForPlanningProject(NormeLin.Plm.Plan.PlanningProject.PlanningProject_Row planningProjectRow) {
            Nesting_Table temp = Nesting_Factory.GetById(planningProjectRow.NES_ID.ToInt32(-1));
            return temp.GetFirst();
        }

        protected override ResourceCategory_Table GetResourceCategoryTable(Nesting_Row scheduleItemRow) {
            // Reuses the query named for Mef ids; the nesting id goes in the second argument while
            // -1 fills the Mef slot.
            return ResourceCategory_Factory.GetByMefIdForPlanningManager(-1, scheduleItemRow.NES_ID.ToInt32(-1));
        }

        protected override DataTable GetWorkstationForCompany(Nesting_Row scheduleItemRow) {
            // Unlike the Mef manager, which passes a company id, this calls a nesting-specific
            // query and passes the nesting id.
            return ResourceCategory_Factory.GetWorkstationForNestingCompany(scheduleItemRow.NES_ID.ToInt32(-1));
        }

        protected override DataTable GetUsedWorkstation(Nesting_Row scheduleItemRow) {
            return ResourceCategory_Factory.GetUsedWorkstationForPlanningManager(-1, scheduleItemRow.NES_ID.ToInt32(-1));
        }

        protected override DataTable GetProcessing(Nesting_Row scheduleItemRow) {
            return ResourceCategory_Factory.GetProcessingForPlanningManager(-1, scheduleItemRow.NES_ID.ToInt32(-1));
        }

        protected override DataTable GetTransitionDetails(Nesting_Row scheduleItemRow) {
            return ResourceCategory_Factory.GetTransitionDetailsForPlanningManager(-1, scheduleItemRow.NES_ID.ToInt32(-1));
        }
    }
}
