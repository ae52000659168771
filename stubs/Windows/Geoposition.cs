// Stand-in for Windows.Devices.Geolocation.Geoposition of the Windows Runtime (not served by any registry).
namespace Windows.Devices.Geolocation
{
    public class Geoposition
    {
        public Geocoordinate Coordinate { get; set; }

        public PositionSource Source { get; set; }
    }
}
