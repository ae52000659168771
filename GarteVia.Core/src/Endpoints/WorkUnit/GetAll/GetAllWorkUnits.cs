/*
 * Answers the list-work-units query. It reads the caller's GUID from the Actor claim, turns the
 * two optional flags into an owner filter and an active filter for the queue lookup, and maps
 * every returned item into a WorkUnitIdentityDto. When both flags are left null, it returns the
 * caller's own active units.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.Messaging;
using GarteVia.Core.Dto.WorkUnit;
using ObvaTec.Process;
using System;

namespace GarteVia.Core.Endpoints.WorkUnit.GetAll;

#region Query

/// <summary>
/// Parameters for the GetAllWorkUnits action
/// </summary>
/// <param name="OnlyMine">Only my work units (True by default)</param>
/// <param name="OnlyActive">Only active work units (True by default)</param>
public record GetAllWorkUnitsQueryDto
(
    [property: Description("Only my work units (True by default)")]
    bool? OnlyMine,
    [property: Description("Only active work units (True by default)")]
    bool? OnlyActive
) : IQuery<WorkUnitsResponseDto>
{
    public GetAllWorkUnitsQueryDto() : this(default, default)
    {
    }
}
#endregion

#region Handler
public abstract class GetAllWorkUnitsQueryHandler
(
    ILogger<GetAllWorkUnitsQueryHandler> logger,
    IMapper mapper,
    IWorkUnitQueue taskQueue,
    IHttpContextAccessor httpContextAccessor
)
    : IQueryHandler<GetAllWorkUnitsQueryDto, WorkUnitsResponseDto>
{
    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    private readonly ILogger<GetAllWorkUnitsQueryHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IWorkUnitQueue _taskQueue = taskQueue ?? throw new ArgumentNullException(nameof(taskQueue));
    private readonly IHttpContextAccessor _httpContextAccessor = httpContextAccessor ?? throw new ArgumentNullException(nameof(httpContextAccessor));
    public async Task<Result<WorkUnitsResponseDto>> Handle(GetAllWorkUnitsQueryDto query, CancellationToken cancellationToken)
    {
        // A cancelled token ends the call before any claim or queue access; awaiting the cancelled
        // task throws an OperationCanceledException instead of returning a result.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("CancellationRequested");
            return await Task.FromCanceled<WorkUnitsResponseDto>(cancellationToken);
        }

        // Needs an authenticated user whose Actor claim holds a GUID string, because Guid.Parse
        // throws on a missing or malformed value.
        Guid? userGuid = Guid.Parse(_httpContextAccessor.HttpContext!.User.FindFirstValue(ClaimTypes.Actor));

        // A null or true OnlyMine filters by the caller; only an explicit false leaves owner null,
        // so units of all owners are listed.
        Guid? owner =
            query.OnlyMine.GetValueOrDefault(true) is false
            ? null
            : userGuid;

        // A null OnlyActive counts as true, so inactive units appear only when the query sets it
        // to false.
        var all = await _taskQueue.GetAll(owner, onlyActive: query.OnlyActive.GetValueOrDefault(true));
        var data = new List<WorkUnitIdentityDto>();

        foreach (var item in all)
        {
            // IsMine stays null when the list is already limited to the caller. Otherwise it is
            // computed per item: with OnlyMine false, an item whose Owner equals the caller's GUID
            // gets true and any other item gets false.
            var fromMyUser =
                owner is not null
                ? default(bool?)
                : userGuid is { } userGuidNN
                    ? item.Owner == userGuidNN
                    : false;

            var dto = new WorkUnitIdentityDto
            (
            Guid: item.Guid,
            TypeGuid: item.TypeGuid,
            ProgressEnabled: item.Progression,
            NotificationEnabled: item.Notification,
            NotificationHubUrl: default,
            SupportCancellation: item.SupportCancellation,
            Label: item.Label,
            IsMine: fromMyUser
            );

            data.Add(dto);
        }

        return await Task.FromResult(Result.Success(new WorkUnitsResponseDto(data)));
    }
}
#endregion
