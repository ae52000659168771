// Stand-in for Windows.Devices.Geolocation.Geocoordinate of the Windows Runtime (not served by any registry).
namespace Windows.Devices.Geolocation
{
    public class Geocoordinate
    {
        public Geopoint Point { get; set; }

        public double Accuracy { get; set; }
    }
}
