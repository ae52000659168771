// TDpceStatusExport: another version's 3D export states of a nest detail's part (NESTDET.PCE_3D_STATUS_EXPORT), which the linear
// nesting manager (FormLinearNestingManager.ThreadSetOptimizeCuttingPreviewGraphics) writes when a delete resets the export; no part holds it and no piece shows the
// stored number of "ready to export", so reading it throws (written from its caller, in the namespace it names).
using System;

namespace ValvoNia.Base.Enums
{
    internal static class TDpceStatusExport
    {
        internal static int ReadyToExport => throw new NotSupportedException("TDpceStatusExport.ReadyToExport: value in no part");
    }
}
