/*
 * Serves a status-polling HTTP endpoint for background work units and maps each outcome to a typed
 * response. The bound query DTO goes through the MediatR sender, and the handler result is checked
 * for null, not found and failure. Only then is the work unit status read and turned into 202,
 * 200, 400 or 499. Derived classes supply the entity and action names, from which the endpoint
 * name, description, group, operation id and route are built.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Security;
using ObvaTec.Errors;

namespace GarteVia.Core.Endpoints.WorkUnit
{
    public abstract class WorkUnitStatusEndpoint<TWorkUnitStatusQueryDto, TResult>(IBackend backend, ILogger<WorkUnitStatusEndpoint<TWorkUnitStatusQueryDto, TResult>> logger, IHttpContextAccessor httpContextAccessor) : EndpointBase(backend, logger, httpContextAccessor) where TWorkUnitStatusQueryDto : BaseWorkUnitStatusQueryDto<TResult>, IWorkUnitStatusQuery<TResult> where TResult : class
    {
        protected abstract string EntityName { get; }
        protected abstract string ActionName { get; }

        /// <summary>
        /// Defaults to the raw names, so overriding these changes only the Description text, not
        /// the name or route.
        /// </summary>
        protected virtual string DisplayEntityName => EntityName;
        protected virtual string DisplayActionName => ActionName;

        public sealed override System.Delegate Handler => async Task<Results<Accepted<WorkUnitStatusDto>, Ok<WorkUnitStatusDto<TResult>>, BadRequest<WorkUnitStatusDto<Error>>, JsonHttpResult<WorkUnitStatusDto<string>>, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, [MaybeEmpty, AsParameters] TWorkUnitStatusQueryDto commandDto) =>
        {
            var handlerResult = await sender.Send(commandDto, cancellationToken);
            // These checks must run before handlerResult.Value is read, since a failed or missing
            // result carries no status.
            if (handlerResult is null)
                return await ReturnsEmptyResponse(Error.InvalidResponse());
            if (handlerResult.IsNotFound)
                return await ReturnsNotFound(handlerResult);
            if (handlerResult.IsFailure)
                return await ReturnsFailure(handlerResult);

            var statusResult = handlerResult.Value;
            // Both Accepted (this tree's Pending) and Running mean the job is unfinished; the caller gets 202 with the
            // plain status and polls again.
            if (statusResult.Value.Status == WorkUnitStatusValueDto.Pending || statusResult.Value.Status == WorkUnitStatusValueDto.Running)
                return TypedResults.Accepted(string.Empty, (WorkUnitStatusDto) statusResult.Value);

            // Completed returns 200 with the DTO typed to TResult.
            if (statusResult.Value.Status == WorkUnitStatusValueDto.Completed)
                return TypedResults.Ok(statusResult.Value);

            // Failed returns 400 with the handler's Error carried in the converted DTO.
            if (statusResult.Value.Status == WorkUnitStatusValueDto.Failed)
                return TypedResults.BadRequest(statusResult.Value.To<Error>(statusResult.Error));

            // Canceled returns JSON with status 499, which matches the AdditionalStatusCodes entry
            // below.
            if (statusResult.Value.Status == WorkUnitStatusValueDto.Canceled)
                return TypedResults.Json(statusResult.Value.To("400"), statusCode: 499);

            // Any status value not matched above ends in this exception instead of a response.
            throw new InvalidOperationException("Invalid Response");
        };


        /// <summary>
        /// With EntityName "Order" and ActionName "Export", this gives "OrderExportStatus", and
        /// OperationId gives "ExportStatus".
        /// </summary>
        public sealed override string Name => $"{EntityName}{ActionName}Status";
        public sealed override string Description => $"{DisplayActionName} and fetch {DisplayEntityName} from Maxima";
        public sealed override string GroupName => EntityName;
        public sealed override string OperationId => $"{ActionName}Status";

        /// <summary>
        /// The doubled braces yield a literal "{guid}" route parameter, e.g. "ExportStatus/{guid}".
        /// </summary>
        public sealed override string Route => $"{ActionName}Status/{{guid}}";

        /// <summary>
        /// Builds a new dictionary on each access.
        /// </summary>
        public sealed override Dictionary<int, System.Type> AdditionalStatusCodes => new()
        {
            { 499, typeof(WorkUnitStatusDto<string>) },
        };
    }
}
