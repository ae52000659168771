/*
 * Turns the program's solid models into Eyeshot Brep entities. The Solid overload walks each
 * portion's faces and fits a planar surface to each face's outer path. It turns each boundary
 * segment into an oriented edge through Lampa. The vertex, edge and lookup collections it creates
 * are shared across every face, so neighbouring faces end up on the same vertex and edge indices.
 * The surface-list overload joins separate Breps by offsetting their indices, the BaseSolid
 * overload dispatches on runtime type, and the PrimitiveSolid overload maps each primitive kind to
 * an Eyeshot factory call, with caught exceptions logged and turned into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Model;
using Brep = devDept.Eyeshot.Entities.Brep;
using Plane = devDept.Geometry.Plane;
using Point2D = devDept.Geometry.Point2D;
using Vector3D = devDept.Geometry.Vector3D;
using SpPrimitiveType = ValvoNia.Cad.Geometry.PrimitiveType;
using Point3D = devDept.Geometry.Point3D;
using Utility = devDept.Geometry.Utility;

namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        /// <summary>
        /// Builds a Brep with one planar face per usable portion face. Returns null when no vertex,
        /// edge or face was produced or when an exception was caught and logged; only a null solid
        /// throws.
        /// </summary>
        public static Brep ToBrep(this Solid solid)
        {
            if (solid == null) throw new ArgumentNullException(nameof(solid));

            try
            {
                // Final Brep vertices, in the order LampaVertex first meets each distinct point;
                // edges hold indices into this list.
                var vertices = new List<Point3D>();

                var edges = new List<Brep.Edge>();

                var faces = new List<Brep.Face>();

                // Point-to-index lookup used by LampaVertex, which scans it with a 1e-6 distance
                // test rather than looking keys up exactly.
                var vertices2idxs = new Dictionary<Point3D, Index>();

                // Vertex-index pair to edge index, so a segment shared by two faces resolves to
                // the edge the first face created.
                var edges2idxs = new Dictionary<BiIndex, Index>();


                if (solid.Portions.Count > 0)
                {
                    foreach (var portion in solid.Portions)
                    {
                        if (portion.FaceCount > 0)
                        {
                            

                            for (int s = 0; s < portion.FaceCount; s++)
                            {
                                //get face loops
                                var loops = new List<Brep.Loop>();

                                var facecurves = new List<LinearPath>();

                                LinearPath outer;

                                LinearPath[] inner;

                                // Reads face s as an outer linear path plus optional hole paths,
                                // using 1e-06 as the tolerance argument.
                                portion.GetFace(s, out outer, out inner, 1e-06);

                                // Faces with no outer path or fewer than four path vertices add
                                // nothing to the result.
                                if (outer != null && outer.Vertices.Length >= 4)
                                {
                                    bool wo = false;

                                    bool cwi = false;

                                    // wo is the winding of the raw vertex list; cwi is the winding
                                    // relative to the plane fitted with tolerance 0.1, and stays
                                    // false when the path is not planar.
                                    wo = Utility.IsOrientedClockwise(outer.Vertices);

                                    if (outer.IsPlanar(0.1, out Plane pol))
                                    {
                                        cwi = outer.IsOrientedClockwise(pol);
                                    }

                                    // Fallback frame used when no vertex below gives a usable pair
                                    // of directions.
                                    var axisorogol = Point3D.Origin;

                                    var axisy = Vector3D.AxisX;

                                    var axisz = Vector3D.AxisZ;

                                    var foundyu = false;

                                    // Looks for the first vertex i whose step to the next vertex
                                    // (a) and chord to the vertex after that (b) are not parallel,
                                    // wrapping around the path. With five vertices, i = 3 uses a =
                                    // V3→V4 and b = V3→V0, and i = 4 uses a = V4→V0 and b = V4→V1.
                                    for (int i = 0; i < outer.Vertices.Length; i++)
                                    {
                                        Vector3D a;
                                        if (i < outer.Vertices.Length - 2) a = new Vector3D(outer.Vertices[i], outer.Vertices[i + 1]);
                                        else if (i == outer.Vertices.Length - 2)
                                            a = new Vector3D(outer.Vertices[i],
                                                outer.Vertices[i + 1]);
                                        else
                                            a = new Vector3D(outer.Vertices[i],
                                                outer.Vertices[0]);

                                        Vector3D b;
                                        if (i < outer.Vertices.Length - 2) b = new Vector3D(outer.Vertices[i], outer.Vertices[i + 2]);
                                        else if (i == outer.Vertices.Length - 2)
                                            b = new Vector3D(outer.Vertices[i],
                                                outer.Vertices[0]);
                                        else
                                            b = new Vector3D(outer.Vertices[i],
                                                outer.Vertices[1]);

                                        a.Normalize();

                                        b.Normalize();

                                        // A zero length after normalizing means two coincident
                                        // points, so the vertex cannot define a direction.
                                        if (a.Length > 0 && b.Length > 0)
                                        {
                                            var valz = Vector3D.Cross(a, b);

                                            valz.Normalize();

                                            // The angle between a and b, measured about the fitted
                                            // plane's normal, must exceed 0.1 radians so nearly
                                            // collinear triples are not used. The normalized cross
                                            // product becomes the face normal, a the in-plane
                                            // reference axis, and vertex i the frame origin.
                                            if (valz != null && valz.Length > 0 && Math.Abs(Utility.VectorsAngle(a, b, pol.AxisZ)) > 0.1)
                                            {
                                                axisz = (Vector3D) valz.Clone();

                                                axisy = (Vector3D) a.Clone();

                                                axisorogol = (Point3D) outer.Vertices[i].Clone();

                                                foundyu = true;
                                            }
                                        }


                                        // The first qualifying vertex wins; later vertices are not
                                        // examined.
                                        if (foundyu)
                                        {
                                            break;
                                        }
                                    }

                                    // Across the four wo/cwi combinations, cwi alone decides the
                                    // outcome. When cwi is true, axisz is negated unless it
                                    // already points against the plane normal within 0.1; when cwi
                                    // is false, it is negated if it does. Changing one branch
                                    // changes the facing of every face with that winding pair.
                                    if (wo && cwi)
                                    {
                                        if (!Vector3D.AreOpposite(axisz, pol.AxisZ, 0.1))
                                            axisz.Negate();
                                    }
                                    else
                                    {
                                        if (!wo && !cwi)
                                        {
                                            if (Vector3D.AreOpposite(axisz, pol.AxisZ, 0.1))
                                                axisz.Negate();
                                        }
                                        else if (!wo && cwi)
                                        {
                                            if (!Vector3D.AreOpposite(axisz, pol.AxisZ, 0.1))
                                                axisz.Negate();
                                        }
                                        else if (wo && (!cwi))
                                        {
                                            if (Vector3D.AreOpposite(axisz, pol.AxisZ, 0.1))
                                                axisz.Negate();
                                        }
                                    }


                                    if (axisz.Length > 0)
                                    {
                                        // The face surface is an infinite plane through the chosen
                                        // origin, oriented by the computed normal and the in-plane
                                        // axis; the loops below trim it.
                                        var plan = new PlanarSurf(axisorogol, axisz, axisy);

                                        // Loop order follows this list: the outer path first, then
                                        // each inner path in the order GetFace returned them.
                                        facecurves.Add(outer);

                                        if (inner != null && inner.Length > 0)
                                        {
                                            foreach (var path in inner)
                                            {
                                                facecurves.Add(path);
                                            }
                                        }

                                        foreach (var ccurve in facecurves)
                                        {
                                            //get loop edges
                                            var edgesiidx = new List<Brep.OrientedEdge>();

                                            // Splits the path into its individual segments; each
                                            // becomes one oriented edge in the loop.
                                            var cs = ccurve.GetIndividualCurves();

                                            if (cs != null && cs.Length > 0)
                                            {

                                                foreach (var ccc in cs)
                                                {
                                                    //find edge
                                                    var eidx = Lampa(edges, vertices, ccc, vertices2idxs, edges2idxs);

                                                    if (eidx > -1)
                                                    {
                                                        //found

                                                        var ori0 = true;

                                                        // The edge is marked reversed only when its stored
                                                        // start equals this segment's end and its stored end
                                                        // equals this segment's start. Example: an edge
                                                        // stored from A to B and walked here from B to A
                                                        // gives OrientedEdge(e, false), while the face that
                                                        // created it walks A to B and gets true.
                                                        if (vertices[edges[eidx].StartPointIndex] == ccc.EndPoint)
                                                        {
                                                            if (vertices[edges[eidx].EndPointIndex] ==
                                                                ccc.StartPoint)
                                                            {
                                                                ori0 = false;
                                                            }
                                                        }

                                                        var orie = new Brep.OrientedEdge(eidx, ori0);

                                                        edgesiidx.Add(orie);

                                                    }
                                                    else
                                                    {
                                                        //not found

                                                        IndexLine idxline = null;

                                                        int i1 = -1;

                                                        int i2 = -1;

                                                        //find points
                                                        for (int i = 0; i < portion.Vertices.Length; i++)
                                                        {
                                                            var currpVertex = portion.Vertices[i];

                                                            if (ccc.StartPoint == currpVertex)
                                                            {

                                                                i1 = i;

                                                            }

                                                            if (ccc.EndPoint == currpVertex)
                                                            {
                                                                i2 = i;
                                                            }
                                                        }


                                                        // Both end points must be portion vertices;
                                                        // otherwise the segment adds nothing to the loop.
                                                        if (i1 > -1 && i2 > -1)
                                                        {
                                                            idxline = new IndexLine(i1, i2);

                                                            //find edge
                                                            eidx = Lampa(edges, vertices, idxline, portion.Vertices, vertices2idxs, edges2idxs);

                                                            if (eidx > -1)
                                                            {
                                                                //found

                                                                var ori0 = true;

                                                                if (vertices[edges[eidx].StartPointIndex] == ccc.EndPoint)
                                                                {
                                                                    if (vertices[edges[eidx].EndPointIndex] ==
                                                                        ccc.StartPoint)
                                                                    {
                                                                        ori0 = false;
                                                                    }
                                                                }

                                                                var orie = new Brep.OrientedEdge(eidx, ori0);

                                                                edgesiidx.Add(orie);

                                                            }
                                                        }

                                                    }
                                                }
                                            }

                                            // A loop is built from whatever oriented edges were
                                            // found and may be empty when no segment produced an
                                            // edge.
                                            var loop = new Brep.Loop(edgesiidx.ToArray());

                                            loops.Add(loop);

                                        }

                                        // A face is kept only if at least one loop was built for
                                        // it.
                                        if (plan != null && loops.Count > 0)
                                        {
                                            var face = new Brep.Face(plan, loops.ToArray(), true);

                                            faces.Add(face);
                                        }

                                    }
                                }


                            }

                        }
                    }
                }

                // All three collections must be non-empty; otherwise the method falls through to
                // return null.
                if (vertices.Count > 0 && edges.Count > 0 && faces.Count > 0)
                {
                    var brvs = new List<Brep.Vertex>();

                    foreach (var vertex in vertices)
                    {
                        // Converts each collected point into a Brep vertex with the same
                        // coordinates, keeping the order that the edge indices refer to.
                        brvs.Add(new Brep.Vertex(vertex.X, vertex.Y, vertex.Z));
                    }

                    var brvss = brvs.ToArray();

                     return new Brep(brvss, edges.ToArray(), faces.ToArray());
                }

            }
            catch (Exception xxx)
            {
               // Exceptions during conversion are logged and not rethrown, so callers see null.
               Base.Log.WriteLog(xxx, "", "", false);
            }

            return null;
        }

        /// <summary>
        /// Concatenates the Brep of each surface into one Brep without merging shared vertices or
        /// edges. An empty list throws ArgumentNullException just like a null one.
        /// </summary>
        public static Brep ToBrep(List<Surface> surfaces)
        {
            if (surfaces == null || surfaces.Count == 0)
            {
                throw new ArgumentNullException(nameof(surfaces));
            }

            try
            {
                var vertices = new List<Point3D>();

                var edges = new List<Brep.Edge>();

                var faces = new List<Brep.Face>();

                foreach (var surface in surfaces)
                {
                    // Each surface converts on its own, so its face loops, edges and vertices use
                    // indices local to b.
                    var b = surface.ConvertToBrep();

                    var bf = b.Faces;

                    // Faces are processed before this surface's edges are appended, so edges.Count
                    // is still the total from earlier surfaces. Example: with 4 edges already
                    // collected, a segment pointing at local edge 0 is shifted to 4.
                    for (int k = 0; k < bf.Length; k++)
                    {
                        var f = bf[k].Clone() as Brep.Face;

                        for (int i = 0; i < f.Loops.Length; i++)
                        {
                            for (int j = 0; j < f.Loops[i].Segments.Length; j++)
                            {
                                // Shifts each loop segment's curve index by the number of edges
                                // gathered so far, so it points at the right edge in the combined
                                // list.
                                f.Loops[i].Segments[j].CurveIndex += edges.Count;
                            }
                        }

                        faces.Add(f);
                    }

                    //adjust edges

                    var edges2 = b.Edges;

                    // Likewise, edge end points are shifted by the vertex count before this
                    // surface's vertices are added. Example: with 4 vertices collected, local
                    // vertex 2 becomes 6; appending the vertices first would shift the indices too
                    // far.
                    for (int k = 0; k < edges2.Length; k++)
                    {
                        var edge = edges2[k];

                        var edge2 = new Brep.Edge(edge.Curve, edge.StartPointIndex + vertices.Count,
                            edge.EndPointIndex + vertices.Count);

                        edges.Add(edge2);
                    }

                    //combine

                    vertices.AddRange(b.Vertices);
                }

                //finish

                if (vertices.Count > 0 && edges.Count > 0 && faces.Count > 0)
                {
                    // Copies every point into a new Brep vertex, keeping the order that the
                    // shifted edge indices refer to.
                    return new Brep(vertices.Select(v => new Brep.Vertex(v.X, v.Y, v.Z)).ToArray(), edges.ToArray(), faces.ToArray());
                }

            }
            catch (Exception xxx)
            {
                // A failure in any surface loses the whole result: the error is logged and null
                // returned.
                Base.Log.WriteLog(xxx, "", "", false);
            }

            return null;
        }

        /// <summary>
        /// Dispatches on the runtime type, checked in the order primitive, extruded face, swept
        /// face; any other BaseSolid returns null.
        /// </summary>
        public static Brep ToBrep(this BaseSolid solid)
        {
            if (solid == null)
            {
                throw new ArgumentNullException(nameof(solid));
            }

            //is primitive?
            if (solid is PrimitiveSolid)
            {
                return ToBrep((PrimitiveSolid)solid);
            }

            if (solid is ExtrudedFace)
            {
                return ToBrep((ExtrudedFace)solid);
            }

            if (solid is SweptFace)
            {
                return ToBrep((SweptFace)solid);
            }

            return null;
        }

        /// <summary>
        /// Builds the Brep through Eyeshot's primitive factories from the primitive's dimensions,
        /// then carries the object data over.
        /// </summary>
        public static Brep ToBrep(this PrimitiveSolid primitiveSolid)
        {
            if (primitiveSolid == null)
            {
                throw new ArgumentNullException(nameof(primitiveSolid));
            }

            // A zero primitive kind is rejected with the same exception type as a null argument.
            if (primitiveSolid.Primitive == 0)
            {
                throw new ArgumentNullException(nameof(primitiveSolid));
            }

            Brep b = null;

            try
            {
                switch (primitiveSolid.Primitive)
                {
                    case SpPrimitiveType.Box:

                        var bs = (BoxSolid)primitiveSolid;

                        b = Brep.CreateBox(bs.Width, bs.Depth, bs.Height);

                        break;
                    case SpPrimitiveType.Sphere:

                        b = Brep.CreateSphere(((SphereSolid)primitiveSolid).Radius);

                        break;
                    case SpPrimitiveType.Cylinder:

                        var cs = (CylinderSolid)primitiveSolid;

                        b = Brep.CreateCylinder(cs.Radius, cs.Height);

                        break;
                    case SpPrimitiveType.Cone:

                        var ccs = (ConeSolid)primitiveSolid;

                        // A cone picks one of three factories. If both the top radius and the
                        // inner base radius are below 0.0001, it is a plain pointed cone. If the
                        // top radius is above 0.0001 and the inner radius below, it is a frustum.
                        // Anything else, for example top 0 with inner radius 2, or top exactly
                        // 0.0001, takes the hollow form.
                        if (ccs.TopRadius < 0.0001 && ccs.BaseInnerRadius < 0.0001)
                        {
                            b = Brep.CreateCone(ccs.BaseRadius, ccs.Height);
                        }
                        else
                        {
                            if (ccs.TopRadius > 0.0001 && ccs.BaseInnerRadius < 0.0001)
                            {
                                b = Brep.CreateCone(ccs.BaseRadius, ccs.TopRadius, ccs.Height, 0);
                            }
                            else
                            {
                                b = Brep.CreateCone(ccs.BaseRadius, ccs.BaseInnerRadius, ccs.TopRadius, ccs.TopInnerRadius,
                                    ccs.Height, ccs.Distance, 0);
                            }
                        }

                        break;
                    case SpPrimitiveType.Torus:

                        var tors = (TorusSolid)primitiveSolid;

                        b = Brep.CreateTorus(tors.MajorRadius, tors.MinorRadius);

                        break;
                    case SpPrimitiveType.Spring:

                        var spr = (SpringSolid)primitiveSolid;

                        var d = 0.0;

                        // d is the turn count passed to the spring factory. It is zero when the
                        // height cannot hold two wire radii. Otherwise it is the usable height
                        // over the pitch; for example, height 50, wire radius 2 and pitch 5 give
                        // (50 − 4 − 0.1) / 5 = 9.18 turns.
                        if (spr.Height < 2 * spr.WireRadius)
                        {
                            d = 0;
                        }
                        else
                        {
                            d = (spr.Height - 2 * spr.WireRadius - 0.1) / spr.Pitch;
                        }

                        Solid s = null;

                        try
                        {
                            // If the factory throws IndexOutOfRangeException with the smaller
                            // count arguments, the spring is rebuilt once with ten times those
                            // counts; any other exception goes to the outer handler.
                            s = Solid.CreateSpring(spr.Radius, spr.WireRadius, 12, 16, spr.Pitch, d, false, true);
                        }
                        catch (IndexOutOfRangeException)
                        {
                            s = Solid.CreateSpring(spr.Radius, spr.WireRadius, 120, 160, spr.Pitch, d, false, true);
                        }

                        // The spring comes back as a mesh Solid and is turned into a Brep by the
                        // face-walking overload above, so it can be null.
                        b = s.ToBrep();

                        break;
                    // Other primitive kinds leave b null.
                    default:
                        break;
                }
            }
            catch (Exception xxx)
            {
                // Errors from the factories or casts are logged, leaving b null.
                Base.Log.WriteLog(xxx, "", "", false);
            }

            if (b != null)
            {
                // Object data is copied to the Brep only when conversion produced a Brep and the
                // data is present.
                if (primitiveSolid.ObjectData != null)
                {
                    b.EntityData = primitiveSolid.ObjectData;
                }
            }
            return b;
        }

        /// <summary>
        /// The index in edges of the edge that runs along the curve between its end points: the edge
        /// already built for that pair of vertices, else a new one (its end points added to vertices
        /// when they are not there). -1 when the curve starts and ends at one vertex.
        /// </summary>
        private static int Lampa(List<Brep.Edge> edges, List<Point3D> vertices, ICurve curve, Dictionary<Point3D, Index> vertices2idxs, Dictionary<BiIndex, Index> edges2idxs)
        {
            int i1 = LampaVertex(vertices, curve.StartPoint, vertices2idxs);
            int i2 = LampaVertex(vertices, curve.EndPoint, vertices2idxs);
            // Both ends resolved to one vertex within 1e-6, as with a closed or zero-length curve,
            // so no edge is made.
            if (i1 == i2)
                return -1;
            var key = new BiIndex(i1, i2);
            // A pair already seen returns the existing edge without adding the curve again.
            if (edges2idxs.TryGetValue(key, out Index found))
                return found.Ind;
            // A new edge keeps the curve's own direction, so whichever face first uses a segment
            // fixes its stored start and end.
            edges.Add(new Brep.Edge(curve, i1, i2));
            edges2idxs.Add(key, new Index(edges.Count - 1));
            return edges.Count - 1;
        }

        /// <summary>
        /// The edge along the straight line between the two portion vertices the index line names.
        /// </summary>
        private static int Lampa(List<Brep.Edge> edges, List<Point3D> vertices, IndexLine line, Point3D[] portionVertices, Dictionary<Point3D, Index> vertices2idxs, Dictionary<BiIndex, Index> edges2idxs)
        {
            // The two indices point into the portion's vertex array, not into the shared vertices
            // list; Lampa maps the line's end points into that list.
            return Lampa(edges, vertices, new Line(portionVertices[line.V1], portionVertices[line.V2]), vertices2idxs, edges2idxs);
        }

        /// <summary>
        /// The index in vertices of the vertex at the point (within 1e-6), added when it is not there.
        /// </summary>
        private static int LampaVertex(List<Point3D> vertices, Point3D point, Dictionary<Point3D, Index> vertices2idxs)
        {
            // A linear scan, so the tolerance can be applied; the first stored point within 1e-6
            // wins, and the cost grows with the number of vertices.
            foreach (var pair in vertices2idxs)
            {
                if (pair.Key.DistanceTo(point) <= 1e-6)
                    return pair.Value.Ind;
            }
            // An exactly equal point would have matched at distance zero above, so the dictionary
            // Add cannot meet a duplicate key.
            vertices.Add(point);
            vertices2idxs.Add(point, new Index(vertices.Count - 1));
            return vertices.Count - 1;
        }
    }
}
