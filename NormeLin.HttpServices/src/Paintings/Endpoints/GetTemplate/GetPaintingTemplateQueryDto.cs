/*
 * Asks for a template of painting data; the record has no members of its own.
 */
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetById;
using System.Runtime.CompilerServices;

namespace NormeLin.HttpServices.Paintings.Endpoints.GetTemplate;

public sealed record GetPaintingTemplateQueryDto : ITemplateQuery<DataPaintingDto>;
