using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Draws the leader from the reference line end to the arrow point, plus two 3-unit tick marks
    /// at the point.
    /// </summary>
    internal abstract class ArrowLineDrafter : ElementDrafter
    {
        internal Point2D Point => this.point;
        private Point2D point;

        internal ArrowLineDrafter(WeldingSymbolManager manager) : base(manager, ElementType.Path) => this.point = null;

        /// <summary>
        /// A null point or the current point is ignored, so setting the same point again does not
        /// recompute.
        /// </summary>
        internal void SetPoint(Point2D point)
        {
            if (this.point != point && point is not null)
            {
                this.point = point;
                this.Compute();
            }
        }

        /// <summary>
        /// Nothing is drawn until SetPoint has given a point.
        /// </summary>
        internal override protected bool Analyze() => this.point != null;

        /// <summary>
        /// For a left arrow the width is measured from X=0; for a right arrow it is measured from
        /// the right edge of the symbol box. For example, a point X of 10 with Max.X of 40 gives a
        /// width of 30.
        /// </summary>
        internal override protected double GetWidth() =>

            Enabled ?

                Manager.Location switch
                {
                    ArrowLocation.Left => Math.Abs(this.point.X),

                    ArrowLocation.Right => Manager.Symbol.Bbox is BoundingBox2D bbox ? Math.Abs(bbox.Max.X - this.point.X) : 0,

                    _ => 0
                } :

                0;

        internal override protected double GetHeight() =>

            Enabled ?

                Manager.Location is ArrowLocation.Right && Manager.Symbol.Bbox is BoundingBox2D bbox ?

                    Math.Abs(bbox.Max.Y - this.point.Y) :

                    Math.Abs(this.point.Y) :

                0;

        internal override protected BoundingBox2D GetBoundingBox()
        {
            BoundingBox2D bbox = default;
            ArrowLocation loc = default;

            // A zero height, meaning a point level with the height origin (the reference line axis,
            // or the symbol top edge on the right), gives no box even when the width is not zero.
            if (Enabled && height > 0)
            {
                bbox = new BoundingBox2D(new(0, 0), new(this.width, this.height));

                loc = Manager.Location;

                if (loc is ArrowLocation.Left)
                {
                    /*
                    If the arrow is on the left, OX shall be:
                    - 0 if the point is towards up and right or down and right,
                    - -width if the point is towards up and left or down and left.
                    */
                    if (this.point.X < 0)
                    {
                        bbox.TransformBy(new Translation2D(new Vector2D(-this.width, 0)));
                    }

                    /*
                    If the arrow is on the left, OY shall be:
                    - 0 if the point is towards up and right or up and left,
                    - -height if the point is towards down and right or down and left.
                    */
                    if (this.point.Y < 0)
                    {
                        bbox.TransformBy(new Translation2D(new Vector2D(0, -this.height)));
                    }
                }
                else if (loc is ArrowLocation.Right)
                {
                    if (Manager.Symbol.Bbox is not null)
                    {
                        // The box starts at the top-right corner of the whole symbol box, and the
                        // sign checks below then flip it toward the point.
                        bbox.TransformBy(new Translation2D(new Vector2D(Manager.Symbol.Bbox.Xmax, Manager.Symbol.Bbox.Ymax)));

                        /*
                        If the arrow is on the right, OX shall be:
                        - original value of the bbox OX of the whole crossbar, if the point is towards up and right or down
                            and right,
                        - -width if the point is towards up and left or down and left.
                        */
                        if (this.point.X < Manager.Symbol.Bbox.Max.X)
                        {
                            bbox.TransformBy(new Translation2D(new Vector2D(-this.width, 0)));
                        }

                        /*
                        If the arrow is on the right, OY shall be:
                        - original value of the bbox OY of the whole crossbar, if the point is towards up and right or up and
                            left,
                        - -height if the point is towards down and right or down and left.
                        */
                        if (this.point.Y < Manager.Symbol.Bbox.Max.Y)
                        {
                            bbox.TransformBy(new Translation2D(new Vector2D(0, -this.height)));
                        }
                    }
                }
            }

            return bbox!;
        }

        internal override protected List<Path2D> GetPathsCurves()
        {
            Segment2D helper1 = default,
                helper2 = default;

            return this.Enabled ?

                Bbox is not null ?

                    get(Manager) :

                    null :

                null;

            List<Path2D> get(WeldingSymbolManager mgr)
            {
                List<Path2D> res = new();

                if (mgr.Symbol.Bbox is not null && mgr.Symbol.ReferenceLine is not null && mgr.Symbol.ReferenceLine.Bbox is not null)
                {
                    Segment2D main = null;

                    switch (mgr.Location)
                    {
                        case ArrowLocation.Left:
                            main = new Segment2D(new(mgr.Symbol.ReferenceLine.Bbox.Min.X, 0), this.point);
                            break;

                        case ArrowLocation.Right:
                            main = new Segment2D(new Point2D(mgr.Symbol.ReferenceLine.Bbox.Max.X, 0), this.point);
                            break;
                    }

                    Path2D path = new Path2D();

                    // Each tick runs back 3 units against the leader's direction, so it always
                    // points toward the reference line; with a main direction X of +1 it starts at
                    // point.X-3.
                    helper1 = new Segment2D(new Point2D(this.point.X - Utility.Sign(3, main.Direction.X),
                        this.point.Y), this.point);
                    path.Curves.Add(helper1);

                    helper2 = new Segment2D(this.point,
                        (Point2D)new Point3D(this.point.X, this.point.Y - Utility.Sign(3, main.Direction.Y)));
                    path.Curves.Add(helper2);

                    res.Add(path);
                    // The order of the result is ticks first, then the leader.
                    res.Add(new Path2D(main, /*closed:*/false));
                }

                return res;
            }
        }
    }
}
