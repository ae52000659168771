/*
 * Applies an update command to stored parameters. The handler maps the command's global parameter
 * DTOs and each keyed group of company DTOs into service update models, then sends both to the
 * parameter service in one call. It maps the returned value back into a parameter collection DTO,
 * and a service failure comes back as a failed result carrying the same error.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.Update;
using Jalvavel.DbUtils.Services.DataBase.Parameters;

namespace Jalvavel.DbUtils.Application.Parameters.Endpoints.Update;

public class UpdateParametersHandller(ILogger<UpdateParametersHandller> logger, IMapper mapper, IDbParameterService dbService)
    : ICommandHandler<UpdateParametersCommandDto, HttpServices.Parameters.Dto.ParameterCollectionDto>
{
    /// <summary>
    /// Null dependencies fail at construction rather than on first use.
    /// </summary>
    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    private readonly ILogger<UpdateParametersHandller> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IDbParameterService _dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));

    private UpdateParameter MapParameterDto(UpdateParameterDto p)
            => _mapper.Map<UpdateParameter>(p);

    /// <summary>
    /// Only the list is mapped; the int key is reattached by the ToDictionary call in Handle.
    /// </summary>
    private List<UpdateParameter> MapCompany(KeyValuePair<int, List<UpdateParameterDto>> c)
            => c.Value.Select(MapParameterDto).ToList();

    public async Task<Result<HttpServices.Parameters.Dto.ParameterCollectionDto>> Handle(UpdateParametersCommandDto command, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Command is: {@features}");

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("The request was cancelled {@cancellationToken}");
            // Awaiting a canceled task throws, so the caller gets a cancellation exception, not a
            // failed result.
            return await Task.FromCanceled<HttpServices.Parameters.Dto.ParameterCollectionDto>(cancellationToken);
        }

        // ToDictionary throws if the company groups repeat a key.
        var resultUpdate = await _dbService.Update(command.Global.Select(MapParameterDto).ToList(), command.Companies.ToList().ToDictionary(c => c.Key, MapCompany), cancellationToken);

        if (resultUpdate.IsFailure)
        {
            _logger.LogError("Updating parameters failed: " + resultUpdate.Error.Message);
            return await Task.FromResult(Result.Failure<HttpServices.Parameters.Dto.ParameterCollectionDto>(resultUpdate.Error));
        }
        else
        {
            return await Task.FromResult(Result.Success(_mapper.Map<HttpServices.Parameters.Dto.ParameterCollectionDto>(resultUpdate.Value)));
        }
    }
}
