/*
 * Shape marker drafter for every mode except ISO2553: the constructor throws ArgumentException
 * when the inherited Mode is ISO2553, and Analyze returns false unconditionally, unlike the
 * ISO2553 variant, which tests for a staggered weld.
 */
using System;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class ShapeSymbolAWSDrafter : ShapeSymbolDrafter
    {
        internal ShapeSymbolAWSDrafter(WeldingSymbolManager manager, ElementPosition position) : base(manager, position)
        {
            if (Mode == WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException(StringLoc.sp("Cam3D.WeldingSymbol.ShapeSymbolAWSDrafter.WeldingSymbol.ShapeSymbolAWSDrafter.WeldingSymbol.ShapeSymbolAWSDrafter.Error_WrongMode"));
            }
        }

        protected internal override bool Analyze()
        {
            return false;
        }
    }
}
