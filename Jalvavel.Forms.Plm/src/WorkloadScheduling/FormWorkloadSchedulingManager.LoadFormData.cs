/*
 * Builds the workstation resources of the day and week scheduling views, and loads the scheduling
 * rows and the part, bar and bundle processings shown in the grids. LoadFormData filters the
 * company's workstations, orders them with GetWSHierarchyList so that each parent is followed by
 * its aliased children, and sorts each row into a column kind from its place among its siblings.
 * It adds each resource to the day view first; the resulting objects are then handed to the week
 * view, so both views share them. LoadSchedulingData and LoadResourceData read the toolbar's
 * period and the toggle buttons to query the factories.
 */
using System;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.WorkloadScheduling.Data;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    //----------------------------------------------------------------------------------
    public sealed partial class FormWorkloadSchedulingManager : FormStandardManager<FormWorkloadScheduling>
    {
        //-----------------------------------------------------------------------------
        void LoadFormData()
        {
            _wsTbl = Ws_Factory.GetByCpyId(CurrentCompany.ID, true, false, false, true);

            _wsTbl.Filter = "WS_ID IS NOT LIKE 159";

            // The count is taken after the filter, so excluded rows are not counted.
            _notSecondSaveId = _wsTbl.Count();

            // ---

            if (_wsTbl?.Count > 0)
            {
                _workloadSchedulingResources = new List<WorkloadSchedulingResource>();

                // Every resource gets the week that contains the toolbar's start date.
                var wk = WeekNumber.GetWeekNumber(base.Form.periodToolBar1.StartDate);

                var hryWmWsr = GetWSHierarchyList();

                foreach (var wmWsi in hryWmWsr)
                {
                    // Item2 of each hierarchy tuple is WS_ID and Item3 is WS_ALIAS, with 0 meaning
                    // no alias; a missing FDB_TYP_ID gives 0, and typ then stays -1.
                    var fdbTypId = _wsTbl.FirstOrDefault(ws => ws.WS_ID.ToInt32() == wmWsi.Item2).FDB_TYP_ID.ToInt32(0);

                    int typ = -1;

                    if (fdbTypId > 0)
                    {
                        var fdbTyp = _feedbackTypeTbl.FirstOrDefault(ft => ft.FDB_TYP_ID.ToInt32(0) == fdbTypId);

                        // typ also falls back to -1 when no feedback type matches or FDB_TYP_COU
                        // is not numeric.
                        typ = fdbTyp == null ? -1 : fdbTyp.FDB_TYP_COU.ToInt32(-1);
                    }

                    // ---

                    bool typCol = false;

                    bool noTypCol = false;

                    bool isSpl = false;

                    // Only aliased rows and top-level rows that have children get a column kind; a
                    // top-level row with no children keeps all three flags false.
                    if (wmWsi.Item3 > 0 || (wmWsi.Item3 == 0 && hryWmWsr.Any(fn => fn.Item3 == wmWsi.Item2)))
                    {
                        bool isSib = false;
                        bool isPrt = false;
                        bool isAft = false;

                        // Before the scan reaches the row itself, isSib is set by the parent or by
                        // any earlier sibling. From the row on, isPrt stays true, the row itself
                        // is skipped, and isAft is set by any later sibling.
                        foreach (var fn in hryWmWsr)
                        {
                            if (fn.Item2 == wmWsi.Item2)
                            {
                                isPrt = true;
                                if (isPrt) continue;
                            }

                            if (isPrt == false && (wmWsi.Item3 == 0) == false)
                            {
                                if (fn.Item3 == wmWsi.Item3 || fn.Item2 == wmWsi.Item3)
                                {
                                    isSib = true;
                                    if (isSib) continue;
                                }
                            }

                            if (isPrt && (wmWsi.Item3 == 0) == false && fn.Item3 == wmWsi.Item3)
                            {
                                isAft = true;
                            }
                        }

                        // Example with parent P and children A then B: P has alias 0, so isSib
                        // stays false and it gets typCol. A sees P earlier and B later, so it gets
                        // noTypCol. B sees no later sibling, so it gets isSpl.
                        if (isSib == false)
                        {
                            typCol = true;
                        }
                        else if (isAft == false)
                        {
                            isSpl = true;
                        }
                        else
                        {
                            noTypCol = true;
                        }
                    }

                    // ---

                    _workloadSchedulingResources.Add(base.Form.workloadSchedulingDay.AddResource(wmWsi.Item1, wmWsi.Item2, wmWsi.Item3, wk, typ, typCol, noTypCol, isSpl));
                }

                // ---

                foreach (var wmWsi in _workloadSchedulingResources)
                {
                    base.Form.workloadSchedulingWeek.AddResource(wmWsi);
                }
            }
        }

        //-----------------------------------------------------------------------------
        List<ValueTuple<string, int, int>> GetWSHierarchyList()
        {
            // Top-level rows have no alias. They are sorted by feedback type, with a missing type
            // treated as Int32.MaxValue so those rows come last, then by name.
            var parents = _wsTbl.Where(ws => ws.WS_ALIAS.ToInt32(0) == 0).OrderBy(ws => ws.FDB_TYP_ID.ToInt32(Int32.MaxValue)).ThenBy(ws => ws.WS_NAM.ToString()).ToList();

            var orphans = _wsTbl.Where(ws => !parents.Contains(ws)).OrderBy(ws => ws.WS_NAM.ToString()).ToList();

            if (orphans != null && orphans.Count > 0)
            {
                foreach (var orp in orphans)
                {
                    // An aliased row whose alias matches no row already in parents is promoted to
                    // a top-level entry. Because orphans are scanned in name order, a row promoted
                    // earlier can serve as the parent of a later one.
                    if (!parents.Any(par => par.WS_ID.ToInt32(0) == orp.WS_ALIAS.ToInt32(0)))
                    {
                        parents.Add(orp);
                    }
                    else
                    {
                        var pz = parents.First(par => par.WS_ID.ToInt32(0) == orp.WS_ALIAS.ToInt32(0));

                        if (pz != null)
                        {
                            orp.WS_ALIAS = pz.WS_ID.ToInt32(0);
                        }
                    }
                }

                // The promoted rows are re-sorted with the same keys as the first top-level pass.
                parents = parents.OrderBy(ws => ws.FDB_TYP_ID.ToInt32(Int32.MaxValue)).ThenBy(ws => ws.WS_NAM.ToString()).ToList();
            }

            // Groups every aliased row under its alias id, with each group in name order, so the
            // loop below can put children straight after their parent.
            var colOrphans = _wsTbl.Where(ws => ws.WS_ALIAS.ToInt32(0) != 0).GroupBy(ws => ws.WS_ALIAS.ToInt32(0)).ToDictionary(g => g.Key, g => g.OrderBy(ws => ws.WS_NAM.ToString()).ToList());

            var result = new List<ValueTuple<string, int, int>>();

            foreach (var par in parents)
            {
                result.Add(new ValueTuple<string, int, int>(par.Name.ToString(), par.WS_ID.ToInt32(0), par.WS_ALIAS.ToInt32(0)));

                if (colOrphans.TryGetValue(par.WS_ID.ToInt32(0), out var orps))
                {
                    foreach (var orp in orps)
                    {
                        result.Add(new ValueTuple<string, int, int>(orp.Name.ToString(), orp.WS_ID.ToInt32(0), orp.WS_ALIAS.ToInt32(0)));
                    }
                }
            }

            return result;
        }

        //-----------------------------------------------------------------------------
        void LoadSchedulingData(WeekNumber wkn)
        {
            _schedulingTbl = Scheduling_Factory.GetScheduling(CurrentCompany.ID, wkn);

            // Registers the freshly loaded table with SpDatabase; the filter is then cleared so no
            // earlier row filter hides rows.
            SpDatabase.Add(_schedulingTbl);

            _schedulingTbl.Filter = null;
        }

        //-----------------------------------------------------------------------------
        void LoadResourceData()
        {
            // Year and week stay 0 unless the scheduling toggle is on.
            int year = 0, weeK = 0;

            if (base.Form.btnScheduling.Checked)
            {
                var wk = WeekNumber.GetWeekNumber(base.Form.periodToolBar1.StartDate);
                year = wk.Year;
                weeK = wk.Number;
            }

            DateTime? stp = null;

            if (base.Form.btnFabjobPlanned.Checked)
            {
                // When the planned toggle is on, the cut-off is midnight after the period's end
                // date; for example, an end of the 12th gives the 13th at 00:00.
                stp = base.Form.periodToolBar1.EndDate.Date.AddDays(1);
            }

            // notSnd is true when the unsent-processing toggle is off.
            var notSnd = !base.Form.btnUnsentProcessing.Checked;

            // ---

            base.Form.bsParts.DataSource = null;
            // The binding source is cleared before the table is replaced, then rebound to a new
            // wrapper around the new table.
            _materialTbl = Processing_Factory.GetSchedulingPartProcessings(CurrentCompany.ID, year, weeK, notSnd, stp);
            base.Form.bsParts.DataSource = new PartTable(_materialTbl);

            // ---

            base.Form.bsBars.DataSource = null;
            _famillyProductTbl = Processing_Factory.GetSchedulingBarProcessings(CurrentCompany.ID, year, weeK, notSnd, stp);
            base.Form.bsBars.DataSource = new BarTable(_famillyProductTbl);

            // ---

            if (_hasBundle)
            {
                base.Form.bsBundles.DataSource = null;
                _ganttDataTbl = Processing_Factory.GetSchedulingBundleProcessings(CurrentCompany.ID, year, weeK, notSnd, stp);
                base.Form.bsBundles.DataSource = new BundleTable(_ganttDataTbl);
            }
            else
            {
                // Without bundles, _ganttDataTbl is filled from GetByPcsId(-1) and bsBundles is
                // left unchanged.
                _ganttDataTbl = Processing_Factory.GetByPcsId(-1).GetDataTable() as SP_DataTable;
            }
        }
    }
}
