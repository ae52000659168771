/*
 * Validates a batch of price enquiry save records and sorts them into create and update lists on a
 * shared manager before they are saved. Every record's company is checked against the known
 * companies first, so one bad record aborts the call before the manager is touched. Records with a
 * positive Id are then loaded in one lookup, and the records are handled company by company. Each
 * record with no data area is filled in from its stored version, then mapped and queued; suppliers
 * are prepared as well when requested.
 */
using ValvoNia.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PriceEnquiryService : ServiceBase, IPriceEnquiryService
    {
        private void PreparePriceEnquiry(IPriceEnquiryManager priceEnquiryManager, List<IPriceEnquirySaveDto> priceEnquiryToPrepareList, bool isImportProcess, bool saveSuppliers)
        {
            if (priceEnquiryManager == null)
            {
                throw new ArgumentNullException(nameof(priceEnquiryManager));
            }

            if (priceEnquiryToPrepareList == null)
            {
                throw new ArgumentNullException(nameof(priceEnquiryToPrepareList));
            }

            IList<ICompanyDto> companies = this.baseInfoService.Value.GetAllCompanies();

            // A set, so a repeated Id in the input is looked up only once.
            HashSet<int> existingPriceEnquiryIds = new HashSet<int>();
            Dictionary<int, List<IPriceEnquirySaveDto>> priceEnquiryListByCompanyId = new Dictionary<int, List<IPriceEnquirySaveDto>>();

            foreach (IPriceEnquirySaveDto priceEnquiryToPrepare in priceEnquiryToPrepareList)
            {
                // Controllo sul CompanyId

                if (priceEnquiryToPrepare.CompanyId <= 0)
                {
                    throw new LogicException(ErrorCode.ValueMissingForSaveOperation, null, Localization.priceEnquiryCompany, null);
                }

                if (companies.FirstOrDefault(c => c.Id == priceEnquiryToPrepare.CompanyId) == null)
                {
                    throw this.GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidCompanyId, string.Format(Localization.priceEnquiryInvalidCompanyId, priceEnquiryToPrepare.CompanyId));
                }


                // Only positive Ids count as existing records; zero or negative Ids become new
                // enquiries further down.
                if (priceEnquiryToPrepare.Id > 0)
                {
                    existingPriceEnquiryIds.Add(priceEnquiryToPrepare.Id);
                }

                Helper.AddToDictionary(
                    priceEnquiryToPrepare,
                    priceEnquiryListByCompanyId,
                    priceEnquiry => priceEnquiry.CompanyId,
                    priceEnquiry => priceEnquiry
                );
            }

            List<IPriceEnquiryDto> priceEnquiriesByIds = null;

            // When every record is new, the lookup is skipped and the list stays null, which the
            // later null-conditional search relies on.
            if (existingPriceEnquiryIds.Any())
            {
                // Supplier details are expanded only when suppliers will be saved, since they are
                // not used otherwise.
                priceEnquiriesByIds = this.GetPriceEnquiriesByIds(existingPriceEnquiryIds, saveSuppliers ? PriceEnquiryExpandMode.PriceEnquirySuppliers : PriceEnquiryExpandMode.None, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);
            }

            // These assignments replace whatever the manager held from an earlier call, so its
            // lists hold only this batch.
            priceEnquiryManager.PriceEnquiryToCreateKeyList = new PriceEnquirySaveKeyList();
            priceEnquiryManager.PriceEnquiryToUpdateKeyList = new PriceEnquirySaveKeyList();
            priceEnquiryManager.SaveSupplier = saveSuppliers;
            priceEnquiryManager.PriceEnquirySuppliers = new Dictionary<int, (List<IPriceEnquirySupplier> invitedSuppliers, HashSet<int> deletedSupplierIds)>();

            // Passed by ref to every FillDataArea call, so a value set while filling one record
            // carries over to later records and companies.
            PriceEnquiryStamp priceEnquiryMultiAutoNumberStamp = null;
            bool hasAutoNumber;

            foreach (KeyValuePair<int, List<IPriceEnquirySaveDto>> priceEnquiryToPrepareByCompanyId in priceEnquiryListByCompanyId)
            {
                int companyId = priceEnquiryToPrepareByCompanyId.Key;

                hasAutoNumber = false;

                // Both auto-number parameters are loaded for each company before the enquiry one
                // is read.
                SpConfiguration.Value.GetCompanyConfiguration(companyId).LoadParameters(ConfigurationConstants.PriceEnquiryAutoNumber, ConfigurationConstants.PriceResponseAutoNumber);
                hasAutoNumber = !string.IsNullOrWhiteSpace(SpConfiguration.Value.GetCompanyConfiguration(companyId).PriceEnquiryAutoNumber);

                foreach (IPriceEnquirySaveDto priceEnquiryToPrepare in priceEnquiryToPrepareByCompanyId.Value)
                {
                    // A new record with Id 0 finds no match here and gets null, so FillDataArea
                    // sees no stored version.
                    IPriceEnquiryDto existingPriceEnquiry = priceEnquiriesByIds?.FirstOrDefault(pe => pe.Id == priceEnquiryToPrepare.Id);

                    if (priceEnquiryToPrepare.DataArea == null)
                    {
                        this.FillDataArea(priceEnquiryManager, priceEnquiryToPrepare, existingPriceEnquiry, isImportProcess, ref priceEnquiryMultiAutoNumberStamp);
                    }

                    IPriceEnquirySave priceEnquiryToSave = PriceEnquiryMapper.ToSavePoco(priceEnquiryToPrepare);

                    // The mapped record's Id chooses the list; for example, Id 15 goes to updates
                    // and Id 0 goes to creates.
                    if (priceEnquiryToSave.Id > 0)
                    {
                        priceEnquiryManager.PriceEnquiryToUpdateKeyList.Add(priceEnquiryToSave);
                    }
                    else
                    {
                        priceEnquiryManager.PriceEnquiryToCreateKeyList.Add(priceEnquiryToSave);
                    }

                    if (saveSuppliers)
                    {
                        // For a new enquiry this passes an Id of zero or less, because no Id has
                        // been assigned yet.
                        this.PrepareSuppliers(priceEnquiryManager, priceEnquiryToPrepare, priceEnquiryToSave.Id);
                    }
                }
            }
        }
    }
}
