/*
 * Translates delivery data both ways between transfer types and logic-layer objects, and builds
 * project allocation lines from orders. ToPoco and ToDto each walk the same tree from the top
 * down: a delivery maps its own fields, then passes its detail list to a list method. That list
 * method calls a per-detail method, which in turn maps that detail's project allocation list one
 * item at a time. Nested objects such as employee, location, stock article, unit, tracking, order,
 * contract, project and documents go to their own mappers. Every per-item method returns null for
 * null input, while the list methods differ on whether null input yields null or an empty list.
 */
namespace Jalvavel.Logic.Mappers.Stock
{
    using System.Collections.Generic;
    using System.Linq;
    using Jalvavel.Logic.Mappers.Base;
    using Jalvavel.Logic.Mappers.Documents;
    using Jalvavel.Logic.Mappers.ProjectManager;
    using Jalvavel.Logic.Objects.Base;
    using Jalvavel.Logic.Objects.Documents;
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex.Documents;
    using ZalneBex.ProjectManager;
    using ZalneBex.Stock;

    /// <summary>
    /// Contains the Mapping methodes to convert an Delivery Dto to an <see cref="Delivery"/> object and vice versa.
    /// This is a part of the Mapping Layer.
    /// </summary>
    internal static class DeliveryMapper
    {
        /// <summary>
        /// Converts an <see cref="IOrder"/> instance to <see cref="DeliveryDetailProject"/> instance.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="quantityToDeliver">The quantity to deliver.</param>
        /// <returns>An instance of <see cref="DeliveryDetailProject"/>.</returns>
        internal static DeliveryDetailProject ToDeliveryDetailProject(this IOrder order, double quantityToDeliver)
        {
            // Starts as null so that a null order returns null instead of throwing on member
            // access.
            DeliveryDetailProject result = null;
            if (order != null)
            {
                // Copies both the identifiers and the resolved Project and Contract objects from
                // the order; Quantity comes only from the caller's argument, and no quantity on
                // the order is read.
                result = new DeliveryDetailProject
                {
                    ProjectId = order.ProjectId,
                    Project = order.Project,
                    ContractId = order.ContractId,
                    Contract = order.Contract,
                    Quantity = quantityToDeliver
                };
            }

            return result;
        }

        /// <summary>
        /// Converts an <see cref="IOrderDetail"/> instance to <see cref="DeliveryDetailProject"/> instance.
        /// </summary>
        /// <param name="orderDetail">The order detail.</param>
        /// <param name="quantityToDeliver">The quantity to deliver.</param>
        /// <returns>An instance of <see cref="DeliveryDetailProject"/>.</returns>
        internal static DeliveryDetailProject ToDeliveryDetailProject(this IOrderDetail orderDetail, double quantityToDeliver)
        {
            // Starts as null so that a null order detail returns null instead of throwing.
            DeliveryDetailProject result = null;
            if (orderDetail != null)
            {
                // Unlike the IOrder overload, only ProjectId and ContractId are copied; Project
                // and Contract are not assigned here, so code that needs those objects after this
                // call must resolve them from the ids.
                result = new DeliveryDetailProject
                {
                    ProjectId = orderDetail.ProjectId,
                    ContractId = orderDetail.ContractId,
                    Quantity = quantityToDeliver
                };
            }

            return result;
        }

