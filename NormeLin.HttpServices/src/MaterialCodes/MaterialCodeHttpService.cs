/*
 * Wraps every material code operation as a call to CallEndpoint, inherited from DataHttpService,
 * choosing an HTTP verb, a relative route and the request and response types for each. The
 * injected HTTP service and user context go only to the base constructor, so this class holds no
 * state of its own. Get and delete calls pass the whole query or command object, while add and
 * update pass only command.Data. All results come back wrapped in Result<T>.
 */
namespace NormeLin.HttpServices.MaterialCodes;

using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Add;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Delete;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetAll;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetById;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetTemplate;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Update;
using NormeLin.HttpServices.MaterialCodes.Dto;
using ObvaTec.Enums;

/// <summary>
/// Http service for Material Code operations
/// </summary>
public class MaterialCodeHttpService(IHttpService httpService, IUserContext userContext) : DataHttpService(httpService, userContext), IMaterialCodeHttpService
{
    public async Task<Result<ItemsResponseDto<MaterialCodeDto>>> GetAll(GetAllMaterialCodeQueryDto query, CancellationToken cancellationToken)
    {
        return await CallEndpoint<GetAllMaterialCodeQueryDto, ItemsResponseDto<MaterialCodeDto>>(HttpMethodType.Get, "Api/data/MaterialCode/GetAll", query, cancellationToken);
    }

    public async Task<Result<MaterialCodeDto>> GetById(GetMaterialCodeByIdQueryDto query, CancellationToken cancellationToken)
    {
        // The Id is put into the route and the full query object is passed as well.
        return await CallEndpoint<GetMaterialCodeByIdQueryDto, MaterialCodeDto>(HttpMethodType.Get, $"Api/data/MaterialCode/GetById/{query.Id}", query, cancellationToken);
    }

    public async Task<Result<MaterialCodeDto>> Add(AddMaterialCodeCommandDto command, CancellationToken cancellationToken)
    {
        // Only the Data payload is sent, so the request type is DataMaterialCodeDto and not the
        // command type, and the route carries no id.
        return await CallEndpoint<DataMaterialCodeDto, MaterialCodeDto>(HttpMethodType.Post, $"Api/data/MaterialCode/Add", command.Data, cancellationToken);
    }

    public async Task<Result<MaterialCodeDto>> Update(UpdateMaterialCodeCommandDto command, CancellationToken cancellationToken)
    {
        // The target Id goes into the route while the new values travel separately as
        // command.Data.
        return await CallEndpoint<DataMaterialCodeDto, MaterialCodeDto>(HttpMethodType.Put, $"Api/data/MaterialCode/Update/{command.Id}", command.Data, cancellationToken);
    }

    public async Task<Result<DeleteResponseDto>> Delete(DeleteMaterialCodeCommandDto command, CancellationToken cancellationToken)
    {
        // The whole command is passed even though its Id already sits in the route.
        return await CallEndpoint<DeleteMaterialCodeCommandDto, DeleteResponseDto>(HttpMethodType.Delete, $"Api/data/MaterialCode/Delete/{command.Id}", command, cancellationToken);
    }

    public async Task<Result<TemplateResponseDto<DataMaterialCodeDto>>> GetTemplate(GetMaterialCodeTemplateQueryDto query, CancellationToken cancellationToken)
    {
        // The template is typed over DataMaterialCodeDto, the same shape that Add and Update send.
        return await CallEndpoint<GetMaterialCodeTemplateQueryDto, TemplateResponseDto<DataMaterialCodeDto>>(HttpMethodType.Get, $"Api/data/MaterialCode/GetTemplate", query, cancellationToken);
    }
}
