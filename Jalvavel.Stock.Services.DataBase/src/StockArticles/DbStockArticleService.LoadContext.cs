/*
 * Gathers, for a batch of stock articles, the related records the load needs and stores each
 * result on the load context's fields. Existing articles, their in-use flags and their storage
 * thresholds come from the database; profiles, materials, treatments, paintings, products,
 * companies, storages and locations come from HTTP services. Each fetch is skipped when its id set
 * is empty, except companies, which are fetched in full every time. Profile ids are first
 * translated into stock profile ids, and that translated set replaces prfIdsToLoad before profiles
 * are fetched.
 */
using AutoMapper;
using Microsoft.AspNetCore.SignalR;

using GarteVia.Core.Application.RecordAccess.Services;
using GarteVia.Core.Exceptions;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using GarteVia.Core.Messaging.RecordAccess;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.HttpServices.Companies;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Companies.Endpoints.GetAll;
using NormeLin.HttpServices.Locations;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetByIds;
using NormeLin.HttpServices.Materials;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetByIds;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.Paintings;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetByIds;
using NormeLin.HttpServices.Products;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetByIds;
using NormeLin.HttpServices.Profiles;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.GetByIds;
using NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;
using NormeLin.HttpServices.Storages;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.GetByIds;
using NormeLin.HttpServices.Treatments;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetByIds;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;

namespace Jalvavel.Stock.Services.DataBase.StockArticles {

	public partial class DbStockArticleService : BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>, IDbStockArticleService {

		private sealed partial class LoadContext {

			/// <summary>
			/// Calls run one after another, each awaited before the next starts. A field whose id
			/// set is empty is not assigned here, so it keeps whatever value it already held.
			/// </summary>
			internal async Task ResolveStockArticleLinkDependentServices() {

				if (staIdsToLoad.Count > 0) {
					var existingStockArticleList = await service.GetByIdsAsEntityList(staIdsToLoad, false, cancellationToken);
					this.existingStockArticleList = existingStockArticleList;

					// The in-use lookup covers the same ids as the article list, so both fields
					// describe the same set of articles.
					var exisitingStockArticleIsUsed = (await service.GetIsUsed(staIdsToLoad, cancellationToken)).Value;
					this.exisitingStockArticleIsUsed = exisitingStockArticleIsUsed;
				}

				if (staIdsToLoad.Count > 0) {
					// The threshold lookup uses the same article ids and also passes companyId.
					var existingThresholdList = await service.GetService<IDbStorageThresholdService>().GetByStockArticleIdsAsEntityList(staIdsToLoad, companyId, cancellationToken);
					this.existingThresholdList = existingThresholdList;
				}

				if (prfIdsToLoad.Count > 0) {
					// The returned dictionary is kept on the context, so the mapping from original
					// to stock profile ids stays available after prfIdsToLoad is replaced.
					var profileIdForStock = await service.GetService<IProfileHttpService>().GetProfileIdForStock(new GetProfileIdForStockQueryDto(prfIdsToLoad), cancellationToken);
					this.profileIdForStockDictionary = profileIdForStock.Value.ProfileIdDictionary;

					//Merge local prfid with stock prfid
					var newIdSet = new HashSet<int>();
					// Ids with no entry or a null mapping are dropped, and duplicate targets
					// collapse. For example, {5, 6, 7} with 5→12, 6→12 and 7→null becomes {12}.
					foreach (var id in prfIdsToLoad) {
						// Comparing with true also covers a null dictionary: no id is added, the
						// set ends up empty, and the profile fetch below is skipped.
						if (profileIdForStockDictionary?.TryGetValue(id, out var newId) == true && newId != null)
							newIdSet.Add(newId.Value);
					}
					prfIdsToLoad = newIdSet;
				}
				// This check reads the replaced set, so profiles are fetched by stock profile id,
				// and no call is made when no id could be mapped.
				if (prfIdsToLoad.Count > 0) {
					var profileDictionaryList = await service.GetService<IProfileHttpService>().GetByIds(new GetProfileByIdsQueryDto {
						Ids = prfIdsToLoad
					}, cancellationToken);
					this.profileDictionary = profileDictionaryList.Value;
				}

				if (matIdsToLoad.Count > 0) {
					// Materials are requested with their material type expanded, so the material
					// type comes back with each material.
					var materialDictionaryList = await service.GetService<IMaterialHttpService>().GetByIds(new GetMaterialByIdsQueryDto {
						Ids = matIdsToLoad,
						ExpandLinks = MaterialExpandLinksDto.WithMaterialType,
					}, cancellationToken);
					this.materialDictionary = materialDictionaryList.Value;
				}

				if (trtIdsToLoad.Count > 0) {
					var treatmentDictionaryList = await service.GetService<ITreatmentHttpService>().GetByIds(new GetTreatmentByIdsQueryDto {
						Ids = trtIdsToLoad,
					}, cancellationToken);
					this.treatmentDictionary = treatmentDictionaryList.Value;
				}

				if (pntIdsToLoad.Count > 0) {
					var paintingDictionaryList = await service.GetService<IPaintingHttpService>().GetByIds(new GetPaintingByIdsQueryDto {
						Ids = pntIdsToLoad,
					}, cancellationToken);
					this.paintingDictionary = paintingDictionaryList.Value;
				}

				if (prdIdsToLoad.Count > 0) {
					var productDictionaryList = await service.GetService<IProductHttpService>().GetByIds(new GetProductByIdsQueryDto {
						Ids = prdIdsToLoad,
					}, cancellationToken);
					this.productDictionary = productDictionaryList.Value;
				}

				// This call has no guard, so it runs even when every id set is empty, using a
				// default query.
				var companyDictionaryList = await service.GetService<ICompanyHttpService>().GetAll(new GetAllCompanyQueryDto(), cancellationToken);
				this.companyDictionary = companyDictionaryList.Value;

				if (strIdsToLoad.Count > 0) {
					// The storage and location lookups follow the same pattern: call only when ids
					// exist, then keep the returned dictionary.
					var storageDictionaryList = await service.GetService<IStorageHttpService>().GetByIds(new GetStorageByIdsQueryDto {
						Ids = strIdsToLoad,
					}, cancellationToken);
					this.storageDictionary = storageDictionaryList.Value;
				}

				if (locIdsToLoad.Count > 0) {
					var locationDictionaryList = await service.GetService<ILocationHttpService>().GetByIds(new GetLocationByIdsQueryDto {
						Ids = locIdsToLoad,
					}, cancellationToken);
					this.locationDictionary = locationDictionaryList.Value;
				}
			}
		}
	}
}
