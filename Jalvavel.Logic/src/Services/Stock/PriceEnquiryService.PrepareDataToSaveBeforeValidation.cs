/*
 * Checks and prepares price enquiry data for saving, in three steps that work on the same save
 * objects and on a shared manager. Before validation, the header gets its number assigned or
 * checked, the number's uniqueness within the company is enforced, and the contract or project is
 * kept according to the company's stock level management. After validation, the supplier step
 * works out which suppliers to write and which to delete, and stores both under the enquiry id on
 * the manager. The detail step builds one detail from a purchase request line or from the given
 * data, then queues it, any purchase request update and its article id on the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using ValvoNia.Base.Extensions;
using System.Collections.Concurrent;
using System.Data;
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        /// <summary>
        /// When auto numbering is on, a new enquiry gets a generated number and an updated one must
        /// keep its stored number. When it is off, the caller must supply a non-blank number. After
        /// that, uniqueness and company checks run, and the contract, project and delivery date are
        /// normalized on priceEnquiryToSave.
        /// </summary>
        private void PrepareDataToSaveBeforeValidation(IPriceEnquirySaveDto priceEnquiryToPrepare, IPriceEnquirySave priceEnquiryToSave, IPriceEnquiryDto existingPriceEnquiry, int companyId, bool hasAutoNumber, bool isImportProcess)
        {
            // Validation
            if (hasAutoNumber == true)
            {
                // An Id of zero or less marks an enquiry that has not been stored yet.
                if (priceEnquiryToSave.Id <= 0) // In Save Mode
                {
                    // An import that already carries a number keeps it. In every other case the
                    // generated number replaces any supplied one, so a non-import save sent with
                    // Number "A1" still gets a new number.
                    if (isImportProcess == false || string.IsNullOrWhiteSpace(priceEnquiryToSave.Number) == true)
                    {
                        priceEnquiryToSave.Number = GetPriceEnquiryAutoNumber(priceEnquiryToSave.CompanyId, DateTime.Now.RemoveMs());
                        if (string.IsNullOrWhiteSpace(priceEnquiryToSave.Number))
                        {
                            // This is reached only when generation returned a blank number, so the
                            // appended text is blank.
                            throw new LogicException(ZalneBex.Enums.ErrorCode.None, null, Resources.Strings.CannotComputePriceEnquiryNumberLog + priceEnquiryToSave.Number);
                        }
                    }
                }
                else // In Update Mode
                {
                    // Update mode needs the stored enquiry, both to report a missing Id and to
                    // compare numbers.
                    if (existingPriceEnquiry == null)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.NotFound, string.Format(Resources.Strings.PriceEnquiryNotFoundLog, priceEnquiryToSave.Id));
                    }

                    // With auto numbering, an existing enquiry's number cannot be changed.
                    if (priceEnquiryToSave.Number != existingPriceEnquiry.Number)
                    {
                        throw new LogicException(ErrorCode.ForbiddenModification, null, string.Format(Resources.Strings.PriceEnquiryAlreadySameNumberLog, Environment.NewLine, priceEnquiryToSave.Id));
                    }
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(priceEnquiryToSave.Number) == true)
                {
                    throw new LogicException(ZalneBex.Enums.ErrorCode.NullValueError, null, Resources.Strings.EmptyPriceEnquiryNumberLog);
                }
            }

            // The check runs for new enquiries, or when the number differs from the stored one.
            // With no stored enquiry the right side is null, so any non-null number counts as
            // different. It reads the company and number from priceEnquiryToPrepare, not from
            // priceEnquiryToSave.
            if (priceEnquiryToPrepare.Id <= 0 || priceEnquiryToPrepare.Number != existingPriceEnquiry?.Number)
            {
                // Any enquiry found with this number in the company rejects the save, so reusing a
                // number is refused.
                if (GetPriceEnquiryByNumber(priceEnquiryToPrepare.CompanyId, priceEnquiryToPrepare.Number) != null)
                {
                    throw new LogicException(ErrorCode.PriceEnquiryNumberAlreadyExists, null, Resources.Strings.PriceEnquiryAlreadySameNumberLog + priceEnquiryToPrepare.Number);
                }
            }

            // An existing enquiry cannot be moved to another company.
            if (existingPriceEnquiry != null && priceEnquiryToSave.CompanyId != existingPriceEnquiry.CompanyId)
            {
                throw new LogicException(ErrorCode.ForbiddenModification, null, string.Format(Resources.Strings.PriceEnquiryAlreadySameNumberLog, Environment.NewLine, priceEnquiryToSave.Id));
            }

            // Process
            var levelManagement = SpConfiguration.Value.GetCompanyConfiguration(companyId).LevelManagement;

            // Site level requires a contract and drops any project. Project level requires a
            // project and drops the contract. Other levels leave both untouched.
            if (levelManagement == StockLevelManagement.Site)
            {
                if (priceEnquiryToSave.ContractId <= 0)
                {
                    throw new LogicException(ErrorCode.NullValueError, null, Resources.Strings.MissingContractLog);
                }

                if (priceEnquiryToSave.ProjectId != null)
                {
                    priceEnquiryToSave.ProjectId = null;
                }
            }
            else if (levelManagement == StockLevelManagement.Project)
            {
                if (priceEnquiryToSave.ProjectId <= 0)
                {
                    throw new LogicException(ErrorCode.NullValueError, null, Resources.Strings.MissingProjectLog);
                }

                priceEnquiryToSave.ContractId = null;
            }

            if (priceEnquiryToSave.DeliveryDate != null)
            {
                // The delivery date is stored without milliseconds.
                priceEnquiryToSave.DeliveryDate = priceEnquiryToSave.DeliveryDate.Value.RemoveMs();
            }
        }

        /// <summary>
        /// Compares the requested suppliers with the stored ones and stores the lists to write and
        /// delete under priceEnquiryToSave.Id on the manager.
        /// </summary>
        private void PrepareSuppliersDataToSaveAfterValidation(IPriceEnquiryManager priceEnquiryManager, IPriceEnquirySaveDto priceEnquiryToPrepare, IPriceEnquirySave priceEnquiryToSave, IPriceEnquiryDto existingPriceEnquiry)
        {
            // Update price enquiry suppliers property of PriceEnquiryManager
            List<IPriceEnquirySupplier> priceEnquirySupplierList = new List<IPriceEnquirySupplier>();
            HashSet<int> supplierIdsToDeleteHashSet = new HashSet<int>();
            // This is true only when a stored enquiry exists and has at least one supplier.
            var existingPriceEnquirySuppliers = existingPriceEnquiry?.Suppliers?.Any() ?? false;

            IEnumerable<IPriceEnquirySupplierDto> priceEnquirySuppliersToSave = priceEnquiryToPrepare.Suppliers;

            // Full supplier entries take priority. Only when they are absent are bare SupplierIds
            // turned into entries with no SupplierReference.
            if (priceEnquirySuppliersToSave == null && priceEnquiryToPrepare.SupplierIds != null)
            {
                // Select is deferred, so these entries are rebuilt each time the sequence is
                // enumerated below.
                priceEnquirySuppliersToSave = priceEnquiryToPrepare.SupplierIds.Select((int supplierId) =>
                    new PriceEnquirySupplierDto
                    {
                        SupplierId = supplierId
                    }
                );
            }


            // An empty list counts as no suppliers, which leads to every stored supplier being
            // deleted.
            var hasSuppliers = priceEnquirySuppliersToSave != null ? priceEnquirySuppliersToSave.Any() : false;

            if (existingPriceEnquirySuppliers)
            {
                if (hasSuppliers)
                {
                    // Stored suppliers missing from the request are marked for deletion. For
                    // example, stored {1,2,3} and requested {2,4} gives deletions {1,3}.
                    foreach(var supplier in existingPriceEnquiry.Suppliers)
                    {
                        if (priceEnquirySuppliersToSave.Any((IPriceEnquirySupplierDto item) => item.SupplierId == supplier.SupplierId) == false)
                        {
                            supplierIdsToDeleteHashSet.Add(supplier.SupplierId);
                        }
                    }
                }
                else
                {
                    // No requested suppliers means every stored supplier id is deleted.
                    supplierIdsToDeleteHashSet = existingPriceEnquiry.Suppliers.Select((PriceEnquirySupplierDto sup) => sup.SupplierId).ToHashSet();
                }
            }


            if (hasSuppliers)
            {
                // Every requested supplier is written, including ones already stored, so in the
                // example both 2 and 4 are written.
                foreach(var supplier in priceEnquirySuppliersToSave)
                {
                    priceEnquirySupplierList.Add(new PriceEnquirySupplier
                    {
                        PriceEnquiryId = priceEnquiryToSave.Id,
                        SupplierId = supplier.SupplierId,
                        SupplierReference = supplier.SupplierReference
                    });
                }
            }

            // Nothing is recorded when there is nothing to write and nothing to delete.
            if (priceEnquirySupplierList.Any() || supplierIdsToDeleteHashSet.Any())
            {
                priceEnquiryManager.PriceEnquirySuppliers.Add(priceEnquiryToSave.Id, new System.ValueTuple<List<IPriceEnquirySupplier>, HashSet<int>>(priceEnquirySupplierList, supplierIdsToDeleteHashSet));
            }
        }


        /// <summary>
        /// Builds one detail in WIP status and queues it for creation. When it comes from a
        /// purchase request line, the line's article and sizes are used, and the line is also
        /// queued for update.
        /// </summary>
        private void PrepareDetailsDataToSaveAfterValidation(IPriceEnquiryManager priceEnquiryManager, IPriceEnquiryDetailSaveDto detailToPrepare, IPriceEnquiryDto existingPriceEnquiry)
        {
            IPriceEnquiryDetailSave priceEnquiryDetailToSave = null;

            // Only a positive purchase request detail id takes the linked path. Null or zero goes
            // to the else branch.
            if (detailToPrepare.PurchaseRequestDetailId != null && detailToPrepare.PurchaseRequestDetailId > 0)
            {
                var purchaseRequestDetailId = detailToPrepare.PurchaseRequestDetailId.Value;
                // The second tuple item is the purchase request line. It is null when the line no
                // longer exists.
                var purchaseRequest = GetPurchaseDemandFromRequestDetailId(purchaseRequestDetailId).Item2;

                if (purchaseRequest == null) // Case : The purchaseRequestDetail has been removed since the price enquiry creation.
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.NotFound, string.Format(Resources.Strings.PurchaseRequestDetailIdNotFoundLog, detailToPrepare.PurchaseRequestDetailId));
                }

                // Only lines whose production change is NewPurchaseRequest may feed a price
                // enquiry.
                if (purchaseRequest.ProductionChange != PurchaseRequestDetailProductionChange.NewPurchaseRequest) // When creating a price enquiry, the production changes can only be NewPurchaseRequest, otherwise we shouldn't create it.
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.PurchaseRequestBadProductionChangeToCreatePriceEnquiry, string.Format(Resources.Strings.PurchaseRequestBadProductionChangeToCreatePriceEnquiryLog, purchaseRequest.ProductionChange));
                }

                // The article always comes from the purchase request line, and a missing article
                // throws. Quantity, length and width fall back to the line's values when the given
                // value is not positive. For example, Quantity 0 with a line quantity of 5 gives
                // 5.
                priceEnquiryDetailToSave = new PriceEnquiryDetailSave
                {
                    Id = detailToPrepare.Id,
                    PriceEnquiryId = detailToPrepare.PriceEnquiryId,
                    Index = detailToPrepare.Index,
                    PurchaseRequestDetailId = detailToPrepare.PurchaseRequestDetailId,
                    StockArticleId = purchaseRequest.StockArticleId ?? throw new LogicException(ErrorCode.NullValueError, null, string.Format(Resources.Strings.StockArticleIdMandatoryForPurchaseRequestDetailLog, detailToPrepare.PurchaseRequestDetailId)),
                    Comment = detailToPrepare.Comment,
                    Quantity = detailToPrepare.Quantity > 0 ? detailToPrepare.Quantity : purchaseRequest.Quantity,
                    Length = detailToPrepare.Length > 0 ? detailToPrepare.Length : purchaseRequest.Length,
                    Width = detailToPrepare.Width > 0 ? detailToPrepare.Width : purchaseRequest.Width
                };

                // A line already tied to a price enquiry detail is not linked again: the new
                // detail is kept, but without the link.
                if (purchaseRequest.PriceEnquiryDetail != null)
                {
                    priceEnquiryDetailToSave.PurchaseRequestDetailId = null;
                }
                else
                {
                    // A line not yet linked is marked with ImportStatus.Success, mapped and queued
                    // for update on the manager.
                    purchaseRequest.ImportStatus = ImportStatus.Success;

                    var purchaseRequestToSave = PurchaseRequestMapper.ToSave(purchaseRequest);
                    priceEnquiryManager.PurchaseRequestDetailToUpdateList.Add(purchaseRequestToSave);
                }
            }
            else
            {
                // Details without a purchase request line are taken as given, with the link
                // cleared.
                priceEnquiryDetailToSave = detailToPrepare.ToSavePoco();
                priceEnquiryDetailToSave.PurchaseRequestDetailId = null;
            }

            // Status and production change are forced to WIP and None, whatever the input carried.
            priceEnquiryDetailToSave.Status = PriceEnquiryDetailStatus.Wip;

            priceEnquiryDetailToSave.ProductionChange = PriceEnquiryDetailProductionChange.None;
            // Update article expected price property
            UpdateStockArticleExpectedPrice(priceEnquiryDetailToSave);

            // The stored enquiry's in-memory details get the new detail appended, with the list
            // created if it is null, so later steps on this object can see it.
            if (existingPriceEnquiry != null)
            {
                if (existingPriceEnquiry.Details == null)
                {
                    existingPriceEnquiry.Details = new List<PriceEnquiryDetailDto>();
                }
                existingPriceEnquiry.Details.Add(priceEnquiryDetailToSave.ToDto() as PriceEnquiryDetailDto);
            }
            // Each prepared detail is queued for creation, even when detailToPrepare carried an
            // Id.
            priceEnquiryManager.PriceEnquiryDetailToCreateList.Add(priceEnquiryDetailToSave);
            // The article id is recorded only when it is positive.
            if (priceEnquiryDetailToSave.StockArticleId > 0)
            {
                priceEnquiryManager.UsedStockArticleIdList.Add(priceEnquiryDetailToSave.StockArticleId);
            }
        }
    }
}
