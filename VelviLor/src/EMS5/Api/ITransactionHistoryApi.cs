/*
 * Declares access to transaction history: reading one transaction's changelog by its id and
 * searching transactions, each in synchronous and asynchronous, plain and WithHttpInfo forms.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
	public interface ITransactionHistoryApi : IApiAccessor
	{
		/// <summary>
		/// The changelog comes back typed as EntityName, not as a transaction model.
		/// </summary>
		EntityName GetTxnChangelog(string transactionId);
		ApiResponse<EntityName> GetTxnChangelogWithHttpInfo(string transactionId);
		/// <summary>
		/// fromDate and toDate are strings rather than DateTime values, so the compiler does not
		/// check their format. txtSearch and searchPattern are separate parameters, and every
		/// filter defaults to null. Since all of them are optional and most are strings, pass them
		/// by name.
		/// </summary>
		Transactions SearchTransactions(string entityType = default, string entityIdentifier = default, string fromDate = default, string toDate = default, string txtSearch = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default);
		ApiResponse<Transactions> SearchTransactionsWithHttpInfo(string entityType = default, string entityIdentifier = default, string fromDate = default, string toDate = default, string txtSearch = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default);
		Task<EntityName> GetTxnChangelogAsync(string transactionId);
		Task<ApiResponse<EntityName>> GetTxnChangelogAsyncWithHttpInfo(string transactionId);
		Task<Transactions> SearchTransactionsAsync(string entityType = default, string entityIdentifier = default, string fromDate = default, string toDate = default, string txtSearch = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default);
		Task<ApiResponse<Transactions>> SearchTransactionsAsyncWithHttpInfo(string entityType = default, string entityIdentifier = default, string fromDate = default, string toDate = default, string txtSearch = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default);
	}
}