        /// <summary>
        /// Contains Mapping methodes to convert Dtos to PocoObjects.
        /// </summary>
        internal static class ToPoco
        {
            /// <summary>
            /// Converts an <see cref="IDeliveryDto"/> instance to an <see cref="IDelivery"/> instance.
            /// </summary>
            /// <param name="deliveryDto">Delivery Dto that needs to be converted.</param>
            /// <returns>An instance that implements <see cref="IDelivery"/>.</returns>
            internal static IDelivery DeliveryDto(IDeliveryDto deliveryDto)
            {
                // Stays null for a null DTO, so callers get null back instead of an exception.
                IDelivery delivery = null;
                if (deliveryDto != null)
                {
                    // The concrete Delivery is created here and returned through the IDelivery
                    // interface.
                    delivery = new Delivery();

                    delivery.DeliveryDateTime = deliveryDto.DeliveryDateTime;
                    delivery.Comment3 = deliveryDto.Comment3;
                    delivery.EmployeeId = deliveryDto.EmployeeId;
                    delivery.TotalAmount = deliveryDto.TotalAmount;
                    // Employee, Location and Documents are each converted by their own mapper
                    // rather than copied, so the result holds logic-layer objects and not DTO
                    // references.
                    delivery.Employee = EmployeeMapper.ToPoco.EmployeeDto(deliveryDto.Employee);
                    delivery.Number = deliveryDto.Number;
                    delivery.Comment2 = deliveryDto.Comment2;
                    delivery.Id = deliveryDto.Id;
                    delivery.Location = LocationMapper.ToPoco.LocationDto(deliveryDto.Location);
                    delivery.Comment1 = deliveryDto.Comment1;
                    delivery.OrderId = deliveryDto.OrderId;
                    // DeliveryDetailDtoList returns an empty list for a null input, so Details on
                    // the result is never null once a non-null DTO has been mapped.
                    delivery.Details = DeliveryDetailDtoList(deliveryDto.Details);
                    delivery.CompanyId = deliveryDto.CompanyId;
                    // The null-conditional keeps a null Documents collection as null;
                    // ToList<IDocumentDto> builds a new list typed to the interface element that
                    // the document mapper accepts.
                    delivery.Documents = DocumentMapper.ToPoco.DocumentListDto(deliveryDto.Documents?.ToList<IDocumentDto>());
                    delivery.OnlyAddDocuments = deliveryDto.OnlyAddDocuments;
                }

                return delivery;
            }

            /// <summary>
            /// Converts an <see cref="DeliveryDetailDtoList"/> instance to an <see cref="DeliveryDetailList"/> instance.
            /// </summary>
            /// <param name="deliveryDetailDtoList">DeliveryDetail Dto list that needs to be converted.</param>
            /// <returns>An instance of <see cref="DeliveryDetailList"/>.</returns>
            internal static DeliveryDetailList DeliveryDetailDtoList(DeliveryDetailDtoList deliveryDetailDtoList)
            {
                // The list is created before the null check, so both null and empty input produce
                // an empty list and never null; DeliveryDetailProjectDtoList below returns null
                // for null input instead.
                DeliveryDetailList deliveryDetailList = new DeliveryDetailList();
                if (deliveryDetailDtoList != null && deliveryDetailDtoList.Count > 0)
                {
                    // The foreach casts each element to the concrete DeliveryDetailDto; a null
                    // element maps to null and is still added, so the output keeps the input's
                    // count and order.
                    foreach (DeliveryDetailDto deliveryDetailDto in deliveryDetailDtoList)
                    {
                        DeliveryDetail deliveryDetail = DeliveryDetailDto(deliveryDetailDto);
                        deliveryDetailList.Add(deliveryDetail);
                    }
                }

                return deliveryDetailList;
            }

