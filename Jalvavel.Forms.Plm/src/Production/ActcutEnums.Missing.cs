// Written from its callers, the send-to-production screen (FormSendToProduction*): another build's Actcut 3D export states stored in NESTDET.PCE_3D_STATUS_EXPORT (ActcutEnums.Status3DFilesExport); no piece gives their codes.
// No part holds the class; each member throws.
namespace Jalvavel.Forms.Plm.Production
{
    internal static class ActcutEnums
    {
        internal static class Status3DFilesExport
        {
            internal static int ServerNotIntegrated => throw new System.NotSupportedException("ActcutEnums.Status3DFilesExport.ServerNotIntegrated: its stored code is given by no part");
            internal static int ExportEnabled => throw new System.NotSupportedException("ActcutEnums.Status3DFilesExport.ExportEnabled: its stored code is given by no part");
        }
    }
}
