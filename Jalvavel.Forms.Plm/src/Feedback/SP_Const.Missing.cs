// SP_Const: the settings names that the mismatch screen (FormFixMissmatchManager.InitializeControls) reads its graph toggle under;
// in no part, written from its callers. Their names did not come with the commit, so each read throws.
using System;

namespace Jalvavel.Forms.Plm.Feedback
{
    internal static class SP_Const
    {
        internal static string ConstConfigPref_ShowMonitGraph => throw new NotImplementedException("SP_Const.ConstConfigPref_ShowMonitGraph: the setting name did not come with the commit");
    }
}
