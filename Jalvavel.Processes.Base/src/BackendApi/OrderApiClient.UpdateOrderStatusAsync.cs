using ZalneBex.Stock;
using Jalvavel.Processes.Base.Interfaces;
using System.Net.Http;

namespace Jalvavel.Processes.Base.BackendApi;

using System = global::System;

public partial class OrderApiClient : BackendApiClientBase
{
    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<OrderDto>> UpdateOrderStatusAsync(int orderStatusValue, System.DateTimeOffset? datetime, int? employeeId, System.Collections.Generic.IEnumerable<int> orderIds)
    {
        // This overload and the others like it pass CancellationToken.None, so the request cannot
        // be cancelled by the caller.
        return UpdateOrderStatusAsync(orderStatusValue, datetime, employeeId, orderIds, System.Threading.CancellationToken.None);
    }

    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<OrderDto>> UpdateOrderStatusAsync(int orderStatusValue, System.DateTimeOffset? datetime, int? employeeId, System.Collections.Generic.IEnumerable<int> orderIds, System.Threading.CancellationToken cancellationToken)
    {
        var queryValues = new System.Collections.Generic.Dictionary<string, string>();
        // orderStatusValue is a non-nullable int, so this check always passes and the status is
        // always part of the query.
        if (orderStatusValue != null)
            queryValues["orderStatusValue"] = System.Uri.EscapeDataString(ConvertToString(orderStatusValue, System.Globalization.CultureInfo.InvariantCulture));
        // A null datetime or employeeId is left out of the query entirely instead of being sent
        // empty, so the server sees the parameter as absent.
        if (datetime != null)
            queryValues["datetime"] = System.Uri.EscapeDataString(ConvertToString(datetime, System.Globalization.CultureInfo.InvariantCulture));
        if (employeeId != null)
            queryValues["employeeId"] = System.Uri.EscapeDataString(ConvertToString(employeeId, System.Globalization.CultureInfo.InvariantCulture));
        if (orderIds != null)
        {
            // Each id after the first is appended to the single "orderIds" value with its own key,
            // so the query repeats the key once per id, and the server reads them back as a list.
            // An empty sequence adds nothing.
            foreach (var item_ in orderIds) queryValues["orderIds"] = (queryValues.TryGetValue("orderIds", out var existing_) ? existing_ + "&orderIds=" : string.Empty) + System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture));
        }

        // 177 answers this call on order/updatestatus (the versioned route written here was another version's). The
        // query string is built only from the keys set above.
        var resource_ = $"api/sp/backend/stock/order/updatestatus?{GenerateQueryString(queryValues)}";
        // Removing a leading '/' keeps the path relative, so it is resolved under the client's
        // base address rather than the host root.
        var requestUrl_ = resource_.TrimStart('/');
        // orderIds is sent twice, once as repeated query keys and once as the JSON request body,
        // so both places carry the same list of ids.
        return await ExecuteRequestAsync<System.Collections.Generic.IEnumerable<OrderDto>>(HttpMethod.Post, requestUrl_, x => x.Content.LoadFromModel<System.Collections.Generic.IEnumerable<int>>(orderIds), cancellationToken).ConfigureAwait(false);
    }

    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<OrderDto>> SaveOrderAndDetailsAsync(OrderAndDetailsSaveDto saveDto)
    {
        return SaveOrderAndDetailsAsync(saveDto, System.Threading.CancellationToken.None);
    }

    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<OrderDto>> SaveOrderAndDetailsAsync(OrderAndDetailsSaveDto saveDto, System.Threading.CancellationToken cancellationToken)
    {
        // 177's order/saveorderanddetails (the versioned route written here was another version's).
        var resource_ = $"api/sp/backend/stock/order/saveorderanddetails";
        var requestUrl_ = resource_.TrimStart('/');
        // The whole save object is serialized as the request body. The server answers with the
        // orders as they were saved.
        return await ExecuteRequestAsync<System.Collections.Generic.IEnumerable<OrderDto>>(HttpMethod.Post, requestUrl_, x => x.Content.LoadFromModel(saveDto), cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Dupliziert eine bereits vorhandene Bestellung
    /// </summary>
    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<OrderDto> DuplicateOrderAsync(int id, string newNumber, int? supplierId, int? employeeId)
    {
        return DuplicateOrderAsync(id, newNumber, supplierId, employeeId, System.Threading.CancellationToken.None);
    }

    /// <summary>
    /// Dupliziert eine bereits vorhandene Bestellung
    /// </summary>
    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<OrderDto> DuplicateOrderAsync(int id, string newNumber, int? supplierId, int? employeeId, System.Threading.CancellationToken cancellationToken)
    {
        var queryValues = new System.Collections.Generic.Dictionary<string, string>();
        // id is a non-nullable int, so it is always sent.
        if (id != null)
            queryValues["id"] = System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture));
        // A null newNumber is left out of the query. Other values are escaped, so a number like
        // "A/1" is sent as "A%2F1" and cannot change the route.
        if (newNumber != null)
            queryValues["newNumber"] = System.Uri.EscapeDataString(ConvertToString(newNumber, System.Globalization.CultureInfo.InvariantCulture));
        if (supplierId != null)
            queryValues["supplierId"] = System.Uri.EscapeDataString(ConvertToString(supplierId, System.Globalization.CultureInfo.InvariantCulture));
        if (employeeId != null)
            queryValues["employeeId"] = System.Uri.EscapeDataString(ConvertToString(employeeId, System.Globalization.CultureInfo.InvariantCulture));

        // 177's order/duplicate (the versioned route written here was another version's).
        var resource_ = $"api/sp/backend/stock/order/duplicate?{GenerateQueryString(queryValues)}";
        var requestUrl_ = resource_.TrimStart('/');
        // This call has no request body. All input travels in the query string, and the server
        // returns the newly created order.
        return await ExecuteRequestAsync<OrderDto>(HttpMethod.Post, requestUrl_, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Retrieves OrderApprovals matching the given orderId.
    /// </summary>
    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<OrderApprovalDto>> GetOrderApprovalsAsync(int orderId)
    {
        return GetOrderApprovalsAsync(orderId, System.Threading.CancellationToken.None);
    }

    /// <summary>
    /// Retrieves OrderApprovals matching the given orderId.
    /// </summary>
    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<OrderApprovalDto>> GetOrderApprovalsAsync(int orderId, System.Threading.CancellationToken cancellationToken)
    {
        // 177 reads the approvals on GET orderapprovals with orderId in the query (the versioned POST route with
        // orderId in its path, written here, was another version's).
        var resource_ = $"api/sp/backend/stock/orderapprovals?orderId={orderId}";
        var requestUrl_ = resource_.TrimStart('/');
        return await ExecuteRequestAsync<System.Collections.Generic.IEnumerable<OrderApprovalDto>>(HttpMethod.Get, requestUrl_, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Saves an OrderApproval record with the given date and user entity where the orderId matches.
    /// </summary>
    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<OrderApprovalResultDto> SaveOrderApprovalAsync(int orderId, int? userId, int? employeeId, System.DateTimeOffset? dateTime)
    {
        return SaveOrderApprovalAsync(orderId, userId, employeeId, dateTime, System.Threading.CancellationToken.None);
    }

    /// <summary>
    /// Saves an OrderApproval record with the given date and user entity where the orderId matches.
    /// </summary>
    /// <returns>Success</returns>
    /// <exception cref="BackendApiException">A server side error occurred.</exception>
    public async System.Threading.Tasks.Task<OrderApprovalResultDto> SaveOrderApprovalAsync(int orderId, int? userId, int? employeeId, System.DateTimeOffset? dateTime, System.Threading.CancellationToken cancellationToken)
    {
        var queryValues = new System.Collections.Generic.Dictionary<string, string>();
        // orderId is always sent because it cannot be null. userId, employeeId and dateTime are
        // optional and are omitted when null.
        if (orderId != null)
            queryValues["orderId"] = System.Uri.EscapeDataString(ConvertToString(orderId, System.Globalization.CultureInfo.InvariantCulture));
        if (userId != null)
            queryValues["userId"] = System.Uri.EscapeDataString(ConvertToString(userId, System.Globalization.CultureInfo.InvariantCulture));
        if (employeeId != null)
            queryValues["employeeId"] = System.Uri.EscapeDataString(ConvertToString(employeeId, System.Globalization.CultureInfo.InvariantCulture));
        if (dateTime != null)
            queryValues["dateTime"] = System.Uri.EscapeDataString(ConvertToString(dateTime, System.Globalization.CultureInfo.InvariantCulture));

        // 177's order/approve (the versioned route written here was another version's).
        var resource_ = $"api/sp/backend/stock/order/approve?{GenerateQueryString(queryValues)}";
        var requestUrl_ = resource_.TrimStart('/');
        // Like the other calls without a body, every value here travels in the query string. The
        // server's result is returned as an OrderApprovalResultDto.
        return await ExecuteRequestAsync<OrderApprovalResultDto>(HttpMethod.Post, requestUrl_, cancellationToken).ConfigureAwait(false);
    }
}
