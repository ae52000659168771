/*
 * Computes a total time for each id in a list and returns a dictionary from id to time as the run
 * result. For each id it loads production data, adds an aggregate read from a fabjob table to the
 * result of a TimeCalculationProcess, and reports progress. When SaveMode is false, one
 * dataset-mode database is created in Init, cleared before each id, saved after it, and disposed
 * at the end. Any exception is logged and aborts the whole run.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.FabjobPi;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.TimeCalculation
{
    public class MultiTimeCalcProcess : ApplicationProcess
    {
        public override string Name
        {
            get { return abc.lch(55113); }
        }
        public override string Text
        {
            get { return abc.lch(55123); }
        }
        public List<int> MefIds { get; private set; }
        public bool SaveMode { get; private set; }
        /// <summary>
        /// Created only when SaveMode is false and null otherwise; every use checks for null.
        /// </summary>
        private SP_Database _dbs = null;

        public MultiTimeCalcProcess(List<int> mefIds, bool saveMode = true)
        {
            MefIds = mefIds;
            TradStatus = false;
            SaveMode = saveMode;
        }

        /// <summary>
        /// Runs before the loop. It resets the processed counter and, when not saving, creates the
        /// database that is reused for every id.
        /// </summary>
        private void Init()
        {
            NbProcessed = 0;
            if (SaveMode == false)
            {
                _dbs = new SP_Database();
                _dbs.DataSetMode = true;
            }
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(LogEventType.Transaction, Text + abc.lch(55140));
            OnStarted(Core.Base.Traduction.TradWord(abc.lch(55158)));

            try
            {
                OnInitializing(Core.Base.Traduction.TradWord(abc.lch(55045)));
                if (MefIds == null)
                    throw new ArgumentNullException(abc.lch(55084));
                Init();

                // Fetched once for all ids. If it is null, no work-station list is passed and only
                // the time-calculation result is counted.
                var fabTable = FabjobPi_Factory.GetByMefIds(MefIds.ToArray());
                var results = new Dictionary<int, double>();

                // With an empty list, param.Result is never assigned.
                if (MefIds.Count > 0)
                {
                    NbTotal = MefIds.Count;
                    foreach (var mefId in MefIds)
                    {
                        if (_dbs != null)
                        {
                            // Clearing before each id keeps the previous id's rows out of this
                            // id's save.
                            _dbs.Clear();
                            _dbs.dbcExecAfterLastTable.Clear();
                        }

                        var processManager = new ProcessProductionManager(mefId, _dbs, new HanchAutoMarkManager());
                        processManager.Clear();
                        processManager.Load();

                        // Ids without a fabjob row get no entry in results and don't advance
                        // NbProcessed, so the final count can stay below NbTotal.
                        if (processManager.ProcessProductionData.FabjobRow != null)
                        {
                            // Starts at zero so the two additions below accumulate. For example,
                            // 12.5 from the table plus 30 from the calculation stores 42.5.
                            results[mefId] = 0.0;
                            List<int> wslist = null;
                            if (fabTable != null)
                            {
                                // Holds this id's distinct work-station ids, skipping null and
                                // DBNull values.
                                wslist = fabTable
                                    .Where((pi) => pi.MEF_ID.ToInt32() == mefId && !pi.WS_ID.IsNullOrDbNull())
                                    .Select((pi) => pi.WS_ID.ToInt32())
                                    .Distinct().ToList();
                                // Adds an aggregate computed over table rows filtered by this id
                                // and the Welding value.
                                results[mefId] += fabTable
                                    .GetTable()
                                    .Compute(abc.lch(55075), String.Format(abc.lch(54991), mefId, (int)FabjobPi_Row.eMDT_WSC.Welding)).ToDouble();
                            }
                            TimeCalculationProcess calcProcess = new TimeCalculationProcess(mefId, processManager, wslist);
                            results[mefId] += (double)calcProcess.Run();
                            OnProgressChanged(-1, string.Format(abc.lch(60279), processManager.ProcessProductionData.FabjobRow.MEF_NAM.ToStringValue(mefId.ToString()), ++NbProcessed, NbTotal), null);
                        }
                        // Saves after every id, even one with no fabjob row.
                        if (_dbs != null)
                            _dbs.Save();
                    }

                    param.Result = results;
                }

                OnLog(LogEventType.Transaction, Text + abc.lch(60185));
                OnCompleted(Core.Base.Traduction.TradWord(abc.lch(60196)));
            }
            catch (Exception err)
            {
                OnLog(err, abc.lch(60216) + Text + abc.lch(59970));
                OnAborted(err);
            }
            finally
            {
                // Errors from disposal are logged, not rethrown.
                if (_dbs != null)
                    try { _dbs.Dispose(); } catch (Exception err1) { OnLog(err1); }
            }
        }

        /// <summary>
        /// Releases base resources first, then the database if one was created, logging any
        /// failure.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (_dbs != null)
                try { _dbs.Dispose(); } catch (Exception err) { OnLog(err); }
        }

    }
}
