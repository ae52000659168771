// Members of the shipping-planning manager (FormShpPlanningManager) that no piece holds, written from their callers
// in the pieces; routines whose work no piece shows throw.
using System;
using System.Collections.Generic;
using ElnoRa.Data.Alridex.Ship;
using NormeLin;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormShpPlanningManager
    {
        /// <summary>The package composition totals the composition load unregisters before each load; nothing sets it.</summary>
        private SOLVEVAN_Table PackageTotalShippingQty;

        /// <summary>Takes the row's item off the calendar when it shows one (it is drawn again by the caller).</summary>
        private void RemovePlanItem(Row row)
        {
            CalendarShpPlanItem item = findItem(row);
            if (item != null)
                Form.CalendarShpPlanning.calendarView1.CustomItems.Remove(item);
        }

        private void SetTokenResearch()
        {
            throw new NotImplementedException("FormShpPlanningManager.SetTokenResearch: no piece shows how the selected tokens filter the calendar.");
        }

        private void PrepareCalendarRefresh()
        {
            throw new NotImplementedException("FormShpPlanningManager.PrepareCalendarRefresh: no piece shows its work.");
        }

        private void CompleteCalendarRefresh()
        {
            throw new NotImplementedException("FormShpPlanningManager.CompleteCalendarRefresh: no piece shows its work.");
        }

        private void refreshModel()
        {
            throw new NotImplementedException("FormShpPlanningManager.refreshModel: no piece shows its work.");
        }

        private void refresh()
        {
            throw new NotImplementedException("FormShpPlanningManager.refresh: no piece shows its work.");
        }

        private void RefreshAfterSave()
        {
            throw new NotImplementedException("FormShpPlanningManager.RefreshAfterSave: no piece shows its work.");
        }

        private void CancelChanges()
        {
            throw new NotImplementedException("FormShpPlanningManager.CancelChanges: no piece shows its work.");
        }

        /// <summary>
        /// The closure of SearchItemsToCalcProg (its manager and the items kept): rbt starts the progress thread,
        /// built just before on loadThreadStart (CalcProgressItems, which takes that item list).
        /// </summary>
        private sealed class uc
        {
            public FormShpPlanningManager rbs;
            public List<CalendarShpPlanItem> itemsToCalcProg;

            public void rbt()
            {
                rbs.loadThread.Start(itemsToCalcProg);
            }
        }
    }
}
