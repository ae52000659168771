/*
 * Converts stock-order data between three shapes: the DTO interfaces, the plain objects built by
 * ToPoco, and save objects such as OrderSave. The top-level extension methods cover save, status,
 * approval and incoming-order conversions; ToPoco turns DTOs into objects, and ToDto turns
 * objects, or purchase-request details, back into DTOs. Every single-item method returns null for
 * null input, and each list method maps its elements through the matching single-item method, so
 * an order, its details and their detail projects convert top-down through chained calls, with
 * other mappers handling companies, projects, units, articles and trackings. The methods hold no
 * state, but the list methods differ on empty input: ToDto returns an empty list, while most of
 * the others return null.
 */
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.ProjectManager;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Base;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.Stock
{
    /// <summary>
    /// Static extension host; the nested ToPoco and ToDto classes group conversions by direction,
    /// so a caller picks the direction by class name, for example OrderMapper.ToDto.Order(order).
    /// </summary>
    internal static class OrderMapper
    {
        /// <summary>
        /// Builds a save object from an order DTO by copying the identifiers, dates, status,
        /// totals, comments and every Property field one to one. Nested objects, statuses and
        /// details are not carried over, so the save object describes only the order header; a null
        /// DTO yields null.
        /// </summary>
        internal static IOrderSave ToOrderSave(this IOrderDto orderDto)
        {
            IOrderSave result = null;
            if (orderDto != null)
            {
                result = new OrderSave
                {
                    Id = orderDto.Id,
                    Number = orderDto.Number,
                    CompanyId = orderDto.CompanyId,
                    SupplierId = orderDto.SupplierId,
                    ProjectId = orderDto.ProjectId,
                    ContractId = orderDto.ContractId,
                    ContactId = orderDto.ContactId,
                    DeliveryAddressId = orderDto.DeliveryAddressId,
                    BillingAddressId = orderDto.BillingAddressId,
                    CreationDateTime = orderDto.CreationDateTime,
                    Status = orderDto.Status,
                    TotalWeight = orderDto.TotalWeight,
                    Comment1 = orderDto.Comment1,
                    Comment2 = orderDto.Comment2,
                    Comment3 = orderDto.Comment3,
                    DeliveryDateTime = orderDto.DeliveryDateTime,
                    TotalAmount = orderDto.TotalAmount,
                    ProductionChange = orderDto.ProductionChange,
                    ApprovalStatus = orderDto.ApprovalStatus,
                    SupplierReference = orderDto.SupplierReference,
                    DeliveryMethod = orderDto.DeliveryMethod,
                    PaymentTerms = orderDto.PaymentTerms,
                    PropertyType = orderDto.PropertyType,
                    PropertyThicknessTolerance = orderDto.PropertyThicknessTolerance,
                    PropertySurfaceState = orderDto.PropertySurfaceState,
                    PropertySupplyStatus = orderDto.PropertySupplyStatus,
                    PropertyMaterialQuality = orderDto.PropertyMaterialQuality,
                    PropertyExecutionClass = orderDto.PropertyExecutionClass,
                    PropertyPlanarityTolerance = orderDto.PropertyPlanarityTolerance,
                    PropertyTestCertificate = orderDto.PropertyTestCertificate,
                    PropertyMaterialIdentification = orderDto.PropertyMaterialIdentification,
                    PropertyOther = orderDto.PropertyOther
                };
            }

            return result;
        }

        /// <summary>
        /// Turns a status save request into a status DTO with just order, employee, status and
        /// status time. Other status DTO fields, such as the creation time or user name set by
        /// ToDto.OrderStatus, are left unassigned here.
        /// </summary>
        internal static IOrderStatusDto ToOrderStatusDto(this IOrderStatusSaveDto orderStatusSave)
        {
            IOrderStatusDto result = null;

            if (orderStatusSave != null)
            {
                result = new OrderStatusDto
                {
                    OrderId = orderStatusSave.OrderId,
                    EmployeeId = orderStatusSave.EmployeeId,
                    Status = orderStatusSave.Status,
                    StatusDateTime = orderStatusSave.StatusDateTime
                };
            }

            return result;
        }

        /// <summary>
        /// Copies the four approval fields into a new OrderApprovalDto. ToDto.Order relies on this
        /// method returning that concrete type when it casts LastApproval with as.
        /// </summary>
        internal static IOrderApprovalDto ToOrderApprovalDto(this IOrderApproval orderApproval)
        {
            IOrderApprovalDto result = null;

            if (orderApproval != null)
            {
                result = new OrderApprovalDto
                {
                    OrderId = orderApproval.OrderId,
                    UserId = orderApproval.UserId,
                    UserName = orderApproval.UserName,
                    DateTime = orderApproval.DateTime
                };
            }

            return result;
        }

        /// <summary>
        /// Maps each approval through ToOrderApprovalDto. Both a null and an empty source return
        /// null rather than an empty list, so callers must null-check before iterating.
        /// </summary>
        internal static IEnumerable<IOrderApprovalDto> ToDtoList(this IEnumerable<IOrderApproval> orderApprovalList)
        {
            List<IOrderApprovalDto> result = null;

            if (orderApprovalList != null)
            {
                // Any() guards list creation, which is why an empty input gives null instead of an
                // empty list.
                if (orderApprovalList.Any())
                {
                    result = new List<IOrderApprovalDto>();

                    foreach (var orderApproval in orderApprovalList)
                    {
                        // A null element in the source is mapped to null and still added, so the
                        // result keeps the source's count and order.
                        result.Add(orderApproval.ToOrderApprovalDto());
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the incoming-order summary and, when a delivery date is present, derives its week
        /// number through WeekNumber.GetWeekNumber.
        /// </summary>
        internal static IncomingOrderInfoDto ToIncomingOrderInfoDto(this IIncomingOrderInfo info)
        {
            IncomingOrderInfoDto result = null;

            if (info != null)
            {
                result = new IncomingOrderInfoDto();
                result.OrderNumber = info.OrderNumber;
                result.Quantity = info.Quantity;
                result.Weight = info.Weight;
                result.SupplierName = info.SupplierName;
                // The delivery date must be copied before the week lookup below, because that
                // lookup reads it from result rather than from info.
                result.DeliveryDateTime = info.DeliveryDateTime;
                // Without a delivery date the week number is never assigned and keeps whatever
                // default IncomingOrderInfoDto gives it.
                if (info.DeliveryDateTime != null)
                {
                    ValvoNia.Base.Tools.WeekNumber weekNumber = ValvoNia.Base.Tools.WeekNumber.GetWeekNumber(result.DeliveryDateTime.Value);
                    // A null week-number object is stored as 0, so 0 means either no week could be
                    // found or no lookup result; callers cannot tell these apart from a real week
                    // through this field.
                    result.WeekNumber = weekNumber != null ? weekNumber.Number : 0;
                }
            }

            return result;
        }

        /// <summary>
        /// Same null-or-empty rule as ToDtoList: both give null, otherwise each info is mapped by
        /// ToIncomingOrderInfoDto in source order, with null elements kept as null entries.
        /// </summary>
        internal static IEnumerable<IncomingOrderInfoDto> ToIncomingOrderInfoDtos(this IEnumerable<IIncomingOrderInfo> infos)
        {
            List<IncomingOrderInfoDto> result = null;

            if (infos != null)
            {
                if (infos.Any())
                {
                    result = new List<IncomingOrderInfoDto>();

                    foreach (var info in infos)
                    {
                        result.Add(info.ToIncomingOrderInfoDto());
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Objects to POCO in different variants
        /// </summary>
        internal static class ToPoco
        {
            /// <summary>
            /// Builds an Order object from its DTO. Only identifiers and scalar fields are copied;
            /// nested company, supplier, project, contract, contact and address objects are not
            /// converted on this path, and neither are LastApproval and CertificateFlag.
            /// </summary>
            internal static IOrder OrderDto(IOrderDto orderDto)
            {
                IOrder result = null;

                if (orderDto != null)
                {
                    result = new Objects.Stock.Order();
                    result.Id = orderDto.Id;
                    result.Number = orderDto.Number;
                    result.CompanyId = orderDto.CompanyId;
                    result.SupplierId = orderDto.SupplierId;
                    result.ProjectId = orderDto.ProjectId;
                    result.ContractId = orderDto.ContractId;
                    result.ContactId = orderDto.ContactId;
                    result.DeliveryAddressId = orderDto.DeliveryAddressId;
                    result.BillingAddressId = orderDto.BillingAddressId;
                    result.CreationDateTime = orderDto.CreationDateTime;
                    result.Status = orderDto.Status;
                    result.TotalWeight = orderDto.TotalWeight;
                    result.Comment1 = orderDto.Comment1;
                    result.Comment2 = orderDto.Comment2;
                    result.Comment3 = orderDto.Comment3;
                    result.DeliveryDateTime = orderDto.DeliveryDateTime;
                    result.TotalAmount = orderDto.TotalAmount;
                    result.ProductionChange = orderDto.ProductionChange;
                    result.ApprovalStatus = orderDto.ApprovalStatus;
                    result.SupplierReference = orderDto.SupplierReference;
                    result.DeliveryMethod = orderDto.DeliveryMethod;
                    result.PaymentTerms = orderDto.PaymentTerms;
                    result.PropertyType = orderDto.PropertyType;
                    result.PropertyThicknessTolerance = orderDto.PropertyThicknessTolerance;
                    result.PropertySurfaceState = orderDto.PropertySurfaceState;
                    result.PropertySupplyStatus = orderDto.PropertySupplyStatus;
                    result.PropertyMaterialQuality = orderDto.PropertyMaterialQuality;
                    result.PropertyExecutionClass = orderDto.PropertyExecutionClass;
                    result.PropertyPlanarityTolerance = orderDto.PropertyPlanarityTolerance;
                    result.PropertyTestCertificate = orderDto.PropertyTestCertificate;
                    result.PropertyMaterialIdentification = orderDto.PropertyMaterialIdentification;
                    result.PropertyOther = orderDto.PropertyOther;

                    // OrderStatusDtoList returns null for a null or empty status list, so Statuses
                    // ends up null rather than empty in both cases.
                    result.Statuses = OrderStatusDtoList(orderDto.Statuses);
                    // Details is assigned only for a non-empty list; for a null or empty one it
                    // keeps whatever the Order object starts with, even though OrderDetailDtoList
                    // alone would return an empty list.
                    if (orderDto.Details?.Any() == true)
                    {
                        result.Details = OrderDetailDtoList(orderDto.Details);
                    }
                }

                return result;
            }

            /// <summary>
            /// Copies employee, order, status and status time; the DTO's creation time, employee
            /// object and creation user name have no counterpart on this path.
            /// </summary>
            internal static OrderStatus OrderStatusDto(IOrderStatusDto orderStatusDto)
            {
                OrderStatus result = null;

                if (orderStatusDto != null)
                {
                    result = new OrderStatus();
                    result.EmployeeId = orderStatusDto.EmployeeId;
                    result.OrderId = orderStatusDto.OrderId;
                    result.Status = orderStatusDto.Status;
                    result.StatusDateTime = orderStatusDto.StatusDateTime;
                }

                return result;
            }

            /// <summary>
            /// Null or empty input returns null; otherwise each status DTO is mapped by
            /// OrderStatusDto, with null entries kept as nulls.
            /// </summary>
            internal static OrderStatusList OrderStatusDtoList(OrderStatusDtoList orderStatusDtoList)
            {
                OrderStatusList result = null;

                if (orderStatusDtoList != null)
                {
                    if (orderStatusDtoList.Count > 0)
                    {
                        result = new OrderStatusList();
                        foreach (var orderStatusDto in orderStatusDtoList)
                        {
                            var orderStatus = OrderStatusDto(orderStatusDto);
                            result.Add(orderStatus);
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Unlike the other ToPoco list methods, this one always returns a list: a null or
            /// empty input gives an empty OrderDetailList, never null.
            /// </summary>
            internal static OrderDetailList OrderDetailDtoList(OrderDetailDtoList orderDetailDtoList)
            {
                OrderDetailList result = new OrderDetailList();

                if (orderDetailDtoList != null)
                {
                    // This count check does not change the result, since the loop adds nothing for
                    // an empty list anyway.
                    if (orderDetailDtoList.Count > 0)
                    {
                        foreach (var orderDetailDto in orderDetailDtoList)
                        {
                            var orderDetail = OrderDetailDto(orderDetailDto);
                            result.Add(orderDetail);
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Builds an OrderDetail from its DTO, delegating nested purchase request,
            /// purchase-request detail, unit and stock article to their own mappers and the detail
            /// projects to OrderDetailProjectDtoList.
            /// </summary>
            internal static OrderDetail OrderDetailDto(IOrderDetailDto orderDetailDto)
            {
                OrderDetail result = null;

                if (orderDetailDto != null)
                {
                    result = new OrderDetail();
                    result.Id = orderDetailDto.Id;
                    result.OrderId = orderDetailDto.OrderId;
                    result.OrderNumber = orderDetailDto.OrderNumber;
                    result.OrderStatus = orderDetailDto.OrderStatus;
                    result.PurchaseRequestDetailId = orderDetailDto.PurchaseRequestDetailId;
                    result.PurchaseRequest = PurchaseRequestMapper.ToPoco.PurchaseRequestDto(orderDetailDto.PurchaseRequest);
                    result.StockArticleId = orderDetailDto.StockArticleId;
                    result.OrderDetailNumber = orderDetailDto.OrderDetailNumber;
                    result.Unit = Base.UnitMapper.ToPoco.UnitDto(orderDetailDto.Unit);
                    result.UnitId = orderDetailDto.UnitId;
                    result.UnitName = orderDetailDto.UnitName;
                    result.PurchaseRequestDetail = PurchaseRequestMapper.ToPoco.PurchaseRequestDetailDto(orderDetailDto.PurchaseRequestDetail);
                    result.Price = orderDetailDto.Price;
                    result.Status = orderDetailDto.Status;
                    result.Length = orderDetailDto.Length;
                    result.StockArticle = StockArticleMapper.ToPoco.StockArticleDto(orderDetailDto.StockArticle);
                    // Because OrderDetailProjectDtoList returns null for an empty list, a detail
                    // with no projects gets null here, not an empty list.
                    result.OrderDetailProjects = OrderDetailProjectDtoList(orderDetailDto.OrderDetailProjects);
                    result.Quantity = orderDetailDto.Quantity;
                    result.DeliveredQuantity = orderDetailDto.DeliveredQuantity;
                    result.ContractId = orderDetailDto.ContractId;
                    result.ProjectId = orderDetailDto.ProjectId;
                    result.Amount = orderDetailDto.Amount;
                    result.Width = orderDetailDto.Width;
                    result.Weight = orderDetailDto.Weight;
                    result.ProductionChange = orderDetailDto.ProductionChange;
                    result.AdditionalCost = orderDetailDto.AdditionalCost;
                }

                return result;
            }

            /// <summary>
            /// Copies a detail-project DTO, taking the project and contract ids from the nested
            /// objects when those are present.
            /// </summary>
            internal static OrderDetailProject OrderDetailProjectDto(IOrderDetailProjectDto orderDetailProjectDto)
            {
                OrderDetailProject result = null;

                if (orderDetailProjectDto != null)
                {
                    result = new OrderDetailProject();
                    result.Id = orderDetailProjectDto.Id;
                    result.OrderDetailId = orderDetailProjectDto.OrderDetailId;
                    // The nested Project wins over the plain ProjectId: with Project.Id 12 and
                    // ProjectId 5 the result is 12, and with Project null and ProjectId 5 it is 5.
                    // This keeps the id in step with a project chosen as an object.
                    result.ProjectId = orderDetailProjectDto.Project == null ? orderDetailProjectDto.ProjectId : orderDetailProjectDto.Project.Id;
                    // Contract follows the same rule: a non-null Contract supplies its Id,
                    // otherwise ContractId is used as it stands.
                    result.ContractId = orderDetailProjectDto.Contract == null ? orderDetailProjectDto.ContractId : orderDetailProjectDto.Contract.Id;
                    result.Quantity = orderDetailProjectDto.Quantity;
                    result.NestingNumber = orderDetailProjectDto.NestingNumber;
                    result.NestingId = orderDetailProjectDto.NestingId;
                    result.ProductionChange = orderDetailProjectDto.ProductionChange;
                }

                return result;
            }

            /// <summary>
            /// Null or empty input returns null; otherwise each entry goes through
            /// OrderDetailProjectDto in source order.
            /// </summary>
            internal static OrderDetailProjectList OrderDetailProjectDtoList(OrderDetailProjectDtoList orderDetailProjectDtoList)
            {
                OrderDetailProjectList result = null;

                if (orderDetailProjectDtoList != null)
                {
                    if (orderDetailProjectDtoList.Count > 0)
                    {
                        result = new OrderDetailProjectList();
                        foreach (var orderDetailProjectDto in orderDetailProjectDtoList)
                        {
                            var orderDetailProject = OrderDetailProjectDto(orderDetailProjectDto);
                            result.Add(orderDetailProject);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Conversions toward DTOs. Its list methods return an empty list for empty input and null
        /// only for null input, which differs from the ToPoco lists.
        /// </summary>
        internal static class ToDto
        {
            /// <summary>
            /// A null list gives null, an empty list gives an empty list, and each order is mapped
            /// by Order(IOrder), with null orders kept as null entries.
            /// </summary>
            internal static List<IOrderDto> OrderList(List<IOrder> orderList)
            {
                List<IOrderDto> result = null;

                if (orderList != null)
                {
                    result = new List<IOrderDto>();
                    if (orderList.Count > 0)
                    {
                        foreach (var order in orderList)
                        {
                            result.Add(Order(order));
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Builds a full order DTO: scalar fields are copied, and each related object is
            /// converted by its own mapper next to its id, so both the id and the nested object
            /// reach the caller.
            /// </summary>
            internal static IOrderDto Order(IOrder order)
            {
                IOrderDto result = null;

                if (order != null)
                {
                    result = new OrderDto();
                    result.Id = order.Id;
                    result.Number = order.Number;
                    result.CompanyId = order.CompanyId;
                    result.Company = CompanyMapper.CompanyToCompanyDto(order.Company);
                    result.SupplierId = order.SupplierId;
                    result.Supplier = SupplierMapper.ToDto(order.Supplier);
                    result.ProjectId = order.ProjectId;
                    // The as cast yields null whenever ProjectMapper.ToDto returns something other
                    // than a ProjectDto, so Project can be null even when ProjectId is set; the
                    // contract and address casts below behave the same way.
                    result.Project = ProjectMapper.ToDto(order.Project) as ProjectDto;
                    result.ContractId = order.ContractId;
                    result.Contract = ContractMapper.ToDto(order.Contract) as ContractDto;
                    result.ContactId = order.ContactId;
                    result.Contact = ContactMapper.ContactToContactDto(order.Contact);
                    result.DeliveryAddressId = order.DeliveryAddressId;
                    result.DeliveryAddress = AddressMapper.ToDto(order.DeliveryAddress) as AddressDto;
                    result.BillingAddressId = order.BillingAddressId;
                    result.BillingAddress = AddressMapper.ToDto(order.BillingAddress) as AddressDto;
                    result.CreationDateTime = order.CreationDateTime;
                    result.Status = order.Status;
                    result.TotalWeight = order.TotalWeight;
                    result.Comment1 = order.Comment1;
                    result.Comment2 = order.Comment2;
                    result.Comment3 = order.Comment3;
                    result.DeliveryDateTime = order.DeliveryDateTime;
                    result.TotalAmount = order.TotalAmount;
                    result.ProductionChange = order.ProductionChange;
                    result.ApprovalStatus = order.ApprovalStatus;
                    result.SupplierReference = order.SupplierReference;
                    result.DeliveryMethod = order.DeliveryMethod;
                    result.PaymentTerms = order.PaymentTerms;
                    result.PropertyType = order.PropertyType;
                    result.PropertyThicknessTolerance = order.PropertyThicknessTolerance;
                    result.PropertySurfaceState = order.PropertySurfaceState;
                    result.PropertySupplyStatus = order.PropertySupplyStatus;
                    result.PropertyMaterialQuality = order.PropertyMaterialQuality;
                    result.PropertyExecutionClass = order.PropertyExecutionClass;
                    result.PropertyPlanarityTolerance = order.PropertyPlanarityTolerance;
                    result.PropertyTestCertificate = order.PropertyTestCertificate;
                    result.PropertyMaterialIdentification = order.PropertyMaterialIdentification;
                    result.PropertyOther = order.PropertyOther;
                    // ToOrderApprovalDto always creates an OrderApprovalDto, so this cast only
                    // yields null when LastApproval itself is null.
                    result.LastApproval = OrderMapper.ToOrderApprovalDto(order.LastApproval) as OrderApprovalDto;
                    // The explicit cast selects the IOrderDetailList overload of OrderDetailList.
                    // A null Details passes through as null, but a non-null value that does not
                    // implement IOrderDetailList throws InvalidCastException.
                    result.Details = OrderDetailList((IOrderDetailList)order.Details);
                    // OrderStatusList returns an empty list for an empty source, so a loaded order
                    // with no statuses gets an empty Statuses list, not null.
                    result.Statuses = OrderStatusList(order.Statuses);
                    result.CertificateFlag = order.CertificateFlag;
                }

                return result;
            }

            /// <summary>
            /// Builds an order DTO from a save request. A missing Id becomes the default of its
            /// value type, 0 for a numeric id, which makes a new order look like id 0. Totals,
            /// approval status, nested objects, details and statuses are not set here and keep
            /// OrderDto's defaults.
            /// </summary>
            internal static IOrderDto Order(IOrderSaveDto orderSaveDto)
            {
                IOrderDto result = null;

                if (orderSaveDto != null)
                {
                    result = new OrderDto
                    {
                        Id = orderSaveDto.Id.GetValueOrDefault(),
                        Number = orderSaveDto.Number,
                        CompanyId = orderSaveDto.CompanyId,
                        SupplierId = orderSaveDto.SupplierId,
                        ProjectId = orderSaveDto.ProjectId,
                        ContractId = orderSaveDto.ContractId,
                        ContactId = orderSaveDto.ContactId,
                        DeliveryAddressId = orderSaveDto.DeliveryAddressId,
                        BillingAddressId = orderSaveDto.BillingAddressId,
                        CreationDateTime = orderSaveDto.CreationDateTime,
                        Status = orderSaveDto.Status,
                        Comment1 = orderSaveDto.Comment1,
                        Comment2 = orderSaveDto.Comment2,
                        Comment3 = orderSaveDto.Comment3,
                        DeliveryDateTime = orderSaveDto.DeliveryDateTime,
                        ProductionChange = orderSaveDto.ProductionChange,
                        SupplierReference = orderSaveDto.SupplierReference,
                        DeliveryMethod = orderSaveDto.DeliveryMethod,
                        PaymentTerms = orderSaveDto.PaymentTerms,
                        PropertyType = orderSaveDto.PropertyType,
                        PropertyThicknessTolerance = orderSaveDto.PropertyThicknessTolerance,
                        PropertySurfaceState = orderSaveDto.PropertySurfaceState,
                        PropertySupplyStatus = orderSaveDto.PropertySupplyStatus,
                        PropertyMaterialQuality = orderSaveDto.PropertyMaterialQuality,
                        PropertyExecutionClass = orderSaveDto.PropertyExecutionClass,
                        PropertyPlanarityTolerance = orderSaveDto.PropertyPlanarityTolerance,
                        PropertyTestCertificate = orderSaveDto.PropertyTestCertificate,
                        PropertyMaterialIdentification = orderSaveDto.PropertyMaterialIdentification,
                        PropertyOther = orderSaveDto.PropertyOther
                    };
                }

                return result;
            }

            /// <summary>
            /// Builds a detail DTO, converting nested purchase request, purchase-request detail,
            /// unit, stock article, detail projects and trackings through their mappers, and
            /// creating lightweight contract and project DTOs from the names carried on the detail.
            /// </summary>
            internal static OrderDetailDto OrderDetail(IOrderDetail orderDetail)
            {
                OrderDetailDto result = null;

                if (orderDetail != null)
                {
                    result = new OrderDetailDto();
                    result.Id = orderDetail.Id;
                    result.OrderId = orderDetail.OrderId;
                    result.OrderNumber = orderDetail.OrderNumber;
                    result.OrderStatus = orderDetail.OrderStatus;
                    result.PurchaseRequestDetailId = orderDetail.PurchaseRequestDetailId;
                    result.PurchaseRequest = PurchaseRequestMapper.ToDto.PurchaseRequest(orderDetail.PurchaseRequest);
                    result.PurchaseRequestDetail = PurchaseRequestMapper.ToDto.PurchaseRequestDetail(orderDetail.PurchaseRequestDetail);
                    result.StockArticleId = orderDetail.StockArticleId;
                    result.OrderDetailNumber = orderDetail.OrderDetailNumber;
                    result.Unit = Base.UnitMapper.ToDto.Unit(orderDetail.Unit);
                    result.UnitId = orderDetail.UnitId;
                    result.UnitName = orderDetail.UnitName;
                    result.Price = orderDetail.Price;
                    result.Status = orderDetail.Status;
                    result.Length = orderDetail.Length;
                    result.StockArticle = StockArticleMapper.ToDto.StockArticle(orderDetail.StockArticle);
                    result.OrderDetailProjects = OrderDetailProjectList(orderDetail.OrderDetailProjects);
                    result.Quantity = orderDetail.Quantity;
                    result.DeliveredQuantity = orderDetail.DeliveredQuantity;
                    result.ContractId = orderDetail.ContractId;
                    result.ProjectId = orderDetail.ProjectId;
                    result.Amount = orderDetail.Amount;
                    result.Width = orderDetail.Width;
                    result.Weight = orderDetail.Weight;

                    // A contract DTO is created only when both a non-blank name and a positive id
                    // exist: ContractId 7 with name "A" gives Contract {Id 7, Name "A"}, while a
                    // null id, 0, or a name of only spaces leaves Contract unassigned.
                    if (!(string.IsNullOrWhiteSpace(orderDetail.ContractName)))
                    {
                        // A null ContractId compares false against 0, so the int cast below is
                        // reached only with a real positive value.
                        if (orderDetail.ContractId > 0)
                        {
                            result.Contract = new ContractDto();
                            result.Contract.Id = (int)orderDetail.ContractId;
                            result.Contract.Name = orderDetail.ContractName;
                        }
                    }

                    // Project follows the same rule as Contract: non-blank ProjectName and
                    // ProjectId above 0, otherwise Project stays unassigned.
                    if (!(string.IsNullOrWhiteSpace(orderDetail.ProjectName)))
                    {
                        if (orderDetail.ProjectId > 0)
                        {
                            result.Project = new ProjectDto();
                            result.Project.Id = (int)orderDetail.ProjectId;
                            result.Project.Name = orderDetail.ProjectName;
                        }
                    }

                    // Trackings are converted by TrackingMapper; the ToPoco detail mapping has no
                    // counterpart for them.
                    result.Trackings = TrackingMapper.ToDto.TrackingList(orderDetail.Trackings);
                    result.ProductionChange = orderDetail.ProductionChange;
                    result.AdditionalCost = orderDetail.AdditionalCost;
                }

                return result;
            }

            /// <summary>
            /// Null gives null and empty gives an empty list; each detail goes through OrderDetail,
            /// so a null element becomes a null entry. This overload is the one ToDto.Order reaches
            /// through its cast.
            /// </summary>
            internal static OrderDetailDtoList OrderDetailList(IOrderDetailList orderDetailList)
            {
                OrderDetailDtoList result = null;

                if (orderDetailList != null)
                {
                    result = new OrderDetailDtoList();
                    foreach (var orderDetail in orderDetailList)
                    {
                        var orderDetailDto = OrderDetail(orderDetail);
                        result.Add(orderDetailDto);
                    }
                }

                return result;
            }

            /// <summary>
            /// Same logic as the IOrderDetailList overload, for callers that hold a List of
            /// IOrderDetail.
            /// </summary>
            internal static OrderDetailDtoList OrderDetailList(List<IOrderDetail> orderDetailList)
            {
                OrderDetailDtoList result = null;

                if (orderDetailList != null)
                {
                    result = new OrderDetailDtoList();
                    foreach (var orderDetail in orderDetailList)
                    {
                        var orderDetailDto = OrderDetail(orderDetail);
                        result.Add(orderDetailDto);
                    }
                }

                return result;
            }

            /// <summary>
            /// Unlike the reverse mapping in ToPoco, this also carries the creation time, creation
            /// user name and the employee, converted by EmployeeMapper.
            /// </summary>
            internal static OrderStatusDto OrderStatus(IOrderStatus orderStatus)
            {
                OrderStatusDto result = null;

                if (orderStatus != null)
                {
                    result = new OrderStatusDto();
                    result.Status = orderStatus.Status;
                    result.OrderId = orderStatus.OrderId;
                    result.EmployeeId = orderStatus.EmployeeId;
                    result.StatusDateTime = orderStatus.StatusDateTime;
                    result.CreationDateTime = orderStatus.CreationDateTime;
                    result.Employee = EmployeeMapper.ToDto.Employee(orderStatus.Employee);
                    result.CreationUserName = orderStatus.CreationUserName;
                }

                return result;
            }

            /// <summary>
            /// Null gives null and empty gives an empty list. The source is read by Count() and
            /// then again by the loop, so a lazily built sequence is evaluated twice.
            /// </summary>
            internal static OrderStatusDtoList OrderStatusList(IEnumerable<IOrderStatus> orderStatusList)
            {
                OrderStatusDtoList result = null;

                if (orderStatusList != null)
                {
                    result = new OrderStatusDtoList();
                    if (orderStatusList.Count() > 0)
                    {
                        foreach (var orderStatus in orderStatusList)
                        {
                            var orderStatusDto = OrderStatus(orderStatus);
                            result.Add(orderStatusDto);
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Copies both the plain ProjectId and ContractId and the converted nested objects;
            /// unlike the ToPoco direction, the ids are not taken from the nested objects.
            /// </summary>
            internal static OrderDetailProjectDto OrderDetailProject(IOrderDetailProject orderDetailProject)
            {
                OrderDetailProjectDto result = null;

                if (orderDetailProject != null)
                {
                    result = new OrderDetailProjectDto();
                    result.Id = orderDetailProject.Id;
                    result.OrderDetailId = orderDetailProject.OrderDetailId;
                    result.ProjectId = orderDetailProject.ProjectId;
                    result.Project = ProjectMapper.ToDto(orderDetailProject.Project) as ProjectDto;
                    result.ContractId = orderDetailProject.ContractId;
                    // As with the order, the as cast leaves Contract null if ContractMapper.ToDto
                    // returns a type other than ContractDto.
                    result.Contract = ContractMapper.ToDto(orderDetailProject.Contract) as ContractDto;
                    result.Quantity = orderDetailProject.Quantity;
                    result.NestingNumber = orderDetailProject.NestingNumber;
                    result.NestingId = orderDetailProject.NestingId;
                    result.ProductionChange = orderDetailProject.ProductionChange;
                }

                return result;
            }

            /// <summary>
            /// Null gives null and empty gives an empty list; each entry is mapped by
            /// OrderDetailProject in source order.
            /// </summary>
            internal static OrderDetailProjectDtoList OrderDetailProjectList(IOrderDetailProjectList orderDetailProjectList)
            {
                OrderDetailProjectDtoList result = null;

                if (orderDetailProjectList != null)
                {
                    result = new OrderDetailProjectDtoList();
                    if (orderDetailProjectList.Count > 0)
                    {
                        foreach (var orderDetailProject in orderDetailProjectList)
                        {
                            var orderDetailProjectDto = OrderDetailProject(orderDetailProject);
                            result.Add(orderDetailProjectDto);
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Starts a new order detail from a purchase-request detail. The request detail's Id
            /// becomes PurchaseRequestDetailId, while the detail's own Id, price, unit and status
            /// stay unassigned for the caller to fill.
            /// </summary>
            internal static OrderDetailDto PurchaseRequestDetailToOrderDetail(IPurchaseRequestDetailDto purchaseRequestDetail)
            {
                OrderDetailDto result = null;

                if (purchaseRequestDetail != null)
                {
                    result = new OrderDetailDto
                    {
                        ContractId = purchaseRequestDetail.PurchaseRequestContractId > 0 ? purchaseRequestDetail.PurchaseRequestContractId : null,
                        ProjectId = purchaseRequestDetail.PurchaseRequestProjectId > 0 ? purchaseRequestDetail.PurchaseRequestProjectId : null,
                        PurchaseRequestDetailId = purchaseRequestDetail.Id,
                        StockArticleId = purchaseRequestDetail.StockArticleId,
                        StockArticle = purchaseRequestDetail.StockArticle as StockArticleDto,
                        Quantity = purchaseRequestDetail.Quantity,
                        Length = purchaseRequestDetail.Length,
                        Width = purchaseRequestDetail.Width
                    };
                }

                return result;
            }

            /// <summary>
            /// Null gives null and empty gives an empty list; each request detail is converted by
            /// PurchaseRequestDetailToOrderDetail in source order.
            /// </summary>
            internal static OrderDetailDtoList PurchaseRequestDetailListToOrderDetailList(IPurchaseRequestDetailDtoList purchaseRequestDetailList)
            {
                OrderDetailDtoList result = null;

                if (purchaseRequestDetailList != null)
                {
                    result = new OrderDetailDtoList();
                    if (purchaseRequestDetailList.Count > 0)
                    {
                        foreach (var purchaseRequestDetail in purchaseRequestDetailList)
                        {
                            result.Add(PurchaseRequestDetailToOrderDetail(purchaseRequestDetail));
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Copies the two cleared flags into a new DTO; a null result yields null.
            /// </summary>
            internal static IClearOrderDetailResultDto ClearOrderDetailResult(IClearOrderDetailResult result)
            {
                IClearOrderDetailResultDto result1 = null;

                if (result != null)
                {
                    result1 = new ClearOrderDetailResultDto
                    {
                        OrderCleared = result.OrderCleared,
                        OrderDetailsCleared = result.OrderDetailsCleared
                    };
                }

                return result1;
            }
        }
    }
}
