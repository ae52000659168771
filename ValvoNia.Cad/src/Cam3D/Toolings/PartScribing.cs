/*
 * Models a scribing tooling: a marking line on one part plane, stored as a 3D path with a depth
 * and process settings. The geometry methods turn the path into models: a triangular cross-section
 * swept along the path, an arrowhead at the path's end that shows its direction, and versions of
 * these bent to fit a deformed part. Solid builders wrap the undeformed or deformed sections into
 * swept (high precision) or planar (low precision) solids for display. Split reshapes the path in
 * place so that no curve spans too wide an X range. Check reports plane and geometry problems
 * before machining.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;


namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// The debugger view shows the id, the item type, the curve count, the tooling type and the
    /// plane, so scribings can be told apart while stepping through code.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Plane={this.Plane}]")]
    public sealed class PartScribing : PartTooling, IEquatable<PartScribing>
    {
        #region attributes

        /// <summary>
        /// The scribing line itself. Every geometry builder uses it directly or as a clone, and
        /// Split replaces its curve list.
        /// </summary>
        private Path3D path;
        /// <summary>
        /// Depth of the cut below the plane. Get3DGeometries treats 0 as 1 only in a local copy.
        /// GetGeometries3D writes 1 back into this field when it finds 0.
        /// </summary>
        private double depth;
        /// <summary>
        /// Part plane the path lies on. Unknown disables every geometry builder here, and Check
        /// flags Unknown, FrontSection and BackSection.
        /// </summary>
        private PartPlane plane;
        private PartScribingProcess process;
        private PartScribingType type;
        private PartScribingProcessQuality quality;
        private PartScribingReference reference;
        private string toolDescription;

        public Path3D Path { get => path; set => path = value; }
        public double Depth { get => depth; set => depth = value; }
        public override PartPlane Plane { get => plane; set => plane = value; }
        public PartScribingProcess Process { get => process; set => process = value; }
        public PartScribingType Type { get => type; set => type = value; }
        public PartScribingProcessQuality ProcessQuality { get => quality; set => quality = value; }
        /// <summary>
        /// Alias of Path for base-class code, so both properties read and write the same field.
        /// </summary>
        public override Path3D Path3D { get => Path; set => Path = value; }
        public PartScribingReference Reference { get => reference; set => reference = value; }
        public string ToolDescription { get => toolDescription; set => toolDescription = value; }

        #endregion

        #region constructors

        /// <summary>
        /// Fills every field with a neutral value: an empty path, zero depth, an Unknown plane and
        /// Undefined or Default enums. A scribing built this way yields no geometry until a plane
        /// and curves are set.
        /// </summary>
        public PartScribing() : base(ToolingType.Scribing)
        {
            this.itemType = ItemType.PartScribing;
            this.path = new Path3D();
            this.depth = 0;
            this.plane = PartPlane.Unknown;
            this.process = PartScribingProcess.Undefined;
            this.type = PartScribingType.Undefined;
            this.quality = PartScribingProcessQuality.Default;
            this.reference = PartScribingReference.Undefined;
            this.toolDescription = string.Empty;
        }

        public PartScribing(PartPlane plane) : this()
        {
            this.plane = plane;
        }

        /// <summary>
        /// Chains through the plane constructor, which runs the default constructor first, so every
        /// other field still gets its default.
        /// </summary>
        public PartScribing(PartPlane plane, Path3D path) : this(plane)
        {
            this.path = path;
        }

        /// <summary>
        /// Chains to base(clone) rather than this(), so the defaults of the default constructor are
        /// not applied. If the source has a null path or description, the copy's field stays null
        /// rather than becoming an empty path or string.
        /// </summary>
        public PartScribing(PartScribing clone) : base(clone)
        {
            this.plane = clone.Plane;
            this.depth = clone.Depth;
            this.process = clone.Process;
            this.type = clone.Type;
            this.quality = clone.ProcessQuality;
            this.reference = clone.Reference;
            if (clone.Path != null)
                this.path = (Path3D)clone.Path.Clone();
            if (clone.ToolDescription != null)
                this.toolDescription = (string)clone.ToolDescription.Clone();
        }

        public override object Clone()
        {
            return new PartScribing(this);
        }

        #endregion

        #region operators

        /// <summary>
        /// Two nulls are equal, and one null against a non-null is unequal. Otherwise the
        /// scribing-specific values are compared: plane, depth, path, process, type, quality,
        /// reference and tool description. Base state such as id and status is not part of the
        /// comparison.
        /// </summary>
        public static bool operator ==(PartScribing left, PartScribing right)
        {
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;
            if (left.Plane == right.Plane && left.Depth == right.Depth && left.Path == right.Path && left.Process == right.Process && left.Type == right.Type &&
                left.quality == right.quality && left.Reference == right.Reference && left.ToolDescription == right.ToolDescription)
                return true;
            return false;
        }

        public static bool operator !=(PartScribing left, PartScribing right)
        {
            return !(left == right);
        }

        #endregion

        #region equalities

        public bool Equals(PartScribing other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Any object that is not a PartScribing, including null, gives false before the
            // operator is reached.
            return other is PartScribing && this == (PartScribing)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region geometry

        /// <summary>
        /// Builds the undeformed section solid. It returns an empty list, not null, whenever the
        /// profile is null or Unknown, the path is empty, the depth is negative or the plane is
        /// Unknown. When no profile item is passed, it is looked up through the owning part.
        /// </summary>
        protected override List<PartSolid3D> Get3DGeometries(double precision = 1e-06, ProfileItem profileItem = null)
        {
            List<PartSolid3D> p = new List<PartSolid3D>();
            if (profileItem == null)       
            {
                var part = GetPart();
                if (part != null)
                    profileItem = part.GetProfileItem();
            }
            var profile = profileItem.GetProfile();
            if (profile != null)
            {
                if (profile.Type != SectionType.Unknown)
                {
                    // Zero depth is treated as a depth of 1 in this local copy, and the field
                    // keeps 0. A negative depth stays negative and fails the d > 0 test below, so
                    // no solid is produced.
                    var d = depth;
                    if (d == 0)
                        d = 1;
                    if (path != null && path.Curves != null && path.Curves.Count > 0 && d > 0)
                    {
                        if (plane != PartPlane.Unknown)
                        {
                            PlanarSurface planeS = Cam3DHelper.GetPlane(plane);
                            planeS.UpdateCS();
                            Vector3D n = Vector3D.AxisZ;
                            // The section is a closed triangle: a top edge of fixed width 1 along
                            // the plane's X axis, from -0.5 to +0.5, and an apex d below along
                            // global Z. For depth 0, d is 1, so the corners are (0.5,0,0),
                            // (0,0,-1) and (-0.5,0,0).
                            Path3D outline = new Path3D()
                            {
                                Curves =
                                {
                                    new Segment3D (0.5 * planeS.CS.AxisX, -1 * n * d),
                                    new Segment3D (-1 * n * d, -0.5 * planeS.CS.AxisX),
                                    new Segment3D (-0.5 * planeS.CS.AxisX, 0.5* planeS.CS.AxisX)
                                }
                            };
                            // The outline and the extrusion path are rounded to the same precision
                            // before they form the solid.
                            outline.Round(precision);
                            Face3D f = new Face3D(outline);
                            PartSolid3D solidData = new PartSolid3D(GeometryType.Scribing);
                            solidData.Id = id;
                            solidData.Solid.Face = f;
                            // The solid gets its own rounded copy of the path, so rounding does
                            // not alter the tooling's stored path.
                            Path3D extrusion = (Path3D)path.Clone();
                            extrusion.Round(precision);
                            solidData.Solid.Extrusion = extrusion;
                            solidData.Solid.Plane = planeS;
                            // A solid whose extrusion path is degenerate after rounding is
                            // dropped, and the list stays empty.
                            if (!solidData.Solid.Extrusion.IsDegenerated())
                            {
                                p.Add(solidData);
                            }
                        }
                    }
                }
            }

            return p;
        }

        /// <summary>
        /// Builds solids for a deformed part. Each undeformed section path is cut against every
        /// face of the deformed state, and each piece is mapped by that face's transformation. A
        /// part that is missing, not deformed or without a valid deformation gives an empty list.
        /// One scribing can yield several solids, one per face that its path crosses.
        /// </summary>
        protected override List<PartSolid3D> GetDeformed3DGeometries(double precision = 1e-06, ProfileItem profileItem = null)
        {
            List<PartSolid3D> r = new List<PartSolid3D>();
            var part = GetPart();
            if (part != null)
            {
                if (part.IsDeformed())
                {
                    if (part.HasValidDeformation())
                    {
                        var undefG = Get3DGeometries(precision, profileItem);
                        if (undefG != null && undefG.Count > 0)
                        {
                            var faces = part.GetDeformedState().GetFaces();
                            if (faces != null && faces.Count > 0)
                            {
                                foreach (var item in undefG)
                                {
                                    if (item.Solid.Face != null)
                                    {
                                        if (item.Solid.Face.Outline != null)
                                        {
                                            // The extrusion is flattened to 2D for the overlap
                                            // test with the face outlines. The Z of its first
                                            // curve's start is kept so that the clipped piece can
                                            // be lifted back to the same height.
                                            Path2D s = item.Solid.Extrusion.ToPath2D();
                                            double d = item.Solid.Extrusion.Curves[0].StartPoint.Z;
                                            if (s != null)
                                            {
                                                if (s.Curves.Count > 0)
                                                {
                                                    for (int i = 0; i < faces.Count; i++)
                                                    {
                                                        var face = faces[i];
                                                        if (face.Outline != null)
                                                        {
                                                            if (face.Outline.Curves != null)
                                                            {
                                                                if (face.Outline.Curves.Count > 0)
                                                                {
                                                                    // An exception while handling one face is caught and
                                                                    // ignored. That face adds nothing, and the loop goes
                                                                    // on with the next face.
                                                                    try
                                                                    {
                                                                        Vector3D n = null;
                                                                        if (item.Solid.Extrusion != null)
                                                                            if (item.Solid.Extrusion.Curves != null)
                                                                            {
                                                                                var l = item.Solid.Extrusion.Length;
                                                                                n = part.GetDeformedState().GetNormal(i, true);
                                                                                if (n != null)
                                                                                {
                                                                                    n.Reverse();
                                                                                    if (this.depth > 0)
                                                                                        n *= this.depth;
                                                                                }
                                                                            }
                                                                        List<Path2D> intersectionPaths = null;
                                                                        PlanarSurface normdef = null;
                                                                        // Intersects the face outline with the flattened
                                                                        // path. The listed kinds, from Coincide to
                                                                        // PartiallyIncludeAndInside, mean the path touches
                                                                        // the face. Any other result adds nothing.
                                                                        var allBoundingPoints = Path2D.Intersection(face.Outline, s, false, out intersectionPaths);
                                                                        switch (allBoundingPoints)
                                                                        {

                                                                            case PathIntersectionType.Coincide:
                                                                            case PathIntersectionType.Inside:
                                                                            case PathIntersectionType.Intersection:
                                                                            case PathIntersectionType.PartiallyInside:
                                                                            case PathIntersectionType.Include:
                                                                            case PathIntersectionType.PartiallyInclude:
                                                                            case PathIntersectionType.PartiallyIncludeAndInside:

                                                                                // A piece is only built when the intersection
                                                                                // returns exactly one path. Zero paths, or two or
                                                                                // more separate pieces on one face, give no solid
                                                                                // for that face.
                                                                                if (intersectionPaths != null && intersectionPaths.Count == 1)
                                                                                {
                                                                                    // The clipped path is rounded to two decimals and
                                                                                    // then lifted to 3D at the remembered height d.
                                                                                    intersectionPaths[0].Round(2);
                                                                                    Path3D extrusion = intersectionPaths[0].ToPath3D(d);
                                                                                    Transformation3D transformation = part.GetDeformedState().GetTransformation(i);
                                                                                    if (transformation != null)
                                                                                    {
                                                                                        // Face transformations are applied about a pivot at
                                                                                        // the minimum X of face 0's bounding box. The path
                                                                                        // is shifted by -e, transformed and shifted back by
                                                                                        // e, so a face with pivot X 100 rotates about x =
                                                                                        // 100, not the origin.
                                                                                        Vector3D e = new Vector3D(part.GetDeformedState().GetFace(0).Outline.BoundingBox.Min.X, 0, 0);
                                                                                        extrusion.Translate(-1 * e);
                                                                                        extrusion.TransformBy(transformation);
                                                                                        extrusion.Translate(e);
                                                                                        PlanarSurface planeDef = Cam3DHelper.GetPlane(plane);
                                                                                        // The scribing plane's normal is turned into a
                                                                                        // one-segment path and moved with the same shift,
                                                                                        // transform and shift. The resulting vector, placed
                                                                                        // at the undeformed plane point, becomes the new
                                                                                        // plane of the piece.
                                                                                        Path3D normalPath = new Path3D((Segment3D)planeDef.Normal, true);
                                                                                        normalPath.Translate(-1 * e);
                                                                                        normalPath.TransformBy(transformation);
                                                                                        normalPath.Translate(e);

                                                                                        normdef = new PlanarSurface(planeDef.Point, normalPath.ToVector());
                                                                                    }
                                                                                    // The piece keeps the undeformed section face,
                                                                                    // geometry type and id. Only its extrusion path and
                                                                                    // plane follow the deformation.
                                                                                    PartSolid3D solidData = new PartSolid3D(item.Type);
                                                                                    solidData.Solid.Extrusion = (Path3D)extrusion.Clone();
                                                                                    solidData.Solid.Face = (Face3D)item.Solid.Face.Clone();
                                                                                    solidData.Id = item.Id;
                                                                                    // When the face has no transformation, the solid
                                                                                    // keeps the plane of the original scribing.
                                                                                    solidData.Solid.Plane = normdef ?? item.Solid.Plane;
                                                                                    r.Add(solidData);

                                                                                }
                                                                                break;

                                                                        }
                                                                    }
                                                                    catch
                                                                    {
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
                            }
                        }
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// Returns the auxiliary display shapes of this scribing, which is at most the direction
        /// arrowhead. An empty path gives an empty list, not null.
        /// </summary>
        public List<Tuple<GeometryType, Path3D>> GetOptionsGeometries()
        {
            List<Tuple<GeometryType, Path3D>> p = new List<Tuple<GeometryType, Path3D>>();
            if (path != null)
            {
                if (path.Curves != null)
                {
                    if (path.Curves.Count > 0)
                    {
                        Tuple<GeometryType, Path3D> dirGeometry = null;

                        dirGeometry = GetDirectionGeometry();
                        if (dirGeometry != null)
                        {
                            p.Add(dirGeometry);
                        }
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Draws an arrowhead at the path's end as two arms of length 5, each turned 30 degrees
        /// about the plane normal from the reversed end direction. For a path that ends at (10,0,0)
        /// heading along +X with normal Z, the arm tips lie at about (5.67,±2.5,0). The result runs
        /// tip, end point, tip. If the end points or directions cannot be found, the result is
        /// null.
        /// </summary>
        public Tuple<GeometryType, Path3D> GetDirectionGeometry()
        {
            // The arrowhead's half-angle and arm length are fixed values in model units,
            // independent of the path length or the depth.
            double angle = Utility.DegreesToRadians(30);
            double f = 5;

            Point3D firstPoint, lastPoint; Vector3D firstD, lastD;
            this.path.GetExtremumPointsAndDirections(out firstPoint, out firstD, out lastPoint, out lastD);
            if (firstPoint != null && lastPoint != null && firstD != null && lastD != null)
            {
                var n = Cam3DHelper.GetNormal(plane);
                Path3D dirPath = new Path3D();
                Point3D pt1 = lastPoint.Clone() as Point3D;
                Vector3D v = lastD.Clone() as Vector3D;
                v.Normalize();
                v.Reverse();
                v *= f;
                v.TransformBy(new Rotation3D(n, angle, lastPoint).Matrix);
                pt1.TransformBy(new Translation3D(v).Matrix);
                Point3D pt2 = lastPoint.Clone() as Point3D;
                v = lastD.Clone() as Vector3D;
                v.Normalize();
                v.Reverse();
                v *= f;
                v.TransformBy(new Rotation3D(n, -angle, lastPoint).Matrix);
                pt2.TransformBy(new Translation3D(v).Matrix);
                dirPath.Curves.Add(new Segment3D(pt1, lastPoint));
                dirPath.Curves.Add(new Segment3D(lastPoint, pt2));
                return new Tuple<GeometryType, Path3D>(GeometryType.ScribingDirection, dirPath);
            }
            return null;
        }

        /// <summary>
        /// The result is null when the path is null or empty. It is an empty dictionary when the
        /// arrowhead cannot be built, and otherwise it holds a single ScribingDirection entry.
        /// </summary>
        public Dictionary<GeometryType, Path2D> GetScribingOptionsGeometriesPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            Dictionary<GeometryType, Path2D> p = null;
            if (path != null)
            {
                if (path.Curves != null)
                {
                    if (path.Curves.Count > 0)
                    {
                        p = new Dictionary<GeometryType, Path2D>();

                        Path2D dirGeometry = null;

                        dirGeometry = GetDirectionGeometryPlane2D(useTransformations, reverseNegativeView);
                        if (dirGeometry != null)
                        {
                            p.Add(GeometryType.ScribingDirection, (Path2D)dirGeometry.Clone());
                        }
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Projects the 3D arrowhead into the plane's 2D view, using the base projection with the
        /// given transformation and view-flip flags. If there is no arrowhead, the result is null.
        /// </summary>
        public Path2D GetDirectionGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            var dir = GetDirectionGeometry();
            Path3D path = dir?.Item2;
            Path2D p = null;
            if (path != null)
            {
                p = GetGeometryPlane2D(useTransformations, reverseNegativeView, (Path3D)path.Clone());

            }
            return p;
        }

        /// <summary>
        /// Splits each curve whose X extent exceeds deltaXMax (plus 0.1) at a Y-Z plane placed
        /// deltaXMax along X from its start, in the direction the curve runs. The second half is
        /// inserted right after, and the loop then reaches it, so long curves are cut into a chain.
        /// A segment from x 0 to 250 with deltaXMax 100 becomes 0-100, 100-200 and 200-250.
        /// </summary>
        public void Split(double deltaXMax, double minCurveLength)
        {
            Path3D p = path.Clone() as Path3D;
            for (int i = 0; i < p.Curves.Count; i++)
            {
                double r = deltaXMax;
                // If the remaining piece would be shorter than minCurveLength, the split point is
                // moved back by minCurveLength and tried once more. With minCurveLength 60, a
                // 100-250 segment is cut at 140, not at 200. If the second try is also short, the
                // loop ends with both halves set and that split is still used.
                int attempts = 2;
                ICurve3D c = null;
                ICurve3D d = null;
                while (attempts > 0)
                {
                    c = null;
                    d = null;
                    ICurve3D curve = p.Curves[i];
                    // The split distance r is restarted from deltaXMax for every curve, so a
                    // shortened retry does not carry over to the next curve.
                    if (Math.Abs(curve.BoundingBox.Xmax - curve.BoundingBox.Xmin) > r + 0.1)
                    {
                        Point3D pointSplit = curve.StartPoint.Clone() as Point3D;
                        if (curve.StartPoint.X < curve.EndPoint.X)
                        {
                            pointSplit.TransformBy(new Translation3D(new Vector3D(r, 0, 0)).Matrix);
                        }
                        else
                        {
                            pointSplit.TransformBy(new Translation3D(new Vector3D(-r, 0, 0)).Matrix);
                        }
                        PlanarSurface plane = new PlanarSurface(pointSplit, Vector3D.AxisY, Vector3D.AxisZ);
                        Point3D p3d = null;
                        CurveType ct = curve.CurveType;
                        if (ct == CurveType.Segment)
                        {
                            PlanarSurface.Intersection(plane, (Segment3D)curve, out p3d);
                        }
                        else if (ct == CurveType.Arc)
                        {
                            // An arc can cross the cutting plane twice. The crossing nearer the
                            // arc's start is used, so the first piece stays within r of the start.
                            PlanarSurface.Intersection(plane, (Arc3D)curve, out Point3D p1, out Point3D p2);

                            if (p1 != null || p2 != null)
                            {
                                if (p2 != null && p2.DistanceTo(curve.StartPoint) < p1.DistanceTo(curve.StartPoint))
                                    p3d = p2;
                                else
                                    p3d = p1;
                            }
                        }
                        // When no crossing is found, c and d stay null and the curve is left
                        // whole.
                        if (p3d != null)
                        {
                            c = curve.Clone() as ICurve3D;
                            d = curve.Clone() as ICurve3D;
                            if (ct == CurveType.Segment)
                            {
                                ((Segment3D)c).EndPoint = p3d.Clone() as Point3D;
                                ((Segment3D)d).StartPoint = p3d.Clone() as Point3D;
                            }
                            else if (ct == CurveType.Arc)
                            {
                                Arc3D arc = c as Arc3D;
                                // Arcs are rebuilt from the original plane and center with new end
                                // points rather than edited in place. Segments only have one end
                                // point moved.
                                c = new Arc3D(arc.Plane, arc.Center, arc.StartPoint, p3d, 0.1);
                                d = new Arc3D(arc.Plane, arc.Center, p3d, arc.EndPoint, 0.1);
                            }
                            if (d.Length < minCurveLength)
                            {
                                attempts--;
                                r -= minCurveLength;
                                continue;
                            }
                        }
                    }
                    attempts = 0;
                }

                if (c != null && d != null)
                {
                    p.Curves[i] = c;
                    if (i == p.Curves.Count - 1)
                        p.Curves.Add(d);
                    else
                        p.Curves.Insert(i + 1, d);
                }
            }
            // The tooling's path takes the curve list of the working copy, which holds the split
            // curves.
            path.Curves = p.Curves;
        }

        public override bool HasSolidPrecision()
        {
            return true;
        }


        /// <summary>
        /// Wraps each section from the 0.01-precision geometry pass in a solid swept along its path
        /// with the section's plane, marked high precision. Toolings with status DoNotMachine still
        /// produce solids, but these are flagged virtual.
        /// </summary>
        protected override List<SolidData> GetRealSolids(bool deformed = false)
        {

            List<SolidData> r = new List<SolidData>();
            List<PartSolid3D> solids = Get3DGeometries(0.01, null, deformed);
            if (solids != null && solids.Count > 0)
            {
                foreach (var item in solids)
                {
                    SolidData d = new SolidData();
                    SweptSolid s = new SweptSolid(item.Solid);
                    d.ElementData.Type = ElementType.Tooling;
                    s.Plane = item.Solid.Plane;
                    s.Method = SweepMethod.ByPath;
                    d.ElementData.Precision = PrecisionType.High;
                    d.ElementData.Face = this.Face;
                    d.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                    d.Solid = s;
                    d.ElementData.Id = this.id;
                    d.ElementData.Subtype = ElementSubtype.ScribingTooling;
                    d.ElementData.Color = System.Drawing.Color.Yellow;
                    r.Add(d);
                }
            }
            return r;
        }
        /// <summary>
        /// Uses the same sections as the swept version but wraps each one in a planar solid marked
        /// low precision. Type, subtype, face, color and the virtual flag match, so both forms
        /// describe the same tooling.
        /// </summary>
        protected override List<SolidData> GetFastSolids(bool deformed = false)
        {
            List<SolidData> result = new List<SolidData>();
            var solids = Get3DGeometries(0.01, null, deformed);
            if (solids != null && solids.Count > 0)
            {
                foreach (var item in solids)
                {
                    SolidData r = new SolidData();
                    PlanarSolid sP = new PlanarSolid(item.Solid, true);
                    r.ElementData.Color = System.Drawing.Color.Yellow;
                    r.ElementData.Subtype = ElementSubtype.ScribingTooling;
                    r.ElementData.Type = ElementType.Tooling;
                    r.ElementData.Face = this.Face;
                    r.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                    r.Solid = sP;
                    r.ElementData.Id = this.id;
                    r.ElementData.Precision = PrecisionType.Low;
                    result.Add(r);
                }
            }
            return result;
        }
        /// <summary>
        /// The scribing models come first in the returned list and the direction arrowhead models
        /// follow. Either part can be empty without affecting the other.
        /// </summary>
        public override List<Model3D> GetGeometryModels(double precision = 1e-06, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            List<Model3D> geometries = new List<Model3D>();
            List<Model3D> cut = GetGeometries3D(precision, null, useTransformations, get2DGeometries, reverseNegativeView);
            if (cut != null && cut.Count > 0)
            {
                geometries.AddRange(cut);
            }

            List<Model3D> otherG = GetOptionsGeometries3D(precision, null, cut, useTransformations, get2DGeometries, reverseNegativeView);
            if (otherG != null && otherG.Count > 0)
            {
                geometries.AddRange(otherG);
            }

            return geometries;
        }

        /// <summary>
        /// Método usado para obter as geometrias 3D. Permite enviar um Perfil como argumento ou ignorar a mesma e o Perfil será obtido a partir do Part.
        /// </summary>
        /// <param name="precision"></param>
        /// <param name="profileItem"></param>
        /// <returns></returns>
        internal List<Model3D> GetGeometries3D(double precision = 1e-06, ProfileItem profileItem = null, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            // Besides the part lookup, the method checks the profile, plane and path in the same
            // way as the solid builder. It returns a planar curve for the line itself and a swept
            // face that carries the cut section along the path.
            List<Model3D> p = new List<Model3D>();
            Part part = null;
            if (profileItem == null)
            {
                part = GetPart();
                if (part != null)
                    profileItem = part.GetProfileItem();
            }
            var profile = profileItem.GetProfile();
            if (profile != null)
            {
                if (profile.Type != SectionType.Unknown)
                {
                    // Unlike the solid builder, a zero depth is written back into the field here,
                    // so after this call the tooling's Depth reads 1.
                    if (depth == 0)
                        depth = 1;
                    if (path != null)
                    {
                        Path3D path = this.path;
                        if (path != null && path.Curves != null && path.Curves.Count > 0)
                        {
                            if (plane != PartPlane.Unknown)
                            {
                                PlanarCurve planarScribing = new PlanarCurve(GeometryType.Scribing, this.Id, "");

                                planarScribing.Contour = (Path3D)this.path.Clone();
                                // When 2D geometry is requested, the contour is swapped for the
                                // base class's plane projection lifted back to 3D. The original
                                // clone is kept if the projection returns null.
                                if (get2DGeometries)
                                {
                                    var p2d = GetGeometryPlane2D(useTransformations, reverseNegativeView);
                                    if (p2d != null)
                                        planarScribing.Contour = p2d.ToPath3D();
                                }
                                // The curve's plane passes through the contour's midpoint and uses
                                // the normal of the part plane, so the plane follows the contour
                                // that is actually stored.
                                planarScribing.Plane = new PlanarSurface(planarScribing.Contour.MidPoint, Cam3DHelper.GetNormal(this.plane));
                                p.Add(planarScribing);

                                SweptFace solidData = new SweptFace(GeometryType.Pocketing, Id, "");
                                solidData.Rail = (Path3D)path.Clone();
                                solidData.Rail.Round(precision);
                                PlanarSurface planeS = Cam3DHelper.GetPlane(this.plane);
                                planeS.UpdateCS();
                                solidData.Plane = planeS;
                                Vector3D z = Vector3D.AxisZ;
                                Vector3D x = Vector3D.AxisX;

                                Path3D f3d = new Path3D();
                                // This section scales with depth: its top edge has width equal to
                                // depth along global X, and its apex is depth below. For depth 2
                                // the corners are (1,0,0), (0,0,-2) and (-1,0,0). The solid
                                // builder instead uses a fixed width of 1.
                                f3d.Curves.Add(new Segment3D(depth / 2 * x, -1 * z * depth));
                                f3d.Curves.Add(new Segment3D(-1 * z * depth, -1 * depth / 2 * x));
                                f3d.Curves.Add(new Segment3D(-1 * depth / 2 * x, depth / 2 * x));
                                f3d.Round(precision);
                                solidData.Face = new Face3D(f3d);
                                p.Add(solidData);
                            }
                        }
                    }
                }
            }


            return p;
        }

        /// <summary>
        /// Método usado para obter as geometrias 3D. Permite enviar um Perfil como argumento ou ignorar a mesma e o Perfil será obtido a partir do Part.
        /// </summary>
        /// <param name="precision"></param>
        /// <param name="profileItem"></param>
        /// <returns></returns>
        internal List<Model3D> GetOptionsGeometries3D(double precision = 1e-06, ProfileItem profileItem = null, List<Model3D> geometries = null, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            // Turns each option shape, currently the direction arrowhead, into a planar curve
            // under the same profile, path and plane checks as the main geometry. The geometries
            // argument is accepted, but the body does not read it.
            List<Model3D> r = new List<Model3D>();
            var otherGeometries = GetOptionsGeometries();
            if (otherGeometries != null)
            {
                if (otherGeometries.Count > 0)
                {
                    Part part = null;
                    if (profileItem == null)
                    {
                        part = GetPart();
                        if (part != null)
                            profileItem = part.GetProfileItem();
                    }
                    var profile = profileItem.GetProfile();
                    if (profile != null)
                    {
                        if (profile.Type != SectionType.Unknown)
                        {
                            if (path != null)
                            {
                                Path3D path = this.path;
                                if (path != null && path.Curves != null && path.Curves.Count > 0)
                                {
                                    if (plane != PartPlane.Unknown)
                                    {
                                        foreach (var item in otherGeometries)
                                        {
                                            if (item.Item2 != null)
                                            {
                                                Path3D path3D = item.Item2;
                                                if (path3D != null && path3D.Curves != null && path3D.Curves.Count > 0)
                                                {
                                                    PlanarCurve c = new PlanarCurve(item.Item1, Id, "");
                                                    c.Contour = (Path3D)item.Item2.Clone();
                                                    if (get2DGeometries)
                                                    {
                                                        // The arrow contour gets the same optional 2D
                                                        // projection as the main line, so both models stay
                                                        // in the same view space.
                                                        var p2d = GetGeometryPlane2D(useTransformations, reverseNegativeView, c.Contour);
                                                        if (p2d != null)
                                                            c.Contour = p2d.ToPath3D();
                                                    }
                                                    c.Plane = new PlanarSurface(c.Contour.MidPoint, Cam3DHelper.GetNormal(this.plane));
                                                    r.Add(c);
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

            return r;
        }
        #endregion

        /// <summary>
        /// Returns an empty list when the tooling has no part or is set not to be machined.
        /// Otherwise the checks add errors independently, so an Unknown plane together with an
        /// empty path yields two errors.
        /// </summary>
        public override List<PartError> Check()
        {
            List<PartError> errs = new List<PartError>();
            PartError p = null;
            if (GetPart() != null)
            {
                if (status != ToolingStatus.DoNotMachine)
                {

                    // Front and back section planes are rejected along with Unknown, so a scribing
                    // must sit on one of the other part planes.
                    if (this.Plane == PartPlane.Unknown || this.Plane == PartPlane.FrontSection || this.Plane == PartPlane.BackSection)
                    {
                        p = new PartError(PartErrorSourceType.Tooling, PartErrorType.ScribingError);
                        p.DetailedError = PartDetailedErrorType.InvalidPlane;
                        p.ToolingId = this.Id;
                        errs.Add(p);
                    }
                    if (this.Path == null || this.Path.Curves.Count == 0)
                    {
                        p = new PartError(PartErrorSourceType.Tooling, PartErrorType.ScribingError);
                        p.DetailedError = PartDetailedErrorType.InvalidGeometry;
                        p.ToolingId = this.Id;
                        errs.Add(p);
                    }
                    // A path made of one segment whose start and end points are equal is rejected
                    // as geometry with no extent.
                    if (this.Path != null && this.Path.Curves.Count == 1)
                    {
                        if (this.Path.Curves[0].CurveType == Geometry.CurveType.Segment)
                        {
                            if (this.Path.Curves[0].StartPoint == this.Path.Curves[0].EndPoint)
                            {
                                p = new PartError(PartErrorSourceType.Tooling, PartErrorType.ScribingError);
                                p.DetailedError = PartDetailedErrorType.InvalidGeometry;
                                p.ToolingId = this.Id;
                                errs.Add(p);
                            }
                        }
                    }
                }
            }
            return errs;
        }

    }
}
