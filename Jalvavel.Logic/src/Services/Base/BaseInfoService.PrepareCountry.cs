/*
 * Validates incoming country and painting save requests, sorts them into create and update key
 * lists on manager objects, and passes those managers to the repository. It also reads functional
 * families, modules, rights and paintings back through mappers. Each prepare method checks every
 * item, gives new items descending negative temporary ids, and files each item as a create or an
 * update; the matching manage method then calls the repository and returns the ids held in those
 * lists. SavePaintings runs preparation and management as the two actions of
 * WrapInsideSaveTransaction, then rereads the saved paintings by id. Deletions build a manager
 * that holds only the ids to delete, and painting deletion also queues each painting's tooling
 * links.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Rights;
using Jalvavel.Logic.Repositories.Base;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Rights;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Module;
using BusinessErrorMessageEnum = ZalneBex.Enums.BusinessErrorMessageEnum;

namespace Jalvavel.Logic.Services.Base
{
    internal partial class BaseInfoService : ServiceBase, IBaseInfoService
    {
        /// <summary>
        /// Fills the manager's country create and update lists from the requests; it does not call
        /// the repository, so ManageCountry must run afterwards with the same manager.
        /// </summary>
        private void PrepareCountry(ICountryManager countryManager, IEnumerable<ICountrySaveDto> countryToPrepareList, bool isCreateAllowed, bool isUpdateAllowed)
        {
            if (countryManager == null)
            {
                throw new ArgumentNullException(nameof(countryManager));
            }

            if (countryToPrepareList == null)
            {
                throw new ArgumentNullException(nameof(countryToPrepareList));
            }

            // Both lists are replaced before the empty-input return, so a reused manager never
            // keeps items from an earlier call, and an empty request leaves two empty lists.
            countryManager.CountryToCreateKeyList = new CountrySaveKeyList();
            countryManager.CountryToUpdateKeyList = new CountrySaveKeyList();

            if (countryToPrepareList == null || !countryToPrepareList.Any())
            {
                return;
            }

            var itemName = nameof(Country);
            // New countries receive -1, -2, -3 and so on in input order, so each one stays
            // distinct in the create list until the repository handles it.
            var tempId = -1;

            var idToCheckUniqueList = new HashSet<int>();
            foreach (var countryToSave in countryToPrepareList)
            {
                // Checks run item by item before mapping; if a later item fails, the exception
                // leaves the earlier items already added to the manager's lists.
                CheckIdForCreateOrUpdate(countryToSave.Id, isCreateAllowed, isUpdateAllowed, itemName);
                CheckTextLength(countryToSave.Name, true, 50, itemName, nameof(countryToSave.Name));
                var countrySave = CountryMapper.ToSavePoco(countryToSave);
                if (countrySave.Id <= 0)
                {
                    // Writing the temporary id back onto the request object lets the caller match
                    // each request to its save entry.
                    countrySave.Id = tempId--;
                    countryToSave.Id = countrySave.Id;
                    countryManager.CountryToCreateKeyList.Add(countrySave);
                    continue;
                }
                countryManager.CountryToUpdateKeyList.Add(countrySave);
                idToCheckUniqueList.Add(countrySave.Id);
            }
        }

        /// <summary>
        /// The manager carries only the delete set; no create or update lists are prepared here.
        /// </summary>
        public int DeleteCountries(HashSet<int> countryIdToDeleteList)
        {
            var countryManager = new CountryManager
            {
                CountryToDeleteList = countryIdToDeleteList
            };

            ManageCountry(countryManager);

            // Returns the size of the requested set, not a count reported by the repository.
            return countryIdToDeleteList.Count;
        }

        /// <summary>
        /// The ids are read from the key lists after the repository call, so the result holds the
        /// Id values as they stand then; a null list adds nothing.
        /// </summary>
        private HashSet<int> ManageCountry(ICountryManager countryManager)
        {
            baseInfoRepository.ManageCountry(countryManager);

            var countryIdList = new HashSet<int>();

            if (countryManager.CountryToCreateKeyList?.Any() == true)
            {
                foreach (var countryToCreate in countryManager.CountryToCreateKeyList)
                {
                    countryIdList.Add(countryToCreate.Id);
                }
            }

            if (countryManager.CountryToUpdateKeyList?.Any() == true)
            {
                foreach (var countryToUpdate in countryManager.CountryToUpdateKeyList)
                {
                    countryIdList.Add(countryToUpdate.Id);
                }
            }

            return countryIdList;
        }

        public List<ILink> GetLinkByIds(HashSet<int> lnkIds, LinkType type)
        {
            return baseInfoRepository.GetLinkByIds(lnkIds, type);
        }

        public Dictionary<int, IFunctionalFamilyDto> GetFunctionalFamilyByIdsAsDictionary(HashSet<int> functionalFamilyIds)
        {
            return FunctionalFamilyMapper.ToDtoDictionary(baseInfoRepository.GetFunctionalFamilyByIds(functionalFamilyIds));
        }

        public List<IFunctionalFamilyDto> GetAllFunctionalFamily()
        {
            return FunctionalFamilyMapper.ToDtoList(baseInfoRepository.GetAllFunctionalFamily());
        }

        public List<IModuleDto> GetAllModules()
        {
            // The provider is loaded before the module list is read, so the list reflects that
            // load; a null manager or list yields an empty result.
            providerModule.Load();
            var localModuleList = new List<IModuleDto>();

            if (ModuleManager.Manager?.ModuleList != null)
            {
                foreach (var module in ModuleManager.Manager.ModuleList)
                {

                    // Name, ID and Category are trimmed directly, while ProductName uses a null
                    // check and becomes null when it is missing.
                    localModuleList.Add(new ModuleDto()
                    {
                        Name = module.Feature.Name.Trim(),
                        ID = module.Feature.ID.Trim(),
                        Category = module.Feature.Category.Trim(),
                        OldID = module.Feature.OldID,
                        ProductName = module.Feature.ProductName?.Trim(),
                        Unlimited = module.Feature.Unlimited,
                        Active = module.Feature.Active,
                        SeatNumber = module.SeatNum
                    });
                }
            }

            return localModuleList;
        }

        public IContributorRightsDto GetUserModuleFunctionRights(RightsArgs rightsArgs)
        {
            return RightsMapper.ToDto(baseInfoRepository.GetUserModuleFunctionRights(rightsArgs));
        }

        public IContributorRightsDto GetEmployeeModuleFunctionRights(RightsArgs rightsArgs)
        {
            return RightsMapper.ToDto(baseInfoRepository.GetEmployeeModuleFunctionRights(rightsArgs));
        }

        public IEnumerable<IPaintingDto> GetPaintings(PaintingExpandMode paintingExpandMode, int companyId)
        {
            var paintingList = PaintingMapper.ToDto(baseInfoRepository.GetPaintings());
            ExpandPaintings(paintingList, paintingExpandMode, companyId);
            // Only this method sorts by name; GetPaintingsByIds returns the mapped order
            // unchanged. If the mapper returns null, the result is null.
            return paintingList?.OrderBy(pnt => pnt.Name);
        }

        public IEnumerable<IPaintingDto> GetPaintingsByIds(HashSet<int> paintingIds, PaintingExpandMode paintingExpandMode, int companyId)
        {
            var paintingList = PaintingMapper.ToDto(baseInfoRepository.GetPaintingsByIds(paintingIds));
            ExpandPaintings(paintingList, paintingExpandMode, companyId);
            return paintingList;
        }

        public int DeletePaintings(HashSet<int> paintingIdToDeleteList)
        {
            var paintingManager = new PaintingManager
            {
                PaintingToDeleteList = paintingIdToDeleteList,
                PaintingToolingToDeleteList = new List<IPaintingToolingSave>()
            };

            // Each tooling link found for a painting being deleted is queued as a painting-tooling
            // delete, so the links are removed along with the paintings in one ManagePainting
            // call.
            var toolingDictionary = GetToolingByPaintingIdsAsDictionaryByPaintingId(paintingIdToDeleteList, -1);
            if (toolingDictionary != null && toolingDictionary.Any())
            {
                foreach (var toolingEntry in toolingDictionary)
                {
                    var paintingId = toolingEntry.Key;
                    foreach (var tooling in toolingEntry.Value)
                    {
                        paintingManager.PaintingToolingToDeleteList.Add(new PaintingToolingSave
                        {
                            ToolingId = tooling.Id,
                            PaintingId = paintingId
                        });
                    }
                }
            }

            ManagePainting(paintingManager);

            // As with countries, the result is the number of ids requested.
            return paintingIdToDeleteList.Count;
        }

        private HashSet<int> ManagePainting(IPaintingManager paintingManager)
        {
            baseInfoRepository.ManagePainting(paintingManager);

            var paintingIdList = new HashSet<int>();
            if (paintingManager.PaintingToCreateKeyList?.Any() == true)
            {
                foreach (var paintingToCreate in paintingManager.PaintingToCreateKeyList)
                {
                    paintingIdList.Add(paintingToCreate.Id);
                }
            }

            if (paintingManager.PaintingToUpdateKeyList?.Any() == true)
            {
                foreach (var paintingToUpdate in paintingManager.PaintingToUpdateKeyList)
                {
                    paintingIdList.Add(paintingToUpdate.Id);
                }
            }

            return paintingIdList;
        }

        public IEnumerable<IPaintingDto> SavePaintings(List<IPaintingSaveDto> paintingToSaveList)
        {
            var paintingIdList = default(HashSet<int>);
            var paintingManager = new PaintingManager();

            // The first action validates and sorts the requests, and the second writes them
            // through the repository; paintingIdList is captured by the second lambda and read
            // after the wrapper returns.
            WrapInsideSaveTransaction(() =>
            {
                PreparePainting(paintingManager, paintingToSaveList, true, true);
            }
            , () =>
            {
                paintingIdList = ManagePainting(paintingManager);
            });

            // The saved paintings are reread with only their tooling expanded, using the ids
            // collected by ManagePainting.
            return GetPaintingsByIds(paintingIdList, PaintingExpandMode.ToolingOnly, -1);
        }

        private void PreparePainting(IPaintingManager paintingManager, IEnumerable<IPaintingSaveDto> paintingToPrepareList, bool isCreateAllowed, bool isUpdateAllowed)
        {
            if (paintingManager == null)
            {
                throw new ArgumentNullException(nameof(paintingManager));
            }

            if (paintingToPrepareList == null)
            {
                throw new ArgumentNullException(nameof(paintingToPrepareList));
            }

            // All four lists are reset before the empty check; the tooling delete list starts
            // empty here, unlike DeletePaintings, which fills it.
            paintingManager.PaintingToCreateKeyList = new PaintingSaveKeyList();
            paintingManager.PaintingToUpdateKeyList = new PaintingSaveKeyList();
            paintingManager.PaintingToolingToCreateList = new List<IPaintingToolingSave>();
            paintingManager.PaintingToolingToDeleteList = new List<IPaintingToolingSave>();

            if (paintingToPrepareList?.Any() != true)
            {
                return;
            }

            // Evaluated once for the whole batch rather than per painting.
            var hasToolingForMachining = HasToolingForMachining(-1, ValvoNia.Base.Enums.Usinage.Z3D);

            const string itemName = nameof(Painting);
            var tempId = -1;

            // Read once, so every item in the batch is checked against the same setting.
            var allowSubcontracting = SpConfiguration.Value.GeneralConfiguration.SubcontractingEnabled;
            var existingPaintingIdList = new HashSet<int>();
            var toolingId = new HashSet<int>();
            foreach (var paintingToSave in paintingToPrepareList)
            {
                CheckIdForCreateOrUpdate(paintingToSave.Id, isCreateAllowed, isUpdateAllowed, itemName);
                CheckTextLength(paintingToSave.Name, true, 31, itemName, nameof(paintingToSave.Name));
                // A thickness of zero or less stops the whole batch with a translated business
                // error that includes the rejected value.
                if (paintingToSave.Thickness <= 0)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.CheckFieldAndRetry, string.Format(Translate.Key(DictionaryTermKeyEnum.PAINTING_THICKNESS_MUST_BE_GREATER_THAN_ZERO), itemName, nameof(paintingToSave.Thickness), paintingToSave.Thickness));
                }
                // When no tooling for machining exists, both tooling fields are forced to Unknown,
                // so the subcontract check below cannot reject such a painting.
                if (!hasToolingForMachining)
                {
                    paintingToSave.ToolingPartType = ToolingPartType.Unknown;
                    paintingToSave.ToolingStatus = ToolingStatus.Unknown;
                }

                if (!allowSubcontracting && paintingToSave.ToolingStatus == ToolingStatus.Subcontract)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.CheckFieldAndRetry, Translate.Key(DictionaryTermKeyEnum.SUBCONTRACTING_DISABLED));
                }

                var paintingSave = PaintingMapper.ToSavePoco(paintingToSave);
                // A painting with a positive id counts as an update and its id is kept for the
                // tooling lookup; any other id is replaced by the next negative temporary id, as
                // with countries.
                if (paintingSave.Id > 0)
                {
                    existingPaintingIdList.Add(paintingSave.Id);
                    paintingManager.PaintingToUpdateKeyList.Add(paintingSave);
                }
                else
                {
                    paintingSave.Id = tempId--;
                    paintingToSave.Id = paintingSave.Id;
                    paintingManager.PaintingToCreateKeyList.Add(paintingSave);
                }

                // Tooling ids from all paintings are merged into one set, so a tooling shared by
                // several paintings is fetched once.
                if (paintingToSave.ToolingIdList?.Any() == true)
                {
                    toolingId.UnionWith(paintingToSave.ToolingIdList);
                }
            }

            // Each lookup runs only when it has ids to fetch; otherwise null is passed to
            // CheckPainting instead of an empty dictionary.
            Dictionary<int, IToolingDto> toolings = null;
            if (toolingId.Any())
            {
                toolings = GetToolingByIds(toolingId);
            }

            Dictionary<int, List<IToolingDto>> existingToolingDictionary = null;
            if (existingPaintingIdList.Any())
            {
                existingToolingDictionary = GetToolingByPaintingIdsAsDictionaryByPaintingId(existingPaintingIdList, -1);
            }
            // Receives the original requests together with the fetched toolings, the existing
            // links of updated paintings, and the manager being prepared.
            CheckPainting(paintingToPrepareList, toolings, existingToolingDictionary, paintingManager);
        }
    }
}
