/*
 * DstvContour holds an ordered list of DSTV points on one part plane, together with a depth, an
 * outline/inline flag and a flange-radius direction flag, and turns them into machining data.
 * GetChamfers walks consecutive point pairs and builds a path for each chamfered edge with
 * DstvHelper.GetPath. It orients that path against the whole contour's winding and sorts the
 * point's widths and heights into V, Y, X or K chamfers. GetGeometry3D builds the full contour
 * path and extrudes it against the plane normal by the depth, and GetSolid wraps that result as a
 * coloured tooling solid. Every method rebuilds its paths from the current points, so Points,
 * Plane and Depth must be set before calling them.
 */
using System;
using System.Collections.Generic;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using Segment3D = ValvoNia.Cad.Geometry.Geometry3D.Segment3D;


namespace ValvoNia.Cad.Dstv.Graphics
{
    class DstvContour
    {
        #region Properties

        /// <summary>
        /// Chooses the plane DstvHelper maps the points onto and the reference plane for the
        /// winding test; BackWeb also triggers an extra path reversal and forces chamfers to be
        /// flagged as outline.
        /// </summary>
        PartPlane plane;

        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        /// <summary>
        /// Order matters: GetChamfers reads each point's chamfer against the edge to the next
        /// point, so the last point's chamfer is never read and there is no wrap-around edge from
        /// last to first.
        /// </summary>
        List<DstvPoint> points;

        public List<DstvPoint> Points
        {
            get { return points; }
            set { points = value; }
        }

        /// <summary>
        /// Used as the extrusion length in GetGeometry3D and as the reference thickness when
        /// GetChamfers converts bottom-side Y heights.
        /// </summary>
        double depth;

        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        /// <summary>
        /// Defaults to true; selects ContourOutline or ContourInline geometry and the matching
        /// tooling subtype, and is copied onto each chamfer.
        /// </summary>
        bool isOutline;

        public bool IsOutline
        {
            get { return isOutline; }
            set { isOutline = value; }
        }

        /// <summary>
        /// Passed to every DstvHelper.GetPath call; the parameterless constructor does not set it,
        /// so it stays false there.
        /// </summary>
        bool topFlangeClockwiseRadius;

        public bool TopFlangeClockwiseRadius
        {
            get { return topFlangeClockwiseRadius; }
            set { topFlangeClockwiseRadius = value; }
        }

        /// <summary>
        /// Only affects the display colour chosen in GetSolid.
        /// </summary>
        bool isDefault;

        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }


        #endregion

        #region Constructeurs

        /// <summary>
        /// Defaults are an Unknown plane, an empty point list, zero depth, outline and not default.
        /// </summary>
        internal DstvContour()
        {
            this.plane = ValvoNia.Cad.Cam3D.PartPlane.Unknown;
            this.points = new List<DstvPoint>();
            this.depth = 0;
            this.isOutline = true;
            this.isDefault = false;
        }

        internal DstvContour(PartPlane plane, bool isOutline, double depth, bool topFlangeClockwiseRadius) : this()
        {
            this.plane = plane;
            this.isOutline = isOutline;
            this.depth = depth;
            this.topFlangeClockwiseRadius = topFlangeClockwiseRadius;
        }

