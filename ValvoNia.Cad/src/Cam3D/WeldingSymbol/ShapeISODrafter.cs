/*
 * Builds the shape part of a welding symbol in ISO2553 mode only. Other modes throw. It adds a
 * dimensions child and a symbol child for its position, and keeps the base same-side mapping of
 * lines.
 */
using g = ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;
using System;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class ShapeISODrafter : ShapeDrafter
    {
        #region Constructeurs

        internal ShapeISODrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            if (Mode != WeldingSymbolRepresentationMode.ISO2553)
                throw new ArgumentException(jm.fwd(50703));

            // Dimensions are added before the symbol. The ShapeDrafter lookups search by type, so
            // they do not depend on this order.
            Elements.Add(new ShapeDimensionsISODrafter(Manager, Position));
            Elements.Add(new ShapeSymbolISODrafter(Manager, Position));
        }

        #endregion
    }
}