            /// <summary>
            /// Converts an <see cref="IDeliveryDetailDto"/> instance to an <see cref="DeliveryDetail"/> instance.
            /// </summary>
            /// <param name="deliveryDetailDto">DeliveryDetail DTO that needs to be converted.</param>
            /// <returns>An instance that implements <see cref="IDeliveryDetail"/>.</returns>
            internal static DeliveryDetail DeliveryDetailDto(IDeliveryDetailDto deliveryDetailDto)
            {
                // Stays null for a null DTO, which the list method above then adds as a null
                // entry.
                DeliveryDetail deliveryDetail = null;
                if (deliveryDetailDto != null)
                {
                    deliveryDetail = new DeliveryDetail();

                    deliveryDetail.DeliveryDetailOrderNumber = deliveryDetailDto.DeliveryDetailOrderNumber;
                    // Stock article and order detail go through their own mappers, so nested DTOs
                    // become logic-layer objects.
                    deliveryDetail.StockArticle = StockArticleMapper.ToPoco.StockArticleDto(deliveryDetailDto.StockArticle);
                    deliveryDetail.Weight = deliveryDetailDto.Weight;
                    deliveryDetail.Width = deliveryDetailDto.Width;
                    deliveryDetail.OrderDetailId = deliveryDetailDto.OrderDetailId;
                    deliveryDetail.Id = deliveryDetailDto.Id;
                    deliveryDetail.StockArticleId = deliveryDetailDto.StockArticleId;
                    deliveryDetail.OrderDetail = OrderMapper.ToPoco.OrderDetailDto(deliveryDetailDto.OrderDetail);
                    deliveryDetail.Length = deliveryDetailDto.Length;
                    deliveryDetail.Quantity = deliveryDetailDto.Quantity;
                    // DeliveryDetailProjectDtoList keeps null as null, so DeliveryDetailProjects
                    // is null here when the DTO carried no list.
                    deliveryDetail.DeliveryDetailProjects = DeliveryDetailProjectDtoList(deliveryDetailDto.DeliveryDetailProjects);
                    // Trackings are mapped before Location is assigned because the step below
                    // reads the mapped trackings to supply a fallback location.
                    deliveryDetail.Trackings = TrackingMapper.ToPoco.TrackingDtoList(deliveryDetailDto.Trackings?.ToList<ITrackingDto>());
                    // When at least one tracking was mapped, the first one's Location becomes a
                    // provisional location; the null-conditional skips this when Trackings is
                    // null.
                    if (deliveryDetail.Trackings?.Count > 0)
                    {
                        deliveryDetail.Location = deliveryDetail.Trackings[0].Location;
                    }

                    deliveryDetail.SetAsCleared = deliveryDetailDto.SetAsCleared;
                    deliveryDetail.UnitName = deliveryDetailDto.UnitName;
                    deliveryDetail.UnitaryTrackings = deliveryDetailDto.UnitaryTrackings;
                    deliveryDetail.NewTrackingNumber = deliveryDetailDto.NewTrackingNumber;
                    deliveryDetail.IsDirectOutput = deliveryDetailDto.IsDirectOutput;
                    deliveryDetail.AdditionalCost = deliveryDetailDto.AdditionalCost;
                    deliveryDetail.UnitId = deliveryDetailDto.UnitId;
                    deliveryDetail.Amount = deliveryDetailDto.Amount;
                    deliveryDetail.Unit = UnitMapper.ToPoco.UnitDto(deliveryDetailDto.Unit);
                    deliveryDetail.TrackingComment = deliveryDetailDto.TrackingComment;
                    deliveryDetail.Price = deliveryDetailDto.Price;
                    // The DTO's own location wins whenever it maps to non-null; otherwise the
                    // provisional tracking location set above is kept. For example, a DTO with no
                    // Location whose first tracking is at location L ends with L, while a DTO with
                    // its own location M ends with M whatever the trackings say.
                    deliveryDetail.Location = LocationMapper.ToPoco.LocationDto(deliveryDetailDto.Location) ?? deliveryDetail.Location;
                    deliveryDetail.NewTrackingRollingNumber = deliveryDetailDto.NewTrackingRollingNumber;
                }

                return deliveryDetail;
            }

            /// <summary>
            /// Converts an <see cref="DeliveryDetailProjectDtoList"/> instance to an <see cref="DeliveryDetailProjectList"/> instance.
            /// </summary>
            /// <param name="deliveryDetailProjectDtoList">DeliveryDetailProject Dto list that needs to be converted.</param>
            /// <returns>An instance of <see cref="DeliveryDetailProjectList"/>.</returns>
            internal static DeliveryDetailProjectList DeliveryDetailProjectDtoList(DeliveryDetailProjectDtoList deliveryDetailProjectDtoList)
            {
                // Null input returns null, while empty input returns a new empty list; that is a
                // different rule from DeliveryDetailDtoList, which never returns null.
                DeliveryDetailProjectList deliveryDetailProjectList = null;
                if (deliveryDetailProjectDtoList != null)
                {
                    deliveryDetailProjectList = new DeliveryDetailProjectList();
                    if (deliveryDetailProjectDtoList.Count > 0)
                    {
                        // As with details, a null element maps to null and is added, so positions
                        // line up with the input.
                        foreach (DeliveryDetailProjectDto deliveryDetailProjectDto in deliveryDetailProjectDtoList)
                        {
                            DeliveryDetailProject deliveryDetail = DeliveryDetailProjectDto(deliveryDetailProjectDto);
                            deliveryDetailProjectList.Add(deliveryDetail);
                        }
                    }
                }

                return deliveryDetailProjectList;
            }

