/*
 * Reads the device position once through the Windows location API and returns it as a dictionary
 * with the keys Latitude, Longitude, Accuracy and Source. Both the access request and the position
 * request block the calling thread until they finish. The dictionary stays empty when access is
 * not allowed, no position is returned, the position is exactly 0/0, or any exception occurs;
 * exceptions are logged and not passed on.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using Windows.Devices.Geolocation;

namespace Jalvavel.Processes.Base.Localisation
{
    internal class LocalisationHelper
    {
        internal static Dictionary<string, object> GetLocalisation()
        {
            Log.WriteLog(LogEventType.Debug, "LocalisationHelper", "GetLocalisation", "Entry");
            GeolocationAccessStatus status =default(GeolocationAccessStatus) ;
            Geoposition geoposition =default(Geoposition) ;
            var res = new Dictionary<string, object>();
            BasicGeoposition position =default(BasicGeoposition) ;

try
            {
                var taskResult = Geolocator.RequestAccessAsync();
                status = taskResult.GetAwaiter().GetResult();

                // Only Allowed goes on; any other status logs a warning and returns the empty
                // dictionary.
                switch (status)
                {
                    case GeolocationAccessStatus.Allowed:
                        {
                            // Asks for a fix within about 100 metres.
                            var geolocator = new Geolocator { DesiredAccuracyInMeters = 100 };
                            // Carry out the operation.
                            var getGeoPoint = geolocator.GetGeopositionAsync().AsTask().GetAwaiter();
                            geoposition = getGeoPoint.GetResult();
                        }
                        break;

                    default:
                        Log.WriteLog(LogEventType.Warning, "LocalisationHelper", "GetLocalisation", $"Zugriff nicht abgefragt, da Access Status {status} ist");
                        return res;
                }

                // Each part of the chain may be missing, and the null-conditional checks keep that
                // from throwing.
                if (geoposition?.Coordinate?.Point?.Position != null)
                {
                    position = geoposition.Coordinate.Point.Position;

                    // A position of exactly 0 latitude and 0 longitude is treated as no fix and
                    // adds nothing.
                    if (position.Latitude != 0 || position.Longitude != 0)
                    {
                        // The keys come from nameof, so they are the plain property names and not
                        // full paths.
                        res[nameof(position.Latitude)] = position.Latitude;
                        res[nameof(position.Longitude)] = position.Longitude;
                        res[nameof(geoposition.Coordinate.Accuracy)] = geoposition.Coordinate.Accuracy;
                        res[nameof(geoposition.Source)] = geoposition.Source;
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is only logged, and the method still returns the dictionary after the
                // exit log.
                Log.WriteLog(exception, "", nameof(GetLocalisation), false);
                //bleiben wir still
            }

            Log.WriteLog(LogEventType.Debug, "LocalisationHelper", "GetLocalisation", "Exit");
            return res;
        }
    }
}
