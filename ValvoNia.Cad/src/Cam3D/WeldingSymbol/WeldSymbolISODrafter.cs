/*
 * Lays out and draws the ISO 2553 form of a weld symbol on one side of the reference line.
 * GetBoundingBox places a box of the drafter's size to the right of that side's dimension text, or
 * else past a fixed gap and, for a right-hand arrow, past the tail. It then shifts the box to line
 * up fillet symbols and, for the below side, drops it under the line. GetPathsCurves gets
 * generator paths at that box size, flips the below-side ones, and moves every path to the box
 * origin, so the box must be computed before paths are requested. The constructor rejects any
 * other representation mode.
 */
namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Geometry.Geometry2D;

    internal class WeldSymbolISODrafter : WeldSymbolDrafter
    {
        #region Constructors

        /// <summary>
        /// Throws ArgumentException when the manager's mode is not ISO 2553, so this drafter can
        /// never be built for AWS symbols.
        /// </summary>
        internal WeldSymbolISODrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            if (this.Mode != WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException("Wrong Drafter");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when disabled or when either stored dimension is zero or negative.
        /// Otherwise the box starts at the origin with that size and is moved step by step, with
        /// each translation adding to the last.
        /// </summary>
        protected internal override BoundingBox2D GetBoundingBox()
        {
            if (this.Enabled)
            {
                if (this.width > 0)
                {
                    if (this.height > 0)
                    {
                        BoundingBox2D bb = new BoundingBox2D(new Point2D(0, 0), new Point2D(this.width, this.height));

                        // Horizontal placement: when this side's dimension text has a box, the
                        // symbol starts 5 units past its right edge. For example, a dimension box
                        // ending at X = 12 puts the symbol's left edge at 17.
                        if (this.WeldLineDrafter != null)
                        {
                            if (this.WeldLineDrafter.WeldLineDimensions != null)
                            {
                                if (this.WeldLineDrafter.WeldLineDimensions.Bbox != null)
                                {
                                    bb.TransformBy(new Translation2D(new Vector2D(this.WeldLineDrafter.WeldLineDimensions.Bbox.Max.X + 5, 0)));
                                }
                                else
                                {
                                    // Without a dimension box the symbol sits 5 units from the
                                    // origin. With the arrow on the right it is pushed further by
                                    // the tail's width to clear the tail, so a tail 8 wide gives a
                                    // left edge at 13.
                                    bb.TransformBy(new Translation2D(new Vector2D(5, 0)));
                                    if (this.Manager.Location == ArrowLocation.Right)
                                    {
                                        if (this.Manager.Symbol.Tail != null)
                                        {
                                            if (this.Manager.Symbol.Tail.Bbox != null)
                                            {
                                                if (this.Manager.Symbol.Tail.Bbox.Width > 0)
                                                {
                                                    bb.TransformBy(new Translation2D(new Vector2D(this.Manager.Symbol.Tail.Bbox.Width, 0)));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same fallback as when the dimension box is missing, here because
                                // this side has no dimension drafter.
                                bb.TransformBy(new Translation2D(new Vector2D(5, 0)));
                                if (this.Manager.Location == ArrowLocation.Right)
                                {
                                    if (this.Manager.Symbol.Tail != null)
                                    {
                                        if (this.Manager.Symbol.Tail.Bbox != null)
                                        {
                                            if (this.Manager.Symbol.Tail.Bbox.Width > 0)
                                            {
                                                bb.TransformBy(new Translation2D(new Vector2D(this.Manager.Symbol.Tail.Bbox.Width, 0)));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No line drafter for this side: the same 5-unit gap, plus the tail
                            // width for a right-hand arrow.
                            bb.TransformBy(new Translation2D(new Vector2D(5, 0)));
                            if (this.Manager.Location == ArrowLocation.Right)
                            {
                                if (this.Manager.Symbol.Tail != null)
                                {
                                    if (this.Manager.Symbol.Tail.Bbox != null)
                                    {
                                        if (this.Manager.Symbol.Tail.Bbox.Width > 0)
                                        {
                                            bb.TransformBy(new Translation2D(new Vector2D(this.Manager.Symbol.Tail.Bbox.Width, 0)));
                                        }
                                    }
                                }
                            }
                        }

                        // Fillet alignment only runs when both sides have a symbol and a dimension
                        // box, and only the above-side drafter acts. It evens out where the two
                        // fillet symbols start, using the difference in dimension widths.
                        if (this.WeldLine.Type == AssemblyWeldType.Fillet)
                        {
                            if (this.Manager.Symbol.AboveLine != null)
                            {
                                if (this.Manager.Symbol.AboveLine.WeldLineSymbol != null)
                                {
                                    if (this.Manager.Symbol.AboveLine.WeldLineDimensions != null)
                                    {
                                        if (this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox != null)
                                        {
                                            if (this.Manager.Symbol.BelowLine != null)
                                            {
                                                if (this.Manager.Symbol.BelowLine.WeldLineSymbol != null)
                                                {
                                                    if (this.Manager.Symbol.BelowLine.WeldLineDimensions != null)
                                                    {
                                                        if (this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox != null)
                                                        {
                                                            switch (this.Position)
                                                            {
                                                                case ElementPosition.AboveSide:
                                                                    // This step moves another drafter's box, so it only
                                                                    // has effect if the below-side symbol box already
                                                                    // exists when the above side is laid out.
                                                                    if (this.Manager.Symbol.BelowLine.WeldLineSymbol.Bbox != null)
                                                                    {
                                                                        if (this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox.Width != this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox.Width)
                                                                        {
                                                                            double dx = 0;
                                                                            // Equal widths move nothing. If the above dimensions
                                                                            // are wider, for example 12 against 8, the
                                                                            // below-side symbol box moves 4 units right. If the
                                                                            // below dimensions are wider by the same amount,
                                                                            // this box moves 4 units right instead.
                                                                            if (this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox.Width > this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox.Width)
                                                                            {
                                                                                dx = this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox.Width - this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox.Width;
                                                                                this.Manager.Symbol.BelowLine.WeldLineSymbol.Bbox.TransformBy(new Translation2D(new Vector2D(dx, 0)));
                                                                            }
                                                                            else
                                                                            {
                                                                                dx = this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox.Width - this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox.Width;
                                                                                bb.TransformBy(new Translation2D(new Vector2D(dx, 0)));
                                                                            }
                                                                        }
                                                                    }

                                                                    break;

                                                                case ElementPosition.BelowSide:
                                                                    if (this.Manager.Symbol.AboveLine.WeldLineSymbol.Bbox != null)
                                                                    {
                                                                    }

                                                                    break;

                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Vertical placement: the above side stays where it is, while the below
                        // side is shifted down by Height. For example, a box spanning y 0 to 5
                        // with Height 5 ends up spanning -5 to 0.
                        switch (this.Position)
                        {
                            case ElementPosition.AboveSide:
                                bb.TransformBy(new Translation2D(new Vector2D(0, 0)));
                                break;

                            case ElementPosition.BelowSide:
                                bb.TransformBy(new Translation2D(new Vector2D(0, -this.Height)));
                                break;

                            default:
                                break;
                        }

                        // When the two sides carry different weld types, the below symbol is
                        // lowered another 2 units, so the example box ends up spanning -7 to -2.
                        if (this.Position == ElementPosition.BelowSide)
                        {
                            if (this.Manager.Symbol.AboveLine != null)
                            {
                                if (this.Manager.Symbol.BelowLine != null)
                                {
                                    if (this.Manager.Symbol.AboveLine.WeldLine.Type != this.Manager.Symbol.BelowLine.WeldLine.Type)
                                    {
                                        bb.TransformBy(new Translation2D(new Vector2D(0, -2)));
                                    }
                                }
                            }
                        }

                        return bb;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Returns null when disabled or when no box has been laid out, and may still return null
        /// when no generator applies. Paths are produced in local coordinates sized to the box and
        /// then moved into place.
        /// </summary>
        protected internal override List<Path2D> GetPathsCurves()
        {
            if (this.Enabled)
            {
                if (this.Bbox != null)
                {
                    List<Path2D> paths = this.GeneratePaths();
                    if (paths != null)
                    {
                        switch (this.Position)
                        {
                            case ElementPosition.AboveSide:
                                break;

                            // Below-side paths are mirrored with Mirror2D.Horizontal and then
                            // raised by the box height, bringing the flipped shape back into the
                            // box's local height range before placement.
                            case ElementPosition.BelowSide:
                                foreach (Path2D path in paths)
                                {
                                    path.TransformBy(Mirror2D.Horizontal);
                                    path.TransformBy(new Translation2D(new Vector2D(0, this.Bbox.Height)));
                                }

                                break;

                            default:
                                break;
                        }
                        // Translating by Bbox.Min places every path at the box's final position,
                        // including all the offsets applied in GetBoundingBox.
                        foreach (Path2D path in paths)
                        {
                            path.TransformBy(new Translation2D(new Vector2D(this.Bbox.Min)));
                        }
                    }

                    return paths;
                }
            }

            return null;
        }

        #endregion
    }
}
