// NormeLin.Base.Enum.Guid of another version: the part's GUID marker values; the affair screen (_Actions) refuses its
// delete-GUID button once the part row's BOO_GUID reads as KDeleted. In no part; written from that caller. No piece
// shows the stored value, so reading it throws.
using System;

namespace NormeLin.Base.Enum
{
    internal static class Guid
    {
        public static int KDeleted
        {
            get { throw new NotSupportedException("Guid.KDeleted: value in no part"); }
        }
    }
}
