/*
 * Wraps calls to the ProjectManagerApiClient, StockMgrApiClient, PurchaseRequestApiClient and
 * OrderApiClient for reading and updating projects, contracts, suppliers, employees, purchase
 * requests and orders. Some methods pass a lambda to the base class's Get or GetBool helper, and
 * the lambda builds a fresh API client around the HttpClient it is given. The others follow one
 * hand-written pattern: call LogIn, create an HttpClient with GetHttpClient inside a using block,
 * build a new API client and make a single call. In that pattern a false LogIn skips the call and
 * the method returns null. The hand-written methods differ in error handling: some log exceptions
 * and return null or an empty list, while others let them reach the caller.
 */
using Microsoft.Win32;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Geometry;
using NormeLin;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Base.Nesting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

using Color = System.Drawing.Color;
using Size = System.Drawing.Size;

namespace Jalvavel.Processes.Base.BackendApi
{
	internal partial class BackendApiCallerStockMgr : BackendApiCaller
	{
		/*
		 * 
		 * Backend API calls for StockMgr
		 * 
		 * */
		public BackendApiCallerStockMgr(IContext context, ContributorRole contributorRole = ContributorRole.Employee) : base(context, contributorRole) { }

		#region Projects
		/// <summary>
		/// The API client is created inside the lambda on every call, so no client instance is kept
		/// between calls.
		/// </summary>
		public List<IProjectDto> GetProjectsList(int cpyId, ProjectStatusFilter projectStatusFilter)
		{
			return Get((httpClient) => new ProjectManagerApiClient(httpClient).GetProjects(cpyId, projectStatusFilter));
		}
		#endregion Projects

