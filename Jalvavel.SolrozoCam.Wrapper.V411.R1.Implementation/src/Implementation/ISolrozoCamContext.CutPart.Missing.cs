using System;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Written: the automatic login reads the context's cut part (its routing detail table), which the context interface of
    /// this version does not hold and no part shows; reading it throws.
    /// </summary>
    internal static class SolrozoCamContextCutPart
    {
        extension(ISolrozoCamContext context)
        {
            public dynamic CutPart => throw new NotSupportedException("ISolrozoCamContext.CutPart: no part holds the context's cut part");
        }
    }
}
