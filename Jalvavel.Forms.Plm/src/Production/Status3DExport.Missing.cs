// Written from its callers, the send-to-production screen (FormSendToProduction*): another build's 3D export states stored in NESTDET.PCE_3D_STATUS_EXPORT; no piece gives their codes.
// No part holds the class; each member throws.
namespace Jalvavel.Forms.Plm.Production
{
    internal static class Status3DExport
    {
        internal static int Crawler => throw new System.NotSupportedException("Status3DExport.Crawler: its stored code is given by no part");
        internal static int NoExported => throw new System.NotSupportedException("Status3DExport.NoExported: its stored code is given by no part");
    }
}
