/*
 * Sends material reads and writes to a remote HTTP API. Each method turns a typed query or command
 * into one call through the inherited CallEndpoint or GetByIdsAsync helpers and returns the
 * outcome as a Result. The class holds no state of its own, so calls are independent and need no
 * set order. Routes come either from ApiRoutes or from strings built inline from the entity id and
 * query values.
 */
namespace NormeLin.HttpServices.Materials;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.Add;
using NormeLin.HttpServices.Materials.Endpoints.Delete;
using NormeLin.HttpServices.Materials.Endpoints.DeleteItems;
using NormeLin.HttpServices.Materials.Endpoints.GetAll;
using NormeLin.HttpServices.Materials.Endpoints.GetById;
using NormeLin.HttpServices.Materials.Endpoints.GetByIds;
using NormeLin.HttpServices.Materials.Endpoints.GetTemplate;
using NormeLin.HttpServices.Materials.Endpoints.SaveItems;
using NormeLin.HttpServices.Materials.Endpoints.Update;
using NormeLin.HttpServices.MaterialTypes.Dto;
using ObvaTec.Enums;

public class MaterialHttpService : DataHttpService, IMaterialHttpService
{
  /// <summary>
  /// Both dependencies go straight to the base class; no fields are kept here.
  /// </summary>
  public MaterialHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext)
  {
  }

  public async Task<Result<TemplateResponseDto<DataMaterialDto>>> GetTemplate(GetMaterialTemplateQueryDto query, CancellationToken cancellationToken)
  {
    return await this.CallEndpoint<GetMaterialTemplateQueryDto, TemplateResponseDto<DataMaterialDto>>(
      HttpMethodType.Get,
      ApiRoutes.Materials.GetTemplate(),
      query,
      cancellationToken);
  }

  /// <summary>
  /// The id, CompanyId and ExpandLinks are put into the path and query string by interpolation, so
  /// a null value leaves its parameter empty. The query object is still passed as the payload too.
  /// </summary>
  public async Task<Result<MaterialDto>> GetById(GetMaterialByIdQueryDto query, CancellationToken cancellationToken)
  {
    return await this.CallEndpoint<GetMaterialByIdQueryDto, MaterialDto>(
      HttpMethodType.Get,
      $"Materials/{query.Id}?companyId={query.CompanyId}&expandLinks={query.ExpandLinks}",
      query,
      cancellationToken);
  }

  public async Task<Result<IReadOnlyDictionary<int, MaterialDto>>> GetByIds(GetMaterialByIdsQueryDto query, CancellationToken cancellationToken)
  {
    // A null CompanyId or ExpandLinks stays null in this dictionary; what happens to such entries
    // is left to GetByIdsAsync.
    var queryParams = new Dictionary<string, string?>
    {
      { "companyId", query.CompanyId?.ToString() },
      { "expandLinks", query.ExpandLinks?.ToString() },
    };

    // The selector reads each returned material's Id, which becomes that entry's key in the
    // resulting dictionary.
    return await this.GetByIdsAsync<MaterialDto>(
      ApiRoutes.Materials.GetByIds(),
      query.Ids,
      material => material.Id,
      queryParams,
      cancellationToken);
  }

  public async Task<Result<ItemsResponseDto<MaterialDto>>> GetAll(GetAllMaterialQueryDto query, CancellationToken cancellationToken)
  {
    return await this.CallEndpoint<GetAllMaterialQueryDto, ItemsResponseDto<MaterialDto>>(
      HttpMethodType.Get,
      $"Materials?companyId={query.CompanyId}&expandLinks={query.ExpandLinks}",
      query,
      cancellationToken);
  }

  /// <summary>
  /// Only command.Data is sent; the command wrapper itself is not the payload.
  /// </summary>
  public async Task<Result<MaterialDto>> Add(AddMaterialCommandDto command, CancellationToken cancellationToken)
  {
    return await this.CallEndpoint<DataMaterialDto, MaterialDto>(HttpMethodType.Post, ApiRoutes.Materials.Add(), command.Data, cancellationToken);
  }

  /// <summary>
  /// The id travels only in the path, and only Data is sent as the body.
  /// </summary>
  public async Task<Result<MaterialDto>> Update(UpdateMaterialCommandDto command, CancellationToken cancellationToken)
  {
    return await this.CallEndpoint<DataMaterialDto, MaterialDto>(
      HttpMethodType.Put,
      $"Materials/{command.Id}",
      command.Data,
      cancellationToken);
  }

  public async Task<Result<IReadOnlyList<MaterialDto>>> SaveMaterials(SaveMaterialsCommandDto command, CancellationToken cancellationToken)
  {
    return await this.CallEndpoint<SaveMaterialsCommandDto, IReadOnlyList<MaterialDto>>(HttpMethodType.Post, ApiRoutes.Materials.SaveItems(), command, cancellationToken);
  }

  /// <summary>
  /// This deletes one material with DELETE on its id path. The overload below takes a different
  /// command type, posts to the bulk route and returns an int instead.
  /// </summary>
  public async Task<Result<DeleteResponseDto>> Delete(DeleteMaterialCommandDto command, CancellationToken cancellationToken)
  {
    return await this.CallEndpoint<DeleteMaterialCommandDto, DeleteResponseDto>(
      HttpMethodType.Delete,
      $"Materials/{command.Id}",
      command,
      cancellationToken);
  }

  public async Task<Result<int>> Delete(DeleteMaterialsCommandDto command, CancellationToken cancellationToken)
  {
    return await this.CallEndpoint<DeleteMaterialsCommandDto, int>(HttpMethodType.Post, ApiRoutes.Materials.DeleteItems(), command, cancellationToken);
  }
}
