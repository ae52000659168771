/*
 * Wraps the vehicle API as six async operations, each a single awaited call to the inherited
 * CallEndpoint with an HTTP method, a route beginning with "vehicles" and a payload, whose Result
 * is returned as is. In every call the first generic argument is the payload type passed in and
 * the second is the type the response is read into. No state is kept here: the HTTP service and
 * user context go straight to the DataHttpService base, so the methods can be called in any order.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.Add;
using NormeLin.HttpServices.Vehicles.Endpoints.Delete;
using NormeLin.HttpServices.Vehicles.Endpoints.GetAll;
using NormeLin.HttpServices.Vehicles.Endpoints.GetById;
using NormeLin.HttpServices.Vehicles.Endpoints.GetTemplate;
using NormeLin.HttpServices.Vehicles.Endpoints.Update;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.Vehicles;

public class VehicleHttpService(IHttpService httpService, IUserContext userContext)
    : DataHttpService(httpService, userContext), IVehicleHttpService
{
    public async Task<Result<VehicleDto>> Add(AddVehicleCommandDto command,
        CancellationToken cancellationToken = default)
    {
        // Only command.Data is passed as the payload, so other members of the command are not sent
        // by this call.
        return await CallEndpoint<DataVehicleDto, VehicleDto>(HttpMethodType.Post, $"vehicles", command.Data,
            cancellationToken);
    }

    public async Task<Result<DeleteResponseDto>> Delete(DeleteVehicleCommandDto command,
        CancellationToken cancellationToken = default)
    {
        // The id goes into the route, yet the whole command is still passed as the payload;
        // GetById does the same.
        return await CallEndpoint<DeleteVehicleCommandDto, DeleteResponseDto>(HttpMethodType.Delete,
            $"vehicles/{command.Id}", command, cancellationToken);
    }

    public async Task<Result<ItemsResponseDto<VehicleDto>>> GetAll(GetAllVehicleQueryDto query,
        CancellationToken cancellationToken = default)
    {
        return await CallEndpoint<GetAllVehicleQueryDto, ItemsResponseDto<VehicleDto>>(HttpMethodType.Get, $"vehicles",
            query, cancellationToken);
    }

    public async Task<Result<VehicleDto>> GetById(GetVehicleByIdQueryDto query,
        CancellationToken cancellationToken = default)
    {
        return await CallEndpoint<GetVehicleByIdQueryDto, VehicleDto>(HttpMethodType.Get, $"vehicles/{query.Id}", query,
            cancellationToken);
    }

    public async Task<Result<TemplateResponseDto<DataVehicleDto>>> GetTemplate(
        GetVehicleTemplateQueryDto query,
        CancellationToken cancellationToken = default)
    {
        return await CallEndpoint<GetVehicleTemplateQueryDto, TemplateResponseDto<DataVehicleDto>>(
            HttpMethodType.Get, $"vehicles/template", query, cancellationToken);
    }

    public async Task<Result<VehicleDto>> Update(UpdateVehicleCommandDto command,
        CancellationToken cancellationToken = default)
    {
        // Unlike Delete and GetById, the id follows an extra "update" segment, and it reaches the
        // server only through the route because Data alone is the payload.
        return await CallEndpoint<DataVehicleDto, VehicleDto>(HttpMethodType.Put,
            $"vehicles/update/{command.Id}", command.Data, cancellationToken);
    }
}
