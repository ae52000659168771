/*
 * Schedules workloads on a resource's timeline and creates new ones. RescheduleWorkloads finds the
 * workload just before the chosen time, places the given workload, then can chain each later
 * workload on the same resource, with the resource's changeover gap between each one. AddWorkload
 * and AddWorkloadAfter build a new row, fill it from a processing row found by GetProcessingRow,
 * and add it to _Workload_Table only when that lookup succeeds. PlaceWorkload and FillWorkload
 * compute end times through AddNonWorkingTime, which pushes work that runs past the resource's day
 * end into the next working day.
 */
using DevComponents.Schedule.Model;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.Sequencing.Workload;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
namespace Jalvavel.Forms.Plm.Sequencing
{
    public partial class FormWorkloadSequencingManager : FormStandardManager<FormWorkloadSequencing>
    {
        /// <summary>
        /// Moves a workload to start at from, or just after the workload before from, and by
        /// default chains every later active, unvalidated workload on the same resource behind it
        /// in start order.
        /// </summary>
        private void RescheduleWorkloads(NormeLin.Plm.Sequencing.Workload.Workload_Row workload, System.DateTime from, bool shiftFollowing = true)
        {
            int rscId = workload.RSC_ID.ToInt32(0);
            int workloadId = workload.WKL_ID.ToInt32(0);
            NormeLin.Plm.Sequencing.Workload.Workload_Row previousWorkload = null;
            // A preceding workload is looked for only when the workload is being moved earlier
            // than its current start; otherwise it starts exactly at from.
            if (from < workload.WKL_DATE_START.ToDateTime(true))
            {
                // Only active (WKL_STA 1), unvalidated rows on the same resource count, and the
                // moved workload itself is left out when it has a positive id. TakeWhile over the
                // start-ordered rows keeps those starting at or before from, so the last of them
                // is the nearest earlier workload.
                System.Collections.Generic.IEnumerable<NormeLin.Plm.Sequencing.Workload.Workload_Row> before = (from wkl in this._Workload_Table
                                                                                                              where wkl.RSC_ID.ToInt32(0) == rscId && wkl.WKL_STA.ToInt32(0) == 1 && wkl.WKL_Validated.ToInt32(0) == 0 && (workloadId <= 0 || wkl.WKL_ID.ToInt32(0) != workloadId)
                                                                                                              orderby wkl.WKL_DATE_START.ToDateTime(true)
                                                                                                              select wkl).TakeWhile(row => row.WKL_DATE_START.ToDateTime(true) <= from);
                previousWorkload = before.LastOrDefault<NormeLin.Plm.Sequencing.Workload.Workload_Row>();
            }
            // Collects the workloads starting at or after from, in start order, so they can be
            // pushed back one after another behind the moved workload.
            System.Collections.Generic.List<NormeLin.Plm.Sequencing.Workload.Workload_Row> list = (from wkl in this._Workload_Table
                                                                                                 where wkl.RSC_ID.ToInt32(0) == rscId && wkl.WKL_STA.ToInt32(0) == 1 && wkl.WKL_Validated.ToInt32(0) == 0 && (workloadId <= 0 || wkl.WKL_ID.ToInt32(0) != workloadId)
                                                                                                 orderby wkl.WKL_DATE_START.ToDateTime(true)
                                                                                                 select wkl into wkl
                                                                                                 where wkl.WKL_DATE_START.ToDateTime(true) >= @from
                                                                                                 select wkl).ToList<NormeLin.Plm.Sequencing.Workload.Workload_Row>();
            System.DateTime start;
            if (previousWorkload == null)
            {
                start = from;
            }
            else
            {
                System.DateTime previousEnd = previousWorkload.WKL_DATE_END.ToDateTime(true);
                // _Resource2Load holds the resource's changeover gap in minutes. For example, a previous end
                // of 10:00 with a 15 minute gap gives a start of 10:15.
                start = previousEnd.AddMinutes(this._Resource2Load[rscId]);
            }
            // Each placement feeds the next: for example, if the moved workload ends at 11:00 and
            // the gap is 15 minutes, the first following workload starts at 11:15.
            System.DateTime end = this.PlaceWorkload(workload, start);
            start = end.AddMinutes(this._Resource2Load[rscId]);
            // With shiftFollowing false, only the given workload changes, so it may overlap the
            // workloads after it.
            if (!shiftFollowing)
            {
                return;
            }
            if (list != null && list.Count<NormeLin.Plm.Sequencing.Workload.Workload_Row>() > 0)
            {
                foreach (NormeLin.Plm.Sequencing.Workload.Workload_Row current in list)
                {
                    end = this.PlaceWorkload(current, start);
                    start = end.AddMinutes(this._Resource2Load[rscId]);
                }
            }
        }
        /// <summary>
        /// Creates a workload on the same resource as previous, starting one changeover gap after
        /// previous ends. Later workloads are not shifted to make room.
        /// </summary>
        private void AddWorkloadAfter(NormeLin.Plm.Sequencing.Workload.Workload_Row previous, ProcessingType processingType, int pcs_ID)
        {
            int rscId = previous.RSC_ID.ToInt32(0);
            NormeLin.Plm.Sequencing.Workload.Workload_Row workload_Row = new NormeLin.Plm.Sequencing.Workload.Workload_Row((System.Data.DataTable)this._Workload_Table.GetTable());
            workload_Row.PCS_ID = pcs_ID;
            workload_Row.RSC_ID = rscId;
            System.DateTime previousEnd = previous.WKL_DATE_END.ToDateTime(true);
            workload_Row.WKL_DATE_START = previousEnd.AddMinutes(this._Resource2Load[rscId]);
            // The row is added to the table only when a processing row exists for pcs_ID;
            // otherwise it is dropped without an error.
            if (this.FillWorkload(workload_Row, processingType, pcs_ID, rscId))
            {
                this._Workload_Table.NewRow(workload_Row);
            }
        }
        private void AddWorkload(ProcessingType processingType, int pcs_ID, int rsc_ID, System.DateTime start)
        {
            NormeLin.Plm.Sequencing.Workload.Workload_Row workload_Row = new NormeLin.Plm.Sequencing.Workload.Workload_Row((System.Data.DataTable)this._Workload_Table.GetTable());
            workload_Row.PCS_ID = pcs_ID;
            workload_Row.RSC_ID = rsc_ID;
            workload_Row.WKL_DATE_START = start;
            if (this.FillWorkload(workload_Row, processingType, pcs_ID, rsc_ID))
            {
                this._Workload_Table.NewRow(workload_Row);
            }
        }
        /// <summary>
        /// Fills name, duration, end and status from the processing row and returns false, leaving
        /// the row incomplete, when none is found. WKL_DATE_START must already be set, because the
        /// end is computed from it.
        /// </summary>
        private bool FillWorkload(NormeLin.Plm.Sequencing.Workload.Workload_Row workload, ProcessingType processingType, int pcs_ID, int rsc_ID)
        {
            System.DateTime dateTime = workload.WKL_DATE_START.ToDateTime(true);
            string text = string.Empty;
            System.Data.DataRow dataRow = this.GetProcessingRow(pcs_ID, processingType, out text);
            if (dataRow == null)
            {
                return false;
            }
            workload.WKL_NAM = text;
            // The value read here is used as seconds. WKL_DUR keeps this raw value cut to a whole
            // number, while the end time also includes any non-working gap. For example, 3600
            // starting at 16:30 with a 17:00 day end and an 08:00 next start gives an end of 08:30
            // the next day.
            double num2 = dataRow[global::aps.aicm(112240)].ToDouble(0.0);
            double num3 = this.AddNonWorkingTime(num2, rsc_ID, dateTime);
            workload.WKL_DUR = (int)num2;
            workload.WKL_DATE_END = dateTime.AddSeconds(num3);
            workload.WKL_STA = 1;
            return true;
        }
        /// <summary>
        /// Looks up the processing row by id in the Part, Bar or Bundle table and builds its
        /// display name by joining trimmed column values with separators. An unknown type or an
        /// unmatched id gives null and an empty name.
        /// </summary>
        private System.Data.DataRow GetProcessingRow(int pcs_ID, ProcessingType processingType, out string name)
        {
            System.Data.DataRow dataRow = null;
            name = "";
            switch (processingType)
            {
                case ProcessingType.Part:
                    // Only the first match of the formatted filter is used if several rows share
                    // the id.
                    dataRow = ((System.Data.DataTable)this.partProcessings).Select(string.Format(global::aps.aicm(111419), pcs_ID)).FirstOrDefault<DataRow>();
                    name = ((dataRow != null) ? (dataRow[global::aps.aicm(111368)].ToString().Trim() + global::aps.aicm(111470) + dataRow[global::aps.aicm(111119)].ToString().Trim() + global::aps.aicm(111127) + dataRow[global::aps.aicm(111130)].ToString().Trim() + global::aps.aicm(111202) + dataRow[global::aps.aicm(111209)].ToString().Trim()) : string.Empty);
                    break;
                case ProcessingType.Bar:
                    dataRow = ((System.Data.DataTable)this.barProcessings).Select(string.Format(global::aps.aicm(111419), pcs_ID)).FirstOrDefault<DataRow>();
                    name = ((dataRow != null) ? (dataRow[global::aps.aicm(111222)].ToString().Trim() + global::aps.aicm(111470) + dataRow[global::aps.aicm(111177)].ToString().Trim() + global::aps.aicm(111127) + dataRow[global::aps.aicm(111130)].ToString().Trim() + global::aps.aicm(111202) + dataRow[global::aps.aicm(111209)].ToString().Trim()) : string.Empty);
                    break;
                case ProcessingType.Bundle:
                    dataRow = ((System.Data.DataTable)this.bundleProcessings).Select(string.Format(global::aps.aicm(111419), pcs_ID)).FirstOrDefault<DataRow>();
                    // A bundle name is built from two columns only, while part and bar names use
                    // four.
                    name = ((dataRow != null) ? (dataRow[global::aps.aicm(111222)].ToString().Trim() + global::aps.aicm(111470) + dataRow[global::aps.aicm(111185)].ToString().Trim()) : string.Empty);
                    break;
            }
            return dataRow;
        }
        /// <summary>
        /// Searches the Part, then Bar, then Bundle table and returns the first match, so an id
        /// present in more than one table resolves to the part row. A negative id returns null
        /// without any lookup.
        /// </summary>
        private System.Data.DataRow FindProcessingRow(int pcs_ID)
        {
            if (pcs_ID < 0)
            {
                return null;
            }
            string empty = string.Empty;
            System.Data.DataRow dataRow = this.GetProcessingRow(pcs_ID, ProcessingType.Part, out empty);
            bool flag = dataRow != null;
            System.Data.DataRow result;
            if (flag)
            {
                result = dataRow;
            }
            else
            {
                dataRow = this.GetProcessingRow(pcs_ID, ProcessingType.Bar, out empty);
                bool flag2 = dataRow != null;
                if (flag2)
                {
                    result = dataRow;
                }
                else
                {
                    dataRow = this.GetProcessingRow(pcs_ID, ProcessingType.Bundle, out empty);
                    result = dataRow;
                }
            }
            return result;
        }
        /// <summary>
        /// Used to find the last workload for a resource on a day.
        /// </summary>
        /// <param name="rsc_ID">Resource ID</param>
        /// <param name="pastDate">DateTime</param>
        /// <param name="modifiedWorkload">Used to ignore this workload from results.</param>
        private NormeLin.Plm.Sequencing.Workload.Workload_Row GetLastWorkloadOfDay(int rsc_ID, System.DateTime pastDate, NormeLin.Plm.Sequencing.Workload.Workload_Row modifiedWorkload)
        {
            // Only the calendar date of the start is compared, so a workload that started on an
            // earlier day and runs into this day is not returned. modifiedWorkload is dereferenced
            // here and must not be null.
            System.Linq.IOrderedEnumerable<NormeLin.Plm.Sequencing.Workload.Workload_Row> orderedEnumerable = (from wkl in this._Workload_Table
                                                                                                            where wkl.RSC_ID.ToInt32(0) == rsc_ID && wkl.WKL_DATE_START.ToDateTime(true).Date == pastDate.Date && wkl.WKL_STA.ToInt32(0) == 1 && wkl.WKL_Validated.ToInt32(0) == 0 && wkl.WKL_ID.ToInt32(0) != modifiedWorkload.WKL_ID.ToInt32(0)
                                                                                                            orderby wkl.WKL_DATE_START.ToDateTime(true)
                                                                                                            select wkl);
            // Returns the latest-starting match, or null when the resource has no qualifying
            // workload that day.
            if (orderedEnumerable != null && orderedEnumerable.Count<NormeLin.Plm.Sequencing.Workload.Workload_Row>() > 0)
            {
                return orderedEnumerable.Last<NormeLin.Plm.Sequencing.Workload.Workload_Row>();
            }
            return null;
        }
        /// <summary>
        /// Keeps the stored duration and overwrites both start and end, so the workload is moved
        /// rather than resized. Returns the new end for chaining.
        /// </summary>
        private System.DateTime PlaceWorkload(NormeLin.Plm.Sequencing.Workload.Workload_Row wklRow, System.DateTime from)
        {
            int rsc_ID = wklRow.RSC_ID.ToInt32(0);
            wklRow.WKL_DATE_START = from;
            double duration = wklRow.WKL_DUR.ToDouble(0.0);
            double totalSeconds = this.AddNonWorkingTime(duration, rsc_ID, from);
            wklRow.WKL_DATE_END = from.AddSeconds(totalSeconds);
            return wklRow.WKL_DATE_END.ToDateTime(true);
        }
        /// <summary>
        /// Returns the duration plus any overnight gap. Day end is the resource's end-of-day work
        /// time on the date of from.
        /// </summary>
        private double AddNonWorkingTime(double timeInSeconds, int rsc_ID, System.DateTime from)
        {
            double result = timeInSeconds;
            DevComponents.Schedule.Model.WorkTime workTime = this._Data.ResourceDayEndWT(rsc_ID, from);
            System.DateTime dayDate = from.Date;
            dayDate = dayDate.AddHours((double)workTime.Hour);
            System.DateTime dayEnd = dayDate.AddMinutes((double)workTime.Minute);
            // Work ending exactly at day end is not extended. The gap is added at most once per
            // call, however long the duration.
            if (from.AddSeconds(result) > dayEnd)
            {
                System.DateTime nextDayStart = this._Data.ResourceNextDayStart(rsc_ID, from);
                // DateTime.MaxValue from the next-day lookup is treated as no further working day,
                // and the duration is returned unchanged.
                if (nextDayStart < System.DateTime.MaxValue)
                {
                    // The gap runs from whichever is later, day end or from. For example, from
                    // 16:00 with 3 hours, a 17:00 day end and an 08:00 next start adds 15 hours,
                    // giving 10:00. From 18:00 the gap counts from 18:00, so work begins at 08:00.
                    result += (nextDayStart - (from > dayEnd ? from : dayEnd)).TotalSeconds;
                }
            }
            return result;
        }
    }
}
