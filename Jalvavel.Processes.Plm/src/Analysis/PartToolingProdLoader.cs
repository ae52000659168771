/*
 * Loads production part-tooling rows for a company and a list of ids, and collapses rows that
 * carry heat data into one row per distinct combination of key columns. OnRun checks its
 * arguments, fetches a DataTable from Processing_Tooling_Factory, groups it with LINQ, turns the
 * groups back into a DataTable through PropertiesToDataTable, and wraps that table in the run
 * result. Progress is reported through OnStarted, OnInitializing and OnCompleted, and any
 * exception inside the load is logged and reported with OnAborted instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Production;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class PartToolingProdLoader : ApplicationProcess<PartToolingProdLoaderArgs, PartToolingProdLoaderResult>
    {

        private RunParam<PartToolingProdLoaderArgs, PartToolingProdLoaderResult> _param;

        public override string Name => "PartToolingProdLoader";

        public override string Text => "Loader Part Tooling Production";


        private DbCommand _cmd;

        /// <summary>
        /// When Cancel is set, logs the cancellation, cancels the pending SQL command if one is
        /// held in _cmd, raises OnCancelled and returns true so the caller can stop; otherwise
        /// returns false.
        /// </summary>
        private bool Cancelled()
        {
            if (Cancel)
            {
                OnLog(ValvoNia.Base.Enums.LogEventType.Error, Text + " Cancelled" , "");
                if (_cmd != null)
                {
                    OnLog(ValvoNia.Base.Enums.LogEventType.Info, "Canceling Sql Command",  "");
                    _cmd.Cancel();
                }

                OnCancelled("");
                return true;
            }

            return false;
        }

        private void SetupProgressBar()
        {
            // Resets the processed counter to zero before a new load starts.
            NbProcessed = 0;
        }

        protected override void OnRun(RunParam<PartToolingProdLoaderArgs, PartToolingProdLoaderResult> param)
        {
            // This check sits outside the try block, so missing arguments throw to the caller
            // rather than going through OnAborted.
            if (param.Args is null)
            {
                throw new ArgumentNullException(nameof(PartToolingProdLoaderArgs));
            }

            _param = param;

            List<Exception> error = null;
            DataTable _dtPtp = null;
            OnLog(ValvoNia.Base.Enums.LogEventType.Info, Text + " Deb", "");
            OnStarted(ValvoNia.Base.Traduction.TradWord("Loading..."));
            try
            {
                SetupProgressBar();


                ////////////////// Get Tree Part Tooling /////////////////
                OnInitializing(ValvoNia.Base.Traduction.TradWord("Get Production Part Tooling Data..."));
                // With no ids, nothing is queried, _dtPtp stays null and the result is created
                // with a null table.
                if (param.Args.AnalysisFilterObject.MultipleIds.Length > 0)
                {
                    DataTable _dt = Processing_Tooling_Factory.GetPartToolingMonitorWithHeatNumber(param.Args.CpyId, param.Args.AnalysisFilterObject.MultipleIds.ToList(), param.Args.AnalysisFilterObject.Level);

                    if (_dt != null && _dt.Rows.Count > 0)
                    {
                        if (_dt.Columns.Contains("RS_HEAT"))
                        {
                            // Disposes the fetched table when the block ends, so the grouping must
                            // be fully materialized inside it; PropertiesToDataTable does this by
                            // enumerating every group before the block exits.
                            using (DataTable dt = _dt)
                            {
                                // Rows whose key columns all match, RS_GUID_LIST included, become
                                // one output row: PRO_DSN_ID takes the minimum, FWS_QTY_ADJ,
                                // PAF_QTY and FWS_QTY_REJ are summed, and the non-blank RS_HEAT
                                // values are joined as a distinct, comma-separated list. For
                                // example, two rows with PRO_DSN_ID 12 and 9, PAF_QTY 3 and 4 and
                                // RS_HEAT H1 and H1 give 9, 7 and H1. The constructor arguments
                                // are positional, so their order must match PartToolingProdRes.
                                _dtPtp = dt
                                    .AsEnumerable()
                                    .GroupBy(dtRow => new { COM_ID = dtRow["COM_ID"].ToInt32(0), COM_NAM = dtRow["COM_NAM"].ToStringValue(null), PCE_ID = dtRow["PCE_ID"].ToInt32(0), PCE_NAM = dtRow["PCE_NAM"].ToStringValue(null), PCE_CHK = dtRow["PCE_CHK"].ToInt32(0), MEF_ID = dtRow["MEF_ID"].ToInt32(0), MEF_NAM = dtRow["MEF_NAM"].ToStringValue(null), TOL_ID = dtRow["TOL_ID"].ToInt32(0), TOL_NAM = dtRow["TOL_NAM"].ToStringValue(null), FWS_EXP = dtRow["FWS_EXP"].ToInt32(0), WS_ID = dtRow["WS_ID"].ToInt32(0), WS_NAM = dtRow["WS_NAM"].ToStringValue(null), ACT_WS_ID = dtRow["ACT_WS_ID"].ToInt32(0), ACT_WS_NAM = dtRow["ACT_WS_NAM"].ToStringValue(null), FWS_QTY = dtRow["FWS_QTY"].ToInt32(0), PCM_QTY_REJ = dtRow["PCM_QTY_REJ"].ToInt32(0), PCM_DAT_END = dtRow["PCM_DAT_END"].ToDateTimeNullable(), RS_GUID_LIST = dtRow["RS_GUID_LIST"].ToStringValue(null) }, dtRow => dtRow)
                                    .Select(
                                    groupRow => new PartToolingProdRes(
                                        groupRow.Key.COM_ID,
                                        groupRow.Key.COM_NAM,
                                        groupRow.Key.PCE_ID,
                                        groupRow.Key.PCE_NAM,
                                        groupRow.Key.PCE_CHK,
                                        groupRow.Key.MEF_ID,
                                        groupRow.Key.MEF_NAM,
                                        groupRow.Key.TOL_ID,
                                        groupRow.Key.TOL_NAM,
                                        groupRow.Key.FWS_EXP,
                                        groupRow.Key.WS_ID,
                                        groupRow.Key.WS_NAM,
                                        groupRow.Key.ACT_WS_ID,
                                        groupRow.Key.ACT_WS_NAM,
                                        groupRow.Key.PCM_DAT_END,
                                        groupRow.Min(dr => dr["PRO_DSN_ID"].ToInt32(0)),
                                        groupRow.Key.FWS_QTY,
                                        groupRow.Sum(dr => dr["FWS_QTY_ADJ"].ToDouble(0d)),
                                        groupRow.Sum(dr => dr["PAF_QTY"].ToInt32(0)),
                                        groupRow.Sum(dr => dr["FWS_QTY_REJ"].ToDouble(0d)),
                                        string.Join( ",", groupRow.Where(dr => !string.IsNullOrWhiteSpace(dr["RS_HEAT"].ToStringValue(null))).Select(dr => dr["RS_HEAT"].ToTrim()).Distinct()),
                                        string.Join(",", groupRow.Where(dr => !string.IsNullOrWhiteSpace(dr["RS_GUID_LIST"].ToStringValue(null))).Select(dr => SplitStringByColumn(dr)).Distinct()),
                                        groupRow.Key.RS_GUID_LIST
                                        )
                                ).PropertiesToDataTable()
                            ;
                            }
                        }
                        else
                        {
                            // Without an RS_HEAT column, the fetched table is passed through
                            // ungrouped, so its columns differ from those of the grouped output.
                            _dtPtp = _dt;
                        }
                    }
                    else
                    {
                        _dtPtp = _dt;
                    }

                }


                // A Result that the caller supplied is kept as is, and since Data has only a
                // private setter, the loaded table is then not attached to it.
                if (param.Result == null)
                {
                    param.Result = new PartToolingProdLoaderResult(_dtPtp);
                }

                if (error != null && error.Count > 0)
                {
                    param.Result.Exceptions = new List<Exception>(error);
                }

                OnLog(ValvoNia.Base.Enums.LogEventType.Info, Text + " Finished", "");
                OnCompleted(ValvoNia.Base.Traduction.TradWord("Finished"));
            }
            catch (Exception ex)
            {
                OnLog(ex, "Error " + Text + "...");
                OnAborted(ex);
            }
        }

        /// <summary>
        /// Returns the RS_GUID_LIST value as given by ToTrim; when it contains commas, empty
        /// entries are dropped and the remaining entries are trimmed, deduplicated and rejoined.
        /// For example, "a, b ,a,," becomes "a,b". Because RS_GUID_LIST is part of the grouping
        /// key, every row in a group yields the same string here, and Distinct in the caller leaves
        /// just one copy.
        /// </summary>
        private string SplitStringByColumn(DataRow dtRow)
        {
            var value = dtRow["RS_GUID_LIST"].ToTrim();

            if (!string.IsNullOrWhiteSpace(value) ){
                if (value.Contains(","))
                {
                    string[] strArray = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    IEnumerable<string> distinctPointsStrings = strArray.Select(str => str.Trim()).Distinct();

                    return string.Join(",", distinctPointsStrings);

                }
            }

            return value;
        }
    }
}
