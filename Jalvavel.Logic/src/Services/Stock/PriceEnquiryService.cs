/*
 * Attaches related data to a batch of price enquiry DTOs on demand. The constructor stores a
 * repository and a set of other services, and ExpandPriceEnquiries reads flags from the enquiry
 * expand mode to decide what to load. It fetches details, suppliers and link summaries in one
 * batch call each for all enquiry ids, then hands each enquiry its share by matching ids. The
 * detail and response expand modes are only passed on to the detail lookup.
 */
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock;
internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
{
    private readonly IPriceEnquiryRepository priceEnquiryRepository;
    /// <summary>
    /// Each Lazy wrapper defers creating its service until its Value is first read.
    /// </summary>
    private readonly Lazy<IStockManagementService> stockManagementService;
    private readonly Lazy<IPurchaseRequestService> purchaseRequestService;
    private readonly Lazy<INestingStockService> nestingStockService;
    private readonly Lazy<IBaseInfoService> baseInfoService;
    private readonly Lazy<IOrderService> orderService;
    private readonly Lazy<INestingService> nestingService;
    private readonly Lazy<ITradService> tradService;

    public PriceEnquiryService(
        IPriceEnquiryRepository priceEnquiryRepository, 
        Lazy<IStockManagementService> stockManagementService, 
        Lazy<IPurchaseRequestService> purchaseRequestService,
        Lazy<INestingStockService> nestingStockService,
        Lazy<IBaseInfoService> baseInfoService,
        Lazy<IOrderService> orderService,
        Lazy<INestingService> nestingService,
        Lazy<ITradService> tradService)
    {
        this.priceEnquiryRepository = priceEnquiryRepository;
        this.tradService = tradService;
        this.stockManagementService = stockManagementService;
        this.orderService = orderService;
        this.purchaseRequestService = purchaseRequestService;
        this.nestingService = nestingService;
        this.baseInfoService = baseInfoService;
        this.nestingStockService = nestingStockService;
    }

    private void ExpandPriceEnquiries(
        List<IPriceEnquiryDto> priceEnquiryToExpandList,
        PriceEnquiryExpandMode priceEnquiryExpandMode,
        PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode,
        PriceResponseExpandMode priceResponseExpandMode)
    {
        // None returns before any flag is checked, so the other two modes are ignored.
        if (priceEnquiryExpandMode == PriceEnquiryExpandMode.None)
            return;

        if (priceEnquiryToExpandList == null || !priceEnquiryToExpandList.Any())
            return;

        var expandDetails = priceEnquiryExpandMode.HasFlag(PriceEnquiryExpandMode.Details);
        var expandSuppliers = priceEnquiryExpandMode.HasFlag(PriceEnquiryExpandMode.Suppliers);
        var expandHasDetails = priceEnquiryExpandMode.HasFlag(PriceEnquiryExpandMode.HasDetails);
        var expandHasPriceResponse = priceEnquiryExpandMode.HasFlag(PriceEnquiryExpandMode.HasPriceResponse);

        // The set removes duplicate ids for the batch queries, but every list entry, duplicates
        // included, is still expanded in the loop.
        var priceEnquiryIds = priceEnquiryToExpandList.Select(ord => ord.Id).ToHashSet();

        List<IPriceEnquiryDetailDto> details = null;
        if (expandDetails)
            details = GetPriceEnquiryDetailsByPriceEnquiryIds(priceEnquiryIds, priceEnquiryDetailExpandMode, priceResponseExpandMode);

        List<IPriceEnquirySupplierDto> suppliers = null;
        if (expandSuppliers)
            suppliers = GetSuppliersForPriceEnquiries(priceEnquiryIds, true);

        // Link summaries are loaded when HasDetails is wanted but details are not loaded, or when
        // HasPriceResponse is wanted. For example, HasDetails alone loads links, while Details
        // with HasDetails does not.
        var loadLinks = (expandHasDetails && !expandDetails) || expandHasPriceResponse;

        List<IPriceEnquiryDto> links = null;
        if (loadLinks)
            links = GetPriceEnquiryLinks(priceEnquiryIds);

        var hasDetails = details != null && details.Any();
        var hasSuppliers = suppliers != null && suppliers.Any();
        var hasLinks = links != null && links.Any();

        foreach (var priceEnquiryToExpand in priceEnquiryToExpandList)
        {
            // If the batch returns no details at all, each enquiry keeps whatever Details it
            // already had.
            if (expandDetails && hasDetails)
            {
                // The as cast turns any detail that is not a PriceEnquiryDetailDto into a null
                // entry.
                priceEnquiryToExpand.Details = details
                    .Where(pend => pend.PriceEnquiryId == priceEnquiryToExpand.Id)
                    .Select(pend => pend as PriceEnquiryDetailDto)
                    .ToList();
            }

            if (expandHasDetails && expandDetails)
            {
                var expandedDetails = priceEnquiryToExpand.Details;
                priceEnquiryToExpand.HasDetails = expandedDetails != null && expandedDetails.Any();
            }

            // This runs after the HasDetails set from loaded details, so when links are loaded it
            // replaces that value. An enquiry with no matching link gets false for both flags.
            if (loadLinks && hasLinks)
            {
                var link = links.FirstOrDefault(pe => pe.Id == priceEnquiryToExpand.Id);
                priceEnquiryToExpand.HasDetails = link != null && link.HasDetails;
                priceEnquiryToExpand.HasPriceResponse = link != null && link.HasPriceResponse;
            }

            // As with details, an empty supplier batch leaves each enquiry's Suppliers unchanged.
            if (expandSuppliers && hasSuppliers)
            {
                priceEnquiryToExpand.Suppliers = suppliers
                    .Where(sup => sup.PriceEnquiryId == priceEnquiryToExpand.Id)
                    .Select(sup => sup as PriceEnquirySupplierDto)
                    .ToList();
            }
        }
    }
}
