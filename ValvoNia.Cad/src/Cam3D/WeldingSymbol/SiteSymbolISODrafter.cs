/*
 * ISO2553 variant of the flag marker: it inherits all sizing, placement and drawing from
 * SiteSymbolDrafter, and its constructor throws ArgumentException for any other Mode.
 */
using System;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class SiteSymbolISODrafter : SiteSymbolDrafter
    {
        internal SiteSymbolISODrafter(WeldingSymbolManager manager) : base(manager)
        {
            if (Mode != WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException(StringLoc.sp("Cam3D.WeldingSymbol.SiteSymbolISODrafter.WeldingSymbol.SiteSymbolISODrafter.WeldingSymbol.SiteSymbolISODrafter.Error_WrongMode"));
            }
        }
    }
}
