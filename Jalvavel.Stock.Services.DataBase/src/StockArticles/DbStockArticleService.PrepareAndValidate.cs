/*
 * Prepares and validates stock articles and their storage thresholds before they are created or
 * edited. PrepareAndValidate checks one edited article against the previously loaded existing
 * article: it refuses linked-id or unit changes on used articles, resolves changed parents,
 * rejects duplicate keys and rebuilds or copies the name. PrepareForCreation collects ids from
 * every incoming link, loads stored articles, usage and thresholds, fetches remote parent, storage
 * and location DTOs concurrently, then fills company and originality flags per article, validates
 * company consistency and sorts articles and thresholds into add, update and delete lists. It
 * hands those lists to PreparingServiceStateManager and clears most of them. Both ValidateName
 * overloads gather positive parent ids into sets and delegate to GetNameResult.
 */
using FluentValidation.Results;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.Lib.Exceptions;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Lib.Errors;

namespace Jalvavel.Stock.Services.DataBase.StockArticles
{
	public partial class DbStockArticleService : BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>, IDbStockArticleService
	{
		/// <summary>
		/// Works on shared instance state: existingStockArticle, exisitingStockArticleIsUsed,
		/// preparedEntity and the existing*List caches must be filled before the call. Failures go
		/// to preparedEntity.Validations and nothing throws. It returns early when a required
		/// parent is unresolved or the key is a duplicate, and in both cases the name is left
		/// untouched.
		/// </summary>
		private async Task PrepareAndValidate(StockArticleEntity stockArticleToPrepare)
		{
			// Uses non-short-circuit | so all five comparisons run. Null and 0 count as equal, so
			// null to 0 is no change. For a new article (existingStockArticle null), any positive
			// id counts as a change: ProfileId 5 against nothing gives 5 != 0, which is true.
			bool hasLinkedEntityId = (stockArticleToPrepare.ProfileId ?? 0) != (this.existingStockArticle?.ProfileId ?? 0)
				| (stockArticleToPrepare.MaterialId ?? 0) != (this.existingStockArticle?.MaterialId ?? 0)
				| (stockArticleToPrepare.TreatmentId ?? 0) != (this.existingStockArticle?.TreatmentId ?? 0)
				| (stockArticleToPrepare.PaintingId ?? 0) != (this.existingStockArticle?.PaintingId ?? 0)
				| (stockArticleToPrepare.ProductId ?? 0) != (this.existingStockArticle?.ProductId ?? 0);

			// Same null-equals-zero rule: 0 to null is unchanged, while 3 to 4 or null to 2 is a
			// change.
			bool valuationUnitIdHasChanged = (stockArticleToPrepare.ValuationUnitId ?? 0) != (this.existingStockArticle?.ValuationUnitId ?? 0);

			// Falls back to the enum's zero value when the usage dictionary is null or holds no
			// entry for the existing article's id.
			StockArticleUsedType stockArticleUsedType = this.exisitingStockArticleIsUsed?.TryGetValue(this.existingStockArticle.Id, out StockArticleUsedType exisitingStockArticleIsUsedType) == true
				? exisitingStockArticleIsUsedType
				: 0;

			// Any linked-id change is refused for both Used and UsedWithDimensions. The failure is
			// recorded and processing continues.
			if (hasLinkedEntityId == true && (stockArticleUsedType == StockArticleUsedType.Used || stockArticleUsedType == StockArticleUsedType.UsedWithDimensions))
				this.preparedEntity.Validations.Add(new(nameof(StockArticleEntity), "U článku v používaném skladu není možné změnit materiál, povrchovou úpravu, motiv, profil a profilový produkt."));

			// A unit change is refused only for UsedWithDimensions, so a plain Used article may
			// still switch unit.
			if (valuationUnitIdHasChanged == true && stockArticleUsedType == StockArticleUsedType.UsedWithDimensions)
				this.preparedEntity.Validations.Add(new(nameof(StockArticleEntity), "U článku v používaném skladu s rozměry není možné změnit jednotku."));

			// Checked on every call, whether or not the unit changed: a null, zero or negative
			// unit fails.
			if ((stockArticleToPrepare.ValuationUnitId ?? 0) <= 0)
				this.preparedEntity.Validations.Add(new(nameof(StockArticleEntity), "Jednotak není vyplněná."));

			// The checked* locals receive DTOs only for ids that changed. The *IsPrepared flags
			// default to true so unchanged parents never block. Treatment and painting have no
			// flag because their success value is discarded.
			ProfileDto checkedParentEntityProfile = null;
			bool profileIsPrepared = true;

			MaterialDto checkedParentEntityMaterial = null;
			bool materialIsPrepared = true;

			TreatmentDto checkedParentEntityTreatment = null;
			PaintingDto checkedParentEntityPainting = null;

			ProductDto checkedParentEntityProduct = null;
			bool productIsPrepared = true;

			if (hasLinkedEntityId == true)
			{
				// Each Resolve* call runs only for its own changed field, so an edit touching only
				// MaterialId does not resolve the profile again.
				if ((stockArticleToPrepare.ProfileId ?? 0) != (this.existingStockArticle?.ProfileId ?? 0))
				{
					(profileIsPrepared, checkedParentEntityProfile) = this.ResolveProfile();
				}

				if ((stockArticleToPrepare.MaterialId ?? 0) != (this.existingStockArticle?.MaterialId ?? 0))
				{
					(materialIsPrepared, checkedParentEntityMaterial) = this.ResolveMaterial();
				}

				if ((stockArticleToPrepare.TreatmentId ?? 0) != (this.existingStockArticle?.TreatmentId ?? 0))
				{
					(_, checkedParentEntityTreatment) = this.ResolveTreatment();
				}

				if ((stockArticleToPrepare.PaintingId ?? 0) != (this.existingStockArticle?.PaintingId ?? 0))
				{
					(_, checkedParentEntityPainting) = this.ResolvePainting();
				}

				if ((stockArticleToPrepare.ProductId ?? 0) != (this.existingStockArticle?.ProductId ?? 0))
				{
					(productIsPrepared, checkedParentEntityProduct) = this.ResolveProduct();
				}

				// Když client neposlal existující parent referenci (object) – doeditovat.
				// Duplicity hledej vždycky proti celé aktivní DB.
				if ((stockArticleToPrepare.IsProfile() && (!profileIsPrepared || !materialIsPrepared)) || (stockArticleToPrepare.IsProduct() && !productIsPrepared))
				{
					// A profile article needs both profile and material resolved, and a product
					// article needs its product. Otherwise the method stops here without the key
					// check or name rebuild, and adds no failure of its own.
					return;
				}

				// Looks up only this article's key. A hit with a different id is a duplicate.
				// Example: the key maps to 12 while editing article 12, which is fine; editing
				// article 7, the message names ID 12. For a new article the comparison is against
				// null, so any hit is a duplicate.
				string key = stockArticleToPrepare.GetKey();
				IReadOnlyDictionary<string, int> existingStockArticleIdByKeyDictionary = await this.Repository.GetByKeys([key], this.cancellationToken);
				if (existingStockArticleIdByKeyDictionary.TryGetValue(key, out int existingArticleId) && existingArticleId != this.existingStockArticle?.Id)
				{
					this.preparedEntity.Validations.Add(new(nameof(StockArticleEntity), $"Zadaná kombinace článku již existuje v ID: {existingArticleId}"));
					// Returning here keeps a duplicate from also getting a rebuilt name.
					return;
				}
			}

			// nastavení nemůže z BL volat wrapper service → volá je DtoService,
			// zde posílá Name z volající service → pokud vrátím null, chyba se zobrazí FE na přidání/editaci
			if (hasLinkedEntityId == true && stockArticleUsedType == StockArticleUsedType.NotUsed)
			{
				// Parents that did not change were not resolved above, so they are taken from the
				// cached dictionaries. That way BuildDisplayName receives a DTO for every positive
				// id present in those caches, not only for the changed ones.
				if (checkedParentEntityProfile == null && stockArticleToPrepare.ProfileId != null && stockArticleToPrepare.ProfileId > 0 && this.existingProfileList?.TryGetValue(stockArticleToPrepare.ProfileId.Value, out ProfileDto exisitingProfileDto) == true)
				{
					checkedParentEntityProfile = exisitingProfileDto;
				}

				if (checkedParentEntityMaterial == null && stockArticleToPrepare.MaterialId != null && stockArticleToPrepare.MaterialId > 0 && this.existingMaterialList?.TryGetValue(stockArticleToPrepare.MaterialId.Value, out MaterialDto exisitingMaterialDto) == true)
				{
					checkedParentEntityMaterial = exisitingMaterialDto;
				}

				if (checkedParentEntityTreatment == null && stockArticleToPrepare.TreatmentId != null && stockArticleToPrepare.TreatmentId > 0 && this.existingTreatmentList?.TryGetValue(stockArticleToPrepare.TreatmentId.Value, out TreatmentDto exisitingTreatmentDto) == true)
				{
					checkedParentEntityTreatment = exisitingTreatmentDto;
				}

				if (checkedParentEntityPainting == null && stockArticleToPrepare.PaintingId != null && stockArticleToPrepare.PaintingId > 0 && this.existingPaintingList?.TryGetValue(stockArticleToPrepare.PaintingId.Value, out PaintingDto exisitingPaintingDto) == true)
				{
					checkedParentEntityPainting = exisitingPaintingDto;
				}

				if (checkedParentEntityProduct == null && stockArticleToPrepare.ProductId != null && stockArticleToPrepare.ProductId > 0 && this.existingProductList?.TryGetValue(stockArticleToPrepare.ProductId.Value, out ProductDto exisitingProductDto) == true)
				{
					checkedParentEntityProduct = exisitingProductDto;
				}

				// The name is rebuilt only when some linked id changed on an unused article. A
				// used article with changed ids has already failed validation and falls to the
				// else branch.
				stockArticleToPrepare.Name = this.BuildDisplayName(checkedParentEntityProfile, checkedParentEntityMaterial, checkedParentEntityTreatment, checkedParentEntityPainting, checkedParentEntityProduct);
			}
			else
			{
				// This branch copies the name of an existing article. It is also reached when nothing
				// changed on a new article; then existingStockArticle is null and the name sent is kept.
				if (this.existingStockArticle != null)
					stockArticleToPrepare.Name = this.existingStockArticle.Name;
			}
		}

