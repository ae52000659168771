/*
 * Returns supplier records converted to GenericTest items inside a Result. GetAll awaits the
 * storage, location and supplier repositories one after another, then maps the supplier list with
 * AutoMapper and turns a null mapping result into a NotFound failure.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.Treatment;

namespace NormeLin.Services.DataBase.Tests;

public partial class DbEntityService : IDbEntityService
{
    private readonly ILogger<DbEntityService> _logger;

    private readonly ISupplierRepository _supplierRepository;
    private readonly IStorageRepository _storageRepository;
    private readonly ILocationRepository _locationRepository;
    private readonly IMapper _mapper;

    /// <summary>
    /// Every repository call gets the same cancellation token, so a cancellation can end the
    /// sequence at any await.
    /// </summary>
    public async Task<Result<IReadOnlyList<GenericTest>>> GetAll(int? companyId, CancellationToken cancellationToken)
    {
        _logger.LogTrace("{method}: {entity} with filter: {filter}");
        var entities = await _storageRepository.GetAll(cancellationToken: cancellationToken);;
        var entities2 = await _locationRepository.GetAll(false, null, null, "", cancellationToken);
        var entities3 = await _supplierRepository.GetAll(cancellationToken: cancellationToken);;
        
        // Only the supplier list is mapped, and an empty supplier list maps to an empty list.
        var entitiesTarget = _mapper.Map<IReadOnlyList<GenericTest>>(entities3);
        // A null mapping result is reported as NotFound, while an empty list still counts as
        // success.
        if (entitiesTarget == null) return Result.Failure<IReadOnlyList<GenericTest>>(Error.NotFound());

        return Result.Success(entitiesTarget);
    }
}

/// <summary>
/// Mapping target that adds a name and a description to the base identity.
/// </summary>
public class GenericTest : BaseIdEntity
{
    public string Name { get; set; }
    public string Description { get; set; }
}
