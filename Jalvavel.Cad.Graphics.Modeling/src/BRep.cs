/*
 * Holds a boundary representation: an ordered vertex list, edges that name their two end vertices
 * by index and carry a trimmed curve, and faces bounded by loops of oriented edges that name edges
 * by index. Every Edge, Face, Loop and OrientedEdge keeps a back reference to the BRep that owns
 * it, and curve lookups go through that owner's Edges list, so an index only means something
 * inside its own BRep. The copy constructor rebuilds the whole graph against the new instance,
 * keeping every index while cloning points, curves and surfaces. Loop.GetPath and
 * OrientedEdge.GetCurve turn the index chain back into geometry, reversing cloned curves where the
 * orientation flags are false.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Graphics.Modeling
{
    public partial class BRep : IObject3D, ICloneable
    {
        #region private fields

        /// <summary>
        /// Ordered vertex list; Edge.P0 and Edge.P1 are positions in it, so reordering or removing
        /// items changes which points existing edges refer to.
        /// </summary>
        private List<Point3D> vertexList;
        
        /// <summary>
        /// Edges are addressed by position through OrientedEdge.EdgeIndex, so the same ordering
        /// rule applies here.
        /// </summary>
        private List<Edge> edgeList;
        
        private List<Face> faceList;

        private Metadata metadata;

        #endregion

        #region public properties

        /// <summary>
        /// These list setters store the caller's list itself without copying, so later edits to
        /// that list show up in this BRep.
        /// </summary>
        public List<Point3D> Vertices
        {

            get => vertexList;

            set
            {
                vertexList = value;
            }
        }

        public List<Edge> Edges
        {
            get => edgeList;

            set
            {
                edgeList = value;
            }
        }

        public List<Face> Faces
        {
            get => faceList;

            set
            {
                faceList = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// The three lists are stored as given; none is copied and no index held by the edges or
        /// loops is checked against them.
        /// </summary>
        public BRep(List<Point3D> vertices, List<Edge> edges, List<Face> faces) : this()
        {
            vertexList = vertices;

            edgeList = edges;

            faceList = faces;
        }

        /// <summary>
        /// Builds a deep copy bound to this instance: vertices and metadata are cloned, and edges,
        /// faces, loops and oriented edges are rebuilt with this BRep as owner. A null source, or a
        /// null list in the source, copies nothing for that part.
        /// </summary>
        public BRep(BRep brep)
            : this()
        {
            if (brep != null)
            {
                // Vertices are copied before edges, because edge indices refer to
                // owner.Vertices.
                if (brep.Vertices != null)
                {
                    vertexList = new List<Point3D>();

                    foreach (var item in brep.Vertices)
                    {

                        vertexList.Add((Point3D)item.Clone());
                    }
                }
                if (brep.Edges != null)
                {
                    edgeList = new List<Edge>();

                    // Each copy keeps the source edge's indices and a clone of its Curve.
                    foreach (var item in brep.Edges)
                    {
                        edgeList.Add(new Edge(this, item));
                    }
                }
                if (brep.Faces != null)
                {
                    faceList = new List<Face>();

                    foreach (var face in brep.Faces)
                    {
                        // Each face copy rebuilds its loops against this instance; since edge
                        // indices are kept unchanged, they resolve to the copied edges at the same
                        // positions.
                        faceList.Add(new Face(this, face));
                    }
                }
                if (brep.Metadata != null)
                {
                    metadata = (Metadata)(brep.Metadata.Clone());
                }
            }
        }

        #endregion

        #region public virtual properties

        public ModelingType ModelingType => ModelingType.Brep;

        public Metadata Metadata
        {
            get => metadata;

            set
            {
                metadata = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Delegates to the copy constructor, so vertices, edge curves and face surfaces in the
        /// result are clones rather than shared objects.
        /// </summary>
        public object Clone()
        {
            return new BRep(this);
        }

        #endregion

        public partial class Edge
        {
            #region private fields

            /// <summary>
            /// Back reference used to resolve P0 and P1 against the owner's Vertices.
            /// </summary>
            private BRep owner;

            private int startIndex;

            private int endIndex;

            private ITrimmedCurve trimmedCurve;
            #endregion

            #region public properties

            /// <summary>
            /// Changing P0 or P1 does not rebuild Curve; the curve keeps the geometry it had.
            /// </summary>
            public int P0
            {
                get => startIndex;

                set
                {
                    startIndex = value;
                }
            }

            public int P1
            {
                get => endIndex;

                set
                {
                    endIndex = value;
                }
            }

            public ITrimmedCurve Curve
            {
                get => trimmedCurve;

                set
                {
                    trimmedCurve = value;
                }
            }

            public BRep BRep => owner;

            #endregion

            #region constructors

            /// <summary>
            /// Builds a straight Segment between the two indexed vertices when both indices are
            /// below the vertex count, and leaves Curve unset otherwise. Example: with 3 vertices,
            /// (0, 2) gets a segment from Vertices[0] to Vertices[2], while (0, 3) gets no curve.
            /// </summary>
            public Edge(BRep brep, int p0, int p1)
                : this(brep)
            {
                startIndex = p0;
 
                endIndex = p1;
 
                // Only the upper bound is tested, so the indices are expected to be non-negative.
                if (owner.Vertices != null 
                        && p0 < owner.Vertices.Count && p1 < owner.Vertices.Count)
                    trimmedCurve = new Segment(brep.Vertices[p0], brep.Vertices[p1]);
            }

            /// <summary>
            /// The given curve replaces the default segment built by the chained constructor, even
            /// when curve is null.
            /// </summary>
            public Edge(BRep brep, int p0, int p1, ITrimmedCurve curve)
                : this(brep, p0, p1)
            {
                trimmedCurve = curve;
            }

            /// <summary>
            /// Copies both indices unchanged and clones the curve, binding the copy to brep, so the
            /// indices must be valid in brep's vertex list. A null edge copies nothing.
            /// </summary>
            public Edge(BRep brep, Edge edge)
                : this(brep)
            {
                if (edge != null)
                {
                    owner = brep; startIndex = edge.P0;

                    P1 = edge.P1;

                    if (edge.Curve != null)
                    {
                        Curve = (ITrimmedCurve)edge.Curve.Clone();
                    }
                }
            }
            #endregion
        }

        public partial class Face
        {
            #region private fields

            private BRep owner;
            
            private ISurface faceSurface;
            
            /// <summary>
            /// Outer boundary loop; GetLoops always lists it first.
            /// </summary>
            private Loop outerLoop;
            
            /// <summary>
            /// Stays null when there are no internal loops; GetLoops treats null as an empty set.
            /// </summary>
            private List<Loop> innerLoops;

            #endregion

            #region public properties

            public ISurface Surface
            {
                get => faceSurface;

                set
                {
                    faceSurface = value;
                }
            }

            public Loop ExternalLoop
            {
                get => outerLoop;

                set
                {
                    outerLoop = value;
                }
            }

            public List<Loop> InternalLoops
            {
                get => innerLoops;

                set
                {
                    innerLoops = value;
                }
            }

            public BRep Brep => owner;

            #endregion

            #region constructors

            /// <summary>
            /// Stores the loop list itself rather than a copy; when internalLoops is null the field
            /// is left as the chained constructor set it.
            /// </summary>
            public Face(BRep brep, Loop externalLoop, List<Loop> internalLoops = null)
                : this(brep)
            {
                outerLoop = externalLoop;

                if (internalLoops != null)
                {
                    innerLoops = internalLoops;
                }
            }

            public Face(BRep brep, ISurface surface, Loop externalLoop, List<Loop> internalLoops = null)
                : this(brep, externalLoop, internalLoops)
            {
                faceSurface = surface;
            }


            /// <summary>
            /// Clones the surface and rebuilds every loop, with its oriented edges, against brep
            /// while keeping the edge indices. A null ExternalLoop in the source still yields a
            /// Loop bound to brep, one that copies nothing.
            /// </summary>
            public Face(BRep brep, Face face)
                : this(brep)
            {
                if (face != null)
                {
                    owner = brep;

                    // The null-conditional leaves Surface null when the source face has none,
                    // instead of throwing.
                    Surface = (ISurface)face.Surface?.Clone();

                    outerLoop = new Loop(owner, face.ExternalLoop);
                    if (face.InternalLoops != null)
                    {
                        InternalLoops = new List<Loop>();

                        foreach (var item in face.InternalLoops)
                        {

                            InternalLoops.Add(new Loop(owner, item));
                        }
                    }
                }
            }

            #endregion

            #region public methods

            /// <summary>
            /// Returns a new list holding the outer loop followed by the internal loops in their
            /// stored order; the outer loop is included even when null. Example: one outer loop and
            /// two internal loops give a list of three.
            /// </summary>
            public List<Loop> GetLoops()
            {
                var r = new List<Loop>() { outerLoop };

                if (innerLoops != null)
                {
                    r.AddRange(innerLoops);
                }

                return r;
            }

            #endregion
        }

        public partial class Loop
        {
            #region private fields

            private BRep owner;
            
            /// <summary>
            /// Each item names an edge by its index in the owner's Edges and says whether that edge
            /// is walked in its stored direction.
            /// </summary>
            private List<OrientedEdge> orientedEdges;

            /// <summary>
            /// When false, GetPath reverses the assembled path as a whole after adding every curve.
            /// </summary>
            private bool orientation;

            #endregion

            #region public properties

            public List<OrientedEdge> OrientedEdges
            {
                get => orientedEdges;

                set
                {
                    orientedEdges = value;
                }
            }

            public bool Orientation
            {
                get => orientation;

                set
                {
                    orientation = value;
                }
            }

            public BRep BRep => owner;

            #endregion

            #region constructors

            /// <summary>
            /// Orientation defaults to true, which means GetPath returns the path exactly as
            /// assembled.
            /// </summary>
            public Loop(BRep brep, List<OrientedEdge> orientedEdge)
                : this(brep)
            {
                orientedEdges = orientedEdge;
                orientation = true;
            }

            public Loop(BRep brep, List<OrientedEdge> orientedEdge, bool sens)
                : this(brep, orientedEdge)
            {
                orientation = sens;
            }

            /// <summary>
            /// Rebuilds each oriented edge against brep, keeping its index and direction flag, and
            /// copies Orientation. A null source copies nothing.
            /// </summary>
            public Loop(BRep brep, Loop loop)
                : this(brep)
            {
                if (loop != null)
                {
                    owner = brep;
                    if (loop.OrientedEdges != null)
                    {
                        orientedEdges = new List<OrientedEdge>();

                        foreach (var item in loop.OrientedEdges)
                        {
                            orientedEdges.Add(new OrientedEdge(owner, item));
                        }
                    }
                    orientation = loop.Orientation;
                }
            }

            #endregion

            #region public methods

            /// <summary>
            /// Clones each referenced edge curve, reverses the clone when its oriented edge is
            /// flagged opposite, and appends it; a curve that is itself a Path contributes its
            /// sub-curves one by one, so the result is flat. Returns null when the loop has no
            /// owner.
            /// </summary>
            public Path GetPath()
            {
                if (owner != null)
                {
                    var path = new Path();

                    if (orientedEdges != null)
                    {
                        foreach (var item in orientedEdges)
                        {
                            // Assembly stops at the first problem rather than skipping it: a null
                            // or empty Edges list, or an edge with no curve, ends the walk and the
                            // curves gathered so far are returned. An EdgeIndex outside the list
                            // throws from the List indexer.
                            if (owner.Edges == null)
                            {
                                break;
                            }
                            else if (owner.Edges.Count == 0)
                            {
                                break;
                            }
                            else if (owner.Edges[item.EdgeIndex] is Edge edge)
                            {
                                if (edge.Curve == null)
                                {
                                    break;
                                }
                                else
                                {
                                    // Working on a clone keeps Reverse from changing the stored
                                    // edge curve, which other loops may also reference.
                                    var curve = (ITrimmedCurve)owner.Edges[item.EdgeIndex].Curve.Clone();
                                    if (!item.SameOrientation)
                                    {
                                        curve.Reverse();
                                    }
                                    if (curve is Path curveAsPath)
                                    {
                                        foreach (var item2 in curveAsPath.Curves)
                                        {
                                            path.Curves.Add(item2);
                                        }
                                    }
                                    else
                                    {
                                        path.Curves.Add(curve);
                                    }
                                }
                            }
                        }
                    }
                    // Example: oriented edges e0 forward and e1 flagged opposite give the curves
                    // of e0 and then reversed e1; when orientation is false, that whole path is
                    // then reversed.
                    if (!orientation)
                    {
                        path.Reverse();
                    }
                    return path;
                }
                return null;
            }
            #endregion
        }

        public class OrientedEdge
        {
            #region private fields

            private BRep owner;

            /// <summary>
            /// Position in the owner's Edges; it is not range-checked when set.
            /// </summary>
            private int index;

            private bool isSameOrientation;

            #endregion

            #region public properties

            public int EdgeIndex
            {
                get => index;

                set
                {
                    index = value;
                }
            }

            public bool SameOrientation
            {
                get => isSameOrientation;

                set
                {
                    isSameOrientation = value;
                }
            }

            public BRep BRep => owner;

            #endregion

            #region constructors

            public OrientedEdge(BRep brep)
            {
                    owner = brep;
            }


            /// <summary>
            /// sameOrientation defaults to true, so the edge is used in its stored direction unless
            /// told otherwise.
            /// </summary>
            public OrientedEdge(BRep brep, int edgeIndex, bool sameOrientation = true)
                : this(brep)
            {
                index = edgeIndex;
                isSameOrientation = sameOrientation;
            }

            /// <summary>
            /// Copies the index and the direction flag and binds the copy to brep. A null source
            /// copies nothing.
            /// </summary>
            public OrientedEdge(BRep brep, OrientedEdge oedge)
                : this(brep)
            {
                if (oedge != null)
                {
                    owner = brep;

                    index = oedge.EdgeIndex;

                    isSameOrientation = oedge.SameOrientation;
                }
            }

            #endregion


            #region public methods

            /// <summary>
            /// Returns a clone of the referenced edge's curve, reversed when SameOrientation is
            /// false. Returns null when there is no owner, when Edges is null or empty, or when the
            /// edge has no curve. An index outside the list throws from the List indexer.
            /// </summary>
            public ITrimmedCurve GetCurve()
            {
                if (owner != null)
                {
                    ITrimmedCurve r = null;
                    if (owner.Edges != null)
                    {
                        if (owner.Edges.Count > 0)
                        {
                            if (owner.Edges[index].Curve != null)
                            {
                                r = (ITrimmedCurve)owner.Edges[index].Curve.Clone();
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                            return null;
                    }
                    else
                        return null;

                    // Every branch that leaves r unassigned has already returned, so r holds the
                    // clone at this point.
                    if (!isSameOrientation)
                        r.Reverse();

                    return r;
                }
                return null;
            }
            #endregion
        }
    }
}
