/*
 * Draws the weld-all-around circle of a welding symbol as 2D paths. Analyze turns the element on
 * only when the weld is valid, its Around flag is set and precision is Default or Detailed. When
 * on, the element is a fixed 6 by 6 box centred on the origin. With a right-hand arrow, the box
 * moves to the right end of the reference line. GetPathsCurves builds a circle in a local frame,
 * fits it to the box, and then moves it into the box's position.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class AroundSymbolDrafter : ElementDrafter
    {
        internal SupplementarySymbolsDrafter SupplSymbols => this.Manager.Symbol?.SupplSymbols;

        internal AroundSymbolDrafter(WeldingSymbolManager manager) : base(manager, ElementType.Path)
        {
        }

        /// <summary>
        /// Any other precision level, a null weld or an invalid weld yields false; otherwise the
        /// result is Weld.Around.
        /// </summary>
        internal override protected bool Analyze() =>

            Precision == WeldingSymbolPrecisionLevel.Default || Precision == WeldingSymbolPrecisionLevel.Detailed ?

                Weld?.IsValid() is true ?

                    Weld.Around :

                    false :

                false;

        internal override protected double GetWidth() =>

            Enabled ?

                6 :

                0;

        internal override protected double GetHeight() =>

            Enabled ?

                6 :

                0;

        /// <summary>
        /// Example: width and height 6 give (-3,-3)..(3,3). With a right-hand arrow and a reference
        /// line box max X of 40, this becomes (37,-3)..(43,3). If the element is disabled or has
        /// zero size, the default box is returned.
        /// </summary>
        internal override protected BoundingBox2D GetBoundingBox()
        {
            BoundingBox2D bbox = default;

            if (Enabled && width > 0 && height > 0)
            {
                bbox = new BoundingBox2D(new Point2D(-width / 2, -height / 2), new Point2D(width / 2, height / 2));

                if (Manager.Location == ArrowLocation.Right && Manager.Symbol.ReferenceLine?.Bbox is not null)
                {
                    bbox.TransformBy(new Translation2D(new Vector2D(Manager.Symbol.ReferenceLine.Bbox.Max.X, 0)));
                }
            }

            return bbox;
        }

        /// <summary>
        /// Returns null when the element is disabled, has no box, or GetAroundPaths gives null; an
        /// empty list is returned as is, without placement.
        /// </summary>
        internal override protected List<Path2D> GetPathsCurves() =>

            Enabled ?

                Bbox is not null ?

                    this.GetAroundPaths() is List<Path2D> res ?

                        res.Count > 0 ?

                            place(res) :

                            res :

                        null :

                    null :

                null;

        /// <summary>
        /// Paths arrive in a local frame spanning 0..width and 0..height. Adding Bbox.Min moves
        /// them into place; for example, a box min of (37,-3) takes the circle centre from (3,3) to
        /// (40,0). With a right-hand arrow, each path is first mirrored and shifted by the box
        /// width.
        /// </summary>
        List<Path2D> place(List<Path2D> res)
        {
            if (Manager.Location == ArrowLocation.Right)
            {
                foreach (var p in res)
                {
                    p.TransformBy(Mirror2D.Vertical);
                    p.TransformBy(new Translation2D(new Vector2D(this.Bbox.Width, 0)));
                }
            }

            foreach (var p in res)
            {
                p.TransformBy(new Translation2D(new Vector2D(this.Bbox.Min)));
            }

            return res;
        }

        /// <summary>
        /// The circle has radius 50 (diameter 100), so scaling by Width/100 and Height/100 fits it
        /// to the box. A 6 by 6 box gives radius 3, then the translation moves the centre to (3,3).
        /// Scaling must come before the translation, or the offset would be scaled too.
        /// </summary>
        protected internal List<Path2D> GetAroundPaths()
        {
            Scale2D scale = default;
            Translation2D trans = default;

            var res = new List<Path2D>();

            Path2D p2 = new(true);

            p2.Curves.Add(new Circle2D(Point2D.Origin, 50.0));
            p2.UpdateCurves(true);

            res.Add(p2);
            scale = new Scale2D(Bbox.Width / 100.0, Bbox.Height / 100.0);
            trans = new Translation2D(new Vector2D(Bbox.Width / 2.0, Bbox.Height / 2.0));

            foreach (var p in res)
            {
                p.TransformBy(scale);
                p.TransformBy(trans);
            }

            return res;
        }
    }
}
