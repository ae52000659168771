/*
 * Shared drafter for a flag-shaped marker made of a vertical staff and a triangular pennant, used
 * by both mode-specific subclasses. Analyze turns it on for a valid weld that is not Shop, at
 * Default or Detailed precision. The marker is 3 units wide and half the symbol height tall.
 * GetBoundingBox leaves the box at the origin, or aligns it with the right end of the reference
 * line when the arrow is on the right. GetPathsCurves builds the flag through CreatePaths, mirrors
 * it for the right side and moves it to Bbox.Min.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class SiteSymbolDrafter : ElementDrafter
    {
        /// <summary>
        /// Returns the manager symbol's SupplSymbols, or null when Manager.Symbol is null.
        /// </summary>
        internal SupplementarySymbolsDrafter SupplSymbols
        {
            get
            {
                if (Manager.Symbol != null)
                {
                    return Manager.Symbol.SupplSymbols;
                }
                return null;
            }
        }

        internal SiteSymbolDrafter(WeldingSymbolManager manager) : base(manager, ElementType.Path)
        {
        }

        protected internal override bool Analyze()
        {
            // Only Default or Detailed precision with a valid weld can enable the marker; the
            // result is then the inverse of Weld.Shop, so a shop weld gets none. A null or invalid
            // weld returns false.
            if (Precision == WeldingSymbolPrecisionLevel.Default || Precision == WeldingSymbolPrecisionLevel.Detailed)
            {
                if (Weld != null && Weld.IsValid())
                {
                    return !Weld.Shop;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// Fixed width of 3 units, whereas the height follows SymbolHeight; 0 when disabled.
        /// </summary>
        protected internal override double GetWidth()
        {
            if (Enabled)
            {
                return 3;
            }
            else
            {
                return 0;
            }
        }

        protected internal override double GetHeight()
        {
            if (Enabled)
            {
                // Half the symbol height, for example 5 for a symbol height of 10.
                return Manager.Symbol.SymbolHeight / 2;
            }
            else
            {
                return 0;
            }
        }

        protected internal override BoundingBox2D GetBoundingBox()
        {
            if (Enabled)
            {
                if (width > 0 && height > 0)
                {
                    BoundingBox2D bbox = null;
                    double shift;


                    bbox = new BoundingBox2D(new Point2D(0, 0), new Point2D(width, height));
                    // With the arrow on the right and a reference line box present, the box moves
                    // so its right edge meets the reference line's Max.X: with Max.X 40 and width
                    // 3 it spans X 37..40. Otherwise it stays at the origin.
                    if (Manager.Location == ArrowLocation.Right && Manager.Symbol.ReferenceLine != null)
                    {
                        if (Manager.Symbol.ReferenceLine.Bbox != null)
                        {
                            shift = Manager.Symbol.ReferenceLine.Bbox.Max.X;

                            bbox.TransformBy(new Translation2D(new Vector2D(shift, 0)));
                            bbox.TransformBy(new Translation2D(new Vector2D(-width, 0)));
                        }
                    }

                    return bbox;
                }
            }

            return null;
        }

        protected internal override List<Path2D> GetPathsCurves()
        {
            if (Enabled)
            {
                // Returns null before Bbox exists, because CreatePaths scales from Bbox.
                if (Bbox != null)
                {
                    List<Path2D> paths = CreatePaths();
                    if (paths != null)
                    {
                        if (paths.Count > 0)
                        {
                            // For a right-side arrow each path is mirrored with Mirror2D.Vertical
                            // and shifted right by Bbox.Width, and only then joins the common move
                            // to Bbox.Min; this pairs with the right-aligned box from
                            // GetBoundingBox.
                            if (Manager.Location == ArrowLocation.Right)
                            {
                                foreach (Path2D item in paths)
                                {
                                    item.TransformBy(Mirror2D.Vertical);
                                    item.TransformBy(new Translation2D(new Vector2D(Bbox.Width, 0)));
                                }
                            }

                            foreach (Path2D path in paths)
                            {
                                path.TransformBy(new Translation2D(new Vector2D(Bbox.Min)));
                            }
                        }
                    }

                    return paths;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads Bbox for scaling, so Bbox must be non-null.
        /// </summary>
        protected internal List<Path2D> CreatePaths()
        {
            Path2D path = null;
            Scale2D scale = null;

            List<Path2D> paths = new List<Path2D>();

            path = new Path2D(true);
            // The staff runs from (0,0) up to (0,100), then the pennant goes out to (100,80) and
            // back to (0,60) on the staff; scaled to a 3 by 5 box, the tip sits at (3,4).
            path.Curves.Add(new Segment2D(new Point2D(0, 0), new Point2D(0, 100)));
            path.Curves.Add(new Segment2D(new Point2D(0, 100), new Point2D(100, 80)));
            path.Curves.Add(new Segment2D(new Point2D(100, 80), new Point2D(0, 60)));
            path.UpdateCurves(true);
            paths.Add(path);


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
