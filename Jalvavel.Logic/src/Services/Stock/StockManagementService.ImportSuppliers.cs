/*
 * Imports suppliers from an uploaded file and exposes supplier and storage-threshold queries and
 * saves for the stock service. ImportSuppliers parses the file into rows and loads reference data
 * (translated type labels, countries, existing suppliers and optionally companies). It then
 * validates each row in three phases: supplier, address and supplier-address link. Rows that pass
 * are queued on one SupplierManager as updates or creations, and the manager goes to
 * ManageSuppliers in a single call after the loop. The smaller methods pass repository calls
 * through, mapping entities to DTOs where needed, and CreateStorageThresholds saves thresholds and
 * then reads them back.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex.Base;
using ZalneBex.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections;
using System.Transactions;
using Jalvavel.Logic.Services.Stock.IO;
using static Jalvavel.Logic.Services.Stock.IO.SupplierImport;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Services.Base;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockManagementService : ServiceBase, IStockManagementService
    {
        #region Imports

        /// <summary>
        /// Returns one result entry per detected problem plus one BulkReady entry per accepted row.
        /// A failing row is only reported and does not stop the remaining rows. Accepted rows are
        /// saved together at the end.
        /// </summary>
        public List<ISupplierImportResultDto> ImportSuppliers(string fileName, Stream fileContent, ISupplierImportOptionsDto supplierImportOptions) {
            List<ISupplierImportResultDto> results = new List<ISupplierImportResultDto>();

            // The options decide which columns exist and whether addresses are imported, so they
            // are checked before the file is read.
            if (supplierImportOptions == null) {
                throw new LogicException(ErrorCode.MissingParameter, null, null, null);
            }

            List<SupplierImportRow> supplierImportRowList = SupplierImport.Import(fileName, fileContent, supplierImportOptions); // can return null or empty

            // Collects every create and update for the whole file so the repository receives them
            // in one call.
            SupplierManager supplierManager = new SupplierManager();

            // With no rows, no reference data is loaded, ManageSuppliers is not called and the
            // returned list is empty.
            if (supplierImportRowList != null && supplierImportRowList.Any()) {
                Langue langue = SpConfiguration.Value.GeneralConfiguration.MainLanguage;

                // French default labels, kept when the translation lookup does not return exactly
                // two strings.
                string supplierTypeClient = "Client";
                string supplierTypeSubContractor = "Sous-traitant";

                // The two translations are used positionally: the first becomes the client label
                // and the second the sub-contractor label.
                List<string> trads = tradService.Value.GetTradList((int)langue, new HashSet<string>() { supplierTypeClient, supplierTypeSubContractor });
                if (trads != null && trads.Count == 2) {
                    supplierTypeClient = trads[0];
                    supplierTypeSubContractor = trads[1];
                }

                List<ICountryDto> allCountryList = baseInfoService.Value.GetAllCountries();

                // Existing suppliers are used further down to decide, by name, whether a row
                // updates a supplier or creates one.
                List<ISupplierDto> allSupplier = GetAllSuppliers(SupplierExpandMode.Id);

                // Upper-cased names already seen in this file, used to reject a second row with
                // the same supplier name.
                HashSet<string> supplierNameCheck = new HashSet<string>();

                List<ICompanyDto> allCompanyList = new List<ICompanyDto>();

                // Companies are loaded only when a sub-contractor company column is configured.
                // Otherwise the list stays empty, so any non-null company value on a
                // sub-contractor row fails both lookups and is reported as an error.
                if (supplierImportOptions.SupplierSubContractorCompanyIdColumnNumber > 0) {
                    allCompanyList = baseInfoService.Value.GetAllCompanies();
                }

                // New suppliers and addresses get decreasing negative ids (-1, -2, ...) that are
                // distinct within the batch. They let the company link and address link records
                // point at rows created in the same ManageSuppliers call.
                int newId = -1;
                int newIdForAddress = -1;

                bool supplierTypeNotNull = false;

                // Each row uses three flags, hasErrorForSupplier, hasErrorForAddress and the final
                // hasError for the link fields. The row is queued only when all three are false.
                foreach (SupplierImportRow supplierImportRow in supplierImportRowList) {
                    bool hasError = false;
                    bool hasFieldError = false;
                    bool hasErrorForSupplier = false;
                    bool hasErrorForAddress = false;
                    int lineNumber = supplierImportRow.RowIndex + 1;

                    ISupplierSave supplierToCreate = new SupplierSave();

                    #region SUPPLIER

                    // This first HandleString call assigns hasError directly and so starts the
                    // row's supplier error state. Later fields OR their own flag into it, so a
                    // later valid field cannot clear an earlier error.
                    supplierToCreate.Name = HandleString(supplierImportRow.SupplierName, SpTradKey.SupplierName, 31, true, null, results, lineNumber, out hasError);
                    if (!string.IsNullOrEmpty(supplierToCreate.Name)) {
                        // The duplicate check ignores case: "Acme" followed by "ACME" in a later
                        // row flags the later row. Only the first occurrence is remembered.
                        if (supplierNameCheck.Contains(supplierToCreate.Name.ToUpper())) {
                            results.Add(new SupplierImportResultDto() {
                                LineNumber = lineNumber,
                                KeyTrad = SpTradKey.ErrIrt,
                                Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.Row, supplierImportRow.RowIndex, SpTradKey.SupplierName, supplierImportRow.SupplierName)
                            });

                            hasError = true;
                        }
                        else {
                            supplierNameCheck.Add(supplierToCreate.Name.ToUpper());
                        }
                    }

                    supplierToCreate.Description = HandleString(supplierImportRow.SupplierDescription, SpTradKey.Description, 31, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                    supplierToCreate.Comment1 = HandleString(supplierImportRow.SupplierComment1, SpTradKey.Comment1, 31, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                    supplierToCreate.Code = HandleString(supplierImportRow.SupplierCode, SpTradKey.Code, 31, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                    supplierToCreate.Comment2 = HandleString(supplierImportRow.SupplierComment2, SpTradKey.Comment2, 31, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;

                    // When the type column is configured, the cell must equal one of the
                    // translated labels, ignoring case. A null cell gives null from the ?. chain,
                    // matches neither label and is reported. Without the column every supplier is
                    // a client.
                    if (supplierImportOptions.SupplierTypeColumnNumber > 0) {
                        if (supplierImportRow.SupplierType?.ToString().ToUpper() == supplierTypeClient.ToUpper()) {
                            supplierToCreate.SupplierType = SupplierType.Client;
                        }
                        else if (supplierImportRow.SupplierType?.ToString().ToUpper() == supplierTypeSubContractor.ToUpper()) {
                            supplierToCreate.SupplierType = SupplierType.SubContractor;
                        }
                        else {
                            results.Add(new SupplierImportResultDto() {
                                LineNumber = lineNumber,
                                KeyTrad = SpTradKey.ErrIrt,
                                Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsgLang2, SpTradKey.Type, supplierImportRow.SupplierType, supplierTypeClient, supplierTypeSubContractor)
                            });

                            hasError = true;
                        }
                    }
                    else {
                        supplierToCreate.SupplierType = SupplierType.Client;
                    }

                    int? parsedInt;

                    #region SUB-CONTRACTOR

                    // Company, feedback flags and unit system are validated only for
                    // sub-contractors. For other types the values are reset, so a client never
                    // keeps sub-contractor settings.
                    if (supplierToCreate.SupplierType == SupplierType.SubContractor) // Add sub-contractor properties
                    {
                        bool isCompanyFound = false;

                        // The company cell is tried first as a positive id present in the loaded
                        // companies. Failing that, its text is compared with company names
                        // ignoring case. For example, "12" matches company id 12 if it exists,
                        // otherwise a company literally named "12".
                        parsedInt = supplierImportRow.SupplierSubContractorCompanyId.ToInt32Nullable();
                        // ID
                        if (parsedInt.HasValue) {
                            int supplierSubContractorCompanyId = parsedInt.Value;
                            if (supplierSubContractorCompanyId > 0 && allCompanyList.Any(x => x.Id == supplierSubContractorCompanyId)) {
                                supplierToCreate.SubContractorCompanyId = supplierSubContractorCompanyId;
                                isCompanyFound = true;
                            }
                        }

                        // Name
                        if (!isCompanyFound && supplierImportRow.SupplierSubContractorCompanyId != null) {
                            string supplierCompanyName = supplierImportRow.SupplierSubContractorCompanyId.ToString();

                            if (supplierCompanyName != null) {
                                ICompanyDto subContractorCompany = allCompanyList.FirstOrDefault(x => string.Equals(x.Name, supplierCompanyName, StringComparison.OrdinalIgnoreCase)); // Ignore case

                                if (subContractorCompany != null) {
                                    supplierToCreate.SubContractorCompanyId = subContractorCompany.Id;
                                    isCompanyFound = true;
                                }
                            }
                        }

                        // A null cell means no company and no error. Only a non-null value that
                        // matched neither an id nor a name is reported.
                        if (!isCompanyFound && supplierImportRow.SupplierSubContractorCompanyId != null) {
                            results.Add(new SupplierImportResultDto() {
                                LineNumber = lineNumber,
                                KeyTrad = SpTradKey.ErrIrt,
                                Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.Company, supplierImportRow.SupplierSubContractorCompanyId)
                            });

                            hasError = true;
                        }

                        // Only the integers 0 and 1 are accepted and converted through ToBoolean.
                        // A cell such as "2" or "yes" is reported. An empty cell leaves the
                        // property at its default.
                        parsedInt = supplierImportRow.SupplierSubContractorIsDetailedFeedback.ToInt32Nullable();
                        // Is detailed feedback
                        if (parsedInt.HasValue) {
                            int isDetailedFeedback = parsedInt.Value;
                            if (isDetailedFeedback == 0 || isDetailedFeedback == 1) {
                                supplierToCreate.SubContractorIsDetailedFeedback = isDetailedFeedback.ToBoolean();
                            }
                            else if (supplierImportRow.SupplierSubContractorIsDetailedFeedback != null) {
                                results.Add(new SupplierImportResultDto() {
                                    LineNumber = lineNumber,
                                    KeyTrad = SpTradKey.ErrIrt,
                                    Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.IsDetailedFb, supplierImportRow.SupplierSubContractorIsDetailedFeedback)
                                });

                                hasError = true;
                            }
                        }
                        else if (supplierImportRow.SupplierSubContractorIsDetailedFeedback != null) {
                            results.Add(new SupplierImportResultDto() {
                                LineNumber = lineNumber,
                                KeyTrad = SpTradKey.ErrIrt,
                                Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.IsDetailedFb, supplierImportRow.SupplierSubContractorIsDetailedFeedback)
                            });

                            hasError = true;
                        }

                        // Same 0/1 rule as the detailed feedback flag above, applied to the auto
                        // feedback column.
                        parsedInt = supplierImportRow.SupplierSubContractorIsAutoFeedback.ToInt32Nullable();
                        // Is auto feedback
                        if (parsedInt.HasValue) {
                            int isAutoFeedback = parsedInt.Value;
                            if (isAutoFeedback == 0 || isAutoFeedback == 1) {
                                supplierToCreate.SubContractorIsAutoFeedback = isAutoFeedback.ToBoolean();
                            }
                            else if (supplierImportRow.SupplierSubContractorIsAutoFeedback != null) {
                                results.Add(new SupplierImportResultDto() {
                                    LineNumber = lineNumber,
                                    KeyTrad = SpTradKey.ErrIrt,
                                    Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.IsAutoFb, supplierImportRow.SupplierSubContractorIsAutoFeedback)
                                });

                                hasError = true;
                            }
                        }
                        else if (supplierImportRow.SupplierSubContractorIsAutoFeedback != null) {
                            results.Add(new SupplierImportResultDto() {
                                LineNumber = lineNumber,
                                KeyTrad = SpTradKey.ErrIrt,
                                Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.IsAutoFb, supplierImportRow.SupplierSubContractorIsAutoFeedback)
                            });

                            hasError = true;
                        }
                    }
                    else // Reset sub-contractor properties for other supplier types
                    {
                        // Clearing these for non-sub-contractors keeps an update from leaving
                        // stale sub-contractor data on a supplier whose type changed.
                        supplierToCreate.SubContractorCompanyId = null;

                        supplierToCreate.SubContractorIsDetailedFeedback = false;
                        supplierToCreate.SubContractorIsAutoFeedback = false;
                    }

                    #endregion SUB-CONTRACTOR

                    supplierToCreate.ExternalId = HandleString(supplierImportRow.SupplierExternalId, SpTradKey.ExternalId, 60, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;

                    int unitId;
                    // The unit system is checked for every supplier type. Only 0 or 1 are
                    // converted to the Unite enum, other non-null values are reported under the
                    // Type key, and an empty cell leaves the default.
                    parsedInt = supplierImportRow.SupplierUnitSystem.ToInt32Nullable();
                    if (parsedInt.HasValue) {
                        unitId = parsedInt.Value;
                        if (unitId == 0 || unitId == 1) {
                            supplierToCreate.UnitSystem = unitId.ToEnumType<Unite>();
                        }
                        else if (supplierImportRow.SupplierUnitSystem != null) {
                            results.Add(new SupplierImportResultDto() {
                                LineNumber = lineNumber,
                                KeyTrad = SpTradKey.ErrIrt,
                                Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.Type, supplierImportRow.SupplierUnitSystem)
                            });

                            hasError = true;
                        }
                    }
                    else if (supplierImportRow.SupplierUnitSystem != null) {
                        results.Add(new SupplierImportResultDto() {
                            LineNumber = lineNumber,
                            KeyTrad = SpTradKey.ErrIrt,
                            Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.Type, supplierImportRow.SupplierUnitSystem)
                        });

                        hasError = true;
                    }

                    #endregion SUPPLIER

                    // The supplier-phase result is stored and hasError is cleared, so the address
                    // phase starts clean and the two phases are judged separately at the end.
                    hasErrorForSupplier = hasError;
                    hasError = false;

                    #region ADDRESS

                    // Both stay null when address import is disabled. The queuing code below reads
                    // them only when the same option is enabled.
                    IAddressSave addressToCreate = null;
                    ISupplierAddressSave supplierAddressToCreate = null;

                    if (supplierImportOptions.IsAddressImportEnabled) {
                        addressToCreate = new AddressSave();

                        // As with the supplier name, the first address field assigns hasError
                        // directly and the following fields OR into it.
                        addressToCreate.Address1 = HandleString(supplierImportRow.AddressLine1, SpTradKey.Address1, 128, false, null, results, lineNumber, out hasError);
                        addressToCreate.Address2 = HandleString(supplierImportRow.AddressLine2, SpTradKey.Address2, 128, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                        addressToCreate.City = HandleString(supplierImportRow.AddressCity, SpTradKey.City, 128, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                        addressToCreate.ZipCode = HandleString(supplierImportRow.AddressZipCode, SpTradKey.ZipCode, 15, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                        addressToCreate.State = HandleString(supplierImportRow.AddressState, SpTradKey.State, 128, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;

                        // A blank country cell is skipped without error. A non-blank one must
                        // match a loaded country name after trimming and upper-casing, otherwise
                        // the row gets an error.
                        if (!string.IsNullOrEmpty(supplierImportRow.AddressCountry.ToTrimNullable())) {
                            string countryName = supplierImportRow.AddressCountry.ToString().Trim().ToUpper();

                            ICountryDto countryName2 = null;

                            // This branch upper-cases each loaded country name in place while
                            // scanning, so the shared list stays upper-cased for later rows. If
                            // several names match, the last one is kept.
                            if (!supplierTypeNotNull && allCountryList != null && allCountryList.Any()) {
                                foreach (ICountryDto countryDto in allCountryList) {
                                    countryDto.Name = countryDto.Name.ToUpper();

                                    if (countryDto.Name == countryName) {
                                        countryName2 = countryDto;
                                    }
                                }
                            }
                            else {
                                countryName2 = allCountryList != null ? allCountryList.FirstOrDefault(x => x.Name.ToUpper() == countryName) : null;
                            }

                            if (countryName2 != null) {
                                addressToCreate.CountryId = countryName2.Id;
                            }
                            else {
                                results.Add(new SupplierImportResultDto() {
                                    LineNumber = lineNumber,
                                    KeyTrad = SpTradKey.ErrIrt,
                                    Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.Country, supplierImportRow.AddressCountry)
                                });

                                hasError = true;
                            }
                        }

                        addressToCreate.Phone = HandleString(supplierImportRow.AddressPhone, SpTradKey.Phone, 31, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                        addressToCreate.Fax = HandleString(supplierImportRow.AddressFax, SpTradKey.Fax, 31, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                        addressToCreate.Email = HandleString(supplierImportRow.AddressEmail, SpTradKey.Email, 128, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                        addressToCreate.Contact = HandleString(supplierImportRow.AddressContact, SpTradKey.Contact, 31, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;

                        // The address type follows the supplier type: sub-contractors get a
                        // delivery address and all other suppliers an invoice address.
                        if (supplierToCreate.SupplierType == SupplierType.SubContractor) {
                            addressToCreate.AddressType = AddressType.Delivery;
                        }
                        else {
                            addressToCreate.AddressType = AddressType.Invoice;
                        }

                        // Address field errors are stored here, and hasError is reused for the
                        // supplier-address link fields that follow.
                        hasErrorForAddress = hasError;
                        hasError = false;

                        supplierAddressToCreate = new SupplierAddressSave();

                        supplierAddressToCreate.Name = HandleString(supplierImportRow.AddressName, SpTradKey.Address, 31, true, null, results, lineNumber, out hasError);
                        supplierAddressToCreate.Description = HandleString(supplierImportRow.AddressDescription, SpTradKey.Description, 31, false, null, results, lineNumber, out hasFieldError); hasError |= hasFieldError;
                    }

                    #endregion ADDRESS

                    // A row is queued only if all three phases passed. A row that fails any phase
                    // has already added at least one error entry, and nothing of it is saved.
                    if (!hasErrorForSupplier) {
                        if (!hasErrorForAddress) {
                            if (!hasError) {
                                // An existing supplier is matched by name, trimmed and compared
                                // ignoring case. A match turns the row into an update that reuses
                                // the stored id.
                                ISupplierDto existingSupplierDto = allSupplier != null ? allSupplier.FirstOrDefault(x => x.Name.Trim().ToUpper() == supplierToCreate.Name.Trim().ToUpper()) : null;

                                if (existingSupplierDto != null) // Update
                                {
                                    supplierToCreate.Id = existingSupplierDto.Id;

                                    supplierManager.SupplierToUpdateList.Add(supplierToCreate);
                                    // A supplier-company link for the options' company is queued
                                    // for updates and creations alike.
                                    supplierManager.SupplierCpyToCreateList.Add(new SupplierCpySave() {
                                        SupplierId = existingSupplierDto.Id,
                                        CompanyId = supplierImportOptions.CompanyId
                                    });

                                    if (supplierImportOptions.IsAddressImportEnabled) {
                                        // Inside an existing supplier, the address is matched by
                                        // the link name, trimmed and ignoring case. A match
                                        // updates that address and its link using the stored ids.
                                        // Otherwise a new address with a negative id is linked to
                                        // the existing supplier.
                                        SupplierAddressDto existingSupplierAddressDto = existingSupplierDto.Addresses?.FirstOrDefault(x => x.Name.Trim().ToUpper() == supplierAddressToCreate.Name.Trim().ToUpper());

                                        if (existingSupplierAddressDto != null) // Update
                                        {
                                            addressToCreate.Id = existingSupplierAddressDto.AddressId;

                                            supplierManager.AddressToUpdateList.Add(addressToCreate);

                                            supplierAddressToCreate.SupplierId = existingSupplierAddressDto.SupplierId;
                                            supplierAddressToCreate.AddressId = existingSupplierAddressDto.AddressId;

                                            supplierManager.SupplierAddressToUpdateList.Add(supplierAddressToCreate);
                                        }
                                        else {
                                            addressToCreate.Id = newIdForAddress--;

                                            supplierManager.AddressToCreateList.Add(addressToCreate);

                                            supplierAddressToCreate.SupplierId = supplierToCreate.Id;
                                            supplierAddressToCreate.AddressId = addressToCreate.Id;

                                            supplierManager.SupplierAddressToCreateList.Add(supplierAddressToCreate);
                                        }
                                    }
                                }
                                else // Create
                                {
                                    // A new supplier takes the next negative id. Its company link,
                                    // and its address link when addresses are imported, refer to
                                    // that same id.
                                    supplierToCreate.Id = newId--;

                                    supplierManager.SupplierToCreateList.Add(supplierToCreate);
                                    supplierManager.SupplierCpyToCreateList.Add(new SupplierCpySave() {
                                        SupplierId = supplierToCreate.Id,
                                        CompanyId = supplierImportOptions.CompanyId
                                    });

                                    if (supplierImportOptions.IsAddressImportEnabled) {
                                        addressToCreate.Id = newIdForAddress--;

                                        supplierManager.AddressToCreateList.Add(addressToCreate);

                                        supplierAddressToCreate.SupplierId = supplierToCreate.Id;
                                        supplierAddressToCreate.AddressId = addressToCreate.Id;

                                        supplierManager.SupplierAddressToCreateList.Add(supplierAddressToCreate);
                                    }
                                }

                                // Added only for rows that were queued, so every BulkReady line in
                                // the results corresponds to one queued supplier.
                                results.Add(new SupplierImportResultDto() {
                                    LineNumber = lineNumber,
                                    KeyTrad = SpTradKey.BulkReady
                                });
                            }
                        }
                    }
                }

                // CRUD operation for list of suppliers
                ManageSuppliers(supplierManager);
            }

            // Holds the entries for all rows, both errors and accepted lines.
            return results;
        }

        #endregion Imports

        #region Manage suppliers

        /// <summary>
        /// The repository result is mapped only when not null. The mapped list, which may be null,
        /// is then passed to ExpandSuppliers with the requested expand mode and returned.
        /// </summary>
        public List<ISupplierDto> GetAllSuppliers(SupplierExpandMode supplierExpandMode) {
            List<ISupplier> list = stockManagementRepository.GetAllSuppliers();
            List<ISupplierDto> list2 = list != null ? SupplierMapper.ToDto(list) : null;

            // Expand suppliers
            ExpandSuppliers(list2, supplierExpandMode);

            return list2;
        }

        /// <summary>
        /// Returns null when the repository returns null, and otherwise the mapped DTO list.
        /// </summary>
        public List<ISupplierAddressDto> GetSupplierAddressBySupplierIds(HashSet<int> supIds) {
            List<ISupplierAddress> list = stockManagementRepository.GetSupplierAddressBySupplierIds(supIds);

            if (list == null) {
                return null;
            }

            return SupplierMapper.ToDto(list);
        }

        /// <summary>
        /// Returns the repository's dictionary as is, with no mapping to DTOs.
        /// </summary>
        public Dictionary<int, List<ISupplier>> GetSuppliersByCompanyPOCO(int? cpyId) {
            return stockManagementRepository.GetSuppliersByCompany(cpyId);
        }

        // CRUD operations for suppliers
        public void ManageSuppliers(ISupplierManager supplierManager) {
            stockManagementRepository.ManageSuppliers(supplierManager);
        }

        #endregion Manage suppliers

        #region Storage threshold

        /// <summary>
        /// Maps whatever the repository returns for the given company and article ids to threshold
        /// DTOs.
        /// </summary>
        public List<IStorageThresholdDto> GetStorageThresholds(int companyId, HashSet<int> stockArticleIds) {
            return StorageThresholdMapper.ToDtoList(stockManagementRepository.GetStorageThresholds(companyId, stockArticleIds));
        }

        /// <summary>
        /// A null threshold collection is rejected with ArgumentNullException before any work is
        /// done.
        /// </summary>
        public List<IStorageThresholdDto> CreateStorageThresholds(int companyId, int stockArticleId, IEnumerable<IStorageThresholdSaveDto> storageThresholds) {
            if (storageThresholds == null) {
                throw new ArgumentNullException(SpTradKey.NullParameterString);
            }

            IStorageThresholdManager storageThresholdManager = new StorageThresholdManager();

            HashSet<int> stockArticleIds = null;

            // The thresholds are first loaded into the manager and then saved in one
            // ManageStorageThresholds call.
            PrepareStorageThresholds(companyId, stockArticleId, storageThresholdManager, storageThresholds, true, false, false);

            ManageStorageThresholds(storageThresholdManager);

            // The saved thresholds are read back for the company. For a positive article id the
            // read is limited to that article. Otherwise a null id set is passed to
            // GetStorageThresholds.
            if (stockArticleId > 0) {
                // We need to return valid stockArticleId too
                stockArticleIds = new HashSet<int> { stockArticleId };
            }

            return GetStorageThresholds(companyId, stockArticleIds);
        }

        #endregion Storage threshold
    }
}
