// The connection kinds of another version (in no part) that the workflow base manager's unattached path buttons write
// into WSG_USI: written from those callers; no piece gives their codes (the menu's WSG_USI codes are the machining
// order 0-3), so each throws.
using System;

namespace Jalvavel.Forms.Plm
{
    public static class ConnectionType
    {
        public static object Process => throw new NotImplementedException("ConnectionType.Process: another version's code");
        public static object Manual => throw new NotImplementedException("ConnectionType.Manual: another version's code");
        public static object Specific => throw new NotImplementedException("ConnectionType.Specific: another version's code");
        public static object Logistic => throw new NotImplementedException("ConnectionType.Logistic: another version's code");
    }
}
