using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using ZalneBex.Analysis;

namespace Jalvavel.Processes.Base.BackendApi {
	#pragma warning disable 1591

	public partial class WorkstationAnalysisApiClient : BackendApiClientBase {
		/// <returns>Success</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<AlarmAndMessageSummaryDto>> GetAlarmsAndMessagesSummaryByWorkstationAsync(int? companyId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? workstationId, int? compareWorkstationId) {
			return GetAlarmsAndMessagesSummaryByWorkstationAsync(companyId, periodType, periodIndex, workstationId, compareWorkstationId, System.Threading.CancellationToken.None);
		}

		/// <returns>Success</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<AlarmAndMessageSummaryDto>> GetAlarmsAndMessagesSummaryByWorkstationAsync(int? companyId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? workstationId, int? compareWorkstationId, System.Threading.CancellationToken cancellationToken) {
			var content_ = new System.Net.Http.MultipartFormDataContent();

			var request_ = new System.Net.Http.HttpRequestMessage();
			// 177 answers these calls on its api/sp/backend/analysis/workstation routes and refuses a multipart body there (415):
			// the request goes without the empty form, and on the route, that another version's client wrote here.
			request_.Method = new System.Net.Http.HttpMethod("GET");
			request_.RequestUri = new System.Uri(BaseUrl + "/api/sp/backend/analysis/workstation/alarms/summary/byworkstation?CompanyId=" + companyId + "&PeriodType=" + periodType + "&PeriodIndex=" + periodIndex + "&WorkstationId=" + workstationId + "&CompareWorkstationId=" + compareWorkstationId, System.UriKind.RelativeOrAbsolute);

