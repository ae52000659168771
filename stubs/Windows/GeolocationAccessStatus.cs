// Stand-in for Windows.Devices.Geolocation.GeolocationAccessStatus of the Windows Runtime (not served by any registry).
namespace Windows.Devices.Geolocation
{
    public enum GeolocationAccessStatus
    {
        Unspecified = 0,
        Allowed = 1,
        Denied = 2,
    }
}
