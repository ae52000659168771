/*
 * Gives the logic layer access to stock orders, their detail lines, detail-project links,
 * approvals, status history and indicators. It does this by handing each call to an order
 * provider, and one supplier query to a supplier provider. Apart from SaveOrderDetailProjectList
 * and Dispose, every public method passes its arguments straight through and returns the
 * provider's result unchanged, so filtering, expansion and persistence are decided in the
 * provider. SaveOrderDetailProjectList is the one method with logic of its own: it splits the
 * incoming records by Id into updates and inserts, then merges what the provider returns. Beyond
 * the injected providers, the only state is a disposal flag.
 */
namespace Jalvavel.Logic.Repositories.Stock
{
    using Jalvavel.Logic.Objects.Providers.Base;
    using Jalvavel.Logic.Objects.Providers.ProjectManager;
    using Jalvavel.Logic.Objects.Providers.Stock;
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex.Enums.Stock;
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    /// Internal class, since no access modifier is given at namespace level, implementing
    /// IOrderRepository and IDisposable; every dependency arrives through the constructor.
    /// </summary>
    class OrderRepository : RepositoryBase, IOrderRepository, IDisposable
    {
        /// <summary>
        /// Set on the first Dispose call so that repeated calls do nothing.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Backs every order, detail, detail-project, approval, status and indicator method in this
        /// class.
        /// </summary>
        private IOrderProvider orderProvider;

        /// <summary>
        /// Read only by GetOrderSuppliers in the code shown.
        /// </summary>
        private ISupplierProvider supplierProvider;
        private ICompanyProvider companyProvider;
        private IContractProvider contractProvider;
        private IProjectProvider projectProvider;
        private IContactProvider contactProvider;
        private IAddressProvider addressProvider;
        private IStockArticleProvider stockArticleProvider;

        /// <summary>
        /// Stores each provider as given without null checks, so a null orderProvider is accepted
        /// here and throws NullReferenceException at the first method that uses it.
        /// </summary>
        public OrderRepository(IOrderProvider orderProvider, ISupplierProvider supplierProvider, ICompanyProvider companyProvider, IContractProvider contractProvider, IProjectProvider projectProvider, IContactProvider contactProvider, IAddressProvider addressProvider, IStockArticleProvider stockArticleProvider)
        {
            this.orderProvider = orderProvider;

            this.supplierProvider = supplierProvider;
            this.companyProvider = companyProvider;
            this.contactProvider = contactProvider;
            this.addressProvider = addressProvider;
            this.stockArticleProvider = stockArticleProvider;
            this.contractProvider = contractProvider;
            this.projectProvider = projectProvider;
        }


        /// <summary>
        /// All ids and filters go to the provider unchanged; any special meaning of a particular id
        /// value is left to the provider.
        /// </summary>
        public List<IOrder> GetOrders(int cpyId, int cntId, int comId, int supId, OrderStatusFilter ordStatusFilter, OrderProductionChangeFilter orderProductionChangeFilter, OrderExpandMode expandMode)
        {
            return orderProvider.GetOrders(cpyId, cntId, comId, supId, ordStatusFilter, orderProductionChangeFilter, expandMode);
        }
        /// <summary>
        /// Overload that selects by an array of trkIds instead of the company, contract, comId and
        /// supplier ids.
        /// </summary>
        public List<IOrder> GetOrders(int[] trkIds, OrderStatusFilter ordStatusFilter, OrderExpandMode expandMode)
        {
            return orderProvider.GetOrders(trkIds, ordStatusFilter, expandMode);
        }
        public List<IOrder> GetOrdersByIds(HashSet<int> ordIds, OrderExpandMode expandMode)
        {
            return orderProvider.GetOrdersByIds(ordIds, expandMode);
        }

        /// <summary>
        /// The repository does not read the dictionary's int keys or number sets; they reach the
        /// provider as built by the caller.
        /// </summary>
        public List<IOrder> GetOrdersByNumbers(Dictionary<int, HashSet<string>> orderNumbers, OrderExpandMode expandMode)
        {
            return orderProvider.GetOrdersByNumbers(orderNumbers, expandMode);
        }

        public IOrder CreateOrder(IOrder order)
        {
            return orderProvider.CreateOrder(order);
        }

        public IOrder UpdateOrder(IOrder order)
        {
            return orderProvider.UpdateOrder(order);
        }

        public int DeleteOrderByIds(HashSet<int> orderIds)
        {
            return orderProvider.DeleteOrderByIds(orderIds);
        }

