/*
 * Maps vehicle class operations (list, fetch by id, template, add, update, delete) onto one call
 * each to the inherited CallEndpoint helper, passing the HTTP verb, a route under
 * /data/vehicle-class, a payload and the cancellation token. The methods are pass-throughs that
 * pick the route and payload and return the helper's Result unchanged. Add and Update send only
 * the command's Data part; the others send the whole query or command.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Add;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Delete;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetAll;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetById;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetTemplate;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Update;
using ObvaTec.Enums;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.VehicleClasses
{
    public class VehicleClassHttpService : DataHttpService, IVehicleClassHttpService
    {
        /// <summary>
        /// Both dependencies go straight to the DataHttpService base, and this class keeps no state
        /// of its own.
        /// </summary>
        public VehicleClassHttpService(IHttpService httpService, IUserContext userContext)
            : base(httpService, userContext)
        {
        }

        public async Task<Result<ItemsResponseDto<VehicleClassDto>>> GetAll(
            GetAllVehicleClassQueryDto query,
            CancellationToken cancellationToken)
        {
            return await CallEndpoint<GetAllVehicleClassQueryDto, ItemsResponseDto<VehicleClassDto>>(
                HttpMethodType.Get,
                "/data/vehicle-class/all",
                query,
                cancellationToken);
        }

        public async Task<Result<VehicleClassDto>> GetById(
            GetVehicleClassByIdQueryDto query,
            CancellationToken cancellationToken)
        {
            return await CallEndpoint<GetVehicleClassByIdQueryDto, VehicleClassDto>(
                HttpMethodType.Get,
                $"/data/vehicle-class/{query.Id}",
                query,
                cancellationToken);
        }

        public async Task<Result<TemplateResponseDto<DataVehicleClassDto>>> GetTemplate(
            GetVehicleClassTemplateQueryDto query,
            CancellationToken cancellationToken)
        {
            return await CallEndpoint<GetVehicleClassTemplateQueryDto, TemplateResponseDto<DataVehicleClassDto>>(
                HttpMethodType.Get,
                "/data/vehicle-class/template",
                query,
                cancellationToken);
        }

        public async Task<Result<VehicleClassDto>> Add(
            AddVehicleClassCommandDto command,
            CancellationToken cancellationToken)
        {
            // Only command.Data is sent, so the payload type parameter is DataVehicleClassDto
            // rather than the command type; a null command throws before the call.
            return await CallEndpoint<DataVehicleClassDto, VehicleClassDto>(
                HttpMethodType.Post,
                "/data/vehicle-class",
                command.Data,
                cancellationToken);
        }

        public async Task<Result<VehicleClassDto>> Update(
            UpdateVehicleClassCommandDto command,
            CancellationToken cancellationToken)
        {
            // The Id travels in the route while the payload is just command.Data, matching the
            // payload type of Add.
            return await CallEndpoint<DataVehicleClassDto, VehicleClassDto>(
                HttpMethodType.Patch,
                $"/data/vehicle-class/{command.Id}",
                command.Data,
                cancellationToken);
        }

        public async Task<Result<DeleteResponseDto>> Delete(
            DeleteVehicleClassCommandDto command,
            CancellationToken cancellationToken)
        {
            // Unlike Add and Update, the whole command is passed as the payload, with its Id also
            // placed in the route.
            return await CallEndpoint<DeleteVehicleClassCommandDto, DeleteResponseDto>(
                HttpMethodType.Delete,
                $"/data/vehicle-class/{command.Id}",
                command,
                cancellationToken);
        }
    }
}
