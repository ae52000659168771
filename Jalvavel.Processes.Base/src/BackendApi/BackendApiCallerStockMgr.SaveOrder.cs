/*
 * Wraps order, delivery and stock-level calls to the backend API behind synchronous methods that
 * each build a typed client on an HttpClient. Some methods pass a lambda to the inherited Get
 * helper; the rest call LogIn first, open their own HttpClient with a 120-second timeout, and
 * dispose it after one call. Optional transaction tokens arrive as bytes and are sent as Base64
 * strings, or as null when absent. What a method returns when login fails or the call throws
 * differs from method to method, so each method's own comment describes its case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;

using ValvoNia.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
	internal partial class BackendApiCallerStockMgr : BackendApiCaller
	{

		public IOrderDto SaveOrder(OrderDto orderDto, byte[] transactionToken = null)
		{
			// A null token is passed through as null rather than encoded, so the client gets
			// either a Base64 string or nothing.
			return Get(c => new OrderApiClient(c).SaveOrder((transactionToken != null ? Convert.ToBase64String(transactionToken) : null), orderDto));
		}

		/// <summary>
		/// Returns true only when LogIn succeeds and the delete call returns without throwing; any
		/// exception from the client reaches the caller, and a failed login yields false.
		/// </summary>
		public bool DeleteOrderByIds(HashSet<int> orderIds)
		{
			bool resBool = false;
			if (LogIn())
			{
				using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
				{
					new OrderApiClient(c).DeleteOrderByIds(orderIds);
					resBool = true;
				}
			}
			return resBool;
		}


		/// <summary>
		/// Returns null when LogIn fails; otherwise the client's result is wrapped in a new
		/// OrderDetailDtoList.
		/// </summary>
		public OrderDetailDtoList GetOrderDetailListForStockArticle(
			int companyId, int stockArticleId, double length, double? width)
		{
			OrderDetailDtoList res = null;
			if (LogIn())
			{
				using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
				{
					res = new OrderDetailDtoList(
						new OrderApiClient(c).GetOrderDetailListForStockArticle(
							companyId, stockArticleId, length, width));
				}
			}
			return res;
		}

		/// <summary>
		/// Supplier is required, while the other ids default to -1 and are forwarded unchanged.
		/// </summary>
		public IOrderDetailDto SuggestPriceOrUnit(int supplierId, int profileId = -1, int materialId = -1,
			int treatmentId = -1, int productId = -1)
		{
			IOrderDetailDto res = null;
			if (LogIn())
			{
				try
				{
					using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
					{
						res = new OrderApiClient(c).SuggestPriceOrUnit(supplierId, profileId,
							materialId, treatmentId, productId);
					}
				}
				catch (ApiException ex)
				{
					// A 404 from the API is treated as "no suggestion" and leaves res null; every
					// other ApiException reaches the caller.
					if (ex.StatusCode != HttpStatusCode.NotFound)
						throw ex;
				}
			}
			return res;
		}

		public List<IOrderDto> UpdateOrderStatus(
			HashSet<int> orderIds,
			OrderStatusValue orderStatusValue,
			DateTime datetime,
			int? employeeId)
		{
			// The client takes employeeId before datetime, the reverse of this method's parameter
			// order, so the arguments are swapped here on purpose.
			return Get(c => new OrderApiClient(c).UpdateOrderStatus(
				orderIds,
				orderStatusValue,
				employeeId,
				datetime).ToList());
		}

		public IOrderDto DuplicateOrder(int id, string newNumber, int? supplierId, int? employeeId)
		{
			return Get(c => new OrderApiClient(c).DuplicateOrder(id, newNumber, supplierId,
				employeeId));
		}

		/// <summary>
		/// Returns null when LogIn fails; otherwise it returns the approvals as a list, and the
		/// finally block replaces a null list with an empty one before leaving.
		/// </summary>
		public List<IOrderApprovalDto> GetOrderApprovals(int orderId)
		{
			List<IOrderApprovalDto> orderApprovalDtoList = null;
			if (LogIn())
			{
				try
				{
					using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
					{
						orderApprovalDtoList =
							new OrderApiClient(c).GetOrderApprovals(orderId).ToList();
					}
				}
				finally
				{
					if (orderApprovalDtoList == null)
					{
						orderApprovalDtoList = new List<IOrderApprovalDto>();
					}
				}
			}
			return orderApprovalDtoList;
		}

		public IOrderApprovalResultDto ApproveOrder(int orderId, int userId)
		{
			IOrderApprovalResultDto res = null;
			if (LogIn())
			{
				using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
				{
					res = new OrderApiClient(c).ApproveOrder(
						orderId, userId);
				}
			}
			return res;
		}


		/// <summary>
		/// Only ordId and deliveryNumber are required; each null expand mode and cpyId is forwarded
		/// as null.
		/// </summary>
		public IDeliveryDto GetDeliveryByNumber(int ordId,
			string deliveryNumber,
			DeliveryExpandMode? deliveryExpandMode = null,
			DeliveryDetailExpandMode? deliveryDetailExpandMode = null,
			TrackingExpandMode? trackingExpandMode = null,
			CertificateExpandMode? certificateExpandMode = null,
			OrderExpandMode? orderExpandMode = null,
			OrderDetailExpandMode? orderDetailExpandMode = null,
			StockArticleExpandMode? stockArticleExpandMode = null,
			int? cpyId = null)
		{
			IDeliveryDto res = null;
			if (LogIn())
			{
				using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
				{
					var apiClient = new DeliveryApiClient(c);
					try
					{
						res = apiClient.GetDeliveryByNumber(ordId, deliveryNumber,
							deliveryExpandMode,
							deliveryDetailExpandMode,
							trackingExpandMode,
							certificateExpandMode,
							orderExpandMode,
							orderDetailExpandMode,
							stockArticleExpandMode, cpyId);
					}
					catch (Exception e)
					{
						// Any exception from the lookup is logged and swallowed, so the caller
						// sees null for a failed call just as for a failed login; exceptions from
						// LogIn or GetHttpClient are outside this catch.
						Log.WriteLog(e);
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Returns null when LogIn fails; the token is encoded the same way as in SaveOrder but
		/// goes to the delivery client.
		/// </summary>
		public IDeliveryDto SaveDelivery(DeliveryDto deliveryDto, byte[] transactionToken = null)
		{
			IDeliveryDto resIDeliveryDto = null;
			if (LogIn())
			{
				using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
				{
					resIDeliveryDto = new DeliveryApiClient(c).SaveDelivery(
						(transactionToken != null ? Convert.ToBase64String(transactionToken) : null),
						deliveryDto);
				}
			}
			return resIDeliveryDto;
		}


		/// <summary>
		/// Unlike GetDeliveryByNumber, the delivery expand mode is required here, while the
		/// remaining modes stay optional.
		/// </summary>
		public List<IDeliveryDto> GetDeliveries(
			int ordId,
			DeliveryExpandMode deliveryExpandMode,
			DeliveryDetailExpandMode? deliveryDetailExpandMode = null,
			TrackingExpandMode? trackingExpandMode = null,
			CertificateExpandMode? certificateExpandMode = null,
			OrderExpandMode? orderExpandMode = null,
			OrderDetailExpandMode? orderDetailExpandMode = null,
			StockArticleExpandMode? stockArticleExpandMode = null,
			int? cpyId = null)
		{
			return Get(c => new DeliveryApiClient(c).GetDeliveries(ordId,
					deliveryExpandMode,
					deliveryDetailExpandMode,
					trackingExpandMode,
					certificateExpandMode,
					orderExpandMode,
					orderDetailExpandMode,
					stockArticleExpandMode,
					cpyId)
				.ToList<IDeliveryDto>());
		}

		public CancelDeliveriesResultDto CancelDeliveries(int companyId, List<CancelDeliveriesDto> deliveriesToCancelDto, byte[] transactionToken = null)
		{
			// The client takes the transaction token before the deliveries.
			return Get(c => new DeliveryApiClient(c).CancelDeliveries(companyId,
				(transactionToken != null ? Convert.ToBase64String(transactionToken) : null),
				deliveriesToCancelDto));
		}

		public List<IDeliveryDto> SaveDeliveriesDocuments(int companyId, List<DeliveryDto> deliveries, byte[] transactionToken = null)
		{
			// Here the encoded token is the last argument, after the deliveries, unlike
			// CancelDeliveries.
			return Get(c => new DeliveryApiClient(c).SaveDeliveriesDocuments(companyId,
				deliveries,
				(transactionToken != null ? Convert.ToBase64String(transactionToken) : null)));
		}


		/// <summary>
		/// Returns null when LogIn fails; inside the login branch the finally block turns a null
		/// result into an empty list.
		/// </summary>
		public List<IStockLevelDto> GetStockLevelsList(StockLevelFilterDto stockLevelFilterDto)
		{
			List<IStockLevelDto> stockLevelDtoList = null;
			if (LogIn())
			{
				try
				{
					using (HttpClient c = GetHttpClient(null, timeoutInSeconds: 120))
					{
						stockLevelDtoList =
							new StockManagementApiClient(c).GetStockLevels(
									stockLevelFilterDto)
								.ToList<IStockLevelDto>();
					}
				}
				finally
				{
					if (stockLevelDtoList == null)
					{
						stockLevelDtoList = new List<IStockLevelDto>();
					}
				}
			}
			return stockLevelDtoList;
		}

		// GetStockLevelsForAutoOutputFix: moved to BackendApiCallerStockMgr.StockLevels.cs (this piece is out).
	}
}