            /// <summary>
            /// Converts an <see cref="IDeliveryDetailProjectDto"/> instance to an <see cref="DeliveryDetailProject"/> instance.
            /// </summary>
            /// <param name="deliveryDetailProjectDto">DeliveryDetailProject DTO that needs to be converted.</param>
            /// <returns>An instance that implements <see cref="IDeliveryDetailProject"/>.</returns>
            internal static DeliveryDetailProject DeliveryDetailProjectDto(IDeliveryDetailProjectDto deliveryDetailProjectDto)
            {
                // Stays null for a null DTO.
                DeliveryDetailProject deliveryDetailProject = null;
                if (deliveryDetailProjectDto != null)
                {
                    deliveryDetailProject = new DeliveryDetailProject();

                    // The id is taken from the nested Project when one is present and from the
                    // flat ProjectId otherwise; a DTO with Project.Id 7 and ProjectId 3 yields 7.
                    // Only ids are carried over, and the nested Project and Contract objects are
                    // not set on the result.
                    deliveryDetailProject.ProjectId = deliveryDetailProjectDto.Project != null ? deliveryDetailProjectDto.Project.Id : deliveryDetailProjectDto.ProjectId;
                    // Same precedence as the line above: a nested Contract's Id overrides the flat
                    // ContractId.
                    deliveryDetailProject.ContractId = deliveryDetailProjectDto.Contract != null ? deliveryDetailProjectDto.Contract.Id : deliveryDetailProjectDto.ContractId;
                    deliveryDetailProject.NestingNumber = deliveryDetailProjectDto.NestingNumber;
                    deliveryDetailProject.NestingId = deliveryDetailProjectDto.NestingId;
                    deliveryDetailProject.DeliveryDetailId = deliveryDetailProjectDto.DeliveryDetailId;
                    deliveryDetailProject.Quantity = deliveryDetailProjectDto.Quantity;
                }

                return deliveryDetailProject;
            }
        }

        /// <summary>
        /// Contains Mapping methodes to convert PocoObjects to Dtos.
        /// </summary>
        internal static class ToDto
        {
            /// <summary>
            /// Converts an <see cref="IDelivery"/> instance to an <see cref="IDeliveryDto"/> instance.
            /// </summary>
            /// <param name="delivery">Delivery Poco that needs to be converted.</param>
            /// <returns>An instance that implements <see cref="IDeliveryDto"/>.</returns>
            internal static IDeliveryDto Delivery(IDelivery delivery)
            {
                // Stays null for a null delivery; DeliveryWithDetails relies on this to skip its
                // own work.
                IDeliveryDto deliveryDto = null;
                if (delivery != null)
                {
                    deliveryDto = new DeliveryDto();

                    deliveryDto.DeliveryDateTime = delivery.DeliveryDateTime;
                    deliveryDto.Comment3 = delivery.Comment3;
                    deliveryDto.Comment2 = delivery.Comment2;
                    deliveryDto.EmployeeId = delivery.EmployeeId;
                    // DeliveryDetailList returns null for a null list and an empty list for an
                    // empty one, so the DTO keeps the difference between a missing list and an
                    // empty one.
                    deliveryDto.Details = DeliveryDetailList(delivery.Details);
                    deliveryDto.CompanyId = delivery.CompanyId;
                    deliveryDto.Location = LocationMapper.ToDto.Location(delivery.Location);
                    deliveryDto.Id = delivery.Id;
                    deliveryDto.Employee = EmployeeMapper.ToDto.Employee(delivery.Employee);
                    deliveryDto.OrderId = delivery.OrderId;
                    deliveryDto.Comment1 = delivery.Comment1;
                    // The mapped order is narrowed with as, which yields null rather than throwing
                    // when the mapper returns an implementation other than OrderDto.
                    deliveryDto.Order = OrderMapper.ToDto.Order(delivery.Order) as OrderDto;
                    deliveryDto.Number = delivery.Number;
                    // LocationId and StorageId are derived from the Location object through
                    // null-conditionals, so they become null when the location or its storage is
                    // missing and always agree with the mapped Location.
                    deliveryDto.LocationId = delivery.Location?.Id;
                    // When Location is null, a null storage is passed to StorageMapper.
                    deliveryDto.Storage = StorageMapper.ToDto(delivery.Location?.Storage);
                    deliveryDto.StorageId = delivery.Location?.Storage?.Id;
                    deliveryDto.TotalAmount = delivery.TotalAmount;
                    // The null-conditional leaves Documents null when the mapper returns null; any
                    // element that is not a DocumentDto becomes a null entry in the list rather
                    // than being dropped.
                    deliveryDto.Documents = DocumentMapper.ToDto.DocumentList(delivery.Documents)?.Select(doc => doc as DocumentDto).ToList();
                    deliveryDto.DeliveryDetailId = delivery.DeliveryDetailId;
                }

                return deliveryDto;
            }

