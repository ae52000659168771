/*
 * Declares five list-attribute operations, each in plain, WithHttpInfo, Async and
 * AsyncWithHttpInfo forms, on top of IApiAccessor. Write operations are keyed by listId and take
 * an Options body. The get takes a single id, and the search needs no identifier at all.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
    public interface IListAttributeApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Requires both listId and id, whereas the get below takes only id.
        /// </summary>
        void DeleteListAttribute(string listId, string id);
        ApiResponse<object> DeleteListAttributeWithHttpInfo(string listId, string id);
        /// <summary>
        /// Keyed only by id, with no listId, and returns a single ListAttribute.
        /// </summary>
        ListAttribute GetListAttribute(string id);
        ApiResponse<ListAttribute> GetListAttributeWithHttpInfo(string id);
        /// <summary>
        /// The body type is Options, not ListAttribute, while the result is ListAttribute. It has
        /// the same parameters as UpdateListAttributes, so the two differ only by name.
        /// </summary>
        ListAttribute PartialUpdateListAttributes(string listId, Options body, bool? returnResource = default);
        ApiResponse<ListAttribute> PartialUpdateListAttributesWithHttpInfo(string listId, Options body, bool? returnResource = default);
        /// <summary>
        /// Every parameter is optional, so a call with no arguments compiles. The result is
        /// ListAttributes, a collection model distinct from ListAttribute. embed is last, after the
        /// paging and sort values.
        /// </summary>
        ListAttributes SearchListAttributes(string id = null, string name = null, string optionId = null, string optionName = null, string entity = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null);
        ApiResponse<ListAttributes> SearchListAttributesWithHttpInfo(string id = null, string name = null, string optionId = null, string optionName = null, string entity = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null);
        /// <summary>
        /// Has the same signature as the partial update: listId, an Options body and an optional
        /// returnResource.
        /// </summary>
        ListAttribute UpdateListAttributes(string listId, Options body, bool? returnResource = default);
        ApiResponse<ListAttribute> UpdateListAttributesWithHttpInfo(string listId, Options body, bool? returnResource = default);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// The asynchronous forms match the synchronous ones parameter for parameter, and the
        /// deletes return a non-generic Task.
        /// </summary>
        Task DeleteListAttributeAsync(string listId, string id);
        Task<ApiResponse<object>> DeleteListAttributeAsyncWithHttpInfo(string listId, string id);
        Task<ListAttribute> GetListAttributeAsync(string id);
        Task<ApiResponse<ListAttribute>> GetListAttributeAsyncWithHttpInfo(string id);
        Task<ListAttribute> PartialUpdateListAttributesAsync(string listId, Options body, bool? returnResource = default);
        Task<ApiResponse<ListAttribute>> PartialUpdateListAttributesAsyncWithHttpInfo(string listId, Options body, bool? returnResource = default);
        Task<ListAttributes> SearchListAttributesAsync(string id = null, string name = null, string optionId = null, string optionName = null, string entity = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null);
        Task<ApiResponse<ListAttributes>> SearchListAttributesAsyncWithHttpInfo(string id = null, string name = null, string optionId = null, string optionName = null, string entity = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null);
        Task<ListAttribute> UpdateListAttributesAsync(string listId, Options body, bool? returnResource = default);
        Task<ApiResponse<ListAttribute>> UpdateListAttributesAsyncWithHttpInfo(string listId, Options body, bool? returnResource = default);
        #endregion Asynchronous Operations
    }
}
