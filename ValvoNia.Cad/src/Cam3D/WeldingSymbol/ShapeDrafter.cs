/*
 * Base for the complex element that draws a weld's shape part on one side of the reference line.
 * It stores its position, and from that position it resolves the weld line and the shape line of
 * the manager's current weld. The default mapping reads the same side: the above position reads
 * the above lines. Subclass constructors add the child drafters to Elements. ShapeLineDimensions
 * and ShapeLineSymbol then find them by type.
 */
using g = ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class ShapeDrafter : ElementDrafter
    {
        #region Propriétés internes

        /// <summary>
        /// Set once in the constructor and read only through Position.
        /// </summary>
        private ElementPosition position;
        internal ElementPosition Position
        {
            get { return position; }
        }

        /// <summary>
        /// Virtual so that a subclass can read the other side. Here AboveSide reads AboveLine and
        /// BelowSide reads BelowLine. Another position, or no weld, gives null.
        /// </summary>
        internal virtual AssemblyWeldLine WeldLine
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
        /// Falls back to Continuous when there is no weld. Callers that skip continuous shapes then
        /// do nothing.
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

        internal virtual AssemblyWeldShapeLine ShapeLine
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
        /// Returns the first child that is a ShapeDimensionsDrafter, whatever its place in
        /// Elements. It returns null when Elements is null, is empty or holds no such child.
        /// </summary>
        internal ShapeDimensionsDrafter ShapeLineDimensions
        {
            get
            {
                if (Elements != null && Elements.Count > 0)
                    foreach (ElementDrafter element in Elements)
                        if (element is ShapeDimensionsDrafter)
                            return (ShapeDimensionsDrafter)element;

                return null;
            }
        }

        internal ShapeSymbolDrafter ShapeLineSymbol
        {
            get
            {
                if (Elements != null && Elements.Count > 0)
                    foreach (ElementDrafter element in Elements)
                        if (element is ShapeSymbolDrafter)
                            return (ShapeSymbolDrafter)element;

                return null;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Passes ElementType.Complex to the base, since this element only groups child drafters.
        /// </summary>
        internal ShapeDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, ElementType.Complex)
        {
            this.position = position;
        }

        #endregion
    }
}
