/*
 * Holds one summary row of a weekly scheduling grid, keeping capacity, used, realised and
 * subcontractor time for four weeks in parallel arrays where index 0 to 3 backs the W1 to W4
 * properties. At construction the weeks' capacities are read from the capacity table, and any week
 * with no stored row takes the default capacity and is flagged as default. Editing a week's
 * possible time writes the value into that week's table row, creating one if needed, while
 * SetDefaultValue reverts a week and removes its row. Every edit to a week reruns
 * ValidatedUsedTime, which recomputes that week's exceeded flags. The single FbkTypCapacityRow
 * field is shared scratch that each lookup overwrites, so the last row looked up or created is the
 * one DeleteFbkTypCapacityRow acts on.
 */
using System.Linq;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Feedback.FbkTypCapacity;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public class SchedulingSummaryRow : SchedulingBaseRow
    {
        /// <summary>
        /// Type id of this summary row, used both as FDB_TYP_ID and in every capacity table filter.
        /// </summary>
        private int idSummaryRow;
        /// <summary>
        /// Capacity per week, slot i matching the i-th week key of weeksToolTips; all week arrays
        /// below have four slots, so every index passed to them must be 0 to 3.
        /// </summary>
        private double[] standardCapacity;
        private double[] usedTime;
        private bool[] usedTimeExceeded;
        private double[] realisedTime;
        private bool[] realisedTimeExceeded;
        private double[] subContractorTime;
        private bool[] subContractorTimeExceeded;
        /// <summary>
        /// Capacity used for a week that has no stored row, both at load and in SetDefaultValue.
        /// </summary>
        private int defaultCapacity;
        /// <summary>
        /// True for a week whose capacity came from defaultCapacity rather than a table row;
        /// cleared once a capacity is written to the table.
        /// </summary>
        private bool[] isDefaultCapacity;
        private string processingTime;
        private FbkTypCapacity_Table FbkTypCapacityTable;
        /// <summary>
        /// Scratch reference overwritten by each lookup or row creation, and the row
        /// DeleteFbkTypCapacityRow removes.
        /// </summary>
        private FbkTypCapacity_Row FbkTypCapacityRow;
        /// <summary>
        /// Week keys in sorted order give the week for each array index through ElementAt, and the
        /// values are passed to the base constructor.
        /// </summary>
        private SortedDictionary<WeekNumber, string> weeksToolTips = new SortedDictionary<WeekNumber, string>();

        /// <summary>
        /// A constant -1, the same for every summary row.
        /// </summary>
        public override object ID { get { return -1; } }
        public override object FDB_TYP_ID { get { return idSummaryRow; } }
        public override object FDB_TYP_ID2 { get { return idSummaryRow; } }

        public override object ProcessingTime
        {
            get
            {
                return processingTime;
            }
            set
            {
                // A null value throws NullReferenceException here, since ToString is called on it
                // directly.
                processingTime = value.ToString();
                OnPropertyChanged("ProcessingTime");
            }
        }

        public override object W1PossibleTime
        {
            // The capacity is formatted through Helper from the raw double kept in
            // standardCapacity.
            get
            {
                return Helper.GetDurationFromOptionTimeSpanOrDouble(standardCapacity[0]);
            }
            set
            {
                // The converted value is compared with the stored one, so setting an unchanged
                // capacity skips validation, the table write and the notification.
                if (Helper.SetDurationFromOption(value) != standardCapacity[0])
                {
                    standardCapacity[0] = Helper.SetDurationFromOption(value);
                    ValidatedUsedTime(0);
                    // Writes the new capacity into this week's table row, which also clears the
                    // week's default flag.
                    SetWeekFbkTypCapcity(0, Helper.SetDurationFromOption(value));
                    // Only AvailableTime is notified, because it is derived from the capacity and
                    // so changes with it.
                    OnPropertyChanged("W1AvailableTime");
                }
            }
        }

        public override object W1UsedTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(usedTime[0]);
            }
            set
            {
                // Only the value and the exceeded flags change; no property change is raised here.
                usedTime[0] = value.ToDouble();
                ValidatedUsedTime(0);
            }
        }

        public override object W1RealisedTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(realisedTime[0]);
            }
            set
            {
                realisedTime[0] = value.ToDouble();
                ValidatedUsedTime(0);
            }
        }
        public override object W1AvailableTime
        {
            get
            {
                // Available time is capacity minus used minus subcontractor time; for example 40 -
                // 25 - 10 gives 5, and it goes negative when the week is overbooked.
                return Helper.GetDurationFromOptionStringEmpty(standardCapacity[0] - usedTime[0] - subContractorTime[0]);
            }
        }
        public override object W1SubContractorTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(subContractorTime[0]);
            }
            set
            {
                subContractorTime[0] = value.ToDouble();
                ValidatedUsedTime(0);
            }
        }


        public override object W2PossibleTime
        {
            get
            {
                return Helper.GetDurationFromOptionTimeSpanOrDouble(standardCapacity[1]);
            }
            set
            {
                if (Helper.SetDurationFromOption(value) != standardCapacity[1])
                {
                    standardCapacity[1] = Helper.SetDurationFromOption(value);
                    ValidatedUsedTime(1);
                    SetWeekFbkTypCapcity(1, Helper.SetDurationFromOption(value));
                    OnPropertyChanged("W2AvailableTime");
                }
            }
        }

        public override object W2UsedTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(usedTime[1]);
            }
            set
            {
                usedTime[1] = value.ToDouble();
                ValidatedUsedTime(1);
            }
        }

        public override object W2RealisedTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(realisedTime[1]);
            }
            set
            {
                realisedTime[1] = value.ToDouble();
                ValidatedUsedTime(1);
            }
        }
        public override object W2AvailableTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty((standardCapacity[1] - usedTime[1]) - subContractorTime[1]);
            }
        }
        public override object W2SubContractorTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(subContractorTime[1]);
            }
            set
            {
                subContractorTime[1] = value.ToDouble();
                ValidatedUsedTime(1);
            }
        }
        public override object W3PossibleTime
        {
            get
            {
                return Helper.GetDurationFromOptionTimeSpanOrDouble(standardCapacity[2]);
            }
            set
            {

                if (Helper.SetDurationFromOption(value) != standardCapacity[2])
                {
                    standardCapacity[2] = Helper.SetDurationFromOption(value);
                    ValidatedUsedTime(2);
                    SetWeekFbkTypCapcity(2, Helper.SetDurationFromOption(value));
                    OnPropertyChanged("W3AvailableTime");
                }
            }
        }
        public override object W3UsedTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(usedTime[2]);
            }
            set
            {
                usedTime[2] = value.ToDouble();
                ValidatedUsedTime(2);
            }
        }
        public override object W3RealisedTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(realisedTime[2]);
            }
            set
            {
                realisedTime[2] = value.ToDouble();
                ValidatedUsedTime(2);
            }
        }
        public override object W3AvailableTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty((standardCapacity[2] - usedTime[2]) - subContractorTime[2]);
            }
        }
        public override object W3SubContractorTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(subContractorTime[2]);
            }
            set
            {
                subContractorTime[2] = value.ToDouble();
                ValidatedUsedTime(2);
            }
        }
        public override object W4PossibleTime
        {
            get
            {
                return Helper.GetDurationFromOptionTimeSpanOrDouble(standardCapacity[3]);
            }
            set
            {

                if (Helper.SetDurationFromOption(value) != standardCapacity[3])
                {
                    standardCapacity[3] = Helper.SetDurationFromOption(value);
                    ValidatedUsedTime(3);
                    SetWeekFbkTypCapcity(3, Helper.SetDurationFromOption(value));
                    OnPropertyChanged("W4AvailableTime");
                }
            }
        }
        public override object W4UsedTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(usedTime[3]);
            }
            set
            {
                usedTime[3] = value.ToDouble();
                ValidatedUsedTime(3);
            }
        }
        public override object W4RealisedTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(realisedTime[3]);
            }
            set
            {
                realisedTime[3] = value.ToDouble();
                ValidatedUsedTime(3);
            }
        }

        public override object W4AvailableTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty((standardCapacity[3] - usedTime[3]) - subContractorTime[3]);
            }
        }
        public override object W4SubContractorTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(subContractorTime[3]);
            }
            set
            {
                subContractorTime[3] = value.ToDouble();
                ValidatedUsedTime(3);
            }
        }
        /// <summary>
        /// These getters return the arrays themselves, so a caller sees later flag changes and can
        /// also change the arrays.
        /// </summary>
        public bool[] IsDefaultValue => isDefaultCapacity;
        public bool[] UsedTimeExceeded => usedTimeExceeded;
        public bool[] RealisedTimeExceeded => realisedTimeExceeded;
        public bool[] SubContractorTimeExceeded => subContractorTimeExceeded;
        /// <summary>
        /// Filter string selecting records of this row's type id, the same text as JoinExpression.
        /// </summary>
        public override string LateLoadingJoinExpression => $"FDB_TYP_ID = {FDB_TYP_ID}";
        public override string JoinExpression => $"FDB_TYP_ID = {FDB_TYP_ID}";

        public override object EstimatedTime
        {
            // The getter reads only EstimatedTimeSeconds, so a value passed to the setter goes to
            // the base and is not what this getter returns.
            get => SchedulingBaseRow.GetFormattedTime(EstimatedTimeSeconds);
            set => base.EstimatedTime = value;
        }

        /// <summary>
        /// Raw seconds behind EstimatedTime; a caller sets this to change the displayed estimate.
        /// </summary>
        public double EstimatedTimeSeconds { get; set; }

        public override object TimeToScheduling
        {
            // Formatted from TimeToSchedulingSeconds, in the same way as EstimatedTime.
            get => SchedulingBaseRow.GetFormattedTime(TimeToSchedulingSeconds);
            set => base.TimeToScheduling = value;
        }
        public double TimeToSchedulingSeconds { get; set; }

        public override object ScheduledTime
        {
            // Formatted from ScheduledTimeSeconds, in the same way as EstimatedTime.
            get => SchedulingBaseRow.GetFormattedTime(ScheduledTimeSeconds);
            set => base.ScheduledTime = value;
        }

        public double ScheduledTimeSeconds { get; set; }

        /// <summary>
        /// The tool tip values are handed to the base, while the keys give the week and year for
        /// each array index.
        /// </summary>
        public SchedulingSummaryRow(int fbkTypId, FbkTypCapacity_Table fbkTypCapacityTable, int defaultCapacity, SortedDictionary<WeekNumber, string> weeksToolTips) :
            base(weeksToolTips.Values.ToArray())
        {
            this.idSummaryRow = fbkTypId;
            this.standardCapacity = new double[4];
            this.FbkTypCapacityTable = fbkTypCapacityTable;
            this.subContractorTimeExceeded = new bool[4];

            // weeksToolTips has to be assigned before LoadFbkTypCapacity runs, because the load
            // loop iterates over its keys.
            this.weeksToolTips = weeksToolTips;

            this.realisedTime = new double[4];
            this.usedTimeExceeded = new bool[4];
            this.subContractorTime = new double[4];
            this.realisedTimeExceeded = new bool[4];
            this.isDefaultCapacity = new bool[4];
            // All arrays must exist before the load, which writes standardCapacity and
            // isDefaultCapacity.
            this.usedTime = new double[4];

            this.defaultCapacity = defaultCapacity;

            LoadFbkTypCapacity();

            ERROR_CODE = -1;
        }

        private void LoadFbkTypCapacity()
        {
            // Each week key is looked up in turn; a dictionary with more than four entries would
            // index past the four-slot arrays.
            for (int i = 0; i < weeksToolTips.Count; i++)
            {

                // The filter matches on type id, week number and year, so a capacity is only taken
                // from a row for the exact same week of the same year.
                FbkTypCapacityRow = FbkTypCapacityTable.SelectFirst("FDB_TYP_ID = " + idSummaryRow + " AND FBT_WEEK = "
                    + weeksToolTips.ElementAt(i).Key.Number + " AND FBT_YEAR = " + weeksToolTips.ElementAt(i).Key.Year);

                if (FbkTypCapacityRow != null)
                {
                    // A stored row wins; for example a row with FBT_DUR 32 gives capacity 32 with
                    // the default flag left false.
                    this.standardCapacity[i] = FbkTypCapacityRow.FBT_DUR.ToDouble();
                }
                else
                {
                    this.standardCapacity[i] = this.defaultCapacity;
                    this.isDefaultCapacity[i] = true;
                }
            }
        }

        /// <summary>
        /// Looks up this week's row, creates one when none exists, then stores the capacity in
        /// FBT_DUR.
        /// </summary>
        private void SetWeekFbkTypCapcity(int index, double value)
        {
            FbkTypCapacityRow = FbkTypCapacityTable.SelectFirst("FDB_TYP_ID = " + idSummaryRow + " AND FBT_WEEK = "
                + weeksToolTips.ElementAt(index).Key.Number + " AND FBT_YEAR = " + weeksToolTips.ElementAt(index).Key.Year);

            // NewFbkTypCapacityRow assigns the new row to FbkTypCapacityRow, which the duration is
            // then written to.
            if (FbkTypCapacityRow == null)
                NewFbkTypCapacityRow(index);

            if (FbkTypCapacityRow != null)
                FbkTypCapacityRow.FBT_DUR = value;

            // Once a value is written to the table, the week no longer counts as default.
            isDefaultCapacity[index] = false;
        }

        /// <summary>
        /// Builds a row against the table's data table, sets its key fields from the week at index
        /// and this row's id, and adds it through NewRow.
        /// </summary>
        private void NewFbkTypCapacityRow(int index)
        {
            FbkTypCapacityRow = new FbkTypCapacity_Row(FbkTypCapacityTable.GetDataTable());
            FbkTypCapacityRow.FBT_WEEK = weeksToolTips.ElementAt(index).Key.Number;
            FbkTypCapacityRow.FDB_TYP_ID = idSummaryRow;
            FbkTypCapacityRow.FBT_YEAR = weeksToolTips.ElementAt(index).Key.Year;
            FbkTypCapacityTable.NewRow(FbkTypCapacityRow);
        }

        /// <summary>
        /// Recomputes the three exceeded flags of one week against its capacity; with capacity 40,
        /// used 32 and subcontractor 10 the sum 42 sets usedTimeExceeded, while realised 41 sets
        /// realisedTimeExceeded.
        /// </summary>
        private void ValidatedUsedTime(int index)
        {
            // Used time is checked together with subcontractor time, while the other two flags
            // compare a single value against capacity.
            if ((usedTime[index] + subContractorTime[index]) > standardCapacity[index])
            {
                usedTimeExceeded[index] = true;
            }
            else
            {
                usedTimeExceeded[index] = false;
            }

            // Strictly greater, so a realised time exactly equal to the capacity is not flagged.
            if (realisedTime[index] > standardCapacity[index])
            {
                realisedTimeExceeded[index] = true;
            }
            else
            {
                realisedTimeExceeded[index] = false;
            }

            if (subContractorTime[index] > standardCapacity[index])
            {
                subContractorTimeExceeded[index] = true;
            }
            else
            {
                subContractorTimeExceeded[index] = false;
            }
        }

        /// <summary>
        /// Reverts the week at index to the default capacity, flags it as default and revalidates
        /// before the stored row is deleted.
        /// </summary>
        protected internal void SetDefaultValue(int index)
        {
            standardCapacity[index] = defaultCapacity;
            isDefaultCapacity[index] = true;
            // Validation runs against the new capacity so that the flags match the restored
            // default.
            ValidatedUsedTime(index);
            // The row removed here is the stored capacity row of the week at index, if one exists.
            FbkTypCapacityRow = FbkTypCapacityTable.SelectFirst("FDB_TYP_ID = " + idSummaryRow + " AND FBT_WEEK = "
                + weeksToolTips.ElementAt(index).Key.Number + " AND FBT_YEAR = " + weeksToolTips.ElementAt(index).Key.Year);
            if (FbkTypCapacityRow != null)
                DeleteFbkTypCapacityRow();

            // Both names are built from the index; for example index 2 gives W3AvailableTime and
            // W3PossibleTime.
            OnPropertyChanged("W" + (index + 1) + "AvailableTime");
            OnPropertyChanged("W" + (index + 1) + "PossibleTime");

        }

        /// <summary>
        /// Removes whichever row FbkTypCapacityRow last pointed to and clears the field, so a
        /// second call does nothing.
        /// </summary>
        protected internal void DeleteFbkTypCapacityRow()
        {
            if (FbkTypCapacityRow != null)
            {
                FbkTypCapacityTable.Remove(FbkTypCapacityRow);
                FbkTypCapacityRow = null;
            }
        }

        /// <summary>
        /// Used time minus capacity without subcontractor time; used 45 against capacity 40 gives
        /// 5, and a negative result means spare capacity.
        /// </summary>
        public double GetUseTimeExceededDelta(int index)
        {
            return usedTime[index] - standardCapacity[index];
        }

        /// <summary>
        /// Realised time minus capacity; a positive result is how far realised time exceeds the
        /// capacity.
        /// </summary>
        public double GetWeekExceededRealisedTimeDelta(int index)
        {
            return realisedTime[index] - standardCapacity[index];
        }

        /// <summary>
        /// Subcontractor time minus capacity, matching the comparison behind
        /// subContractorTimeExceeded.
        /// </summary>
        public double GetWeekExceededSubContractorTimeDelta(int index)
        {
            return subContractorTime[index] - standardCapacity[index];
        }
    }
}
