/*
 * Answers a storage-threshold view query by building one StorageThresholdFilter from the query's
 * ids. For each flag set on the query, it calls the matching database service (storage, location
 * or stock-article profile) with that filter. Each service is resolved from the provider only when
 * its flag is set. Each result goes to AddToAdditionalPropertiesDtoDictionary together with one
 * shared int-keyed dictionary and a lambda that adds a single named value. The dictionary is then
 * returned read-only inside a successful Result.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Views.Endpoints.GetForStorageThreshold;
using NormeLin.Services.DataBase.Locations;
using NormeLin.Services.DataBase.Profiles;
using NormeLin.Services.DataBase.Storages;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.Application.Views.Endpoints.GetForStorageThreshold;

public class GetViewForStorageThresholdHandler(
    ILogger<GetViewForStorageThresholdHandler> logger,
    IMapper mapper,
    IServiceProvider serviceProvider)
    : IQueryHandler<GetViewForStorageThresholdQueryDto, GetViewForStorageThresholdResponseDto>
{
    private readonly ILogger<GetViewForStorageThresholdHandler> _logger = logger ??
                                                                          throw new ArgumentNullException(nameof(logger));

    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    private readonly IServiceProvider _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));

    public async Task<Result<GetViewForStorageThresholdResponseDto>> Handle(
        GetViewForStorageThresholdQueryDto query,
        CancellationToken cancellationToken)
    {
        _logger.LogDebug("Handle GetViewForStorageThresholdQueryDto.");

        // Awaiting a canceled task throws rather than returning a Result. A cancellation already
        // requested on entry therefore reaches the caller as an OperationCanceledException before
        // any database call is made.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Cancellation has been requested...");

            return await Task.FromCanceled<GetViewForStorageThresholdResponseDto>(cancellationToken);
        }

        // The same filter is passed to all three services, so every lookup is narrowed by the same
        // company, article, storage and location ids.
        StorageThresholdFilter? filter = new()
        {
            CompanyId = query.CompanyId,
            StockArticleId = query.StockArticleId,
            StorageId = query.StorageId,
            LocationId = query.LocationId,
        };

        // All three branches write into this dictionary. When no flag is set it stays empty, and
        // an empty response is still returned as a success.
        var additionalProperties = new Dictionary<int, AdditionalPropertiesDto<GetViewForStorageThresholdValueDto>>();

        if (query.WithStorage)
        {
            var storageResult = await _serviceProvider
                .GetRequiredService<IDbStorageService>()
                .GetForStorageThreshold(filter, cancellationToken);

            // The static lambda receives the property collection and one storage row, and stores
            // that row's Name under StorageName.
            storageResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties,
                static (additionalProperties, profile) =>
                    additionalProperties.Add(GetViewForStorageThresholdValueDto.StorageName, profile.Name));
        }

        if (query.WithLocation)
        {
            var locationResult = await _serviceProvider
                .GetRequiredService<IDbLocationService>()
                .GetForStorageThreshold(filter, cancellationToken);

            locationResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties,
                static (additionalProperties, location) =>
                    additionalProperties.Add(GetViewForStorageThresholdValueDto.LocationName, location.Name));
        }

        if (query.WithStockArticleProfile)
        {
            var stockResult = await _serviceProvider
                .GetRequiredService<IDbProfileService>()
                .GetForStorageThreshold(filter, cancellationToken);

            // The two other lookups store names, but this one stores the profile's IsPlate value
            // under StockArticleProfileIsPlate.
            stockResult.AddToAdditionalPropertiesDtoDictionary(additionalProperties,
                static (additionalProperties, stockArticle) =>
                    additionalProperties.Add(GetViewForStorageThresholdValueDto.StockArticleProfileIsPlate, stockArticle.IsPlate));
        }

        // Task.FromResult is awaited only to fit the async signature, since the response is
        // already complete at this point.
        return await Task.FromResult(Result.Success(new GetViewForStorageThresholdResponseDto(additionalProperties.AsReadOnly())));
    }
}
