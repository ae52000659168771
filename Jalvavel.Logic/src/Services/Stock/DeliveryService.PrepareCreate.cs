/*
 * Prepares deliveries for creation, update, stock output at a bay, and cancellation of bookings or
 * deliveries. It reads current state from repositories and maps DTOs to logic objects under the
 * current auth session. PrepareCreate and PrepareUpdate share PrepareDeliveryDetails, which
 * appends incoming details tied to a different order than the delivery's own. On signed deliveries
 * marked as not production related, it also sets introducing service costs on the order and the
 * order details. PrepareForOutput builds the output stock movement for one delivery detail, and
 * PrepareForBayOutput writes the pack composition quantities back onto the delivery details before
 * saving. The cancellation methods delete the booking, clear signatures on direct-output details
 * and return the delivery through AddDeliveryParams.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class DeliveryService : ServiceBase, IDeliveryService
    {
        #region Create & Update

        /// <summary>
        /// Builds an unsaved delivery from the DTO. The company check runs after
        /// PrepareDeliveryDetails, so any order update that method persists for a signed,
        /// non-production delivery has already happened when the company is missing.
        /// </summary>
        public IDelivery PrepareCreate(IDeliveryDto deliveryDto)
        {
            var company = CompanyRepository.GetByDtoWithOfficeDtos(deliveryDto.CompanyId);
            // Mapping under currentAuthSession gives the new logic object the caller's session
            // context.
            var delivery = deliveryDto.ToLogicObject(currentAuthSession);

            delivery = PrepareDeliveryDetails(delivery, deliveryDto);

            if(company == null)
            {
                throw new Exception($"Cannot create delivery : Company not found (price list not found)");
            }

            delivery.Company = company;
            return delivery;
        }

        /// <summary>
        /// Rebuilds a stored delivery from the DTO. Single throws unless exactly one stored
        /// delivery has the DTO's id.
        /// </summary>
        public IDelivery PrepareUpdate(IDeliveryDto deliveryDto)
        {
            IDelivery deliveryToPrepare = DeliveryRepository.GetFilteredByWithDtos(x => x.Id == deliveryDto.Id, false).Single();

            // The company comes from the stored delivery's CompanyId, not the DTO's CompanyId, so
            // a company change in the DTO does not change which company is attached here.
            var company = CompanyRepository.GetFilteredByWithOfficeDtos(cpy => cpy.Id == deliveryToPrepare.CompanyId).FirstOrDefault();

            if (company == null)
            {
                throw new Exception($"Cannot update delivery : Company not found (price list not found)");
            }

            deliveryToPrepare.Company = company;

            // General info runs before the details step, so delivery projects and savings are
            // refreshed on every update.
            deliveryToPrepare = PrepareDeliveryGeneralInfo(deliveryToPrepare, deliveryDto);

            // Check create case
            if (deliveryDto.Id <= 0 || !deliveryToPrepare.DeliveryDetails.Any())
            {
                // Details are merged only when the DTO has no positive id or the stored delivery
                // has no details yet. Otherwise the stored details stay as loaded and the DTO's
                // detail list is ignored.
                deliveryToPrepare = PrepareDeliveryDetails(deliveryToPrepare, deliveryDto);
            }

            return deliveryToPrepare;
        }

        #endregion

        #region Expand Properties

        /// <summary>
        /// Fills one delivery detail DTO for display: its detail projects with their bookings and
        /// per-nesting stock counts, plus the order's template directories sorted by date. The DTO
        /// passed in is mutated and returned.
        /// </summary>
        public IDeliveryDetailDto ExpandDetailForView(IDeliveryDetailDto deliveryDetailToExpand)
        {
            // Loads only the projects of this delivery detail and materializes them, so the later
            // Select calls can reassign properties on the same DTO instances.
            var deliveryDetailProjects = DeliveryDetailProjectRepository.GetFilteredBy(dlp => dlp.DeliveryDetailId == deliveryDetailToExpand.Id).Select(dlp => dlp.ToDto.DeliveryDetailProject()).ToList();            
            // Bookings for all loaded projects are fetched in one query, matched by the projects'
            // BookingId values.
            var bookingDtos = BookingRepository.GetFilteredBy(bkn => deliveryDetailProjects.Select(dlp => dlp.BookingId).Contains(bkn.Id));
            // SingleOrDefault leaves Booking null when no fetched booking has the project's
            // BookingId.
            deliveryDetailProjects = deliveryDetailProjects.Select(dlp => { dlp.Booking = bookingDtos.Where(bkn => bkn.Id == dlp.BookingId).Select(bkn => bkn.ToDto()).SingleOrDefault(); return dlp; }).ToList();

            // Deferred sequence; it is enumerated inside the nested stock filter that follows.
            var nestingIds = deliveryDetailProjects.Select(dlp => dlp.NestingId);
            // Only delivery-type nested stock rows are counted, and their NestingId is converted
            // with ToInt32 before it is compared to the projects' ids.
            var nestedStockDtos = NestedStockRepository.GetFilteredBy(ns => ns.StockType == StockType.Delivery && nestingIds.Contains(ns.NestingId.ToInt32()));

            // Example: projects sharing one DeliveryDetailId with nesting ids 5, 5 and 7 each
            // receive two summaries, Id 5 and Id 7, each carrying the count of delivery nested
            // stock rows for that id.
            deliveryDetailProjects = deliveryDetailProjects.Select(dlp => {
                // Nestings are gathered from projects sharing this project's DeliveryDetailId;
                // each distinct nesting id gets the count of delivery-type nested stock
                // rows sharing it.
                dlp.Nestings = deliveryDetailProjects.Where(ddp => ddp.DeliveryDetailId == dlp.DeliveryDetailId).Select(ddp => ddp.NestingId)?.Distinct()
                                                    .Select(nid => 
                                                        new NestingSummaryDto { 
                                                            Id = nid, 
                                                            CountStockMovements =  nestedStockDtos.Where(ns => ns.NestingId.ToInt32() == nid).Count()
                                                        }
                                                    )?.ToList();
                return dlp;
            }).ToList();
            //Order the tempateDirectory of delivery.
            List<TemplateDirectoryDto> templateDirectories = new List<TemplateDirectoryDto>(deliveryDetailToExpand.Delivery.Order.TemplateDirectories);
            // The directories are copied and ordered ascending by TemplateDirectoryDate into a new
            // list that replaces the order's collection, so the caller sees the sorted order on
            // its own DTO.
            deliveryDetailToExpand.Delivery.Order.TemplateDirectories = templateDirectories.OrderBy(e => e.TemplateDirectoryDate).ToList();

            // Replaces any projects already on the incoming DTO with the expanded list.
            deliveryDetailToExpand.DeliveryDetailProjects = deliveryDetailProjects;
            return deliveryDetailToExpand;
        }

        #endregion

        #region Additional Methods

        #region Create/Update
        /// <summary>
        /// Replaces DeliveryProjects wholesale with the mapped DTO projects, then recomputes
        /// savings, so the savings calculation sees the new projects. GetOrderSavings's return
        /// value is what the caller receives.
        /// </summary>
        private IDelivery PrepareDeliveryGeneralInfo(IDelivery deliveryToPrepare, IDeliveryDto deliveryDto)
        {
            deliveryToPrepare.DeliveryProjects = deliveryDto.DeliveryProjects.Select(dlv => dlv.ToLogicObject(currentAuthSession)).ToList();        // Delivery projects

            deliveryToPrepare = OrderHelper.GetOrderSavings(deliveryToPrepare);             // Calculate savings

            return deliveryToPrepare;
        }

        /// <summary>
        /// Throws when a delivery is not eligible for direct output. It rejects three cases: a
        /// signed delivery without a validation signature, a quantity-bearing detail project with
        /// no assignment, and a direct output without a validation signature.
        /// </summary>
        private void DirectOutputValidation(IDelivery deliveryToPrepare, IDelivery deliveryToCreate)
        {
            // A delivery counts as already delivered when the incoming object has a positive id
            // and the prepared one carries at least one signature.
            var isDeliveryAlreadyDelivered = deliveryToCreate.Id > 0 && deliveryToPrepare.Signatures.Any();                     //isSigned
            // Such a delivery must include a DeliverySignatureValidation signature, or the update
            // is rejected.
            if (isDeliveryAlreadyDelivered && (!deliveryToPrepare.Signatures.Any(sig => sig.SignatureType == SignatureType.DeliverySignatureValidation)))
            {
                // This delivery was created and delivered before the new milestone, so it does not have the new validation.
                throw new Exception($"Cannot update delivery : One or more changes detected in the delivery that were found non eligible for a direct output (material output linked to the selected price list)");
            }
            // A detail project is invalid when its quantity is positive but its contract, project
            // and nesting ids are all non-positive and OriginalNestable is zero. Example: quantity
            // 3 with all ids 0 and OriginalNestable 0 is invalid; quantity 0 is ignored whatever
            // its ids.
            var wrongDeliveryDetailProjectInDelivery = deliveryToPrepare.DeliveryDetails.SelectMany(dld => dld.DeliveryDetailProjects)
                                                                                         .Where(dlp => dlp.Quantity > 0 &&
                                                                                                       !(dlp.ContractId > 0 || dlp.ProjectId > 0 || dlp.NestingId > 0 || dlp.OriginalNestable != 0));
            // Only the first invalid project is reported, by id, in the exception message.
            var wrongDeliveryDetailProject = wrongDeliveryDetailProjectInDelivery.FirstOrDefault();
            if (wrongDeliveryDetailProject != null)
            {
                // Some DeliveryDetailProject have not been assigned while it is mandatory - Nothing to be done
                throw new Exception($"Cannot create delivery : Some project/nesting/contract is not assigned to a delivery detail linked to a detail with no project (wrong DDLP id={wrongDeliveryDetailProject.Id})");
            }

            // For an existing delivery, the incoming signatures replace the prepared ones before
            // the direct-output check, so that check judges the signatures being saved.
            if(deliveryToCreate.Id >0)
            {
                deliveryToPrepare.Signatures = deliveryToCreate.Signatures; // Signature has never been set (not done when preparing update)
            }

            // Only a direct output needs the validation signature; false falls through with no
            // check.
            switch (deliveryToPrepare.IsDirectOutput)
            {
                case true:
                    if (deliveryToPrepare.Signatures == null || !deliveryToPrepare.Signatures.Any(sig => sig.SignatureType == SignatureType.DeliverySignatureValidation))
                    {
                        throw new Exception($"Cannot update delivery to impact raw material output : One or more changes detected in the delivery that were found non eligible for a direct output (material output linked to the selected price list)");
                    }
                    break;

                case false:
                default:
                    break;
            }
        }

        /// <summary>
        /// Appends to the delivery those DTO details whose order differs from the delivery's order.
        /// On signed, non-production deliveries, it also applies introducing service costs to the
        /// order and order details.
        /// </summary>
        private IDelivery PrepareDeliveryDetails(IDelivery deliveryToPrepare, IDeliveryDto deliveryDto)
        {
            // Example: with DTO OrderId 10, a detail whose OrderDetail.OrderId is 12 is selected.
            // A detail with a null OrderDetail falls back to 10, matches, and is skipped. A detail
            // with no OrderDetailId is skipped. The same predicate is repeated for the details
            // list, so both must stay identical for each detail to find its order detail.
            var orderDetailIdsToAdd = deliveryDto.DeliveryDetails.Where(det => det.OrderDetailId.HasValue && !(det.OrderDetail?.OrderId ?? deliveryDto.OrderId).Equals(deliveryDto.OrderId)).Select(det => det.OrderDetailId);
            // The order details for all selected details are fetched in one query.
            var orderDetailsToAdd = OrderDetailRepository.GetFilteredBy(odt => orderDetailIdsToAdd.Contains(odt.Id));
            // The first introducing service row is applied to every detail added in this call.
            var introducingService = IntroducingServiceRepository.GetFirst();
            // Makes the order-level introducing service update and save run at most once per call,
            // on the first added detail.
            bool hasNewIntroduction = false;
            var deliveryDetailsToAdd = deliveryDto.DeliveryDetails
                                                  .Where(det => det.OrderDetailId.HasValue && !(det.OrderDetail?.OrderId ?? deliveryDto.OrderId).Equals(deliveryDto.OrderId)).ToList();
            foreach (var deliveryDetailToAdd in deliveryDetailsToAdd)
            {
                var orderDetailToAssociate = orderDetailsToAdd.FirstOrDefault(odt => odt.Id == deliveryDetailToAdd.OrderDetailId);

                // An unsigned delivery (null or empty signatures) receives the mapped detail
                // without any cost changes.
                if (deliveryToPrepare.Signatures ==  null || !deliveryToPrepare.Signatures.Any())
                {
                    // not an output
                    // a delivery can only be delivered with one order, and can only have detail that are linked to it or not linked to any order (in the latter case, it should only contain direct output) --> we check this before delivering.
                    deliveryToPrepare.DeliveryDetails.Add(deliveryDetailToAdd.ToLogicObject(currentAuthSession));
                }
                else
                {
                    // A signed delivery accepts new details only when OutputNotProductionRelated
                    // is set; otherwise the call throws.
                    if (deliveryToPrepare.OutputNotProductionRelated)
                    {
                        // we can add this detail to this delivery

                        // 1) we add the introducing service costs
                        if (orderDetailToAssociate.OrderId == 0)
                        {
                            throw new Exception($"Cannot add delivery detail when no order is given!");
                        }
                        // On the first added detail, the delivery's order gets the active
                        // introducing service, is force-read by id and saved with cost sums.
                        // OrderId.Value requires the delivery to carry an order id.
                        if (!hasNewIntroduction)
                        {
                            hasNewIntroduction = true;
                            deliveryToPrepare.Order.ActiveIntroducingServiceId = introducingService.Id;
                            deliveryToPrepare.Order.ActiveIntroducingService = introducingService;
                            Order.ForceOrderRead(deliveryToPrepare.OrderId.Value);

                            OrderRepository.UpdateWithCostSums(deliveryToPrepare.Order); //Save without direct output    
                        }

                        // The fixed 0.9 factor is scaled by the order's transport percentage.
                        // Example: an order rate of 0.5 gives 0.45, which goes into the
                        // coefficient computed from the introducing service amount.
                        decimal itdsPersonalInfluenceRate = 0.9M;
                        var orderRate = orderDetailToAssociate.Order.GetPersonalInfluenceTransportPercentage();
                        decimal servicesPersonalInfluenceRate = itdsPersonalInfluenceRate * orderRate;
                        // get the itds from DB -> consider personal influence, you do not have to rely on delivery, but on the order, and not the object in memory but from DB, cause it could have been updated.
                        var serviceCoefficent = orderDetailToAssociate.Order.GetPersonalInfluenceCoefficient(introducingService.Amount, servicesPersonalInfluenceRate);
                        // 2) we update and the price of the material (to take in account the services !)

                        DeliveryDetail deliveryDetailToAssociateToThisDelivery = deliveryDetailToAdd.ToLogicObject(currentAuthSession);  // Convert dlvDet

                        // With an extended rate of 1, the final material price equals the detail's
                        // BatchPrice converted to decimal. Example: 12.5 stays 12.5 and is written
                        // back to the order detail as a double.
                        decimal personalInfluenceExtendedRate = 1;
                        decimal calculatedFinalMaterialPrice = ((decimal)deliveryDetailToAssociateToThisDelivery.BatchPrice) * personalInfluenceExtendedRate;
                        orderDetailToAssociate.BatchPrice = (double)calculatedFinalMaterialPrice;

                        orderDetailToAssociate.IntroducingService = introducingService;
                        // Added cost is coefficient times final price. Example: a coefficient of
                        // 0.1 on a price of 12.5 gives 1.25.
                        orderDetailToAssociate.IntroducingServicesAddedCost = serviceCoefficent * calculatedFinalMaterialPrice;

                        deliveryToPrepare.DeliveryDetails.Add(deliveryDetailToAssociateToThisDelivery);    // Add the deliveryDetailToAssociateDelivery

                        // Reset order Totals
                        orderDetailsToAdd = orderDetailsToAdd.Select(odt => {
                            // Every loaded order detail on the same order has its order's
                            // additional costs and introducing services total cleared. Because
                            // Select is lazy, ToList is what forces this mutation to run now.
                            if (odt.OrderId == orderDetailToAssociate.OrderId)
                            {
                                odt.Order.OrderAdditionalCosts =
                                            null;

                                odt.Order.TotalIntroducingServicesCost = null;
                            }

                            return odt;
                        }).ToList();

                    }
                    else
                    {
                        throw new Exception($"Cannot add delivery detail when no production change has been selected");
                    }

                }
            }
            return deliveryToPrepare;
        }

        /// <summary>
        /// Clears the delivery's travelers, screenshots, certificates and signatures, detaches it
        /// from its detail projects, and deletes Edited notifications linked to the delivery or to
        /// its whole order. All four collections must be non-null.
        /// </summary>
        public void DeleteDeliveryInfo(IDelivery deliveryToDelete)
        {
            deliveryToDelete.Travelers.Clear();
            deliveryToDelete.Screenshots.Clear();
            deliveryToDelete.Certificates.Clear();
            deliveryToDelete.Signatures.Clear();

            // Passed by ref, so the method may replace the caller's reference to the delivery.
            deliveryToDelete.RemoveFromDeliveryDetailProjects(ref deliveryToDelete);

            // Notifications on the order are matched by the delivery's OrderId, so they are
            // removed even if they concern other deliveries of that order.
            var modificationNotifications = ModificationNotificationRepository.GetFilteredBy(mdf => mdf.Action == ZalneBex.Enums.ModificationNotificationActions.Edited &&
                                                                                                    ((mdf.ObjectLinkType == ObjectLinkType.Delivery && mdf.ObjectLinkId == deliveryToDelete.Id) 
                                                                                                    || (mdf.ObjectLinkType == ObjectLinkType.Order && mdf.ObjectLinkId == deliveryToDelete.OrderId)
                                                                                                    ));

            ModificationNotificationRepository.Delete(modificationNotifications);

        }


        #endregion

        #region Prepare For Output

        /// <summary>
        /// Builds the output stock movement for one delivery detail. It ties the output to a
        /// not-allocated order detail project and, for non-production outputs, to the storage
        /// movements consumed.
        /// </summary>
        public IStockMovementProjectsCreation PrepareForOutput(IDeliveryDetail deliveryDetailForOutput, int? bayNumber)
        {
            var deliveryDetailId = deliveryDetailForOutput.Id;
            // Reloads the detail by id; only the Id of the passed object is used.
            deliveryDetailForOutput = DeliveryDetailRepository.GetFilteredByWithDtos(delv => delv.Id == deliveryDetailId, false).Single();
            // Only an explicit true blocks the output; a null InDirectSale passes.
            if (deliveryDetailForOutput.Delivery.InDirectSale == true)
            {
                throw new Exception($"Cannot output when in direct sale");
            }
            var bookingDtosOfThisDeliveryDetail = BookingRepository.GetFilteredBy(bkg => bkg.DeliveryDetailId == deliveryDetailId);

            // Exactly one booking is required; zero or several throw with the count in the
            // message.
            if (bookingDtosOfThisDeliveryDetail.Count() != 1)
            {
                throw new Exception($"The reserved quantity ({ bookingDtosOfThisDeliveryDetail.Count() } reservation(s) : problem with reference is {deliveryDetailForOutput.Id}) is incorrect which makes it impossible to output this part");
            }

            var booking = bookingDtosOfThisDeliveryDetail.Single();
            var orderDetailProjectsOfThisDeliveryDetail = OrderDetailProjectRepository.GetFilteredBy(odp => odp.OrderDetailId == deliveryDetailForOutput.OrderDetailId);
            // Finds the not-allocated order detail project matching the booking's contract,
            // project and nesting. SingleOrDefault throws if more than one matches.
            var orderDetailProjectNotAllocated = orderDetailProjectsOfThisDeliveryDetail.SingleOrDefault(odp => odp.OrderDetailId == deliveryDetailForOutput.OrderDetailId &&
                                                                                                            odp.ContractId == booking.ContractId &&
                                                                                                            odp.ProjectId == booking.ProjectId &&
                                                                                                            odp.NestingId == booking.NestingId &&
                                                                                                            odp.ProductionChange == OrderDetailProjectProductionChange.NotAllocatedByPriceList);
            if (orderDetailProjectNotAllocated is null)
            {
                // If none exists, one is created and persisted with its stock movement, using the
                // order detail's OrderId, which must have a value.
                orderDetailProjectNotAllocated = new OrderDetailProjectDto
                {
                    OrderId = deliveryDetailForOutput.OrderDetail.OrderId.Value,
                    OrderDetailId = deliveryDetailForOutput.OrderDetail.Id,
                    ContractId = booking.ContractId,
                    ProjectId = booking.ProjectId,
                    NestingId = booking.NestingId,
                    ProductionChange = OrderDetailProjectProductionChange.NotAllocatedByPriceList,
                    Paid = 0
                };
                orderDetailProjectNotAllocated = OrderDetailProjectRepository.CreateWithStockMovementCreation(orderDetailProjectNotAllocated.ToLogicObject(currentAuthSession));
            }

            var output = deliveryDetailForOutput.CreateOutputStockMovement(currentAuthSession, false);
            output.NotAllocatedOrderDetailProject = orderDetailProjectNotAllocated;
            // First throws if the project yields no distinct stock movement quantity.
            output.NotAllocatedOrderDetailProjectMvt = orderDetailProjectNotAllocated.DistinctStockMovementQuantities().First();

            // Length wins when both flags are set. If neither is set, the quantity stays as
            // CreateOutputStockMovement produced it.
            if (deliveryDetailForOutput.StockArticle.UseLength)
            {
                output.Quantity = deliveryDetailForOutput.Length.Value;
            }
            else if (deliveryDetailForOutput.StockArticle.UseQuantity)
            {
                output.Quantity = deliveryDetailForOutput.Quantity.Value;
            }


            // A negative quantity is clamped to zero, which also makes the storage loop below exit
            // on its first check.
            if (output.Quantity < 0)
                output.Quantity = 0;
            // Only whether a bay number was given is recorded; its value is not read here.
            output.IsBayOutput = !(bayNumber is null);

            // OriginId is stored as a string, so the detail id is compared through ToString.
            var nestStockDtosOfThisDeliveryDetail = NestedStockRepository.GetFilteredBy(nest => nest.StockType == StockType.Delivery && nest.OriginId == deliveryDetailId.ToString());

            // Only non-production outputs consume storage movements and book the reservation as
            // done. Other outputs return with just the quantity and the not-allocated project set.
            if (deliveryDetailForOutput.Delivery.OutputNotProductionRelated == true)
            {
                // Used only when having an ouput not determined previously on a production... becaus some products may be sent from a different stock location than those of the bookings...
                output.ToRemoveFromHere.Add(BookingRepository.CreateBookingDone(booking));
                // Movements must match the detail's location as storage, its article and its
                // company. When the detail has a tracking, they must also match its tracking
                // number, where Single requires exactly one tracking for the detail.
                var storagesMovementsForOutput = StorageMovementRepository.GetFilteredBy(strmv => strmv.StorageId == deliveryDetailForOutput.LocationId &&
                                                                                                  strmv.StockArticleId == deliveryDetailForOutput.StockArticleId &&
                                                                                                  (deliveryDetailForOutput.TrackingId == null || strmv.Tracking.Number == deliveryDetailForOutput.Trakings.Single(trk => trk.DeliveryDetailId == deliveryDetailForOutput.Id).Number) &&
                                                                                                  strmv.CompanyId == deliveryDetailForOutput.CompanyId).ToArray();
                // Each matching movement is taken whole and its amount is subtracted from what
                // remains. Example: needing 10 with movements of 6 and 7 leaves 4, then -3, and
                // the loop stops before a third movement.
                foreach (var storageMovementForOutput in storagesMovementsForOutput)
                {
                    if (output.Quantity <= 0)
                        break;                      // Exit when we already have enough ressources

                    // If the article uses neither length nor quantity, the remainder becomes 0 and
                    // the next iteration breaks.
                    double missingQuantityToOutput = 0;
                    if (deliveryDetailForOutput.StockArticle.UseLength)
                    {
                        missingQuantityToOutput = output.Quantity - storageMovementForOutput.Length.Value;
                    }
                    else if (deliveryDetailForOutput.StockArticle.UseQuantity)
                    {
                        missingQuantityToOutput = output.Quantity - storageMovementForOutput.Quantity.Value;
                    }

                    // An existing delivery nested stock row for this storage movement is reused,
                    // and SingleOrDefault throws on duplicates. Otherwise a new one is created
                    // with the detail's tracking number.
                    var nestStockDto = nestStockDtosOfThisDeliveryDetail.SingleOrDefault(ns => ns.StockId == storageMovementForOutput.Id);
                    var nestStockNew = nestStockDto?.ToLogicObject(currentAuthSession);
                    if (nestStockNew is null)
                    {
                        nestStockNew = new Objects.Nesting.Neststk(currentAuthSession);
                        nestStockNew.TrackingNumber = deliveryDetailForOutput.Trakings.SingleOrDefault(trk => trk.DeliveryDetailId == deliveryDetailForOutput.Id)?.Number;      //Tracking comes from DeliveryDetail
                    }

                    nestStockNew.ForceSetStockType(StockType.Delivery);                                                                                 //Even if nesting nest as Usage Type we mark it as "delivery"
                    nestStockNew.LocationId = storageMovementForOutput.LocationId;
                    nestStockNew.StorageId = storageMovementForOutput.StorageId;
                    // The bay number comes from the booking, not from the bayNumber argument.
                    nestStockNew.BayNumber = booking.BayNumber;
                    nestStockNew.OriginId = deliveryDetailForOutput.Id.ToString();

                    output.ToCreate.Add(nestStockNew);                                                                  // Nested Stock to be added 
                    output.ToModify.Add(storageMovementForOutput);

                    // Set on the detail's delivery as soon as any storage movement is consumed.
                    deliveryDetailForOutput.Delivery.HasTransfer = true;                                                                // this output requires a material transfer
                    output.Quantity = missingQuantityToOutput;                                                          // We subtract the quantity outputed from the total of the DeliveryDetail

                }
            }


            return output;
        }

        /// <summary>
        /// Outputs a whole delivery at the bay numbered bayNumber. It applies the pack composition
        /// quantities to the delivery details, then saves the delivery.
        /// </summary>
        public BayOutputDto PrepareForBayOutput(int bayNumber, IDeliveryDto delivery)
        {
            // All locations are loaded and filtered in memory. A bay number with no location
            // yields null, and SingleOrDefault throws on duplicates.
            var locationDto = LocationRepository.GetAll().SingleOrDefault(lct => lct.Number == bayNumber);

            if (delivery == null)
            {
                throw new Exception($"Can not perform output if delivery is null!");
            }

            // Reloads the delivery by the given id; Single throws unless exactly one matches.
            delivery = DeliveryRepository.GetFilteredByWithDtos(dlv => dlv.Id == delivery.Id).Single();

            var outputData = PrepareForBayOutputRecursive(delivery, locationDto);

            var bayOutput = new BayOutputDto();
            bayOutput.Nestings = outputData.Nestings;
            bayOutput.StockMovementProjectsCreation.Add(outputData.outputStockMovements);

            // An OutputStockMovementId of zero is taken to mean nothing was output from the bay.
            if (bayOutput.StockMovementProjectsCreation.OutputStockMovementId == 0)
            {
                throw new Exception($"Bay already empty!");
            }

            // Groups pack composition details by the delivery detail id parsed from
            // ToModify.OriginId, with their SortQuantity as values. A missing PackCompostion
            // contributes nothing.
            var deliveryDetailIdsToQuantity = bayOutput.StockMovementProjectsCreation.ToCreate.SelectMany(stm => stm.PackCompostion?.PackCompostionDetails ?? Enumerable.Empty<PackCompostionDetail>())
                                            .ToLookup(pckd => pckd.ToModify.OriginId.Value.ToInt32(), pckd => pckd.SortQuantity);

            var deliveryDtoMapped = delivery.ToLogicObject(currentAuthSession);
            var deliveryDetails = deliveryDtoMapped.DeliveryDetails.Where(deldt => deliveryDetailIdsToQuantity.Contains(deldt.Id));
            foreach (var deliveryDetail in deliveryDetails)
            {
                // Sums the stockAmount of every sort quantity recorded for this detail.
                var concernedStockAmount = deliveryDetailIdsToQuantity[deliveryDetail.Id].Select(prd => prd.Value.stockAmount).Sum();
                var oldQuantity = deliveryDetail.StockArticle.UseLength ? deliveryDetail.Length : deliveryDetail.Quantity;
                var oldOutputedQuantity = deliveryDetail.StockArticle.UseLength? deliveryDetail.OutputedLength : deliveryDetail.OutputedQuantity;
                var oldOutputedLength = deliveryDetail.StockArticle.UseLength ? deliveryDetail.OutputedLength : deliveryDetail.OutputedQuantity;
                // Example for a length article: Length 20, OutputedLength 5 and an amount of 8
                // give Length 12 and OutputedLength 13.
                var newQuantity = oldQuantity - concernedStockAmount;
                double newOutputedQuantity = oldOutputedQuantity + concernedStockAmount;
                double newOutputedLength = oldOutputedLength + concernedStockAmount;
                if (deliveryDetail.StockArticle.UseLength)
                {
                    deliveryDetail.Length = newQuantity;
                    deliveryDetail.OutputedLength = newOutputedLength;
                }
                else if (deliveryDetail.StockArticle.UseQuantity)
                {
                    // The int cast truncates, so 7.5 becomes 7. Quantity articles also get
                    // OutputedLength updated with the same sum.
                    deliveryDetail.Quantity = (int)newQuantity;
                    deliveryDetail.OutputedQuantity = newOutputedQuantity;
                    deliveryDetail.OutputedLength = newOutputedLength;
                }
                // Each detail is updated individually, then the whole mapped delivery is saved and
                // the saved result is attached to the output.
                DeliveryDetailRepository.Update(deliveryDetail);
            }
            
            var deliverySaved = DeliveryRepository.AddOrEditWithDtos(deliveryDtoMapped);
            bayOutput.Delivery = deliverySaved;
            

            return bayOutput;
        }

        /// <summary>
        /// Checks that the bay exists and holds at least one storage movement, then returns a new
        /// BayCancellationDto with nothing filled in.
        /// </summary>
        public BayCancellationDto PrepareForBayCancellation(int bayNumber)
        {
            var bayCancellation = new BayCancellationDto();
            var concernedLocation = LocationRepository.GetFilteredBy(lct => lct.Number == bayNumber).SingleOrDefault();

            if(concernedLocation is null)
            {
                throw new Exception($"Invalid bay number : selected bay not found!");
            }
            var stockMovementsInBay = StorageMovementRepository.GetFilteredBy(stmv => stmv.LocationId == concernedLocation.Id);
            if (stockMovementsInBay.Count() == 0)
            {
                throw new Exception($"The bay {bayNumber} is already empty");
            }

            return bayCancellation;
        }
        #endregion

        #region Cancel Booking

        /// <summary>
        /// Cancels one booking on a delivery, optionally unassigns a tracking from its detail, and
        /// returns the delivery after AddDeliveryParams.
        /// </summary>
        public IDelivery PrepareForBookingCancellation(IDelivery deliveryFilter, IBooking booking, ITracking tracking)
        {
            var delivery = DeliveryRepository.GetFilteredByWithDtos(dlv => dlv.Id == deliveryFilter.Id, false).SingleOrDefault();
            if(delivery == null)
            {
                throw new Exception($"Cannot cancel booking: delivery not found");

            }
            // The detail is located through the detail project referenced by the booking's
            // DeliveryDetailProjectId.
            var deliveryDetail = delivery.DeliveryDetails.FirstOrDefault(det=> det.DeliveryDetailProjects.Any(dlp => dlp.Id == booking.DeliveryDetailProjectId));

            if (deliveryDetail == null)
            {
                throw new Exception($"Cannot cancel booking: delivery detail not found");

            }

            // Clearing signatures on a direct-output detail means the validation-signature checks
            // in DirectOutputValidation fail until the delivery is signed again.
            if (deliveryDetail.IsDirectOutput)
            {
                delivery.Signatures.Clear();
            }


            // The booking is deleted before the tracking change and AddDeliveryParams.
            BookingRepository.Delete(booking);      // Delete booking

            if(tracking != null)
            {
                // The tracking is matched by id among the loaded details' trackings, so the passed
                // instance itself is not modified.
                var trk = delivery.DeliveryDetails.SelectMany(det => det.Trakings).FirstOrDefault(trck => trck.Id == tracking.Id);
                if (trk != null)
                {
                    // Unassign the material from delivery detail
                    trk.RemoveFromDeliveryDetail();
                }
            }

            delivery = AddDeliveryParams(delivery);
            return delivery;
        }

        #endregion

        #region GetNewCompanyFinalPrice
        /// <summary>
        /// Returns the shipping price computed for the given order and company.
        /// </summary>
        public decimal GetNewCompanyFinalPrice(int orderId, int companyId)
        {
            return GetShippingPriceForOrderAndCompany(orderId, companyId); //AVG OF ORDER DELIVERIES
        }
        #endregion

        #region Cancel Deliveries

        /// <summary>
        /// Cancels a booking on a delivery, locating the detail through the booking's detail
        /// project. Here trk must be non-null, since its Id is read.
        /// </summary>
        public IDelivery PrepareForCancellationOfDeliveries(IDelivery deliveryFilter, ITracking trk, IBooking booking)
        {
            var delivery = DeliveryRepository.GetFilteredByWithDtos(dlv => dlv.Id == deliveryFilter.Id, false).SingleOrDefault();
            var deliveryDetail = delivery.DeliveryDetails.FirstOrDefault(dld => dld.DeliveryDetailProjects.Any(dlp => dlp.Id == booking.DeliveryDetailProjectId));

            if (deliveryDetail == null)
            {
                throw new Exception($"Cannot cancel deliveries: delivery detail not found");

            }

            if (deliveryDetail.IsDirectOutput)
            {
                delivery.Signatures.Clear();
            }


            OrderedCancelDeliveriesDto cancelDeliveriesOrdered = new OrderedCancelDeliveriesDto();
            CancelDeliveriesDto cancelDelivery = new CancelDeliveriesDto();
            // Records the delivery, detail, tracking and booking ids in a cancel-deliveries entry.
            cancelDelivery.DeliveryId = delivery.Id;
            cancelDelivery.DeliveryDetailId = deliveryDetail.Id;
            cancelDelivery.TrackingId = trk.Id;
            cancelDelivery.BookingId = booking.Id;

            cancelDeliveriesOrdered.CancelDeliveries.Add(cancelDelivery);


            // Unlike PrepareForBookingCancellation, this overload does not unassign the tracking
            // from its detail.
            BookingRepository.Delete(booking);     // Delete booking

            delivery = AddDeliveryParams(delivery);
            return delivery;
        }

        /// <summary>
        /// Cancels a booking on the delivery detail with the given id. When a tracking is given,
        /// its delivery detail project is also deleted with its quantity before the booking.
        /// </summary>
        public IDelivery PrepareForCancellationOfDeliveries(IDelivery deliveryFilter, IDeliveryDetail deliveryDetail, IBooking booking, ITracking trk = null)
        {
            var delivery = DeliveryRepository.GetFilteredByWithDtos(dlv => dlv.Id == deliveryFilter.Id, false).SingleOrDefault();
            var dld = delivery.DeliveryDetails.FirstOrDefault(det => det.Id == deliveryDetail.Id);

            if (dld == null)
            {
                throw new Exception($"Cannot cancel deliveries: delivery detail not found");

            }

            if (dld.IsDirectOutput)
            {
                delivery.Signatures.Clear();
            }


            OrderedCancelDeliveriesDto cancelDeliveriesOrdered = new OrderedCancelDeliveriesDto();
            CancelDeliveriesDto cancelDelivery = new CancelDeliveriesDto();
            cancelDelivery.DeliveryId = delivery.Id;
            cancelDelivery.DeliveryDetailId = dld.Id;
            // The tracking id is null when no tracking is passed.
            cancelDelivery.TrackingId = trk?.Id;
            cancelDelivery.BookingId = booking.Id;

            cancelDeliveriesOrdered.CancelDeliveries.Add(cancelDelivery);
            if (trk != null)
            {
                // Runs only with a tracking, and before the booking deletion.
                DeliveryDetailProjectRepository.DeleteWithQuantity(trk.DeliveryDetailProject);
            }

            BookingRepository.Delete(booking);      // Delete booking

            delivery = AddDeliveryParams(delivery);
            return delivery;
        }
        #endregion

        #endregion
    }
}
