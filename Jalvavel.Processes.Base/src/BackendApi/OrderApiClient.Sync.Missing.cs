using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The synchronous order calls that the stock caller's piece .DeleteOrderByIdsAsync makes and whose generated bodies did not come with the
    // commit. The duplicate, the approvals and the approval run the requests of piece .UpdateOrderStatusAsync (177's order/duplicate,
    // orderapprovals and order/approve routes); the status change goes on 177's order/updatestatus route with the ids in
    // the body.
    public partial class OrderApiClient
    {
        public virtual IEnumerable<ZalneBex.Stock.IOrderDto> UpdateOrderStatus(IEnumerable<int> orderIds, ZalneBex.Enums.Stock.OrderStatusValue orderStatusValue, int? employeeId, System.DateTime datetime)
        {
            return Task.Run(() => SendAsync<List<ZalneBex.Stock.OrderDto>>(_httpClient, "POST", Query("api/sp/backend/stock/order/updatestatus", Value("orderStatusValue", orderStatusValue), Value("datetime", datetime), Value("employeeId", employeeId)), orderIds, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual ZalneBex.Stock.OrderDto DuplicateOrder(int id, string newNumber, int? supplierId, int? employeeId)
        {
            return Task.Run(() => DuplicateOrderAsync(id, newNumber, supplierId, employeeId, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<ZalneBex.Stock.IOrderApprovalDto> GetOrderApprovals(int orderId)
        {
            return Task.Run(() => GetOrderApprovalsAsync(orderId, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual ZalneBex.Stock.OrderApprovalResultDto ApproveOrder(int orderId, int userId)
        {
            return Task.Run(() => SaveOrderApprovalAsync(orderId, userId, null, null, CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}
