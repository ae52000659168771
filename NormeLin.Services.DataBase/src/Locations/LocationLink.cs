using ZalneBex.Default.Entities.Common.Location;

namespace NormeLin.Services.DataBase.Locations;

public partial class LocationLink : DomainLink<NormeLin.Locations.Location, LocationLink.AdditionalProperties,
    LocationLink.ExpandLinks>
{
}
