/*
 * A query with no fields of its own that asks for a DataUnitDto template through ITemplateQuery.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Units.Dto;

namespace NormeLin.HttpServices.Units.Endpoints.GetTemplate;

public sealed record GetUnitTemplateQueryDto
    : ITemplateQuery<DataUnitDto> { }
