/*
 * Site marker drafter for modes other than ISO2553: all sizing and drawing come from
 * SiteSymbolDrafter, and the constructor throws ArgumentException only when the inherited Mode is
 * ISO2553.
 */
using System;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class SiteSymbolAWSDrafter : SiteSymbolDrafter
    {
        internal SiteSymbolAWSDrafter(WeldingSymbolManager manager) : base(manager)
        {
            if (Mode == WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException(StringLoc.sp("Cam3D.WeldingSymbol.SiteSymbolAWSDrafter.WeldingSymbol.SiteSymbolAWSDrafter.WeldingSymbol.SiteSymbolAWSDrafter.Error_WrongMode"));
            }
        }
    }
}