        /// <summary>
        /// Builds a new list of new DstvPoint objects from each source point's Point, Radius and
        /// Chamfer, so later adds or removes on the caller's list do not change this contour.
        /// </summary>
        internal DstvContour(PartPlane plane, bool isOutline, double depth, bool topFlangeClockwiseRadius, List<DstvPoint> points) : this(plane, isOutline, depth, topFlangeClockwiseRadius)
        {
            this.points = new List<DstvPoint>();
            foreach (DstvPoint p in points)
            {
                this.points.Add(new DstvPoint(p.Point, p.Radius, p.Chamfer));
            }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Resolution des chanfreins
        /// </summary>
        /// <returns>Liste des chanfreins pour le contour</returns>
        public List<DstvChamfer> GetChamfers()
        {
            // Fewer than three points returns null rather than an empty list; with three or more
            // the returned list can still be empty.
            if (this.points != null && this.points.Count >= 3)
            {
                List<DstvChamfer> list = new List<DstvChamfer>();
                DstvChamfer c = null;

                for (int i = 0; i < this.points.Count - 1; i++)
                {
                    DstvPoint p1 = this.points[i];

                    if (p1.Chamfer != null)
                    {
                        // Both widths zero means the point carries no chamfer.
                        if (p1.Chamfer.W1 != 0 || p1.Chamfer.W2 != 0)
                        {
                            DstvPoint p2 = this.points[i + 1];
                            // Path for this single edge only; an arc edge can yield several
                            // curves, each of which later gets its own chamfer.
                            Path3D path = DstvHelper.GetPath(new List<DstvPoint> { p1, p2 }, this.plane, this.topFlangeClockwiseRadius);
                            if (path != null && path.Curves != null && path.Curves.Count > 0)
                            {
                                // Processing goes on only when the start point has a radius of at
                                // least 0.0001 in absolute value or the edge path has several
                                // curves; a single-curve edge below that radius produces no
                                // chamfer.
                                if (Math.Abs(p1.Radius) >= 0.0001 || path.IsMultiCurve)
                                {
                                    // The whole contour path is rebuilt for every qualifying edge
                                    // and is used only to read its winding; an invalid contour at
                                    // 1e-06 skips the edge.
                                    Path3D contourPath = DstvHelper.GetPath(this.points, this.plane, this.topFlangeClockwiseRadius);
                                    if (contourPath.IsValid(1e-06))
                                    {
                                        // When IsTrigo is false for the contour in the plane given
                                        // by Cam3DHelper.GetPlane, the edge path is reversed.
                                        if (!contourPath.IsTrigo(Cam3DHelper.GetPlane(this.plane)))
                                        {
                                            path.SwitchOrientation();
                                        }
                                        // BackWeb adds a second reversal, so there a contour with
                                        // IsTrigo true ends with a reversed edge and one with
                                        // IsTrigo false ends in its original direction.
                                        if (this.plane == PartPlane.BackWeb)
                                        {
                                            path.SwitchOrientation();
                                        }

                                        PartChamferSide side = PartChamferSide.None;
                                        PartChamferType type = PartChamferType.Unknown;
                                        double w = 0;
                                        double w1 = 0;
                                        double y = 0;
                                        double y1 = 0;

                                        // Single-sided V chamfer: one width is nonzero with zero
                                        // height, and the other side has zero width or zero
                                        // height. A positive width means Top and a negative one
                                        // Bottom, with w taken as absolute; for example, W1 = -5,
                                        // Y1 = 0, W2 = 0 gives V Bottom with w = 5. W1 is tested
                                        // before W2.
                                        if (p1.Chamfer.W1 > 0 && p1.Chamfer.Y1 == 0 && (p1.Chamfer.W2 == 0 || (p1.Chamfer.W2 != 0 && p1.Chamfer.Y2 == 0)))
                                        {
                                            type = ValvoNia.Cad.Cam3D.PartChamferType.V;
                                            side = ValvoNia.Cad.Cam3D.PartChamferSide.Top;
                                            w = p1.Chamfer.W1;
                                        }
                                        else if (p1.Chamfer.W1 < 0 && p1.Chamfer.Y1 == 0 && (p1.Chamfer.W2 == 0 || (p1.Chamfer.W2 != 0 && p1.Chamfer.Y2 == 0)))
                                        {
                                            type = ValvoNia.Cad.Cam3D.PartChamferType.V;
                                            side = ValvoNia.Cad.Cam3D.PartChamferSide.Bottom;
                                            w = Math.Abs(p1.Chamfer.W1);
                                        }
                                        else if (p1.Chamfer.W2 > 0 && p1.Chamfer.Y2 == 0 && (p1.Chamfer.W1 == 0 || (p1.Chamfer.W1 != 0 && p1.Chamfer.Y1 == 0)))
                                        {
                                            type = ValvoNia.Cad.Cam3D.PartChamferType.V;
                                            side = ValvoNia.Cad.Cam3D.PartChamferSide.Top;
                                            w = p1.Chamfer.W2;
                                        }
                                        else if (p1.Chamfer.W2 < 0 && p1.Chamfer.Y2 == 0 && (p1.Chamfer.W1 == 0 || (p1.Chamfer.W1 != 0 && p1.Chamfer.Y1 == 0)))
                                        {
                                            type = ValvoNia.Cad.Cam3D.PartChamferType.V;
                                            side = ValvoNia.Cad.Cam3D.PartChamferSide.Bottom;
                                            w = Math.Abs(p1.Chamfer.W2);
                                        }

                                        // This second chain runs after the first and can overwrite
                                        // its result. For example, with depth 10 and W1 = 3, W2 =
                                        // -4, Y1 = Y2 = 0, the first chain gives V Top, but the
                                        // last branch below turns it into X with w = 3, w1 = 4, y1
                                        // = 0.
                                        if (p1.Chamfer.W1 > 0 && p1.Chamfer.Y1 > 0 && (p1.Chamfer.W2 == 0 || (p1.Chamfer.W2 != 0 && p1.Chamfer.Y2 == 0)))
                                        {
                                            type = ValvoNia.Cad.Cam3D.PartChamferType.Y;
                                            side = ValvoNia.Cad.Cam3D.PartChamferSide.Top;
                                            w = p1.Chamfer.W1;
                                            y = p1.Chamfer.Y1;
                                        }
                                        else if (p1.Chamfer.W1 < 0 && p1.Chamfer.Y1 > 0 && (p1.Chamfer.W2 == 0 || (p1.Chamfer.W2 != 0 && p1.Chamfer.Y2 == 0)))
                                        {
                                            type = ValvoNia.Cad.Cam3D.PartChamferType.Y;
                                            side = ValvoNia.Cad.Cam3D.PartChamferSide.Bottom;
                                            w = Math.Abs(p1.Chamfer.W1);
                                            if(p1.Chamfer.Y1 < this.depth)
                                            {
                                                y = this.depth - p1.Chamfer.Y1;
                                            }
                                            else
                                            {
                                                type = ValvoNia.Cad.Cam3D.PartChamferType.V;
                                                y = 0;
                                            }
                                        }
                                        else if (p1.Chamfer.W2 > 0 && p1.Chamfer.Y2 > 0 && (p1.Chamfer.W1 == 0 || (p1.Chamfer.W1 != 0 && p1.Chamfer.Y1 == 0)))
                                        {
                                            type = ValvoNia.Cad.Cam3D.PartChamferType.Y;
                                            side = ValvoNia.Cad.Cam3D.PartChamferSide.Top;
                                            w = p1.Chamfer.W2;
                                            y = p1.Chamfer.Y2;
                                        }
                                        else if (p1.Chamfer.W2 < 0 && p1.Chamfer.Y2 > 0 && (p1.Chamfer.W1 == 0 || (p1.Chamfer.W1 != 0 && p1.Chamfer.Y1 == 0)))
                                        {
                                            type = ValvoNia.Cad.Cam3D.PartChamferType.Y;
                                            side = ValvoNia.Cad.Cam3D.PartChamferSide.Bottom;
                                            w = Math.Abs(p1.Chamfer.W2);
                                            if (p1.Chamfer.Y2 < this.depth)
                                            {
                                                y = this.depth - p1.Chamfer.Y2;
                                            }
                                            else
                                            {
                                                type = ValvoNia.Cad.Cam3D.PartChamferType.V;
                                                y = 0;
                                            }
                                        }
                                        else if (p1.Chamfer.W1 != 0 && p1.Chamfer.W2 != 0 && p1.Chamfer.Y1 != this.depth && p1.Chamfer.Y2 != this.depth)
                                        {
                                            if (p1.Chamfer.Y1 == p1.Chamfer.Y2)
                                            {
                                                type = ValvoNia.Cad.Cam3D.PartChamferType.X;
                                                side = ValvoNia.Cad.Cam3D.PartChamferSide.None;
                                                y1 = p1.Chamfer.Y1;
                                                // w takes the positive width when W1 > 0 and W2 < 0;
                                                // in every other sign combination w is the absolute
                                                // value of W2 and w1 the absolute value of W1.
                                                if (p1.Chamfer.W1 > 0 && p1.Chamfer.W2 < 0)
                                                {
                                                    w = p1.Chamfer.W1;
                                                    w1 = Math.Abs(p1.Chamfer.W2);
                                                }
                                                else
                                                {
                                                    w = Math.Abs(p1.Chamfer.W2);
                                                    w1 = Math.Abs(p1.Chamfer.W1);
                                                }
                                            }
                                            else if (p1.Chamfer.Y1 < p1.Chamfer.Y2)
                                            {
                                                type = ValvoNia.Cad.Cam3D.PartChamferType.K;
                                                side = ValvoNia.Cad.Cam3D.PartChamferSide.None;
                                                w = Math.Abs(p1.Chamfer.W2);
                                                w1 = Math.Abs(p1.Chamfer.W1);
                                                y = p1.Chamfer.Y2 - p1.Chamfer.Y1;
                                                y1 = p1.Chamfer.Y1;
                                            }
                                            else
                                            {
                                                type = ValvoNia.Cad.Cam3D.PartChamferType.K;
                                                side = ValvoNia.Cad.Cam3D.PartChamferSide.None;
                                                w = Math.Abs(p1.Chamfer.W1);
                                                w1 = Math.Abs(p1.Chamfer.W2);
                                                y = p1.Chamfer.Y1 - p1.Chamfer.Y2;
                                                y1 = p1.Chamfer.Y2;
                                            }
                                        }

                                        // Unknown means no pattern matched, for example W1 = 3, Y1
                                        // = -1, W2 = 0, and the edge then adds nothing.
                                        if (type != PartChamferType.Unknown)
                                        {
                                            // Every curve of the edge path gets its own chamfer
                                            // with identical type, widths and heights.
                                            foreach (ICurve3D c3d in path.Curves)
                                            {
                                                c = new DstvChamfer(type, side, w, w1, y, y1);
                                                c.IsOutline = this.IsOutline;
                                                // On BackWeb, chamfers are always flagged as
                                                // outline, even for an inline contour.
                                                if (this.plane == PartPlane.BackWeb)
                                                {
                                                    if (this.IsOutline == false)
                                                    {
                                                        c.IsOutline = true;
                                                    }
                                                }
                                                c.Depth = this.depth;
                                                c.Plane = this.plane;
                                                c.Curve = c3d;

                                                list.Add(c);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Retourne les données 3D
        /// </summary>
        /// <returns>PartSolid3D</returns>
        public PartSolid3D GetGeometry3D()
        {
            // A null or empty point list returns null, and so does a contour path that fails
            // IsValid at 1e-06; callers must check for null.
            if (this.points != null && this.points.Count > 0)
            {
                PartSolid3D item = null;
                if (this.isOutline)
                {
                    item = new PartSolid3D(GeometryType.ContourOutline);
                }
                else
                {
                    item = new PartSolid3D(GeometryType.ContourInline);
                }
                Path3D path = null;
                Vector3D extrusion = null;
                // The GetPath result is used directly without a null check.
                path = DstvHelper.GetPath(this.points, this.plane, this.topFlangeClockwiseRadius);
                if (path.IsValid(1e-06))
                {
                    // The direction is opposite the plane normal, and the vector's own length is
                    // multiplied by depth, so a unit normal gives an extrusion exactly depth long.
                    extrusion = -1d * DstvHelper.GetPlaneNormal(this.plane);
                    extrusion.Length = extrusion.Length * this.depth;
                    item.Solid.Extrusion = new Path3D((Segment3D)extrusion, true);
                    item.Solid.Face = new Face3D(path);
                    // The rounding is applied to the path already stored on the solid.
                    item.Solid.Extrusion.Round(0.01);
                    return item;
                }
            }
            return null;
        }

        public SolidData GetSolid()
        {
            // Any null from GetGeometry3D, whether from empty points or an invalid path, is passed
            // on as null.
            PartSolid3D s = GetGeometry3D();
            if (s != null)
            {
                SolidData item = new SolidData();
                item.Solid = new ExtrudedSolid(s.Solid);
                // The subtype follows the outline flag, just as the geometry type does in
                // GetGeometry3D.
                item.ElementData.Type = ElementType.Tooling;
                if (this.isOutline)
                {
                    item.ElementData.Subtype = ElementSubtype.OutlineContourTooling;
                }
                else
                {
                    item.ElementData.Subtype = ElementSubtype.InlineContourTooling;
                }
                item.ElementData.Precision = PrecisionType.None;
                // Gray is the default colour, and a default contour overrides it with light green.
                item.ElementData.Color = System.Drawing.Color.Gray;
                if (this.isDefault)
                {
                    item.ElementData.Color = System.Drawing.Color.LightGreen;
                }
                return item;
            }
            return null;
        }

        #endregion
    }
}