			PrepareRequest(request_, null);
			var response_ = await HttpClient.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead);
			try {
				var status_ = (int) response_.StatusCode;
				if (status_ == 200) {
					var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<AlarmAndMessageSummaryDto>>(response_);
					return objectResponse_.Object;
				} else if (status_ == 305) {
				} else if (status_ == 306) {
				} else if (status_ == 400) {
					var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync();
				} else {
					var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync();
					throw new ApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseData_, null);
				}
			}
			finally {
				response_.Dispose();
			}

			return null;
		}

		/// <returns>Success</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsCountByWorkstationAsync(int? companyId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? workstationId, int? compareWorkstationId) {
			return GetAlarmsAndMessagesDetailsCountByWorkstationAsync(companyId, periodType, periodIndex, workstationId, compareWorkstationId, System.Threading.CancellationToken.None);
		}

		/// <returns>Success</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsCountByWorkstationAsync(int? companyId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? workstationId, int? compareWorkstationId, System.Threading.CancellationToken cancellationToken) {
			var content_ = new System.Net.Http.MultipartFormDataContent();

			var request_ = new System.Net.Http.HttpRequestMessage();
			// 177 answers these calls on its api/sp/backend/analysis/workstation routes and refuses a multipart body there (415):
			// the request goes without the empty form, and on the route, that another version's client wrote here.
			request_.Method = new System.Net.Http.HttpMethod("GET");
			request_.RequestUri = new System.Uri(BaseUrl + "/api/sp/backend/analysis/workstation/alarms/countdetails/byworkstation?CompanyId=" + companyId + "&PeriodType=" + periodType + "&PeriodIndex=" + periodIndex + "&WorkstationId=" + workstationId + "&CompareWorkstationId=" + compareWorkstationId, System.UriKind.RelativeOrAbsolute);

			PrepareRequest(request_, null);
			var response_ = await HttpClient.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead);
			try {
				var status_ = (int) response_.StatusCode;
				if (status_ == 200) {
					var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<GroupedAlarmAndMessageDetailsDto>>(response_);
					return objectResponse_.Object;
				} else if (status_ == 305) {
				} else if (status_ == 306) {
				} else if (status_ == 400) {
					var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync();
				} else {
					var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync();
					throw new ApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseData_, null);
				}
			}
			finally {
				response_.Dispose();
			}

			return null;
		}

		/// <returns>Success</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<AlarmAndMessageSummaryDto>> GetAlarmsAndMessagesSummaryAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex) {
			return GetAlarmsAndMessagesSummaryAsync(companyId, workstationId, periodType, periodIndex, comparePeriodIndex, System.Threading.CancellationToken.None);
		}

		/// <returns>Success</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<AlarmAndMessageSummaryDto>> GetAlarmsAndMessagesSummaryAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex, System.Threading.CancellationToken cancellationToken) {
			var content_ = new System.Net.Http.MultipartFormDataContent();

			var request_ = new System.Net.Http.HttpRequestMessage();
			// 177 answers these calls on its api/sp/backend/analysis/workstation routes and refuses a multipart body there (415):
			// the request goes without the empty form, and on the route, that another version's client wrote here.
			request_.Method = new System.Net.Http.HttpMethod("GET");
			request_.RequestUri = new System.Uri(BaseUrl + "/api/sp/backend/analysis/workstation/alarms/summary/byperiod?CompanyId=" + companyId + "&WorkstationId=" + workstationId + "&PeriodType=" + periodType + "&PeriodIndex=" + periodIndex + "&ComparePeriodIndex=" + comparePeriodIndex, System.UriKind.RelativeOrAbsolute);

			PrepareRequest(request_, null);
			var response_ = await HttpClient.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead);
			try {
				var status_ = (int) response_.StatusCode;
				if (status_ == 200) {
					var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<AlarmAndMessageSummaryDto>>(response_);
					return objectResponse_.Object;
				} else if (status_ == 305) {
				} else if (status_ == 306) {
				} else if (status_ == 400) {
					var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync();
				} else {
					var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync();
					throw new ApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseData_, null);
				}
			}
			finally {
				response_.Dispose();
			}

			return null;
		}

		/// <returns>Success</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsCountByPeriodAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex) {
			return GetAlarmsAndMessagesDetailsCountByPeriodAsync(companyId, workstationId, periodType, periodIndex, comparePeriodIndex, System.Threading.CancellationToken.None);
		}

		/// <returns>Success</returns>
		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GroupedAlarmAndMessageDetailsDto>> GetAlarmsAndMessagesDetailsCountByPeriodAsync(int? companyId, int? workstationId, ZalneBex.Enums.Analysis.PeriodType? periodType, int? periodIndex, int? comparePeriodIndex, System.Threading.CancellationToken cancellationToken) {
			var content_ = new System.Net.Http.MultipartFormDataContent();

			var request_ = new System.Net.Http.HttpRequestMessage();
			// 177 answers these calls on its api/sp/backend/analysis/workstation routes and refuses a multipart body there (415):
			// the request goes without the empty form, and on the route, that another version's client wrote here.
			request_.Method = new System.Net.Http.HttpMethod("GET");
			request_.RequestUri = new System.Uri(BaseUrl + "/api/sp/backend/analysis/workstation/alarms/countdetails/byperiod?CompanyId=" + companyId + "&WorkstationId=" + workstationId + "&PeriodType=" + periodType + "&PeriodIndex=" + periodIndex + "&ComparePeriodIndex=" + comparePeriodIndex, System.UriKind.RelativeOrAbsolute);

			PrepareRequest(request_, null);
			var response_ = await HttpClient.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead);
			try {
				var status_ = (int) response_.StatusCode;
				if (status_ == 200) {
					var objectResponse_ = await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<GroupedAlarmAndMessageDetailsDto>>(response_);
					return objectResponse_.Object;
				} else if (status_ == 305) {
				} else if (status_ == 306) {
				} else if (status_ == 400) {
					var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync();
				} else {
					var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync();
					throw new ApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseData_, null);
				}
			}
			finally {
				response_.Dispose();
			}

			return null;
		}
	}

	#pragma warning restore 1591
}
