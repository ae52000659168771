// BarStage: the stage of a nest bar stored in BAR_STAGE, in no part; written from its caller (the plate nesting manager, .Nesting_InteropForms_Service_OnBarSyncEvent,
// keeps only production-stage bars). No piece shows the stored number of the production stage, so reading it throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    public static class BarStage
    {
        public static int ProductionBar => throw new NotSupportedException("BarStage.ProductionBar: value in no part");
    }
}
