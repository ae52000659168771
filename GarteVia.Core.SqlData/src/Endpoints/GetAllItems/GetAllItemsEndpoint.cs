/*
 * Base for a minimal API endpoint that returns all items of one entity type. Its handler forwards
 * the bound query to a MediatR sender, then maps the Result to 200 OK with the items or to one of
 * the base class's failure responses. Subclasses supply only EntityName, while route, operation id
 * and name stay sealed.
 */
namespace GarteVia.Core.SqlData.Endpoints.GetAllItems
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.HttpResults;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Logging;
    using MediatR;
    using GarteVia.Core.Messaging;
    using GarteVia.Core.SqlData.Dto;
    using GarteVia.Core.Endpoints;
    using ObvaTec;

    public abstract class GetAllItemsEndpoint<
        TGetItemsQueryDto,
        TResponseDto> : EndpointBase
        where TGetItemsQueryDto : IGetItemsQuery<TResponseDto>
        where TResponseDto : class
    {
        protected string DisplayActionName => o.j(98);

        private string _operationId => o.j(94);

        protected abstract string EntityName { get; }
        protected virtual string DisplayEntityName => EntityName;

        public GetAllItemsEndpoint(
            IBackend backend,
            ILogger<GetAllItemsEndpoint<TGetItemsQueryDto, TResponseDto>> logger,
            IHttpContextAccessor httpContextAccessor)
            : base(backend, logger, httpContextAccessor) { }

        /// <summary>
        /// Sealed so every derived endpoint runs the same flow: a null result becomes an
        /// invalid-response error instead of being dereferenced, and failure is checked before
        /// Value is read.
        /// </summary>
        public sealed override Delegate Handler =>
            async Task<Results<Ok<ItemsResponseDto<TResponseDto>>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, TGetItemsQueryDto query) =>
           {
               Result<ItemsResponseDto<TResponseDto>> result =
                   await sender.Send(query, cancellationToken);

               if (result == null)
                   return await this.ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());
               if (result.IsFailure)
                   return await this.ReturnsFailure(result);

               return TypedResults.Ok(result.Value);
           };

        /// <summary>
        /// Joins EntityName with the operation id, so endpoints for different entities get distinct
        /// names.
        /// </summary>
        public sealed override string Name => EntityName + _operationId;

        public override string Description => DisplayActionName + o.j(54) + DisplayEntityName;

        public override string GroupName => EntityName;

        public sealed override string OperationId => _operationId;

        public sealed override string Route => o.j(67);
    }
}
