/*
 * Handles a replace-profile command by closing the generic work-unit command handler over the
 * command DTO and the profile database service, which the base receives together with the
 * work-unit queue.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints.Standard;
using NormeLin.Services.DataBase.Profiles;
using GarteVia.Core.Endpoints.WorkUnit;
using ObvaTec.Process;
using System;
using System.Threading;
using System.Threading.Tasks;
using NormeLin.HttpServices.Profiles.Endpoints.ReplaceProfile;

namespace NormeLin.Application.Profiles.Endpoints.ReplaceProfile;

public class ReplaceProfileHandler(
    ILogger<ReplaceProfileHandler> logger,
    IMapper mapper,
    IWorkUnitQueue taskQueue,
    IDbProfileService dbService,
    IHttpContextAccessor httpContextAccessor)
    : WorkUnitCommandHandler<ReplaceProfileCommandDto, IDbProfileService>(
        logger,
        mapper,
        taskQueue,
        dbService,
        httpContextAccessor)
{
    /// <summary>
    /// Override hook through which the base handler obtains the work unit for a command, with the
    /// database service passed in as a parameter.
    /// </summary>
    protected override async Task<IWorkUnitBuilder?> GetWorkUnitBuilder(
        IDbProfileService dbService, 
        ReplaceProfileCommandDto query, 
        CancellationToken cancellationToken)
    {
        // Only Id and NewId from the command are passed on; the nullable return type lets the
        // service report that no work unit could be built.
        return await dbService.GetReplaceWorkUnit(query.Id, query.NewId, cancellationToken);
    }
}
