/*
 * Builds the property data for a stock-article view. The query's ids become one filter, and each
 * With flag that is set pulls one database service from the service provider. Each service looks
 * up rows for that filter, and their fields are written into one shared dictionary keyed by int.
 * The lookups run one after another and only for flags that are set, so a query with no flags
 * returns an empty dictionary. The result is always wrapped as a success.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Exceptions;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Services.DataBase.Paintings;
using NormeLin.Services.DataBase.Products;
using NormeLin.Services.DataBase.Profiles;
using NormeLin.Services.DataBase.Treatments;
using NormeLin.Services.DataBase.Units;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Application.Views.Endpoints.GetForStockArticle
{
	public class GetViewForStockArticleHandler(ILogger<GetViewForStockArticleHandler> logger, IMapper mapper, IServiceProvider serviceProvider) : IQueryHandler<GetViewForStockArticleQueryDto, GetViewForStockArticleResponseDto>
	{
		/// <summary>
		/// Missing dependencies throw at construction time rather than partway through a query.
		/// </summary>
		private readonly ILogger<GetViewForStockArticleHandler> logger = logger ?? throw new ArgumentNullException(nameof(logger));
		private readonly IMapper mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		private readonly IServiceProvider serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));

		public async Task<Result<GetViewForStockArticleResponseDto>> Handle(GetViewForStockArticleQueryDto query, CancellationToken cancellationToken)
		{
			logger.LogDebug("Called");

			// Cancellation is checked only here, before any lookup; after this the token is only
			// passed on to each service call. Awaiting a cancelled task throws
			// TaskCanceledException, so the caller gets an exception rather than a Result.
			if (cancellationToken.IsCancellationRequested)
			{
				logger.LogWarning("Cancellation requested.");
				return await Task.FromCanceled<GetViewForStockArticleResponseDto>(cancellationToken);
			}

			// Every lookup below receives this same filter instance, so all sources match on the
			// same ids.
			var filter = new StockArticleFilter()
			{
				StockArticleId = query.StockArticleId,
				ProfileId = query.ProfileId,
				MaterialId = query.MaterialId,
				TreatmentId = query.TreatmentId,
				PaintingId = query.PaintingId,
				ProductId = query.ProductId,
				PartId = query.PartId
			};

			// This dictionary is shared and grows as each enabled lookup adds its entries. Inside
			// each callback, the parameter also named additionalProperties is the per-entry object
			// supplied by the extension, not this outer dictionary.
			var additionalProperties = new Dictionary<int, AdditionalPropertiesDto<GetViewForStockArticleValueDto>>();

			if (query.WithProfile)
			{
				// GetRequiredService throws InvalidOperationException if the service is not
				// registered. Because it is resolved inside the flag check, an unused source need
				// not be registered.
				var dbProfileService = serviceProvider.GetRequiredService<IDbProfileService>();
				var profileResult = await dbProfileService.GetForStockArticle(filter, cancellationToken);
				profileResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties, (additionalProperties, profile) =>
				{
					additionalProperties.Add(GetViewForStockArticleValueDto.ProfileName, profile.Name);
					additionalProperties.Add(GetViewForStockArticleValueDto.ProfileIsPlate, profile.IsPlate);
				});
			}

			if (query.WithMaterial)
			{
				var dbMaterialService = serviceProvider.GetRequiredService<IDbMaterialService>();
				var materialResult = await dbMaterialService.GetForStockArticle(filter, cancellationToken);
				materialResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties, (additionalProperties, material) =>
				{
					additionalProperties.Add(GetViewForStockArticleValueDto.MaterialName, material.Name);
				});
			}

			if (query.WithTreatment)
			{
				var dbTreatmentService = serviceProvider.GetRequiredService<IDbTreatmentService>();
				var treatmentResult = await dbTreatmentService.GetForStockArticle(filter, cancellationToken);
				treatmentResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties, (additionalProperties, treatment) =>
				{
					additionalProperties.Add(GetViewForStockArticleValueDto.TreatmentName, treatment.Name);
				});
			}

			if (query.WithPainting)
			{
				var dbPaintingService = serviceProvider.GetRequiredService<IDbPaintingService>();
				var paintingResult = await dbPaintingService.GetForStockArticle(filter, cancellationToken);
				paintingResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties, (additionalProperties, painting) =>
				{
					additionalProperties.Add(GetViewForStockArticleValueDto.PaintingName, painting.Name);
				});
			}

			if (query.WithProduct)
			{
				var dbProductService = serviceProvider.GetRequiredService<IDbProductService>();
				var productResult = await dbProductService.GetForStockArticle(filter, cancellationToken);
				productResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties, (additionalProperties, product) =>
				{
					additionalProperties.Add(GetViewForStockArticleValueDto.ProductName, product.Name);
					// Only the functional family id comes from the product lookup. Its name is
					// added by the separate WithFunctionalFamily lookup, so a caller needs both
					// flags to get both values.
					additionalProperties.Add(GetViewForStockArticleValueDto.ProductFunctionalFamilyId, product.FunctionalFamilyId);
				});
			}

			if (query.WithFunctionalFamily)
			{
				var dbFunctionalFamilyService = serviceProvider.GetRequiredService<IDbFunctionalFamilyService>();
				var functionalFamilyResult = await dbFunctionalFamilyService.GetForStockArticle(filter, cancellationToken);
				functionalFamilyResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties, (additionalProperties, functionalFamily) =>
				{
					additionalProperties.Add(GetViewForStockArticleValueDto.ProductFunctionalFamilyName, functionalFamily.Name);
				});
			}

			if (query.WithValuationUnit)
			{
				var dbUnitService = serviceProvider.GetRequiredService<IDbUnitService>();
				var unitResult = await dbUnitService.GetForStockArticle(filter, cancellationToken);
				unitResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties, (additionalProperties, unit) =>
				{
					additionalProperties.Add(GetViewForStockArticleValueDto.ValuationUnitName, unit.Name);
				});
			}

			// AsReadOnly wraps the dictionary without copying it. Task.FromResult completes at
			// once, so the await here adds no asynchronous work.
			return await Task.FromResult(Result.Success(new GetViewForStockArticleResponseDto(additionalProperties.AsReadOnly())));
		}
	}
}
