/*
 * Declares read-only report access: fetching one executed report by id and listing reports, each
 * in synchronous and asynchronous, plain and WithHttpInfo forms.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
	public interface IReportApi : IApiAccessor
	{
		/// <summary>
		/// raw and format are optional free strings that default to null, so no type restricts
		/// which format values can be passed.
		/// </summary>
		ReportExecuted GetReportById(string reportId, string raw = default, string format = default);
		ApiResponse<ReportExecuted> GetReportByIdWithHttpInfo(string reportId, string raw = default, string format = default);
		/// <summary>
		/// name and searchPattern are separate optional filters, and paging uses unsigned
		/// pageStartIndex and pageSize.
		/// </summary>
		Reports GetReports(string name = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default);
		ApiResponse<Reports> GetReportsWithHttpInfo(string name = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default);
		Task<ReportExecuted> GetReportByIdAsync(string reportId, string raw = default, string format = default);
		Task<ApiResponse<ReportExecuted>> GetReportByIdAsyncWithHttpInfo(string reportId, string raw = default, string format = default);
		Task<Reports> GetReportsAsync(string name = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default);
		Task<ApiResponse<Reports>> GetReportsAsyncWithHttpInfo(string name = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default);
	}
}
