/*
 * Client-side wrapper that turns each unit operation (list, fetch by id, add, update, delete and
 * template) into one call to the inherited CallEndpoint, with an HTTP method, a route under "Unit"
 * and a payload, and returns the endpoint's typed Result. The class keeps no state of its own: the
 * HTTP service and user context go straight to the base class.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.Add;
using NormeLin.HttpServices.Units.Endpoints.Delete;
using NormeLin.HttpServices.Units.Endpoints.GetAll;
using NormeLin.HttpServices.Units.Endpoints.GetById;
using NormeLin.HttpServices.Units.Endpoints.GetTemplate;
using NormeLin.HttpServices.Units.Endpoints.Update;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.Units;

public class UnitHttpService : DataHttpService, IUnitHttpService
{
    public UnitHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext)
    {
    }

    public async Task<Result<ItemsResponseDto<UnitDto>>> GetAll(GetAllUnitQueryDto query, CancellationToken cancellationToken)
    {
        return await CallEndpoint<GetAllUnitQueryDto, ItemsResponseDto<UnitDto>>(HttpMethodType.Get, "Unit", 
            query, cancellationToken);
    }
        
    public async Task<Result<UnitDto>> GetById(GetUnitByIdQueryDto query, CancellationToken cancellationToken)
    {
        // The id goes into the route, and the whole query is still passed as the payload.
        return await CallEndpoint<GetUnitByIdQueryDto, UnitDto>(HttpMethodType.Get, $"Unit/{query.Id}", 
            query, cancellationToken);
    }
        
    public async Task<Result<UnitDto>> Add(AddUnitCommandDto command, CancellationToken cancellationToken)
    {
        // Only command.Data is sent, so the request is typed as DataUnitDto rather than as the
        // command itself.
        return await CallEndpoint<DataUnitDto, UnitDto>(HttpMethodType.Post, "Unit", 
            command.Data, cancellationToken);
    }
        
    public async Task<Result<UnitDto>> Update(UpdateUnitCommandDto command, CancellationToken cancellationToken)
    {
        // The id travels in the route and Data as the payload; for example, Id 7 gives a PUT to
        // Unit/7.
        return await CallEndpoint<DataUnitDto, UnitDto>(HttpMethodType.Put, $"Unit/{command.Id}", 
            command.Data, cancellationToken);
    }
        
    public async Task<Result<DeleteResponseDto>> Delete(DeleteUnitCommandDto command, CancellationToken cancellationToken)
    {
        return await CallEndpoint<DeleteUnitCommandDto, DeleteResponseDto>(HttpMethodType.Delete, $"Unit/{command.Id}", 
            command, cancellationToken);
    }
        
    public async Task<Result<TemplateResponseDto<DataUnitDto>>> GetTemplate(GetUnitTemplateQueryDto query, CancellationToken cancellationToken)
    {
        // This uses the fixed route Unit/template and returns a template of DataUnitDto, the same
        // type that Add and Update send.
        return await CallEndpoint<GetUnitTemplateQueryDto, TemplateResponseDto<DataUnitDto>>(HttpMethodType.Get, "Unit/template", 
            query, cancellationToken);
    }
}
