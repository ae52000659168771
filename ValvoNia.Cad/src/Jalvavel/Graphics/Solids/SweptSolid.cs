/*
 * SweptSolid stores a profile face, a rail path, the rail's plane, a sweep method and two flags,
 * and turns them into a swept Eyeshot solid. GetEntities3D picks a builder by Method. Each builder
 * checks the face and rail, converts the outline, inner loops and rail into regenerated composite
 * curves, and passes them to CreateSolid. CreateSolid moves copies of the profile onto the rail
 * start and sweeps them. GetPath builds a flat outline around the rail, offset by half the profile
 * width on each side. GetNormal, GetExtrusion and CreateSolid all read Plane, which the
 * constructors and the Rail setter fill from a planar rail.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Vector2D = devDept.Geometry.Vector2D;
using Vector3D = devDept.Geometry.Vector3D;
using Point3D = devDept.Geometry.Point3D;
using PlanarSurface = ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;
using SweepMethod = ValvoNia.Cad.Geometry.SweepMethod;

namespace Jalvavel.Graphics.Solids
{
    /// <summary>
    /// The copy constructor calls Clone on Face, Rail and Plane, so Clone gives an object whose
    /// profile and rail can be transformed without touching this one's.
    /// </summary>
    [Serializable]
    public sealed class SweptSolid : PrimitiveSolid, ICloneable
    {
        #region Fields

        /// <summary>
        /// Curve chain the profile is swept along; the builders and GetPath all reject a null rail,
        /// null Curves or zero curves before using it.
        /// </summary>
        private Path3D rail;
        /// <summary>
        /// Profile holding one Outline and optional Inlines; its Normal sets the starting
        /// orientation of the profile in CreateSolid.
        /// </summary>
        private Face3D face;
        /// <summary>
        /// Plane of the rail; its Normal is the n2 axis in CreateSolid, the offset normal in
        /// GetPath, and the source of GetNormal and GetExtrusion.
        /// </summary>
        private PlanarSurface plane;
        private SweepMethod method;
        /// <summary>
        /// Combined with XOR against the per-call reversed flag in CreateSolid, so it flips the
        /// profile normal only when exactly one of the two is true.
        /// </summary>
        private bool enforceReverse;
        /// <summary>
        /// When true, the ByPath builder reverses a clockwise rail, and CreateSolid orients, moves
        /// and plane-corrects the profile copy; when false the profile is swept where it lies.
        /// </summary>
        private bool update;

        #endregion

        #region Properties

        /// <summary>
        /// Counts rail curves, giving 0 instead of throwing when the rail or its Curves list is
        /// null.
        /// </summary>
        public override int NbCurves
        {
            get
            {
                if (rail != null && rail.Curves != null)
                {
                    return rail.Curves.Count;
                }

                return 0;
            }
        }

        /// <summary>
        /// Rail path expressed in world coordinates
        /// </summary>
        public Path3D Rail
        {
            get { return rail; }
            // Plane is replaced only when the new rail is planar; for a non-planar rail the
            // previous Plane stays in place and may no longer match the rail.
            set
            {
                rail = value;

                if (rail.IsPlanar(out PlanarSurface isPlane))
                {
                    plane = isPlane;
                }
            }
        }

        /// <summary>
        /// 3D Profile expressed in world coordinates
        /// </summary>
        public Face3D Face
        {
            get { return face; }
            set { face = value; }
        }

        /// <summary>
        /// Plane where the <see cref="Rail"/> is located
        /// </summary>
        public PlanarSurface Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        /// <summary>
        /// Only ByCurve and ByPath produce geometry; any other value makes GetEntities3D return
        /// null.
        /// </summary>
        public SweepMethod Method
        {
            get { return method; }
            set { method = value; }
        }

        /// <summary>
        /// It defines if enforce the normal direction found "automatically" (untick) or to reverse it (tick)
        /// </summary>
        public bool EnforceReverse
        {
            get { return enforceReverse; }
            set { enforceReverse = value; }
        }

        /// <summary>
        /// Also decides whether CreateSolid snaps the profile's plane onto the rail start; see the
        /// update checks in GetEntities3DByPlane and CreateSolid.
        /// </summary>
        public bool Update
        {
            get { return update; }
            set { update = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with an empty rail, an empty face, a default plane, the ByCurve method and Update
        /// on, so the getters never return null on a new object.
        /// </summary>
        public SweptSolid()
        {
            rail = new Path3D(true);
            face = new Face3D();
            plane = new PlanarSurface();
            method = SweepMethod.ByCurve;
            enforceReverse = false;
            update = true;
        }

        /// <summary>
        /// Face and rail are kept as passed. Plane comes from the rail only when it is planar;
        /// otherwise the default plane from the parameterless constructor stays.
        /// </summary>
        public SweptSolid(Face3D face, Path3D rail)
            : this()
        {
            this.rail = rail;
            this.face = face;

            if (this.rail.IsPlanar(out PlanarSurface isPlane))
            {
                this.plane = isPlane;
            }
        }

        /// <summary>
        /// Adopts the solid's extrusion as the rail and its face as the profile only when both hold
        /// at least one curve; otherwise every field keeps its default. ReverseNormal is carried
        /// over as EnforceReverse.
        /// </summary>
        public SweptSolid(ValvoNia.Cad.Geometry.Modeling.Solid3D solid3D)
            : this()
        {
            if (solid3D.Face.Outline != null
                && solid3D.Face.Outline.Curves != null && solid3D.Face.Outline.Curves.Count > 0)
            {
                if (solid3D.Extrusion != null
                    && solid3D.Extrusion.Curves != null && solid3D.Extrusion.Curves.Count > 0)
                {
                    rail = solid3D.Extrusion;
                    face = solid3D.Face;

                    if (rail.IsPlanar(out PlanarSurface isPlane))
                    {
                        this.plane = isPlane;
                    }

                    if (solid3D.ReverseNormal)
                    {
                        enforceReverse = true;
                    }
                }
            }
        }

        /// <summary>
        /// Calls the base copy constructor instead of this(), so a null Face, Rail or Plane on the
        /// source stays null here rather than getting a default. Method and both flags are copied
        /// by value.
        /// </summary>
        public SweptSolid(SweptSolid clone)
            : base(clone)
        {
            if (clone.Face != null)
            {
                face = (Face3D)clone.Face.Clone();
            }

            if (clone.Rail != null)
            {
                rail = (Path3D)clone.Rail.Clone();
            }

            if (clone.Plane != null)
            {
                plane = (PlanarSurface)clone.Plane.Clone();
            }

            method = clone.Method;
            enforceReverse = clone.EnforceReverse;
            update = clone.Update;

        }

        public override Object Clone()
        {
            return new SweptSolid(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// ByPath is served by GetEntities3DByPlane; the two builders differ only in how they treat
        /// rail orientation.
        /// </summary>
        public override List<Entity> GetEntities3D(double tolerance = 0.1, Design viewport = null)
        {
            switch (method)
            {
                case SweepMethod.ByCurve:
                    return GetEntities3DByCurve(tolerance, viewport);
                case SweepMethod.ByPath:
                    return GetEntities3DByPlane(tolerance, viewport);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns a closed outline around the rail that is as wide as the profile, or null when
        /// the rail is degenerate, a helper gives no curve, or an offset fails. It throws on a null
        /// or empty rail. The rail comes from GetPathOnRailPath, oriented counter-clockwise; only
        /// the profile's bounding-box X size is used.
        /// </summary>
        public override CompositeCurve GetPath(double tolerance = 0.5, Design viewport = null, double offset = 0)
        {
            if (rail == null)
            {
                throw new ArgumentNullException(nameof(rail));
            }

            if (rail.Curves == null)
            {
                throw new InvalidOperationException("NULL composite curves");
            }

            if (rail.Curves.Count == 0)
            {
                throw new InvalidOperationException("No full sketch defined");
            }

            // No need to create a path from degenerated curves
            if (rail.IsDegenerated(1E-6))
            {
                return null;
            }

            CompositeCurve path = null;
            CompositeCurve curve = GetPathOnRailPath(tolerance);

            if (curve != null && curve.CurveList.Count > 0)
            {
                CompositeCurve profileComposite = GetPathOnlyOnProfile(tolerance);
                if (profileComposite != null && profileComposite.CurveList.Count > 0)
                {
                    double width = profileComposite.BoxSize.X;
                    // An offset wider than half the profile overrides the width: a profile 10 wide
                    // with offset 8 gives width 16, so the rail is offset by +8 and −8.
                    if (offset > width / 2)
                    {
                        width = offset * 2;
                    }

                    // Both offsets lie in the rail plane because plane.Normal is passed as the
                    // offset normal; only the first curve each call returns is used.
                    var offsetCurve1 = curve.Offset(width / 2, plane.Normal.ToVector3D(), tolerance, true).FirstOrDefault();
                    var offsetCurve2 = curve.Offset(-width / 2, plane.Normal.ToVector3D(), tolerance, true).FirstOrDefault();
                    var curve1Curves = offsetCurve1 != null ? new CompositeCurve(offsetCurve1.GetIndividualCurves()) : null;
                    var curve2Curves = offsetCurve2 != null ? new CompositeCurve(offsetCurve2.GetIndividualCurves()) : null;

                    if (curve1Curves != null && curve2Curves != null)
                    {
                        var composites = new List<ICurve>();

                        // ojo si tiene path cerrado
                        if (curve1Curves.IsClosed)
                        {
                            // Both loops are regenerated so their BoxSize reflects current
                            // geometry before the sizes are compared.
                            curve1Curves.Regen(tolerance);
                            curve2Curves.Regen(tolerance);

                            // For a closed rail only one loop is kept: curve1 if its box is larger
                            // on any axis, otherwise curve2. The result is the single larger
                            // offset loop, not a ring.
                            if (curve1Curves.BoxSize.X > curve2Curves.BoxSize.X
                                || curve1Curves.BoxSize.Y > curve2Curves.BoxSize.Y
                                || curve1Curves.BoxSize.Z > curve2Curves.BoxSize.Z)
                            {
                                foreach (var v in curve1Curves.CurveList)
                                    composites.Add(v);
                            }
                            else
                            {
                                foreach (var v in curve2Curves.CurveList)
                                    composites.Add(v);
                            }
                        }
                        else
                        {
                            // For an open rail the two offset sides are joined by a two-segment
                            // pointed cap at each end, giving one closed chain.
                            foreach (var v in curve1Curves.CurveList)
                                composites.Add(v);

                            // The cap apex starts at the midpoint of the chord between the two end
                            // points. Rotating the chord by −90° about the plane normal makes its
                            // direction perpendicular to the chord, and the apex is pushed width/2
                            // along it. For a chord 16 long, the apex sits 8 off its midpoint.
                            Line l1 = new Line((Point3D)curve1Curves.EndPoint.Clone(), (Point3D)curve2Curves.EndPoint.Clone());
                            Point3D p1 = null;
                            p1 = (Point3D)l1.MidPoint.Clone();
                            l1.Rotate(Math.PI / -2, plane.Normal.ToVector3D(), curve1Curves.EndPoint);
                            p1.TransformBy(new Translation(l1.Direction * width / 2));
                            composites.Add(new Line(curve1Curves.EndPoint, p1));
                            composites.Add(new Line(p1, curve2Curves.EndPoint));

                            foreach (var v in curve2Curves.CurveList)
                                composites.Add(v);

                            // The start cap is built the same way, from curve2's start to curve1's
                            // start, which closes the chain back at curve1's start point.
                            Line l2 = new Line((Point3D)curve2Curves.StartPoint.Clone(), (Point3D)curve1Curves.StartPoint.Clone());
                            Point3D p2 = null;
                            p2 = (Point3D)l2.MidPoint.Clone();
                            l2.Rotate(Math.PI / -2, plane.Normal.ToVector3D(), curve2Curves.StartPoint);
                            p2.TransformBy(new Translation(l2.Direction * width / 2));

                            composites.Add(new Line(curve2Curves.StartPoint, p2));
                            composites.Add(new Line(p2, curve1Curves.StartPoint));
                        }

                        // The closed result is regenerated before returning so callers can read
                        // its vertices and box at once.
                        path = new CompositeCurve(composites);
                        path.Regen(tolerance);
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// Returns the rail plane normal as a unit vector; Normalize acts on the clone, so
        /// plane.Normal keeps its stored length. A null plane throws ArgumentNullException.
        /// </summary>
        public override Vector3D GetNormal()
        {
            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }

            Vector3D normal = ((ValvoNia.Cad.Geometry.Geometry3D.Vector3D)plane.Normal.Clone()).ToVector3D();
            normal.Normalize();

            return normal;
        }

        /// <summary>
        /// Returns the unit plane normal pointing the other way: setting Length to its negative
        /// flips the vector, so (0,0,2) becomes (0,0,1) and then (0,0,−1). A null plane throws
        /// InvalidOperationException here, not the ArgumentNullException that GetNormal uses.
        /// </summary>
        public override Vector3D GetExtrusion()
        {
            if (plane == null)
            {
                throw new InvalidOperationException(nameof(plane));
            }

            Vector3D normal = ((ValvoNia.Cad.Geometry.Geometry3D.Vector3D)plane.Normal.Clone()).ToVector3D();
            normal.Normalize();

            Vector3D direction = (Vector3D)normal.Clone();
            direction.Length = direction.Length * -1;

            return direction;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks the face first, then the rail, throwing on missing or empty input and returning
        /// null for a degenerate rail. It builds the clockwise outer loop and counter-clockwise
        /// inner loops, then sweeps along the rail in its given orientation, with reversed always
        /// false. The result is a one-element list, or null when conversion or CreateSolid yields
        /// nothing.
        /// </summary>
        private List<Entity> GetEntities3DByCurve(double tolerance = 0.5, Design viewport = null)
        {
            IList<ICurve> segmentsInside;

            if (face == null)
            {
                throw new ArgumentNullException(nameof(face));
            }

            if (face.Outline == null)
            {
                throw new InvalidOperationException("NULL face outline");
            }

            if (face.Outline.Curves.Count == 0)
            {
                throw new InvalidOperationException("No full profile defined");
            }

            // A degenerate outline skips the validity check and goes on; only a non-degenerate
            // outline that fails IsValid throws.
            if (!face.Outline.IsDegenerated(1E-6) && !face.Outline.IsValid(1E-6))
            {
                throw new InvalidOperationException("Invalid face outline");
            }

            if (rail == null)
            {
                throw new ArgumentNullException(nameof(rail));
            }

            if (rail.Curves == null)
            {
                throw new InvalidOperationException("NULL composite curves");
            }

            if (rail.Curves.Count == 0)
            {
                throw new InvalidOperationException("No full sketch defined");
            }

            // No need to create a path from degenerated curves
            if (rail.IsDegenerated(1E-6))
            {
                return null;
            }

            List<Entity> entities3D = null;

            CompositeCurve outline = null;
            CompositeCurve outlineInside = null;
            CompositeCurve rail2 = null;
            IList<ICurve> insideBounds = null;
            List<ICurve> segments = new List<ICurve>();
            List<ICurve> railSegments = new List<ICurve>();
            bool reversed = false;

            // Curves whose ToICurve gives null are dropped silently; if none remain, nothing is
            // built and the method returns null.
            foreach (var iCurve in face.Outline.Curves)
            {
                var segment = iCurve.ToICurve();
                if (segment != null)
                {
                    segments.Add(segment);
                }
            }

            if (segments.Count > 0)
            {
                outline = new CompositeCurve(segments);
                if (outline != null)
                {
                    outline.Regen(tolerance);
                    // The outer loop is forced clockwise; CreateSolid checks this again after
                    // moving the profile.
                    if (!outline.Vertices.IsOrientedClockwise())
                    {
                        outline.Reverse();
                    }
                }

                if (face.Inlines != null)
                {
                    // Enumerate inline profile
                    foreach (var inLine in face.Inlines)
                    {
                        // A single inline with no curves or failing IsValid aborts the whole build
                        // with an exception instead of being skipped.
                        if (inLine.Curves.Count == 0)
                        {
                            throw new InvalidOperationException("NULL inline curves");
                        }

                        if (!inLine.IsValid(1E-6))
                        {
                            throw new InvalidOperationException("Invalid inline");
                        }

                        segmentsInside = new List<ICurve>();
                        foreach (var iCurve in inLine.Curves)
                        {
                            var segmentInside = iCurve.ToICurve();
                            if (segmentInside != null)
                            {
                                segmentsInside.Add(segmentInside);
                            }
                        }

                        if (segmentsInside.Count > 0)
                        {
                            outlineInside = new CompositeCurve(segmentsInside);
                            if (outlineInside != null)
                            {
                                outlineInside.Regen(tolerance);
                                // Inner loops are forced counter-clockwise, opposite to the outer
                                // loop, so the region reads them as holes.
                                if (outlineInside.Vertices.IsOrientedClockwise())
                                {
                                    outlineInside.Reverse();
                                }
                            }

                            // insideBounds stays null when the face has no usable inlines;
                            // CreateSolid treats null as a profile without holes.
                            if (outlineInside != null)
                            {
                                if (insideBounds == null)
                                {
                                    insideBounds = new List<ICurve>();
                                }

                                insideBounds.Add(outlineInside);
                            }
                        }
                    }
                }

                // Rail curves are converted with the same null-dropping rule as the profile.
                foreach (var iCurve in rail.Curves)
                {
                    var segment = iCurve.ToICurve();
                    if (segment != null)
                    {
                        railSegments.Add(segment);
                    }
                }

                if (railSegments.Count > 0)
                {
                    rail2 = new CompositeCurve(railSegments);
                    if (rail2 != null)
                    {
                        rail2.Regen(tolerance);
                    }

                    // reversed is false on this path, so only the EnforceReverse field can flip
                    // the profile normal in CreateSolid.
                    var solid = CreateSolid(rail2, reversed, outline, insideBounds, tolerance);
                    if (solid != null)
                    {
                        entities3D = new List<Entity>();
                        entities3D.Add(solid);

                        return entities3D;
                    }
                }
            }

            return entities3D;
        }

        /// <summary>
        /// Runs the same checks and the same loop orientation as GetEntities3DByCurve. The one
        /// difference: with Update on, a clockwise rail is reversed and CreateSolid is told so.
        /// </summary>
        private List<Entity> GetEntities3DByPlane(double tolerance = 0.5, Design viewport = null)
        {
            IList<ICurve> segmentsInside;

            if (face == null)
            {
                throw new ArgumentNullException(nameof(face));
            }

            if (face.Outline == null)
            {
                throw new InvalidOperationException("NULL face outline");
            }

            if (face.Outline.Curves.Count == 0)
            {
                throw new InvalidOperationException("No full profile defined");
            }

            if (!face.Outline.IsDegenerated(1E-6) && !face.Outline.IsValid(1E-6))
            {
                throw new InvalidOperationException("Invalid face outline");
            }

            if (rail == null)
            {
                throw new ArgumentNullException(nameof(rail));
            }

            if (rail.Curves == null)
            {
                throw new InvalidOperationException("NULL composite curves");
            }

            if (rail.Curves.Count == 0)
            {
                throw new InvalidOperationException("No full sketch defined");
            }

            // No need to create a path from degenerated curves
            if (rail.IsDegenerated(1E-6))
            {
                return null;
            }

            List<Entity> entities3D = null;
            CompositeCurve outline = null;
            CompositeCurve outlineInside = null;
            CompositeCurve rail2 = null;
            IList<ICurve> insideBounds = null;
            List<ICurve> segments = new List<ICurve>();
            List<ICurve> railSegments = new List<ICurve>();
            bool reversed = false;

            foreach (var iCurve in face.Outline.Curves)
            {
                var segment = iCurve.ToICurve();
                if (segment != null)
                {
                    segments.Add(segment);
                }
            }

            if (segments.Count > 0)
            {
                outline = new CompositeCurve(segments);
                if (outline != null)
                {
                    outline.Regen(tolerance);
                    if (!outline.Vertices.IsOrientedClockwise())
                    {
                        outline.Reverse();
                    }
                }

                if (face.Inlines != null)
                {
                    // Enumerate inline profile
                    foreach (var inLine in face.Inlines)
                    {
                        if (inLine.Curves.Count == 0)
                        {
                            throw new InvalidOperationException("NULL inline curves");
                        }

                        if (!inLine.IsValid(1E-6))
                        {
                            throw new InvalidOperationException("Invalid inline");
                        }

                        segmentsInside = new List<ICurve>();
                        foreach (var iCurve in inLine.Curves)
                        {
                            var segmentInside = iCurve.ToICurve();
                            if (segmentInside != null)
                            {
                                segmentsInside.Add(segmentInside);
                            }
                        }

                        if (segmentsInside.Count > 0)
                        {
                            outlineInside = new CompositeCurve(segmentsInside);
                            if (outlineInside != null)
                            {
                                outlineInside.Regen(tolerance);
                                if (outlineInside.Vertices.IsOrientedClockwise())
                                {
                                    outlineInside.Reverse();
                                }
                            }

                            if (outlineInside != null)
                            {
                                if (insideBounds == null)
                                {
                                    insideBounds = new List<ICurve>();
                                }

                                insideBounds.Add(outlineInside);
                            }
                        }
                    }
                }

                foreach (var iCurve in rail.Curves)
                {
                    var segment = iCurve.ToICurve();
                    if (segment != null)
                    {
                        railSegments.Add(segment);
                    }
                }

                if (railSegments.Count > 0)
                {
                    rail2 = new CompositeCurve(railSegments);
                    if (rail2 != null)
                    {
                        rail2.Regen(tolerance);

                        // Reversing a clockwise rail makes it counter-clockwise and sets reversed.
                        // CreateSolid then flips the profile normal when EnforceReverse is false
                        // and negates the start tangent used for its frame.
                        if (update)
                        {
                            if (rail2.Vertices.IsOrientedClockwise())
                            {
                                reversed = true;
                                rail2.Reverse();
                                rail2.Regen(tolerance);
                            }
                        }
                    }

                    // Dump vertices. Origin in P1 and delete duplicated vertices
                    List<Point3D> vertices = new List<Point3D>();

                    for (int i = 0; i < rail2.Vertices.Length; i++)
                    {
                        vertices.Add(((Point2D)((CompositeCurve)rail2).Vertices[i]).Clone() as Point3D);
                    }

                    // For a closed rail, or one whose ends are under 0.01 apart, the last vertex
                    // is replaced by a copy of the start point, so the list ends exactly where it
                    // starts.
                    if (rail2.IsClosed || rail2.EndPoint.DistanceTo(rail2.StartPoint) < 0.01)
                    {
                        vertices.RemoveAt((vertices.Count - 1));
                        vertices.Add(((Point2D)rail2.StartPoint).Clone() as Point3D);
                    }

                    var path = new LinearPath(vertices);

                    // The sweep follows the regenerated composite rail, with the reversed flag
                    // chosen above.
                    var solid = CreateSolid(rail2, reversed, outline, insideBounds, tolerance);
                    if (solid != null)
                    {
                        entities3D = new List<Entity>();
                        entities3D.Add(solid);

                        return entities3D;
                    }
                }
            }

            return entities3D;
        }

        /// <summary>
        /// Sweeps copies of the profile along path and returns null when there is no profile, no
        /// path, no start tangent, or the profile copy is not planar. The enforceReverse parameter
        /// hides the field of the same name; the field is read as this.enforceReverse. Any
        /// exception thrown inside is rethrown as a GraphicException of type ModelingError.
        /// </summary>
        private Solid CreateSolid(ICurve path, bool enforceReverse, CompositeCurve profile, IList<ICurve> profileInside, double tolerance = 0.5)
        {
            Solid solid = null;

            try
            {
                // n1 is the profile's reversed face normal, flipped back when exactly one of the
                // two reverse flags is set. With reversed true and EnforceReverse true they cancel
                // and n1 stays −Normal.
                Vector3D n1 = -1 * face.Normal.ToVector3D();
                if (enforceReverse ^ this.enforceReverse)
                {
                    n1 *= -1;
                }

                // v1 = n1 × X is a helper axis. For n1 = (0,0,1) it is (0,1,0); for n1 along X the
                // cross product is zero, so Z is used instead.
                Vector3D v1 = Vector3D.Cross(n1, Vector3D.AxisX);
                if (v1.Length < 0.0001)
                {
                    v1 = Vector3D.AxisZ;
                }

                Vector3D n2 = plane.Normal.ToVector3D();
                Vector3D rotVector = null;
                if (profile != null)
                {
                    if (path != null)
                    {
                        if (path.StartTangent != null)
                        {
                            // Outline and holes are cloned so that the transforms below never
                            // change the face held by this object.
                            CompositeCurve profile1 = (CompositeCurve)profile.Clone();
                            IList<ICurve> profileInside1 = null;
                            Plane profilePlane;

                            if (profileInside != null)
                            {
                                profileInside1 = new List<ICurve>();
                                foreach (var iCurve in profileInside)
                                {
                                    CompositeCurve curve = (CompositeCurve)iCurve;
                                    profileInside1.Add((CompositeCurve)curve.Clone());
                                }
                            }

                            // n1 × tangent is the axis that turns the profile normal toward the
                            // rail's start direction; it is zero when the two are parallel or
                            // opposite.
                            rotVector = Vector3D.Cross(n1, path.StartTangent);

                            double rotAngle = 0;
                            // A profile that is not planar within tolerance produces no solid and
                            // the method returns null.
                            if (profile1.IsPlanar(tolerance, out profilePlane))
                            {
                                if (rotVector.Length > 0.0001)
                                {
                                    rotVector.Normalize();
                                }

                                if (update)
                                {
                                    bool createHeading = false;
                                    // The full frame change is used when v1 is neither n2 nor
                                    // parallel to it and n1 is not X, or when the rail plane faces
                                    // −Z. The != tests are exact comparisons, while AreCoincident
                                    // and AreOpposite allow a tolerance.
                                    if (v1 != n2 && n1 != Vector3D.AxisX)
                                    {
                                        if (!Vector3D.AreCoincident(v1, n2) && !Vector3D.AreOpposite(v1, n2))
                                        {
                                            createHeading = true;
                                        }
                                    }

                                    if (createHeading || (Vector3D.AreOpposite(n2, Vector3D.AxisZ) && n1 != Vector3D.AxisX))
                                    {
                                        // The frame is built from the rail start: the tangent,
                                        // negated when the rail was reversed, is passed as the
                                        // first axis. n2 × tangent is the second and the rail
                                        // plane normal the third, all about the world origin.
                                        Vector3D zAxis1 = (Vector3D)n1.Clone();

                                        Vector3D xAxis2 = (Vector3D)v1.Clone();
                                        Vector3D zAxis2 = Vector3D.Cross(xAxis2, zAxis1);
                                        zAxis2.Normalize();

                                        Vector3D yAxis3 = (Vector3D)path.StartTangent.Clone();
                                        if (enforceReverse)
                                        {
                                            yAxis3.Negate();
                                        }

                                        Vector3D zAxis3 = (Vector3D)n2.Clone();
                                        Vector3D xAxis3 = Vector3D.Cross(zAxis3, yAxis3);
                                        xAxis3.Normalize();

                                        Transformation tm = new Transformation(Point3D.Origin, yAxis3, xAxis3, zAxis3);

                                        // The helper axes are mapped through tm only to test the
                                        // result: if n1 did not land on the tangent but zAxis2
                                        // did, an extra −90° turn about n2 is applied after tm.
                                        zAxis1.TransformBy(tm);
                                        zAxis2.TransformBy(tm);
                                        xAxis2.TransformBy(tm);

                                        if (zAxis1 != yAxis3 && zAxis2 == yAxis3)
                                        {
                                            tm = new Rotation(Math.PI / -2, zAxis3) * tm;
                                        }

                                        // For a rail plane facing −Z, a further half turn about n2
                                        // is applied. Both rotations multiply tm from the left, so
                                        // they act after the frame change.
                                        if (Vector3D.AreOpposite(n2, Vector3D.AxisZ))
                                        {
                                            tm = new Rotation(Math.PI, zAxis3) * tm;
                                        }

                                        // Holes get exactly the same transform as the outline so
                                        // they stay in place inside it.
                                        profile1.TransformBy(tm);
                                        if (profileInside1 != null)
                                        {
                                            foreach (CompositeCurve curve in profileInside1)
                                            {
                                                curve.TransformBy(tm);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Simpler case: rotate by the angle between n1 and the
                                        // tangent about their cross product. For n1 = Z and
                                        // tangent = X the angle is π/2 and the axis is Y, which
                                        // turns Z onto X.
                                        rotAngle = Vector3D.AngleBetween(n1, path.StartTangent);

                                        if (rotAngle != 0)
                                        {
                                            if (rotVector != null)
                                            {
                                                double value1 = Math.Atan2(rotVector.Y, rotVector.X);

                                                if (rotVector.Length > 0.0001)
                                                {
                                                    profile1.Rotate(rotAngle, rotVector);

                                                    if (profileInside1 != null)
                                                    {
                                                        foreach (CompositeCurve curve in profileInside1)
                                                        {
                                                            curve.Rotate(rotAngle, rotVector);
                                                        }
                                                    }
                                                }
                                                else if (Math.Abs(rotAngle - Math.PI) < 0.0001)
                                                {
                                                    rotVector = Vector3D.Cross(Vector3D.AxisX, n1);

                                                    if (rotVector.Length > 0.0001)
                                                    {
                                                        profile1.Rotate(rotAngle, rotVector);

                                                        if (profileInside1 != null)
                                                        {
                                                            foreach (CompositeCurve curve in profileInside1)
                                                            {
                                                                curve.Rotate(rotAngle, rotVector);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        profile1.Rotate(rotAngle, Vector3D.AxisZ);

                                                        if (profileInside1 != null)
                                                        {
                                                            foreach (CompositeCurve curve in profileInside1)
                                                            {
                                                                curve.Rotate(rotAngle, Vector3D.AxisZ);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Position of the curve on path start
                                    profile1.Translate(new Vector3D(path.StartPoint.ToArray()));
                                    // Holes are moved by the same vector as the outline, which
                                    // places the profile so that its origin point sits at the rail
                                    // start.
                                    if (profileInside1 != null)
                                    {
                                        foreach (CompositeCurve curve in profileInside1)
                                        {
                                            curve.Translate(new Vector3D(path.StartPoint.ToArray()));
                                        }
                                    }
                                }

                                // We need to recalculate plane again
                                Plane planeRecalculated = null; 
                                // Regen comes before IsPlanar so that the plane is measured from
                                // the transformed vertices, not stale ones.
                                profile1.Regen(tolerance);
                                profile1.IsPlanar(tolerance, out planeRecalculated);

                                if (update)
                                {
                                    // diff is the gap between the rail start and the profile's
                                    // plane after placement; it is only used when Update is on.
                                    double diff = path.StartPoint.DistanceTo(planeRecalculated);

                                    // Check start path on profile
                                    if (Math.Abs(diff) > 0.01 && path.StartTangent == Vector3D.AxisX)
                                    {
                                        Vector3D c2 = new Vector3D(-1 * diff, 0, 0);
                                        if (Math.Abs((path.StartPoint + c2).DistanceTo(planeRecalculated)) > 0.01)
                                        {
                                            c2 *= -1;
                                        }
                                    }
                                    else
                                    {
                                        // Any nonzero gap is closed by moving outline and holes by
                                        // diff along the plane's AxisZ; diff 0.5 moves them 0.5
                                        // units. When the tangent is exactly X and the gap is over
                                        // 0.01, the other branch runs and the profile is not
                                        // moved.
                                        if (diff != 0)
                                        {
                                            Vector3D newMoveTo = planeRecalculated.AxisZ * diff;
                                            profile1.Translate(newMoveTo);
                                            if (profileInside1 != null)
                                            {
                                                foreach (CompositeCurve curve in profileInside1)
                                                {
                                                    curve.Translate(newMoveTo);
                                                }
                                            }
                                        }
                                    }
                                }

                                // After all transforms the outline is forced clockwise again. The
                                // holes are reversed together with it, so the two keep opposite
                                // orientations.
                                if (!profile1.Vertices.IsOrientedClockwise())
                                {
                                    profile1.Reverse();
                                    profile1.Regen(tolerance);
                                    if (profileInside1 != null)
                                    {
                                        foreach (var profileInside2 in profileInside1)
                                        {
                                            CompositeCurve inside = (CompositeCurve)profileInside2;
                                            inside.Reverse();
                                            inside.Regen(tolerance);
                                        }
                                    }
                                }

                                // Creation of profile
                                List<ICurve> contour = new List<ICurve>();
                                // The outer loop must come first in the contour list, followed by
                                // the holes.
                                contour.Add(profile1);
                                if (profileInside1 != null)
                                {
                                    contour.AddRange(profileInside1);
                                }

                                // Rotation-minimizing frames carry the profile along the rail
                                // without extra twist; the smoothing angle is set only on a
                                // successful sweep.
                                solid = new Region(contour).SweepAsSolid(path, tolerance, sweepMethodType.RotationMinimizingFrames);
                                if (solid != null)
                                {
                                    solid.SmoothingAngle = 0.5235987755982988;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception.
                throw new GraphicException(EntityErrorType.ModelingError, ex, "");
            }

            return solid;
        }

        /// <summary>
        /// Returns the rail as one regenerated composite curve, oriented counter-clockwise. Unlike
        /// the builders, a degenerate rail throws here instead of returning null; GetPath checks
        /// degeneracy first, so it only calls this with a non-degenerate rail. Null ToICurve
        /// results are dropped, and null is returned when none remain.
        /// </summary>
        private CompositeCurve GetPathOnRailPath(double tolerance = 0.5)
        {
            if (rail == null)
            {
                throw new ArgumentNullException(nameof(rail));
            }

            if (rail.Curves == null)
            {
                throw new InvalidOperationException("NULL composite curves");
            }

            if (rail.Curves.Count == 0)
            {
                throw new InvalidOperationException("No full sketch defined");
            }

            if (rail.IsDegenerated(1E-6))
            {
                throw new InvalidOperationException("NULL composite curves");
            }

            CompositeCurve curve = null;
            List<ICurve> segments = new List<ICurve>();

            foreach (var iCurve in rail.Curves)
            {
                var segment = iCurve.ToICurve();
                if (segment != null)
                {
                    segments.Add(segment);
                }
            }

            if (segments.Count > 0)
            {
                curve = new CompositeCurve(segments);
                if (curve != null)
                {
                    curve.Regen(tolerance);
                    if (curve.Vertices.IsOrientedClockwise())
                    {
                        curve.Reverse();
                    }
                }
            }

            return curve;
        }

        /// <summary>
        /// Returns the face outline as a regenerated composite curve oriented counter-clockwise,
        /// the opposite of the clockwise outline the builders sweep. GetPath reads only its
        /// BoxSize.X. The checks match the builders', so a degenerate outline is accepted, and null
        /// is returned when no curve converts.
        /// </summary>
        private CompositeCurve GetPathOnlyOnProfile(double tolerance = 0.5)
        {
            if (face == null)
            {
                throw new ArgumentNullException(nameof(face));
            }

            if (face.Outline == null)
            {
                throw new InvalidOperationException("NULL face outline");
            }

            if (face.Outline.Curves.Count == 0)
            {
                throw new InvalidOperationException("No full profile defined");
            }

            if (!face.Outline.IsDegenerated(1E-6) && !face.Outline.IsValid(1E-6))
            {
                throw new InvalidOperationException("Invalid face outline");
            }

            CompositeCurve curve = null;
            List<ICurve> segments = new List<ICurve>();

            foreach (var iCurve in face.Outline.Curves)
            {
                var segment = iCurve.ToICurve();
                if (segment != null)
                {
                    segments.Add(segment);
                }
            }

            if (segments.Count > 0)
            {
                curve = new CompositeCurve(segments);
                if (curve != null)
                {
                    curve.Regen(tolerance);
                    if (curve.Vertices.IsOrientedClockwise())
                    {
                        curve.Reverse();
                    }
                }
            }

            return curve;
        }

        #endregion
    }
}
