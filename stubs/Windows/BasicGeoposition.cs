// Stand-in for Windows.Devices.Geolocation.BasicGeoposition of the Windows Runtime (not served by any registry).
namespace Windows.Devices.Geolocation
{
    public struct BasicGeoposition
    {
        public double Latitude;
        public double Longitude;
    }
}
