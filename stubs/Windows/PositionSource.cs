// Stand-in for Windows.Devices.Geolocation.PositionSource of the Windows Runtime (not served by any registry).
namespace Windows.Devices.Geolocation
{
    public enum PositionSource
    {
        Cellular = 0,
        Satellite = 1,
        WiFi = 2,
        IPAddress = 3,
        Unknown = 4,
        Default = 5,
        Obfuscated = 6,
    }
}