            /// <summary>
            /// Converts a List of <see cref="IDelivery"/> instances to a List of <see cref="IDeliveryDto"/> instances.
            /// </summary>
            /// <param name="deliveryList">DeliveryPoco that needs to be converted.</param>
            /// <returns>A List of <see cref="IDeliveryDto"/> objects.</returns>
            internal static List<IDeliveryDto> DeliveryList(List<IDelivery> deliveryList)
            {
                // The list is created up front, so null or empty input yields an empty list; each
                // null element maps to a null entry.
                List<IDeliveryDto> deliveryDtoList = new List<IDeliveryDto>();
                if (deliveryList != null && deliveryList.Count > 0)
                {
                    foreach (IDelivery delivery in deliveryList)
                    {
                        deliveryDtoList.Add(Delivery(delivery));
                    }
                }

                return deliveryDtoList;
            }

            /// <summary>
            /// Converts an <see cref="IDelivery"/> instance to an <see cref="IDeliveryDto"/> instance, including the details.
            /// </summary>
            /// <param name="delivery">Delivery Poco that needs to be converted.</param>
            /// <returns>An instance that implements <see cref="IDeliveryDto"/>.</returns>
            internal static IDeliveryDto DeliveryWithDetails(IDelivery delivery)
            {
                // Delivery returns null for null input, and the guard below keeps the null result
                // from being dereferenced, so a null delivery returns null.
                var deliveryDto = Delivery(delivery);
                if (delivery != null)
                {
                    // Replaces the Details list that Delivery already set with another freshly
                    // mapped list from the same source.
                    deliveryDto.Details = DeliveryDetailList(delivery.Details);
                }

                return deliveryDto;
            }

