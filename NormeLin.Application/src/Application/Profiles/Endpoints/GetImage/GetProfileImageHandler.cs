/*
 * Answers profile image queries by passing the query's Id straight to
 * IDbProfileService.GetProfileImageById and returning its byte-array result, checking for
 * cancellation once before the call.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices;
using NormeLin.HttpServices.Profiles.Endpoints.GetImage;
using NormeLin.HttpServices.Profiles.Endpoints.GetById;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.Services.DataBase.Profiles;

namespace NormeLin.Application.Profiles.Endpoints.GetImage;

public class GetProfileImageHandler(
    ILogger<GetProfileImageHandler> logger,
    IMapper mapper,
    IDbProfileService dbService)

    : IQueryHandler<GetProfileImageQueryDto, byte[]>

{
    /// <summary>
    /// The null guards make construction fail at once when the container supplies no dependency.
    /// </summary>
    private readonly ILogger<GetProfileImageHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IDbProfileService _dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));
    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));


    /// <summary>
    /// Returns the service's result directly, with no mapping or wrapping in between.
    /// </summary>
    public async Task<Result<byte[]>> Handle(GetProfileImageQueryDto query, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Received request...");
        // Cancellation is checked only here; once the service call starts, honouring cancellation
        // is left to the service through the token.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Received request cancelled...");
            // Awaiting a cancelled task throws OperationCanceledException, so the caller gets an
            // exception instead of a Result.
            return await Task.FromCanceled<byte[]>(cancellationToken);
        }

        // The same token is passed on so the service can stop partway through.
        return await _dbService.GetProfileImageById(query.Id, cancellationToken);
    }

}
