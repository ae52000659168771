// Written for the build: the names of the vehicle class endpoints, which their "generated partial half" would hold and
// no piece of this part holds; the entity name is the domain type's (as the treatment and painting endpoints name
// theirs), the display name its words.

namespace NormeLin.Application.VehicleClasses.Endpoints
{
    public static class VehicleClassEndpoints
    {
        public const string EntityName = nameof(NormeLin.VehicleClasses.VehicleClass);
        public const string DisplayName = "Vehicle class";
    }
}

namespace NormeLin.Application.VehicleClasses.Endpoints.GetById
{
    public partial class GetVehicleClassByIdEndpoint
    {
        private const string _EntityName = VehicleClassEndpoints.EntityName;
        private const string _DisplayEntityName = VehicleClassEndpoints.DisplayName;
    }
}

namespace NormeLin.Application.VehicleClasses.Endpoints.Update
{
    public partial class UpdateVehicleClassEndpoint
    {
        private const string _EntityName = VehicleClassEndpoints.EntityName;
        private const string _DisplayEntityName = VehicleClassEndpoints.DisplayName;
    }
}

namespace NormeLin.Application.VehicleClasses.Endpoints.Delete
{
    public partial class DeleteVehicleClassEndpoint
    {
        private const string _EntityName = VehicleClassEndpoints.EntityName;
        private const string _DisplayEntityName = VehicleClassEndpoints.DisplayName;
    }
}
