// ConstConfigCat_Features: the settings categories that the mismatch screen (FormFixMissmatchManager.InitializeControls) reads
// its graph toggle under; in no part, written from its callers. Their names did not come with the commit, so each read throws.
using System;

namespace Jalvavel.Forms.Plm.Feedback
{
    internal static class ConstConfigCat_Features
    {
        internal static string ConstConfigCat_Features_rtpProcessingMonitor => throw new NotImplementedException("ConstConfigCat_Features.ConstConfigCat_Features_rtpProcessingMonitor: the category name did not come with the commit");
    }
}
