/*
 * Builds and refreshes gauge-style KPI objects for a workstation from its WSPARAM rows.
 * CreateWsKpi makes one empty KPI per parameter row. The row-based UpdateWorkstationFeedbackKpi
 * later fills that KPI with the measured value over a date range and the row's target. It hands
 * off to the value-based overload, which applies the same max-value and colour rules as CreateKpi.
 */
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.WSPARAM;
using ElnoRa.Data.Alridex.Analysis;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;

namespace ElnoRa.Data.Alridex.Analysis
{
  public static class WorkstationFeedbackKpiFactory
  {
        public static WorkstationFeedbackKpi CreateKpi(string kpiName, string description, double targetValue, double value)
        {
            // MaxValue is twice the target, so a target of 80 gives a scale up to 160 with the
            // target halfway along; a target of 0 gives a max of 0.
            WorkstationFeedbackKpi wsFbkKpi = new WorkstationFeedbackKpi
            {
                Title = description,
                KpiName = kpiName,
                MaxValue = targetValue * 2.0,
                TargetValue = targetValue,
                Value = value,
                Visible = true,
                MarkerVisible = true
            };

            // Only the qualifitem KPI has ReverseSectionColors applied; every other name keeps the
            // default section colours.
            if (wsFbkKpi.KpiName == WorkstationFeedbackKpiType.qualifitem.ToString())
            {
                wsFbkKpi.ReverseSectionColors();
            }

            return wsFbkKpi;
        }

        public static List<WorkstationFeedbackKpi> CreateWsKpi(int wsId)
        {
            // Stays null when the parameter query returns no table, while a table with no rows
            // yields an empty list, so callers can tell the two cases apart.
            List<WorkstationFeedbackKpi> kpiList = null;
            WSPARAM_Table wsParamTable = WSPARAM_Factory.GetByWsIdWithNam(wsId, nameof(NormeLin.Plm.Feedback.FeedbackFbkCsl.WorkstationFeedbackKpiType), null);

            if (wsParamTable != null)
            {
                kpiList = new List<WorkstationFeedbackKpi>();
                if (wsParamTable.Count > 0)
                {
                    foreach(WSPARAM_Row wsParamRow in wsParamTable)
                    {
                        // Target and value start at 0.0, so the scale max is 0 until an update
                        // supplies a real target.
                        WorkstationFeedbackKpi wsFbkKpi = CreateKpi(wsParamRow.WPL_NAM.ToString(), wsParamRow.WPL_DES.ToString().TradWord(), 0.0, 0.0);
                        kpiList.Add(wsFbkKpi);
                    }
                }
            }

            return kpiList;
        }

        public static void UpdateWorkstationFeedbackKpi(WorkstationFeedbackKpi wsFbkKpi, WSPARAM_Row wsParamRow, int wsId, DateTime startDate, DateTime endDate)
        {
            UpdateWorkstationFeedbackKpi(wsFbkKpi, FeedbackFbkCsl_Factory.GetWorkstationFeedbackKpiValue(wsFbkKpi.KpiName, wsId, startDate, endDate), wsParamRow.GetValue(WsParamType.Target).ToDouble(), wsParamRow.WPL_NAM.ToString(), wsParamRow.WPL_DES.ToString().TradWord());
        }

        /// <summary>
        /// A targetValue of -1 or below keeps the current target and max, while 0 or more replaces
        /// both; a null or empty name or description also leaves the current one in place.
        /// </summary>
        public static void UpdateWorkstationFeedbackKpi(WorkstationFeedbackKpi wsFbkKpi, double value, double targetValue = -1, string kpiName = null, string description = null)
        {
            if (targetValue > -1.0)
            {
                wsFbkKpi.MaxValue = targetValue * 2.0;
                wsFbkKpi.TargetValue = targetValue;
            }

            wsFbkKpi.Value = value;
            wsFbkKpi.Visible = true;
            wsFbkKpi.MarkerVisible = true;

            if (!string.IsNullOrEmpty(kpiName))
            {
                wsFbkKpi.KpiName = kpiName;
                if (wsFbkKpi.KpiName == WorkstationFeedbackKpiType.qualifitem.ToString())
                {
                    wsFbkKpi.ReverseSectionColors();
                }
            }

            if (!string.IsNullOrEmpty(description))
            {
                wsFbkKpi.Title = description;
            }
        }
  }
}
