// ProjectUtilitary: a helper class of another version that the linear nesting manager (FormLinearNestingManager.ErrorSynthese) calls for
// a material's label in its cutting notes; no part holds it. Written from its caller: the label's source is in no piece, so
// it throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class ProjectUtilitary
    {
        internal static string GetMaterialLabel(int materialId) { throw new NotImplementedException("ProjectUtilitary.GetMaterialLabel: the material's label is in no piece"); }
    }
}
