/*
 * Exposes the unit template query by closing GetTemplateEndpoint over the unit query, DataUnitDto,
 * and a TemplateResponseDto of DataUnitDto.
 */
using Microsoft.AspNetCore.Http;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.GetTemplate;

namespace NormeLin.Application.Units.Endpoints.GetTemplate;

public class
    GetUnitTemplateEndpoint(
        IBackend backend,
        ILogger<GetUnitTemplateEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
        )
    : GetTemplateEndpoint<GetUnitTemplateQueryDto, DataUnitDto, TemplateResponseDto<DataUnitDto>>(backend, logger,
        httpContextAccessor)
{
    /// <summary>
    /// Public here, unlike the other unit endpoints' protected EntityName, because an override must
    /// match the accessibility this base declares.
    /// </summary>
    public override string EntityName => UnitEndpoints.EntityName;
}