		#region Contracts
		/// <summary>
		/// Returns null when LogIn reports false. Otherwise the API result is copied into a new
		/// list and returned from inside the try. An exception from the API has no catch here, so
		/// it reaches the caller after the using block disposes the HttpClient.
		/// </summary>
		public List<IContractDto> GetContractsList(int cpyId, ContractExpandMode contractExpandMode = ContractExpandMode.None)
		{
			List<IContractDto> contractDtoList = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						return new ProjectManagerApiClient(httpClient).GetContracts(cpyId, contractExpandMode).ToList();
					}
					finally
					{
						contractDtoList = contractDtoList ?? new List<IContractDto>();
					}
				}
			}

			return contractDtoList;
		}
		#endregion Contracts

		#region Suppliers
		public List<ISupplierDto> GetSuppliersList(int cpyId)
		{
			return Get((httpClient) => new StockMgrApiClient(httpClient).GetSuppliers(cpyId));
		}
		#endregion Suppliers

		#region Employees

		/// <summary>
		/// Unlike GetContractsList, this method logs API exceptions and does not rethrow them.
		/// Control leaves the catch, the finally turns the still-null local into an empty list, and
		/// that empty list is returned. A false LogIn still yields null, so callers must handle
		/// both null and empty. The nullable ids are forwarded unchanged.
		/// </summary>
		public List<IEmployeeDto> GetEmployeesList(int? cpyId, int? userId, int? empFunc, EmployeeFilter employeeFilter)
		{
			List<IEmployeeDto> employeeDtoList = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						return new ProjectManagerApiClient(httpClient).GetEmployees(cpyId, userId, empFunc, employeeFilter).ToList();
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex);
					}
					finally
					{
						employeeDtoList = employeeDtoList ?? new List<IEmployeeDto>();
					}
				}
			}

			return employeeDtoList;
		}
		#endregion Employees

		#region PurchaseRequests

		/// <summary>
		/// The default expansion combines the Header, Detail and StockArticle flags. A caller who
		/// passes only the filters therefore gets headers, details and stock articles, but every
		/// other expansion mode defaults to None. The method returns null if LogIn is false, and
		/// API exceptions propagate to the caller.
		/// </summary>
		public List<IPurchaseRequestDto> GetPurchaseRequestsList(int cpyId, int cntId, int comId, int nesId, PurchaseRequestStatusFilter purStatus,
					PurchaseRequestProductionChangeFilter purProductionChangeFilter,
					PurchaseRequestExpandMode purchaseRequestExpandMode = PurchaseRequestExpandMode.Header | PurchaseRequestExpandMode.Detail | PurchaseRequestExpandMode.StockArticle,
					PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode = PurchaseRequestDetailExpandMode.None, 
					ImportStatus purchaseRequestDetailImportStatus = ImportStatus.All, 
					StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
					ProductExpandMode productExpandMode = ProductExpandMode.None)
		{
			List<IPurchaseRequestDto> purchaseRequestDtoList = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						// The explicit type argument makes the list's element type the interface,
						// which matches the declared return type whatever element type the
						// client's result declares.
						return new PurchaseRequestApiClient(httpClient).GetPurchaseRequests(cpyId, cntId, comId, nesId, purStatus, purProductionChangeFilter, purchaseRequestExpandMode, purchaseRequestDetailExpandMode, purchaseRequestDetailImportStatus, stockArticleExpandMode, productExpandMode).ToList<IPurchaseRequestDto>();
					}
					finally
					{
						purchaseRequestDtoList = purchaseRequestDtoList ?? new List<IPurchaseRequestDto>();
					}
				}
			}

			return purchaseRequestDtoList;
		}

		/// <summary>
		/// Unlike the list method, every expansion defaults to None, so only the base record is
		/// requested unless the caller asks for more. There is no try block: the method returns
		/// null on a failed LogIn, and exceptions from the client reach the caller.
		/// </summary>
		public IPurchaseRequestDto GetPurchaseRequest(int purId, 
			PurchaseRequestExpandMode expandMode = PurchaseRequestExpandMode.None,
			PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode = PurchaseRequestDetailExpandMode.None,
			ImportStatus purchaseRequestDetailImportStatus = ImportStatus.All,
			StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
			ProductExpandMode productExpandMode = ProductExpandMode.None)
		{
			IPurchaseRequestDto purchaseRequestDto = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					purchaseRequestDto = new PurchaseRequestApiClient(httpClient).GetPurchaseRequest(purId, expandMode, purchaseRequestDetailExpandMode, purchaseRequestDetailImportStatus, stockArticleExpandMode, productExpandMode);
				}
			}

			return purchaseRequestDto;
		}

		public IPurchaseRequestDto GetPurchaseRequestByNumber(int cpyId, string purchaseRequestNumber,
					PurchaseRequestExpandMode expandMode = PurchaseRequestExpandMode.None,
					PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode = PurchaseRequestDetailExpandMode.None,
					ImportStatus purchaseRequestDetailImportStatus = ImportStatus.All,
					StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
					ProductExpandMode productExpandMode = ProductExpandMode.None)
		{
			// The local has the concrete PurchaseRequestDto type, so the client's return value
			// must be assignable to it. It leaves the method through the interface return type.
			PurchaseRequestDto purchaseRequestDto = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					// The client is built before the try, so the catch covers only the lookup
					// call. Any exception from that call is logged and null is returned, so null
					// means either a failed login or a failed lookup.
					var api = new PurchaseRequestApiClient(httpClient);

					try
					{
						purchaseRequestDto = api.GetPurchaseRequestByNumber(cpyId, purchaseRequestNumber, expandMode, purchaseRequestDetailExpandMode, purchaseRequestDetailImportStatus, stockArticleExpandMode, productExpandMode);
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex);
					}
				}
			}

			return purchaseRequestDto;
		}

		/// <summary>
		/// Passes the DTO straight to the client and returns whatever the client gives back. The
		/// method returns null if LogIn is false, and exceptions are not caught.
		/// </summary>
		public IPurchaseRequestDto SavePurchaseRequest(PurchaseRequestDto purchaseRequestDto)
		{
			IPurchaseRequestDto purchaseRequestDtoSaved = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					purchaseRequestDtoSaved = new PurchaseRequestApiClient(httpClient).SavePurchaseRequest(purchaseRequestDto);
				}
			}

			return purchaseRequestDtoSaved;
		}

		public bool DeletePurchaseRequestByIds(HashSet<int> purchaseRequestIds)
		{
			// The ids are captured by the lambda handed to GetBool, together with false as its
			// second argument. Because the ids arrive as a HashSet, a duplicate id never reaches
			// the API twice.
			return GetBool((httpClient) => new PurchaseRequestApiClient(httpClient).DeletePurchaseRequestsByIds(purchaseRequestIds), false);
		}

		/// <summary>
		/// Wraps the client's result in a new PurchaseRequestDetailDtoList rather than returning it
		/// directly. The method returns null if LogIn is false.
		/// </summary>
		public PurchaseRequestDetailDtoList SavePurchaseRequestDetails(int purId, PurchaseRequestDetailDtoList purchaseRequestDetailDtoList)
		{
			PurchaseRequestDetailDtoList results = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					results = new PurchaseRequestDetailDtoList(new PurchaseRequestApiClient(httpClient).SavePurchaseRequestDetails(purId, purchaseRequestDetailDtoList));
				}
			}

			return results;
		}
		/// <summary>
		/// Length is always sent, while the nullable width is forwarded unchanged. The result is
		/// wrapped in a new PurchaseRequestDetailDtoList in the same way as in
		/// SavePurchaseRequestDetails.
		/// </summary>
		public PurchaseRequestDetailDtoList GetPurchaseRequestDetailListForStockArticle(int companyId, int stockArticleId, double length, double? width)
		{
			PurchaseRequestDetailDtoList results = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					results = new PurchaseRequestDetailDtoList(new PurchaseRequestApiClient(httpClient).GetPurchaseRequestDetailListForStockArticle(companyId, stockArticleId, length, width));
				}
			}

			return results;
		}


		/// <summary>
		/// Sends one status value, timestamp and optional employee id for the whole set of ids in a
		/// single call through Get. It returns the list the client produces.
		/// </summary>
		public List<IPurchaseRequestDto> UpdatePurchaseRequestStatus(HashSet<int> purchaseRequestIds, PurchaseRequestStatusValue purchaseRequestStatusValue, DateTime datetime, int? employeeId)
		{
			return Get((httpClient) => new PurchaseRequestApiClient(httpClient).UpdatePurchaseRequestStatus(purchaseRequestIds, purchaseRequestStatusValue, datetime, employeeId));
		}

		/// <summary>
		/// These parameters have no defaults, so every expansion mode and the import status must be
		/// given explicitly.
		/// </summary>
		public List<IPurchaseRequestDto> GetPurchaseRequestByIds(HashSet<int> purIds,
					PurchaseRequestExpandMode purchaseRequestExpandMode,
					PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode,
					ImportStatus purchaseRequestDetailImportStatus,
					StockArticleExpandMode stockArticleExpandMode,
					ProductExpandMode productExpandMode)
		{
			return Get((httpClient) => new PurchaseRequestApiClient(httpClient).GetPurchaseRequestByIds(purIds,
						purchaseRequestExpandMode,
						purchaseRequestDetailExpandMode,
						purchaseRequestDetailImportStatus,
						stockArticleExpandMode,
						productExpandMode));
		}

		/// <summary>
		/// Goes through Get with the source id, the new number and an employee id that may be null.
		/// </summary>
		public IPurchaseRequestDto DuplicatePurchaseRequest(int id, string newNumber, int? employeeId)
		{
			return Get((httpClient) => new PurchaseRequestApiClient(httpClient).DuplicatePurchaseRequest(id, newNumber, employeeId));
		}
		#endregion PurchaseRequests

		#region Orders

		/// <summary>
		/// Apart from orderExpandMode, which defaults to Header and Detail, every expansion
		/// parameter is a nullable that defaults to null and is forwarded as null rather than as a
		/// None value. The method returns null when LogIn is false, and API exceptions propagate to
		/// the caller.
		/// </summary>
		public List<IOrderDto> GetOrdersList(int cpyId, int cntId, int comId, int supId, OrderStatusFilter ordStatus,
					OrderProductionChangeFilter orderProductionChangeFilter = OrderProductionChangeFilter.None,
					OrderExpandMode orderExpandMode = OrderExpandMode.Header | OrderExpandMode.Detail,
					OrderDetailExpandMode? orderDetailExpandMode = null,
					TrackingExpandMode? trackingExpandMode = null,
					CertificateExpandMode? certificateExpandMode = null,
					DeliveryExpandMode? deliveryExpandMode = null,
					DeliveryDetailExpandMode? deliveryDetailExpandMode = null,
					StockArticleExpandMode? stockArticleExpandMode = null,
					ProductExpandMode? productExpandMode = null
			)
		{
			List<IOrderDto> orderDtoList = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					try
					{
						return new OrderApiClient(httpClient).GetOrdersGET(cpyId, cntId, comId, supId,
										ordStatus, orderProductionChangeFilter, orderExpandMode, orderDetailExpandMode,
										trackingExpandMode, certificateExpandMode,
										deliveryExpandMode, deliveryDetailExpandMode,
										stockArticleExpandMode, productExpandMode).ToList<IOrderDto>();
					}
					finally
					{
						orderDtoList = orderDtoList ?? new List<IOrderDto>();
					}
				}
			}

			return orderDtoList;
		}

		/// <summary>
		/// Every expansion mode defaults to null and is forwarded as it is. With no try block,
		/// exceptions from the client reach the caller, and a failed LogIn gives null.
		/// </summary>
		public IOrderDto GetOrder(int ordId, 
			OrderExpandMode? orderExpandMode = null,
			OrderDetailExpandMode? orderDetailExpandMode = null,
			TrackingExpandMode? trackingExpandMode = null,
			CertificateExpandMode? certificateExpandMode = null,
			DeliveryExpandMode? deliveryExpandMode = null,
			DeliveryDetailExpandMode? deliveryDetailExpandMode = null,
			StockArticleExpandMode? stockArticleExpandMode = null,
			ProductExpandMode? productExpandMode = null)
		{
			IOrderDto orderDto = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					orderDto = new OrderApiClient(httpClient).GetOrder(ordId, orderExpandMode, orderDetailExpandMode, trackingExpandMode,
						certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode);
				}
			}

			return orderDto;
		}

		/// <summary>
		/// Follows the same lookup pattern as GetPurchaseRequestByNumber: exceptions are logged and
		/// null is returned. Callers therefore cannot tell a failed login from a failed call.
		/// </summary>
		public IOrderDto GetOrderByNumber(int cpyId, string orderNumber,
					OrderExpandMode? orderExpandMode = null,
					OrderDetailExpandMode? orderDetailExpandMode = null,
					TrackingExpandMode? trackingExpandMode = null,
					CertificateExpandMode? certificateExpandMode = null,
					DeliveryExpandMode? deliveryExpandMode = null,
					DeliveryDetailExpandMode? deliveryDetailExpandMode = null,
					StockArticleExpandMode? stockArticleExpandMode = null,
					ProductExpandMode? productExpandMode = null)
		{
			IOrderDto orderDto = null;

			if (LogIn())
			{
				using (var httpClient = GetHttpClient())
				{
					// Creating the client outside the try limits the catch to the GetOrderByNumber
					// call itself.
					var api = new OrderApiClient(httpClient);
					try
					{
						orderDto = api.GetOrderByNumber(cpyId, orderNumber, orderExpandMode, orderDetailExpandMode, trackingExpandMode,
							certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, stockArticleExpandMode, productExpandMode);
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex);
					}
				}
			}

			return orderDto;
		}
		#endregion Orders

	}
}
