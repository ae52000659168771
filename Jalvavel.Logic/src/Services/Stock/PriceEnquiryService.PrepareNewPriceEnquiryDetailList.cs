/*
 * Three helpers of the price enquiry service. The first two work on the same manager object: the
 * first reads PriceEnquiryDetailsToDeleteList and fills PurchaseRequestDetailIdToDelete, and the
 * second reads and appends to PriceEnquiryToUpdateKeyList. The second brings each enquiry's
 * production-change flag and status in line with the state of its details. The third imports a
 * supplier's price response from a spreadsheet stream. It saves a non-blank supplier reference on
 * the enquiry, then saves the imported response lines through the price response service.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Logic.Mappers.Stock;
using ZalneBex.Documents;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock;
using Jalvavel.Logic.Services.Stock.IO;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Repositories.Stock;


namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        #region Methods

        /// <summary>
        /// Runs only when the manager's update list is set. For each detail being deleted that came
        /// from a purchase request, the matching purchase request detail is removed from its
        /// in-memory purchase request and queued for deletion.
        /// </summary>
        private void PrepareNewPriceEnquiryDetailList(IPriceEnquiryManager priceEnquiryManager, List<IPriceEnquiryDto> existingPriceEnquiryList)
        {
            if (priceEnquiryManager.PriceEnquiryToUpdateKeyList != null)
            {
                foreach (var exisitingDetailToDelete in priceEnquiryManager.PriceEnquiryDetailsToDeleteList)
                {
                    // PurchaseRequestDetailId is nullable, and a null value fails this comparison,
                    // so unlinked details are skipped.
                    if (exisitingDetailToDelete.PurchaseRequestDetailId > 0)
                    {
                        // Only details flagged AddPriceEnquiryDetailId are unlinked; details with
                        // any other production change leave their purchase request untouched.
                        if (exisitingDetailToDelete.ProductionChange == PriceEnquiryDetailProductionChange.AddPriceEnquiryDetailId)
                        {
                            var (existingPurchaseRequest, pudToDelete) = this.purchaseRequestService.GetPurchaseRequestAndDetailFromPurchaseRequestDetailId(exisitingDetailToDelete.PurchaseRequestDetailId.Value);
                            // A linked id with no matching purchase request detail stops the whole
                            // operation with a business error that names that id.
                            if (pudToDelete == null)
                            {
                                throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.None, string.Format(MultiLanguageResources.UnableToFindThePurchaseRequestDetailWithId, exisitingDetailToDelete.PurchaseRequestDetailId));
                            }
                            // RemoveAll drops every entry with this id from the loaded purchase
                            // request, not just the first one.
                            existingPurchaseRequest.Details.RemoveAll(pud => pud.Id == pudToDelete.Id);
                            priceEnquiryManager.PurchaseRequestDetailIdToDelete.Add(pudToDelete.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads each existing enquiry's update entry from the manager's update list, or maps a new
        /// one when none is listed. The enquiry is queued only if its flag or status actually
        /// changes.
        /// </summary>
        private void UpdateStatusAndProductionChangeForPriceEnquiries(IPriceEnquiryManager priceEnquiryManager, List<IPriceEnquiryDto> existingPriceEnquiryList)
        {
            if (existingPriceEnquiryList?.Any() == true)
            {
                foreach (var existingPriceEnquiry in existingPriceEnquiryList)
                {
                    // Tracks whether the update object came from the manager's list, so an entry
                    // that is already listed is not added a second time.
                    var isAlreadyToUpdate = true;
                    var priceEnquiryUpdate = priceEnquiryManager.PriceEnquiryToUpdateKeyList.FirstOrDefault(pen => pen.Id == existingPriceEnquiry.Id);
                    if (priceEnquiryUpdate == null)
                    {
                        priceEnquiryUpdate = PriceEnquiryMapper.ToSavePoco(existingPriceEnquiry);
                        isAlreadyToUpdate = false;
                    }

                    if (existingPriceEnquiry.Details?.Any() == true)
                    {
                        // Only enquiries flagged HasChanges or still Pending can need a
                        // correction, so all others skip the detail scan.
                        if (priceEnquiryUpdate.ProductionChange == PriceEnquiryProductionChange.HasChanges || priceEnquiryUpdate.Status == PriceEnquiryStatusValue.Pending)
                        {
                            var saveNeeded = false;
                            var hasDetailsWithChanges = false;
                            var hasWaitingDetails = false;

                            // A single pass over the details records whether any detail still has
                            // a production change and whether any detail is not yet Treated.
                            foreach (IPriceEnquiryDetailDto detailToSubcontract in existingPriceEnquiry.Details)
                            {
                                if (detailToSubcontract.ProductionChange != PriceEnquiryDetailProductionChange.NoChange)
                                {
                                    hasDetailsWithChanges = true;
                                }

                                if (detailToSubcontract.Status != PriceEnquiryDetailStatus.Treated)
                                {
                                    hasWaitingDetails = true;
                                }
                            }

                            // Example: the enquiry is flagged HasChanges, but all three of its
                            // details are NoChange, so the flag is reset to NoChange.
                            if (priceEnquiryUpdate.ProductionChange == PriceEnquiryProductionChange.HasChanges && !hasDetailsWithChanges)
                            {
                                priceEnquiryUpdate.ProductionChange = PriceEnquiryProductionChange.NoChange;
                                saveNeeded = true;
                            }

                            // Example: the enquiry is Pending and every detail is Treated, so
                            // nothing is waiting and the status moves to Sent.
                            if (priceEnquiryUpdate.Status == PriceEnquiryStatusValue.Pending && !hasWaitingDetails)
                            {
                                priceEnquiryUpdate.Status = PriceEnquiryStatusValue.Sent;
                                saveNeeded = true;
                            }

                            // A newly mapped entry is queued only when it was modified; entries
                            // taken from the list are changed where they stand.
                            if (saveNeeded && !isAlreadyToUpdate)
                            {
                                priceEnquiryManager.PriceEnquiryToUpdateKeyList.Add(priceEnquiryUpdate);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Import export response

        private void SavePriceResponseFromExcel(IPriceEnquiryDto priceEnquiry, IPriceEnquirySupplierDto priceEnquirySupplier, string fileName, Stream fileContent, Unite displayUnitSystem, List<IPriceResponseDto> responseToSaveList, int supplierId)
        {
            // The file is imported only when the supplier is not on the enquiry, or is on it but
            // not marked for export by mail.
            var existingSupplier = priceEnquiry.Suppliers.FirstOrDefault(sup => sup.SupplierId == supplierId);

            if (existingSupplier == null || existingSupplier.IsToExportAtMail == false)
            {
                // Translated labels for the current language are passed to the importer along with
                // the file extension and the enquiry number.
                List<string> translationList = this.baseInfoService.Value.GetTradList(this.LangNumber, PriceEnquiryExportImport.Translations.GetTranslationKeyList());
                string fileExtension = Path.GetExtension(fileName);

                var importResult = PriceEnquiryExportImport.Import(translationList, fileExtension, fileContent, priceEnquiry.Number);

                // A null import result or a blank supplier reference skips the supplier save step.
                if (string.IsNullOrWhiteSpace(importResult?.SupplierReference) == false)
                {
                    // The new reference is written onto the supplier object passed in, which is
                    // later handed to the response save.
                    priceEnquirySupplier.SupplierReference = importResult.SupplierReference;

                    // The save object carries the enquiry's identity and its full supplier list,
                    // with the supplier ids gathered into a set.
                    var listPriceEnquiryToSave = new List<IPriceEnquirySaveDto>
                    {
                        new PriceEnquirySaveDto
                        {
                            Id = priceEnquiry.Id,
                            CompanyId = priceEnquiry.CompanyId,
                            Number = priceEnquiry.Number,
                            SupplierIds = priceEnquiry.Suppliers.Select(supplier => supplier.SupplierId).ToHashSet(),
                            Suppliers = priceEnquiry.Suppliers.ToList(),
                        }
                    };

                    SavePriceEnquiriesWithSuppliers(listPriceEnquiryToSave, false, true);
                }

                // The response save object is built whether or not a supplier reference was found.
                var priceEnquiriesToSaveList = new List<IPriceEnquiryRespondSaveDto>
                    {
                        new PriceEnquiryRespondSaveDto
                            {
                                PenId = priceEnquiry.Id,
                                CompanyId = priceEnquiry.CompanyId,
                                Number = priceEnquiry.Number,
                                SupplierId = supplierId,
                                SupplierReference = importResult.SupplierReference,
                                DisplayUnitSystem = displayUnitSystem,
                                PriceResponsesList = importResult.Details,
                                ImportationFileName = fileName,
                                ImportationFileData = FileExtensionHelper.GetFileExtensionEncodeInBase64(fileContent)
                            }
                    };

                this.priceResponseService.SaveMultiplePriceResponse(priceEnquiriesToSaveList, priceEnquirySupplier);
            }
        }

        #endregion
    }
}
