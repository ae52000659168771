/*
 * Builds IFeedbackCslAlarmAndMessageSummary objects that hold alarm and message counts per
 * workstation for an analysis period. With a row, the object reference comes from MapperHelper,
 * and the workstation id and counts are read from the row. With no row but forceCreation set, a
 * new summary is made with forcedWsId and zero counts. The list overload maps each row through the
 * single-row method.
 */
using NormeLin.Base.Providers.Mappers;
using Jalvavel.Logic.Objects.Analysis;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Providers.Mappers.Analysis
{
    internal static class FeedbackCslAlarmAndMessageSummaryMapper
    {
        #region Static Methods 
        internal static class ToPoco
        {
            /// <summary>
            /// With no row and no forceCreation the result is null. For example, a null row with
            /// forceCreation true and forcedWsId 12 gives WorkstationId 12, AlarmCount 0 and
            /// MessageCount 0.
            /// </summary>
            internal static IFeedbackCslAlarmAndMessageSummary FeedbackCslAlarmAndMessagesSummary(DataRow dataRow,
                    IAnalysisPeriod analysisPeriod,
                    bool forceCreation = false,
                    int forcedWsId = -1)
            {
                IFeedbackCslAlarmAndMessageSummary theObj = null;
                if (dataRow != null || forceCreation)
                {
                    theObj = dataRow != null ? MapperHelper.GetLogicObjectReference<FeedbackCslAlarmAndMessageSummary>(dataRow.ToSpRow()) : new FeedbackCslAlarmAndMessageSummary();

                    // ToInt32 is given -1 here, the same value that forcedWsId defaults to.
                    theObj.WorkstationId = dataRow != null ? dataRow[TAlarmAndMessageSummaryFields.WORKSTATION_REF].ToInt32(-1) : forcedWsId;
                    theObj.AnalysisPeriod = analysisPeriod;
                    theObj.AlarmCount = dataRow != null ? dataRow[TAlarmAndMessageSummaryFields.ALARM_COUNT].ToInt32() : 0;
                    theObj.MessageCount = dataRow != null ? dataRow[TAlarmAndMessageSummaryFields.MESSAGE_COUNT].ToInt32() : 0;
                }

                return theObj;
            }

            /// <summary>
            /// A null collection gives null. Rows taken from a DataRowCollection are never null, so
            /// this overload never uses forcedWsId, and the result has one entry per row.
            /// </summary>
            internal static List<IFeedbackCslAlarmAndMessageSummary> FeedbackCslAlarmsAndMessagesSummary(DataRowCollection dataRows, IAnalysisPeriod analysisPeriod, bool forceCreation = false, int forcedWsId = -1)
            {
                if (dataRows != null)
                {
                    // DataRowCollection is not generic, so its rows are copied into a
                    // List<DataRow> before the LINQ Select.
                    var theList = new List<DataRow>();
                    foreach (DataRow d in dataRows)
                    {
                        theList.Add(d);
                    }

                    return theList.Select(dataRow => FeedbackCslAlarmAndMessagesSummary(dataRow, analysisPeriod,
                                forceCreation, forcedWsId)).ToList();
                }
                return null;
            }
        }
        #endregion Static Methods
    }
}
