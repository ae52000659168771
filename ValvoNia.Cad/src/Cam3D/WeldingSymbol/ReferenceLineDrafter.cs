/*
 * Sizes the horizontal reference line of a welding symbol from the elements placed above and below
 * it. The line is enabled only by a valid weld, regardless of any children, and its length is the
 * longer of the two sides. The box hangs below y = 0 and is pushed right past the tail when the
 * arrow is on the right. The manager's above, below, shape and tail elements must already have
 * boxes when this runs.
 */
using System;

using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class ReferenceLineDrafter : ElementDrafter
    {
        #region Constructors

        internal ReferenceLineDrafter(WeldingSymbolManager manager) : base(manager, ElementType.Path)
        {

        }

        #endregion

        protected internal override bool Analyze()
        {
            return Weld != null && Weld.IsValid();
        }

        protected internal override double GetWidth()
        {
            if (Enabled)
            {
                // A length is given only when at least one side's weld line symbol has a box;
                // otherwise the line stays at zero width.
                if (Manager.Symbol.AboveLine != null && Manager.Symbol.AboveLine.WeldLineSymbol != null && Manager.Symbol.AboveLine.WeldLineSymbol.Bbox != null ||
                    Manager.Symbol.BelowLine != null && Manager.Symbol.BelowLine.WeldLineSymbol != null && Manager.Symbol.BelowLine.WeldLineSymbol.Bbox != null)
                {
                    double aboveLength = GetAboveLength();
                    double belowLength = GetBelowLength();
                    return Math.Max(aboveLength, belowLength);
                }
            }
            return 0.0;
        }

        protected internal override BoundingBox2D GetBoundingBox()
        {
            if (Enabled)
            {
                BoundingBox2D box = null;
                // Height comes from the base rule, the tallest child, and a node with no extent
                // gets no box.
                if (width > 0.0 || height > 0.0)
                {
                    box = new BoundingBox2D(new Point2D(0.0, -height), new Point2D(width, 0.0));

                    // With the arrow on the right the tail sits at the left, so the line starts
                    // after it; width 40, height 2 and a tail 10 wide give a box from (10, -2) to
                    // (50, 0).
                    if (Manager.Location == ArrowLocation.Right && Manager.Symbol.Tail != null && Manager.Symbol.Tail.Bbox != null && Manager.Symbol.Tail.Bbox.Width > 0.0)
                        box.TransformBy(new Translation2D(new Vector2D(Manager.Symbol.Tail.Bbox.Width, 0.0)));
                }
                return box;
            }
            return null;
        }

        protected internal virtual double GetAboveLength()
        {
            double length = 0.0;
            if (Manager.Symbol.AboveLine != null && Manager.Symbol.AboveLine.Bbox != null)
            {
                length = 5.0 + Manager.Symbol.AboveLine.Bbox.Width + 5.0;

                if (Manager.Symbol.AboveShape != null && Manager.Symbol.AboveShape.Bbox != null)
                    length += Manager.Symbol.AboveShape.Bbox.Width + 5.0;
            }
            return length;
        }

        protected internal virtual double GetBelowLength()
        {
            double length = 0.0;
            if (Manager.Symbol.BelowLine != null && Manager.Symbol.BelowLine.Bbox != null)
            {
                // Same layout as the above side, using the below line and shape.
                length = 5.0 + Manager.Symbol.BelowLine.Bbox.Width + 5.0;

                if (Manager.Symbol.BelowShape != null && Manager.Symbol.BelowShape.Bbox != null)
                    length += Manager.Symbol.BelowShape.Bbox.Width + 5.0;
            }
            return length;
        }
    }
}