            /// <summary>
            /// Converts an <see cref="IDeliveryDetail"/> instance to an <see cref="DeliveryDetailDto"/> instance.
            /// </summary>
            /// <param name="deliveryDetail">DeliveryDetail Poco that needs to be converted.</param>
            /// <returns>An instance that implements <see cref="IDeliveryDetailDto"/>.</returns>
            internal static DeliveryDetailDto DeliveryDetail(IDeliveryDetail deliveryDetail)
            {
                // Stays null for a null detail, and that null is added as an entry by
                // DeliveryDetailList.
                DeliveryDetailDto deliveryDetailDto = null;
                if (deliveryDetail != null)
                {
                    deliveryDetailDto = new DeliveryDetailDto();

                    deliveryDetailDto.StockArticleId = deliveryDetail.StockArticleId;
                    deliveryDetailDto.OrderDetail = OrderMapper.ToDto.OrderDetail(deliveryDetail.OrderDetail);
                    deliveryDetailDto.Id = deliveryDetail.Id;
                    deliveryDetailDto.Length = deliveryDetail.Length;
                    // DeliveryId is copied here, although ToPoco.DeliveryDetailDto does not read
                    // it back.
                    deliveryDetailDto.DeliveryId = deliveryDetail.DeliveryId;
                    deliveryDetailDto.Weight = deliveryDetail.Weight;
                    deliveryDetailDto.Width = deliveryDetail.Width;
                    deliveryDetailDto.StockArticle = StockArticleMapper.ToDto.StockArticle(deliveryDetail.StockArticle);
                    deliveryDetailDto.DeliveryDetailOrderNumber = deliveryDetail.DeliveryDetailOrderNumber;
                    deliveryDetailDto.Quantity = deliveryDetail.Quantity;
                    deliveryDetailDto.UnitaryTrackings = deliveryDetail.UnitaryTrackings;
                    deliveryDetailDto.OrderDetailId = deliveryDetail.OrderDetailId;
                    // ToList<IDeliveryDetailProject> converts the collection into the List type
                    // that DeliveryDetailProjectList accepts; the null-conditional keeps a missing
                    // collection null, and that method then returns null.
                    deliveryDetailDto.DeliveryDetailProjects = DeliveryDetailProjectList(deliveryDetail.DeliveryDetailProjects?.ToList<IDeliveryDetailProject>());
                    // Trackings are mapped on their own, independently of the location choice
                    // below, which reads the logic-layer trackings directly.
                    deliveryDetailDto.Trackings = TrackingMapper.ToDto.TrackingList(deliveryDetail.Trackings);
                    // The detail's own location takes priority; storage is mapped only when that
                    // location has one, so Storage stays unassigned otherwise.
                    if (deliveryDetail?.Location != null)
                    {
                        deliveryDetailDto.Location = LocationMapper.ToDto.Location(deliveryDetail.Location);
                        if (deliveryDetail.Location.Storage != null)
                        {
                            deliveryDetailDto.Storage = StorageMapper.ToDto(deliveryDetail.Location.Storage);
                        }
                    }

                    // The fallback tests the DTO's Location, so it also applies when the detail
                    // had a location that LocationMapper turned into null.
                    if (deliveryDetailDto.Location == null && deliveryDetail.Trackings?.Count > 0)
                    {
                        // Only the first tracking is considered; if its Location is null, no
                        // fallback happens even when later trackings have a location.
                        if (deliveryDetail.Trackings[0].Location != null)
                        {
                            deliveryDetailDto.Location = LocationMapper.ToDto.Location(deliveryDetail.Trackings[0].Location);
                            // Unlike the branch above, the storage is mapped here without checking
                            // for null first, so a null Storage is passed to StorageMapper.
                            deliveryDetailDto.Storage = StorageMapper.ToDto(deliveryDetail.Trackings[0].Location.Storage);
                        }
                    }

                    deliveryDetailDto.Price = deliveryDetail.Price;
                    deliveryDetailDto.Unit = UnitMapper.ToDto.Unit(deliveryDetail.Unit);
                    deliveryDetailDto.UnitId = deliveryDetail.UnitId;
                    deliveryDetailDto.Amount = deliveryDetail.Amount;
                    deliveryDetailDto.UnitName = deliveryDetail.UnitName;
                    deliveryDetailDto.AdditionalCost = deliveryDetail.AdditionalCost;
                }

                return deliveryDetailDto;
            }

