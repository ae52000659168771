/*
 * Prepares a stock article for insert or update. After the argument checks, it wraps a new
 * StockArticleEntity, the existing entity and the caller's failure list in a PreparedEntity. It
 * rejects an identifier already in Values unless it is the existing article's own id, then loads
 * the profile-to-stock-profile map, the profile, material and product dictionaries and two
 * configuration parameters. The local functions capture those lookups: PrepareProfile,
 * PrepareMaterial and PrepareProduct record failed lookups as ValidationFailure entries instead of
 * throwing, and GetArticleName builds a display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation.Results;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Profiles;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.Lib.Enums;
using NormeLin.Lib.Parameters;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Jalvavel.Stock.Lib.Constants;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Lib.Parameters;
using Jalvavel.Stock.StockArticles;
using static ZalneBex.Default.Entities.Stock.StockArticle.StockArticleResults;
using static Jalvavel.Stock.Services.DataBase.StockArticles.DbStockArticleService;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;
public partial class DbStockArticleService
{
	/// <summary>
	/// Initialise et valide un article de stock avant sa persistance.
	/// </summary>
	/// <param name="stockArticleToPrepare">Article de stock à préparer. Ne doit pas être null.</param>
	/// <param name="existingStockArticle">Entité existante (utilisée lors d'une mise à jour). Peut être null.</param>
	/// <param name="validations">Liste des erreurs de validation accumulées. Ne doit pas être null.</param>
	/// <param name="exisitingStockArticleIsUsed">Dictionnaire indiquant si chaque article est utilisé. Ne doit pas être null.</param>
	/// <returns>Entité préparée prête pour la persistance.</returns>
	/// <exception cref="ArgumentNullException">Un argument obligatoire est null.</exception>
	private async Task<PreparedEntity<StockArticleEntity>> PrepareAndValidateBeforeInsertOrUpdateAsync(StockArticle stockArticleToPrepare,
		StockArticleEntity? existingStockArticle,
		List<ValidationFailure> validations,
		IReadOnlyDictionary<int, StockArticleUsedType> exisitingStockArticleIsUsed,
		CancellationToken cancellationToken = default)
	{
		// Null arguments throw, while business problems found later are added as validation
		// failures. A null existingStockArticle is accepted.
		if (stockArticleToPrepare == null)
			throw new ArgumentNullException(nameof(stockArticleToPrepare));
		if (validations == null)
			throw new ArgumentNullException(nameof(validations));
		if (exisitingStockArticleIsUsed == null)
			throw new ArgumentNullException(nameof(exisitingStockArticleIsUsed));

		var preparedEntity = new PreparedEntity<StockArticleEntity>(new StockArticleEntity(), existingStockArticle, validations);
		var id = stockArticleToPrepare.Id;

		#region Vérification d'unicité de l'identifiant
		// An update that keeps its id skips this check; inserting 15, or changing 12 to 15, scans
		// Values for an entry with Id 15.
		if (existingStockArticle?.Id != id)
		{
			var isExistingStockArticleIdUsed = Values.Any(sup => sup.Id == id);
			if (isExistingStockArticleIdUsed)
			{
				validations.Add(ExistingValidationFailures.IdentifiantForArticleAlreadyUsed(id));
				// Returns early, so no remote lookups run once the identifier is rejected.
				return preparedEntity;
			}
		}
		#endregion

		// Récupérer les données complémentaires depuis l'API
		var profileIdForStockDictionary = await GetProfileIdForStockDictionaryAsync()
			?? throw new InvalidOperationException(DataBaseErrorMessages.Http.ProfileIdForStockDictionaryError);
		// The profile-id map above throws InvalidOperationException when null, but these
		// dictionaries may stay null, and the local functions then treat every id as missing
		// through their ?. and == true checks.
		var existingProfileList = await GetProfileDictionaryAsync();
		var existingMaterialList = await GetMaterialDictionaryAsync();
		var existingProductList = await GetProductDictionaryAsync();
		var stockDefaultValuationProfileUnitId = await _parameterService.GetDataBaseConfigurationParameter(p => p.Global.StockDefaultValuationUnitId);
		// stockUnitSystem appears only in a PrepareProfile failure message.
		var stockUnitSystem = await _parameterService.GetDataBaseConfigurationParameter(p => p.Global.DefaultStockUnitSystem);

		// Local functions may be declared after the return, and they still read the variables
		// captured above whenever they are called.
		return preparedEntity;

		// Remplacer le profilId de l'article par celui du profil de stock
		(bool isProfilePrepared, ProfileDto? existingProfile) PrepareProfile()
		{
			// A null ProfileId is looked up as 0.
			var profileId = stockArticleToPrepare.ProfileId.GetValueOrDefault();
			if (profileIdForStockDictionary?.ContainsKey(profileId) != true)
			{
				preparedEntity.Validations.Add(new ValidationFailure(ValidationFailuresProperty.Profile,
					$"Aucun profil défini à l'index '{profileId}'"));
				return (false, null);
			}

			var stockProfileId = profileIdForStockDictionary[profileId];
			// The map may hold null or non-positive stock ids; profile 7 mapped to null reads as 0
			// and is rejected.
			if (stockProfileId.GetValueOrDefault() <= 0)
			{
				preparedEntity.Validations.Add(new ValidationFailure(ValidationFailuresProperty.Profile,
					$"Aucun profil de stock défini en système d'unités '{stockUnitSystem}' pour le profil '{profileId}'"));
				return (false, null);
			}

			// The input article is changed before the stock profile's existence is confirmed, so a
			// later failure still leaves the replaced id on it.
			stockArticleToPrepare.ProfileId = stockProfileId;
			var existingProfile = existingProfileList?.TryGetValue(stockProfileId.Value, out var profile) == true
			? profile : null;

			if (existingProfile == null)
			{
				preparedEntity.Validations.Add(new ValidationFailure(ValidationFailuresProperty.Profile,
					$"Aucun profil défini à l'index '{stockProfileId}'"));
				return (false, null);
			}

			var profileWidth = existingProfile.ProfileDescription.TryGetValue(ProfileDimDto.Largeur, out var widthValue) && widthValue is not null ? widthValue.Value : 0;
			var profileHeight = existingProfile.ProfileDescription.TryGetValue(ProfileDimDto.Hauteur, out var heightValue) && heightValue is not null ? heightValue.Value : 0;
			// A missing or null dimension counts as 0; for Tube, CarréCorrosion and Rond, width 40
			// with height 60 fails and 60 with 40 passes.
			if (existingProfile.Category is (ProfileCategoryDto.Tube or ProfileCategoryDto.CarréCorrosion or ProfileCategoryDto.Rond) && profileWidth < profileHeight)
			{
				preparedEntity.Validations.Add(new ValidationFailure(ValidationFailuresProperty.Profile,
					$"La valeur de la dimension width de l'article '{profileWidth}' est en dessous de sa hauteur '{profileHeight}'"));
				return (false, null);
			}
			return (true, existingProfile);
		}

		(bool isMaterialPrepared, MaterialDto? existingMaterial) PrepareMaterial()
		{
			// A null MaterialId is looked up as 0.
			var materialId = stockArticleToPrepare.MaterialId.GetValueOrDefault();
			var existingMaterial = existingMaterialList?.TryGetValue(materialId, out var material) == true
			? material : null;
			if (existingMaterial is null)
			{
				preparedEntity.Validations.Add(new ValidationFailure(ValidationFailuresProperty.Material,
					$"Aucun matériau défini à l'index '{materialId}'"));
				return (false, null);
			}
			return (true, existingMaterial);
		}

		// Profile articles join names with " - ", adding treatment and painting only when given,
		// so profile A, material B and painting C give "A - B - C". Product articles use the
		// product name, and every branch yields a string, never null.
		string? GetArticleName(ProfileDto? profile = null, MaterialDto? material = null, TreatmentDto? treatment = null, PaintingDto? painting = null, ProductDto? product = null)
		{
			return stockArticleToPrepare.IsProfile()
				? (profile?.Name ?? string.Empty) + " - " + (material?.Name ?? string.Empty) + (treatment is not null ? " - " + treatment.Name : string.Empty) + (painting is not null ? " - " + painting.Name : string.Empty)
				: stockArticleToPrepare.IsProduct()
				? (product?.Name ?? "")
				: "";
		}

		(bool isProductPrepared, ProductDto? existingProduct) PrepareProduct()
		{
			// A null ProductId is looked up as 0, and a missing product is recorded rather than
			// thrown.
			var productId = stockArticleToPrepare.ProductId.GetValueOrDefault();
			var existingProduct = existingProductList?.TryGetValue(productId, out var product) == true
			? product : null;
			if (existingProduct is null)
			{
				preparedEntity.Validations.Add(new ValidationFailure(ValidationFailuresProperty.Product,
					$"Aucun produit défini à l'index '{productId}'"));
				return (false, null);
			}
			return (true, existingProduct);
		}
	}
}
