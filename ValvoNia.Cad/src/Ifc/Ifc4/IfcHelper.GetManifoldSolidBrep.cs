/*
 * Converts an IFC 2x3 manifold solid boundary representation from the Xbim object model into the
 * library's own ManifoldSolidBrep tree, rebuilding the outer shell face by face.
 * GetManifoldSolidBrep gets an empty target object from GetFacetedBrep. It then walks Outer,
 * CfsFaces, Bounds and their loops, creating a matching Face, FaceBound and Loop for each IFC
 * entity and passing every Cartesian coordinate through generics.Round with the given precision.
 * Only faceted B-reps produce a result, and any other subtype yields null. Each IFC vertex
 * reference becomes a new VertexPoint, so vertices shared between edges in the source are separate
 * objects in the output.
 */
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.GeometricModelResource;
using ValvoNia.Cad.Geometry.Modeling.Cad;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using generics = ValvoNia.Base.Tools.Math;

using static ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.OrientedEdge;
using System;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;

namespace ValvoNia.Cad.Ifc.Ifc4
{
    internal partial class IfcHelper
    {
        /// <summary>
        /// Returns null when ifcSolid is not an IfcFacetedBrep, because no other subtype creates
        /// the target object. Children are added to their parent collections before they are
        /// filled. An entity whose type is not handled therefore still leaves a placeholder in the
        /// tree, such as a Face without bounds or a FaceBound whose Bound stays unset. The
        /// precision value goes unchanged to every generics.Round call.
        /// </summary>
        internal static ManifoldSolidBrep GetManifoldSolidBrep(IfcManifoldSolidBrep ifcSolid, double precision = 1E-06)
        {
            // A null argument is rejected up front, because every later step dereferences
            // ifcSolid.
            if (ifcSolid == null)
            {
                throw new ArgumentNullException("Undefined IfcManifoldSolidBrep- argument ifcSolid is null");
            }

            // Stays null unless a handled subtype matches below, and that null is what callers
            // receive for unsupported solids.
            ManifoldSolidBrep tSolid = null;

            // The tSolid == null test is always true at this point, since tSolid was just set to
            // null. The branch therefore depends only on the subtype check.
            if (tSolid == null && ifcSolid is IfcFacetedBrep)
            {
                // GetFacetedBrep returns an empty FacetedBrep, and its Outer shell is filled by
                // the code that follows.
                tSolid = GetFacetedBrep((IfcFacetedBrep)ifcSolid, precision);
            }

            // Skipping this block for a null result makes non-faceted input return null without
            // reading Outer.
            if (tSolid != null)
            {
                // With a null Outer, the returned solid keeps whatever Outer the FacetedBrep
                // constructor gave it.
                if (ifcSolid.Outer != null)
                {
                    var ifcOuter = ifcSolid.Outer;

                    // The new shell is attached to the solid before any faces are read, so the
                    // solid holds a ClosedShell even when the face loop never runs.
                    var solidOuter = new ClosedShell();
                    tSolid.Outer = solidOuter;


                    // A null or empty face list leaves an empty ClosedShell on the solid.
                    if (ifcOuter.CfsFaces != null && ifcOuter.CfsFaces.Count > 0)
                    {
                        foreach (var ifcFace in ifcOuter.CfsFaces)
                        {
                            var solidFace = new Face();

                            // The face is added before its bounds are read. A source face with no
                            // bounds still appears as an empty Face, so the face count and order
                            // match the IFC shell.
                            solidOuter.CfsFaces.Add(solidFace);
                           

                            if (ifcFace.Bounds != null && ifcFace.Bounds.Count > 0)
                            {
                                foreach (var ifcBound in ifcFace.Bounds)
                                {
                                    FaceBound solidFaceBound = null;

                                    // IfcFaceOuterBound becomes FaceOuterBound, and every other
                                    // bound, including holes, becomes a plain FaceBound. Example:
                                    // a face with one outer bound and two holes gives one
                                    // FaceOuterBound and two FaceBound entries, in the source
                                    // order.
                                    if (ifcBound is IfcFaceOuterBound)
                                    {
                                        solidFaceBound = new FaceOuterBound();
                                    }
                                    else
                                    {
                                        solidFaceBound = new FaceBound();
                                    }

                                    solidFace.Bounds.Add(solidFaceBound);
                                    // Orientation is copied as given. It says whether the loop is
                                    // used in its own direction or reversed relative to the face.
                                    solidFaceBound.Orientation = ifcBound.Orientation;

                                    // A bound without a loop stays in Bounds with its Bound left
                                    // unset.
                                    if (ifcBound.Bound != null)
                                    {
                                        var ifcLoop = ifcBound.Bound;

                                        // Remains null when the loop is none of the three handled
                                        // kinds, in which case no Bound is assigned.
                                        Loop solidLoop = null;

                                        // A vertex loop is a single point. The VertexLoop is
                                        // created even when its vertex or geometry later turns out
                                        // to be missing or of another type.
                                        if (ifcLoop is IfcVertexLoop)
                                        {
                                            solidLoop = new VertexLoop();
                                            var ifcVertexLoop = (IfcVertexLoop)ifcLoop;
                                            if (ifcVertexLoop.LoopVertex != null)
                                            {
                                                // Only IfcVertexPoint vertices are converted, and
                                                // any other vertex kind leaves LoopVertex null.
                                                if (ifcVertexLoop.LoopVertex is IfcVertexPoint)
                                                {
                                                    var solidVertex = new VertexPoint();
                                                    ((VertexLoop)solidLoop).LoopVertex = solidVertex;

                                                    var ifcVertexPoint = (IfcVertexPoint)ifcVertexLoop.LoopVertex;

                                                    if (ifcVertexPoint.VertexGeometry != null)
                                                    {
                                                        // Only Cartesian point geometry is copied, and any
                                                        // other point kind leaves VertexGeometry null on the
                                                        // new vertex.
                                                        if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                                                        {
                                                            var cartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                                                            var vertedGeom = new CartesianPoint();

                                                            // Coordinates are stored in X, Y, Z order, each
                                                            // rounded with the precision argument.
                                                            vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.X, precision));
                                                            vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Y, precision));

                                                            // Z is added only for three-dimensional points, so a
                                                            // 2D point yields a two-element Coordinates list.
                                                            if (cartesianPoint.Dim == 3)
                                                            {
                                                                vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Z, precision));
                                                            }
                                                            solidVertex.VertexGeometry = vertedGeom;                                                            
                                                        }
                                                    }                                                   
                                                }
                                            }
                                        }
                                        else if (ifcLoop is IfcEdgeLoop)
                                        {
                                            // Each IFC edge becomes an OrientedEdge. It is added
                                            // to EdgeList before its vertices are set, so list
                                            // count and order follow the source even when some
                                            // vertices cannot be converted.
                                            solidLoop = new EdgeLoop();

                                            var ifcEdgeLoop = (IfcEdgeLoop)ifcLoop;
                                            if (ifcEdgeLoop.EdgeList != null
                                                && ifcEdgeLoop.EdgeList.Count > 0)
                                            {
                                                foreach (var ifcEdge in ifcEdgeLoop.EdgeList)
                                                {
                                                    var solidEdge = new OrientedEdge();
                                                    ((EdgeLoop)solidLoop).EdgeList.Add(solidEdge);

                                                    // Start and end vertices are converted into fresh
                                                    // VertexPoint objects. An IFC vertex that ends one
                                                    // edge and starts the next therefore gives two
                                                    // separate copies with equal coordinates.
                                                    if (ifcEdge.EdgeStart != null)
                                                    {
                                                        // Vertices that are not IfcVertexPoint leave
                                                        // EdgeStart unset.
                                                        if (ifcEdge.EdgeStart is IfcVertexPoint)
                                                        {
                                                            var solidEdgeStartVertex = new VertexPoint();

                                                            solidEdge.EdgeStart = solidEdgeStartVertex;

                                                            var ifcVertexPoint = (IfcVertexPoint)ifcEdge.EdgeStart;

                                                            if (ifcVertexPoint.VertexGeometry != null)
                                                            {
                                                                if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                                                                {
                                                                    var cartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                                                                    var vertedGeom = new CartesianPoint();

                                                                    vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.X, precision));
                                                                    vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Y, precision));

                                                                    // Same dimension rule as elsewhere: 2D points get
                                                                    // two coordinates, 3D points three.
                                                                    if (cartesianPoint.Dim == 3)
                                                                    {
                                                                        vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Z, precision));
                                                                    }
                                                                    solidEdgeStartVertex.VertexGeometry = vertedGeom;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The end vertex follows the same rules as the start
                                                    // vertex.
                                                    if (ifcEdge.EdgeEnd != null)
                                                    {
                                                        if (ifcEdge.EdgeEnd is IfcVertexPoint)
                                                        {
                                                            var solidEdgeEndVertex = new VertexPoint();

                                                            solidEdge.EdgeEnd = solidEdgeEndVertex;

                                                            var ifcVertexPoint = (IfcVertexPoint)ifcEdge.EdgeEnd;
                                                            if (ifcVertexPoint.VertexGeometry != null)
                                                            {
                                                                if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                                                                {
                                                                    var cartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                                                                    var vertedGeom = new CartesianPoint();

                                                                    vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.X, precision));
                                                                    vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Y, precision));

                                                                    if (cartesianPoint.Dim == 3)
                                                                    {
                                                                        vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Z, precision));
                                                                    }
                                                                    solidEdgeEndVertex.VertexGeometry = vertedGeom;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The underlying Edge carries its own start and end
                                                    // vertices. These are converted again rather than
                                                    // shared with the OrientedEdge's vertices, giving up
                                                    // to four VertexPoint objects per edge.
                                                    if (ifcEdge.EdgeElement != null)
                                                    {
                                                        var ifcCurve = ifcEdge.EdgeElement;

                                                        var solidCurve = new Edge();

                                                        solidEdge.EdgeElement = solidCurve;
                                                        // Orientation is copied only when an edge element
                                                        // exists. Without one, the OrientedEdge keeps the
                                                        // orientation it was constructed with.
                                                        solidEdge.Orientation = ifcEdge.Orientation;

                                                        // Start vertex of the underlying edge, converted
                                                        // with the same type checks and rounding as above.
                                                        if (ifcCurve.EdgeStart != null)
                                                        {
                                                            if (ifcCurve.EdgeStart is IfcVertexPoint)
                                                            {
                                                                var solidCurveStartVertex = new VertexPoint();

                                                                solidCurve.EdgeStart = solidCurveStartVertex;

                                                                var ifcVertexPoint = (IfcVertexPoint)ifcCurve.EdgeStart;

                                                                if (ifcVertexPoint.VertexGeometry != null)
                                                                {
                                                                    if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                                                                    {
                                                                        var cartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                                                                        var vertedGeom = new CartesianPoint();

                                                                        vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.X, precision));
                                                                        vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Y, precision));

                                                                        if (cartesianPoint.Dim == 3)
                                                                        {
                                                                            vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Z, precision));
                                                                        }
                                                                        solidCurveStartVertex.VertexGeometry = vertedGeom;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // End vertex of the underlying edge, converted the
                                                        // same way.
                                                        if (ifcCurve.EdgeEnd != null)
                                                        {
                                                            if (ifcCurve.EdgeEnd is IfcVertexPoint)
                                                            {
                                                                var solidCurveEndVertex = new VertexPoint();

                                                                solidCurve.EdgeEnd = solidCurveEndVertex;

                                                                var ifcVertexPoint = (IfcVertexPoint)ifcCurve.EdgeEnd;
                                                                if (ifcVertexPoint.VertexGeometry != null)
                                                                {
                                                                    if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                                                                    {
                                                                        var cartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                                                                        var vertedGeom = new CartesianPoint();

                                                                        vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.X, precision));
                                                                        vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Y, precision));

