/*
 * Lays out one side of an AWS welding symbol, above or below the reference line. GetBoundingBox
 * places a width-by-height box to the right of the dimension text, or after a fixed gap and any
 * tail when there is no text, then moves it down for the below side. GetPathsCurves takes the
 * generated paths, mirrors the below-side ones, and moves all of them to the box's corner. It
 * returns null while Bbox is unavailable.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class WeldSymbolAWSDrafter : WeldSymbolDrafter
    {
        /// <summary>
        /// The sides are crossed: the above-side drafter reads the weld's BelowLine and the
        /// below-side drafter reads its AboveLine. It returns null when there is no weld or for any
        /// other position.
        /// </summary>
        internal override AssemblyWeldLine WeldLine
        {
            get 
            {
                if (this.Manager.Weld == null)
                    return null;

                switch (this.Position)
                {
                    case ElementPosition.AboveSide:
                        return this.Manager.Weld.BelowLine;

                    case ElementPosition.BelowSide:
                        return this.Manager.Weld.AboveLine;

                    default:
                        return null;
                }
            }
        }

        internal WeldSymbolAWSDrafter(WeldingSymbolManager manager, ElementPosition position) : base(manager, position)
        {
            // Any representation mode other than AWS24 throws during construction.
            if (this.Mode != WeldingSymbolRepresentationMode.AWS24)
                throw new ArgumentException("Weld Symbol mode is not AWS.");
        }

        protected internal override BoundingBox2D GetBoundingBox()
        {
            // A disabled drafter, or a zero or negative width or height, yields null.
            if (this.Enabled && this.width > 0 && this.height > 0)
            {
                BoundingBox2D bbox = new BoundingBox2D(new Point2D(0, 0), new Point2D(this.width, this.height));

                // With dimension text present, the box starts 5 units past that text's right edge;
                // text ending at x = 12 puts the box at x = 17.
                if (this.WeldLineDrafter != null && this.WeldLineDrafter.WeldLineDimensions != null &&
                    this.WeldLineDrafter.WeldLineDimensions.Bbox != null)
                    bbox.TransformBy(new Translation2D(new Vector2D(this.WeldLineDrafter.WeldLineDimensions.Bbox.Max.X + 5, 0)));
                else
                {
                    bbox.TransformBy(new Translation2D(new Vector2D(5, 0)));

                    // Without dimension text, the box starts at x = 5, and when the arrow is on
                    // the right it is pushed further right by the tail's width to clear the tail.
                    if (this.Manager.Location == ArrowLocation.Right && this.Manager.Symbol.Tail != null &&
                        this.Manager.Symbol.Tail.Bbox != null && this.Manager.Symbol.Tail.Bbox.Width > 0)
                        bbox.TransformBy(new Translation2D(new Vector2D(this.Manager.Symbol.Tail.Bbox.Width, 0)));
                }

                // For fillet welds with symbols and dimensions on both sides, the above-side pass
                // evens out dimension texts of different widths. With above text 20 wide and below
                // text 14 wide, w = 6 and the below symbol's stored Bbox moves right by 6; with
                // the widths reversed, this box moves instead. This changes the other side's Bbox
                // as a side effect.
                if (this.WeldLine.Type == AssemblyWeldType.Fillet &&
                    this.Manager.Symbol.AboveLine != null && this.Manager.Symbol.AboveLine.WeldLineSymbol != null &&
                    this.Manager.Symbol.AboveLine.WeldLineDimensions != null && this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox != null &&
                    this.Manager.Symbol.BelowLine != null && this.Manager.Symbol.BelowLine.WeldLineSymbol != null &&
                    this.Manager.Symbol.BelowLine.WeldLineDimensions != null && this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox != null)
                {
                    switch (this.Position)
                    {
                        case ElementPosition.AboveSide:
                            if (this.Manager.Symbol.BelowLine.WeldLineSymbol.Bbox != null &&
                                this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox.Width != this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox.Width)
                            {
                                double w = 0;

                                if (this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox.Width >
                                    this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox.Width)
                                {
                                    w = this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox.Width -
                                        this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox.Width;
                                    this.Manager.Symbol.BelowLine.WeldLineSymbol.Bbox.TransformBy(new Translation2D(new Vector2D(w, 0)));
                                }
                                else
                                {
                                    w = this.Manager.Symbol.BelowLine.WeldLineDimensions.Bbox.Width -
                                        this.Manager.Symbol.AboveLine.WeldLineDimensions.Bbox.Width;
                                    bbox.TransformBy(new Translation2D(new Vector2D(w, 0)));
                                }
                            }
                            break;
                    }
                }

                // The above-side box keeps its place, while the below-side box moves down by
                // Height.
                switch (Position)
                {
                    case ElementPosition.AboveSide:
                        bbox.TransformBy(new Translation2D(new Vector2D(0, 0)));
                        break;

                    case ElementPosition.BelowSide:
                        bbox.TransformBy(new Translation2D(new Vector2D(0, -Height)));
                        break;
                }

                return bbox;
            }

            return null;
        }

        protected internal override List<Path2D> GetPathsCurves()
        {
            if (this.Enabled && (this.Bbox != null))
            {
                // A null result from GeneratePaths is returned unchanged.
                List<Path2D> curves = this.GeneratePaths();

                if (curves != null)
                {
                    // Below-side paths are mirrored with Mirror2D.Horizontal and lifted by
                    // Bbox.Height, so this side is drawn as a reflection of the shape the
                    // generator produced.
                    if (Position == ElementPosition.BelowSide)
                    {
                        foreach (Path2D cv in curves)
                        {
                            cv.TransformBy(Mirror2D.Horizontal);
                            cv.TransformBy(new Translation2D(new Vector2D(0, Bbox.Height)));
                        }
                    }

                    // Both sides are then moved from the generator's origin-based frame to the
                    // box's corner, Bbox.Min.
                    foreach (Path2D cv in curves)
                        cv.TransformBy(new Translation2D(new Vector2D(Bbox.Min)));
                }

                return curves;
            }

            return null;
        }
    }
}