        public OrderDetailList SaveOrderDetails(int ordId, OrderDetailList orderDetails)
        {
            return orderProvider.SaveOrderDetails(ordId, orderDetails);
        }

        public string GetOrderAutoNumber(int cpyId, DateTime orderDate)
        {
            return orderProvider.GetOrderAutoNumber(cpyId, orderDate);
        }


        public IOrderDetailList ImportOrderDetails(int ordId, OrderDetailList orderDetails)
        {
            return orderProvider.ImportOrderDetails(ordId, orderDetails);
        }

        public OrderDetailList GetOrderDetailList(HashSet<int> orderDetPrjList)
        {
            return orderProvider.GetOrderDetailList(orderDetPrjList);
        }

        public OrderDetailList GetOrderDetailListForStockArticle(int cpyId, int staId, double length, double? width)
        {
            return orderProvider.GetOrderDetailListForStockArticle(cpyId, staId, length, width);
        }

        public OrderDetailList GetOrderDetailsByNestingIds(HashSet<int> nesIds)
        {
            return orderProvider.GetOrderDetailListByNestingIds(nesIds);
        }

        public OrderDetailProjectList GetOrderDetailProjectListByIds(HashSet<int> orderDetPrjList)
        {
            return orderProvider.GetOrderDetailProjectListByIds(orderDetPrjList);
        }

        public OrderDetailProjectList GetOrderDetailProjectListByOrderDetailIds(HashSet<int> orderDetList)
        {
            return orderProvider.GetOrderDetailProjectListByOrderDetailIds(orderDetList);
        }

        /// <summary>
        /// Records with Id &gt; 0 go to UpdateOrderDetailProjects, records with Id == 0 go to
        /// CreateOrderDetailProjects, and a record with a negative Id goes to neither. The result
        /// lists updated records first and inserted ones after; a null or empty provider result
        /// adds nothing. Example: Ids [5, 0, 7, 0] send [5, 7] to update and the two 0 records to
        /// create. An empty input returns an empty list without any provider call, while a null
        /// input makes Any throw ArgumentNullException.
        /// </summary>
        public IOrderDetailProjectList SaveOrderDetailProjectList(List<IOrderDetailProject> orderDetailProjectList)
        {
            var list = new OrderDetailProjectList();

            // The Any check keeps the provider from being called with an empty update list.
            if (orderDetailProjectList.Any(odp => odp.Id > 0))
            {
                var updateResult = orderProvider.UpdateOrderDetailProjects(orderDetailProjectList
                                                                 .Where(odp => odp.Id > 0)
                                                                 .ToList());

                if (updateResult != null && updateResult.Count > 0)
                {
                    foreach (var orderDetailProject in updateResult)
                    {
                        // The as cast yields null for an element whose runtime type is not
                        // OrderDetailProject.
                        list.Add(orderDetailProject as OrderDetailProject);
                    }
                }
            }

            // Inserts run after updates, so an exception from the update call propagates before
            // any new record is created.
            if (orderDetailProjectList.Any(odp => odp.Id == 0))
            {
                var insertResult = orderProvider.CreateOrderDetailProjects(orderDetailProjectList
                                                                .Where(odp => odp.Id == 0)
                                                                    .ToList());
                if (insertResult != null && insertResult.Count > 0)
                {
                    foreach (var orderDetailProject in insertResult)
                    {
                        list.Add(orderDetailProject as OrderDetailProject);
                    }
                }
            }

            return list;
        }

        public void DeleteByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList)
        {
            orderProvider.DeleteByOrderDetProjectIds(orderDetailProjectIdList);
        }

        public void ReleaseByOrderDetProjectIds(HashSet<int> orderDetailProjectIdList)
        {
            orderProvider.ReleaseByOrderDetProjectIds(orderDetailProjectIdList);
        }

        public int GetCompanyId(int ordId)
        {
            return orderProvider.GetCompanyId(ordId);
        }

        /// <summary>
        /// Both parts of the tuple are nullable, so a caller must handle a missing price or
        /// quantity.
        /// </summary>
        public (double? prdPrice, int? prdQty) GetPriceUnitFromLastDetail(int supplierId, int stockArticleId)
        {
            return orderProvider.GetPriceUnitFromLastDetail(supplierId, stockArticleId);
        }

        public List<IOrder> GetOrdersForCertificate(int cpyId, bool onlyMissingCertificate)
        {
            return orderProvider.GetOrdersForCertificate(cpyId, onlyMissingCertificate);
        }