            /// <summary>
            /// Converts an <see cref="IDeliveryDetailList"/> instance to an <see cref="DeliveryDetailDtoList"/> instance.
            /// </summary>
            /// <param name="deliveryDetailList">DeliveryDetail Poco list that needs to be converted.</param>
            /// <returns>An instance of <see cref="DeliveryDetailDtoList"/>.</returns>
            internal static DeliveryDetailDtoList DeliveryDetailList(IDeliveryDetailList deliveryDetailList)
            {
                // Null input returns null and empty input returns an empty list; ToDto.Delivery
                // passes this difference through to the DTO.
                DeliveryDetailDtoList deliveryDetailDtoList = null;
                if (deliveryDetailList != null)
                {
                    deliveryDetailDtoList = new DeliveryDetailDtoList();
                    if (deliveryDetailList.Count > 0)
                    {
                        // Each detail, including a null one, yields one entry, so the output
                        // matches the input position by position.
                        foreach (IDeliveryDetail deliveryDetail in deliveryDetailList)
                        {
                            DeliveryDetailDto deliveryDetailDto = DeliveryDetail(deliveryDetail);
                            deliveryDetailDtoList.Add(deliveryDetailDto);
                        }
                    }
                }

                return deliveryDetailDtoList;
            }

            /// <summary>
            /// Converts an <see cref="IDeliveryDetailProject"/> instance to an <see cref="DeliveryDetailProjectDto"/> instance.
            /// </summary>
            /// <param name="deliveryDetailProject">DeliveryProjectDetail Poco that needs to be converted.</param>
            /// <returns>An instance that implements <see cref="IDeliveryDetailProjectDto"/>.</returns>
            internal static DeliveryDetailProjectDto DeliveryDetailProject(IDeliveryDetailProject deliveryDetailProject)
            {
                // Stays null for a null allocation.
                DeliveryDetailProjectDto deliveryDetailProjectDto = null;
                if (deliveryDetailProject != null)
                {
                    deliveryDetailProjectDto = new DeliveryDetailProjectDto();

                    // Contract and Project are narrowed with as, so an implementation other than
                    // ContractDto or ProjectDto results in null rather than an exception.
                    deliveryDetailProjectDto.Contract = ContractMapper.ToDto(deliveryDetailProject.Contract) as ContractDto;
                    deliveryDetailProjectDto.NestingId = deliveryDetailProject.NestingId;
                    // Ids are copied as they are, without the nested-object precedence ToPoco
                    // applies, so ProjectId and Project.Id can differ in the DTO if they differ in
                    // the source object.
                    deliveryDetailProjectDto.ProjectId = deliveryDetailProject.ProjectId;
                    deliveryDetailProjectDto.DeliveryDetailId = deliveryDetailProject.DeliveryDetailId;
                    deliveryDetailProjectDto.ContractId = deliveryDetailProject.ContractId;
                    deliveryDetailProjectDto.Project = ProjectMapper.ToDto(deliveryDetailProject.Project) as ProjectDto;
                    deliveryDetailProjectDto.NestingNumber = deliveryDetailProject.NestingNumber;
                    deliveryDetailProjectDto.Quantity = deliveryDetailProject.Quantity;
                }

                return deliveryDetailProjectDto;
            }

            /// <summary>
            /// Converts an List of <see cref="IDeliveryDetailProject"/> instances to an <see cref="DeliveryDetailProjectDtoList"/> instance.
            /// </summary>
            /// <param name="deliveryDetailProjectList">The DeliveryProjectDetail Poco list that needs to be converted.</param>
            /// <returns>An instance of <see cref="DeliveryDetailProjectDtoList"/>.</returns>
            internal static DeliveryDetailProjectDtoList DeliveryDetailProjectList(List<IDeliveryDetailProject> deliveryDetailProjectList)
            {
                // Null input returns null and empty input returns an empty list; null elements
                // become null entries in the same positions.
                DeliveryDetailProjectDtoList deliveryDetailProjectDtoList = null;
                if (deliveryDetailProjectList != null)
                {
                    deliveryDetailProjectDtoList = new DeliveryDetailProjectDtoList();
                    if (deliveryDetailProjectList.Count > 0)
                    {
                        foreach (IDeliveryDetailProject deliveryDetailProject in deliveryDetailProjectList)
                        {
                            DeliveryDetailProjectDto deliveryDetailDto = DeliveryDetailProject(deliveryDetailProject);
                            deliveryDetailProjectDtoList.Add(deliveryDetailDto);
                        }
                    }
                }

                return deliveryDetailProjectDtoList;
            }
        }
    }
}
