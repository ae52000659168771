/*
 * Saves the stock entries of one nesting. The method checks the input and resets the working
 * fields of this partial class, then reads the company configuration and resolves stock articles
 * that have no positive id. It then loads everything the save touches: the nesting stocks and bars
 * of this nesting and of any other nesting the entries name, the related order details and order
 * detail projects, and the related bookings. Once loaded, it runs a fixed series of parameterless
 * Process steps inside one transaction scope. Those steps work from the fields set here, so the
 * loading must come first. The two smaller methods pass deletes to nestingRepository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock;
using ZalneBex;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using ZalneBex.Enums.Stock;
using System.Data;
using ValvoNia.Base.Attributes;
using Jalvavel.Logic.Repositories.Stock;
using System.Transactions;

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        /// <summary>
        /// The transactionToken goes to GetTransactionScope, and null is the default. A null DTO or
        /// a null NestingStockDtoList throws before any field changes. On success the method
        /// returns a new, empty NestingStockDtoList, not the saved entries.
        /// </summary>
        public INestingStockDtoList SaveNestingStockList(NestingNestingStockDto nestingNestingStockDto, byte[] transactionToken = null)
        {
            #region Local functions

            void ProcessNestingStockListOffcut()
            {
            }
            #endregion

            // DeletedNestingStockDtoList may be null; the production id collection below treats
            // null as empty.
            if (nestingNestingStockDto == null || nestingNestingStockDto.NestingStockDtoList == null) { throw new ArgumentNullException("<unreadable>"); }
            // Kept in a field because the Process steps below take no arguments.
            this.nestingNestingStockDto = nestingNestingStockDto;
        
            // When any entry carries a StockArticle, entries whose article Id is exactly 0 are
            // dropped. The resolution loop below then only meets negative ids. For example, with
            // article Ids 0, -1 and 5, the 0 entry is removed, -1 is resolved and 5 is left
            // unchanged.
            if (nestingNestingStockDto.NestingStockDtoList.Any(nst => nst.StockArticle != null || (nst.StockArticle?.Id > 0)))
            {
                Log.WriteLog(LogEventType.LogPerformance, "<unreadable>");
                nestingNestingStockDto.NestingStockDtoList.RemoveAll(nst => nst.StockArticle != null && nst.StockArticle.Id == 0);
            }

            updateODP = false;

            // Both parameters must be loaded before LevelManagement is read. If
            // SpConfiguration.Value is null, the whole chain is skipped.
            SpConfiguration.Value?.GetCompanyConfiguration(nestingNestingStockDto.CompanyId).LoadParameters(ParameterType.AutomaticProductionAcceptance, ParameterType.LevelManagement);
            // If the configuration or the value is missing, the level defaults to Project, so
            // isStockLevelContract is then false.
            var stockLevelManagement = SpConfiguration.Value?.GetCompanyConfiguration(nestingNestingStockDto.CompanyId)?.LevelManagement ?? StockLevelManagement.Project;
            isStockLevelContract = stockLevelManagement == StockLevelManagement.Contract;
            stockAutomaticComment = SpConfiguration.Value?.GetCompanyConfiguration(nestingNestingStockDto.CompanyId)?.StockAutomaticComment;

            // All working fields are reset so nothing carries over from an earlier call. Lists
            // stay null until they are loaded below. Delete and update sets start empty, and the
            // three insert keys start at -1.
            nstToSaveList = default(List<INeststk>);
            nstOtherNestingList = default(List<INeststk>);
            barToSaveList = default(List<INestBar>);
            barOtherNestingList = default(List<INestBar>);
            odtListDto = default(List<IOrderDetailDto>);
            odtOtherNestingList = default(List<IOrderDetail>);
            odpToSaveList = default(OrderDetailProjectList);
            odpOtherNestingList = default(OrderDetailProjectList);
            updateBOO = default(bool);
            booToSaveList = default(List<IBooking>);
            booToDeleteList = new HashSet<int>();
            updateNST = default(bool);
            nstToDeleteList = new HashSet<int>();
            updateBAR = default(bool);
            nesToUpdateList = new HashSet<int>();
            lockToAddList = new List<(string lockKey, string lockValue)>();
            nstInsertKey = -1;
            odpInsertKey = -1;
            booInsertKey = -1;
            // The manager starts with empty id sets and lists, which the later steps fill.
            nestingStockManager = new NestingStockManager
                                      {
                                          OrderToSetProductionChangeList = new HashSet<int>(),
                                          OrderDetailToSetProductionReducedList = new HashSet<int>(),
                                          OrderDetailToSetProductionIncreasedList = new HashSet<int>(),
                                          OrderDetailToSetProductionDeletedList = new HashSet<int>(),
                                          
                                          OrderDetailProjectToDeleteList = new HashSet<int>(),
                                          
                                          PurchaseRequestToSetProductionChangeList = new HashSet<int>(),
                                          PurchaseRequestToReleaseFromNestingList = new HashSet<int>(),
                                          PurchaseRequestDetailToUpdateKeyList = new PurchaseRequestDetailSaveKeyList(),

                                          PriceEnquiryToSetProductionChangeList = new HashSet<int>(),
                                          PriceEnquiryDetailToSetProductionChangedList = new HashSet<int>(),
                                          PriceEnquiryDetailToSetProductionDeletedList = new HashSet<int>(),
                                          PriceEnquiryDetailToUpdateList = new List<IPriceEnquiryDetail>()
                                      };

            // With System.Transactions, disposing a scope without Complete rolls it back. An
            // exception in any later step therefore undoes the work done in this scope.
            using var transactionScope = GetTransactionScope(transactionToken);
            
            #region Bringing data in first nesting order to same article if inventory management has no rights
            
            foreach (var nDto in nestingNestingStockDto.NestingStockDtoList)
            {
                if (nDto.StockArticle != null && nDto.StockArticle.Id <= 0)
                {
                    // If the lookup returns null, the entry keeps its unresolved article.
                    var sa = stockManagementService.Value.GetOrCreateStockArticle(nDto.StockArticle);
                    if (sa != null)
                    {
                        // The entry is rewritten when the resolved id differs from its stored id
                        // or from its attached article. StockArticleId then always matches the attached article.
                        if (nDto.StockArticleId != sa.Id || nDto.StockArticle.Id != sa.Id)
                        {
                            // The as-cast gives null when sa is not a StockArticleDto, while
                            // StockArticleId still takes sa.Id.
                            nDto.StockArticle = sa as StockArticleDto;
                            nDto.StockArticleId = sa.Id;
                        }
                    }
                }
            }
            #endregion
            
            // A null result becomes an empty list, so the LINQ filters below never see null. The
            // nesting id is passed with fabjobId -1.
            nstToSaveList = GetNestingStocksPOCO(nestingNestingStockDto.CompanyId, fabjobId: -1, nestingNestingStockDto.Id) ?? new List<INeststk>();
            barToSaveList = nestingService.Value.GetNestingBarsByNesIdsPOCO(new List<int> { nestingNestingStockDto.Id }, true) ?? new List<INestBar>();
            // Gives distinct ids of other nestings, read with ToInt32 and a default of 0; values
            // of 0 or less are ignored. For example, "12", "12", null and "0" give {12}.
            var otherNestingIds = nestingNestingStockDto.NestingStockDtoList.Where(nst => ObjectExtensions.ToInt32(nst.OtherNestingId, 0) > 0)
                .Select(nst => ObjectExtensions.ToInt32(nst.OtherNestingId, 0)).ToHashSet();
            // If no other nesting is named, the four other-nesting lists stay null.
            if (otherNestingIds.Any())
            {
                nstOtherNestingList = GetNestingStocksForOtherNestingPOCO(otherNestingIds);
                barOtherNestingList = nestingService.Value.GetNestingBarsByNesIdsPOCO(otherNestingIds, true);
                odtOtherNestingList = orderService.Value.GetOrderDetailsByNestingIdsPOCO(otherNestingIds);
                odpOtherNestingList = orderService.Value.GetOrderDetailProjectsByNestingIdsPOCO(otherNestingIds); 
            }
            // Production order detail ids come from three places: incoming entries by
            // SourceOrderDetailId, saved entries by OriginId, and deleted entries by
            // SourceOrderDetailId. ToHashSet below removes duplicates.
            var productionOrderDetailIds = nestingNestingStockDto.NestingStockDtoList.Where(nst => nst.StockType == StockType.Production).Select(nst => nst.SourceOrderDetailId).ToList();
            productionOrderDetailIds.AddRange(nstToSaveList.Where(nst => nst.StockType == StockType.Production).Select(nst => ObjectExtensions.ToInt32(nst.OriginId, 0)));
            productionOrderDetailIds.AddRange(nestingNestingStockDto.DeletedNestingStockDtoList?.Where(nst => nst.StockType == StockType.Production).Select(nst => nst.SourceOrderDetailId) ?? Enumerable.Empty<int>());

            odpToSaveList = orderService.Value.GetOrderDetailProjectsForNestingByIdsPOCO(productionOrderDetailIds.ToHashSet()) ?? new OrderDetailProjectList();

            // The order details to load cover the loaded projects, the incoming production sources
            // and the saved Commande entries' sources.
            var odpOrderDetailIds = odpToSaveList.Select(odp => odp.OrderDetailId).ToList();
            odpOrderDetailIds.AddRange(nestingNestingStockDto.NestingStockDtoList.Where(nst => nst.StockType == StockType.Production).Select(nst => nst.SourceOrderDetailId));
            odpOrderDetailIds.AddRange(nstToSaveList.Where(nst => nst.StockType == StockType.Commande).Select(nst => nst.SourceOrderDetailId));
            odtListDto = orderService.Value.GetOrderDetailList(odpOrderDetailIds.ToHashSet());
            
            // OriginId values above 0 of Parent and Chute_stock entries, from both the incoming
            // and the saved lists, are collected as booking ids. The lambda below applies the same
            // filter to the saved list.
            var nstToOdpIds = nestingNestingStockDto.NestingStockDtoList.Where(nst => ObjectExtensions.ToInt32(nst.OriginId, 0) > 0 && (nst.StockType == StockType.Parent || nst.StockType == StockType.Chute_stock)).Select(nst => ObjectExtensions.ToInt32(nst.OriginId, 0)).ToList();
            nstToOdpIds.AddRange(nstToSaveList.Where(nst =>
                {
                    if (ObjectExtensions.ToInt32(nst.OriginId, 0) > 0)
                    {
                        switch (nst.StockType)
                        {
                            case StockType.Parent:
                            case StockType.Chute_stock:
                                return true;
                            default:
                                return false;
                        }
                    }

                    return false;
                })
                .Select(nst => ObjectExtensions.ToInt32(nst.OriginId, 0)));
            
            
            // Bookings found for this nesting are added by Id. The combined set is then loaded as
            // full booking POCOs.
            var bookingList = bookingService.Value.GetBookingsAndEquivalentsByNestingId(nestingNestingStockDto.Id, nstToOdpIds.ToHashSet());
            if (bookingList != null && bookingList.Count > 0)
                nstToOdpIds.AddRange(bookingList.Select(bkg => bkg.Id));
            booToSaveList = bookingService.Value.GetBookingByIdsPOCO(nstToOdpIds.ToHashSet());
            // The steps run in this order, with ProcessDataBaseChanges last before the scope is
            // completed. ProcessNestingStockListOffcut is the empty local function declared above.
            ProcessIncomingStock();
            ProcessReleasedStock();
            ProcessUsedAndBookedExisting();
            ProcessBookings();
            ProcessBarsToDeleteBars();
            ProcessExistingBars();
            ProcessNestingStockListOffcut();
            ProcessDataBaseChanges();
            transactionScope.Complete();
            return new NestingStockDtoList();
        }

        /// <summary>
        /// A default TransactionScope joins an ambient transaction if one exists; otherwise it
        /// starts its own.
        /// </summary>
        public void DeleteUnusedNeststk(int nestingId)
        {
            using var transactionScope = new TransactionScope();
            nestingRepository.DeleteUnusedNeststk(nestingId);
            transactionScope.Complete();
        }
        
        /// <summary>
        /// No scope is opened here, so the delete runs in whatever ambient transaction the caller
        /// has.
        /// </summary>
        public void DeleteNestingStockByIds(HashSet<int> nestDorrevikIdList)
        {
            nestingRepository.DeleteNestingStockByIds(nestDorrevikIdList);
        }
    }
}
