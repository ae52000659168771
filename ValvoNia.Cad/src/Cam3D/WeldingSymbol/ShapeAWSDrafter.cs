/*
 * Builds the shape part of a welding symbol in every mode except ISO2553. Its constructor adds a
 * dimensions drafter and a symbol drafter for the same position as children. For each position,
 * its overrides take the weld line and shape line of the opposite side of the weld: the above
 * position reads the below lines, and the below position reads the above lines. When the manager
 * has no weld, the overrides return null.
 */
using g = ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;
using System;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class ShapeAWSDrafter : ShapeDrafter
    {
        #region Propriétés internes

        /// <summary>
        /// Swaps the base mapping: AboveSide returns the weld's BelowLine and BelowSide its
        /// AboveLine. Any other position, or no weld, gives null.
        /// </summary>
        internal override AssemblyWeldLine WeldLine
        {
            get
            {
                if (Manager.Weld != null)
                {
                    switch (Position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Weld.BelowLine;

                        case ElementPosition.BelowSide:
                            return Manager.Weld.AboveLine;
                    }
                }
                return null;
            }
        }

        internal override AssemblyWeldShapeLine ShapeLine
        {
            get
            {
                if (Manager.Weld != null)
                {
                    switch (Position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Weld.ShapeBelowLine;

                        case ElementPosition.BelowSide:
                            return Manager.Weld.ShapeAboveLine;
                    }
                }
                return null;
            }
        }


        #endregion

        #region Constructeurs

        internal ShapeAWSDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            // Mode is read after the base constructor has stored the manager, so this check can
            // reject ISO2553 before any child element is created.
            if (Mode == WeldingSymbolRepresentationMode.ISO2553)
                throw new ArgumentException(jm.fwd(50711));

            Elements.Add(new ShapeDimensionsAWSDrafter(Manager, Position));
            Elements.Add(new ShapeSymbolAWSDrafter(Manager, Position));
        }

        #endregion
    }
}
