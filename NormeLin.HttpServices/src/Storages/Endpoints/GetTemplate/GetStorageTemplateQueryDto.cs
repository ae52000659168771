/*
 * Declares a member-less query record whose ITemplateQuery type argument is DataStorageDto.
 */
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Storages.Dto;

namespace NormeLin.HttpServices.Storages.Endpoints.GetTemplate;

public sealed record GetStorageTemplateQueryDto : ITemplateQuery<DataStorageDto>;
