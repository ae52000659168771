// Stand-in for Windows.Devices.Geolocation.Geolocator of the Windows Runtime (not served by any registry). This host
// has no location device: access is denied, and a position asked for anyway fails.
using System;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.Devices.Geolocation
{
    public class Geolocator
    {
        public uint? DesiredAccuracyInMeters { get; set; }

        public static IAsyncOperation<GeolocationAccessStatus> RequestAccessAsync()
        {
            return new AsyncOperation<GeolocationAccessStatus>(Task.FromResult(GeolocationAccessStatus.Denied));
        }

        public IAsyncOperation<Geoposition> GetGeopositionAsync()
        {
            var source = new TaskCompletionSource<Geoposition>();
            source.SetException(new InvalidOperationException("No location device on this host."));
            return new AsyncOperation<Geoposition>(source.Task);
        }
    }
}
