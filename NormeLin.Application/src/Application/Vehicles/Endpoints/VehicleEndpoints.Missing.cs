// Written for the build: the entity name of the vehicle endpoints, which their "generated partial half" would hold and
// no piece of this part holds; "vehicles", the path 160's vehicle client calls.

namespace NormeLin.Application.Vehicles.Endpoints
{
    public static class VehicleEndpoints
    {
        public const string EntityName = "vehicles";
    }
}

namespace NormeLin.Application.Vehicles.Endpoints.Add
{
    public partial class AddVehicleEndpoint
    {
        private const string _EntityName = VehicleEndpoints.EntityName;
    }
}

namespace NormeLin.Application.Vehicles.Endpoints.GetById
{
    public partial class GetVehicleByIdEndpoint
    {
        private const string _EntityName = VehicleEndpoints.EntityName;
    }
}

namespace NormeLin.Application.Vehicles.Endpoints.Delete
{
    public partial class DeleteVehicleEndpoint
    {
        private const string _EntityName = VehicleEndpoints.EntityName;
    }
}
