/*
 * Declares two batch-job operations, a lookup by jobId and a filtered search, each in plain,
 * WithHttpInfo, Async and AsyncWithHttpInfo forms with identical parameters, on top of
 * IApiAccessor.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
    public interface IJobQueueApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// jobId is the only parameter and is required.
        /// </summary>
        Batchjob GetBatchJobs(string jobId);
        ApiResponse<Batchjob> GetBatchJobsWithHttpInfo(string jobId);
        /// <summary>
        /// Every parameter is optional, so a call with no arguments compiles. The result is the
        /// single type Batchjob, the same one the lookup returns. creationDateFrom and
        /// creationDateTo are strings, so the signature applies no date type or format check.
        /// </summary>
        Batchjob SearchBatchJobs(string id = null, string name = null, string entityType = null, string operation = null, string creationDateFrom = null, string creationDateTo = null, string comments = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        ApiResponse<Batchjob> SearchBatchJobsWithHttpInfo(string id = null, string name = null, string entityType = null, string operation = null, string creationDateFrom = null, string creationDateTo = null, string comments = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        Task<Batchjob> GetBatchJobsAsync(string jobId);
        Task<ApiResponse<Batchjob>> GetBatchJobsAsyncWithHttpInfo(string jobId);
        /// <summary>
        /// The asynchronous forms take the same twelve optional parameters in the same order.
        /// </summary>
        Task<Batchjob> SearchBatchJobsAsync(string id = null, string name = null, string entityType = null, string operation = null, string creationDateFrom = null, string creationDateTo = null, string comments = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        Task<ApiResponse<Batchjob>> SearchBatchJobsAsyncWithHttpInfo(string id = null, string name = null, string entityType = null, string operation = null, string creationDateFrom = null, string creationDateTo = null, string comments = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        #endregion Asynchronous Operations
    }
}
