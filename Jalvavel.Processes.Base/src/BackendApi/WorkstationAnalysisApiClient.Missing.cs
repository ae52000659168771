namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated requests that the overloads of WorkstationAnalysisApiClient.GetAlarmsAndMessagesDetailsTimeByPeriodAsync and .GetKpiListByWorkstationAsync forward to did not come with
    // the commit: written on the back-end's alarm detail and KPI routes (177's WorkstationAnalysisController, under
    // api/sp/backend/analysis/workstation).
    public partial class WorkstationAnalysisApiClient
    {
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsTimeByPeriodAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>>(_httpClient, "GET", Query("api/sp/backend/analysis/workstation/alarms/timedetails/byperiod", Value("companyId", companyId), Value("workstationId", workstationId), Value("periodType", periodType), Value("periodIndex", periodIndex), Value("comparePeriodIndex", comparePeriodIndex)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsTimeByWorkstationAsync(int? companyId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? workstationId, int? compareWorkstationId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>>(_httpClient, "GET", Query("api/sp/backend/analysis/workstation/alarms/timedetails/byworkstation", Value("companyId", companyId), Value("periodType", periodType), Value("periodIndex", periodIndex), Value("workstationId", workstationId), Value("compareWorkstationId", compareWorkstationId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsCountForTypeByPeriodAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>>(_httpClient, "GET", Query("api/sp/backend/analysis/workstation/alarms/countdetails/fortype/byperiod", Value("companyId", companyId), Value("workstationId", workstationId), Value("periodType", periodType), Value("periodIndex", periodIndex), Value("comparePeriodIndex", comparePeriodIndex)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsCountForTypeByWorkstationAsync(int? companyId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? workstationId, int? compareWorkstationId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>>(_httpClient, "GET", Query("api/sp/backend/analysis/workstation/alarms/countdetails/fortype/byworkstation", Value("companyId", companyId), Value("periodType", periodType), Value("periodIndex", periodIndex), Value("workstationId", workstationId), Value("compareWorkstationId", compareWorkstationId)), null, cancellationToken);
        }
    

        // The KPI requests that the overloads of piece .GetKpiListByWorkstationAsync forward to (kpi/list/byperiod and byworkstation: GET with the
        // values in the query; kpi/data/byperiod and byworkstation: PATCH with the request in the body).
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiByWorkstationDto>> GetKpiListByWorkstationAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? compareWorkstationId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiByWorkstationDto>>(_httpClient, "GET", Query("api/sp/backend/analysis/workstation/kpi/list/byworkstation", Value("companyId", companyId), Value("workstationId", workstationId), Value("periodType", periodType), Value("periodIndex", periodIndex), Value("compareWorkstationId", compareWorkstationId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiByPeriodDto>> GetKpiListByPeriodAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiByPeriodDto>>(_httpClient, "GET", Query("api/sp/backend/analysis/workstation/kpi/list/byperiod", Value("companyId", companyId), Value("workstationId", workstationId), Value("periodType", periodType), Value("periodIndex", periodIndex), Value("comparePeriodIndex", comparePeriodIndex)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiResponseDto>> GetKpiDataByPeriodAsync(ZalneBex.Analysis.KpiRequestDto kpiRequestDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiResponseDto>>(_httpClient, "PATCH", "api/sp/backend/analysis/workstation/kpi/data/byperiod", kpiRequestDto, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiResponseDto>> GetKpiDataByWorkstationAsync(ZalneBex.Analysis.KpiRequestDto kpiRequestDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.KpiResponseDto>>(_httpClient, "PATCH", "api/sp/backend/analysis/workstation/kpi/data/byworkstation", kpiRequestDto, cancellationToken);
        }
    }
}
