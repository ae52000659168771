/*
 * Validates, sorts and persists storage thresholds for stock articles, and reads back the stored
 * result. The public save, update and delete methods each fill a fresh StorageThresholdManager
 * with create, update and delete lists, then hand it to the repository in one
 * ManageStorageThresholds call. PrepareStorageThresholds does all the validation and sorting
 * before that call, so any exception it throws stops the batch before the repository is reached.
 * Save and update then reload the thresholds through GetStorageThresholds. The activity stream and
 * delete-by-article methods pass straight through to the repository.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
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

namespace Jalvavel.Logic.Services.Stock
{
    /// <summary>
    /// Service implementation for managing stocks
    /// </summary>
    internal partial class StockManagementService : ServiceBase, IStockManagementService
    {
        #region Create / Delete / Update
        /// <summary>
        /// Update stock storage thresholds
        /// </summary>
        /// <param name="companyId">The company ID</param>
        /// <param name="stockArticleId">The stock article ID</param>
        /// <param name="storageThresholds">The storage thresholds to update</param>
        /// <returns>The updated storage thresholds</returns>
        public List<IStorageThresholdDto> UpdateStorageThresholds(int companyId, int stockArticleId, IEnumerable<IStorageThresholdSaveDto> storageThresholds)
        {
            // Only a null sequence is rejected here; an empty sequence goes on through preparation
            // and leads to a repository call with empty lists.
            if (storageThresholds is null)
                throw new ArgumentNullException(nameof(storageThresholds));

            // A new manager per call keeps the create, update and delete lists of this request
            // apart from any other call.
            IStorageThresholdManager storageThresholdManager = new StorageThresholdManager();

            // The flags are create false, update true and delete false. Any item with an Id of
            // zero or less is rejected as bad input, so this method can only change thresholds
            // that already exist.
            PrepareStorageThresholds(companyId,
                                     stockArticleId,
                                     storageThresholdManager,
                                     storageThresholds,
                                     false,
                                     true,
                                     false);

            // The repository is reached only after PrepareStorageThresholds returns. A validation
            // failure there leaves the manager unsent, so no part of the batch is written.
            ManageStorageThresholds(storageThresholdManager);

            // When stockArticleId is positive, the reload is narrowed to a set holding that one
            // article id. Otherwise null is passed as the filter.
            HashSet<int>? storageThresholdIds = null;
            if (stockArticleId > 0)
            {
                storageThresholdIds = new HashSet<int>()
                {
                    stockArticleId
                };
            }

            // Returns the thresholds read back after the write, not the input DTOs.
            return GetStorageThresholds(companyId, storageThresholdIds);
        }

        /// <summary>
        /// Delete storage thresholds by IDs
        /// </summary>
        /// <param name="storageThresholdIds">The IDs of storage thresholds to delete</param>
        /// <returns>The number of deleted storage thresholds</returns>
        public int DeleteStorageThresholds(HashSet<int> storageThresholdIds)
        {
            if (storageThresholdIds is null)
                throw new ArgumentNullException(nameof(storageThresholdIds));

            // The given IDs become the delete list directly, and the create and update lists stay
            // empty, so this call only deletes.
            IStorageThresholdManager storageThresholdManager = new StorageThresholdManager()
            {
                ToDeleteList = storageThresholdIds
            };

            ManageStorageThresholds(storageThresholdManager);

            // The result is the count of the manager's delete list, read after the repository
            // call. The IManagerResult returned by ManageStorageThresholds is not used for it.
            return storageThresholdManager.ToDeleteList.Count;
        }

        /// <summary>
        /// Delete storage thresholds by stock article ID
        /// </summary>
        /// <param name="stockArticleId">The stock article ID</param>
        /// <returns>The number of deleted storage thresholds</returns>
        public int DeleteStorageThresholdsByStockArticleId(int stockArticleId)
        {
            // The count comes from the repository, unlike DeleteStorageThresholds, which counts
            // the IDs it queued.
            return stockManagementRepository.DeleteStorageThresholdsByStockArticleId(stockArticleId);
        }

        /// <summary>
        /// Save stock storage thresholds
        /// </summary>
        /// <param name="companyId">The company ID</param>
        /// <param name="stockArticleId">The stock article ID</param>
        /// <param name="deleteNotInList">True to delete storage thresholds not in the given saved storage thresholds list, false otherwise</param>
        /// <param name="storageThresholds">The storage thresholds to save</param>
        /// <returns>The created or updated storage thresholds</returns>
        public List<IStorageThresholdDto> SaveStorageThresholds(int companyId, int stockArticleId, bool deleteNotInList, IEnumerable<IStorageThresholdSaveDto> storageThresholds)
        {
            if (storageThresholds is null)
                throw new ArgumentNullException(nameof(storageThresholds));

            IStorageThresholdManager storageThresholdManager = new StorageThresholdManager();

            // Create and update are both allowed here. deleteNotInList decides whether existing
            // thresholds missing from the input are queued for deletion.
            PrepareStorageThresholds(companyId,
                                     stockArticleId,
                                     storageThresholdManager,
                                     storageThresholds,
                                     true,
                                     true,
                                     deleteNotInList);

            ManageStorageThresholds(storageThresholdManager);

            HashSet<int>? storageThresholdIds = null;
            if (stockArticleId > 0)
            {
                storageThresholdIds = new HashSet<int>()
                {
                    stockArticleId
                };
            }

            return GetStorageThresholds(companyId, storageThresholdIds);
        }

        /// <summary>
        /// Prepare storage thresholds with the given storage thresholds and boolean flags
        /// </summary>
        /// <param name="companyId">The company ID</param>
        /// <param name="stockArticleId">The stock article ID</param>
        /// <param name="storageThresholdManager">The storage threshold manager to fill</param>
        /// <param name="storageThresholds">The storage thresholds to save</param>
        /// <param name="isCreateAllowed">True to allow create</param>
        /// <param name="isUpdateAllowed">True to allow update</param>
        /// <param name="isDeleteAllowed">True to allow delete</param>
        private void PrepareStorageThresholds(int companyId, int stockArticleId, IStorageThresholdManager storageThresholdManager, IEnumerable<IStorageThresholdSaveDto> storageThresholds, bool isCreateAllowed, bool isUpdateAllowed, bool isDeleteAllowed)
        {
            if (storageThresholdManager is null)
                throw new ArgumentNullException(nameof(storageThresholdManager));

            if (storageThresholds is null)
                throw new ArgumentNullException(nameof(storageThresholds));
            
            // Holds existing thresholds loaded for the duplicate check. The delete step reuses
            // this list when it is set, instead of reading again.
            List<IStorageThresholdDto>? addedStorageThresholds = null;

            // With an empty input, all validation and queuing is skipped and only the delete step
            // can run. With deletion allowed, that step queues every existing threshold in the
            // loaded scope.
            if (storageThresholds is not null && storageThresholds.Any())
            {
                HashSet<int> storageIds = new();
                HashSet<int> locationIds = new();
                // A set of tuples, so items with the same article, length and width give one
                // entry, and each combination is checked once against its category.
                HashSet<(int StockArticleId, double length, double width)> stockArticleAndDimensions = new();

                foreach (var storageThreshold in storageThresholds)
                {
                    // The sign of Id decides create or update here, matching the split into
                    // ToCreateList and ToUpdateList further down.
                    if (storageThreshold.Id <= 0)
                    {
                        if (!isCreateAllowed)
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BadInput, nameof(isCreateAllowed));
                    }
                    else if (storageThreshold.Id > 0)
                    {
                        if (!isUpdateAllowed)
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BadInput, nameof(isUpdateAllowed));
                    }
                    if (storageThreshold.Width < 0)
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BadInput, nameof(storageThreshold.Width));

                    if (storageThreshold.CompanyId < 0)
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BadInput, nameof(storageThreshold.CompanyId));

                    // At least one bound is required; a threshold with neither a minimum nor a
                    // maximum is a WrongArgument error.
                    if (storageThreshold.Minimum is null && storageThreshold.Maximum is null)
                        throw new LogicException(ZalneBex.Enums.ErrorCode.WrongArgument, null, $"{nameof(storageThreshold.Minimum)} {nameof(storageThreshold.Maximum)}");

                    // The order check runs only when both bounds are positive. Min 10 with Max 5
                    // is rejected, but Min 10 with Max null passes, because a lifted comparison
                    // with null is false.
                    if (storageThreshold.Minimum > 0 && storageThreshold.Maximum > 0 && storageThreshold.Maximum < storageThreshold.Minimum)
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BadInput, $"{nameof(storageThreshold.Minimum)} is bigger than {nameof(storageThreshold.Maximum)}");

                    // This writes into the caller's DTO, so the dimension checks and the mapping
                    // below see the filled-in article id.
                    if (storageThreshold.StockArticleId <= 0)
                        storageThreshold.StockArticleId = stockArticleId;

                    // A positive LocationId takes precedence. An item with both ids set only has
                    // its location collected and later checked, never its storage.
                    if (storageThreshold.LocationId > 0)
                        locationIds.Add(storageThreshold.LocationId.Value);
                    else if (storageThreshold.StorageId > 0)
                        storageIds.Add(storageThreshold.StorageId.Value);

                    if (storageThreshold.StockArticleId > 0)
                        stockArticleAndDimensions.Add(new(storageThreshold.StockArticleId, storageThreshold.Length.ToDouble(), storageThreshold.Width.ToDouble()));
                }

                // Locations and storages are each fetched in one batched call for all items,
                // rather than once per item.
                Dictionary<int, ILocationDto>? locationsByIds = null;
                if (locationIds is not null && locationIds.Any())
                    locationsByIds = baseInfoService.Value.GetLocationByIdsDictionary(locationIds, true);

                Dictionary<int, IStorageDto>? storagesByIds = null;
                if (storageIds is not null && storageIds.Any())
                    storagesByIds = baseInfoService.Value.GetStorageByIdsAsDictionary(storageIds);

                // The second pass starts only after every item has passed the field checks of the
                // first pass.
                foreach (var storageThreshold in storageThresholds)
                {
                    // Each item's location or storage is checked against companyId using the
                    // dictionaries fetched above. Items with neither id set skip this check.
                    if (storageThreshold.LocationId > 0)
                        CheckLocationAndStorageCompany(locationsByIds, storageThreshold.LocationId, companyId, false, storageThreshold.Id, nameof(locationsByIds));
                    else if (storageThreshold.StorageId > 0)
                        CheckStorageCompany(storagesByIds, storageThreshold.StorageId, companyId, false, storageThreshold.Id, nameof(locationsByIds));

                    // Queued by the same Id rule as the first pass: zero or less goes to
                    // ToCreateList, anything else to ToUpdateList.
                    IStorageThresholdSave storageThresholdSave = storageThreshold.ToSavePoco();

                    if (storageThresholdSave.Id <= 0)
                        storageThresholdManager.ToCreateList.Add(storageThresholdSave);
                    else
                        storageThresholdManager.ToUpdateList.Add(storageThresholdSave);
                }

                // Dimension rules depend on the article's profile category, fetched for all
                // distinct article ids in one repository call.
                if (stockArticleAndDimensions is not null && stockArticleAndDimensions.Any())
                {
                    Dictionary<int, Profile_Category>? profileCategoryDictionary = stockManagementRepository.GetProfileInfosByStockArticles(stockArticleAndDimensions.Select(x => x.StockArticleId).ToHashSet());
                    // If the repository returns nothing, all dimension checks are skipped. If it
                    // returns entries but not one for a given article, an
                    // ArgumentOutOfRangeException is thrown.
                    if (profileCategoryDictionary is not null && profileCategoryDictionary.Any())
                    {
                        foreach (var stockArticleAndDimension in stockArticleAndDimensions)
                        {
                            if (!profileCategoryDictionary.TryGetValue(stockArticleAndDimension.StockArticleId, out Profile_Category profileCategory))
                                throw new ArgumentOutOfRangeException(nameof(stockArticleAndDimension.StockArticleId), stockArticleAndDimension.StockArticleId, nameof(profileCategoryDictionary));

                            // Length must be positive for every category except Profile; a Profile
                            // article may have a length of zero or less.
                            if (stockArticleAndDimension.length <= 0 && profileCategory != Profile_Category.Profile)
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BadInput, $"Length must be defined for category {profileCategory}");

                            // Together with the next check, a positive width is accepted only for
                            // Panel, and Panel needs one. Width 3 on a Profile throws here; width
                            // 0 on a Panel throws below.
                            if (stockArticleAndDimension.width > 0 && profileCategory != Profile_Category.Panel)
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BadInput, $"Width must be defined for category {profileCategory}");

                            if (stockArticleAndDimension.width <= 0 && profileCategory == Profile_Category.Panel)
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BadInput, $"Width must not be defined for category {profileCategory}");
                        }
                    }
                }

                // Only items being created feed the duplicate check, so updates are never compared
                // against existing thresholds.
                HashSet<int>? stockArticleIds = null;
                if (storageThresholdManager.ToCreateList is not null && storageThresholdManager.ToCreateList.Count > 0)
                    stockArticleIds = storageThresholdManager.ToCreateList.Where(st => st.StockArticleId > 0)
                                                                          .Select(st => st.StockArticleId)
                                                                          .ToHashSet();
                if (stockArticleIds?.Count > 0)
                {
                    // Loads the existing thresholds of every article that has a new item. The
                    // result is also kept in addedStorageThresholds for the delete step.
                    addedStorageThresholds = GetStorageThresholds(companyId, stockArticleIds);

                    if (addedStorageThresholds is not null && addedStorageThresholds.Any())
                    {
                        foreach (var storageThresholdToCreate in storageThresholdManager.ToCreateList)
                        {
                            // An item counts as a duplicate only if all six fields are equal.
                            // Length and Width are compared with ==, so only an exact match is
                            // caught.
                            var sameStorageThreshold = addedStorageThresholds.FirstOrDefault(x => x.StockArticleId == storageThresholdToCreate.StockArticleId &&
                                                                                                  x.CompanyId == storageThresholdToCreate.CompanyId &&
                                                                                                  x.StorageId == storageThresholdToCreate.StorageId &&
                                                                                                  x.LocationId == storageThresholdToCreate.LocationId &&
                                                                                                  x.Length == storageThresholdToCreate.Length &&
                                                                                                  x.Width == storageThresholdToCreate.Width);
                            // Throwing here, before the repository call, means no item of the
                            // batch is written when one duplicate is found.
                            if (sameStorageThreshold is not null)
                                throw new LogicException(ZalneBex.Enums.ErrorCode.DBOperationFailure, null, $"Trying to create a storage threshold with same specs as an existing one." +
                                                                                                        $" stockArticleId = {sameStorageThreshold.StockArticleId}{Environment.NewLine}" +
                                                                                                        $" companyId = {sameStorageThreshold.CompanyId}{Environment.NewLine}" +
                                                                                                        $" storageId = {sameStorageThreshold.StorageId}{Environment.NewLine}" +
                                                                                                        $" locationId = {sameStorageThreshold.LocationId}{Environment.NewLine}" +
                                                                                                        $" length = {sameStorageThreshold.Length}{Environment.NewLine}" +
                                                                                                        $" width = {sameStorageThreshold.Width}{Environment.NewLine}");
                        }
                    }
                }
            }

            // This runs even when the input was empty, which is the case that clears every
            // threshold in scope.
            if (isDeleteAllowed)
            {
                // Loaded here only if the duplicate check did not set it. The scope is the one
                // article when stockArticleId is positive, and otherwise a null filter.
                if(addedStorageThresholds is null)
                   addedStorageThresholds = GetStorageThresholds(companyId, stockArticleId > 0 ? new HashSet<int>() { stockArticleId } : null); 
                
                if (addedStorageThresholds is not null && addedStorageThresholds.Any())
                {
                    foreach (var existingStorageThreshold in addedStorageThresholds)
                    {
                        // Each existing threshold whose Id is not in the input is queued. For
                        // example, existing 5, 7 and 9 with input Ids 5 and 0 queue 7 and 9 for
                        // deletion.
                        if (storageThresholds?.FirstOrDefault(x => x.Id == existingStorageThreshold.Id) is null)
                            storageThresholdManager.ToDeleteList.Add(existingStorageThreshold.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Manage storage thresholds with the given threshold manager
        /// </summary>
        /// <param name="storageThresholdManager">The storage thresholds manager</param>
        /// <returns>Manager result</returns>
        private IManagerResult ManageStorageThresholds(IStorageThresholdManager storageThresholdManager)
        {
            // Returns the repository's result; the callers in this class do not use it.
            return stockManagementRepository.ManageStorageThresholds(storageThresholdManager);
        }
        #endregion

        #region Get methods
        /// <summary>
        /// Get activity stream
        /// </summary>
        /// <param name="cpyId">The company ID</param>
        /// <param name="activityStreamType">The activity stream type. Ongoing or done</param>
        /// <returns>A list of ActivityStreamItem</returns>
        public IEnumerable<IActivityStreamItem> GetActivityStream(int cpyId, ActivityStreamType activityStreamType)
        {
            // Passes the company and stream type straight to the repository, with no filtering or
            // mapping here.
            return stockManagementRepository.GetActivityStream(cpyId, activityStreamType);
        }
        #endregion
    }
}
