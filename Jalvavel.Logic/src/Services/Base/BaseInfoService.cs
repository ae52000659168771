/*
 * Prepares base reference data for the service's callers: products get their unit and functional
 * family objects attached, profiles are filtered and mapped to DTOs, and material save requests
 * are checked and sorted into create and update work. ExpandProducts gathers distinct ids and
 * fetches each kind in one batch before assigning them back to the products. PrepareMaterial
 * stores its list and manager in instance fields and resets them first. Only then does it call the
 * steps that read those fields, so that order must be kept.
 */
namespace Jalvavel.Logic.Services.Base
{
    using ZalneBex.Base;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Base;
    using ValvoNia.Base.Enums;
    using Objects.Base;
    using Repositories.Base;
    using Repositories.Stock;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal partial class BaseInfoService : ServiceBase, IBaseInfoService
    {
        #region attribute
        private IBaseInfoRepository baseInfoRepository;
        private IProfileRepository profileRepository;
        private ITradRepository tradRepository;
        private readonly Logic.Objects.Providers.IProviderModule providerModule;
        #endregion

        #region ctor
        public BaseInfoService(IBaseInfoRepository baseInfoRepository, IProfileRepository profileRepository, ITradRepository tradRepository, Logic.Objects.Providers.IProviderModule providerModule)
        {
            this.baseInfoRepository = baseInfoRepository;
            this.profileRepository = profileRepository;
            this.tradRepository = tradRepository;
            this.providerModule = providerModule;
        }

        #endregion

        #region privates methods
        /// <summary>
        /// Does nothing when the mode is None or the list is null or empty. Each flag in the mode
        /// is handled on its own, so Unit and FunctionnalFamily can both be expanded in one call.
        /// </summary>
        private void ExpandProducts(List<IProductDto> productToExpandList, ProductExpandMode productExpandMode)
        {
            if (productExpandMode != ProductExpandMode.None)
                if (productToExpandList != null)
                    if (productToExpandList.Any() != false)
                    {
                        var isUnit = productExpandMode.HasFlag(ProductExpandMode.Unit);
                        var isFamily = productExpandMode.HasFlag(ProductExpandMode.FunctionnalFamily);

                        // The sets remove duplicate ids, so each unit or family is fetched once
                        // however many products share it. An id of zero or less counts as unset
                        // and is never looked up.
                        var unitIdSet = new HashSet<int>();
                        var functionalFamilyIdSet = new HashSet<int>();

                        foreach (var product in productToExpandList)
                        {
                            if (product.UnitId > 0)
                                unitIdSet.Add(product.UnitId);
                            if (product.FunctionalFamilyId > 0)
                                functionalFamilyIdSet.Add(product.FunctionalFamilyId);
                        }

                        Dictionary<int, IUnitDto> unitDictionary = null;
                        if (isUnit)
                            if (unitIdSet.Any() != false)
                                unitDictionary = GetUnitByIds(unitIdSet);
                        Dictionary<int, IFunctionalFamilyDto> functionalFamilyDictionary = null;
                        if (isFamily)
                            if (functionalFamilyIdSet.Any() != false)
                                functionalFamilyDictionary = GetFunctionalFamilyByIdsAsDictionary(functionalFamilyIdSet);

                        // A dictionary stays null when its flag is off or no product had a usable
                        // id. These checks then make the assignment loop skip that kind.
                        var isUnitDictionaryNotEmpty = unitDictionary?.Any() == true;
                        var isFunctionalFamilyDictionaryNotEmpty = functionalFamilyDictionary?.Any() == true;

                        foreach (var product in productToExpandList)
                        {
                            if (isUnit && product.UnitId > 0 && isUnitDictionaryNotEmpty)
                                product.Unit = unitDictionary[product.UnitId] as UnitDto;
                            if (isFamily && product.FunctionalFamilyId > 0 && isFunctionalFamilyDictionaryNotEmpty)
                                product.FunctionalFamily = functionalFamilyDictionary[product.FunctionalFamilyId] as FunctionalFamilyDto;
                        }
                    }
        }

        /// <summary>
        /// Returns an empty list for null or empty input. Profiles outside categories D, L and E
        /// are always kept. Profiles in those categories are kept only when H &gt;= B. For example,
        /// an L profile with H 50 and B 100 is dropped, while H 100 and B 100 is kept.
        /// </summary>
        private List<IProfileDto> FilterProfilesForStock(List<Objects.Base.IProfile> profilePocoList)
        {
            var profileToUpdateList = new List<IProfileDto>();
            if (profilePocoList != null)
                if (profilePocoList.Any() != false)
                    foreach (var profile in profilePocoList)
                    {
                        if ((profile.Category != Profile_Category.D
                            && profile.Category != Profile_Category.L
                            && profile.Category != Profile_Category.E)
                            || profile.H >= profile.B)
                            profileToUpdateList.Add(Mappers.Base.ProfileMapper.ToDto.Profile(profile));
                    }
            return profileToUpdateList;
        }

        #region material
        private void PrepareMaterial(IMaterialManager materialManager, List<IMaterialSaveDto> materialToPrepareList, bool isCreateAllowed, bool isUpdateAllowed)
        {
            this.materialToPrepareList = materialToPrepareList;
            // The manager is checked before anything is written to it. The list is checked just
            // after, so a null list still throws.
            this.materialManager = materialManager ?? throw new ArgumentNullException("materialManager is null");
            if (this.materialToPrepareList == null)
                throw new ArgumentNullException("materialToPrepareList doit être non null");

            // The four lists are replaced before the empty-list return. This way an empty request
            // leaves the manager with empty lists, not leftovers from an earlier call.
            materialManager.MaterialToCreateKeyList = new Objects.Base.MaterialSaveKeyList();
            materialManager.MaterialCodeMaterialIdToAddList = new List<IMaterialCodeMaterialSave>();
            materialManager.MaterialToUpdateKeyList = new Objects.Base.MaterialSaveKeyList();
            materialManager.MaterialCodeMaterialIdToDeleteList = new List<IMaterialCodeMaterialSave>();
            if (this.materialToPrepareList?.Any() != true)
                return;
            itemName = ResXResourceLibrary.Item.GetValue("packagingA");

            // New materials get negative ids counting down. Three new materials become -1, -2 and
            // -3. Each id is also written back to the incoming DTO, so the caller can match it to
            // its request.
            var temporaryMaterialId = -1;
            var materialIdSet = new HashSet<int>();
            var codeIdSet = new HashSet<int>();
            foreach (var material in this.materialToPrepareList)
            {
                // Checks run one material at a time, and the first failure throws. Materials
                // handled before it stay in the manager's lists.
                CheckIdForCreateOrUpdate(material.Id, isCreateAllowed, isUpdateAllowed, itemName);
                CheckTextLength(material.Name, true, 31, itemName, ResXResourceLibrary.FriendlyName.GetValue("materialName"));
                CheckTextLength(material.Description, false, 31, itemName, ResXResourceLibrary.FriendlyName.GetValue("materialDescription"));
                CheckTextLength(material.ShortCode, false, 15, itemName, ResXResourceLibrary.FriendlyName.GetValue("materialShortCode"));
                if (material.Density < 0.0)
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.FieldMustBePositive,
                        string.Format(ResXResourceLibrary.ErrorMessage.GetValue("materialNegativeDensity"), itemName, material.Density));
                // A density of zero is treated as not given and replaced with 7.85. Only negative
                // values are rejected.
                if (material.Density == 0.0)
                    material.Density = 7.85;

                var materialScope = material.MaterialScope;
                if (materialScope == null)
                    material.MaterialScope = MaterialScope.Material;
                var materialType = material.TypeId;
                if (materialType.GetValueOrDefault() <= 0) // param non obligatoire : peut être la valeur par défaut ou null
                    material.TypeId = null;
                var poco = Mappers.Base.MaterialMapper.ToSavePoco(material);
                // Materials with a positive id are updates. Their ids are collected so their
                // current code links can be loaded in one query.
                if (poco.Id > 0)
                {
                    materialIdSet.Add(poco.Id);
                    materialManager.MaterialToUpdateKeyList.Add(poco);
                }
                else
                {
                    poco.Id = temporaryMaterialId--;
                    material.Id = poco.Id;
                    materialManager.MaterialToCreateKeyList.Add(poco);
                }
                // Code ids from all materials are pooled, so each code is fetched once.
                if (material.MaterialCodeIds?.Any() == true)
                    codeIdSet.UnionWith(material.MaterialCodeIds);
            }
            // Both fields are cleared first so values from an earlier call cannot remain. They
            // stay null when there are no ids to look up.
            materialCodes = null;
            if (codeIdSet.Any())
                materialCodes = GetMaterialCodeByIds(codeIdSet);
            existingMaterialCodeDictionary = null;
            if (materialIdSet.Any())
                existingMaterialCodeDictionary = GetMaterialCodeByMaterialIdsAsDictionaryByMaterialId(materialIdSet, -1);
            // These two steps read materialCodes, existingMaterialCodeDictionary and the manager
            // lists filled above, so they must run last.
            KeepOriginalMaterialCodeSaveAndPrepareMaterialToUpdateIfNecessary();
            HandleMaterialCode();
        }
        #endregion
        #endregion
    }
}
