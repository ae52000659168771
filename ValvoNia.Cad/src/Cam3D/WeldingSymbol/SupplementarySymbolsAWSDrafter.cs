/*
 * For modes other than ISO2553, fills the supplementary group with an AroundSymbolAWSDrafter and a
 * SiteSymbolAWSDrafter; an ISO2553 Mode makes the constructor throw ArgumentException before
 * either child is added.
 */
using System;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class SupplementarySymbolsAWSDrafter : SupplementarySymbolsDrafter
    {
        internal SupplementarySymbolsAWSDrafter(WeldingSymbolManager manager) : base(manager)
        {
            if (Mode == WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException(StringLoc.sp("Cam3D.WeldingSymbol.SupplementarySymbolsAWSDrafter.WeldingSymbol.SupplementarySymbolsAWSDrafter.WeldingSymbol.SupplementarySymbolsAWSDrafter.Error_WrongMode"));
            }
            // Both children get the same Manager, and SiteSymbolAWSDrafter repeats the ISO2553
            // rejection in its own constructor.
            Elements.Add(new AroundSymbolAWSDrafter(Manager));
            Elements.Add(new SiteSymbolAWSDrafter(Manager));
        }
    }
}
