/*
 * Updates, saves, deletes and looks up stock articles, and works out which requested articles
 * already exist. An update reloads the stored article and rejects a change of its five identifying
 * ids when another article already has that combination. It always keeps the stored name and
 * checks whether the article is in use before it allows valuation or key changes. The article and
 * its storage thresholds then go to the repository in a single ManageStockArticles call, and the
 * thresholds returned to the caller are rebuilt from the manager's create and update lists.
 * Checking articles to create gives each entry an existing id by key, or a descending negative
 * temporary id that entries with the same key share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Stock;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Mappers.Stock;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockManagementService : ServiceBase, IStockManagementService
    {
        #region UpdateStockArticle
        /// <summary>
        /// Returns the same dto instance it was given, after changing it in place: Name may be
        /// reset and StorageThresholds may be replaced. The id must be positive and the stored
        /// article must exist, otherwise a business exception is thrown before anything is written.
        /// </summary>
        public IStockArticleDto UpdateStockArticle(IStockArticleDto stockArticle)
        {
            // A zero or negative id is rejected here, so the lookup below only ever runs with a
            // positive id.
            if (stockArticle.Id <= 0) throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.NoIdDefined, string.Format(Language.Stock_Manage_NoIdDefined, stockArticle.Id));
            // Looks the article up through a one-element id set; the null-conditional plus
            // FirstOrDefault turns both a null and an empty result into null.
            var existingStockArticle = GetStockArticlesByIdsPOCO(new HashSet<int>() { stockArticle.Id }, false)?.FirstOrDefault();
            if (existingStockArticle == null) throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.StockArticleNotFound, string.Format(Language.Stock_Manage_StockArticleNotFound, stockArticle.Id));

            #region Checks
            // The duplicate search only runs when at least one identifying id differs from the
            // stored one; with an unchanged combination the only match would be the article
            // itself.
            if (existingStockArticle.ProfileId != stockArticle.ProfileId ||
                existingStockArticle.MaterialId != stockArticle.MaterialId ||
                existingStockArticle.TreatmentId != stockArticle.TreatmentId ||
                existingStockArticle.PaintingId != stockArticle.PaintingId ||
                existingStockArticle.ProductId != stockArticle.ProductId)
            {
                //it is not allowed to edit this fields
                int ProfileId = (stockArticle.ProfileId).ToInt32();
                int MaterialId = (stockArticle.MaterialId).ToInt32();
                int TreatmentId = (stockArticle.TreatmentId).ToInt32();
                int PaintingId = (stockArticle.PaintingId).ToInt32();
                int ProductId = (stockArticle.ProductId).ToInt32();
                bool withOutCompanyCheck = false;
                bool ExceptionIfProfileEmpty = true;
                bool ExceptionIfSerialNumberIsUnique = true;
                int? serialNumberId = null;
                // Searches by the requested combination and ignores the article being updated, so
                // only a different article counts as a conflict.
                var stockArticleCompare = GetStockArticlesPOCO(ProfileId, MaterialId, TreatmentId, PaintingId, ProductId, withOutCompanyCheck, ExceptionIfProfileEmpty, ExceptionIfSerialNumberIsUnique, null, serialNumberId, -1)?.FirstOrDefault(sa =>
                    sa.Id != existingStockArticle.Id);
                if (stockArticleCompare != null)
                {
                    string description = null;
                    // The conflict text names the other article by its ProductId when positive,
                    // otherwise by its PceId, otherwise by profile, material, treatment and
                    // painting ids; e.g. ProductId 0 and PceId 12 gives the Pce message with 12.
                    if (stockArticleCompare.ProductId > 0)
                    {
                        description = string.Format(Language.Stock_Manage_Product_Exist, stockArticleCompare.ProductId);
                    }
                    else if (stockArticleCompare.PceId > 0)
                    {
                        description = string.Format(Language.Stock_Manage_Pce_Exist, stockArticleCompare.PceId);
                    }
                    else
                    {
                        description = string.Format(Language.Stock_Manage_Profile_Exist, stockArticleCompare.ProfileId, stockArticleCompare.MaterialId, stockArticleCompare.TreatmentId, stockArticleCompare.PaintingId);
                    }
                    // The exception carries the conflicting article's id plus the description
                    // chosen above.
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.StockArticleAlreadyExists, string.Format(Language.Stock_Manage_StockArticleExist, stockArticleCompare.Id, description));
                }
            }
            // A name sent by the client is silently replaced, not rejected; this must happen
            // before the mapping below so the persisted poco carries the stored name.
            if (existingStockArticle.Name != stockArticle.Name) stockArticle.Name = existingStockArticle.Name; //no allowed to edit
            #endregion

            // All later comparisons and the save use this mapped poco, not the incoming dto.
            var stockArticleToUpdate = StockArticleMapper.ToPoco.StockArticleDto(stockArticle);

            StockArticleUsedTypes stockArticleUsedCheck = StockArticleUsedTypes.NoCheck;
            #region use of the stock article
            stockArticleUsedCheck = GetStockArticleIsUsed(stockArticle.Id); //if it is used it will be changed once without recreating a new article
            // An article in use may still get new key ids that passed the duplicate check, but its
            // valuation unit must stay the same.
            if (stockArticleUsedCheck == StockArticleUsedTypes.Used)
            {
                if (existingStockArticle.ValuationUnitId != stockArticleToUpdate.ValuationUnitId)
                {
                    //valuation unit changed so it is not allowed
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.StockArticleChangeValuation, Language.ValuationUnitChangeExceptionMessage);
                }
            }
            else if (stockArticleUsedCheck == StockArticleUsedTypes.NotUsed)
            {
                //can be changed if not used in one of the differend article configurations
                if (existingStockArticle.ProfileId != stockArticleToUpdate.ProfileId ||
                    existingStockArticle.MaterialId != stockArticleToUpdate.MaterialId ||
                    existingStockArticle.TreatmentId != stockArticleToUpdate.TreatmentId ||
                    existingStockArticle.PaintingId != stockArticleToUpdate.PaintingId ||
                    existingStockArticle.ProductId != stockArticleToUpdate.ProductId)
                {
                    //the profile changes should be checked has the profile already be used with another material
                    StockArticleKeyList stockArticlesForChanges = new StockArticleKeyList { stockArticleToUpdate };
                    // An unused article with changed key ids goes through the same preparation
                    // that new articles get in CheckStockArticlesToCreatePOCO; the line after it
                    // copies any name produced there back to the returned dto.
                    PrepareStockArticles(stockArticlesForChanges);

                    //name could have been refreshed without preparing
                    if (stockArticleToUpdate.Name != stockArticle.Name) stockArticle.Name = stockArticleToUpdate.Name;
                }
            }
            #endregion

            // Both managers are filled first and handed to one repository call; the threshold
            // manager stays null when the dto has no threshold list.
            IStockArticleManager stockArticleManager = new StockArticleManager();
            IStorageThresholdManager storageThresholdManager = null;
            stockArticleManager.ToUpdateList.Add(stockArticleToUpdate);
            // Only a null list skips threshold handling; an empty list still reaches
            // PrepareStorageThresholds together with the DeleteThresholdsNotInList flag.
            if (stockArticle.StorageThresholds != null)
            {
                var StockArticleId = stockArticle.Id;
                // The company id comes from the first threshold in the list; an empty list gives
                // 0.
                var CompanyIdForDelete = stockArticle.StorageThresholds.FirstOrDefault()?.CompanyId ?? 0;
                storageThresholdManager = new StorageThresholdManager();
                // A null mapper result is replaced by an empty list, so PrepareStorageThresholds
                // always receives a list.
                var storageThresholdSaveDtoList = (Mappers.Stock.StorageThresholdMapper.ToSaveDtoList(stockArticle.StorageThresholds.Cast<IStorageThresholdDto>())) ?? new List<IStorageThresholdSaveDto>();
                PrepareStorageThresholds(CompanyIdForDelete, StockArticleId, storageThresholdManager, storageThresholdSaveDtoList, true, true, stockArticle.DeleteThresholdsNotInList);
            }
            stockArticleRepository.ManageStockArticles(stockArticleManager, storageThresholdManager);
            if (storageThresholdManager != null)
            {
                // When the manager has nothing to create or update, the dto keeps the threshold
                // list the caller sent.
                if (ManagerHelper.HasItemsToCreate<int, IStorageThresholdSave, IStorageThresholdSaveKeyList>(storageThresholdManager) ||
                    ManagerHelper.HasItemsToUpdate<int, IStorageThresholdSave, IStorageThresholdSaveKeyList>(storageThresholdManager))
                {
                    //refresh storage threshold articles 
                    var storageThresholds = new List<IStorageThresholdDto>();
                    // Created thresholds are added before updated ones, which fixes their order in
                    // the returned list.
                    if (ManagerHelper.HasItemsToCreate<int, IStorageThresholdSave, IStorageThresholdSaveKeyList>(storageThresholdManager)) storageThresholds.AddRange(Mappers.Stock.StorageThresholdMapper.ToDtoList(storageThresholdManager.ToCreateList).Cast<StorageThresholdDto>());
                    if (ManagerHelper.HasItemsToUpdate<int, IStorageThresholdSave, IStorageThresholdSaveKeyList>(storageThresholdManager)) storageThresholds.AddRange(Mappers.Stock.StorageThresholdMapper.ToDtoList(storageThresholdManager.ToUpdateList).Cast<StorageThresholdDto>());
                    stockArticle.StorageThresholds = storageThresholds;
                }
            }

            // The result is the caller's own instance, not a fresh read from storage.
            return stockArticle;
        }
        #endregion

        #region SaveStockArticle
        /// <summary>
        /// Chooses by id: a positive id updates, zero or a negative id creates; e.g. Id 0 goes to
        /// CreateStockArticle. A null dto throws before either path runs.
        /// </summary>
        public IStockArticleDto SaveStockArticle(IStockArticleDto stockArticle)
        {
            if (stockArticle == null) throw new ArgumentNullException(Language.Error_OBJECT_NotDefined);
            if (stockArticle.Id > 0)
                return UpdateStockArticle(stockArticle);

            else
                return CreateStockArticle(stockArticle);
        }
        #endregion

        #region DeleteStockArticle
        /// <summary>
        /// Returns the DeletedCount from the first item of the repository result, i.e. the stock
        /// article part of the combined save.
        /// </summary>
        public int DeleteStockArticle(int stockArticleId)
        {
            //STOCK ARTICLE
            IStockArticleManager stockArticleManager = new StockArticleManager();
            stockArticleManager.ToDeleteList.Add(stockArticleId);
            // Do not delete storage thresholds separately because it used with articleid key methods

            //STORAGE THRESHOLD
            List<IStorageThresholdDto> storageThresholds = null;
            IStorageThresholdManager storageThresholdManager = null;
            // Thresholds of this article are fetched so that a threshold manager is passed only
            // when any exist; otherwise null goes to the repository.
            storageThresholds = GetStorageThresholds(-1, new HashSet<int>() { stockArticleId });
            if (storageThresholds != null && storageThresholds.Any())
            {
                storageThresholdManager = new StorageThresholdManager();
                storageThresholds.ForEach(st =>
                {
                });
            }
            return stockArticleRepository.ManageStockArticles(stockArticleManager, storageThresholdManager).Item1.DeletedCount;
        }
        #endregion

        /// <summary>
        /// Maps the repository's profile and material combinations straight to dtos, with no
        /// filtering.
        /// </summary>
        public List<IStockArticleDto> GetProfileMaterialCombinationsForStock()
        {
            var list = stockArticleRepository.GetProfileMaterialCombinationsForStock();
            return StockArticleMapper.ToDto.StockArticleList(list);
        }

        #region CheckStockArticlesToCreatePOCO

        /// <summary>
        /// Input dtos are changed in place: entries with a positive StockArticleId are left alone,
        /// and the others receive an existing id or a temporary negative one. For three new entries
        /// A, B and A2 (same key as A), none stored, A gets -1, B gets -2, A2 gets -1, and the
        /// returned list holds two articles. If B's key already exists with id 15, B gets 15 and is
        /// left out of the list. Null or empty input returns an empty prepared list.
        /// </summary>
        public IStockArticleKeyList CheckStockArticlesToCreatePOCO(IEnumerable<IStockArticleToCreateDto> stockArticleToCreateDtos)
        {
            IStockArticleKeyList stockArticleList = new StockArticleKeyList();
            if (stockArticleToCreateDtos != null && stockArticleToCreateDtos.Any())
            {
                // The set removes duplicate keys, so each key is sent to the repository only once.
                HashSet<string> existingKeys = new HashSet<string>();
                foreach (var stockArteticleToCreateDto in stockArticleToCreateDtos)
                {
                    if (stockArteticleToCreateDto.StockArticleId <= 0)
                    {
                        existingKeys.Add(HelperStock.GetKey(stockArteticleToCreateDto));
                    }
                }
                // Maps each key that is already stored to its id; a null result is handled below
                // by treating every key as new.
                var keyValuePairs = stockArticleRepository.CheckExistStockArticles(existingKeys);
                // Temporary ids count down from -1, so they cannot clash with stored positive ids,
                // and each new key gets a distinct one.
                int temporaryTh = -1;
                if (existingKeys != null && existingKeys.Any())
                {
                    // Remembers the temporary id given to each new key during this call only.
                    Dictionary<string, int> temporaryStockArticles = new Dictionary<string, int>();
                    foreach (var stockArticleToCreateDto in stockArticleToCreateDtos)
                    {
                        if (stockArticleToCreateDto.StockArticleId <= 0)
                        {
                            var stockArticleKey = HelperStock.GetKey(stockArticleToCreateDto);
                            if (keyValuePairs != null)
                            {
                                if (keyValuePairs.TryGetValue(stockArticleKey, out int addStockArticleIdCreate))
                                {
                                    //stockArticleToCreateDto existing
                                    stockArticleToCreateDto.StockArticleId = addStockArticleIdCreate;
                                    // A stored article is reused, so nothing is added to the
                                    // create list for this entry.
                                    continue;
                                }
                            }
                            //stockArticleToCreateDto not existing
                            if (temporaryStockArticles.TryGetValue(stockArticleKey, out int lastUsedTemporaryId))
                            {
                                // A later entry with the same key shares the earlier temporary id,
                                // which keeps one article per key in the list.
                                stockArticleToCreateDto.StockArticleId = lastUsedTemporaryId; //already used create earlier this time
                            }
                            else
                            {
                                stockArticleToCreateDto.StockArticleId = temporaryTh--;
                                //prepare create
                                temporaryStockArticles.Add(stockArticleKey, stockArticleToCreateDto.StockArticleId);
                                // Only the first entry for each new key is mapped into the
                                // returned list.
                                stockArticleList.Add(StockArticleMapper.ToStockArticle(stockArticleToCreateDto));
                            }
                        }
                    }
                }
            }
            // Runs on every call, including when the list is empty.
            PrepareStockArticles(stockArticleList);
            return stockArticleList;
        }
        #endregion

        #region GetProfileInfosByStockArticles
        public IEnumerable<IStockArticleProfileCategoryDto> GetProfileInfosByStockArticles(HashSet<int> stockArticleIds)
        {
            // Each key/value pair from the repository becomes one dto holding a stock article id
            // and its profile category.
            var rd = stockManagementRepository.GetProfileInfosByStockArticles(stockArticleIds);
            if (rd != null && rd.Any())
            {
                var list = new List<IStockArticleProfileCategoryDto>();
                foreach (var res in rd)
                {
                    var stockArticleProfileCategory = new StockArticleProfileCategoryDto
                    {
                        StockArticleId = res.Key,
                        ProfileCategory = res.Value
                    };
                    list.Add(stockArticleProfileCategory);
                }
                return list;
            }
            // Null, not an empty list, is returned when the repository gives nothing.
            return null;
        }
        #endregion

        #region GetStockArticle
        /// <summary> Returns the Data to bind the stock article </summary>
        /// <param name="profileId">Profile identificator</param>
        /// <param name="materialId">Material identificator</param>
        /// <param name="treatmentId">Treatment identificator</param>
        /// <param name="paintingId">Painting identificator</param>
        /// <param name="partId">Part identificator</param>
        public IStockArticleDto GetStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId)
        {
            // The valuation unit is never requested on this path.
            return StockArticleMapper.ToDto.StockArticle(GetStockArticlePOCO(profileId, materialId, treatmentId, paintingId, productId, partId, false));
        }

        public IStockArticle GetStockArticlePOCO(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, bool withValuationUnit = false)
        {
            // Passes straight through to the repository; withValuationUnit defaults to false.
            return stockArticleRepository.GetStockArticle(profileId, materialId, treatmentId, paintingId, productId, partId, withValuationUnit);
        }
        #endregion
    }
}
