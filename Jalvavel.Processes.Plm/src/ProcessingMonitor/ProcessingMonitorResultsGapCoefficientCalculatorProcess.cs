/*
 * Recomputes a gap coefficient for every ws row. OnRun reads the ws rows with their gap dates and
 * raises each gap date to an optional DateTime passed as the run argument. It then loads the
 * processings and processing-monitor records from that date onward and stores the average
 * percentage by which monitored durations differ from estimated times. Each row is saved on its
 * own, a failing row is reverted and logged, and progress is reported after every row.
 */
namespace Jalvavel.Processes.Plm.ProcessingMonitor
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Plm.Feedback.Processing_Monitor;
    using NormeLin.Plm.Production;
    using NormeLin.Plm.Ws;

    public class ProcessingMonitorResultsGapCoefficientCalculatorProcess : ApplicationProcess
    {
        /// <summary>
        /// Progress state shared by OnRun and UpdateProgress: OnRun resets the counters and sets
        /// wsCount before the loop, and UpdateProgress divides by it.
        /// </summary>
        private int wsCount;
        private int processedWsCount;
        private int lastProgress;

        public override string Name
        {
            get
            {
                return "Processing Monitor's Results Gap Coefficient Calculator";
            }
        }

        public override string Text
        {
            get
            {
                return "Processing Monitor's Results Gap Coefficient Calculator";
            }
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            // MinValue sets no lower bound, so stored gap dates are used unchanged when the
            // argument is not a DateTime.
            DateTime gapDateFilter = DateTime.MinValue;
            this.processedWsCount = 0;
            this.lastProgress = 0;
            if (param != null && (param.Args is DateTime) == true)
            {
                gapDateFilter = (DateTime)param.Args;
            }

            SP_DataTable wsDataTable = Ws_Factory.GetWsWithGapInfo();
            Ws_Table ws = new Ws_Table(wsDataTable);
            Ws_Row wsRow = null;
            this.wsCount = wsDataTable.Rows.Count;
            SP_Database database = new SP_Database();
            // Registering the ws table lets database.Save persist the WS_GAP_DATE and WS_GAP
            // values written to its rows.
            database.Add(ws);
            foreach (DataRow wsRowTmp in wsDataTable.Rows)
            {
                try
                {
                    int wsId = wsRowTmp["WS_ID"].ToInt32(0);
                    wsRow = ws.FindPrimaryKey((object)wsId);
                    if (wsRow == null)
                    {
                        this.OnLog(LogEventType.Warning, string.Format("Ws with  WS_ID = {0} not found", (object)wsId), "");
                        // continue still runs the finally block, so a missing row still counts
                        // toward progress.
                        continue;
                    }
                    DateTime wsGapDate = wsRowTmp["WS_GAP_DATE"].ToDateTime(true);
                    // A gap date earlier than the run argument is moved up to it and written back
                    // to the row, so the saved date matches the window used for the query.
                    if (wsGapDate < gapDateFilter)
                    {
                        wsGapDate = gapDateFilter;
                        wsRow.WS_GAP_DATE = (object)wsGapDate;
                    }
                    Processing_Monitor_Table processingMonitorTable = Processing_Monitor_Factory.GetAllProcessingMonitorForGapComputation(wsGapDate, wsId);
                    // With no monitor records since the gap date, WS_GAP keeps its previous value.
                    if (processingMonitorTable.Count > 0)
                    {
                        Processing_Table processingTable = Processing_Factory.GetProcessingTableForGapComputationByWsId(wsGapDate, wsId);
                        using (SP_Database transaction = new SP_Database())
                        {
                            transaction.Add(processingTable);
                            transaction.Add(processingMonitorTable);
                            // This relation joins monitor rows to processings on PROCESSING_ID;
                            // ComputeGapCoefficient reads children by the name PROCESSING_PROS, so
                            // the two names must match.
                            transaction.AddDependency(processingMonitorTable, new string[1]
                            {
                              "PROCESSING_ID"
                            }, processingTable, new string[1]
                            {
                              "PROCESSING_ID"
                            }, "PROCESSING_PROS");
                            double gap_coeff = this.ComputeGapCoefficient(processingTable);
                            wsRow.WS_GAP = (object)gap_coeff;
                        }
                    }
                    // Saving inside the loop means a later failing ws does not discard results
                    // already stored for earlier ones.
                    database.Save();
                }
                catch (Exception ex)
                {
                    // Reverts pending changes on the underlying data row of the failed ws before
                    // the warning is logged.
                    wsRowTmp.RejectChanges();
                    this.OnLog(LogEventType.Warning, string.Format("Problem on  ws computation.\n  Ws name {0}.\n  Ws id {1}\n  {2}", wsRow != null ? (object)wsRow.WS_NAM.ToString() : (object)null, wsRow != null ? new int?(wsRow.WS_ID.ToInt32(0)) : new int?(), ex), "");
                }
                finally
                {
                    this.UpdateProgress();
                }
            }
        }

        private void UpdateProgress()
        {
            int num = 0;
            this.processedWsCount++;
            if (this.wsCount > 0)
            {
                // Math.Round rounds halves to even by default: 1 of 8 gives 12.5, reported as 12,
                // and 3 of 8 gives 37.5, reported as 38.
                num = (int)Math.Round((double)this.processedWsCount / (double)this.wsCount * 100.0);
            }
            // An event is raised only when the whole-number percentage changes, so long runs do
            // not report every row.
            if (this.lastProgress != num)
            {
                string text = string.Format("{0} ws(s) on {1} proceeded ({2}%)", (object)this.processedWsCount, (object)this.wsCount, (object)num);
                if (num == 100)
                    text = Traduction.TradWord("Finished");
                this.OnProgressChanged(num, text, (object)null);
                this.lastProgress = num;
            }
        }

        private double ComputeGapCoefficient(Processing_Table processings)
        {
            if (processings == null)
                throw new ArgumentNullException(nameof(processings), "processings");
            if (processings.Count == 0)
                return 0.0;
            // A ConcurrentBag is needed because Parallel.ForEach adds values from several threads.
            ConcurrentBag<double> estimatedRealValueList = new ConcurrentBag<double>();
            Parallel.ForEach((IEnumerable<Processing_Row>)processings, processingRow =>
            {
                double num1 = processingRow.PCS_TIM_EST.ToDouble(0.0);
                // Processings with a zero estimate are skipped to avoid dividing by zero.
                if (num1 != 0.0)
                {
                    foreach (Processing_Monitor_Row processingMonitorRow in ((Row)processingRow).GetChildRows<Processing_Monitor_Row>("PROCESSING_PROS"))
                    {
                        double num2 = processingMonitorRow.PCM_DUR.ToDouble(0.0);
                        // The deviation is a percentage of the estimate: an estimate of 50 with a
                        // duration of 60 gives 20, and a duration of 40 gives -20.
                        estimatedRealValueList.Add((num2 - num1) / num1 * 100.0);
                    }
                }
            });
            // Two deviations of 20 and -20 average to 0; when no processing had a usable estimate,
            // the coefficient is also 0.
            if (estimatedRealValueList.Count > 0)
                return ParallelEnumerable.Average(ParallelEnumerable.AsParallel<double>((IEnumerable<double>)estimatedRealValueList));
            return 0.0;
        }
    }
}
