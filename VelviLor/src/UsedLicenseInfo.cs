/*
 * Holds a fixed snapshot of one feature's license usage: reference count, seats used and total,
 * key time left and refresh status, all set by the constructor because every setter is private.
 * The DebuggerDisplay attribute makes the debugger show debuggerDisplay, which formats these
 * values on one line without quotes (nq).
 */
using System.Diagnostics;
    
using ValvoNia.Base;


namespace VelviLor
{
    [DebuggerDisplay("{debuggerDisplay,nq}")]
    internal class UsedLicenseInfo
    {
        internal Feature Feature { get; private set; }
        internal int RefCount { get; private set; }
        internal long SeatsUsed { get; private set; }
        internal long SeatsCount { get; private set; }
        internal long KeyTimeLeft { get; private set; }
        internal string RefreshStatus { get; private set; }

        internal string debuggerDisplay
        {
            get
            {
                // Reads Feature.Name, so a null Feature makes this property throw when evaluated.
                return string.Format(

                    "> {0}, Ref: {1}, Seats: {2}/{3}, RefStatus: {4}, KeyTimeLeft: {5}",
                    Feature.Name, RefCount, SeatsUsed, SeatsCount, RefreshStatus, KeyTimeLeft);
            }
        }


        internal UsedLicenseInfo(Feature feature, int refCount, long seatsUsed, long seatsCount, long keyTimeLeft,
            string refreshStatus)
        {
            Feature = feature;
            RefCount = refCount;
            SeatsUsed = seatsUsed;
            RefreshStatus = refreshStatus;
            KeyTimeLeft = keyTimeLeft;
            SeatsCount = seatsCount;
        }
            
    }
}
