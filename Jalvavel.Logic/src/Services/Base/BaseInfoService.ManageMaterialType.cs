/*
 * Implements base-data services for material types, material codes, treatments, addresses,
 * products, countries and stock-delivery settings, mostly by fetching entities from
 * baseInfoRepository and mapping them to DTOs. The save methods share one pattern: they create a
 * fresh manager, let a Prepare method fill it from the DTOs, pass it to a Manage method that runs
 * the repository call, and then reload the touched records by id. The delete methods fill a
 * manager's delete lists, including the link rows to child records, and reuse the same Manage
 * method. The Manage methods read the created and updated Ids only after the repository call
 * returns.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Repositories.Base;
using ZalneBex.Base;
using ZalneBex.Stock;
using ZalneBex.Enums.Base;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Base {
    internal partial class BaseInfoService : ServiceBase, IBaseInfoService {
        /// <summary>
        /// Runs the repository's create/update/delete for the manager, then returns the Ids from
        /// the create and update key lists as one set; deleted ids are never included. For example,
        /// create Ids {5, 6} and update Ids {6, 9} give {5, 6, 9}, because the HashSet merges
        /// duplicates.
        /// </summary>
        public HashSet<int> ManageMaterialType(IMaterialTypeManager materialManager) {
            // This call must come before the loops below, because the Ids are read from the
            // manager only after the repository has handled it.
            baseInfoRepository.ManageMaterialType(materialManager);

            HashSet<int> materialTypeIds = new HashSet<int>();

            // The null-conditional plus "== true" treats a null list the same as an empty one, so
            // the loop is skipped instead of throwing.
            if (materialManager.MaterialTypeToCreateKeyList?.Any() == true) {
                foreach (IMaterialTypeSave materialTypeToCreate in materialManager.MaterialTypeToCreateKeyList) {
                    materialTypeIds.Add(materialTypeToCreate.Id);
                }
            }

            if (materialManager.MaterialTypeToUpdateKeyList?.Any() == true) {
                foreach (IMaterialTypeSave materialTypeToUpdate in materialManager.MaterialTypeToUpdateKeyList) {
                    materialTypeIds.Add(materialTypeToUpdate.Id);
                }
            }

            return materialTypeIds;
        }

        /// <summary>
        /// The two true flags are passed to PrepareMaterialType unchanged. The returned list is
        /// reread from storage with MaterialArea expansion, so callers see the stored state rather
        /// than their input DTOs.
        /// </summary>
        public List<IMaterialTypeDto> SaveMaterialTypes(List<IMaterialTypeSaveDto> materialToSaveList) {
            IMaterialTypeManager materialManager = new MaterialTypeManager();

            PrepareMaterialType(materialManager, materialToSaveList, true, true);
            HashSet<int> materialTypeIds = ManageMaterialType(materialManager);

            return GetMaterialTypeByIds(materialTypeIds, MaterialTypeExpandMode.MaterialArea, -1);
        }

        /// <summary>
        /// Deleting a material type also queues every link between it and its material codes for
        /// deletion, so the type is not left referenced by link rows. The return value is the
        /// number of ids requested, not the number of rows removed, so {3, 4} returns 2 even if one
        /// id does not exist.
        /// </summary>
        public int DeleteMaterialTypes(HashSet<int> materialIdToDeleteList) {
            // The link list is created here because the loop below calls Add on it directly.
            IMaterialTypeManager materialManager = new MaterialTypeManager {
                MaterialTypeToDeleteList = materialIdToDeleteList,
                MaterialCodeMaterialTypeIdToDeleteList = new List<IMaterialCodeMaterialTypeSave>(),
            };

            Dictionary<int, List<IMaterialCodeDto>> materialTypeMaterialCodeDictionary = GetMaterialCodeByMaterialTypeIdsAsDictionaryByMaterialTypeId(materialIdToDeleteList, -1);
            // When no material codes are found, only the type ids are queued, and
            // ManageMaterialType still runs.
            if (materialTypeMaterialCodeDictionary != null && materialTypeMaterialCodeDictionary.Any() == true) {
                foreach (KeyValuePair<int, List<IMaterialCodeDto>> materialTypeMaterialCode in materialTypeMaterialCodeDictionary) {
                    int materialTypeId = materialTypeMaterialCode.Key;
                    foreach (IMaterialCodeDto materialCode in materialTypeMaterialCode.Value) {
                        // Each link row pairs the dictionary key (the material type id) with one
                        // material code id, so a type with three codes adds three rows.
                        materialManager.MaterialCodeMaterialTypeIdToDeleteList.Add(
                            new MaterialCodeMaterialTypeSave { MaterialCodeId = materialCode.Id, MaterialTypeId = materialTypeId }
                        );
                    }
                }
            }

            // The id set returned here is ignored, because a delete has nothing to reload.
            ManageMaterialType(materialManager);
            return materialIdToDeleteList.Count;
        }

        /// <summary>
        /// Groups material codes by material id, while the next method groups them by material type
        /// id; both pass companyId straight to the repository.
        /// </summary>
        public Dictionary<int, List<IMaterialCodeDto>> GetMaterialCodeByMaterialIdsAsDictionaryByMaterialId(HashSet<int> materialIds, int companyId) {
            return MaterialMapper.ToDtoDictionaryByMaterialId(baseInfoRepository.GetMaterialCodeByMaterialIds(materialIds, companyId));
        }

        public Dictionary<int, List<IMaterialCodeDto>> GetMaterialCodeByMaterialTypeIdsAsDictionaryByMaterialTypeId(HashSet<int> materialTypeIds, int companyId) {
            return MaterialMapper.ToDtoDictionaryByMaterialTypeId(baseInfoRepository.GetMaterialCodeByMaterialTypeIds(materialTypeIds, companyId));
        }

        public Dictionary<int, IMaterialCodeDto> GetMaterialCodeByCompanyIdAsDictionary(int companyId) {
            return MaterialMapper.ToDtoDictionary(baseInfoRepository.GetMaterialCodeByCompanyId(companyId));
        }

        public List<IMaterialCodeDto> GetMaterialCodeByCompanyId(int companyId) {
            return MaterialMapper.ToDto(baseInfoRepository.GetMaterialCodeByCompanyId(companyId));
        }

        public Dictionary<int, IMaterialCodeDto> GetMaterialCodeByIds(HashSet<int> materialCodeIds) {
            return MaterialMapper.ToDtoDictionary(baseInfoRepository.GetMaterialCodeByIds(materialCodeIds));
        }

        /// <summary>
        /// Loads every treatment, then ExpandTreatments fills in the extra data chosen by the mode
        /// on the same DTO objects, so the list returned is the one that was expanded.
        /// </summary>
        public List<ITreatmentDto> GetTreatments(TreatmentExpandMode treatmentExpandMode, int companyId) {
            List<ITreatmentDto> treatmentDtoList = TreatmentMapper.ToDto(baseInfoRepository.GetTreatments());
            ExpandTreatments(treatmentDtoList, treatmentExpandMode, companyId);
            return treatmentDtoList;
        }

        public ITreatmentDto GetTreatment(int trtId) {
            return TreatmentMapper.ToDto(GetTreatmentPOCO(trtId));
        }

        /// <summary>
        /// Returns the repository entity without mapping; GetTreatment maps this same result to a
        /// DTO.
        /// </summary>
        public ITreatment GetTreatmentPOCO(int trtId) {
            return baseInfoRepository.GetTreatment(trtId);
        }

        /// <summary>
        /// Follows the same prepare, manage and reload sequence as SaveMaterialTypes, but reloads
        /// with TreatmentTooling expansion.
        /// </summary>
        public List<ITreatmentDto> SaveTreatments(List<ITreatmentSaveDto> treatmentToSaveList) {
            ITreatmentManager treatmentManager = new TreatmentManager();

            PrepareTreatment(treatmentManager, treatmentToSaveList, true, true);
            HashSet<int> treatmentIds = ManageTreatment(treatmentManager);

            return GetTreatmentsByIds(treatmentIds, TreatmentExpandMode.TreatmentTooling, -1);
        }

        public List<ITreatmentDto> GetTreatmentsByIds(HashSet<int> treatmentIds, TreatmentExpandMode treatmentExpandMode, int companyId) {
            List<ITreatmentDto> treatmentDtoList = TreatmentMapper.ToDto(baseInfoRepository.GetTreatmentsByIds(treatmentIds));
            ExpandTreatments(treatmentDtoList, treatmentExpandMode, companyId);
            return treatmentDtoList;
        }

        /// <summary>
        /// Mirrors ManageMaterialType; despite its name, productIds collects treatment Ids from the
        /// create and update key lists after the repository call.
        /// </summary>
        public HashSet<int> ManageTreatment(ITreatmentManager treatmentManager) {
            baseInfoRepository.ManageTreatment(treatmentManager);

            HashSet<int> productIds = new HashSet<int>();

            if (treatmentManager.TreatmentToCreateKeyList?.Any() == true) {
                foreach (ITreatmentSave treatmentToCreate in treatmentManager.TreatmentToCreateKeyList) {
                    productIds.Add(treatmentToCreate.Id);
                }
            }

            if (treatmentManager.TreatmentToUpdateKeyList?.Any() == true) {
                foreach (ITreatmentSave treatmentToUpdate in treatmentManager.TreatmentToUpdateKeyList) {
                    productIds.Add(treatmentToUpdate.Id);
                }
            }

            return productIds;
        }

        /// <summary>
        /// Queues each treatment-tooling link of the given treatments for deletion next to the
        /// treatments themselves. Like DeleteMaterialTypes, it returns the count of requested ids.
        /// </summary>
        public int DeleteTreatments(HashSet<int> treatmentIdToDeleteList) {
            ITreatmentManager treatmentManager = new TreatmentManager {
                TreatmentToDeleteList = treatmentIdToDeleteList,
                TreatmentToolingToDeleteList = new List<ITreatmentToolingSave>(),
            };

            Dictionary<int, List<IToolingDto>> treatmentToolingDictionary = GetToolingByTreatmentIdsAsDictionaryByTreatmentId(treatmentIdToDeleteList, -1);
            if (treatmentToolingDictionary != null && treatmentToolingDictionary.Any() == true) {
                foreach (KeyValuePair<int, List<IToolingDto>> treatmentTooling in treatmentToolingDictionary) {
                    int treatmentId = treatmentTooling.Key;
                    foreach (IToolingDto tooling in treatmentTooling.Value) {
                        treatmentManager.TreatmentToolingToDeleteList.Add(
                            new TreatmentToolingSave { ToolingId = tooling.Id, TreatmentId = treatmentId }
                        );
                    }
                }
            }

            ManageTreatment(treatmentManager);
            return treatmentIdToDeleteList.Count;
        }

        public IPainting GetPaintingPOCO(int pntId) {
            return baseInfoRepository.GetPainting(pntId);
        }

        public List<IEnumValueDto> GetEnumValuesByEnumIds(HashSet<int> enumIds) {
            return Jalvavel.Logic.Mappers.Base.EnumValueMapper.ToDto.EnumValueList(baseInfoRepository.GetEnumValuesByEnumIds(enumIds));
        }

        /// <summary>
        /// Builds FullAddress for each address by joining the trimmed Address1, Address2, ZipCode
        /// and City with ", ". The country is then added after " - ". For example, "1 Main", "Block
        /// B", "1000", "Town" and country "Land" give "1 Main, Block B, 1000, Town - Land".
        /// </summary>
        public IEnumerable<IAddressDto> GetAddresses(int companyId, int contractId = -1, int projectId = -1, int supplierId = -1, AddressScope scope = AddressScope.Company) {
            List<IAddressDto> addressDtoList = AddressMapper.ToDtoList(baseInfoRepository.GetAddresses(companyId, contractId, projectId, supplierId, scope));
            if (addressDtoList != null) {
                if (addressDtoList.Any()) {
                    foreach (IAddressDto address in addressDtoList) {
                        address.FullAddress = address.Address1.ToTrim() + ", " + address.Address2.ToTrim() + ", " + address.ZipCode.ToTrim() + ", " + address.City.ToTrim();
                        // The ", " separators are always in the joined string, so it is never
                        // blank, and the country is added whenever CountryName is not blank.
                        if (string.IsNullOrWhiteSpace(address.FullAddress) == false) {
                            if (string.IsNullOrWhiteSpace(address.CountryName) == false) {
                                address.FullAddress = address.FullAddress + " - " + address.CountryName.ToTrim();
                            }
                        }
                    }
                }
            }

            return addressDtoList;
        }

        public List<IAddressDto> GetAddressesByIds(HashSet<int> adrIds) {
            return AddressMapper.ToDtoList(baseInfoRepository.GetAddressesByIds(adrIds));
        }

        /// <summary>
        /// Returns null when the repository returns null; otherwise it maps each address one by one
        /// rather than through ToDtoList.
        /// </summary>
        public List<IAddressDto> GetAddressByCompanyIds(HashSet<int> companyIds) {
            List<IAddress> addressList = baseInfoRepository.GetAddressByCompanyIds(companyIds);
            if (addressList == null) {
                return null;
            }

            return addressList.Select(adr => AddressMapper.ToDto(adr)).ToList();
        }

        /// <summary>
        /// Passes the call to tradRepository, the only method in this part that uses that
        /// repository.
        /// </summary>
        public List<string> GetTradList(int langNumber, HashSet<string> tradKeys) {
            return tradRepository.GetTradList(langNumber, tradKeys);
        }

        public List<IProductDto> GetProductByIds(HashSet<int> productIds, ProductExpandMode productExpandMode) {
            List<IProductDto> productDtoList = ProductMapper.ToDto.ProductList(GetProductByIdsPOCO(productIds));
            ExpandProducts(productDtoList, productExpandMode);
            return productDtoList;
        }

        /// <summary>
        /// ToDictionary throws if two products share an Id. A null mapped list returns null through
        /// the null-conditional.
        /// </summary>
        public Dictionary<int, IProductDto> GetProductByIdsAsDictionary(HashSet<int> productIds, ProductExpandMode productExpandMode) {
            List<IProductDto> productDtoList = ProductMapper.ToDto.ProductList(GetProductByIdsPOCO(productIds));
            ExpandProducts(productDtoList, productExpandMode);
            return productDtoList?.ToDictionary(prd => prd.Id);
        }

        public List<IProduct> GetProductByIdsPOCO(HashSet<int> productIds) {
            return baseInfoRepository.GetProductByIds(productIds);
        }

        /// <summary>
        /// This variant uses a separate repository query and does not call ExpandProducts.
        /// </summary>
        public List<IProductDto> GetProductByIdsForWeight(HashSet<int> productIds) {
            return ProductMapper.ToDto.ProductList(baseInfoRepository.GetProductByIdsForWeight(productIds));
        }

        public List<IProductDto> GetAllProducts(ProductExpandMode productExpandMode) {
            List<IProductDto> productDtoList = ProductMapper.ToDto.ProductList(baseInfoRepository.GetAllProducts());
            ExpandProducts(productDtoList, productExpandMode);
            return productDtoList;
        }

        /// <summary>
        /// Collects stock-delivery settings: company-level parameters for the default location, and
        /// booking-type parameters read with company id 0. The company-0 parameters are added first
        /// and without a check, then the company parameters only if any were found.
        /// </summary>
        public IStockDeliveriesConfigurationDto GetStockDeliveriesConfiguration(int companyId) {
            IStockDeliveriesConfigurationDto stockDeliveriesConfigurationDto = new StockDeliveriesConfigurationDto();

            string[] parameterNames = { ParameterNameConstants.ENABLE_DEFAULT_STOCK_DELIVERIES_LOCATION, ParameterNameConstants.DEFAULT_STOCK_DELIVERIES_LOCATION_ID };
            IEnumerable<IParameterDto> stockDeliveriesParameters = GetParameters(companyId, parameterNames);

            string[] parameterNamesFromRoot = { EntityTypeConstants.STOCKDELIVERIES_ENABLE_DEFAULT_BOOKING_TYPE, EntityTypeConstants.STOCKDELIVERIES_DEFAULT_BOOKING_TYPE_OUT_ID };
            stockDeliveriesConfigurationDto.Parameters.AddRange(GetParameters(0, parameterNamesFromRoot));

            if (stockDeliveriesParameters != null && stockDeliveriesParameters.Any()) {
                stockDeliveriesConfigurationDto.Parameters.AddRange(stockDeliveriesParameters);
            }

            // Only the first location returned becomes the default; any others are ignored, and
            // the default stays unset when the list is null or empty.
            List<ILocationDto> locationDtoList = GetDefaultLocationForCompany(companyId);
            if (locationDtoList != null) {
                if (locationDtoList.Any()) {
                    stockDeliveriesConfigurationDto.DefaultLocation = locationDtoList.First();
                }
            }

            return stockDeliveriesConfigurationDto;
        }

        public List<ICountryDto> GetAllCountries() {
            return CountryMapper.ToDto(baseInfoRepository.GetAllCountries());
        }

        /// <summary>
        /// Returns null, not an empty dictionary, for a null or empty id set, so the repository is
        /// not queried in that case.
        /// </summary>
        public Dictionary<int, ICountryDto> GetCountryByIds(HashSet<int> countryIds) {
            if (countryIds != null) {
                if (countryIds.Any()) {
                    return CountryMapper.ToDtoDictionary(baseInfoRepository.GetCountryByIds(countryIds));
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null when GetCountryByIds returns null, for example when no Ids were collected
        /// from the create or update lists. Otherwise it returns the reloaded countries as a list.
        /// </summary>
        public IEnumerable<ICountryDto> SaveCountries(List<ICountrySaveDto> countryToSaveList) {
            ICountryManager countryManager = new CountryManager();

            PrepareCountry(countryManager, countryToSaveList, true, true);
            HashSet<int> countryIds = ManageCountry(countryManager);

            Dictionary<int, ICountryDto> countryDtoDictionary = GetCountryByIds(countryIds);
            if (countryDtoDictionary == null) {
                return null;
            }

            return countryDtoDictionary.Values.ToList();
        }
    }
}
