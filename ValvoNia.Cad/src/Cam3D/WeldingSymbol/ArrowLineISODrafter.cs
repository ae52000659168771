/*
 * Fixes the arrow line drafter to the ISO2553 representation; if the inherited Mode is anything
 * else, the constructor throws ArgumentException.
 */
using System;

using Newtonsoft.Json;

using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class ArrowLineISODrafter : ArrowLineDrafter
    {
        internal ArrowLineISODrafter(WeldingSymbolManager manager) : base(manager)
        {
            if (this.Mode is not WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException(jm.fwd(51050));
            }
        }
    }
}
