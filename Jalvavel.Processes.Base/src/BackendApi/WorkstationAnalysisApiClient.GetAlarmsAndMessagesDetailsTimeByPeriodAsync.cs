namespace Jalvavel.Processes.Base.BackendApi
{
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class WorkstationAnalysisApiClient : BackendApiClientBase
    {
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsTimeByPeriodAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex)
        {
            return GetAlarmsAndMessagesDetailsTimeByPeriodAsync(companyId, workstationId, periodType, periodIndex, comparePeriodIndex, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsTimeByWorkstationAsync(int? companyId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? workstationId, int? compareWorkstationId)
        {
            return GetAlarmsAndMessagesDetailsTimeByWorkstationAsync(companyId, periodType, periodIndex, workstationId, compareWorkstationId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsCountForTypeByPeriodAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex)
        {
            return GetAlarmsAndMessagesDetailsCountForTypeByPeriodAsync(companyId, workstationId, periodType, periodIndex, comparePeriodIndex, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Analysis.GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsCountForTypeByWorkstationAsync(int? companyId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? workstationId, int? compareWorkstationId)
        {
            return GetAlarmsAndMessagesDetailsCountForTypeByWorkstationAsync(companyId, periodType, periodIndex, workstationId, compareWorkstationId, System.Threading.CancellationToken.None);
        }
    }
}
