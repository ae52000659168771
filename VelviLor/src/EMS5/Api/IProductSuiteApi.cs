/*
 * Declares the client contract for product suites: create, read, full and partial update, delete,
 * search, and management of the products associated with a suite. Every operation comes in four
 * forms, synchronous and asynchronous, each either returning the model directly or, in the
 * WithHttpInfo form, wrapped in ApiResponse. Through IApiAccessor each implementation also exposes
 * a settable Configuration and ExceptionFactory and its base path, so callers can inspect or
 * replace them.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
	public interface IProductSuiteApi : IApiAccessor
	{
		/// <summary>
		/// returnResource is a nullable bool that defaults to null rather than false, so an omitted
		/// flag stays distinguishable from an explicit false.
		/// </summary>
		ProductSuite AddProductSuite(ProductSuite body, bool? returnResource = default);
		/// <summary>
		/// Returns the same ProductSuite as AddProductSuite, but wrapped in
		/// ApiResponse&lt;ProductSuite&gt; for callers that need more than the body.
		/// </summary>
		ApiResponse<ProductSuite> AddProductSuiteWithHttpInfo(ProductSuite body, bool? returnResource = default);
		/// <summary>
		/// suiteId names the suite and id names the association to delete; both are plain strings,
		/// so the compiler cannot catch them being swapped.
		/// </summary>
		void DeleteProductAssociation(string suiteId, string id);
		/// <summary>
		/// Void operations have no result model, so their WithHttpInfo form is typed
		/// ApiResponse&lt;object&gt;.
		/// </summary>
		ApiResponse<object> DeleteProductAssociationWithHttpInfo(string suiteId, string id);
		void DeleteProductSuite(string suiteId);
		ApiResponse<object> DeleteProductSuiteWithHttpInfo(string suiteId);
		ProductSuite GetProductSuite(string suiteId);
		ApiResponse<ProductSuite> GetProductSuiteWithHttpInfo(string suiteId);
		/// <summary>
		/// PartialUpdateProductAssociation and UpdateProductAssociation take the same
		/// ProductSuiteProducts body, so the method chosen, not the body type, selects a partial or
		/// a full association update.
		/// </summary>
		void PartialUpdateProductAssociation(string suiteId, ProductSuiteProducts body);
		ApiResponse<object> PartialUpdateProductAssociationWithHttpInfo(string suiteId, ProductSuiteProducts body);
		/// <summary>
		/// Unlike the association updates, suite updates return the ProductSuite and accept
		/// returnResource.
		/// </summary>
		ProductSuite PartialUpdateProductSuite(string suiteId, ProductSuite body, bool? returnResource = default);
		ApiResponse<ProductSuite> PartialUpdateProductSuiteWithHttpInfo(string suiteId, ProductSuite body, bool? returnResource = default);
		/// <summary>
		/// Every filter is optional and defaults to null. pageStartIndex and pageSize are unsigned,
		/// so a negative page cannot be passed, while the creation dates, sort keys, raw and embed
		/// are free strings whose format no type checks. Pass arguments by name: a positional "x"
		/// in second place sets namespaceId, not name.
		/// </summary>
		ProductSuites SearchProductSuites(string id = default, string namespaceId = default, string namespaceName = default, string name = default, string version = default, string state = default, string refId1 = default, string refId2 = default, string productId = default, string productName = default, string featureId = default, string featureName = default, string licenseModelId = default, string licenseModelName = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string creationDateFrom = default, string creationDateTo = default, string raw = default, string embed = default);
		ApiResponse<ProductSuites> SearchProductSuitesWithHttpInfo(string id = default, string namespaceId = default, string namespaceName = default, string name = default, string version = default, string state = default, string refId1 = default, string refId2 = default, string productId = default, string productName = default, string featureId = default, string featureName = default, string licenseModelId = default, string licenseModelName = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string creationDateFrom = default, string creationDateTo = default, string raw = default, string embed = default);
		void UpdateProductAssociation(string suiteId, ProductSuiteProducts body);
		ApiResponse<object> UpdateProductAssociationWithHttpInfo(string suiteId, ProductSuiteProducts body);
		ProductSuite UpdateProductSuite(string suiteId, ProductSuite body, bool? returnResource = default);
		ApiResponse<ProductSuite> UpdateProductSuiteWithHttpInfo(string suiteId, ProductSuite body, bool? returnResource = default);
		/// <summary>
		/// From here on, the async members mirror the synchronous ones with identical parameters
		/// and defaults, returning Task or Task&lt;T&gt;; none takes a cancellation token.
		/// </summary>
		Task<ProductSuite> AddProductSuiteAsync(ProductSuite body, bool? returnResource = default);
		Task<ApiResponse<ProductSuite>> AddProductSuiteAsyncWithHttpInfo(ProductSuite body, bool? returnResource = default);
		Task DeleteProductAssociationAsync(string suiteId, string id);
		Task<ApiResponse<object>> DeleteProductAssociationAsyncWithHttpInfo(string suiteId, string id);
		Task DeleteProductSuiteAsync(string suiteId);
		Task<ApiResponse<object>> DeleteProductSuiteAsyncWithHttpInfo(string suiteId);
		Task<ProductSuite> GetProductSuiteAsync(string suiteId);
		Task<ApiResponse<ProductSuite>> GetProductSuiteAsyncWithHttpInfo(string suiteId);
		Task PartialUpdateProductAssociationAsync(string suiteId, ProductSuiteProducts body);
		Task<ApiResponse<object>> PartialUpdateProductAssociationAsyncWithHttpInfo(string suiteId, ProductSuiteProducts body);
		Task<ProductSuite> PartialUpdateProductSuiteAsync(string suiteId, ProductSuite body, bool? returnResource = default);
		Task<ApiResponse<ProductSuite>> PartialUpdateProductSuiteAsyncWithHttpInfo(string suiteId, ProductSuite body, bool? returnResource = default);
		/// <summary>
		/// Same filters in the same order as SearchProductSuites, so named arguments matter here
		/// too.
		/// </summary>
		Task<ProductSuites> SearchProductSuitesAsync(string id = default, string namespaceId = default, string namespaceName = default, string name = default, string version = default, string state = default, string refId1 = default, string refId2 = default, string productId = default, string productName = default, string featureId = default, string featureName = default, string licenseModelId = default, string licenseModelName = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string creationDateFrom = default, string creationDateTo = default, string raw = default, string embed = default);
		Task<ApiResponse<ProductSuites>> SearchProductSuitesAsyncWithHttpInfo(string id = default, string namespaceId = default, string namespaceName = default, string name = default, string version = default, string state = default, string refId1 = default, string refId2 = default, string productId = default, string productName = default, string featureId = default, string featureName = default, string licenseModelId = default, string licenseModelName = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string creationDateFrom = default, string creationDateTo = default, string raw = default, string embed = default);
		Task UpdateProductAssociationAsync(string suiteId, ProductSuiteProducts body);
		Task<ApiResponse<object>> UpdateProductAssociationAsyncWithHttpInfo(string suiteId, ProductSuiteProducts body);
		Task<ProductSuite> UpdateProductSuiteAsync(string suiteId, ProductSuite body, bool? returnResource = default);
		Task<ApiResponse<ProductSuite>> UpdateProductSuiteAsyncWithHttpInfo(string suiteId, ProductSuite body, bool? returnResource = default);
	}
}
