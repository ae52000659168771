/*
 * Computes the time bases of a workstation's OEE for one day as a background application process.
 * OnRun reads the workstation's schedule and resource ids and asks a ScheduleManager for that
 * day's intervals to fill To and Tr. It then calls LoadTn to sum booked durations over the
 * resulting window into Tn and Tu. Results go into param.Result, which is created afresh on each
 * run; exceptions are logged and reported through OnAborted instead of propagating.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using DlhSoft.Windows.Data;
using NormeLin;
using NormeLin.Plm.Ws;
using Jalvavel.Processes;
using ValvoNia.Base.Tools;
using ElnoRa.Data.Alridex.Plan.DataControl;
namespace ElnoRa.Data.Alridex.Analysis.WsOee
{
    public class WsOeeLoader : ApplicationProcess<WsOeeLoaderArgs, WsOeeLoaderResult>, IDisposable
    {
        #region overrides

        public override string Name => "WsOeeLoader";
        public override string Text => "Ws Oee Loader";
        #endregion overrides

        #region privates

        private RunParam<WsOeeLoaderArgs, WsOeeLoaderResult> param;
        private UnitConverter unitConverter;
        private DbCommand cmd;
        private ScheduleManager plannerManager;
        #endregion privates

        #region Constructor
        public WsOeeLoader()
        {
            unitConverter = new UnitConverter();
        }
        #endregion

        #region privates methods

        /// <summary>
        /// Returns the summed WS_PROG duration as Item1 and the WS_UNPROD duration as Item2 for the
        /// workstation between the two dates, in the units WSD_DUR is stored in; either value stays
        /// 0.0 when its group returns no row.
        /// </summary>
        private Tuple<double, double> LoadTn(int wsId, DateTime startDate, DateTime endDate)
        {
            string sql = null;
            DbCommand cmd = null;
            Tuple<double, double> ret = Tuple.Create(0.0, 0.0);
            DbDataReader r = null;

            sql = "select MUX_NAM, SUM(WSD_DUR) AS TDUR from WS_DAY WSD" +
            " INNER JOIN WS_BOOK ON WSD.WSB_INT = WS_BOOK.WSB_UX" +
            " INNER JOIN MORELATION REL ON WSD.MUX_INT = REL.MUX_INT" +
            " INNER JOIN MUNIVERSE MUN ON MUN.MUX_INT = REL.MUX_INT" +
            " INNER JOIN MACHINE MAC ON MAC.MCH_INT = WS_BOOK.PRC_INT" +
            " WHERE WS_BOOK.WS_ID = @WS_ID" +
            " AND WSD_DAT BETWEEN @STARTDATE AND @ENDDATE" +
            " AND MUX_NAM IN ('WS_PROG', 'WS_UNPROD')" +
            " AND (1 = WSD_HOT OR WS_BOOK.WSB_UX IS NOT NULL AND REL.SPID_TYP = 2)" +
            " GROUP BY MUX_NAM";

            // The dates and the id are bound as parameters rather than concatenated into the SQL
            // text.
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@STARTDATE",startDate);
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@ENDDATE",endDate);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@WS_ID",wsId);

            r = cmd.ExecuteReader();
            // Each row is matched by its name, so the group order does not matter; if no row
            // matches both values stay zero.
            try
            {
                while (r.Read())
                {
                    if (r[0].ToString() == "WS_PROG")
                        ret = Tuple.Create(r[1].ToDouble(), ret.Item2);
                    else if (r[0].ToString() == "WS_UNPROD")
                        ret = Tuple.Create(ret.Item1, r[1].ToDouble());
                }
            }
            finally
            {
                // The reader is disposed before its command, and both are disposed on a read
                // failure too; that failure then reaches OnRun's catch.
                r.Dispose();
                cmd.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Returns true after logging, cancelling the command held in the cmd field when one is
        /// set, and raising OnCancelled; returns false with no side effects when Cancel is not set.
        /// </summary>
        private bool CheckCancel()
        {
            if (Cancel)
            {
                OnLog(LogEventType.SpNotice, Text + " has been aborted", "");

                // If command is currently executing in query thread, we need to cancel process
                // in order to avoid lock full transaction
                if (cmd != null)
                {
                    OnLog(LogEventType.Explicit, "Database server is processing, we need to cancel command", "");
                    cmd.Cancel();
                }

                OnCancelled("");
                return true;
            }
            return false;
        }

        private void InitializeValues() 
        {
            NbProcessed = 0;
        }

        protected override void OnRun(RunParam<WsOeeLoaderArgs, WsOeeLoaderResult> param)
        {
            // Missing Args stops the run with an exception before any start event or log is
            // raised, unlike later failures, which the catch below handles.
            if (param.Args == null)
            {
                throw new ArgumentNullException("WsOeeLoaderArgs param : is null");
            }

            this.param = param;

            OnLog(LogEventType.Explicit, Text + " is running", "");
            OnStarted("Start loading".TradWord());

            try
            {
                DateTime startDate;
                DateTime endDate;
                OnInitializing("Init loading".TradWord());
                InitializeValues();
                param.Result = new WsOeeLoaderResult();
                startDate = param.Args.StartDate;
                endDate = param.Args.EndDate;
                // startDay, built from StartDate, selects the schedule day; startDate and endDate
                // keep the caller's window unless intervals are found below.
                DlhSoft.Windows.Data.Date startDay = new DlhSoft.Windows.Data.Date(startDate);
                DataTable dataTable = NormeLin.Plm.Ws.Ws_Factory.GetWsScheduleAndRscId(param.Args.WsId, param.Args.CpyId);
                int cmdId = -1;
                int rscId = -1;

                // Only the first row of the lookup is read; with no rows both ids stay -1 and the
                // fallback branch below runs.
                if (dataTable.Rows.Count > 0)
                {
                    cmdId = dataTable.Rows[0]["WS_CMD_ID"].ToInt32();
                }

                if (dataTable.Rows.Count > 0)
                {
                    rscId = dataTable.Rows[0]["WS_RSC_ID"].ToInt32();
                }

                // Both ids must be positive to query the schedule; a zero or -1 id takes the
                // fallback.
                if (rscId > 0 && cmdId > 0)
                {
                    using (plannerManager = new ScheduleManager(null, rscId))
                    {
                        plannerManager = new ScheduleManager(null, rscId);
                        // Intervals from the call with false set the SQL window and To: for
                        // example, 06:00-14:00 and 14:00-22:00 give a 06:00 to 22:00 window and To
                        // = 8 + 8 = 16 hours. With no intervals, To stays 0 and the caller's dates
                        // are kept.
                        var intervals = plannerManager.GetResourceDayInterval(rscId, cmdId, startDay, null, false);
                        if (intervals != null && intervals.Count > 0)
                        {
                            startDate = intervals.Start;
                            endDate = intervals.Finish;
                            param.Result.To = intervals.Sum(intv => intv.Duration.TotalHours);
                        }

                        // The same day queried with true gives Tr as the summed hours of its
                        // intervals; Tr stays 0 when none come back.
                        var requiredTime = plannerManager.GetResourceDayInterval(rscId, cmdId, startDay, null, true);
                        if (requiredTime != null && requiredTime.Count>0) 
                        {
                            param.Result.Tr = requiredTime.Sum(intv => intv.Duration.TotalHours);
                        }
                    }
                }
                else 
                {
                    // Without a schedule, To and Tr fall back to Tt, the result's default of 24
                    // hours.
                    param.Result.To = param.Result.Tt;
                    param.Result.Tr = param.Result.Tt;
                    param.Result.Tf = param.Result.Tt;
                }

                // Tf is set equal to Tr on both paths, so DO in the result evaluates to 1 whenever
                // Tr is non-zero.
                param.Result.Tf = param.Result.Tr;
                Tuple<double, double> os = LoadTn(param.Args.WsId, startDate, endDate);
                // Both sums are divided by 3600, so 28800 becomes Tn = 8.0; Tu takes the WS_UNPROD
                // sum the same way.
                param.Result.Tn = os.Item1 / 3600;
                param.Result.Tu = os.Item2 / 3600;
                OnLog(LogEventType.Explicit, Text + " job executed", "");
                OnCompleted("End loading".TradWord());
            }
            catch (Exception exc)
            {
                OnLog(exc, "The " + Text + " job thrown an exception");
                OnAborted(exc);
            }
        }

        /// <summary>
        /// Releases the base process first, then the planner manager left from the last run, if
        /// any, and drops the references to it and to the unit converter.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (plannerManager != null)
            {
                plannerManager.Dispose();
            }
            plannerManager = null;
            unitConverter = null;
        }

        #endregion privates methods

    }
}
