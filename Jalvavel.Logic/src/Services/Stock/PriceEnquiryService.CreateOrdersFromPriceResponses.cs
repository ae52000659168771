/*
 * Turns a supplier's selected price responses into new purchase orders and reassigns matching
 * nesting stock, all inside one transaction. For each supplier entry it validates the price
 * enquiry, creates an order header, builds one order detail per requested response and saves those
 * details. When a response's purchase request detail matches a fetched stock record, that record
 * is assigned whole, resized in place, or kept while a blocked clone is queued for the order.
 * After every order is saved, it drops stock fully covered by orders, links clones to the saved
 * order detail projects, saves stock, moves bars off deleted stock and updates nesting change
 * types. The collections declared before the supplier loop carry this state from step to step, and
 * the commit comes only after every step succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;
using System.Transactions;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Newtonsoft.Json;
using System.Net.Http.Headers;

using ValvoNia.Base.Enums;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Enums.Nesting;
using ZalneBex.Stock;
using ZalneBex.Nesting;
using ZalneBex;
using Jalvavel.Logic.Objects.Nesting;

namespace Jalvavel.Logic.Services.Stock
{
	internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
	{
		public void CreateOrdersFromPriceResponses(List<IPriceEnquirySupplierDto> priceEnquirySupplierList)
		{
			// Rejects missing input before the transaction scope is opened.
			if (priceEnquirySupplierList == null || !priceEnquirySupplierList.Any())
			{
				throw new LogicException(ErrorCode.InvalidArguments, null, "The 'priceResponseList' should not be null or empty!");
			}

			//Create a transaction scope to manage the transaction
			using var scope = new TransactionScope();

			// Only positive enquiry ids are loaded, and duplicates collapse in the set; an entry
			// with a null or non-positive id is later rejected as not found. Details, responses
			// and valuation units are expanded because the loop reads all of them.
			var priceEnquiries = GetPriceEnquiriesByIds(priceEnquirySupplierList
				.Where(sup => sup.PriceEnquiryId > 0)
				.Select(sup => sup.PriceEnquiryId.Value)
				.ToHashSet(),
				PriceEnquiryExpandMode.Details | PriceEnquiryExpandMode.Suppliers,
				PriceEnquiryDetailExpandMode.PurchaseRequestDetail | PriceEnquiryDetailExpandMode.Responses,
				PriceResponseExpandMode.ValuationUnit);

			// The positive purchase request detail ids of every loaded enquiry detail are the keys
			// for the stock lookup.
			var stockIds = priceEnquiries?.SelectMany(pen => pen.Details?.Where(pend => pend.PurchaseRequestDetailId > 0)
				.Select(pend => pend.PurchaseRequestDetailId.Value)).ToHashSet();
			// Stays empty when there are no ids, so the later passes over stockList do nothing.
			List<INeststk> stockList = new List<INeststk>();
			if (stockIds != null)
			{
				if (stockIds.Any())
				{
					stockList = nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.Booking, stockIds, true);
				}
			}

			// Ids of enquiry details that produced an order line, cleared as imported just before
			// commit.
			var detailIds = new HashSet<int>();
			// Accumulates the saved details of every order; later steps search it by
			// PurchaseRequestDetailId and by reference.
			OrderDetailDtoList orderDetails = new OrderDetailDtoList();
			// Every stock record to save: existing ones that were changed and new clones with Id
			// 0.
			var nstListToUpdate = new List<INeststk>();
			// Maps each cloned stock record to the order detail built for it, so that the clone
			// can later take the Id of that detail's first project.
			var nstListByNstIdToUpdate = new Dictionary<INeststk, OrderDetailDto>();
			// Source records that were split by cloning; at the end they become merge results.
			var nstListUpdated = new HashSet<INeststk>();
			// Ids of stored stock records fully covered by orders, deleted after their bars are
			// moved.
			var nstIdsToDelete = new HashSet<int>();
			// Nesting ids of stock assigned whole, later marked with the Keep change type.
			var sourceNstIds = new HashSet<int>();
			// Nesting ids whose change type is recomputed from their stock at the end.
			var nestingsId = new HashSet<int>();

			foreach (var priceEnquirySupplier in priceEnquirySupplierList)
			{
				// Any failure inside the loop leaves the scope uncompleted, so orders already
				// created for earlier suppliers are rolled back too.
				if (priceEnquirySupplier.ResponseIdForNewOrderList == null || !priceEnquirySupplier.ResponseIdForNewOrderList.Any())
				{
					throw new LogicException(ErrorCode.InvalidArguments, null, $"Filter error! {Environment.NewLine}Supplier with Id {priceEnquirySupplier.SupplierId} has an empty list of price responses!");
				}

				var priceEnquiry = priceEnquiries?.FirstOrDefault(a => a.Id == priceEnquirySupplier.PriceEnquiryId);

				if (priceEnquiry == null)
				{
					throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataNotFound, string.Format("No price enquiry found with ID = {0}!", priceEnquirySupplier.PriceEnquiryId));
				}

				// An enquiry without details cannot yield any order line.
				if (priceEnquiry.Details == null || !priceEnquiry.Details.Any())
				{
					throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PurchaseOrderIsEmpty2, string.Format("No price enquiry found with ID = {0}!", priceEnquirySupplier.PriceEnquiryId));
				}

				// The supplier must be on the enquiry; its reference goes on the order and its
				// name goes on the assigned stock.
				var supplierData = priceEnquiry.Suppliers?.FirstOrDefault(sup => sup.SupplierId == priceEnquirySupplier.SupplierId);

				if (supplierData == null)
				{
					throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataNotFound, string.Format("The supplier with ID = {0} is not found!", priceEnquirySupplier.SupplierId));
				}

				// Save the order

				var dto = new OrderDto
				{
					CompanyId = priceEnquiry.CompanyId,
					ContractId = priceEnquiry.ContractId,
					ProjectId = priceEnquiry.ProjectId,
					Number = priceEnquirySupplier.NewOrderNumber,
					SupplierId = priceEnquirySupplier.SupplierId,
					SupplierReference = supplierData.SupplierReference,
					Status = OrderStatusValue.InProgress,
					Statuses = new OrderStatusDtoList
						{
							new OrderStatusDto
							{
								// The order starts in progress, with one status entry stamped with
								// local time and the employee from the request.
								Status= OrderStatusValue.InProgress,
								StatusDateTime= DateTime.Now,
								EmployeeId = priceEnquirySupplier.NewOrderEmployeeId
							}
						}
				};

				// The header is created first because each detail needs its Id and each assigned
				// stock record needs its Number.
				var newOrder = orderService.Value.CreateOrder(dto, false);

				//Create order details and get itemId
				int newOrderDetailNumber = 1;
				// Details for this order are gathered here and saved in one call after all
				// responses are matched.
				var orderDetailsForUpdateSupplier = new OrderDetailDtoList();
				// Each requested response id is searched across every detail of the enquiry; the
				// search stops at the first match.
				foreach (var responseId in priceEnquirySupplier.ResponseIdForNewOrderList)
				{
					bool match = false;

					foreach (var detail in priceEnquiry.Details)
					{
						//Check if the price enquiry details had responses
						if (detail.Responses?.Any() == true)
						{
							foreach (var response in detail.Responses)
							{
								//check the response complies with the filter
								if (response.Id == responseId)
								{
									match = true;

									// Only responses whose IsSelected is true can be ordered; any
									// other response aborts the whole call.
									if (!response.IsSelected)
									{
										throw new LogicException(ErrorCode.PriceResponseAlreadyMatchedWithAnOrderDetail, string.Empty, $"Price response with Id {response.Id} has already been matched with an order detail! {Environment.NewLine}Id : {response.IsSelected.ToString()}");
									}

									if (detail.Status == PriceEnquiryDetailStatus.MultiSelected)
									{
										throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.MultiSelectedPriceEnquiryDetail, $"Price enquiry detail with Id {detail.Id} was previously validated by the user! {Environment.NewLine}Detail Id: {responseId}");
									}

									if (response.SupplierId != priceEnquirySupplier.SupplierId)
									{
										throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PriceEnquiryDetailsOfferDifferentFromSelectedSupplier, $"The selected supplier does not match with the ones in the price enquiry details! {Environment.NewLine}Enquiry id: {priceEnquirySupplier.PriceEnquiryId}{Environment.NewLine}Supplier Id: {priceEnquirySupplier.SupplierId}{Environment.NewLine}Detail Id: {responseId}");
									}

									// A response dimension overrides the detail's only when it is
									// positive, e.g. response Length 0 and detail Length 6000
									// gives 6000.
									var length = response.Length > 0.0 ? response.Length : detail.Length;
									var width = response.Width > 0.0 ? response.Width : detail.Width;

									var item = new OrderDetailDto
									{
										OrderId = newOrder.Id,
										OrderDetailNumber = newOrderDetailNumber++,
										Quantity = response.Quantity,
										Status = OrderDetailStatus.Active,
										Length = length,
										Width = width,
										Weight = response.Weight,
										PurchaseRequestDetailId = detail.PurchaseRequestDetailId,
										StockArticle = detail.StockArticle,
										Price = response.Price,
										UnitId = response.ValuationUnit.Id,
										Amount = response.Amount,
										ContractId = detail?.PurchaseRequestDetail?.PurchaseRequestContractId > 0
											? detail.PurchaseRequestDetail.PurchaseRequestContractId
											: null,
										ProjectId = detail?.PurchaseRequestDetail?.PurchaseRequestProjectId > 0
											? detail.PurchaseRequestDetail.PurchaseRequestProjectId
											: null
									};

									// Only details tied to a purchase request detail try to match
									// stock.
									if (detail.PurchaseRequestDetailId > 0)
									{
										// The candidate must be a Nesting-type record for the same
										// client, nesting, material and storage place as the
										// purchase request, and its OriginId must contain the
										// common start character.
										var field = stockList?.FirstOrDefault(nst =>
											!nst.OriginId.Contains(detail.PurchaseRequestDetailId.ToString()) && //In case 2 Stock from the same nesting are merged on the same order
											nst.StockType == StockType.Nesting &&
											nst.CleId == detail.PurchaseRequestDetail.PurchaseRequestClientId &&
											nst.NestingId == detail.PurchaseRequestDetail.PurchaseRequestNestingId &&
											nst.MaterialId == detail.PurchaseRequestDetail.PurchaseRequestMaterialId &&
											nst.OriginId.Contains(CommonTools.CommonStartChar.ToString()) &&
											nst.Location == detail.PurchaseRequestDetail.PurchaseRequestLocation &&
											nst.Rack == detail.PurchaseRequestDetail.PurchaseRequestRack &&
											nst.Column == detail.PurchaseRequestDetail.PurchaseRequestColumn &&
											nst.Shelf == detail.PurchaseRequestDetail.PurchaseRequestShelf &&
											nst.Zone == detail.PurchaseRequestDetail.PurchaseRequestZone);

										if (field != null)
										{
											// isPlate here means the order takes less than the
											// record holds, not the profile: response 3 against
											// stock 5 gives 3, while response 5 or more gives the
											// stock quantity 5.
											var isPlate = response.Quantity < field.Quantity;

											var newQuantity = (isPlate ? response.Quantity.ToInt32(0) : field.Quantity);

											// A length difference always forces a split; a width
											// difference does so only for plate profiles.
											bool needToSplitForLengthMatchReasons = length != field.Length;
											bool needToSplitForWidthMatchReasons = detail.StockArticle.Profile.IsPlate && width != field.Width;

											// The saved Id of this project row later becomes the
											// OriginId of the stock record linked to the order.
											var orderDetailProject = new OrderDetailProjectDto
											{
												Quantity = newQuantity.ToDouble(0),
												ContractId = detail.PurchaseRequestDetail.PurchaseRequestContractId,
												ProjectId = detail.PurchaseRequestDetail.PurchaseRequestProjectId,
												NestingId = detail.PurchaseRequestDetail.PurchaseRequestNestingId
											};

											// Assign order detail to item
											item.OrderDetailProjects = new OrderDetailProjectDtoList { orderDetailProject };

											// The first branch applies only when quantity, length
											// and width all match the stock; otherwise the lock
											// flag and bar count choose between cloning and
											// resizing in place.
											if (!isPlate && !needToSplitForLengthMatchReasons && !needToSplitForWidthMatchReasons)
											{
												//The stock matches the response: it is assigned to the new order as it is
												field.Order = newOrder.Number;
												field.Supplier = supplierData.SupplierName;
												nstListToUpdate.Add(field);
												// A whole assignment marks its nesting both for Keep
												// and for recomputation.
												sourceNstIds.Add(field.NestingId);
												nestingsId.Add(field.NestingId);
											}
											else if (field.LockFlag == NestingStockLock.Block && field.BarsQuantity > 0)
											{
												// HashSet.Add returns false when an earlier response
												// already queued this source, so the source is saved
												// once.
												if (nstListUpdated.Add(field))
												{
													nstListToUpdate.Add(field);
												}

												//Add a new Neststk for the orderDetail
												var orderField = field.Clone() as INeststk;
												// The clone's Id is reset so it is not confused with
												// the stored source; later steps treat Id > 0 as
												// stored.
												orderField.Id = 0;
												orderField.LockFlag = NestingStockLock.Block;
												orderField.Quantity = newQuantity;
												orderField.Length = length;
												orderField.Width = width;
												orderField.Order = newOrder.Number;
												orderField.Supplier = supplierData.SupplierName;
												// The purchase request detail id in OriginId lets
												// the cleanup and linking passes find the matching
												// order detail.
												orderField.OriginId = detail.PurchaseRequestDetailId.ToString();
												nstListToUpdate.Add(orderField);
												// Each clone is a fresh instance, so Dictionary.Add
												// never meets a duplicate key.
												nstListByNstIdToUpdate.Add(orderField, item);
											}
											else if (field.LockFlag == NestingStockLock.Block)
											{
												// A blocked record without bars is itself resized
												// and assigned, with no clone.
												field.Quantity = newQuantity;
												field.Length = length;
												field.Width = width;
												field.Order = newOrder.Number;
												field.Supplier = supplierData.SupplierName;
												nstListToUpdate.Add(field);
											}
											else
											{
												//Add a new Neststk for the received orderDetail : 
												if (nstListUpdated.Add(field))
												{
													nstListToUpdate.Add(field);
												}

												var orderFieldNoBlock = field.Clone() as INeststk;
												orderFieldNoBlock.Id = 0;
												orderFieldNoBlock.LockFlag = NestingStockLock.Block;
												orderFieldNoBlock.Quantity = newQuantity;
												orderFieldNoBlock.Length = length;
												orderFieldNoBlock.Width = width;
												orderFieldNoBlock.Order = newOrder.Number;
												orderFieldNoBlock.Supplier = supplierData.SupplierName;
												orderFieldNoBlock.OriginId = detail.PurchaseRequestDetailId.ToString();
												nstListToUpdate.Add(orderFieldNoBlock);
												nstListByNstIdToUpdate.Add(orderFieldNoBlock, item);

												// Besides whole assignment, only this unblocked
												// branch queues its nesting for recomputation.
												nestingsId.Add(field.NestingId);
											}
										}
									}

									// The order line is kept whether or not stock matched.
									orderDetailsForUpdateSupplier.Add(item);

									//Keep Ids of enquiry already added to nesting or booking
									detailIds.Add(detail.Id);

									// Ends the scan of responses; the check on match below also
									// ends the scan of details.
									break;
								}
							}
						}

						if (match)
						{
							break;
						}
					}

					// A response id absent from every detail of this enquiry aborts the call.
					if (!match)
					{
						throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataNotFound, $"The enquiry detail linked to IdRequest {responseId} was not found! {Environment.NewLine}Enquiry with id {priceEnquirySupplier.PriceEnquiryId}.");
					}
				}

				// Each order's details are saved separately, and the returned list feeds the stock
				// linking below.
				orderDetails.AddRange(orderService.Value.SaveOrderDetails(
					priceEnquiry.CompanyId,
					newOrder.Id,
					orderDetailsForUpdateSupplier,
					false));
			}

			// A fetched record whose OriginId parses as a purchase request detail id is dropped
			// when orders cover exactly its quantity, no project row has zero quantity, and it is
			// queued for update.
			foreach (var nstCurrent in stockList)
			{
				if (nstCurrent.OriginId.ToInt32Nullable() is int pudId)
				{
					// E.g. saved details of 2 and 3 for detail 40 against a record of 5 sum to 5,
					// so the record is dropped.
					var orderedPuds = orderDetails.Where(odt => odt.PurchaseRequestDetailId == pudId).ToList();

					var detail = priceEnquiries
						.SelectMany(pen => pen.Details ?? new List<PriceEnquiryDetailDto>())
						.FirstOrDefault(pend => pend.PurchaseRequestDetailId == pudId);

					var isPlate = detail?.StockArticle?.Profile?.IsPlate == true;

					// This compares references, not content.
					var itemsExists = nstListToUpdate.Any(nst => nst == nstCurrent);

					if (orderedPuds.Any())
					{
						var totalQtyOrdered = orderedPuds.Sum(odt => odt.Quantity);
						if (totalQtyOrdered == nstCurrent.Quantity)
						{
							if (orderedPuds.Any(odt => odt.OrderDetailProjects.Any(odp => odp.Quantity == 0)) == false)
							{
								if (itemsExists == true)
								{
									//The new order has the same quantity of ordered pud quantity
									//Delete neststk at nestingId = field.Id, LockFlag = 0
									nstListUpdated.Remove(nstCurrent);
									nstListToUpdate.Remove(nstCurrent);
									// Only stored records can be deleted; an unsaved one is just
									// dequeued.
									if (nstCurrent.Id > 0)
									{
										nstIdsToDelete.Add(nstCurrent.Id);
									}
									// The other queued records of the same nesting are released.
									foreach (var field in nstListToUpdate.Where(nst => nst.NestingId == nstCurrent.NestingId))
									{
										field.LockFlag = NestingStockLock.Free;
									}
								}
							}
						}
					}
				}
			}

			// Runs after the cleanup, so the records removed there are not turned into merge
			// results; each remaining split source gets its quantity reset to its bar count.
			foreach (var field in nstListUpdated)
			{
				field.LockFlag = NestingStockLock.MergeResult;
				field.OriginId = null;
				field.Quantity = field.BarsQuantity;
			}

			//Update neststk
			if (nstListToUpdate != null)
			{
				if (nstListToUpdate.Any())
				{
					foreach (var nstCurrent in nstListToUpdate)
					{
						// A clone takes the first project Id of its own order detail and the
						// OrderDetailProject type; continue skips the booking fallback.
						if (nstListByNstIdToUpdate.TryGetValue(nstCurrent, out var orderDetailToCreate))
						{
							// This compares references, so linking happens only when the saved
							// list holds that same instance.
							var orderDetailCreated = orderDetails.FirstOrDefault(odt => odt == orderDetailToCreate);
							if (orderDetailCreated != null)
							{
								var orderDetailProject = orderDetailCreated.OrderDetailProjects?.FirstOrDefault();
								if (orderDetailProject != null)
								{
									nstCurrent.OriginId = orderDetailProject.Id.ToString();
									nstCurrent.StockType = StockType.OrderDetailProject;
									continue;
								}
							}
						}

						// A booking record with a numeric OriginId is linked through the first
						// saved detail for that purchase request detail.
						if (nstCurrent.StockType == StockType.Booking)
						{
							if (nstCurrent.OriginId.ToInt32Nullable() is int pudId)
							{
								var orderDetail = orderDetails.FirstOrDefault(odt => odt.PurchaseRequestDetailId == pudId);
								if (orderDetail != null)
								{
									var orderDetailProject = orderDetail.OrderDetailProjects?.FirstOrDefault();
									if (orderDetailProject != null)
									{
										nstCurrent.OriginId = orderDetailProject.Id.ToString();
										nstCurrent.StockType = StockType.OrderDetailProject;
									}
								}
							}
						}
					}
				}
			}

			//Update Neststk
			if (nstListToUpdate != null)
			{
				if (nstListToUpdate.Any())
				{
					// All changed and new stock is saved in one call, before bars are moved onto
					// it.
					nestingStockService.Value.SaveNestingStockListPOCO(nstListToUpdate);
				}
			}

			//Move the bars of the stock to delete onto the stock of the same nesting
			foreach (var nstIdToDelete in nstIdsToDelete)
			{
				// The source is looked up in the fetched list because it was dequeued during the
				// cleanup.
				var nstSource = stockList.FirstOrDefault(nst => nst.Id == nstIdToDelete);
				if (nstSource != null)
				{
					// Only the bars of that nesting that point at the source record are taken, in
					// bar number order.
					var bars = nestingService.Value.GetNestingBarsByNesIds(new List<int> { nstSource.NestingId }, false)?.Where(nestBar => nestBar.NestDorrevikId == nstSource.Id)
						.OrderBy(nestBar => nestBar.BarNumber)
						.ToList();
					// Bars go to the queued records of the same nesting in queue order, each up to
					// its quantity.
					var targetStocks = nstListToUpdate.Where(nst => nst.NestingId == nstSource.NestingId).ToList();

					int stockIndex = 0;
					int stockRemainingQuantity = targetStocks.FirstOrDefault()?.Quantity ?? 0;
					// Clones are numbered after the highest existing bar number.
					int maxBarNumber = bars != null && bars.Any() ? bars.Max(nestBar => nestBar.BarNumber) : 0;

					if (bars != null && bars.Any() && targetStocks.Any())
					{
						foreach (var bar in bars)
						{
							int barRemainingQuantity = bar.Quantity ?? 0;
							bool isFirstPart = true;

							// Greedy fill, e.g. bars 1 and 2 of quantities 4 and 3 with targets of
							// 5 and 2: bar 1 gives 4 to the first target, bar 2 keeps 1 there, and
							// a clone numbered 3 takes 2 for the second target; the loop stops
							// when the targets are used up.
							while (barRemainingQuantity > 0 && stockIndex < targetStocks.Count)
							{
								if (stockRemainingQuantity <= 0)
								{
									stockIndex++;
									stockRemainingQuantity = stockIndex < targetStocks.Count ? (targetStocks[stockIndex].Quantity ?? 0) : 0;
									continue;
								}

								int quantityToAssign = Math.Min(barRemainingQuantity, stockRemainingQuantity);

								INestBarDto targetBar;
								if (isFirstPart)
								{
									targetBar = bar;
									isFirstPart = false;
								}
								else
								{
									targetBar = bar.Clone() as INestBarDto;
									targetBar.Id = 0;
									targetBar.BarNumber = ++maxBarNumber;
								}

								targetBar.Quantity = quantityToAssign;
								targetBar.NestDorrevikId = targetStocks[stockIndex].Id;

								// The first part of each bar is updated in place; any later part
								// becomes a new bar.
								if (targetBar.Id > 0)
								{
									nestingService.Value.UpdateNestingBars(new List<INestBarDto> { targetBar });
								}
								else
								{
									var createdBar = nestingService.Value.CreateNestingBar(targetBar);
									// Items are read from the original bar and copied onto the new
									// bar with reset Ids.
									var items = nestingService.Value.GetNestingItemsByBarIds(new List<int> { bar.Id });
									if (items != null && items.Any())
									{
										var newItems = items.Select(nestItem =>
										{
											nestItem.Id = 0;
											nestItem.BarId = createdBar.Id;
											return nestItem;
										}).ToList();
										nestingService.Value.CreateNestingItems(newItems, new List<int> { bar.NestingId });
									}
								}

								barRemainingQuantity -= quantityToAssign;
								stockRemainingQuantity -= quantityToAssign;
							}
						}
					}
				}
			}

			// Deletion comes after the bars are moved, so bars are repointed before their stock is
			// removed.
			if (nstIdsToDelete.Any())
			{
				nestingStockService.Value.DeleteNestingStockByIds(nstIdsToDelete);
			}

			if (sourceNstIds != null)
			{
				if (sourceNstIds.Any())
				{
					// Whole-assigned nestings keep their stock as it is.
					nestingStockService.Value.SetNestingsStockChangeType(sourceNstIds, ZalneBex.Enums.Nesting.NestingStockChangeType.Keep);
				}
			}

			if (nestingsId != null)
			{
				if (nestingsId.Any())
				{
					// These nestings get their change type recomputed from their current stock.
					nestingStockService.Value.SetNestingsStockChangeTypeFromNeststk(nestingsId);
				}
			}

			ClearImportedPriceEnquiryDetails(detailIds);
			// Complete is the last step; any exception before it leaves the scope to roll back on
			// dispose.
			scope.Complete();
		}
	}
}
