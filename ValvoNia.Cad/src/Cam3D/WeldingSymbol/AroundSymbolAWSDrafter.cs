/*
 * Fixes the around-weld circle drafter to the AWS24 representation; if the inherited Mode is
 * anything else, the constructor throws ArgumentException.
 */
using System;

using Newtonsoft.Json;

using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class AroundSymbolAWSDrafter : AroundSymbolDrafter
    {
        internal AroundSymbolAWSDrafter(WeldingSymbolManager manager) : base(manager)
        {
            if (this.Mode is not WeldingSymbolRepresentationMode.AWS24)
            {
                throw new ArgumentException(jm.fwd(51035));
            }
        }
    }
}
