/*
 * Update command that pairs a vehicle id with a DataVehicleDto of new field values, both passed to
 * BaseIdUpdateCommandDto. The empty constructor uses id 0 and a default DataVehicleDto.
 */
using GarteVia.Core.SqlData.Attributes;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Vehicles.Dto;
using System;

namespace NormeLin.HttpServices.Vehicles.Endpoints.Update
{

    [UpdateEndpoint]
    public record UpdateVehicleCommandDto : BaseIdUpdateCommandDto<VehicleDto, DataVehicleDto>
    {
        public UpdateVehicleCommandDto(Int32 Id, DataVehicleDto Data)
            : base(Id, Data)
        {
        }

        public UpdateVehicleCommandDto()
            : this(0, new DataVehicleDto())
        {
        }

        /// <summary>
        /// Enables var (id, data) = command.
        /// </summary>
        public void Deconstruct(out Int32 Id, out DataVehicleDto Data)
        {
            Id = this.Id;
            Data = this.Data;
        }
    }
}