		/// <summary>
		/// Handles one link, or the whole batch when the link is null. Ids are collected first,
		/// then every lookup runs once for the whole set, and a second pass validates and routes
		/// each article. It throws before any work when creation is not allowed.
		/// </summary>
		public async Task PrepareForCreation(StockArticleLink createEntityLink)
		{
			this.CheckIsUpdating();

			if (this.isCreateAllowed == false)
			{
				// A logic exception aborts the whole batch, unlike the per-entity Validations used
				// everywhere else.
				throw new NormeLinLogicException(StockArticleLogicErrorText);
			}

			// A null argument takes the batch from GetEntitiesForCreation, and the same sequence
			// is enumerated again in the second loop.
			IEnumerable<StockArticleLink> stockArticleList = createEntityLink == null
				? this.GetEntitiesForCreation()
				: [createEntityLink];

			IStockArticleRepository existingArticleRepository = this.Repository;
			IStorageThresholdRepository existingThresholdRepository = this.TransactionScope.StorageThresholdTService.Repository;

			// Sets deduplicate ids so each entity is requested once. Null and non-positive ids are
			// never added.
			HashSet<int> staIdsToLoad = [];

			HashSet<int> prfIdsToLoad = [];
			HashSet<int> matIdsToLoad = [];
			HashSet<int> trtIdsToLoad = [];
			HashSet<int> pntIdsToLoad = [];
			HashSet<int> prdIdsToLoad = [];

			HashSet<int> strIdsToLoad = [];
			HashSet<int> locIdsToLoad = [];

			foreach (StockArticleLink stockArticle in stockArticleList)
			{
				// Marked validated up front; the second loop sets it again after
				// SetCreatingProperties.
				stockArticle.StockArticle.IsValidated = true; // set default validation

				if (stockArticle.StockArticle.Id != null && stockArticle.StockArticle.Id > 0)
				{
					staIdsToLoad.Add(stockArticle.StockArticle.Id);
				}

				if (stockArticle.StockArticle.ProfileId != null && stockArticle.StockArticle.ProfileId > 0)
				{
					prfIdsToLoad.Add(stockArticle.StockArticle.ProfileId.Value);
				}

				if (stockArticle.StockArticle.MaterialId != null && stockArticle.StockArticle.MaterialId > 0)
				{
					matIdsToLoad.Add(stockArticle.StockArticle.MaterialId.Value);
				}

				if (stockArticle.StockArticle.TreatmentId != null && stockArticle.StockArticle.TreatmentId > 0)
				{
					trtIdsToLoad.Add(stockArticle.StockArticle.TreatmentId.Value);
				}

				if (stockArticle.StockArticle.PaintingId != null && stockArticle.StockArticle.PaintingId > 0)
				{
					pntIdsToLoad.Add(stockArticle.StockArticle.PaintingId.Value);
				}
				if (stockArticle.StockArticle.ProductId != null && stockArticle.StockArticle.ProductId > 0)
				{
					prdIdsToLoad.Add(stockArticle.StockArticle.ProductId.Value);
				}

				// Every incoming threshold with a positive id is added to the shared
				// thresholdIdsToDelete, which is neither passed on nor cleared in this method.
				foreach (StorageThresholdEntity threshold in stockArticle.ThresholdList)
				{
					if (threshold.Id != null && threshold.Id > 0)
					{
						this.thresholdIdsToDelete.Add(threshold.Id);
					}

					if (threshold.StorageId != null && threshold.StorageId > 0)
					{
						strIdsToLoad.Add(threshold.StorageId.Value);
					}

					if (threshold.StorageLocationId != null && threshold.StorageLocationId > 0)
					{
						locIdsToLoad.Add(threshold.StorageLocationId.Value);
					}
				}
			}

			// The three database loads are awaited one after another, and all use the same article
			// id set.
			IReadOnlyList<StockArticleEntity> existingStockArticleList = await existingArticleRepository.GetByIds(staIdsToLoad);
			IReadOnlyDictionary<int, StockArticleUsedType> exisitingStockArticleIsUsed = (await this.GetAndLoadIsUsed(staIdsToLoad)).ResultData;
			int companyId = this.SecurityProvider.ContextCompanyId;
			IReadOnlyList<StorageThresholdEntity> existingThresholdList = await existingThresholdRepository.GetManyByStockArticleIds(staIdsToLoad);

			// Maps profile id to the company id used to fill a missing article company below.
			IReadOnlyDictionary<int, int?> profileIdForStockDictionary = this.GetProfileIdForStockDictionary(prfIdsToLoad);

			// All remote lookups start here without awaiting, so they run concurrently and are
			// only awaited after the permission checks.
			Task<Result<IReadOnlyDictionary<int, NormeLin.HttpServices.Profiles.Dto.ProfileDto>>> profileResultTask = this.profileGetDtoService.GetByIds(prfIdsToLoad);
			Task<Result<IReadOnlyDictionary<int, NormeLin.HttpServices.Materials.Dto.MaterialDto>>> materialResultTask = this.materialGetDtoService.GetByIds(matIdsToLoad);
			Task<Result<IReadOnlyDictionary<int, NormeLin.HttpServices.Treatments.Dto.TreatmentDto>>> treatmentResultTask = this.treatmentGetDtoService.GetByIds(trtIdsToLoad);
			Task<Result<IReadOnlyDictionary<int, NormeLin.HttpServices.Paintings.Dto.PaintingDto>>> paintingResultTask = this.paintingGetDtoService.GetByIds(pntIdsToLoad);
			Task<Result<IReadOnlyDictionary<int, NormeLin.HttpServices.Products.Dto.ProductDto>>> productResultTask = this.productGetDtoService.GetByIds(prdIdsToLoad);
			Task<Result<IReadOnlyDictionary<int, NormeLin.HttpServices.Companies.Dto.CompanyDto>>> companyResultTask = this.companyGetDtoService.GetByIds([companyId]);
			Task<Result<IReadOnlyDictionary<int, NormeLin.HttpServices.Storages.Dto.StorageDto>>> storageResultTask = this.storageGetDtoService.GetByIds(strIdsToLoad);
			Task<Result<IReadOnlyDictionary<int, NormeLin.HttpServices.Locations.Dto.LocationDto>>> locationResultTask = this.locationGetDtoService.GetByIds(locIdsToLoad);

			// Both local flags start from IsLogicAllowed and below are only ever lowered to false,
			// never raised. The local isCreateAllowed, not the field, is what the state manager
			// receives.
			bool isCreateAllowed = this.IsLogicAllowed();
			bool isUpdateAllowed = this.IsLogicAllowed();

			// Only ResultData is read. Every later lookup uses ?., so a null dictionary behaves
			// like an id that was not found.
			IReadOnlyDictionary<int, NormeLin.HttpServices.Profiles.Dto.ProfileDto> profileDictionary = (await profileResultTask).ResultData;
			IReadOnlyDictionary<int, NormeLin.HttpServices.Materials.Dto.MaterialDto> materialDictionary = (await materialResultTask).ResultData;
			IReadOnlyDictionary<int, NormeLin.HttpServices.Treatments.Dto.TreatmentDto> treatmentDictionary = (await treatmentResultTask).ResultData;
			IReadOnlyDictionary<int, NormeLin.HttpServices.Paintings.Dto.PaintingDto> paintingDictionary = (await paintingResultTask).ResultData;
			IReadOnlyDictionary<int, NormeLin.HttpServices.Products.Dto.ProductDto> productDictionary = (await productResultTask).ResultData;
			IReadOnlyDictionary<int, NormeLin.HttpServices.Companies.Dto.CompanyDto> companyDictionary = (await companyResultTask).ResultData;
			IReadOnlyDictionary<int, NormeLin.HttpServices.Storages.Dto.StorageDto> storageDictionary = (await storageResultTask).ResultData;
			IReadOnlyDictionary<int, NormeLin.HttpServices.Locations.Dto.LocationDto> locationDictionary = (await locationResultTask).ResultData;



			foreach (StockArticleLink stockArticleLink in stockArticleList)
			{
				StockArticleEntity stockArticle = stockArticleLink.StockArticle;

				// set default creating properties
				base.SetCreatingProperties(stockArticle);

				// set default validation
				stockArticle.IsValidated = true;

				// Unlike PrepareAndValidate, this failure goes straight onto the entity's own
				// Validations.
				if ((stockArticle.ValuationUnitId ?? 0) <= 0)
				{
					stockArticle.Validations.Add(new ValidationFailure(nameof(StockArticleEntity), $"ValuationUnitId is empty"));
				}

				// Matched by Id. New articles with Id 0 were never loaded, so they get null here
				// and take the "new" routes below.
				StockArticleEntity existingStockArticle = existingStockArticleList?.SingleOrDefault(x => x.Id == stockArticle.Id);
				// These stored thresholds are the ones moved to the update or remove lists
				// depending on the route taken.
				IReadOnlyList<StorageThresholdEntity> existingThresholdListOfArticle = existingThresholdList?.Where(h => h.StockArticleId == stockArticle.Id).ToList();

				// Nastavení companyId, pokud je prázdné
				bool isProfile = stockArticle.ProfileId is not null and > 0;
				// Profile and product are independent flags, so one article can go through both
				// blocks.
				bool isProduct = stockArticle.ProductId is not null and > 0;

				if (isProfile)
				{
					// The company is filled only when missing, from the profile's company. The
					// dictionary value is int?, so a found entry can still set null. If no entry
					// exists, the context company is used and a failure is recorded.
					if (stockArticle.CompanyId == null || stockArticle.CompanyId <= 0)
					{
						// z profilu
						if (stockArticle.ProfileId != null && profileIdForStockDictionary?.TryGetValue(stockArticle.ProfileId.Value, out int? profileCompanyId) == true)
						{
							stockArticle.CompanyId = profileCompanyId;
						}
						else
						{
							stockArticle.CompanyId = companyId;
							stockArticle.Validations.Add(new(nameof(stockArticle.CompanyId), "Firma z profilu nebyla nalezena, v konfiguraci nebylo nastaveno firma 'QX'."));
						}
					}

					// Derived only when the client sent null. Example with context company 3: a
					// profile in company 3 gives true, one in company 8 gives false. An unknown
					// profile defaults to true.
					if (stockArticle.IsOriginalProfile == null)
					{
						if (stockArticle.ProfileId != null && profileDictionary?.TryGetValue(stockArticle.ProfileId.Value, out ProfileDto profile) == true)
						{
							if (profile.CompanyId == companyId)
							{
								stockArticle.IsOriginalProfile = true;
							}
							else
							{
								stockArticle.IsOriginalProfile = false;
							}
						}
						else
						{
							stockArticle.IsOriginalProfile = true;
						}
					}

					// A profile article needs a known material. New or auto-named existing
					// articles also lose both permissions, while an existing manually named
					// article only gets the failure.
					if (stockArticle.MaterialId == null || materialDictionary?.TryGetValue(stockArticle.MaterialId.Value, out MaterialDto material) != true)
					{
						if (existingStockArticle == null || existingStockArticle.IsAutoSetName == true)
						{
							isCreateAllowed = false;
							isUpdateAllowed = false;
						}
						stockArticle.Validations.Add(new(nameof(stockArticle.MaterialId), $"Materiál nebyl nalezen ID: {stockArticle.MaterialId}"));
					}
					else
					{
						// Compared with the article's company, which may have been filled from the
						// profile just above.
						if (material.CompanyId != stockArticle.CompanyId)
						{
							stockArticle.Validations.Add(new(nameof(stockArticle.MaterialId), $"Materiál není ve stejné firmě jako profil."));
						}
					}
				}

				if (isProduct)
				{
					// Same derivation as IsOriginalProfile: true for the context company or an
					// unknown product, false for any other company.
					if (stockArticle.IsOriginalProduct == null)
					{
						if (stockArticle.ProductId != null && productDictionary?.TryGetValue(stockArticle.ProductId.Value, out ProductDto product) == true)
						{
							if (product.CompanyId == companyId)
							{
								stockArticle.IsOriginalProduct = true;
							}
							else
							{
								stockArticle.IsOriginalProduct = false;
							}
						}
						else
						{
							stockArticle.IsOriginalProduct = true;
						}
					}
				}

				// Treatment and painting are checked on every article type. Ids missing from the
				// lookup are skipped silently here.
				if (stockArticle.TreatmentId != null && treatmentDictionary?.TryGetValue(stockArticle.TreatmentId.Value, out TreatmentDto treatment) == true)
				{
					if (treatment.CompanyId != stockArticle.CompanyId)
					{
						stockArticle.Validations.Add(new(nameof(stockArticle.TreatmentId), $"Povrchová úprava není ve stejné firmě jako profil."));
					}
				}

				if (stockArticle.PaintingId != null && paintingDictionary?.TryGetValue(stockArticle.PaintingId.Value, out PaintingDto painting) == true)
				{
					if (painting.CompanyId != stockArticle.CompanyId)
					{
						stockArticle.Validations.Add(new(nameof(stockArticle.PaintingId), $"Motiv není ve stejné firmě jako profil."));
					}
				}

				// The returned Name and Failures decide the routing at the end of the loop, and
				// Name is also copied onto every threshold.
				GetNameResult getNameResult = this.GetArticleName(stockArticle, profileDictionary, materialDictionary, treatmentDictionary, paintingDictionary, productDictionary, existingStockArticle);

				// STOCK THRESHOLDS
				foreach (StorageThresholdEntity storageThreshold in stockArticleLink.ThresholdList)
				{
					// SetCreatingProperties stamps the context company. A found storage then
					// overwrites CompanyId with its own company.
					storageThreshold.Name = getNameResult.Name;
					base.SetCreatingProperties(storageThreshold, companyId);

					// Kontrola firmy skladu
					// storage k lokaci/splovaci stejna firma jako material a jako threshold karta
					if (storageThreshold.StorageId == null || storageDictionary?.TryGetValue(storageThreshold.StorageId.Value, out NormeLin.HttpServices.Storages.Dto.StorageDto storage) != true)
					{
						isCreateAllowed = false;
						storageThreshold.Validations.Add(new(nameof(storageThreshold.StorageId), $"Sklad nebyl nalezen ID: {storageThreshold.StorageId}"));
					}
					else
					{
						storageThreshold.CompanyId = storage.CompanyId;
						if (storage.CompanyId != stockArticle.CompanyId)
						{
							storageThreshold.Validations.Add(new(nameof(storageThreshold.StorageId), $"Sklad {storageThreshold.StorageId} ve firmě {storage.CompanyId} není ve stejné firmě jako z profilu nebo materiálu {stockArticle.CompanyId}."));
						}
					}

					// The location is optional and is checked only when a positive id was sent,
					// with the same create-blocking rule as storage.
					if (storageThreshold.StorageLocationId != null && storageThreshold.StorageLocationId > 0)
					{
						if (locationDictionary?.TryGetValue(storageThreshold.StorageLocationId.Value, out NormeLin.HttpServices.Locations.Dto.LocationDto location) != true)
						{
							isCreateAllowed = false;
							storageThreshold.Validations.Add(new(nameof(storageThreshold.StorageLocationId), $"Lokace nebyla nalezena ID: {storageThreshold.StorageLocationId}"));
						}
						else
						{
							if (location.CompanyId != stockArticle.CompanyId)
							{
								storageThreshold.Validations.Add(new(nameof(storageThreshold.CompanyId), $"Lokace {location.CompanyId} {storageThreshold.StorageLocationId} není ve stejné firmě jako článek {stockArticle.CompanyId}."));
							}
						}
					}
				}

				// Routing: an auto-named existing article whose name changed goes to the update
				// lists. Any other existing article is queued in the add list while its stored
				// thresholds are removed and the incoming ones added.
				if (existingStockArticle is not null)
				{
					if (existingStockArticle.IsAutoSetName == true && getNameResult.Name != existingStockArticle.Name)
					{
						// Aktualizace článku, pokud je automaticky nastaveno jméno

						stockArticle.Id = existingStockArticle.Id;
						stockArticle.Name = getNameResult.Name;
						// Marks the article OK because it now carries the freshly built name.
						stockArticle.State = StockArticleState.OK;

						this.stockArticleToUpdateList.Add(stockArticle);
						// Both the stored thresholds and the incoming ones land in the update
						// list, with the incoming ones pointed at the existing article id.
						this.thresholdsToUpdateList.AddRange(existingThresholdListOfArticle);

						// Přidat threshold(y) do aktualizačního listu
						foreach (StorageThresholdEntity storageThreshold in stockArticleLink.ThresholdList)
						{
							// This links the threshold to the existing article through
							// StockArticleId.
							storageThreshold.StockArticleId = existingStockArticle.Id;
							this.thresholdsToUpdateList.Add(storageThreshold);
						}
					}
					else
					{
						// Jinak se chovej úplně stejně, co směr akce / výsledek

						this.stockArticleToAddList.Add(stockArticle);

						this.thresholdsToRemoveList.AddRange(existingThresholdListOfArticle);
						this.thresholdsToAddList.AddRange(stockArticleLink.ThresholdList);
					}
				}
				else if (getNameResult.Name != null) // pokud byl mat, tre, pai, nazev pouzit
				{
					// A new article with a resolved name, together with its thresholds, goes to
					// the add lists.
					stockArticle.Name = getNameResult.Name;

					// Pokud článek s daným jménem neexistuje, pak artikl i threshold(y) přidej do aktualizační listu
					this.stockArticleToAddList.Add(stockArticle);
					this.thresholdsToAddList.AddRange(stockArticleLink.ThresholdList);
				}
				else
				{
					// Přidej do validace a a nastav search value
					stockArticle.Validations.AddRange(getNameResult.Failures);

					// SearchValue and ReferenceId get the same composite text, and null ids print
					// as empty. Example: profile 4, material 9, rest null gives
					// "Profile:4_Material:9_Treatment:_Painting:_Product:".
					stockArticle.SearchValue = $"Profile:{stockArticle.ProfileId}_Material:{stockArticle.MaterialId}_Treatment:{stockArticle.TreatmentId}_Painting:{stockArticle.PaintingId}_Product:{stockArticle.ProductId}";
					stockArticle.ReferenceId = $"Profile:{stockArticle.ProfileId}_Material:{stockArticle.MaterialId}_Treatment:{stockArticle.TreatmentId}_Painting:{stockArticle.PaintingId}_Product:{stockArticle.ProductId}";

					foreach (StorageThresholdEntity storageThreshold in stockArticleLink.ThresholdList)
					{
						storageThreshold.SearchValue = $"Profile:{stockArticle.ProfileId}_Material:{stockArticle.MaterialId}_Treatment:{stockArticle.TreatmentId}_Painting:{stockArticle.PaintingId}_Product:{stockArticle.ProductId}_Storage:{storageThreshold.StorageId}_Location_{storageThreshold.StorageLocationId}";
					}

					// An unnamed article is sent to the delete list with Deleting state, its
					// incoming and stored thresholds are removed, and both permissions are
					// lowered.
					stockArticle.State = StockArticleState.Deleting;

					// Not a valid operation in creation scenario, but there is no impact
					stockArticle.StoreCreatingOperation(this.EntityOperationFactory.NewCreateEntityOperation());
					stockArticle.StoreUpdatingOperation(this.EntityOperationFactory.NewEntityCreateOperation());

					this.stockArticleToDeleteList.Add(stockArticle);
					this.thresholdsToRemoveList.AddRange(stockArticleLink.ThresholdList);
					this.thresholdsToRemoveList.AddRange(existingThresholdListOfArticle);

					isCreateAllowed = false;
					isUpdateAllowed = false;
				}
			}

			// Only the add, update and remove lists, validations and the create flag are handed
			// over; stockArticleToDeleteList is not passed.
			this.PreparingServiceStateManager.SetCreateStockForValidationServiceState(
				isCreateAllowed: isCreateAllowed,

				// thresholds
				thresholdsToAddList: this.thresholdsToAddList,

				validations: this.validations,
				thresholdsToUpdateList: this.thresholdsToUpdateList,
				thresholdsToRemoveList: this.thresholdsToRemoveList,
				stockArticleToAddList: this.stockArticleToAddList,
				stockArticleToUpdateList: this.stockArticleToUpdateList
			);

			// Clearing resets the shared lists for the next call. If the state manager keeps these
			// same list objects rather than copies, they are emptied there too.
			this.thresholdsToAddList.Clear();

			this.validations.Clear();
			this.thresholdsToUpdateList.Clear();
			this.thresholdsToRemoveList.Clear();
			this.stockArticleToAddList.Clear();
			this.stockArticleToUpdateList.Clear();

		}

