using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ZalneBex.Analysis;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
	public partial class WorkstationAnalysisApiClient : BackendApiClientBase
	{
		public async Task<IEnumerable<KpiByWorkstationDto>> GetKpiListByWorkstationAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? compareWorkstationId)
		{
			return await GetKpiListByWorkstationAsync(companyId, workstationId, periodType, periodIndex, compareWorkstationId, CancellationToken.None);
		}

        public async Task<IEnumerable<KpiByPeriodDto>> GetKpiListByPeriodAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex)
		{
			return await GetKpiListByPeriodAsync(companyId, workstationId, periodType, periodIndex, comparePeriodIndex, CancellationToken.None);
		}

		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async Task<IEnumerable<KpiResponseDto>> GetKpiDataByPeriodAsync(KpiRequestDto kpiRequestDto)
		{
            return await GetKpiDataByPeriodAsync(kpiRequestDto, CancellationToken.None);
        }

		
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async Task<IEnumerable<KpiResponseDto>> GetKpiDataByWorkstationAsync(KpiRequestDto kpiRequestDto)
		{
			return await GetKpiDataByWorkstationAsync(kpiRequestDto, CancellationToken.None);
        }
    }
}