                                                                        if (cartesianPoint.Dim == 3)
                                                                        {
                                                                            vertedGeom.Coordinates.Add(generics.Round(cartesianPoint.Z, precision));
                                                                        }
                                                                        solidCurveEndVertex.VertexGeometry = vertedGeom;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (ifcLoop is IfcPolyLoop)
                                        {
                                            // Each polygon point becomes a CartesianPoint in
                                            // source order, so the closing edge from the last
                                            // point back to the first stays implicit.
                                            solidLoop = new PolyLoop();

                                            var ifcPolyLoop = (IfcPolyLoop)ifcLoop;

                                            if (ifcPolyLoop.Polygon != null
                                                && ifcPolyLoop.Polygon.Count > 0)
                                            {
                                                // Example: a square poly loop of four IFC points
                                                // yields a PolyLoop whose Polygon holds four
                                                // CartesianPoints, each with three rounded
                                                // coordinates.
                                                foreach (var point in ifcPolyLoop.Polygon)
                                                {
                                                    var vertedGeom = new CartesianPoint();

                                                    vertedGeom.Coordinates.Add(generics.Round(point.X, precision));
                                                    vertedGeom.Coordinates.Add(generics.Round(point.Y, precision));
                                                    // Unlike the vertex branches, Z is added without a
                                                    // Dim check, so every polygon point gets three
                                                    // coordinates.
                                                    vertedGeom.Coordinates.Add(generics.Round(point.Z, precision));

                                                    ((PolyLoop)solidLoop).Polygon.Add(vertedGeom);
                                                }
                                            }
                                        }

                                        // The loop is assigned only when one of the three branches
                                        // created it.
                                        if (solidLoop != null)
                                        {
                                            solidFaceBound.Bound = solidLoop;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }




            // The result is either the populated FacetedBrep or null for an unsupported subtype.
            return tSolid;
        }

        
   

        /// <summary>
        /// Rejects null and returns a new FacetedBrep without reading anything else from ifcBrep or
        /// using precision. The faces come only from the copy done afterwards in
        /// GetManifoldSolidBrep.
        /// </summary>
        internal static FacetedBrep GetFacetedBrep(IfcFacetedBrep ifcBrep, double precision = 1E-06)
        {
            if (ifcBrep == null)
            {
                throw new ArgumentNullException("Undefined IfcFacetedBrep- argument ifcBrep is null");
            }

            return new FacetedBrep();
        }

    }
}
