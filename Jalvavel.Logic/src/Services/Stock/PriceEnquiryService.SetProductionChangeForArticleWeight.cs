/*
 * Works on price enquiries for stock: it weights price responses from stock unitary weights, loads
 * an enquiry with its details, address and unit settings, exports them to a stream with a
 * generated file name, finds the enquiry an import targets, and works out or applies
 * production-change choices for an enquiry detail. PreparePriceEnquiry must run before
 * ExportPriceEnquiry on the same context, because the export reads the enquiry, details, address
 * and unit parameters that the preparation stores there. The production-change setters change the
 * detail held in the detail context and flag the save context so that it gets saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Services.Stock.IO;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        /// <summary>
        /// Sets each pending response's Weight to its quantity times the unitary weight of its
        /// stock article, rounded to two decimals.
        /// </summary>
        private void SetProductionChangeForArticleWeight(ref PriceEnquiryService.bk context)
        {
            // Returns early on an empty list, so the stock service is never called with nothing to
            // resolve.
            if (!context.responseToComputeWeightList.Any<(IPriceResponseDto, IPriceEnquiryDetailDto)>())
                return;
            List<IStockArticleWeightDto> stockArticleWeightDtoList = StockArticleWeightMapper.ToDto.PriceResponseDtoList(context.responseToComputeWeightList);
            // One batched call fills in the unitary weights on the mapped list. The loop below
            // then looks up each pair's entry in that list instead of querying once per response.
            this.stockManagementService.Value.GetStockArticlesUnitaryWeight(stockArticleWeightDtoList);
            foreach ((IPriceResponseDto priceResponseDto, IPriceEnquiryDetailDto pend) in context.responseToComputeWeightList)
            {
                IStockArticleWeightDto stockArticleWeightDto = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(stockArticleWeightDtoList, (priceResponseDto, pend));
                // When no entry matches, the unitary weight is null. The lifted multiplication
                // then yields null whenever either operand is null, and GetValueOrDefault turns
                // that into a weight of 0.
                double? unitaryWeight = stockArticleWeightDto?.UnitaryWeight;
                double? weight = priceResponseDto.Quantity * unitaryWeight;
                // For example, a quantity of 3 and a unitary weight of 1.2345 give 3.7035, which
                // is stored as 3.7.
                priceResponseDto.Weight = Math.Round(weight.GetValueOrDefault(), 2);
            }
        }
        /// <summary>
        /// Loads everything the export needs into the context and throws if the enquiry or its
        /// details are missing.
        /// </summary>
        private void PreparePriceEnquiry(ref PriceEnquiryService.bo context)
        {
            // The three parameters are loaded here so that the properties read below hold their
            // values.
            SpConfiguration.Value.GeneralConfiguration.LoadParameters(new string[3]
            {
        "DefaultStockUnit",
        "Unit",
        "UseDefaultUnit"
            });
            context.stockDefaultUnitParameter = SpConfiguration.Value.GeneralConfiguration.DefaultStockUnit;
            context.unitParameter = SpConfiguration.Value.GeneralConfiguration.Unit;
            HashSet<int> penIds = new HashSet<int>()
            {
          context.penId
            };
            context.useDefaultUnitParameter = SpConfiguration.Value.GeneralConfiguration.UseDefaultUnit;
            // Only the first enquiry of the result is kept. A null result and an empty list both
            // lead to the exception below.
            context.priceEnquiry = this.GetPriceEnquiriesByIds(penIds, PriceEnquiryExpandMode.General, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None)?.FirstOrDefault<IPriceEnquiryDto>();
            if (context.priceEnquiry == null)
                throw new ArgumentNullException("Stock.ShowError.PriceEnquiryNotExist");
            // The address is optional: a missing one leaves context.address null, and the export
            // reads it only through null-conditional access.
            context.address = this.baseInfoService.Value.GetAddressByCompanyIds(new HashSet<int>()
      {
        context.priceEnquiry.CompanyId
      })?.FirstOrDefault<IAddressDto>();
            context.priceEnquiryDetails = this.GetPriceEnquiryDetailsByPriceEnquiryIds(penIds, PriceEnquiryDetailExpandMode.General, PriceResponseExpandMode.None);
            List<IPriceEnquiryDetailDto> priceEnquiryDetails = context.priceEnquiryDetails;
            // A null detail list and an empty one are treated the same way.
            if (priceEnquiryDetails == null || !priceEnquiryDetails.Any<IPriceEnquiryDetailDto>())
                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.StockPriceEnquiryDetailNotExist, string.Format("Stock.ShowError.PriceEnquiryDetailNotExist", (object)context.penId));
        }
        /// <summary>
        /// Returns the export stream with a file name, or a null name when the export produced no
        /// stream.
        /// </summary>
        private (MemoryStream memoryStream, string fileName) ExportPriceEnquiry(
          ref PriceEnquiryService.bo context)
        {
            HashSet<string> translationKeyList = new HashSet<string>(PriceEnquiryExportImport.Translations.GetTranslationKeyList());
            List<string> tradList = this.baseInfoService.Value.GetTradList(context.langNumber, translationKeyList);
            string fileName = (string)null;
            // When UseDefaultUnit is set, the general Unit parameter is used; otherwise the stock
            // default unit is used.
            Unite unite = context.useDefaultUnitParameter ? context.unitParameter : context.stockDefaultUnitParameter;
            // Null parts concatenate as empty text, so a missing address still produces two line
            // breaks.
            string address = context.address?.Address1 + "\n" + context.address?.ZipCode + "\n" + context.address?.City;
            string email = context.address?.Email;
            MemoryStream memoryStream = PriceEnquiryExportImport.Export(tradList, unite, context.priceEnquiry, address, email, context.priceEnquiryDetails);
            if (memoryStream != null)
            {
                string title = this.tradService.Value.GetTradList(context.langNumber, new HashSet<string>()
        {
          "Stock.Title.ExportPriceEnquiry"
        })?.FirstOrDefault<string>();
                // The name combines the translated title, the enquiry id and the current local
                // time. A missing translation leaves the title null.
                fileName = string.Format(ok.clk(1097), (object)title, (object)context.priceEnquiry.Id, (object)DateTime.Now);
            }
            return (memoryStream, fileName);
        }
        /// <summary>
        /// Finds the enquiry an import will update, loaded with its details and their responses. A
        /// positive penId takes precedence over pendId.
        /// </summary>
        private void PrepareImportPriceEnquiry(ref PriceEnquiryService.bp context)
        {
            // A null penId compares as false here, so .Value is read only when it holds a positive
            // number.
            if (context.penId > 0)
            {
                IPriceEnquiryDto priceEnquiry = this.GetPriceEnquiriesByIds(new HashSet<int>()
                {
                    context.penId.Value
                }, PriceEnquiryExpandMode.PENDs, PriceEnquiryDetailExpandMode.General | PriceEnquiryDetailExpandMode.PRRs, PriceResponseExpandMode.None)?.FirstOrDefault<IPriceEnquiryDto>();
                if (priceEnquiry == null)
                    throw this.GetBusinessErrorLogicException(default(BusinessErrorMessageEnum), string.Format(ok.clk(2987), (object)context.penId.Value));
                context.existingPen = priceEnquiry;
                return;
            }
            // Reached only when penId is null or not positive; the enquiry is then looked up
            // through one of its detail ids.
            if (context.pendId > 0)
            {
                IPriceEnquiryDto priceEnquiry = this.GetPriceEnquiryByPriceEnquiryDetailIds(new HashSet<int>()
                {
                    context.pendId.Value
                }, PriceEnquiryExpandMode.PENDs, PriceEnquiryDetailExpandMode.General | PriceEnquiryDetailExpandMode.PRRs, PriceResponseExpandMode.None)?.FirstOrDefault<IPriceEnquiryDto>();
                if (priceEnquiry == null)
                    throw this.GetBusinessErrorLogicException(default(BusinessErrorMessageEnum), string.Format(ok.clk(2965), (object)context.pendId.Value));
                context.existingPen = priceEnquiry;
                return;
            }
            // Neither id is positive, so there is no enquiry to import into.
            throw new LogicException(ErrorCode.GenericFunctionalError, (string)null, ok.clk(3064));
        }
        /// <summary>
        /// Builds the message and the choices for a detail's production change, and returns them
        /// with the linked purchase request's nesting number and quantities.
        /// </summary>
        internal static (StockProductionChangeMessage message, List<StockProductionChangeChoice> stockProductionChangeChoice, int? previousPurchaseRequestDetailPurchaseRequestNestingNumber, double? previousPurchaseRequestDetailPreviousQuantity, double? previousPurchaseRequestDetailQuantity) CheckStockProductionChange(
          IPriceEnquiryDetailDto existingPend)
        {
            StockProductionChangeMessage productionChangeMessage = default(StockProductionChangeMessage);
            List<StockProductionChangeChoice> productionChangeChoiceList = new List<StockProductionChangeChoice>();
            int? nestingNumber = existingPend.PurchaseRequestDetail.PurchaseRequestNestingNumber;
            double? quantity = existingPend.PurchaseRequestDetail?.Quantity;
            double? previousQuantity = existingPend.PurchaseRequestDetail?.PreviousQuantity;
            bool isUrgent = existingPend.ProductionChange == PriceEnquiryDetailProductionChange.Urgent;
            // A null nesting number compares as false, so only a positive number counts as
            // nesting. For example, nesting 2 with Urgent gives UrgentNesting, while no nesting
            // without Urgent leaves the default message.
            if (nestingNumber > 0)
            {
                if (isUrgent)
                    productionChangeMessage = StockProductionChangeMessage.UrgentNesting;
                else
                    productionChangeMessage = StockProductionChangeMessage.Nesting;
            }
            else if (isUrgent)
                productionChangeMessage = StockProductionChangeMessage.Urgent;
            // Exactly two choices are returned: urgent or standard production to match the
            // urgency, followed by Cancel.
            if (isUrgent)
                productionChangeChoiceList.Add(StockProductionChangeChoice.UrgentProduction);
            else
                productionChangeChoiceList.Add(StockProductionChangeChoice.StandardProduction);
            productionChangeChoiceList.Add(StockProductionChangeChoice.Cancel);
            // Tuple order is nesting number, previous quantity, current quantity, matching the
            // element names.
            return (productionChangeMessage, productionChangeChoiceList, nestingNumber, previousQuantity, quantity);
        }
        /// <summary>
        /// Resets the detail's production change to its default value and copies the purchase
        /// request's current quantity onto the detail.
        /// </summary>
        private static void SetProductionChangesNo(
          ref PriceEnquiryService.bq saveContext,
          ref PriceEnquiryService.bs pendContext)
        {
            // Setting this flag marks the altered detail as needing to be saved.
            saveContext.saveNeeded = true;
            pendContext.existingPend.ProductionChange = default(PriceEnquiryDetailProductionChange);
            pendContext.existingPend.Quantity = pendContext.existingPend.PurchaseRequestDetail.Quantity;
        }
        /// <summary>
        /// Same reset as SetProductionChangesNo, except that it copies the purchase request's
        /// previous quantity instead of its current one.
        /// </summary>
        private static void SetProductionChangesYes(
          ref PriceEnquiryService.bq saveContext,
          ref PriceEnquiryService.bs pendContext)
        {
            saveContext.saveNeeded = true;
            pendContext.existingPend.ProductionChange = default(PriceEnquiryDetailProductionChange);
            // A null previous quantity sets the detail's quantity to 0.
            pendContext.existingPend.Quantity = pendContext.existingPend.PurchaseRequestDetail.PreviousQuantity.GetValueOrDefault();
        }
    }
}
