/*
 * Queues pending stock-article and storage-threshold changes in instance lists and writes them in
 * one batch, and builds a single stock-article view with optional reconstructed names and
 * threshold data. Callers queue changes through the Add, Update and Remove methods, then call
 * UpdatePreparedStockArticle, which sends each non-empty list to the repository or the threshold
 * service and saves the unit of work. The lists are created on first use and shared by every
 * method on the same service instance. They return to null only through ClearPreparedStockArticle,
 * which the batch write itself calls only when it fails.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ObvaTec.Errors;
using ObvaTec.Extensions;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;
using ObvaTec.SmartQuery;
using ZalneBex.Core.SqlData.Abstractions;
using ZalneBex.Default.Entities.Functional.FProduct;
using ZalneBex.Default.Entities.Part.ValuationUnit;
using ZalneBex.Default.Entities.Stock.Material;
using ZalneBex.Default.Entities.Stock.Painting;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.Entities.Stock.Treatment;
using Jalvavel.Stock.Lib.Services.Database.Abstractions.StockArticles;
using Jalvavel.Stock.StockArticles;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

public partial class DbStockArticleService
	: BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>
		, IDbStockArticleService
{
	/// <summary>
	/// Writes in a fixed order: stock articles are added, then updated, then thresholds are added,
	/// updated and removed, and one SaveChangesAsync commits the whole batch. Any exception thrown
	/// along the way becomes a failure Result carrying the caught exception rather than
	/// propagating.
	/// </summary>
	public async Task<Result> UpdatePreparedStockArticle(CancellationToken cancellationToken)
	{
		try
		{
			// Each list is checked for null and for emptiness, so an untouched or emptied queue
			// causes no repository or service call.
			if (stockArticleToAddList is not null && stockArticleToAddList.Any())
				await Repository.Add(stockArticleToAddList, cancellationToken);
			if (stockArticleToUpdateList is not null && stockArticleToUpdateList.Any())
				await Repository.Update(stockArticleToUpdateList, cancellationToken);
			if (thresholdsToAddList is not null && thresholdsToAddList.Any())
				await GetService<IDbStorageThresholdService>().AddPrepared(thresholdsToAddList, cancellationToken);
			if (thresholdsToUpdateList is not null && thresholdsToUpdateList.Any())
				await GetService<IDbStorageThresholdService>().UpdatePrepared(thresholdsToUpdateList, cancellationToken);
			if (thresholdsToRemoveList is not null && thresholdsToRemoveList.Any())
				await GetService<IDbStorageThresholdService>().Remove(thresholdsToRemoveList, false, cancellationToken);
			await UnitOfWork.SaveChangesAsync();
		}
		catch (Exception ex)
		{
			// On failure every pending list is dropped, including ones already handed to the
			// repository, so a later call starts from empty queues.
			ClearPreparedStockArticle();
			return Result.Failure(new Error(DefaultErrorCodes.PreparingFooService, ex));
		}

		return Result.Success();
	}

	/// <summary>
	/// Creates the add list on first use; the same entity can be queued more than once because
	/// nothing checks for duplicates.
	/// </summary>
	public void AddStockArticleForSave(StockArticleEntity stockArticleToSave)
	{
		stockArticleToAddList ??= [];
		stockArticleToAddList.Add(stockArticleToSave);
	}

	/// <summary>
	/// Sorts the article's thresholds into the pending add list (Id 0) or the update list (any
	/// other Id), then gives the article's own copies of the new thresholds temporary negative ids.
	/// </summary>
	private void UpdateThresholdForSave(StockArticleEntity stockArticleToSave)
	{
		// The add list's length before this call marks where this article's new entries begin, so
		// the second loop renumbers only those.
		var addedThresholds = thresholdsToAddList?.Count ?? 0;
		thresholdsToAddList ??= [];

		for (var i = 0; i < stockArticleToSave.StorageThresholds.Count; i++)
		{
			var threshold = stockArticleToSave.StorageThresholds[i];
			if (threshold.Id is 0)
			{
				// The with expression makes a copy stamped with the article's Id; the entry in the
				// article's own list keeps its old StockArticleId.
				threshold = threshold with { StockArticleId = stockArticleToSave.Id };
				thresholdsToAddList.Add(threshold);
			}
			else
			{
				thresholdsToUpdateList ??= [];
				thresholdsToUpdateList.Add(threshold);
			}
		}

		// Each new entry still has Id 0 in the add list, so the lookup finds the article's first
		// threshold still at Id 0. Example: with 2 entries already queued and article thresholds
		// with Ids 0, 5, 0, index 2 renames the first to -3 and index 3 renames the third to -4.
		for (int i = addedThresholds, n = thresholdsToAddList.Count; i < n; i++)
		{
			var thresholdId = thresholdsToAddList[i].Id;
			var link = stockArticleToSave.StorageThresholds.FirstOrDefault(x => x.Id == thresholdId);
			// Records are replaced rather than mutated here, so the list slot must be overwritten
			// with the renumbered copy.
			stockArticleToSave.StorageThresholds[stockArticleToSave.StorageThresholds.IndexOf(link)]
				= link with { Id = -1 - i };
		}
	}

	/// <summary>
	/// Queues the entity as given; duplicates are not detected.
	/// </summary>
	public void UpdateStockArticleForSave(StockArticleEntity stockArticleToSave)
	{
		stockArticleToUpdateList ??= [];
		stockArticleToUpdateList.Add(stockArticleToSave);
	}

	/// <summary>
	/// A link whose Id matches a pending addition cancels that addition instead of being queued for
	/// removal, so the entity never reaches the repository.
	/// </summary>
	public void RemoveStockArticleForSave(StockArticleLink stockArticleLink)
	{
		var sa = stockArticleToAddList?.FirstOrDefault(e => e.Id == stockArticleLink.Id);
		// Null when the add list is null or holds no entity with that Id.
		if (Equals(sa, default))
		{
			stockArticleToRemoveList ??= [];
			stockArticleToRemoveList.Add(stockArticleLink);
		}
		else
			stockArticleToAddList?.Remove(sa);
	}

	/// <summary>
	/// Finds exactly one stock article, either by its id or by the combination of related ids, and
	/// fills the reconstructed values the flags ask for. Thresholds are added from the threshold
	/// service afterwards. A missing article yields an empty DTO as success; several matches yield
	/// a failure.
	/// </summary>
	public async Task<Result<GetViewForStockArticleResponseDto>> GetViewForStockArticle(
		int? stockArticleId,
		int? profileId,
		int? materialId = default,
		int? treatmentId = default,
		int? paintingId = default,
		int? productId = default,
		int? partId = default,
		bool addProfileName = false,
		bool addProfileIsPlate = false,
		bool addMaterialName = false,
		bool addTreatmentName = false,
		bool addPaintingName = false,
		bool addProductName = false,
		bool addProductFunctionalFamilyId = false,
		bool addProductFunctionalFamilyName = false,
		bool addValuationUnitName = false,
		bool addHasThresholds = false,
		bool expandThresholds = false,
		int? companyId = 1,
		CancellationToken cancellationToken = default)
	{
		var staIdsToLoad = new HashSet<int>();

		// If the link already holds a value of type T under this key, a non-null value is written
		// back and a null leaves the link untouched. If no value is found, default(T) is stored so
		// the key exists, for example false for a bool or null for a string.
		void LoadReconstructedValue<T>(
			StockArticleLink stockArticleLink,
			GetViewForStockArticleValueDto valueKey,
			string additionalProperty)
		{
			if (stockArticleLink.TryGetReconstructedValue(
				    (int)valueKey,
				    additionalProperty,
				    out T? value))
			{
				if (value is not null)
				{
					stockArticleLink.AddOrReplaceReconstructedValueFor(
						(int)valueKey,
						value,
						additionalProperty);
				}
			}
			else
			{
				stockArticleLink.AddOrReplaceReconstructedValueFor(
					(int)valueKey,
					default(T),
					additionalProperty);
			}
		}

		void LoadProfileInfo(StockArticleLink stockArticleLink)
		{
			var stockArticle = stockArticleLink.Data;

			// The lifted comparison is false for null Data, a null ProfileId or any id of 0 or
			// below, so both profile values are skipped in those cases.
			if (!(stockArticle?.ProfileId > 0))
				return;

			if (addProfileName)
				LoadReconstructedValue<string>(
					stockArticleLink,
					GetViewForStockArticleValueDto.ProfileName,
					StockArticleLink.AdditionalProperties.ProfileName);

			if (addProfileIsPlate)
				LoadReconstructedValue<bool>(
					stockArticleLink,
					GetViewForStockArticleValueDto.ProfileIsPlate,
					StockArticleLink.AdditionalProperties.ProfileIsPlate);
		}

		void LoadMaterialName(StockArticleLink stockArticleLink)
		{
			var stockArticle = stockArticleLink.Data;

			// The name is loaded only when the article has a positive MaterialId and the caller
			// asked for it; the treatment, painting and valuation-unit helpers follow the same
			// rule.
			if (stockArticle?.MaterialId > 0 && addMaterialName)
				LoadReconstructedValue<string>(
					stockArticleLink,
					GetViewForStockArticleValueDto.MaterialName,
					StockArticleLink.AdditionalProperties.MaterialName);
		}

		void LoadTreatmentName(StockArticleLink stockArticleLink)
		{
			var stockArticle = stockArticleLink.Data;

			if (stockArticle?.TreatmentId > 0 && addTreatmentName)
				LoadReconstructedValue<string>(
					stockArticleLink,
					GetViewForStockArticleValueDto.TreatmentName,
					StockArticleLink.AdditionalProperties.TreatmentName);
		}

		void LoadPaintingName(StockArticleLink stockArticleLink)
		{
			var stockArticle = stockArticleLink.Data;

			if (stockArticle?.PaintingId > 0 && addPaintingName)
				LoadReconstructedValue<string>(
					stockArticleLink,
					GetViewForStockArticleValueDto.PaintingName,
					StockArticleLink.AdditionalProperties.PaintingName);
		}

		void LoadProductInfo(StockArticleLink stockArticleLink)
		{
			var stockArticle = stockArticleLink.Data;

			// A missing or non-positive ProductId skips both the product name and the functional
			// family id.
			if (!(stockArticle?.ProductId > 0))
				return;

			if (addProductName)
				LoadReconstructedValue<string>(
					stockArticleLink,
					GetViewForStockArticleValueDto.ProductName,
					StockArticleLink.AdditionalProperties.ProductName);

			if (addProductFunctionalFamilyId)
				LoadReconstructedValue<int>(
					stockArticleLink,
					GetViewForStockArticleValueDto.ProductFunctionalFamilyId,
					StockArticleLink.AdditionalProperties.ProductFunctionalFamilyId);
		}

		void LoadProductFunctionalFamilyName(StockArticleLink stockArticleLink)
		{
			var stockArticle = stockArticleLink.Data;

			// The family name depends on ProductId, not on a separate family id.
			if (stockArticle?.ProductId > 0 && addProductFunctionalFamilyName)
				LoadReconstructedValue<string>(
					stockArticleLink,
					GetViewForStockArticleValueDto.ProductFunctionalFamilyName,
					StockArticleLink.AdditionalProperties.ProductFunctionalFamilyName);
		}

		void LoadValuationUnitName(StockArticleLink stockArticleLink)
		{
			var stockArticle = stockArticleLink.Data;

			if (stockArticle?.ValuationUnitId > 0 && addValuationUnitName)
				LoadReconstructedValue<string>(
					stockArticleLink,
					GetViewForStockArticleValueDto.ValuationUnitName,
					StockArticleLink.AdditionalProperties.ValuationUnitName);
		}

		var viewForStockArticle = default(GetViewForStockArticleResponseDto);

		if (stockArticleId is not null)
		{
			var findStockArticleResult =
				await FindViewById(stockArticleId.Value, QueryOptions.ById, cancellationToken);
			if (findStockArticleResult.IsFailure)
				return Result.Failure<GetViewForStockArticleResponseDto>(findStockArticleResult.Error);
			var stockArticleLink = findStockArticleResult.Data;
			// An id with no matching article is not an error: the caller gets an empty DTO.
			if (Equals(stockArticleLink, default))
			{
				var re200 = Result.Success<GetViewForStockArticleResponseDto>(new());
				Logger.LogTrace("{re200}", re200);
				return re200;
			}

			LoadProfileInfo(stockArticleLink);
			LoadMaterialName(stockArticleLink);
			LoadTreatmentName(stockArticleLink);
			LoadPaintingName(stockArticleLink);
			LoadProductInfo(stockArticleLink);
			LoadProductFunctionalFamilyName(stockArticleLink);
			LoadValuationUnitName(stockArticleLink);
			viewForStockArticle = new GetViewForStockArticleResponseDto(stockArticleLink);
		}
		else
		{
			// Missing related ids are passed as 0, while profileId is passed through still
			// nullable.
			var findStockArticleResultList = await FindViewListBy(Lib.StockArticles.StockArticle.GetFilterByIds(
					materialId ?? 0,
					treatmentId ?? 0,
					paintingId ?? 0,
					productId ?? 0,
					partId ?? 0,
					profileId),
				QueryOptions.Regular,
				cancellationToken);
			if (findStockArticleResultList.IsFailure)
				return Result.Failure<GetViewForStockArticleResponseDto>(findStockArticleResultList.Error);
			var stockArticleLinkList = findStockArticleResultList.Data;
			// A null list and an empty list both give the same empty-DTO success.
			if (Equals(stockArticleLinkList, default))
			{
				var re201 = Result.Success<GetViewForStockArticleResponseDto>(new());
				Logger.LogTrace("{re201}", re201);
				return re201;
			}

			if (stockArticleLinkList.Count is 0)
			{
				var re202 = Result.Success<GetViewForStockArticleResponseDto>(new());
				Logger.LogTrace("{re202}", re202);
				return re202;
			}

			// More than one match is rejected; the message names only the material and treatment
			// ids, whatever other filters were used.
			if (stockArticleLinkList.Count > 1)
			{
				var re203 =
					Result.Failure<GetViewForStockArticleResponseDto>(
						new Error(MaterialErrorCodes.MoreThanOne,
							$"For these keys there are more one material in the database: material id: {materialId}, treatment id: {treatmentId}"));
				Logger.LogTrace("{re203}", re203);
				return re203;
			}

			// Exactly one match remains here, so it is enriched the same way as in the lookup by
			// id.
			var stockArticleLink = stockArticleLinkList[0];
			LoadProfileInfo(stockArticleLink);
			LoadMaterialName(stockArticleLink);
			LoadTreatmentName(stockArticleLink);
			LoadPaintingName(stockArticleLink);
			LoadProductInfo(stockArticleLink);
			LoadProductFunctionalFamilyName(stockArticleLink);
			LoadValuationUnitName(stockArticleLink);
			viewForStockArticle = new GetViewForStockArticleResponseDto(stockArticleLink);
		}

		List<Error>? errors = default;
		viewForStockArticle.OperationErrors = errors;

		// Asks the threshold service using the view's StockArticleId and companyId, which defaults
		// to 1; a failure here discards the view already built.
		if (addHasThresholds)
		{
			var hasThresholdsByStockArticleIdResult =
				await GetService<IDbStorageThresholdService>()
					.HasThresholdsByStockArticleId(viewForStockArticle.StockArticleId, companyId, cancellationToken);
			if (hasThresholdsByStockArticleIdResult.IsFailure)
				return Result.Failure<GetViewForStockArticleResponseDto>(
					hasThresholdsByStockArticleIdResult.Error);
			var hasThresholdValue = hasThresholdsByStockArticleIdResult.Data;
			viewForStockArticle.HasThresholds = hasThresholdValue;
		}

		if (expandThresholds)
		{
			var thresholdListResult =
				await GetService<IDbStorageThresholdService>()
					.GetListByStockArticleId(viewForStockArticle.StockArticleId, companyId, cancellationToken);
			if (thresholdListResult.IsFailure)
				return Result.Failure<GetViewForStockArticleResponseDto>(
					thresholdListResult.Error);
			var thresholdList = thresholdListResult.Data;
			// A null list from the service becomes an empty list, so Thresholds is never null once
			// expansion was requested.
			viewForStockArticle.Thresholds = thresholdList ?? [];
		}

		var re = Result.Success(viewForStockArticle);
		Logger.LogTrace("{re}", re);
		return re;
	}

	/// <summary>
	/// Appends without checking whether a threshold with the same Id is already queued.
	/// </summary>
	public void AddStorageThreshold(StorageThresholdEntity thresholdToAdd)
	{
		if (thresholdsToAddList is null) thresholdsToAddList = new();
		thresholdsToAddList.Add(thresholdToAdd);
	}

	/// <summary>
	/// Looks for a queued threshold with the same Id, first among additions and then among updates.
	/// When one is found, the bar, quantity, measure unit and temporary values are copied into its
	/// slot and other fields of the queued entry are kept. Only when neither list matches is the
	/// argument appended to the updates. An Id of 0 matches the first queued addition whose Id is
	/// 0.
	/// </summary>
	public void UpdateStorageThreshold(StorageThresholdEntity thresholdToUpdate)
	{
		var thresholdId = thresholdToUpdate.Id;
		{
			var thresholdToAdd = thresholdsToAddList?.Where(x => x.Id == thresholdId).FirstOrDefault();
			// Thresholds are records, so comparing with default detects that no queued entry was
			// found.
			if (!Equals(thresholdToAdd, default))
			{
				var addIndex = thresholdsToAddList!.IndexOf(thresholdToAdd);
				thresholdToAdd = thresholdToAdd with
				{
					BarId = thresholdToUpdate.BarId,
					MinimumQuantity = thresholdToUpdate.MinimumQuantity,
					SecurityQuantity = thresholdToUpdate.SecurityQuantity,
					CurrentQuantity = thresholdToUpdate.CurrentQuantity,
					MaximumQuantity = thresholdToUpdate.MaximumQuantity,
					MeasureUnitId = thresholdToUpdate.MeasureUnitId,
					IsTemporary = thresholdToUpdate.IsTemporary,
				};
				thresholdsToAddList[addIndex] = thresholdToAdd;
				return;
			}
		}
		{
			var thresholdToUpdateInList = thresholdsToUpdateList?.Where(x => x.Id == thresholdId).FirstOrDefault();
			if (!Equals(thresholdToUpdateInList, default))
			{
				var updateIndex = thresholdsToUpdateList!.IndexOf(thresholdToUpdateInList);
				thresholdToUpdateInList = thresholdToUpdateInList with
				{
					BarId = thresholdToUpdate.BarId,
					MinimumQuantity = thresholdToUpdate.MinimumQuantity,
					SecurityQuantity = thresholdToUpdate.SecurityQuantity,
					CurrentQuantity = thresholdToUpdate.CurrentQuantity,
					MaximumQuantity = thresholdToUpdate.MaximumQuantity,
					MeasureUnitId = thresholdToUpdate.MeasureUnitId,
					IsTemporary = thresholdToUpdate.IsTemporary,
				};
				thresholdsToUpdateList[updateIndex] = thresholdToUpdateInList;
				return;
			}
		}
		// No queued entry matched, so the argument itself becomes a new pending update.
		if (thresholdsToUpdateList is null) thresholdsToUpdateList = new();
		thresholdsToUpdateList.Add(thresholdToUpdate);
	}

	/// <summary>
	/// A threshold that is only a pending addition is simply dropped, because it never reached the
	/// database. Otherwise any pending update with that Id is discarded, and the threshold is
	/// queued for removal.
	/// </summary>
	public void RemoveStorageThreshold(StorageThresholdEntity thresholdToRemove)
	{
		var thresholdId = thresholdToRemove.Id;
		{
			var thresholdToAdd = thresholdsToAddList?.Where(x => x.Id == thresholdId).FirstOrDefault();
			if (!Equals(thresholdToAdd, default))
			{
				thresholdsToAddList?.Remove(thresholdToAdd);
				return;
			}
		}
		{
			var thresholdToUpdateInList = thresholdsToUpdateList?.Where(x => x.Id == thresholdId).FirstOrDefault();
			if (!Equals(thresholdToUpdateInList, default))
			{
				thresholdsToUpdateList?.Remove(thresholdToUpdateInList);
			}
		}
		{
			var thresholdIdToDelete = thresholdToRemove.Id;
			// Earlier removal entries with the same Id are cleared first, so each Id appears at
			// most once in the removal list.
			thresholdsToRemoveList?.RemoveAll(x => x.Id == thresholdIdToDelete);
		}
		if (thresholdsToRemoveList is null) thresholdsToRemoveList = new();
		thresholdsToRemoveList.Add(thresholdToRemove);
	}

	/// <summary>
	/// Sets StockArticleId to 0 on each passed threshold in place before handing it, with
	/// RemoveStorageThreshold as the action, to FindAndActDependenceOnNull.
	/// </summary>
	public void UnloadThresholds(int stockArticleId, ICollection<StorageThresholdEntity>? thresholds)
	{
		if (thresholds is not null)
		{
			foreach (var threshold in thresholds)
			{
				threshold.StockArticleId = 0;
				FindAndActDependenceOnNull(stockArticleId, threshold, RemoveStorageThreshold);
			}
		}
	}

	/// <summary>
	/// Runs the threshold lookup only to surface its failure, which is logged and returned. On
	/// success the returned value is always 0.
	/// </summary>
	public async Task<Result<int>> LoadThresholds(int stockArticleId, int companyId, CancellationToken cancellationToken)
	{
		{
			var result =
				await FindThresholdListByStockArticleId(stockArticleId, companyId, cancellationToken);
			if (result.IsFailure)
			{
				Logger.LogError("LoadThresholds error on FindThresholdListByStockArticleId for stockArticleId: {stockArticleId}", stockArticleId);
				return Result.Failure<int>(result.Error);
			}
		}

		return Result.Success<int>(0);
	}

	/// <summary>
	/// Returns the database thresholds for the article when there are any. Otherwise it returns the
	/// pending additions queued for that article.
	/// </summary>
	private async Task<Result<IReadOnlyList<StorageThresholdEntity>>> FindThresholdListByStockArticleId(
		int stockArticleId,
		int companyId,
		CancellationToken cancellationToken)
	{
		// Reads the threshold service's ThresholdQuery and passes it back into that service's
		// lookup.
		var tt = ((Jalvavel.Stock.Services.DataBase.StorageThresholds.IDbStorageThresholdService)GetService<Jalvavel.Stock.Services.DataBase.StorageThresholds.IDbStorageThresholdService>()).ThresholdQuery;
		var result =
			await GetService<IDbStorageThresholdService>()
				.FindStorageThresholdListByStockArticleId(tt, stockArticleId, companyId, cancellationToken);
		if (result.IsFailure)
			return Result.Failure<IReadOnlyList<StorageThresholdEntity>>(result.Error);
		var stList = result.Data;
		// Pending additions are merged only when the database returned nothing.
		if (!Equals(stList, default) && stList.Any()) return result;
		// Creates an empty add list if none exists.
		if (Equals(thresholdsToAddList, default)) thresholdsToAddList = [];
		// Each pending threshold not already in the list is prepended, with Contains using record
		// equality. Example: two pending thresholds A then B for article 7 give [B, A].
		foreach (var threshold in thresholdsToAddList.Where(stt => stt.StockArticleId == stockArticleId))
			if (!stList?.Contains(threshold) ?? true)
				stList = [threshold, .. (stList ?? [])];
		return Result.Success(stList);
	}

	/// <summary>
	/// Resets all six queues to null; the queueing methods recreate them when they are next used.
	/// </summary>
	public void ClearPreparedStockArticle()
	{
		stockArticleToAddList = default;
		stockArticleToUpdateList = default;
		stockArticleToRemoveList = default;
		thresholdsToAddList = default;
		thresholdsToUpdateList = default;
		thresholdsToRemoveList = default;
	}
}
