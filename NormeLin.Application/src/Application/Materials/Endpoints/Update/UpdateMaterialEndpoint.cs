/*
 * Exposes updating a material by id through the generic update-by-id endpoint, typed to the update
 * command, the stored data DTO and the returned material DTO; only the entity name is supplied
 * here.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Materials;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.Update;
using NormeLin.Services.DataBase.Materials;

namespace NormeLin.Application.Materials.Endpoints.Update;

#pragma warning disable
public class UpdateMaterialEndpoint(IBackend backend, ILogger<UpdateMaterialEndpoint> logger, IHttpContextAccessor httpContextAccessor) :
    UpdateByIdEndpoint<UpdateMaterialCommandDto, DataMaterialDto, MaterialDto>(backend, logger, httpContextAccessor)
{
    protected override string EntityName => Constants.MaterialsEntityName;
}
