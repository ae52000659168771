/*
 * Base for the path element that draws the shape symbol on one side of the reference line. From
 * the stored position it resolves the weld line and the shape line of the manager's current weld,
 * and the parent shape drafter on the same side of the manager's symbol. Unlike ShapeDrafter,
 * these members are not virtual and always use the same-side mapping. So under ShapeAWSDrafter,
 * this child reads the opposite lines from its parent.
 */
using g = ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class ShapeSymbolDrafter : ElementDrafter
    {
        #region Propriétés internes

        private ElementPosition position;
        internal ElementPosition Position
        {
            get { return position; }
        }

        /// <summary>
        /// AboveSide reads AboveLine and BelowSide reads BelowLine. Any other position, or no weld,
        /// gives null. The member cannot be overridden, so every subclass keeps this mapping.
        /// </summary>
        internal AssemblyWeldLine WeldLine
        {
            get
            {
                if (Manager.Weld != null)
                {
                    switch (Position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Weld.AboveLine;

                        case ElementPosition.BelowSide:
                            return Manager.Weld.BelowLine;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns Continuous when the manager has no weld.
        /// </summary>
        internal AssemblyWeldShape Shape
        {
            get
            {
                if (Manager.Weld != null)
                {
                    return Manager.Weld.Shape;
                }
                return AssemblyWeldShape.Continuous;
            }
        }

        internal AssemblyWeldShapeLine ShapeLine
        {
            get
            {
                if (Manager.Weld != null)
                {
                    switch (Position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Weld.ShapeAboveLine;

                        case ElementPosition.BelowSide:
                            return Manager.Weld.ShapeBelowLine;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the manager symbol's AboveShape or BelowShape for this position, which is the
        /// shape drafter on the same side. It returns null when there is no symbol or the position
        /// is neither side.
        /// </summary>
        internal ShapeDrafter WeldLineDrafter
        {
            get
            {
                if (Manager.Symbol != null)
                {
                    switch (this.position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Symbol.AboveShape;

                        case ElementPosition.BelowSide:
                            return Manager.Symbol.BelowShape;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Passes ElementType.Path to the base, since this element draws outlines itself and does
        /// not group children.
        /// </summary>
        internal ShapeSymbolDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, ElementType.Path)
        {
            this.position = position;
        }

        #endregion
    }
}