        public List<IOrderDetailProject> GetOrderDetailProjectsByOrderIds(HashSet<int> ordIds)
        {
            return orderProvider.GetOrderDetailProjectsByOrderIds(ordIds);
        }

        public IClearOrderDetailResult CloseOrderDetailStatus(int ordId, HashSet<int> orderDetailIds, int? empId, bool canCloseOrder)
        {
            return orderProvider.CloseOrderDetailStatus(ordId, orderDetailIds, empId, canCloseOrder);
        }

        /// <summary>
        /// The default companyId of -1 is forwarded as is; what it selects is decided by the
        /// provider.
        /// </summary>
        public ISimpleIndicator GetOrdersIndicator(int companyId = -1)
        {
            return orderProvider.GetOrdersIndicator(companyId);
        }

        public void UpdateOrderFromDetails(HashSet<int> ordIds, bool isValuationEnabled, bool isApprovalEnabled)
        {
            orderProvider.UpdateOrderFromDetails(ordIds, isValuationEnabled, isApprovalEnabled);
        }

        public OrderDetailProjectList GetOrderDetailProjectsForNestingByIds(HashSet<int> odpIds)
        {
            return orderProvider.GetOrderDetailProjectsForNestingByIds(odpIds);
        }

        public OrderDetailProjectList GetOrderDetailProjectsByNestingIds(HashSet<int> nesIds)
        {
            return orderProvider.GetOrderDetailProjectsByNestingIds(nesIds);
        }

        public void UpdateOrderDetails(List<IOrderDetail> orderDetails)
        {
            orderProvider.UpdateOrderDetails(orderDetails);
        }

        public void DeleteStatusHistoryByOrderIds(List<IOrderStatus> orsList)
        {
            orderProvider.DeleteStatusHistoryByOrderIds(orsList);
        }

        public Dictionary<int, (int? progressPercentage, int? deliveryNumbers, string deliveryNumber)> GetOrderProgressPercentageDeliveryNumbersByIds(HashSet<int> ordIds, bool withProgressPercentage, bool withDeliveryNumbers)
        {
            return orderProvider.GetOrderProgressPercentageDeliveryNumbersByIds(ordIds, withProgressPercentage, withDeliveryNumbers);
        }

        public List<IOrderStatus> GetOrderStatusHistoryByOrderIds(HashSet<int> ordIds)
        {
            return orderProvider.GetOrderStatusHistoryByOrderIds(ordIds);
        }

        public List<IOrderDetail> GetOrderDetailByOrderIds(HashSet<int> ordIds, bool withDeliveredQty = false)
        {
            return orderProvider.GetOrderDetailByOrderIds(ordIds, withDeliveredQty);
        }

        public int DeleteOrderDetail(int orderDetailId)
        {
            return orderProvider.DeleteOrderDetail(orderDetailId);
        }

        public void ManageOrder(IOrderManager orderManager)
        {
            orderProvider.ManageOrder(orderManager);
        }

        public IEnumerable<IOrderApproval> GetOrderApprovals(int orderId)
        {
            return orderProvider.GetOrderApprovals(orderId);
        }

        public IEnumerable<IOrderApproval> GetLastOrderApproval(HashSet<int> orderIds)
        {
            return orderProvider.GetLastOrderApproval(orderIds);
        }

        /// <summary>
        /// Same default of -1 as GetOrdersIndicator, also forwarded without interpretation.
        /// </summary>
        public ISimpleIndicator GetOrdersChangedByProductionIndicator(int companyId = -1)
        {
            return orderProvider.GetOrdersChangedByProductionIndicator(companyId);
        }

        public List<IOrder> GetOrdersForDashboard(int companyId, DateTime startDate, DateTime endDate)
        {
            return orderProvider.GetOrdersForDashboard(companyId, startDate, endDate);
        }

        public List<IOrder> GetOrderByDetailIds(HashSet<int> odtIds)
        {
            return orderProvider.GetOrderByDetailIds(odtIds);
        }

        /// <summary>
        /// The only method that goes to supplierProvider instead of orderProvider.
        /// </summary>
        public List<ISupplier> GetOrderSuppliers(int cpyId)
        {
            return supplierProvider.GetOrderSuppliers(cpyId);
        }

        /// <summary>
        /// Sets the disposal flag on the first call only; later calls find it set and return at
        /// once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Ne changez pas ce code. Placez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
            Dispose(disposing: true);
            // Follows the standard dispose pattern, so a derived type that adds a finalizer will
            // not have it run after explicit disposal.
            GC.SuppressFinalize(this);
        }
    }
}
