/*
 * ISO2553 counterpart of SupplementarySymbolsAWSDrafter: the constructor throws ArgumentException
 * for any other Mode, then adds an AroundSymbolISODrafter followed by a SiteSymbolISODrafter.
 */
using System;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class SupplementarySymbolsISODrafter : SupplementarySymbolsDrafter
    {
        internal SupplementarySymbolsISODrafter(WeldingSymbolManager manager) : base(manager)
        {
            if (Mode != WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException(StringLoc.sp("Cam3D.WeldingSymbol.SupplementarySymbolsISODrafter.WeldingSymbol.SupplementarySymbolsISODrafter.WeldingSymbol.SupplementarySymbolsISODrafter.Error_WrongMode"));
            }
            // Both children share this Manager, and SiteSymbolISODrafter repeats the ISO2553 check
            // in its own constructor.
            Elements.Add(new AroundSymbolISODrafter(Manager));
            Elements.Add(new SiteSymbolISODrafter(Manager));
        }
    }
}
