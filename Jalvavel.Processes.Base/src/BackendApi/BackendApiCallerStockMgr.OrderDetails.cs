using System.Net;
using System.Net.Http;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The order lines' save and clear calls of the stock caller, moved here unchanged from its piece .SaveOrder (out) for 053's
    // order lines screen (Stock/FormStockOrderDetailsBaseManager, which still waits for its column builder).
    internal partial class BackendApiCallerStockMgr
    {
		public OrderDetailDtoList SaveOrderDetails(
			int companyId, int ordId,
			OrderDetailDtoList orderDetailDtoList)
		{
			// Returns null when login fails, so callers must check for null rather than for an
			// empty list.
			OrderDetailDtoList res = null;
			if (LogIn())
			{
				using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
				{
					// The client result is wrapped in a new OrderDetailDtoList rather than
					// returned as is.
					res = new OrderDetailDtoList(
						new OrderApiClient(c).SaveOrderDetails(
							companyId, ordId, orderDetailDtoList));
				}
			}
			return res;
		}

		public IClearOrderDetailResultDto ClearOrderDetails(
			int orderId,
			int[] orderDetailIds,
			int? employeeId)
		{
			IClearOrderDetailResultDto res = null;
			if (LogIn())
			{
				try
				{
					using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
					{
						// The client takes employeeId before the detail ids, which is not the
						// order of this method's parameters. Keep the two orders aligned when
						// editing.
						res = new OrderApiClient(c).ClearOrderDetails(
							orderId,
							employeeId,
							orderDetailIds);
					}
				}
				catch (ApiException ex)
				{
					// A 404 is treated as "nothing to clear" and gives null. Other API errors are
					// rethrown.
					if (ex.StatusCode != HttpStatusCode.NotFound)
						throw ex;
				}
			}
			return res;
		}
    }
}
