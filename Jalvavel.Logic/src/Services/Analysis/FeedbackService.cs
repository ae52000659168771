using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Analysis;
using ZalneBex.Enums.Analysis;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Services.Analysis
{
    /// <summary>
    /// Alarm and message analysis for workstations, by count, by time and by type, over periods or
    /// against another workstation.
    /// </summary>
    public interface IFeedbackCslAlarmMessageService
    {
        /// <summary>
        /// get the number of occurence of each alarm and message for the specified workstation and periods
        /// </summary>
        List<IAlarmAndMessageSummaryDto> GetAlarmAndMessageSummaries(int companyId, int workstationId, List<IAnalysisPeriod> analysisPeriodList);

        /// <summary>
        /// get the number of occurence of each alarm and message for each amt of workstation
        /// </summary>
        /// <param name="workstationId">workstation for which to calculate the kpi</param>
        List<IAlarmAndMessageSummaryDto> GetAlarmAndMessageSummariesByWorkstation(int companyId,
            List<IAnalysisPeriod> analysisPeriods, int workstationId, int compareWorkstationId = 0);

        /// <summary>
        /// get the number of occurence of each alarm and message for the specified company and periods
        /// </summary>
        List<IAlarmAndMessageSummaryDto> GetGlobalAlarmAndMessageSummary(int companyId,
            List<IAnalysisPeriod> analysisPeriods, IAnalysisPeriod compareAnalysisPeriod = null);

        /// <summary>
        /// get the number of occurence of each alarm and message for the specified company, periodType and periodIndex
        /// </summary>
        List<IAlarmAndMessageSummaryDto> GetGlobalAlarmAndMessageSummary(int companyId, int workstationId, PeriodType periodType, int periodIndex,
            int compareWorkstationId);

        /// <summary>
        /// get the details of each alarm and message for the specified company, workstation, periodType and periodIndex.
        /// i.e. : the time and number of occurrence of each alarm and message for the specified workstation and periodType and periodIndex
        /// compared to the same periodType and the comparePeriodIndex
        /// </summary>
        List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsCountByPeriod(int companyId, int workstationId, PeriodType periodType, int periodIndex,
            int comparePeriodIndex);
        /// <summary>
        /// get the details of each alarm and message for the specified company, workstation, periodType and periodIndex.
        /// i.e. : the time and number of occurrence of each alarm and message for the specified workstation and periodType and periodIndex
        /// compared to another workstation
        /// </summary>
        List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsCountByWorkstation(int companyId, int workstationId, PeriodType periodType, int periodIndex,
            int compareWorkstationId);

        /// <summary>
        /// get the details of each alarm and message for the specified company, workstation, periodType and periodIndex.
        /// i.e. : the time and number of occurrence of each alarm and message for the specified workstation and periodType and periodIndex
        /// compared to the same periodType and the comparePeriodIndex
        /// </summary>
        List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsTimeByPeriod(int companyId, int workstationId, PeriodType periodType, int periodIndex,
            int comparePeriodIndex);
        /// <summary>
        /// get the details of each alarm and message for the specified company, workstation, periodType and periodIndex.
        /// i.e. : the time and number of occurrence of each alarm and message for the specified workstation and periodType and periodIndex
        /// compared to another workstation
        /// </summary>
        List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsTimeByWorkstation(int companyId, int workstationId, PeriodType periodType, int periodIndex,
            int compareWorkstationId);

        /// <summary>
        /// get the details of the count of each alarm and message for the specified company, workstation, periodType and periodIndex.
        /// i.e. : the detail count of alarms and messages by type (on base of the alarm on the specified workstation in periodType and periodIndex
        /// compared to the same periodType and the comparePeriodIndex)
        /// </summary>
        List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsCountForTypeByPeriod(int companyId, int workstationId, PeriodType periodType, int periodIndex,
            int comparePeriodIndex);

        /// <summary>
        ///  get the details of the count of each alarm and message for the specified company, workstation, periodType and periodIndex.
        /// i.e. : the detail count of alarms and messages by type (on base of the alarm on the specified workstation in periodType and periodIndex)
        /// compared to another workstation
        /// </summary>
        List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsCountForTypeByWorkstation(int companyId, int workstationId, PeriodType periodType, int periodIndex,
            int compareWorkstationId);

        /// <summary>
        /// get for each alarm and message the name, type, startdate and duration
        /// </summary>
        List<IAlarmAndMessageItemDetailsDto> GetAlarmsAndMessageDetailsItem(int companyId, int workstationId, PeriodType periodType, int periodIndex);
    }
    
    /// <summary>
    /// Interface for Feedback implementation
    /// </summary>
    public interface IFeedbackCslKpiService
    {
        /// <summary>
        /// Get a list of kpi data by period
        /// </summary>
        List<IKpiByPeriodDto> GetKpiListByPeriod(int companyId, int workstationId, PeriodType periodType, int periodIndex, int comparePeriodIndex);
        /// <summary>
        /// Get a list of kpi data by workstation
        /// If any of the parameters is -1, the default value is used
        /// </summary>
        List<IKpiByWorkstationDto> GetKpiListByWorkstation(int companyId = -1, int workstationId = -1, PeriodType periodType = PeriodType.Today, int periodIndex = 0,
            int compareWorkstationId = -1);

        /// <summary>
        /// Get the kpi data by period (with average)
        /// </summary>
        IKpiResponseDto GetKpiDataByPeriod(Guid kpiTypeGuid, int companyId, int workstationId,
            List<IAnalysisPeriod> analysisPeriodList, IAnalysisPeriod compareAnalysisPeriod = null);

        /// <summary>
        /// Get the kpi data by workstation
        /// </summary>
        IKpiResponseDto GetKpiDataByWorkstation(Guid kpiTypeGuid, int companyId, int workstationId, PeriodType periodType, int periodIndex, int compareWorkstationId);
    }
}
