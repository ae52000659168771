/*
 * Command that wraps a DataVehicleDto for the add endpoint by passing it to the base command; the
 * empty constructor wraps a default DataVehicleDto, and Deconstruct hands back that Data.
 */
using GarteVia.Core.SqlData.Attributes;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Vehicles.Dto;

namespace NormeLin.HttpServices.Vehicles.Endpoints.Add
{

    [AddEndpoint]
    public sealed record AddVehicleCommandDto : BaseAddCommandDto<VehicleDto, DataVehicleDto>
    {
        public AddVehicleCommandDto(DataVehicleDto Data)
            : base(Data)
        {
        }

        public AddVehicleCommandDto()
            : this(new DataVehicleDto())
        {
        }

        public void Deconstruct(out DataVehicleDto Data)
        {
            Data = this.Data;
        }
    }
}
