using MediatR;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using GarteVia.Core.Endpoints;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Dto.Validation;
using ObvaTec.Enums;
using ObvaTec.Errors;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace GarteVia.Core.SqlData.Endpoints.GetAllDescriptionData;

/// <summary>
/// Базовый эндпоинт для получения всех записей сущности с описанием.
/// </summary>
/// <typeparam name="TQueryDto">Тип DTO запроса всех записей с описанием.</typeparam>
/// <typeparam name="TDataDto">Тип DTO данных сущности.</typeparam>
public abstract class GetAllDescriptionDataEndpoint<TQueryDto, TDataDto>(
    IBackend backend,
    ILogger<GetAllDescriptionDataEndpoint<TQueryDto, TDataDto>> logger,
    IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor)
    where TQueryDto : IGetAllDescriptionData<TDataDto>
    where TDataDto : class
{
    /// <summary>
    /// Наименование сущности по которой выполняется запрос, ошибки и т.п..
    /// </summary>
    protected abstract string EntityName { get; }

    /// <summary>
    /// Shared by Name and OperationId, so every derived endpoint gets the same operation id while
    /// Name stays unique through the EntityName prefix.
    /// </summary>
    private string MethodName => PropertyRulesDto.aan(6645);

    /// <summary>
    /// Отображаемое в информации о методе наименование сущности по которой выполняется запрос.
    /// </summary>
    protected virtual string DisplayEntityName => EntityName;

    /// <inheritdoc />
    public sealed override Delegate Handler =>
        async Task<Results<Ok<DescriptionDataResponseDto<TDataDto>>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, TQueryDto query) =>
        {
            // The handler's Result decides the outcome: a null result is reported as an invalid
            // response, a failure is passed on, and only success gives 200 with the value.
            var result = await sender.Send(query, cancellationToken);

            // A null result is turned into an error response instead of a null reference when
            // Value is read below.
            if (result is null)
                return await ReturnsEmptyResponse(Error.InvalidResponse());

            // Failures go out as BadRequest with problem details, matching the second case of the
            // declared result union.
            if (result.IsFailure)
                return await ReturnsFailure(result);

            // Wrapping the Ok in Task.FromResult changes nothing; the value is the same as
            // TypedResults.Ok(result.Value).
            var response = await Task.FromResult(TypedResults.Ok(result.Value));

            return response;
        };

    /// <inheritdoc />
    public sealed override string Name => EntityName + MethodName;

    /// <inheritdoc />
    public sealed override string Description => PropertyRulesDto.aan(45170)
        + DisplayEntityName + PropertyRulesDto.aan(45154);

    /// <inheritdoc />
    public sealed override string GroupName => EntityName;

    /// <inheritdoc />
    public sealed override string OperationId => MethodName;

    /// <inheritdoc />
    public sealed override HttpMethodType Method => HttpMethodType.Get;
}
