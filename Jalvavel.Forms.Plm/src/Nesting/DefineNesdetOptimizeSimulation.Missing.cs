// DefineNesdetOptimizeSimulation: another version's pre-processing of a bar before its optimize simulation, which the base
// nesting manager's pre-process handler (FormNestingManager.ThreadSetNesdetPreviewGraphics, handler_preprocess_Click) runs on every bar. In no part;
// written from its caller. No piece shows the default modifiers it applies: it throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class DefineNesdetOptimizeSimulation
    {
        public static void DefaultModifiersProcess(bool defaultModifiers, NormeLin.Plm.NestBar.NestBar_Row row)
        {
            throw new NotImplementedException("the default modifiers of a bar's optimize simulation are in no piece");
        }
    }
}
