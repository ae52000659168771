/*
 * Draws a small triangular marker for ISO2553 mode. Analyze decides whether the marker applies,
 * and GetWidth and GetHeight make it a square half the symbol height on a side. GetBoundingBox
 * places that square after the first width of its side's shape line dimensions and lowers it for
 * the below side. GetPathsCurves builds the triangle in a 0–100 square through CreatePaths, scales
 * it to Bbox and moves it to Bbox.Min. GetBoundingBox reads the inherited width and height fields
 * and CreatePaths reads the inherited Bbox, so both need those values already set.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class ShapeSymbolISODrafter : ShapeSymbolDrafter
    {
        internal ShapeSymbolISODrafter(WeldingSymbolManager manager, ElementPosition position) : base(manager, position)
        {
            // Only ISO2553 is accepted and any other Mode throws ArgumentException, the exact
            // opposite of the AWS constructor's test, so the two shape drafters never accept the
            // same mode.
            if (Mode != WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException(StringLoc.sp("Cam3D.WeldingSymbol.ShapeSymbolISODrafter.WeldingSymbol.ShapeSymbolISODrafter.WeldingSymbol.ShapeSymbolISODrafter.Error_WrongMode"));
            }
        }

        /// <summary>
        /// The marker shows only at Detailed precision, for a valid weld whose line has a type
        /// and whose weld shape is Staggered; every other case returns false.
        /// </summary>
        protected internal override bool Analyze()
        {
            if (Precision == WeldingSymbolPrecisionLevel.Detailed)
            {
                if (Weld != null && Weld.IsValid() && WeldLine != null)
                {
                    // The shape test goes through WeldLine.Weld, not through the Weld property
                    // checked on the line above.
                    if (WeldLine.Type != AssemblyWeldType.None &&
                        WeldLine.Weld.Shape == AssemblyWeldShape.Staggered)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Width and height are both SymbolHeight / 2, so the marker is square: a symbol height of
        /// 10 gives a 5 by 5 marker. When disabled it reports 0, and GetBoundingBox returns null
        /// unless both width and height fields are positive.
        /// </summary>
        protected internal override double GetWidth()
        {
            if (Enabled)
            {
                return Manager.Symbol.SymbolHeight / 2;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same half-height rule as GetWidth; the vertical size does not depend on the position.
        /// </summary>
        protected internal override double GetHeight()
        {
            if (Enabled)
            {
                return Manager.Symbol.SymbolHeight / 2;
            }

            return 0;
        }

        /// <summary>
        /// Starts from a width by height box at the origin, shifts it in X next to the dimensions
        /// on its own side, then shifts it in Y for the below side; returns null when disabled or
        /// when either size is not positive.
        /// </summary>
        protected internal override BoundingBox2D GetBoundingBox()
        {
            if (Enabled)
            {
                if (width > 0 && height > 0)
                {
                    BoundingBox2D bbox = null;
                    double shift;

                    bbox = new BoundingBox2D(new Point2D(0, 0), new Point2D(width, height));

                    ElementPosition pos = Position;

                    if (pos == ElementPosition.AboveSide)
                    {
                        // If any link in this chain is null, no X shift is applied and the box
                        // stays at X 0.
                        if (Manager.Symbol != null &&
                            Manager.Symbol.AboveShape != null &&
                            Manager.Symbol.AboveShape.ShapeLineDimensions != null &&
                            Manager.Symbol.AboveShape.ShapeLineDimensions.Bbox != null)
                        {
                            // The cast requires the dimensions drafter to be a
                            // ShapeDimensionsISODrafter; any other type throws
                            // InvalidCastException.
                            shift = ((ShapeDimensionsISODrafter)Manager.Symbol.AboveShape.ShapeLineDimensions).GetFirstWidth();
                            // The left edge lands at the dimensions' left edge plus their first
                            // width plus a 5-unit gap: with Bbox.Min.X 20 and a first width of 8,
                            // a 5 by 5 box moves to X 33..38.
                            bbox.TransformBy(new Translation2D(new Vector2D(
                                Manager.Symbol.AboveShape.ShapeLineDimensions.Bbox.Min.X + shift + 5, //5 space
                                0
                                )));
                        }
                    }
                    else if (pos == ElementPosition.BelowSide)
                    {
                        if (Manager.Symbol != null &&
                            Manager.Symbol.BelowShape != null &&
                            Manager.Symbol.BelowShape.ShapeLineDimensions != null &&
                            Manager.Symbol.BelowShape.ShapeLineDimensions.Bbox != null)
                        {
                            // Same rule as the above side, but read from the below shape's
                            // dimensions.
                            shift = ((ShapeDimensionsISODrafter)Manager.Symbol.BelowShape.ShapeLineDimensions).GetFirstWidth();
                            bbox.TransformBy(new Translation2D(new Vector2D(
                                Manager.Symbol.BelowShape.ShapeLineDimensions.Bbox.Min.X + shift + 5, //5 space
                                0
                                )));
                        }
                    }
                    // The vertical step is kept apart from the horizontal one: the above side
                    // stays at Y 0, since its zero translation changes nothing, while the below
                    // side moves down by the Height property, so a 5-high box spans Y -5..0.
                    pos = Position;
                    if (pos != ElementPosition.AboveSide)
                    {
                        if (pos == ElementPosition.BelowSide)
                        {
                            bbox.TransformBy(new Translation2D(new Vector2D(0, -Height)));
                        }
                    }
                    else
                    {
                        // The symbol was created above the reference line
                        bbox.TransformBy(new Translation2D(new Vector2D(0, 0)));
                    }

                    // On the below side there is an extra 2-unit drop, applied only when both
                    // lines and both weld lines exist and their weld types differ; the 5-high
                    // example then spans Y -7..-2.
                    if (Position == ElementPosition.BelowSide)
                    {
                        if (Manager.Symbol.AboveLine != null && Manager.Symbol.BelowLine != null)
                        {
                            if (Manager.Symbol.AboveLine.WeldLine != null && Manager.Symbol.BelowLine.WeldLine != null)
                            {
                                if (Manager.Symbol.AboveLine.WeldLine.Type != Manager.Symbol.BelowLine.WeldLine.Type)
                                {
                                    bbox.TransformBy(new Translation2D(new Vector2D(0, -2)));
                                }
                            }
                        }
                    }

                    return bbox;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null when disabled or when Bbox is not set, because CreatePaths sizes the figure
        /// from Bbox. Otherwise each path built at the origin is moved by Bbox.Min.
        /// </summary>
        protected internal override List<Path2D> GetPathsCurves()
        {
            if (Enabled)
            {
                if (Bbox != null)
                {


                    List<Path2D> paths = CreatePaths();
                    if (paths != null && paths.Count > 0)
                    {
                        foreach (Path2D item in paths)
                        {
                            item.TransformBy(new Translation2D(new Vector2D(Bbox.Min)));
                        }
                    }

                    return paths;
                }
            }
            return null;

        }

        /// <summary>
        /// Builds the triangle as segments in a 100 by 100 square and scales it to Bbox, which must
        /// be non-null. For a position that is neither above nor below, the path is still added but
        /// has no curves.
        /// </summary>
        protected internal List<Path2D> CreatePaths()
        {
            Path2D path = null;
            Scale2D scale = null;

            List<Path2D> paths = new List<Path2D>();

            ElementPosition pos = Position;
            path = new Path2D(true);
            if (pos == ElementPosition.AboveSide)
            {
                // Above side: an edge along the top from (0,100) to (100,100), then down to the
                // apex at (50,0) at the bottom.
                path.Curves.Add(new Segment2D(new Point2D(0, 100), new Point2D(100, 100)));
                path.Curves.Add(new Segment2D(new Point2D(100, 100), new Point2D(50, 0)));
            }
            else if (pos == ElementPosition.BelowSide)
            {
                // Below side is the flipped figure: apex at (50,100) on top and base along Y 0.
                path.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(0, 0)));
                path.Curves.Add(new Segment2D(new Point2D(0, 0), new Point2D(100, 0)));
            }
            path.UpdateCurves(true);
            paths.Add(path);

            // Dividing by 100 maps the unit square onto Bbox: a 5 by 5 box gives a factor of 0.05,
            // so the above-side points become (0,5), (5,5) and (2.5,0).
            scale = new Scale2D(
                Bbox.Width / 100,
                Bbox.Height / 100
                );

            foreach (Path2D item in paths)
            {
                item.TransformBy(scale);
            }

            return paths;
        }
    }
}