		/// <summary>
		/// Builds a one-element article id list and sets holding only the positive parent ids of
		/// the reference article, then returns GetNameResult's task without awaiting it.
		/// </summary>
		public Task<GetNameResult> ValidateName(StockArticleEntity referenceStockArticle)
		{
			this.CheckIsUpdating();

			// Taken as is, so a new article contributes Id 0 to the lookup list.
			int staId = referenceStockArticle.Id;

			IReadOnlyList<int> staIdsToLoad = [staId];

			HashSet<int> prfIdsToLoad = [];
			HashSet<int> matIdsToLoad = [];
			HashSet<int> trtIdsToLoad = [];
			HashSet<int> pntIdsToLoad = [];
			HashSet<int> prdIdsToLoad = [];

			if (referenceStockArticle.ProfileId != null && referenceStockArticle.ProfileId > 0)
			{
				prfIdsToLoad.Add(referenceStockArticle.ProfileId.Value);
			}

			if (referenceStockArticle.MaterialId != null && referenceStockArticle.MaterialId > 0)
			{
				matIdsToLoad.Add(referenceStockArticle.MaterialId.Value);
			}

			if (referenceStockArticle.TreatmentId != null && referenceStockArticle.TreatmentId > 0)
			{
				trtIdsToLoad.Add(referenceStockArticle.TreatmentId.Value);
			}

			if (referenceStockArticle.PaintingId != null && referenceStockArticle.PaintingId > 0)
			{
				pntIdsToLoad.Add(referenceStockArticle.PaintingId.Value);
			}

			if (referenceStockArticle.ProductId != null && referenceStockArticle.ProductId > 0)
			{
				prdIdsToLoad.Add(referenceStockArticle.ProductId.Value);
			}

			return this.GetNameResult(staIdsToLoad, prfIdsToLoad, matIdsToLoad, trtIdsToLoad, pntIdsToLoad, prdIdsToLoad);
		}

