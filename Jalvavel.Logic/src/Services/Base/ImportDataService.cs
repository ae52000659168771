/*
 * Turns batches of purchase orders, deliveries and stock inputs from an external system into
 * records saved through the order, delivery, stock movement and tracking services. It also stores
 * exchange feedback and serialises objects to JSON. The order and delivery imports validate every
 * entry and resolve company codes first. They then load lookup lists once and build save objects
 * in local functions that capture those lists, and write everything inside one TransactionScope
 * that is completed only after every write has run. Stock inputs are checked and saved entry by
 * entry without a scope. Suppliers the order import does not know get temporary negative ids, held
 * in a shared SupplierManager, and these are handled when suppliers are managed at the start of
 * the transaction.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using Jalvavel.Logic.Services.ProjectManager;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.LinkWebData;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;
using Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN;

namespace Jalvavel.Logic.Services.Base
{
    /// <summary>
    /// Manages ERP (WMSP) data import
    /// </summary>
    internal class ImportDataService : ServiceBase, IImportDataService
    {
        #region Fields

        /// <summary>
        /// Each dependency is wrapped in Lazy, so a service is only resolved when its Value is
        /// first read. An import that never touches trackings or link data therefore never builds
        /// those services.
        /// </summary>
        private Lazy<IBaseInfoService> baseInfoService;
        private Lazy<IProjectManagerService> projectManagerService;
        private Lazy<IStockManagementService> stockManagementService;
        private Lazy<IOrderService> orderService;
        private Lazy<IPurchaseRequestService> purchaseRequestService;
        private Lazy<ILinkWebDataService> linkWebDataService;
        private Lazy<IUserService> userService;
        private Lazy<IDeliveryService> deliveryService;
        private Lazy<IStockMovementService> movementService;
        private Lazy<ITrackingService> trackingService;

        /// <summary>
        /// Action codes carried by incoming orders, deliveries and delivery lines: N creates, U
        /// updates and D deletes. Any other value is rejected during validation, before any save
        /// call is made.
        /// </summary>
        private const string ActionTypeCreate = "N";
        private const string ActionTypeUpdate = "U";
        private const string ActionTypeDelete = "D";

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the lazy wrappers. No service is resolved here, so building this class does
        /// not touch any dependency.
        /// </summary>
        public ImportDataService(Lazy<IBaseInfoService> baseInfoService
            , Lazy<IProjectManagerService> projectManagerService
            , Lazy<IStockManagementService> stockManagementService
            , Lazy<IOrderService> orderService
            , Lazy<IPurchaseRequestService> purchaseRequestService
            , Lazy<ILinkWebDataService> linkWebDataService
            , Lazy<IUserService> userService
            , Lazy<IDeliveryService> deliveryService
            , Lazy<IStockMovementService> movementService
            , Lazy<ITrackingService> trackingService
            )
        {
            this.baseInfoService = baseInfoService;
            this.projectManagerService = projectManagerService;
            this.stockManagementService = stockManagementService;
            this.orderService = orderService;
            this.purchaseRequestService = purchaseRequestService;
            this.linkWebDataService = linkWebDataService;
            this.userService = userService;
            this.deliveryService = deliveryService;
            this.movementService = movementService;
            this.trackingService = trackingService;
        }
        #endregion

        #region PUBLIC

        /// <summary>
        /// Import stock orders
        /// </summary>
        /// <param name="orderToImportList"></param>
        /// <returns></returns>
        public List<IOrderDto> ImportStockOrders(List<OrderMaterialEnquiry> orderToImportList)
        {
            //Check mandatory arguments
            if (orderToImportList == null || !orderToImportList.Any())
            {
                // A null or empty list is treated as a caller error rather than a business
                // rejection, and stops the import before any company or order data is loaded.
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ProgrammingError,
                    "Arguments invalides pour ImportStockOrders");
            }

            //Create object containing all objects requiered to process the import
            var objectUsedToProcessImport = new
            {
                companies = baseInfoService.Value.GetAllCompanies(),                           //Get all companies

                //Order numbers to import by company
                orderNumbersByCompany = new Dictionary<int, HashSet<string>>(),

                supplierManager = new SupplierManager(),
            };

            //Process liste of orders to import
            var cpyFilter = new HashSet<int>();
            // The first pass validates every entry and groups order numbers by resolved company
            // id, so existing orders can be fetched in one call. An invalid entry anywhere throws
            // before the lookup lists are loaded or anything is written.
            foreach (var orderToImport in orderToImportList)
            {
                if (orderToImport.ActionType != ActionTypeCreate && orderToImport.ActionType != ActionTypeUpdate &&
                orderToImport.ActionType != ActionTypeDelete)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        "Type d'action non supporté sur order d'achat: " + orderToImport.ActionType + Environment.NewLine
                        + "Numéro de commande: " + orderToImport.Number);
                }

                // Company may be sent as a numeric id or as a name. GetCompany resolves either
                // form and throws a business rejection when nothing matches.
                CheckMandatoryProperty(orderToImport.Company, "Préfixe de société (champ 'Company')");
                var cpy = GetCompany(objectUsedToProcessImport.companies, orderToImport.Company);
                // Collecting the distinct company ids lets the project lookup below be narrowed
                // when the whole batch targets a single company.
                cpyFilter.Add(cpy.Id);

                CheckMandatoryProperty(orderToImport.Number, "Numéro de commande d'achat");

                // The entry's Company is overwritten with the resolved id as text, e.g. a name
                // that resolves to company 12 becomes "12". The second pass relies on this when it
                // compares Company.ToInt32(0) with stored company ids.
                orderToImport.Company = cpy.Id.ToString();
                // Numbers are grouped in a HashSet per company, so an order number sent twice for
                // the same company is requested only once.
                if (!objectUsedToProcessImport.orderNumbersByCompany.TryGetValue(cpy.Id, out var numList))
                {
                    objectUsedToProcessImport.orderNumbersByCompany.Add(cpy.Id, new HashSet<string>() { orderToImport.Number });
                }
                else
                {
                    numList.Add(orderToImport.Number);
                }
            }

            // Existing orders come back with addresses and extended detail info. The update path
            // copies these into its save objects; everything else is left unexpanded to keep the
            // query light.
            var existingOrderList = orderService.Value.GetOrdersByNumbers(objectUsedToProcessImport.orderNumbersByCompany,
                    OrderExpandMode.Addresses, OrderDetailExpandMode.WithExtendedInfo, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);

            // A null result becomes an empty list, so the second pass treats every entry as
            // targeting a missing order.
            if (existingOrderList == null)
            {
                existingOrderList = new List<IOrderDto>();
            }

            var existingOrders = existingOrderList;
            // With exactly one company in the batch, its id is passed to GetProjects; with
            // several, -1 is passed. For example, companies {3} give 3 and companies {3, 5} give
            // -1.
            var projectFiltered = cpyFilter.Count == 1 ? new int?(cpyFilter.First()) : null;
            // Reference lists are loaded once per batch and captured by the local functions below.
            // GetOrPrepareCreateSupplier also adds to suppliersByCompany while the batch is
            // processed, so later orders see suppliers prepared by earlier ones.
            var objectUsedToProcessImport2 = new
            {
                suppliersByCompany = stockManagementService.Value.GetSuppliersByCompanyPOCO(null),    //Get suppliers by company
                projects = projectManagerService.Value.GetProjects(projectFiltered ?? -1, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.None),                  //Get all projects
                employees = projectManagerService.Value.GetEmployees(null, null, null, ZalneBex.Enums.ProjectManager.EmployeeFilter.None),             //Get all employees
                materials = baseInfoService.Value.GetMaterials(MaterialExpandMode.None, -1),                           //Get all materials
                stockArticles = stockManagementService.Value.GetStockArticlesPOCO(-1, -1, -1, -1, -1, false, true, false, null, null, -1),                   //Get all stock articles

                products = baseInfoService.Value.GetAllProducts(ZalneBex.Enums.Base.ProductExpandMode.None),  //Get all products

                units = baseInfoService.Value.GetActiveUnits(),                        //Get all units
                profiles = baseInfoService.Value.GetProfiles(),                         //Get all profiles
            };

            //Lists of modifications to send to server side
            var orderAndDetailsToSave = new List<IOrderAndDetailsSaveDto>();
            // Deletions are kept as order ids in a set, so two D entries for the same order queue
            // one delete.
            var orderToDeleteIdList = new HashSet<int>();

            //Process liste of orders to import
            foreach (var orderToImport in orderToImportList)
            {
                // The second pass decides the action for each entry by matching a stored order on
                // the resolved company id and the exact order number.
                var existingOrder = existingOrders.FirstOrDefault(ord=>ord.CompanyId == orderToImport.Company.ToInt32(0) && ord.Number == orderToImport.Number);
                // D always needs a stored order. U needs one unless CreateIfNotExists is set, in
                // which case a missing order is created instead.
                if (existingOrder == null && (orderToImport.ActionType == ActionTypeDelete ||
                    (orderToImport.ActionType == ActionTypeUpdate && !orderToImport.CreateIfNotExists)))
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        "Numéro de commande introuvable: " + orderToImport.Number + Environment.NewLine + "Type d'action demandée: " + orderToImport.ActionType);
                }
                // N on an existing number is reported with ErrorCode.ExistingParentObject rather
                // than as a business rejection, so callers can tell a duplicate from a missing
                // order.
                if (existingOrder != null && orderToImport.ActionType == ActionTypeCreate)
                {
                    throw new LogicException(ErrorCode.ExistingParentObject, 
                        message: "Ce numéro de commande d'achat existe déjà pour cette société: " + orderToImport.Number + Environment.NewLine + "Type d'action demandée: " + orderToImport.ActionType);
                }

                // A D entry only queues the order id. Its items are not read, so a delete may come
                // without lines.
                if (existingOrder != null && orderToImport.ActionType == ActionTypeDelete)
                {
                    orderToDeleteIdList.Add(existingOrder.Id);
                    continue;
                }
                // This branch is reached for N on a new number and for U with CreateIfNotExists on
                // a missing number. Both build a full creation with status history.
                if (existingOrder == null && (orderToImport.ActionType == ActionTypeUpdate || orderToImport.ActionType == ActionTypeCreate) )
                {
                    orderAndDetailsToSave.Add(GenerateCreatePoFromWebData(orderToImport));
                }
                else if (existingOrder != null && orderToImport.ActionType == ActionTypeUpdate)
                {
                    // U on a stored order builds an update that starts from the stored values and
                    // replaces only what the import carries.
                    orderAndDetailsToSave.Add(GenerateUpdatePoFromWebData(orderToImport, existingOrder));
                }
            }

            // importedOrderIdList gathers the ids returned by saves for the final re-read.
            // addCancelOrderList holds minimal DTOs for deleted orders, which can no longer be
            // read back.
            var importedOrderIdList = new HashSet<int>();
            IOrderDto orderToUpateCancel;
            var addCancelOrderList = new List<IOrderDto>();

            //ExternalTransaction
            using (var transaction = new TransactionScope())
            {
                // Create or update all supplier 
                stockManagementService.Value.ManageSuppliers(objectUsedToProcessImport.supplierManager);

                 // je delete les PO avant de créer/modifier les orders: pour libérer les N° de Po et anomalie affichage si Po vide
                foreach (var orderToDeleteId in orderToDeleteIdList)
                {
                    // Each order is deleted in its own call, so a count above zero shows which ids
                    // were actually removed. Only those get a cancellation entry in the result.
                    if (orderService.Value.DeleteOrderByIds(new HashSet<int>() { orderToDeleteId }) > 0)
                    {
                        orderToUpateCancel = new OrderDto
                        {
                            Id = orderToDeleteId,
                            Comment1 = "PO Canceled Applix Order"
                        };

                        // These entries carry just the Id and a fixed Comment1 text, so callers
                        // can tell cancelled orders from imported ones in the returned list.
                        addCancelOrderList.Add(orderToUpateCancel);
                    }
                }
                // Saves run after ManageSuppliers because orders may reference a supplier prepared
                // during this batch. A negative SupplierId marks such a placeholder returned by
                // GetOrPrepareCreateSupplier.
                foreach (var orderAndDetailsToSave1 in orderAndDetailsToSave)
                {
                    if (orderAndDetailsToSave1.Order.SupplierId < 0)
                    {
                        orderAndDetailsToSave1.Order.SupplierId = objectUsedToProcessImport.supplierManager.SupplierToCreateList[orderAndDetailsToSave1.Order.SupplierId].Id;
                    }

                    // The saved order supplies the id used for the re-read below, which covers
                    // both created and updated orders.
                    var orderCreated = orderService.Value.SaveOrderAndDetails(orderAndDetailsToSave1, true);
                    importedOrderIdList.Add(orderCreated.Id);
                }

                // je ferme le scope pour valider les modifications
                transaction.Complete();
            }

            //Return list of imported purchase orders and of cancelled ones
            var importedOrders = new List<IOrderDto>();
            // Saved orders are read back with the same expansion as the existing-order query, so
            // the caller sees stored state rather than the save objects built here.
            if (importedOrderIdList.Any())
            {
                importedOrders.AddRange(orderService.Value.GetOrdersByIds(importedOrderIdList, OrderExpandMode.Addresses, OrderDetailExpandMode.WithExtendedInfo, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None));
            }
            if (addCancelOrderList.Any())
            {
                importedOrders.AddRange(addCancelOrderList);
            }
            // The result lists saved orders first, then cancellation entries. It is empty only
            // when nothing was saved and no delete removed a row.
            return importedOrders;

            //Prepare creation of a purchase order
            IOrderAndDetailsSaveDto GenerateCreatePoFromWebData(OrderMaterialEnquiry orderToImport)
            {
                // A new order starts without contact, delivery address or billing address. The
                // three comments are taken exactly as sent.
                var orderToSave = new OrderSaveDto
                {
                    Number = orderToImport.Number,
                    CompanyId = orderToImport.Company.ToInt32(0),
                    ContactId = null,
                    DeliveryAddressId = null,
                    BillingAddressId = null,
                    Comment1 = orderToImport.Comment,
                    Comment2 = orderToImport.Comment2,
                    Comment3 = orderToImport.Comment3
                };
                // The supplier text is trimmed and upper-cased before the lookup. It is mandatory,
                // so a blank supplier throws, and an unknown name yields a negative placeholder
                // id.
                orderToSave.SupplierId = GetOrPrepareCreateSupplier(objectUsedToProcessImport2.suppliersByCompany, orderToSave.CompanyId,
                    orderToImport.Supplier?.Trim().ToUpper(), "Fournisseur", true, orderToImport.SupplierCode,
                    objectUsedToProcessImport.supplierManager);

                // Project is optional: a blank or unknown value leaves both ProjectId and
                // ContractId null, and the contract always follows the matched project.
                var project = GetProject(objectUsedToProcessImport2.projects, orderToImport.Project, "Projet", false);
                orderToSave.ProjectId = project?.Id;
                orderToSave.ContractId = project?.ContractId;
                // The order date is mandatory and must be in yyyyMMdd form, so GetDateTime here
                // either returns a value or throws a ProgrammingError naming the property.
                orderToSave.CreationDateTime = GetDateTime(orderToImport.OrderDate, "Date de commande", true) ?? DateTime.MinValue;
                // Every created order starts as Ordered. The same status is written to the history
                // below, with the order date as its timestamp.
                orderToSave.Status = OrderStatusValue.Ordered;
                orderToSave.DeliveryDateTime = GetDateTime(orderToImport.DeliveryDate, "Date de livraison", false);
                // Employee is optional and matched loosely by name, first name or badge occurring
                // within the sent text (see GetEmployee). It is used both for the history entry
                // and for the save call.
                var employee = GetEmployee(objectUsedToProcessImport2.employees, orderToImport.Employee, "Employé", false);

                // OrderId -1 is a placeholder because the order does not have an id yet when this
                // history entry is built.
                var statusHistory = new OrderStatusSaveDto
                {
                    OrderId = -1,
                    Status = orderToSave.Status,
                    EmployeeId = employee?.Id,
                    StatusDateTime = orderToSave.CreationDateTime
                };

                return new OrderAndDetailsSaveDto
                {
                    Order = orderToSave,
                    EmployeeId = employee?.Id,
                    StatusHistoryToCreate = statusHistory,
                    Details = GenerateOrderDetailsFromWebData(orderToImport, orderToSave, null)
                };
            }

            //Prepare update of an existing purchase order
            IOrderAndDetailsSaveDto GenerateUpdatePoFromWebData(OrderMaterialEnquiry orderToImport, IOrderDto existingOrder)
            {
                // The update starts as a copy of the stored order, so fields the import does not
                // send, such as addresses, status and creation date, keep their stored values.
                var orderToSave = new OrderSaveDto
                {
                    Id = existingOrder.Id,
                    Number = existingOrder.Number,
                    CompanyId = existingOrder.CompanyId,
                    SupplierId = existingOrder.SupplierId,
                    ProjectId = existingOrder.ProjectId,
                    ContractId = existingOrder.ContractId,
                    ContactId = existingOrder.ContactId,
                    DeliveryAddressId = existingOrder.DeliveryAddressId,
                    BillingAddressId = existingOrder.BillingAddressId,
                    CreationDateTime = existingOrder.CreationDateTime,
                    Status = existingOrder.Status,
                    Comment1 = existingOrder.Comment1,
                    Comment2 = existingOrder.Comment2,
                    Comment3 = existingOrder.Comment3,
                    DeliveryDateTime = existingOrder.DeliveryDateTime
                };

                var supplierId = GetOrPrepareCreateSupplier(objectUsedToProcessImport2.suppliersByCompany, orderToSave.CompanyId,
                    orderToImport.Supplier?.Trim().ToUpper(), "Fournisseur", true, orderToImport.SupplierCode,
                    objectUsedToProcessImport.supplierManager);
                // For example, with stored supplier 8 and the import resolving to 9, the contact
                // belonged to supplier 8, so it is cleared along with the supplier change.
                if (supplierId != orderToSave.SupplierId)
                {
                    //Supplier changed: contact no longer valid
                    orderToSave.SupplierId = supplierId;
                    orderToSave.ContactId = null;
                }

                var project = GetProject(objectUsedToProcessImport2.projects, orderToImport.Project, "Projet", false);
                // Project and contract are replaced together, so a blank or unknown project clears
                // both stored values.
                if (project?.Id != orderToSave.ProjectId || project?.ContractId != orderToSave.ContractId)
                {
                    orderToSave.ProjectId = project?.Id;
                    orderToSave.ContractId = project?.ContractId;
                }

                // The delivery date and the three comments are replaced with the sent values, so a
                // blank field clears the stored one rather than keeping it.
                orderToSave.DeliveryDateTime = GetDateTime(orderToImport.DeliveryDate, "Date de livraison", false);
                orderToSave.Comment1 = orderToImport.Comment;
                orderToSave.Comment2 = orderToImport.Comment2;
                orderToSave.Comment3 = orderToImport.Comment3;
                var employee = GetEmployee(objectUsedToProcessImport2.employees, orderToImport.Employee, "Employé", false);

                // No status history entry is written on update, because the stored status is kept
                // unchanged.
                return new OrderAndDetailsSaveDto
                {
                    Order = orderToSave,
                    EmployeeId = employee?.Id,
                    StatusHistoryToCreate = null,
                    Details = GenerateOrderDetailsFromWebData(orderToImport, orderToSave, existingOrder)
                };
            }

            //Prepare purchase order details
            List<OrderDetailSaveDto> GenerateOrderDetailsFromWebData(OrderMaterialEnquiry orderToImport, OrderSaveDto orderToSave, IOrderDto existingOrder)
            {
                // Builds the detail list sent with the order. Each imported line is matched to a
                // stored line by its number, and stored lines that were not sent are added back
                // only for partial imports.
                var detailsToSave = new List<OrderDetailSaveDto>();
                // Records the line numbers seen in this import, so the partial-import step below
                // skips them.
                var importedOrderLines = new HashSet<int>();

                // An order with no items still produces a save; for a partial update, that save
                // then keeps every stored line.
                if (orderToImport.Items?.Any() == true)
                {
                    foreach (var detailToImport in orderToImport.Items)
                    {
                        IProfileDto profile = null;
                        IMaterialDto material = null;
                        IProductDto product = null;

                        // A line without product data is a caller error and aborts the whole batch
                        // before anything is written.
                        if (detailToImport.ProductItem == null)
                        {
                            throw new LogicException(ErrorCode.ProgrammingError,
                                message: "Pas de données article pour la commande d'achat: " + orderToImport.Number);
                        }

                        //Search stock article by profile / material
                        if (detailToImport.ProductItem.Profile != string.Empty)
                        {
                            profile = GetProfile(objectUsedToProcessImport2.profiles, detailToImport.ProductItem.Profile);
                        }
                        if (detailToImport.ProductItem.Material != string.Empty)
                        {
                            material = GetMaterial(objectUsedToProcessImport2.materials, detailToImport.ProductItem.Material);
                        }
                        // First search: the article whose profile id and material id both equal
                        // the resolved ones and that has no treatment, provided at least one of
                        // the two was resolved. For example, profile 5 with no material matches an
                        // article with ProfileId 5 and MaterialId null.
                        var stockArticle = objectUsedToProcessImport2.stockArticles?.FirstOrDefault(sta =>
                            (profile != null || material != null) && sta.ProfileId == profile?.Id && sta.MaterialId == material?.Id && sta.TreatmentId == null);

                        //Search stock article by name
                        if (stockArticle == null && detailToImport.ProductItem.Name != string.Empty)
                        {
                            // Second search: the article whose name equals the upper-cased line
                            // name. It runs only when the first search found nothing.
                            stockArticle = objectUsedToProcessImport2.stockArticles?.FirstOrDefault(sta => sta.Name == detailToImport.ProductItem.Name.ToUpper());
                        }

                        //Search product by name
                        if (stockArticle == null && detailToImport.ProductItem.Profile == string.Empty
                            && objectUsedToProcessImport2.products?.Count > 0)
                        {
                            product = objectUsedToProcessImport2.products?.FirstOrDefault(prd => prd.Name == detailToImport.ProductItem.Name.ToUpper());
                            if (product == null && (detailToImport.ProductItem.Code == string.Empty
                                || objectUsedToProcessImport2.stockArticles?.Any(sta => sta.ExtKey == detailToImport.ProductItem.Code) != true))
                            {
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                                    "Produit introuvable: " + detailToImport.ProductItem.Name + Environment.NewLine
                                    + "Numéro de commande d'achat: " + orderToImport.Number);
                            }
                        }

                        //Search stock article by external key
                        if (stockArticle == null && detailToImport.ProductItem.Code != string.Empty)
                        {
                            // Last search: the article whose external key equals the sent code.
                            // When this also fails, the code is passed as
                            // NewStockArticleExternalKey when the line is saved.
                            stockArticle = objectUsedToProcessImport2.stockArticles?.FirstOrDefault(sta => sta.ExtKey == detailToImport.ProductItem.Code);
                        }

                        // Line numbers must be positive because they are the key that ties
                        // imported lines to stored lines and to delivery items.
                        if (detailToImport.OrderLine <= 0)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ProgrammingError,
                                string.Format("Numéro de ligne de commande invalide: {0}", detailToImport.OrderLine));
                        }
                        // The number is recorded before the stored line is looked up, so a sent
                        // line is never added a second time by the partial step.
                        importedOrderLines.Add(detailToImport.OrderLine);

                        // A price of zero or less is stored as no price: for example, 0 gives null
                        // and 12.5 stays 12.5.
                        var price = detailToImport.UnitaryPrice > 0d ? detailToImport.UnitaryPrice : (double?)null;
                        // The valuation unit is required only when a positive price was sent. When
                        // price is null the comparison is false, so a blank unit is then allowed.
                        var unitId = GetUnit(objectUsedToProcessImport2.units, detailToImport.ValuationUnit, "Unité de valorisation", price > 0d)?.Id;
                        // Each line can carry its own project, independent of the order's project,
                        // and its contract follows that project.
                        var project = GetProject(objectUsedToProcessImport2.projects, detailToImport.Project, "Projet", false);
                        var projectId = project?.Id;
                        var contractId = project?.ContractId;

                        // Stored lines are matched by OrderDetailNumber against the sent line
                        // number. For a new order existingOrder is null, so every line is built as
                        // new.
                        var existingDetail = existingOrder?.Details?.FirstOrDefault(odt => odt.OrderDetailNumber == detailToImport.OrderLine);
                        if (existingDetail != null)
                        {
                            // The save object first copies the stored line, including the purchase
                            // request link, status, text and project quantities, with the profile,
                            // material, treatment and product ids left null.
                            var detailToSave = new OrderDetailSaveDto
                            {
                                Id = existingDetail.Id,
                                StockArticleId = existingDetail.StockArticleId,
                                ProfileId = null,
                                MaterialId = null,
                                TreatmentId = null,
                                ProductId = null,
                                PurchaseRequestDetailId = existingDetail.PurchaseRequestDetailId,
                                Number = existingDetail.OrderDetailNumber,
                                Quantity = existingDetail.Quantity,
                                Status = existingDetail.Status,
                                Length = existingDetail.Length,
                                Width = existingDetail.Width,
                                Weight = existingDetail.Weight,
                                Text = existingDetail.Text,
                                Price = existingDetail.Price,
                                UnitId = existingDetail.UnitId,
                                ContractId = existingDetail.ContractId,
                                ProjectId = existingDetail.ProjectId,
                                Projects = existingDetail.OrderDetailProjects?
                                    .Select(odp => new OrderDetailProjectSaveDto { Id = odp.Id, Quantity = odp.Quantity })
                                    .ToList()
                            };

                            // With IgnoreIfExist set, the stored line is resent unchanged.
                            // Otherwise the article, quantity, dimensions, weight, price, unit and
                            // project come from the import, while status and text stay as stored.
                            if (!detailToImport.IgnoreIfExist)
                            {
                                // A found article replaces the stored one. If none was found, the
                                // stored StockArticleId stays and the resolved profile, material,
                                // product and code are passed alongside it.
                                if (stockArticle != null)
                                {
                                    detailToSave.StockArticleId = stockArticle.Id;
                                }
                                else
                                {
                                    detailToSave.ProfileId = profile?.Id;
                                    detailToSave.MaterialId = material?.Id;
                                    detailToSave.ProductId = product?.Id;
                                    detailToSave.NewStockArticleExternalKey = detailToImport.ProductItem.Code;
                                }
                                detailToSave.Quantity = detailToImport.ProductItem.Quantity;
                                // Length and Width are read with .Value, so these nullable inputs
                                // must be present; reading Value on an empty nullable throws.
                                detailToSave.Length = detailToImport.ProductItem.Length.Value;
                                detailToSave.Width = detailToImport.ProductItem.Width.Value;
                                detailToSave.Weight = detailToImport.ProductItem.Weight;
                                detailToSave.Price = price;
                                detailToSave.UnitId = unitId;
                                detailToSave.ProjectId = projectId;
                                detailToSave.ContractId = contractId;
                            }
                            detailsToSave.Add(detailToSave);
                        }
                        else
                        {
                            // A new line opens with status Open and no purchase request link or
                            // text. The external code is passed only when no stock article
                            // matched.
                            var detailToSave = new OrderDetailSaveDto
                            {
                                StockArticleId = stockArticle?.Id,
                                ProfileId = profile?.Id,
                                MaterialId = material?.Id,
                                ProductId = product?.Id,
                                TreatmentId = null,
                                NewStockArticleExternalKey = stockArticle == null ? detailToImport.ProductItem.Code : null,
                                PurchaseRequestDetailId = null,
                                Number = detailToImport.OrderLine,
                                Quantity = detailToImport.ProductItem.Quantity,
                                Status = OrderDetailStatus.Open,
                                Length = detailToImport.ProductItem.Length.Value,
                                Width = detailToImport.ProductItem.Width.Value,
                                Weight = detailToImport.ProductItem.Weight,
                                Text = null,
                                Price = price,
                                UnitId = unitId,
                                ContractId = contractId,
                                ProjectId = projectId,
                                Projects = null
                            };
                            detailsToSave.Add(detailToSave);
                        }
                    }
                }

                //Partial import: keep existing details that were not sent
                if (orderToImport.Partial && existingOrder != null && existingOrder.Details?.Any() == true)
                {
                    foreach (var existingDetail in existingOrder.Details)
                    {
                        if (importedOrderLines.Contains(existingDetail.OrderDetailNumber))
                        {
                            continue;
                        }

                        var detailToSave = new OrderDetailSaveDto
                        {
                            Id = existingDetail.Id,
                            StockArticleId = existingDetail.StockArticleId,
                            ProfileId = null,
                            MaterialId = null,
                            TreatmentId = null,
                            ProductId = null,
                            PurchaseRequestDetailId = existingDetail.PurchaseRequestDetailId,
                            Number = existingDetail.OrderDetailNumber,
                            Quantity = existingDetail.Quantity,
                            Status = existingDetail.Status,
                            Length = existingDetail.Length,
                            Width = existingDetail.Width,
                            Weight = existingDetail.Weight,
                            Text = existingDetail.Text,
                            Price = existingDetail.Price,
                            UnitId = existingDetail.UnitId,
                            ContractId = existingDetail.ContractId,
                            ProjectId = existingDetail.ProjectId,
                            Projects = existingDetail.OrderDetailProjects?
                                .Select(odp => new OrderDetailProjectSaveDto { Id = odp.Id, Quantity = odp.Quantity })
                                .ToList()
                        };
                        detailsToSave.Add(detailToSave);
                    }
                }

                // Without Partial, stored lines that were not sent are simply absent from this
                // list.
                return detailsToSave;
            }
        }


        #region DELIVERY
        /// <summary>
        /// Import stock deliveries
        /// </summary>
        /// <param name="deliveryToImportList"></param>
        /// <returns></returns>
        public List<IDeliveryDto> ImportStockDeliveries(List<DeliveryStockMaterial> deliveryToImportList, bool canCloseOrder = true)
        {
            //Check mandatory arguments
            if (deliveryToImportList == null || !deliveryToImportList.Any())
            {
                // A null or empty list stops the import as a caller error before any company or
                // supplier data is loaded.
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ProgrammingError,
                    "Arguments invalides pour ImportStockDelivery");
            }

            //Create object containing all objects requiered to process the import
            var objectUsedToProcessImport = new
            {
                companies = baseInfoService.Value.GetAllCompanies(),                            //Get all companies
                suppliers = stockManagementService.Value.GetAllSuppliers(SupplierExpandMode.None),                     //Get all suppliers
                //Order numbers to import by company
                suppliersByCompany = new Dictionary<int, HashSet<string>>(),
            };

            //Process liste of orders to import
            var cpyIds = new HashSet<int>();
            // The first pass validates action, company, order number and delivery number for every
            // entry before any delivery data is loaded. It also groups trimmed order numbers by
            // company so the orders can be fetched in one query.
            foreach (var deliveryToImport in deliveryToImportList)
            {
                if (deliveryToImport.ActionType != ActionTypeCreate && deliveryToImport.ActionType != ActionTypeUpdate &&
                    deliveryToImport.ActionType != ActionTypeDelete)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        "Type d'action non supporté sur livraison: " + deliveryToImport.ActionType + Environment.NewLine
                        + "Numéro de commande: " + deliveryToImport.OrderNumber);
                }

                //Get company
                CheckMandatoryProperty(deliveryToImport.Company, "Préfixe de société (champ 'Company')");
                var cpy = GetCompany(objectUsedToProcessImport.companies, deliveryToImport.Company);
                cpyIds.Add(cpy.Id);

                //Check & get order
                CheckMandatoryProperty(deliveryToImport.OrderNumber, "Numéro de commande d'achat");

                // Company is replaced by the resolved id as text. The order matching below
                // converts it back with ToInt32(0).
                deliveryToImport.Company = cpy.Id.ToString();
                if (!objectUsedToProcessImport.suppliersByCompany.TryGetValue(cpy.Id, out var numList))
                {
                    objectUsedToProcessImport.suppliersByCompany.Add(cpy.Id,
                        new HashSet<string>() { deliveryToImport.OrderNumber.ToTrim() });
                }
                else
                {
                    numList.Add(deliveryToImport.OrderNumber.ToTrim());
                }

                CheckMandatoryProperty(deliveryToImport.DeliveryNumber, "Numéro de livraison");
            }

            // Orders are fetched with their details, because delivery items are matched to order
            // lines by line number.
            var existingOrders = orderService.Value.GetOrdersByNumbers(objectUsedToProcessImport.suppliersByCompany, OrderExpandMode.Addresses, OrderDetailExpandMode.Details, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None)
                             ?? new List<IOrderDto>();

            var orderListToDelivery = new HashSet<int>();
            // Every entry must refer to a stored order. Its OrderNumber field is then overwritten
            // with the order id as text, and later passes find the order by that id.
            foreach (var deliveryToImport in deliveryToImportList)
            {
                var existingOrder =
                existingOrders.FirstOrDefault(ord => ord.CompanyId == deliveryToImport.Company.ToInt32(0) && ord.Number == deliveryToImport.OrderNumber.ToTrim());
                if (existingOrder == null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        "Numéro de commande introuvable: " + deliveryToImport.OrderNumber + Environment.NewLine
                        + "Société: " + deliveryToImport.Company);
                }

                //Check & set order to delivery
                deliveryToImport.OrderNumber = existingOrder.Id.ToString();
                // Order ids are kept in a set, so several deliveries on one order add it to the
                // delivery query only once.
                orderListToDelivery.Add(existingOrder.Id);
            }
            // Units, storages and locations are loaded only once every entry has been matched to a
            // stored order.
            var objectUsedToProcessImport2 = new
            {
                units = baseInfoService.Value.GetActiveUnits(),                        //Get all units
                storages = baseInfoService.Value.GetStorages(-1),                 //Get all storages
                locations = baseInfoService.Value.GetLocations(-1, null),               //Get all locations
            };

            //Prepare list of deliveries to create
            var myDeliveries = new List<DeliveryDto>();
            // Stored deliveries of these orders, with their details and trackings, are what
            // updates and deletes act on.
            var deliveryEntryList = deliveryService.Value.GetDeliveryByOrderIds(orderListToDelivery, DeliveryExpandMode.Details, DeliveryDetailExpandMode.Trackings, TrackingExpandMode.None, CertificateExpandMode.None, OrderExpandMode.None, OrderDetailExpandMode.None, StockArticleExpandMode.None, null);
            // Cancellations are grouped by company id because CancelDeliveries is called once per
            // company.
            var cancelDelivPerCompanyEntryDict = new Dictionary<int, List<CancelDeliveriesDto>>();

            // Third pass: the order is found again by the id now held in OrderNumber, and the
            // delivery is matched by order id and exact delivery number.
            foreach (var deliveryToImport in deliveryToImportList)
            {
                //Check order id
                var existingOrder = existingOrders.First(ord => ord.Id == deliveryToImport.OrderNumber.ToInt32(0));
                var existingDelivery = deliveryEntryList?.FirstOrDefault(dlv=>dlv.OrderId == existingOrder.Id && dlv.Number == deliveryToImport.DeliveryNumber) ;

                // Only N may target an unknown delivery; U or D on one throws a business
                // rejection.
                if (existingDelivery == null && deliveryToImport.ActionType != ActionTypeCreate)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        "Type d'action non geré sur importation de livraison: " + deliveryToImport.DeliveryNumber + Environment.NewLine + "Type d'action" + deliveryToImport.ActionType);
                }

                // A duplicate N is reported as ExistingParentObject, the same way as for orders.
                if (deliveryToImport.ActionType == ActionTypeCreate && existingDelivery != null)
                {
                    throw new LogicException(ErrorCode.ExistingParentObject, message: "Ce numéeo de livraison existe déjà pour cette commande: " + deliveryToImport.DeliveryNumber + Environment.NewLine + "Numéro de commande d'achat " + existingOrder.Number + Environment.NewLine + "Type d'action: " + deliveryToImport.ActionType);

                }
                //Cancel delivery
                if (existingDelivery != null && deliveryToImport.ActionType == ActionTypeDelete)
                {

                    // D cancels the full quantity of every tracking on the stored delivery. The
                    // entry's items are not read, so a delete may come without items.
                    var cancelDelivPerCompanyEntry =  GenerateDeleteDeliveryFromWebData(existingDelivery);

                    if (cancelDelivPerCompanyEntryDict.TryGetValue(existingOrder.CompanyId, out var cancelList))
                    {
                        cancelList.AddRange(cancelDelivPerCompanyEntry);
                    }
                    else
                    {
                        cancelDelivPerCompanyEntryDict.Add(existingOrder.CompanyId, cancelDelivPerCompanyEntry);
                    }
                    continue;
                }

                // Create and update both need at least one item. This check comes after the delete
                // branch on purpose, so deletes are not held to it.
                if (deliveryToImport.Items == null || !deliveryToImport.Items.Any())
                {
                    throw new LogicException(ErrorCode.ProgrammingError,
                        message: "Pas de données des articles pour livraison: " + deliveryToImport.DeliveryNumber + Environment.NewLine + "Numéro de commande d'achat: " + existingDelivery?.Number + Environment.NewLine);
                }

                if (existingDelivery == null && deliveryToImport.ActionType == ActionTypeCreate)
                {

                    // N builds a new delivery. Nothing is saved until the transaction below.
                    myDeliveries.Add(GenerateCreateDeliveryFromWebData(deliveryToImport, existingOrder));
                    continue;
                }
                if (existingDelivery != null && deliveryToImport.ActionType == ActionTypeUpdate)
                {
                    // U does not rewrite the delivery. It turns each sent line into a partial or
                    // full cancellation of one tracking, merged into the same per-company list as
                    // deletes.
                    var cancelDelivPerCompanyEntry = GenerateUpdateDeliveryFromWebData(deliveryToImport, existingDelivery);
                    if (cancelDelivPerCompanyEntryDict.TryGetValue(existingOrder.CompanyId, out var cancelList))
                    {
                        cancelList.AddRange(cancelDelivPerCompanyEntry);
                    }
                    else
                    {
                        cancelDelivPerCompanyEntryDict.Add(existingOrder.CompanyId, cancelDelivPerCompanyEntry);
                    }

                    continue;
                }
            }

            var importedDeliveryIdList = new HashSet<int>();

            //ExternalTransaction
            using (var transaction = new TransactionScope())
            {
                // Collects created trackings that must carry a certificate, so SaveCertificate
                // runs once after all deliveries are saved.
                var certificate = new CertificateDto { Trackings = new List<TrackingDto>() };

                // Cancellations run before creations, with one CancelDeliveries call per company.
                foreach (var cancelDelivPerCompanyEntry in cancelDelivPerCompanyEntryDict)
                {
                    deliveryService.Value.CancelDeliveries(cancelDelivPerCompanyEntry.Key, cancelDelivPerCompanyEntry.Value, null);
                }

                foreach (var deliveryToSave in myDeliveries)
                {
                    // canCloseOrder is passed through from the caller and defaults to true.
                    var deliveryStockCreated = deliveryService.Value.SaveDelivery(deliveryToSave, true
                         , null, canCloseOrder);
                    if (deliveryStockCreated != null)
                    {
                        // Created trackings are matched back to the prepared ones through
                        // OrderDetailId. The first prepared tracking of that detail supplies
                        // Certificate and Heats, and a tracking whose prepared counterpart has no
                        // certificate is skipped.
                        foreach (var detailDto in deliveryStockCreated.Details)
                        {
                            foreach (var trackingDto in detailDto.Trackings)
                            {
                                var trackingDtoCreated = deliveryToSave.Details
                                      .FirstOrDefault(o => o.OrderDetailId == detailDto.OrderDetailId)?
                                     .Trackings
                                      .FirstOrDefault();

                                if (trackingDtoCreated?.Certificate == null)
                                {
                                    continue;
                                }

                                // The created tracking comes from the save result and receives the
                                // certificate and heats built in
                                // GenerateCreateDeliveryFromWebData, so SaveCertificate works with
                                // the saved trackings.
                                trackingDto.Certificate = trackingDtoCreated.Certificate;
                                trackingDto.Heats = trackingDtoCreated.Heats;

                                certificate.Trackings.Add(trackingDto);

                            }
                        }
                    }

                    importedDeliveryIdList.Add(deliveryStockCreated.Id);
                }

                // SaveCertificate is skipped when no created tracking received a certificate.
                if (certificate.Trackings.Any())
                {
                    trackingService.Value.SaveCertificate(certificate);
                }
                // je ferme le scope pour valider les modifications
                transaction.Complete();
            }

            //Return list of imported stock deliveries
            return importedDeliveryIdList.Any()
                ? deliveryService.Value.GetDeliveryByIds(importedDeliveryIdList, DeliveryExpandMode.Details, DeliveryDetailExpandMode.None, TrackingExpandMode.None, CertificateExpandMode.None, OrderExpandMode.None, OrderDetailExpandMode.None, StockArticleExpandMode.None, null)
                : new List<IDeliveryDto>();

            //Prepare cancellation of all trackings of an existing delivery
            List<CancelDeliveriesDto> GenerateDeleteDeliveryFromWebData(IDeliveryDto existingDelivery)
            {
                // Each tracking on each stored detail becomes one cancellation of its whole
                // quantity, and details without trackings contribute nothing. For example, a
                // detail with trackings of 4 and 6 gives two entries, 4 and 6.
                var cancelList = new List<CancelDeliveriesDto>();
                foreach (var detail in existingDelivery.Details)
                {
                    if (detail.Trackings?.Any() != true)
                    {
                        continue;
                    }

                    foreach (var tracking in detail.Trackings)
                    {
                        cancelList.Add(new CancelDeliveriesDto
                        {
                            DeliveryId = detail.DeliveryId,
                            DeliveryDetailId = detail.Id,
                            TrackingId = tracking.Id,
                            QuantityToCancel = tracking.Quantity.ToDouble(0d)
                        });
                    }
                }
                return cancelList;
            }

            //Prepare creation of a delivery
            DeliveryDto GenerateCreateDeliveryFromWebData(DeliveryStockMaterial deliveryToImport, IOrderDto existingOrder)
            {
                // The delivery date is mandatory and in yyyyMMdd form. Id -1 marks the delivery as
                // new, and the company is taken from the order.
                var delivery = new DeliveryDto
                {
                    Id = -1,
                    Number = deliveryToImport.DeliveryNumber,
                    OrderId = existingOrder.Id,
                    CompanyId = existingOrder.CompanyId,
                    EmployeeId = null,
                    DeliveryDateTime = GetDateTime(deliveryToImport.DeliveryDateTime, "Date de livraison", true).Value,
                    Comment1 = deliveryToImport.DeliveryComment,
                    Comment2 = deliveryToImport.DeliveryComment2,
                    Comment3 = deliveryToImport.DeliveryComment3,
                    Details = new DeliveryDetailDtoList()
                };

                // Each item must point to an existing order line by number and carry both input
                // data and product data; otherwise the batch is rejected.
                foreach (var detailToUpdate in deliveryToImport.Items)
                {
                    var orderDetail = existingOrder.Details?.FirstOrDefault(odt => odt.OrderDetailNumber == detailToUpdate.OrderLine);
                    if (orderDetail == null)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                            string.Format("Ligne de commande introuvable: {0}{1}Commande: {2}", detailToUpdate.OrderLine, Environment.NewLine, deliveryToImport.OrderNumber));
                    }

                    if (detailToUpdate.InputItem == null)
                    {
                        throw new LogicException(ErrorCode.ProgrammingError, message: "Données d'entrée absentes sur ligne de livraison");
                    }
                    if (detailToUpdate.InputItem.ProductItem == null)
                    {
                        throw new LogicException(ErrorCode.ProgrammingError, message: "Données article absentes sur ligne de livraison");
                    }

                    // Amount comes from TotalPrice and is kept only if positive. The valuation
                    // unit is mandatory only when an amount is kept.
                    var amount = detailToUpdate.InputItem.TotalPrice > 0d ? detailToUpdate.InputItem.TotalPrice : (double?)null;
                    var unitId = GetUnit(objectUsedToProcessImport2.units, detailToUpdate.InputItem.ValuationUnit, "Unité de valorisation", amount > 0d)?.Id;

                    //Default location when neither storage nor location are given
                    ILocationDto location = null;
                    // The company's first default location is used only when both Warehouse and
                    // Storage are blank. If the company has none, the mandatory storage lookup
                    // below throws because the name is blank.
                    if (string.IsNullOrWhiteSpace(detailToUpdate.InputItem.ProductItem.Warehouse)
                        && string.IsNullOrWhiteSpace(detailToUpdate.InputItem.ProductItem.Storage))
                    {
                        location = baseInfoService.Value.GetDefaultLocationForCompany(existingOrder.CompanyId)?.FirstOrDefault();
                    }
                    if (location == null)
                    {
                        // Storage is matched within the order's company, and location within that
                        // storage. Both are mandatory and throw when not found.
                        var storage = GetStorage(objectUsedToProcessImport2.storages, detailToUpdate.InputItem.ProductItem.Warehouse, existingOrder.CompanyId, "Magasin", true);
                        location = GetLocation(objectUsedToProcessImport2.locations, detailToUpdate.InputItem.ProductItem.Storage, storage, "Emplacement", true);
                    }

                    // The detail passes the order line, its article, the quantity and the
                    // dimensions, with IDTraceability as the number of the tracking to create.
                    // Clear is forwarded as SetAsCleared.
                    var deliveryDetail = new DeliveryDetailDto
                    {
                        OrderDetailId = orderDetail.Id,
                        OrderDetail = orderDetail,
                        StockArticleId = orderDetail.StockArticleId,
                        StockArticle = orderDetail.StockArticle,
                        Quantity = detailToUpdate.InputItem.ProductItem.Quantity,
                        Length = (double)detailToUpdate.InputItem.ProductItem.Length,
                        Width = (double)detailToUpdate.InputItem.ProductItem.Width,
                        Weight = detailToUpdate.InputItem.ProductItem.Weight,
                        DeliveryDetailProjects = null,
                        SetAsCleared = detailToUpdate.Clear,
                        UnitaryTrackings = false,
                        NewTrackingNumber = detailToUpdate.InputItem.IDTraceability,
                        Location = location as LocationDto,
                        UnitId = unitId,
                        Amount = amount,
                        Price = detailToUpdate.InputItem.UnitaryPrice
                    };

                    // A tracking with a certificate is prepared only when a certificate number is
                    // sent. Its certificate and heats are copied onto the created tracking after
                    // the save.
                    if (!string.IsNullOrEmpty(detailToUpdate.InputItem.Certificate))
                    {
                        var tracking = new TrackingDto
                        {
                            Id = 0,
                            Number = deliveryDetail.NewTrackingNumber,
                            CompanyId = existingOrder.CompanyId,
                            Quantity = (int)deliveryDetail.Quantity
                        };

                        // A certificate needs the supplier named on the delivery.
                        if (string.IsNullOrEmpty(deliveryToImport.Supplier))
                        {
                            throw new Exception("Fournisseur obligatoire avec certificat");
                        }

                        // Inside this branch the certificate is non-empty, so this check fires
                        // only when the certificate is whitespace and a heat number was sent.
                        if (!string.IsNullOrWhiteSpace(detailToUpdate.InputItem.HeatNumber)
                            && string.IsNullOrWhiteSpace(detailToUpdate.InputItem.Certificate))
                        {
                            throw new Exception("Certificat obligatoire pour une coulée");
                        }

                        // The supplier is matched by exact name against the upper-cased sent
                        // value, among all suppliers loaded for the batch.
                        var supplierForCertificate = objectUsedToProcessImport.suppliers.FirstOrDefault(x => x.Name == deliveryToImport.Supplier.ToUpper());
                        if (supplierForCertificate == null)
                        {
                            throw new Exception("Fournisseur : " + deliveryToImport.Supplier + " introuvable");
                        }

                        tracking.Certificate = new CertificateDto
                        {
                            Id = 0,
                            CompanyId = existingOrder.CompanyId,
                            Number = detailToUpdate.InputItem.Certificate,
                            Supplier = supplierForCertificate as SupplierDto
                        };

                        if (!string.IsNullOrEmpty(detailToUpdate.InputItem.HeatNumber))
                        {
                            // Heat numbers are comma separated; empty pieces are dropped and each
                            // piece is trimmed, e.g. "A1, B2,,C3" gives A1, B2 and C3. TrackingId
                            // is 0 because the tracking is new.
                            var heatNbList = detailToUpdate.InputItem.HeatNumber.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            if (heatNbList.Length > 0)
                            {
                                tracking.Heats = new HeatDtoList();
                                foreach (var heatNb in heatNbList)
                                {
                                    tracking.Heats.Add(new HeatDto { Number = heatNb.ToTrim(), TrackingId = tracking.Id });
                                }
                            }
                        }

                        // Country is optional. When sent, it must exactly match a country name,
                        // and the country list is read again for each such line.
                        if (!string.IsNullOrEmpty(detailToUpdate.InputItem.Country))
                        {
                            var countries = baseInfoService.Value.GetAllCountries();
                            if (countries == null || countries.Count == 0)
                            {
                                throw new Exception("Pays du certificat : " + detailToUpdate.InputItem.Country + " introuvable");
                            }
                            var country = countries.Find(o => o.Name == detailToUpdate.InputItem.Country);
                            if (country == null)
                            {
                                throw new Exception("Pays du certificat : " + detailToUpdate.InputItem.Country + " introuvable");
                            }
                            tracking.Certificate.CountryId = country.Id;
                        }

                        if (!string.IsNullOrEmpty(detailToUpdate.InputItem.CertType))
                        {
                            // Certificate type is optional. When sent, it must exactly match the
                            // Text of one of the fetched enum values.
                            var certTypes = baseInfoService.Value.GetEnumValuesByEnumIds(new HashSet<int> { 87 });
                            if (certTypes == null || certTypes.Count == 0)
                            {
                                throw new Exception("Type de certificat : " + detailToUpdate.InputItem.CertType + " introuvable");
                            }
                            var certType = certTypes.Find(o => o.Text == detailToUpdate.InputItem.CertType);
                            if (certType == null)
                            {
                                throw new Exception("Type de certificat : " + detailToUpdate.InputItem.CertType + " introuvable");
                            }
                            tracking.Certificate.CertificateType = certType as EnumValueDto;
                        }

                        deliveryDetail.Trackings.Add(tracking);
                    }

                    delivery.Details.Add(deliveryDetail);
                }

                return delivery;
            }

            //Prepare partial or total cancellation of the trackings of an existing delivery
            List<CancelDeliveriesDto> GenerateUpdateDeliveryFromWebData(DeliveryStockMaterial deliveryToUpdate, IDeliveryDto existingDelivery)
            {
                // Update lines may only be U or D. N is rejected as a caller error, so lines are
                // never added to an existing delivery through this path.
                var cancelList = new List<CancelDeliveriesDto>();
                foreach (var detailToUpdate in deliveryToUpdate.Items)
                {
                    if (detailToUpdate.InputItem == null)
                    {
                        throw new LogicException(ErrorCode.ProgrammingError, message: "Données d'entrée absentes sur ligne de livraison");
                    }
                    if (detailToUpdate.InputItem.ProductItem == null)
                    {
                        throw new LogicException(ErrorCode.ProgrammingError, message: "Données article absentes sur ligne de livraison");
                    }

                    if (detailToUpdate.InputItem.ActionType != ActionTypeCreate && detailToUpdate.InputItem.ActionType != ActionTypeUpdate &&
                        detailToUpdate.InputItem.ActionType != ActionTypeDelete)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                            string.Format("Type d'action non supporté sur ligne de livraison: {0}{1}Ligne: {2}{3}Commande: {4}",
                                detailToUpdate.InputItem.ActionType, Environment.NewLine, detailToUpdate.OrderLine, Environment.NewLine, deliveryToUpdate.OrderNumber));
                    }
                    if (detailToUpdate.InputItem.ActionType == ActionTypeCreate)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ProgrammingError,
                            "Type d'action de ligne non supporté en modification: " + detailToUpdate.InputItem.ActionType + Environment.NewLine
                            + "Type d'action de livraison: " + deliveryToUpdate.ActionType);
                    }

                    //Search delivery detail and tracking
                    IDeliveryDetailDto deliveryDetail = null;
                    ITrackingDto tracking = null;
                    // Detail and tracking are found together: the first stored detail whose order
                    // line number matches and that holds a tracking numbered with the trimmed
                    // IDTraceability.
                    if (existingDelivery.Details?.Any() == true)
                    {
                        foreach (var detail in existingDelivery.Details)
                        {
                            if (detail.OrderDetail.OrderDetailNumber == detailToUpdate.OrderLine && detail.Trackings?.Any() == true)
                            {
                                foreach (var trk in detail.Trackings)
                                {
                                    if (trk.Number == detailToUpdate.InputItem.IDTraceability.ToTrim())
                                    {
                                        deliveryDetail = detail;
                                        tracking = trk;
                                        break;
                                    }
                                }
                            }
                            if (tracking != null)
                            {
                                break;
                            }
                        }
                    }

                    // Both are set in the same step, so a missing line or tracking number is
                    // reported here as a business rejection.
                    if (deliveryDetail == null)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                            string.Format("Ligne de livraison introuvable: {0}{1}Commande: {2}", detailToUpdate.OrderLine, Environment.NewLine, deliveryToUpdate.OrderNumber));
                    }
                    if (tracking == null)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                            string.Format("Traçabilité introuvable: {0}{1}Ligne: {2}{3}Commande: {4}",
                                detailToUpdate.InputItem.IDTraceability, Environment.NewLine, detailToUpdate.OrderLine, Environment.NewLine, deliveryToUpdate.OrderNumber));
                    }

                    // U lowers a tracking to the sent quantity by cancelling the difference, so
                    // the new quantity must be strictly smaller. For example, tracked 10 and sent
                    // 4 cancels 6, while sent 10 or 12 throws.
                    if (detailToUpdate.InputItem.ActionType == ActionTypeUpdate)
                    {
                        if (detailToUpdate.InputItem.ProductItem.Quantity > tracking.Quantity)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ProgrammingError,
                                string.Format("Quantité supérieure à la quantité livrée{0}Quantité demandée: {1}{2}Quantité livrée: {3}{4}Traçabilité: {5}{6}Ligne: {7}{8}Commande: {9}",
                                    Environment.NewLine, detailToUpdate.InputItem.ProductItem.Quantity, Environment.NewLine, deliveryDetail.Quantity,
                                    Environment.NewLine, detailToUpdate.InputItem.IDTraceability, Environment.NewLine, detailToUpdate.OrderLine,
                                    Environment.NewLine, deliveryToUpdate.OrderNumber));
                        }
                        if (detailToUpdate.InputItem.ProductItem.Quantity == tracking.Quantity)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ProgrammingError,
                                string.Format("Quantité identique à la quantité livrée{0}Quantité demandée: {1}{2}Quantité livrée: {3}{4}Traçabilité: {5}{6}Ligne: {7}{8}Commande: {9}",
                                    Environment.NewLine, detailToUpdate.InputItem.ProductItem.Quantity, Environment.NewLine, deliveryDetail.Quantity,
                                    Environment.NewLine, detailToUpdate.InputItem.IDTraceability, Environment.NewLine, detailToUpdate.OrderLine,
                                    Environment.NewLine, deliveryToUpdate.OrderNumber));
                        }

                        cancelList.Add(new CancelDeliveriesDto
                        {
                            DeliveryId = deliveryDetail.DeliveryId,
                            DeliveryDetailId = deliveryDetail.Id,
                            TrackingId = tracking.Id,
                            QuantityToCancel = tracking.Quantity.ToDouble(0d) - detailToUpdate.InputItem.ProductItem.Quantity
                        });
                    }

                    // D cancels the tracking's whole quantity, whatever quantity the line carries.
                    if (detailToUpdate.InputItem.ActionType == ActionTypeDelete)
                    {
                        cancelList.Add(new CancelDeliveriesDto
                        {
                            DeliveryId = deliveryDetail.DeliveryId,
                            DeliveryDetailId = deliveryDetail.Id,
                            TrackingId = tracking.Id,
                            QuantityToCancel = tracking.Quantity.ToDouble(0d)
                        });
                    }
                }
                return cancelList;
            }
        }



        #endregion

        #region INPUT
        /// <summary>
        /// Records each entry as a stock input movement and returns the created movements. Unlike
        /// the other imports, entries are saved one after another without a TransactionScope, and
        /// reference names are matched exactly rather than upper-cased.
        /// </summary>
        public List<IStockMovementDto> ImportStockInputs(List<InputStockMaterial> dataMovInp)
        {
            if (dataMovInp == null || !dataMovInp.Any())
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ProgrammingError,
                    "Arguments invalides pour ImportStockInputs");
            }
            // Storages, locations, profiles, materials and suppliers are loaded once and shared by
            // all entries.
            var myMovements = new List<IStockMovementDto>();
            var storages = baseInfoService.Value.GetStorages(-1);                 //Get all storages
            var locations = baseInfoService.Value.GetLocations(-1, null);               //Get all locations
            var profiles = baseInfoService.Value.GetProfiles();                         //Get all profiles
            var materials = baseInfoService.Value.GetMaterials(MaterialExpandMode.None, -1);                           //Get all materials
            var suppliers = stockManagementService.Value.GetAllSuppliers(SupplierExpandMode.None);                    //Get all suppliers

            foreach (var dataInp in dataMovInp)
            {
                // Company is matched by name, ignoring case, among the companies of the connected
                // user; this runs service queries for each entry.
                var myCompany = GetCompanyId(dataInp.Company);
                if (myCompany == null)
                {
                    throw new Exception("Récupération société incorrect");
                }

                // Storage must match by exact name within the company. Location must match by
                // exact name within that storage, and stays null if no storage matched, which
                // leads to the location error below.
                var storage = storages.Find(o => o.Name == dataInp.ProductItem.Warehouse && o.CompanyId == myCompany.Id);
                var stockMovement = new StockMovementDto
                {
                    CompanyId = myCompany.Id,
                    Location = (LocationDto)locations.Find(o => o.Name == dataInp.ProductItem.Storage && storage != null && o.StorageId == storage.Id),
                    Storage = (StorageDto)storage,
                    Material = (MaterialDto)materials.Find(o => o.Name == dataInp.ProductItem.Material),
                };

                // Date preference is InputDateTime first, then InputDate, both in yyyyMMdd form.
                // With neither set, or when parsing throws, the current local time is used.
                try
                {
                    if (!string.IsNullOrEmpty(dataInp.InputDateTime))
                    {
                        stockMovement.MvtDateTime = GetDateTime(dataInp.InputDateTime, $"{nameof(InputStockMaterial.InputDateTime)}", true).Value;
                    }
                    else if (!string.IsNullOrEmpty(dataInp.InputDate))
                    {
                        stockMovement.MvtDateTime = GetDateTime(dataInp.InputDate, $"{nameof(InputStockMaterial.InputDate)}", true).Value;
                    }
                    else
                    {
                        stockMovement.MvtDateTime = DateTime.Now;
                    }
                }
                catch
                {
                    stockMovement.MvtDateTime = DateTime.Now;
                }

                // The movement is flagged as a web service input at the sent unit price and total,
                // neither a direct output nor a fixed price. Id 0 marks it as new.
                stockMovement.MvtOrigin = StockMovementOrigin.WebService;
                stockMovement.MvtType = StockMovementType.Input;
                stockMovement.Profile = (ProfileDto)profiles.Find(o => o.Name == dataInp.ProductItem.Profile);
                stockMovement.Quantity = dataInp.ProductItem.Quantity;
                stockMovement.Length = (double)dataInp.ProductItem.Length;
                stockMovement.Width = (double)dataInp.ProductItem.Width;
                stockMovement.Weight = dataInp.ProductItem.Weight;
                stockMovement.Price = dataInp.UnitaryPrice;
                stockMovement.Amount = dataInp.TotalPrice;
                stockMovement.IsDirectOutput = false;
                stockMovement.IsFixedPrice = false;
                stockMovement.Id = 0;

                // Location, storage, material and profile are all required. The checks run in that
                // order, so the first missing one is the one reported.
                if (stockMovement.Location == null)
                {
                    throw new Exception("Entrée stock: Récupération emplacement incorrect");
                }
                if (stockMovement.Storage == null)
                {
                    throw new Exception("Entrée stock: Récupération magasin incorrect");
                }
                if (stockMovement.Material == null)
                {
                    throw new Exception("Entrée stock: Récupération matériau incorrect");
                }
                if (stockMovement.Profile == null)
                {
                    throw new Exception("Entrée stock: Récupération profilé incorrect");
                }

                // Looks up the stock article for the profile and material pair with no other
                // criteria. CreateStockArticle is tried when that first call returns null.
                var stckArt = stockManagementService.Value.GetOrCreateStockArticle((int?)stockMovement.Profile.Id,
                   (int?)stockMovement.Material.Id, null, null, null,
                    null, null);

                if (stckArt == null)
                {
                    stckArt = stockManagementService.Value.CreateStockArticle((int?)stockMovement.Profile.Id,
                        (int?)stockMovement.Material.Id, null, null, null, null);
                }

                if (stckArt == null)
                {
                    throw new Exception(
                        $"Récupération article stock incorrect: {dataInp.ProductItem.Profile}/{dataInp.ProductItem.Material}");
                }

                stockMovement.StockArticleId = stckArt.Id;
                // Project is optional, but when sent it must match a project of the company by
                // name, ignoring case.
                if (!string.IsNullOrEmpty(dataInp.Project))
                {
                    var prj = GetProjectId(myCompany.Id, dataInp.Project);

                    if (prj == null)
                    {
                        throw new Exception("Entrée stock: Récupération projet incorrect");
                    }

                    stockMovement.ProjectId = prj.Id;
                }

                // IDTraceability names an existing tracking by its numeric id. When it is set,
                // certificate and heat data on the entry are not used.
                if (!string.IsNullOrEmpty(dataInp.IDTraceability))
                {
                    stockMovement.Tracking = (TrackingDto)trackingService.Value.GetTrackingsByIds(
                            new HashSet<int>() { dataInp.IDTraceability.ToInt32(0) }, TrackingExpandMode.None)
                        ?.FirstOrDefault();
                    if (stockMovement.Tracking == null)
                    {
                        throw new Exception($"Récupération Traçabilité: {dataInp.IDTraceability} introuvable");
                    }
                }

                if (stockMovement.Tracking == null)
                {
                    // Without an existing tracking, a new one is made only when a certificate or
                    // heat number is sent. Its number is AUTO- followed by the current local time
                    // to the second.
                    if (!string.IsNullOrEmpty(dataInp.Certificate) || !string.IsNullOrEmpty(dataInp.HeatNumber))
                    {
                        stockMovement.Tracking = new TrackingDto { Id = 0, Number = "AUTO-" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), CompanyId = myCompany.Id };

                        if (!string.IsNullOrEmpty(dataInp.Certificate))
                        {
                            // A certificate requires a supplier, and a non-blank heat number
                            // requires a non-blank certificate.
                            if (string.IsNullOrEmpty(dataInp.Supplier))
                                throw new Exception("Fournisseur obligatoire avec certificat");
                        }

                        if (!string.IsNullOrWhiteSpace(dataInp.HeatNumber))
                        {
                            if (string.IsNullOrWhiteSpace(dataInp.Certificate))
                                throw new Exception(
                                    "Certificat obligatoire pour une coulée. Numéro matière saisi: " +
                                    dataInp.ProductItem.Material + " Coulée saisi: " +
                                    dataInp.HeatNumber);
                        }

                        // The supplier match here is exact and without upper-casing, unlike in the
                        // delivery import.
                        var supplierForCertificate = suppliers.FirstOrDefault(x => x.Name == dataInp.Supplier);

                        if (supplierForCertificate == null)
                        {
                            throw new Exception("Fournisseur : " + dataInp.Supplier + " introuvable");
                        }

                        var certificate = new CertificateDto { Id = 0, CompanyId = myCompany.Id, Number = dataInp.Certificate, Supplier = supplierForCertificate as SupplierDto };

                        stockMovement.Tracking.Certificate = certificate;

                        if (!string.IsNullOrEmpty(dataInp.HeatNumber))
                        {
                            // Heats are split on commas, trimmed, and empty pieces are dropped.
                            // TrackingId takes the new tracking's id, which is 0.
                            var heatNbList = dataInp.HeatNumber.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            if (heatNbList.Length > 0)
                            {
                                stockMovement.Tracking.Heats = new HeatDtoList();

                                foreach (var heatNb in heatNbList)
                                {
                                    var heat = new HeatDto()
                                    {
                                        Number = heatNb.ToTrim(),
                                        TrackingId = (int)stockMovement.Tracking.Id
                                    };
                                    stockMovement.Tracking.Heats.Add(heat);
                                }
                            }


                        }
                    }
                }

                // SaveStockInput returns the created movements. A null or empty result is treated
                // as failure and stops the remaining entries.
                var moveCreated = movementService.Value.SaveStockInput(stockMovement);

                if (moveCreated == null || !moveCreated.Any())
                {
                    throw new Exception("Stockage Entrée Impossible");
                }

                myMovements.AddRange(moveCreated);

            }

            return myMovements;

        }

        #endregion

        /// <summary>
        /// Creates front web feedback
        /// </summary>
        /// <param name="dataSend"></param>
        /// <param name="dataResponse"></param>
        /// <param name="action"></param>
        /// <param name="actionType"></param>
        /// <param name="actionId"></param>
        public void CreateWebDataFeedback(string dataSend, string dataResponse, LinkWDataAction action, LinkWDataActionType actionType = LinkWDataActionType.Create, int actionId = 0)
        {
            // The feedback status follows actionId: above zero gives ResponseStatus 200 and Status
            // 1, otherwise 400 and 0. So the default actionId of 0 records a failed exchange.
            var webData = new LinkWebDataDto()
            {
                LnkId = -1,
                ActionId = actionId,
                Action = action,
                Type = actionType,
                Send = dataSend,
                Response = dataResponse,
                ResponseStatus = actionId > 0 ? 200 : 400,
                Status = (short)(actionId > 0 ? 1 : 0)
            };
            linkWebDataService.Value.SaveWebData(webData);
        }

        /// <summary>
        /// Convert object
        /// </summary>
        /// <param name="dataInp"></param>
        /// <returns></returns>
        public string Object2Json(object dataInp)
        {
            // Produces indented JSON using the two custom converters. Formatting is also passed
            // directly to SerializeObject.
            var serializerSettings = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
            };
            serializerSettings.Converters.Add(new EnumTypeConverter());
            serializerSettings.ContractResolver = new ConverterContractResolver();

            return JsonConvert.SerializeObject(dataInp, Formatting.Indented, serializerSettings);
        }

        #endregion

        #region PRIVATE

        /// <summary>
        /// Get a company of the connected user by its name
        /// </summary>
        private ICompanyDto GetCompanyId(string companyName)
        {
            // Only companies of the connected user are searched, matched by name ignoring case.
            // Null is returned when none matches.
            var userId = userService.Value.GetCurrentConnectedUserId();
            var companies = baseInfoService.Value.GetUserCompanies(userId);
            return companies?.Find(o => o.Name.ToUpper() == companyName.ToUpper());
        }

        /// <summary>
        /// Get a supplier of a company by its name
        /// </summary>
        private ISupplierDto GetSupplierId(int cpyId, string supplierName)
        {
            var suppliers = orderService.Value.GetOrderSuppliers(cpyId);
            return suppliers?.Find(o => o.Name.ToUpper() == supplierName.ToUpper());
        }

        /// <summary>
        /// Get a project of a company by its name
        /// </summary>
        private IProjectDto GetProjectId(int cpyId, string projectName)
        {
            // Projects of the company are queried on every call and matched by name ignoring case.
            // Null is returned when none matches.
            var projects = projectManagerService.Value.GetProjects(cpyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.None);
            return projects?.Find(o => o.Name.ToUpper() == projectName.ToUpper());
        }

        /// <summary>
        /// Get an employee of a company whose name or first name is contained in the given text
        /// </summary>
        private IEmployeeDto GetEmployeId(int cpyId, string employeName)
        {
            var employees = projectManagerService.Value.GetEmployees(cpyId, null, null, ZalneBex.Enums.ProjectManager.EmployeeFilter.None);
            if (employees != null)
            {
                var employeNameUpper = employeName.ToUpper();
                foreach (var employee in employees)
                {
                    var name = employee.Name.ToUpper();
                    var firstName = employee.FirstName.ToUpper();
                    if (employeNameUpper.Contains(name) || employeNameUpper.Contains(firstName))
                    {
                        return employee;
                    }
                }
            }
            return null;
        }

        private void CheckMandatoryProperty(string value, string propertyName)
        {
            // Blank or whitespace values throw a ProgrammingError whose message is just the
            // property label.
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new LogicException(ErrorCode.ProgrammingError, message: propertyName ?? "");
            }
        }

        /// <summary>
        /// Parses with an exact format under the invariant culture, by default yyyyMMdd: eight
        /// digits of year, month and day with no separators. Blank text gives null unless the value
        /// is mandatory; unparsable text always throws, mandatory or not.
        /// </summary>
        private DateTime? GetDateTime(string dateTimeText, string propertyName, bool isMandatory, string format = "yyyyMMdd")
        {
            DateTime? dateTime = null;
            if (!string.IsNullOrWhiteSpace(dateTimeText))
            {
                if (DateTime.TryParseExact(dateTimeText, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedDateTime))
                {
                    dateTime = parsedDateTime;
                }
                else
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ProgrammingError,
                        "Format de date attendu: " + format + " pour " + propertyName + ", valeur reçue: " + dateTimeText);
                }
            }
            else if (isMandatory)
            {
                throw new LogicException(ErrorCode.ProgrammingError, message: propertyName ?? "");
            }
            return dateTime;
        }

        private ICompanyDto GetCompany(List<ICompanyDto> companies, string companyIdName)
        {
            // Matches a company whose id equals the text read as a number, or whose name equals
            // the trimmed, upper-cased text. For example, "7" finds id 7 and " abc" finds a
            // company named ABC, but a stored name in other case is not found.
            var company = companies?.FirstOrDefault(cpy => cpy.Id == companyIdName.ToInt32Nullable()
                                                           || cpy.Name == companyIdName?.ToTrimNullable().ToUpper());
            if (company == null)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                    "Société introuvable: " + companyIdName);
            }
            return company;
        }

        /// <summary>
        /// Get the supplier id, link an existing supplier to the company or prepare the creation of a new supplier
        /// </summary>
        private int GetOrPrepareCreateSupplier(Dictionary<int, List<ISupplier>> suppliersByCompany, int companyId, string supplierIdName,
            string propertyName, bool isMandatory, string supplierCode, ISupplierManager supplierManager)
        {
            // Returns an id for the sent supplier from the cached lists by company. It updates
            // both the cache and the manager, so later orders in the batch get the same result
            // without queuing the same work twice.
            if (supplierManager == null)
            {
                throw new ArgumentNullException(nameof(supplierManager));
            }

            ISupplier supplier = null;
            var isLinkedToCompany = false;
            if (!string.IsNullOrWhiteSpace(supplierIdName))
            {
                // Scans every company's list. A supplier found in another company is remembered,
                // and the scan stops once one is found in the target company or in the -1 list,
                // which counts as linked to every company.
                foreach (var cpyId in suppliersByCompany.Keys)
                {
                    var foundSupplier = suppliersByCompany[cpyId].FirstOrDefault(sup => sup.Id == supplierIdName.ToInt32Nullable()
                                                                                        || sup.Name == supplierIdName?.ToTrimNullable()?.ToUpper());
                    if (foundSupplier != null)
                    {
                        supplier = foundSupplier;
                        if (cpyId == companyId || cpyId == -1)
                        {
                            isLinkedToCompany = true;
                            break;
                        }
                    }
                }

                //Existing supplier
                if (supplier != null)
                {
                    if (isLinkedToCompany)
                    {
                        return supplier.Id;
                    }

                    // Found but not linked: a link to the company is queued and the supplier is
                    // added to that company's cached list. Another order in this batch then finds
                    // it linked and queues no second link.
                    supplierManager.SupplierCpyToCreateList.Add(new SupplierCpySave { SupplierId = supplier.Id, CompanyId = companyId });
                    if (suppliersByCompany.TryGetValue(companyId, out var companySuppliers))
                    {
                        companySuppliers.Add(supplier);
                    }
                    else
                    {
                        suppliersByCompany.Add(companyId, new List<ISupplier> { supplier });
                    }
                    return supplier.Id;
                }

                //New supplier: temporary negative id
                var minId = 0;
                // New suppliers get decreasing negative ids: the first gets -1, the next -2, and
                // so on, so they never collide with each other within the batch.
                if (supplierManager.SupplierToCreateList.Any())
                {
                    minId = supplierManager.SupplierToCreateList.Min(sup => sup.Id);
                }

                ISupplierSave supplierToCreate = new SupplierSave
                {
                    Id = minId - 1,
                    Name = supplierIdName,
                    Code = supplierCode,
                    SupplierType = SupplierType.Supplier
                };
                // The new supplier is queued for creation and for linking, and is cached under the
                // company with the name as passed, which callers upper-case. A later order naming
                // the same supplier therefore gets the same negative id.
                supplierManager.SupplierToCreateList.Add(supplierToCreate);
                supplierManager.SupplierCpyToCreateList.Add(new SupplierCpySave { SupplierId = supplierToCreate.Id, CompanyId = companyId });
                if (suppliersByCompany.TryGetValue(companyId, out var cpySuppliers))
                {
                    cpySuppliers.Add(SupplierMapper.ToPoco(supplierToCreate));
                }
                else
                {
                    suppliersByCompany.Add(companyId, new List<ISupplier> { SupplierMapper.ToPoco(supplierToCreate) });
                }
                return supplierToCreate.Id;
            }

            // Blank supplier: mandatory callers get a ProgrammingError; otherwise 0 is returned to
            // mean no supplier.
            if (isMandatory)
            {
                throw new LogicException(ErrorCode.ProgrammingError, message: propertyName ?? "");
            }
            return 0;
        }

        private IProjectDto GetProject(List<IProjectDto> projects, string projectIdName, string propertyName, bool isMandatory)
        {
            IProjectDto project = null;
            if (!string.IsNullOrWhiteSpace(projectIdName))
            {
                // Matches on the numeric id or on the trimmed, upper-cased name. An unknown
                // project throws only when the value is mandatory; otherwise null is returned.
                project = projects?.FirstOrDefault(com => com.Id == projectIdName.ToInt32Nullable()
                                                          || com.Name == projectIdName?.ToTrimNullable()?.ToUpper());
                if (isMandatory && project == null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        propertyName + " introuvable: " + projectIdName);
                }
            }
            else if (isMandatory)
            {
                throw new LogicException(ErrorCode.ProgrammingError, message: propertyName ?? "");
            }
            return project;
        }

        private IEmployeeDto GetEmployee(List<IEmployeeDto> employees, string employeeIdBadge, string propertyName, bool isMandatory)
        {
            IEmployeeDto employee = null;
            // Scans employees in list order and returns the first whose name and first name both
            // occur in the text, ignoring case, or whose badge occurs in it. An empty name or
            // first name counts as matching, so only the non-empty part is checked.
            if (!string.IsNullOrWhiteSpace(employeeIdBadge) && employees != null)
            {
                foreach (var emp in employees)
                {
                    //Search by name and first name
                    if ((string.IsNullOrEmpty(emp.Name) || employeeIdBadge.IndexOf(emp.Name, StringComparison.OrdinalIgnoreCase) >= 0)
                        && (string.IsNullOrEmpty(emp.FirstName) || employeeIdBadge.IndexOf(emp.FirstName, StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        employee = emp;
                        break;
                    }

                    //Search by badge
                    if (emp.Badge != null && employeeIdBadge.IndexOf(emp.Badge, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        employee = emp;
                        break;
                    }
                }

                if (isMandatory && employee == null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        propertyName + " introuvable: " + employeeIdBadge);
                }
                return employee;
            }

            if (isMandatory)
            {
                throw new LogicException(ErrorCode.ProgrammingError, message: propertyName ?? "");
            }
            return employee;
        }

        private IProfileDto GetProfile(List<IProfileDto> profiles, string profileName)
        {
            // Names are trimmed and upper-cased before matching. No match throws a business
            // rejection, so a sent profile must exist.
            var profile = profiles?.FirstOrDefault(com => com.Name == profileName?.ToTrimNullable()?.ToUpper());
            if (profile == null)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                    "Profilé introuvable: " + profileName);
            }
            return profile;
        }

        private IMaterialDto GetMaterial(List<IMaterialDto> materials, string materialName)
        {
            // Same rule as profiles: trimmed, upper-cased name, and no match throws a business
            // rejection naming the material.
            var material = materials?.FirstOrDefault(com => com.Name == materialName?.ToTrimNullable()?.ToUpper());
            if (material == null)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                    "Matériau introuvable: " + materialName);
            }
            return material;
        }

        private IUnitDto GetUnit(List<IUnitDto> units, string unitName, string propertyName, bool isMandatory)
        {
            IUnitDto unit = null;
            if (!string.IsNullOrWhiteSpace(unitName))
            {
                // Units are matched on the trimmed name ignoring case, unlike the upper-case
                // comparisons used for the other references.
                var unitTmp = unitName.ToTrim();
                unit = units?.FirstOrDefault(com => string.Equals(com.Name, unitTmp, StringComparison.OrdinalIgnoreCase));
                if (isMandatory && unit == null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        propertyName + " introuvable: " + unitName);
                }
                return unit;
            }

            if (isMandatory)
            {
                throw new LogicException(ErrorCode.ProgrammingError, message: propertyName ?? "");
            }
            return unit;
        }

        private IStorageDto GetStorage(List<IStorageDto> storages, string storageName, int companyId, string propertyName, bool isMandatory)
        {
            IStorageDto storage = null;
            if (!string.IsNullOrWhiteSpace(storageName))
            {
                // Storages are scoped to the company, so a name used by several companies resolves
                // to this company's storage only.
                storage = storages?.FirstOrDefault(str => str.CompanyId == companyId
                                                          && str.Name == storageName?.ToTrimNullable()?.ToUpper());
                if (isMandatory && storage == null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        propertyName + " introuvable: " + storageName);
                }
            }
            else if (isMandatory)
            {
                throw new LogicException(ErrorCode.ProgrammingError, message: propertyName ?? "");
            }
            return storage;
        }

        private ILocationDto GetLocation(List<ILocationDto> locations, string locationName, IStorageDto storage, string propertyName, bool isMandatory)
        {
            ILocationDto location = null;
            if (!string.IsNullOrWhiteSpace(locationName))
            {
                // Locations are scoped to the given storage, whose Id is read, so a storage must
                // be supplied whenever a location name is sent.
                location = locations?.FirstOrDefault(loc => loc.StorageId == storage.Id
                                                            && loc.Name == locationName?.ToTrimNullable()?.ToUpper());
                if (isMandatory && location == null)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessRejection,
                        propertyName + " introuvable: " + locationName);
                }
            }
            else if (isMandatory)
            {
                throw new LogicException(ErrorCode.ProgrammingError, message: propertyName ?? "");
            }
            return location;
        }

        #endregion
    }
}
