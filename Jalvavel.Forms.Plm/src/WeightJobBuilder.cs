/*
 * Splits the quantities of phase view rows into job rows, keeping each job's summed piece weight
 * within a given limit, and writes a detail row for each slice of quantity placed in a job. The
 * public Build registers empty job and detail tables with one database and passes either the whole
 * list or one list per distinct description to the private Build. It then saves everything in one
 * call. The private Build fills the current job until the next piece no longer fits, then opens a
 * new job through prepareNewRow. The current job row, its CarJobRow and addedWeight are the state
 * these steps share.
 */
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.PhaseView;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm
{
    internal class WeightJobBuilder : IDisposable
    {
        /// <summary>
        /// Reports 0 to 95 while rows are processed, then 96 before saving and 100 at the end.
        /// </summary>
        public event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;

        int comId = -1;
        int startIncrement = 1;
        string prefix = "CARICO";

        NormeLin.SP_Database database;
        PhaseView_Table phaseViewTable;
        Job_Table jobTable;
        JobDet_Table jobDetTable;
        double jobWeight;
        Job_Row jobRow;
        double addedWeight;

        /// <summary>
        /// Keeps the detail rows created for one job row, so that their JOB_ID can follow the
        /// job's.
        /// </summary>
        class CarJobRow : IDisposable
        {
            Job_Row jobRow;
            List<JobDet_Row> jobDetTable;

            public CarJobRow(Job_Row jobRow)
            {
                this.jobRow = jobRow;
                this.jobRow.PropertyChanged += JobRow_PropertyChanged;
                jobDetTable = new List<JobDet_Row>();
            }

            public void AddJobDet(JobDet_Row jobDetRow)
            {
                jobDetTable.Add(jobDetRow);
            }

            public void Dispose()
            {
                if ((jobRow as Job_Row) != null)
                {
                    jobRow.PropertyChanged -= JobRow_PropertyChanged;
                    jobRow = null;
                }

                jobDetTable = null;
            }

            /// <summary>
            /// Copies a changed JOB_ID to every detail collected for this job, so the details keep
            /// pointing at the job whenever its JOB_ID is set again.
            /// </summary>
            void JobRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "JOB_ID")
                {
                    for (int i = 0; i < jobDetTable.Count; i++)
                    {
                        jobDetTable[i].JOB_ID = jobRow.JOB_ID;
                    }
                }
            }
        }
        CarJobRow carJobRow;
        List<CarJobRow> carJobRows;


        public WeightJobBuilder(PhaseView_Table phaseViewTable, int comId)
        {
            this.carJobRows = new List<CarJobRow>();
            this.phaseViewTable = phaseViewTable;
            this.comId = comId;
        }

        public void Build(double jobWeight, string prefix, int startIncrement, bool groupByDescription)
        {
            int progressValue = 0;
            int i = 0;

            OnProgressChanged(0, "Loading, please wait.");

            this.prefix = prefix;

            database = new NormeLin.SP_Database();

            jobTable = Job_Factory.GetById(-1);
            // Both tables are registered with the same database, so the single Save at the end
            // writes jobs and details together.
            database.Add(jobTable);

            jobDetTable = JobDet_Factory.GetById(-1);
            database.Add(jobDetTable);

            this.jobWeight = jobWeight;
            this.startIncrement = startIncrement;

            if (groupByDescription)
            {
                // RUN PER DESCRIPTION.
                foreach (var description in phaseViewTable.Select(r => Convert.ToString(r.DESCRIPTION)).Distinct())
                {
                    var filteredList = phaseViewTable.Where(r => Convert.ToString(r.DESCRIPTION) == description).ToList();

                    // progressValue and i are passed by ref, so progress keeps counting across
                    // groups against the full row count instead of restarting for each
                    // description.
                    Build(filteredList, ref progressValue, ref i, phaseViewTable.Count);
                } 
            }
            else
            {
                // RUN ALL LIST AT ONCE
                Build(phaseViewTable.ToList(), ref progressValue, ref i, phaseViewTable.Count);
            }

            OnProgressChanged(96, "Saving, please wait.");

            database.Save();

            OnProgressChanged(100, "Operation completed.");
        }


        /// <summary>
        /// Each call starts a fresh job, so every description group gets jobs of its own even when
        /// the previous job has capacity left. A group whose rows are all skipped still leaves one
        /// job without details.
        /// </summary>
        private void Build(List<PhaseView_Row> filteredList, ref int progressValue, ref int i, int total)
        {
            prepareNewRow();

            for (int j = 0; j < filteredList.Count; j++)
            {
                int count;
                double weightPer;
                int count2;

                weightPer = Convert.ToDouble(filteredList[j].PCE_PDS_ELEMENT);

                // Rows whose piece weight is zero, negative or above the limit get no details, but
                // they still advance progress.
                if (weightPer <= jobWeight && weightPer > 0.0)
                {
                    count = Convert.ToInt32(filteredList[j].QTY);

                    while (count > 0)
                    {
                        weightPer = Convert.ToDouble(filteredList[j].PCE_PDS_ELEMENT);

                        if (weightPer <= 0.0)
                        {
                            count2 = 0;
                        }
                        else
                        {
                            // Example: with a limit of 100, addedWeight 30, weightPer 25 and count
                            // 5, 70/25 truncates to 2. After two pieces addedWeight is 80 and
                            // count is 3. Next, 20/25 gives 0, which triggers a new job.
                            count2 = jobMaxStepCount(weightPer);
                            if (count2 > count)
                            {
                                count2 = count;
                            }
                        }
                        // When not even one piece fits in what remains, a new job is opened with
                        // addedWeight at zero. Because weightPer is at most jobWeight, at least
                        // one piece then fits, so the loop always reduces count. In the example,
                        // 100/25 gives 4, capped to the remaining 3.
                        if (count2 < 1)
                        {
                            prepareNewRow();

                            if (weightPer <= 0.0)
                            {
                                count2 = count;
                            }
                            else
                            {
                                count2 = jobMaxStepCount(weightPer);
                                if (count2 > count)
                                {
                                    count2 = count;
                                }
                            }
                        }

                        count -= count2;
                        AddJobDet(filteredList[j].DWG_ID, filteredList[j].ASS_ID, filteredList[j].PCE_ID, count2, weightPer);
                    }
                }

                i++;

                int p;

                // Scaled to 95 to leave room for the saving steps. The event fires only when the
                // rounded value changes.
                p = (int)Math.Round(((double)i / (double)total) * 95);

                if (progressValue != p)
                {
                    progressValue = p;
                    OnProgressChanged(progressValue, "Strike Off List Loading.");
                }
            }

        }

        public void Dispose()
        {
            // Disposing each CarJobRow removes its handler from its job row before the list is
            // dropped.
            if (carJobRows != null)
            {
                for (int i = 0; i < carJobRows.Count; i++)
                {
                    carJobRows[i].Dispose();
                    carJobRows[i] = null;
                }
                carJobRows = null;
            }
            this.database = null;
            this.phaseViewTable = null;
            this.jobTable = null;
            this.jobDetTable = null;
            this.jobWeight = 0;
            this.startIncrement = 0;
            this.prefix = null;
            this.jobRow = null;
            this.addedWeight = 0;
        }

        /// <summary>
        /// Whole pieces of weightPer that still fit in the job's remaining capacity, truncated
        /// toward zero. The caller only passes a weightPer above zero.
        /// </summary>
        private int jobMaxStepCount(double weightPer)
        {
            return (int)Math.Truncate((jobWeight - addedWeight) / weightPer);
        }


        private void prepareNewRow()
        {
            // NEW JOB ROW // 

            var jobRow = new Job_Row(jobTable.GetTable());

            // Names come from the prefix and a counter that keeps rising across groups and calls,
            // e.g. CARICO1, then CARICO2.
            jobRow.JOB_NAM = prefix + startIncrement.ToString();
            jobRow.COM_ID = comId;

            jobTable.NewRow(jobRow);

            this.jobRow = jobRow;
            this.addedWeight = 0;

            startIncrement++;

            // The tracker subscribes to this job row, and Dispose unsubscribes it.
            this.carJobRow = new CarJobRow(jobRow);
            carJobRows.Add(this.carJobRow);
        }
        private void AddJobDet(object dwgId, object assId, object pceId, int lanQty, double weightPer)
        {
            var jobDetRow = new JobDet_Row(this.jobDetTable.GetTable());
            jobDetRow.DWG_ID = dwgId;
            jobDetRow.ASS_ID = assId;
            jobDetRow.PCE_ID = pceId;
            jobDetRow.LAN_QTY = lanQty;
            // Copied now; the CarJobRow registered below updates it if the job's JOB_ID changes
            // later.
            jobDetRow.JOB_ID = this.jobRow.JOB_ID;

            this.jobDetTable.NewRow(jobDetRow);

            this.carJobRow.AddJobDet(jobDetRow);
            this.addedWeight += (lanQty * Convert.ToDouble(weightPer));

            // Guards the limit invariant: if the current job's total weight goes past jobWeight,
            // Build stops here and Save is never reached.
            if (addedWeight > jobWeight)
            {
                throw new Exception("Wrong Job Weight!");
            }
        }
        protected virtual void OnProgressChanged(int percentage, object state)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new System.ComponentModel.ProgressChangedEventArgs(percentage, state));
            }
        }
    }
}