		/// <summary>
		/// Same delegation as the entity overload, built from raw ids; null or non-positive parent
		/// ids leave their set empty.
		/// </summary>
		public Task<GetNameResult> ValidateName(int staId, int? prfId, int? matId, int? trtId, int? pntId, int? prdId, int? strId, int? locId)
		{
			this.CheckIsUpdating();

			IReadOnlyList<int> staIdsToLoad = [staId];

			HashSet<int> prfIdsToLoad = [];
			HashSet<int> matIdsToLoad = [];
			HashSet<int> trtIdsToLoad = [];
			HashSet<int> pntIdsToLoad = [];
			HashSet<int> prdIdsToLoad = [];

			if (prfId != null && prfId > 0)
			{
				prfIdsToLoad.Add(prfId.Value);
			}

			if (matId != null && matId > 0)
			{
				matIdsToLoad.Add(matId.Value);
			}

			if (trtId != null && trtId > 0)
			{
				trtIdsToLoad.Add(trtId.Value);
			}

			if (pntId != null && pntId > 0)
			{
				pntIdsToLoad.Add(pntId.Value);
			}

			if (prdId != null && prdId > 0)
			{
				prdIdsToLoad.Add(prdId.Value);
			}

			return this.GetNameResult(staIdsToLoad, prfIdsToLoad, matIdsToLoad, trtIdsToLoad, pntIdsToLoad, prdIdsToLoad);
		}
	}
}
