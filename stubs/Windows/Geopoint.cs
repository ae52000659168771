// Stand-in for Windows.Devices.Geolocation.Geopoint of the Windows Runtime (not served by any registry).
namespace Windows.Devices.Geolocation
{
    public class Geopoint
    {
        public Geopoint(BasicGeoposition position)
        {
            Position = position;
        }

        public BasicGeoposition Position { get; }
    }
}
