/*
 * Converts an IFC 2x3 manifold solid brep into the program's own ManifoldSolidBrep model.
 * GetManifoldSolidBrep first asks GetFacetedBrep for the target object, then walks the source's
 * Outer connected face set face by face, bound by bound and loop by loop, rebuilding each level as
 * new ClosedShell, Face, FaceBound and Loop objects. Every Cartesian point passes through
 * ifc.ConvertLengthMeasure and is then rounded with the same precision. Input that is not an
 * IfcFacetedBrep yields null and no shell is built.
 */
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.RepresentationResource;
using System;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using ValvoNia.Base.Tools;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
  internal partial class IfcHelper
  {
    /// <summary>
    /// Returns null unless ifcSolid is an IfcFacetedBrep. ifc supplies the length-unit conversion,
    /// and precision, 0.000001 by default, is handed to every Math.Round call and to
    /// GetFacetedBrep.
    /// </summary>
    internal static ManifoldSolidBrep GetManifoldSolidBrep(IfcManifoldSolidBrep ifcSolid,
      IfcData ifc, double precision = 0.000001)
    {
      // Only ifcSolid is checked here; a null ifc surfaces later, at the first coordinate
      // conversion.
      if (ifcSolid == null) throw new ArgumentNullException("ifcSolid");

      ManifoldSolidBrep brep = null;

      // Faceted Brep
      if (brep == null)
      {
        // This type test is the only place brep gets a value, so every other IfcManifoldSolidBrep
        // subtype leaves brep null and skips the whole conversion below.
        if (ifcSolid is IfcFacetedBrep)
          brep = GetFacetedBrep((IfcFacetedBrep)ifcSolid, ifc, precision);
      }

      // Shell building is guarded by a non-null brep; if GetFacetedBrep returned null, the method
      // returns null here as well.
      if (brep != null)
      {
        // With a null Outer the caller gets the brep returned by GetFacetedBrep with no Outer
        // shell assigned.
        if (ifcSolid.Outer != null)
        {
          // connected face set

          IfcConnectedFaceSet faceSet = ifcSolid.Outer;

          ClosedShell cShell = new ClosedShell();
          // The shell is attached before any faces are added, so an empty CfsFaces list still
          // leaves brep with an empty ClosedShell.
          brep.Outer = cShell;

          // face

          if (faceSet.CfsFaces != null && faceSet.CfsFaces.Count > 0)
          {
            // Each source face produces exactly one Face, added in source order even when it has
            // no bounds, so face counts and indices match the IFC set.
            foreach (IfcFace ifcFace in faceSet.CfsFaces)
            {
              Face face = new Face();
              cShell.CfsFaces.Add(face);

              if (ifcFace.Bounds != null && ifcFace.Bounds.Count > 0)
              {
                foreach (IfcFaceBound ifcFaceBound in ifcFace.Bounds)
                {
                  // face bound
                  FaceBound faceBound = null;
                  // IfcFaceOuterBound is tested first so outer bounds keep their type; any other
                  // IfcFaceBound becomes a plain FaceBound.
                  if (ifcFaceBound is IfcFaceOuterBound)
                    faceBound = new FaceOuterBound();
                  else faceBound = new FaceBound();
                  // The bound is added and its Orientation copied before its loop is examined, so
                  // a bound whose Bound is null or of an unhandled loop type stays in the list
                  // with no loop.
                  face.Bounds.Add(faceBound);
                  faceBound.Orientation = ifcFaceBound.Orientation;

                  if (ifcFaceBound.Bound != null)
                  {
                    // loop
                    IfcLoop ifcLoop = ifcFaceBound.Bound;
                    Loop loop = null;

                    // Three loop kinds are handled: vertex, edge and poly loops. Any other loop
                    // type leaves loop null, and the check before assignment then leaves
                    // faceBound.Bound unset.
                    if (ifcLoop is IfcVertexLoop)
                    {
                      //Vertex Loop

                      loop = new VertexLoop();
                      IfcVertexLoop ifcVertexLoop = (IfcVertexLoop)ifcLoop;
                      if (ifcVertexLoop.LoopVertex != null)
                      {
                        // Only IfcVertexPoint vertices are converted; for any other vertex type
                        // the VertexLoop keeps no LoopVertex.
                        if (ifcVertexLoop.LoopVertex is IfcVertexPoint)
                        {
                          VertexPoint vertexPoint = new VertexPoint();

                          ((VertexLoop)loop).LoopVertex = vertexPoint;

                          IfcVertexPoint ifcVertexPoint = (IfcVertexPoint)ifcVertexLoop.LoopVertex;

                          // A vertex with no geometry, or with geometry other than an
                          // IfcCartesianPoint, keeps a VertexPoint that has no VertexGeometry.
                          if (ifcVertexPoint.VertexGeometry != null)
                          {
                            if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                            {
                              IfcCartesianPoint ifcCartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                              CartesianPoint cPoint = new CartesianPoint();

                              // Each coordinate is converted to the program's length unit first
                              // and rounded afterwards, so precision applies to converted values.
                              // For example, a converted value of 1.23456789 with precision
                              // 0.000001 would be rounded to a multiple of that step.
                              cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.X), precision));
                              cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Y), precision));
                              // Z is added only when Dim is 3, so a 2D point gets two coordinates
                              // and the Coordinates list is two or three long.
                              if (ifcCartesianPoint.Dim == 3) cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Z), precision));

                              vertexPoint.VertexGeometry = cPoint;
                            }
                          }
                        }
                      }



                    }
                    else if (ifcLoop is IfcEdgeLoop)
                    {
                      // Edge Loop
                      loop = new EdgeLoop();
                      IfcEdgeLoop ifcEdgeLoop = (IfcEdgeLoop)ifcLoop;

                      if (ifcEdgeLoop.EdgeList != null && ifcEdgeLoop.EdgeList.Count > 0)
                      {
                        // Every IfcOrientedEdge becomes one OrientedEdge added in list order. Its
                        // EdgeStart and EdgeEnd are rebuilt from the oriented edge's own vertices
                        // and then again from its EdgeElement, so the same IFC vertex can appear
                        // as several separate VertexPoint objects.
                        foreach (IfcOrientedEdge ifcOrientedEdge in ifcEdgeLoop.EdgeList)
                        {
                          OrientedEdge orientedEdge = new OrientedEdge();

                          ((EdgeLoop)loop).EdgeList.Add(orientedEdge);

                          // start
                          if (ifcOrientedEdge.EdgeStart != null && ifcOrientedEdge.EdgeStart is IfcVertexPoint)
                          {
                            // A new VertexPoint is created per reference, so vertices shared
                            // between edges in IFC are not shared in the result.
                            VertexPoint vertexPoint = new VertexPoint();

                            orientedEdge.EdgeStart = vertexPoint;

                            IfcVertexPoint ifcVertexPoint = (IfcVertexPoint)ifcOrientedEdge.EdgeStart;

                            if (ifcVertexPoint.VertexGeometry != null)
                            {
                              if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                              {
                                IfcCartesianPoint ifcCartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                                CartesianPoint cPoint = new CartesianPoint();

                                cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.X), precision));
                                cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Y), precision));
                                if (ifcCartesianPoint.Dim == 3) cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Z), precision));

                                vertexPoint.VertexGeometry = cPoint;
                              }
                            }



                          }

                          // end
                          if (ifcOrientedEdge.EdgeEnd != null && ifcOrientedEdge.EdgeEnd is IfcVertexPoint)
                          {
                            // The same handling as the start vertex: a non-IfcVertexPoint end
                            // leaves EdgeEnd unset, and missing or non-Cartesian geometry leaves
                            // the VertexPoint without VertexGeometry.
                            VertexPoint vertexPoint = new VertexPoint();

                            orientedEdge.EdgeEnd = vertexPoint;

                            IfcVertexPoint ifcVertexPoint = (IfcVertexPoint)ifcOrientedEdge.EdgeEnd;

                            if (ifcVertexPoint.VertexGeometry != null)
                            {
                              if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                              {
                                IfcCartesianPoint ifcCartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                                CartesianPoint cPoint = new CartesianPoint();

                                cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.X), precision));
                                cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Y), precision));
                                if (ifcCartesianPoint.Dim == 3) cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Z), precision));

                                vertexPoint.VertexGeometry = cPoint;
                              }
                            }



                          }

                          // element
                          if (ifcOrientedEdge.EdgeElement != null)
                          {
                            // Orientation is copied only inside this branch, so an oriented edge
                            // with no EdgeElement keeps OrientedEdge's default Orientation.
                            Edge edge = new Edge();

                            orientedEdge.EdgeElement = edge;

                            // orientation
                            orientedEdge.Orientation = ifcOrientedEdge.Orientation;

                            // start
                            if (ifcOrientedEdge.EdgeElement.EdgeStart != null && ifcOrientedEdge.EdgeElement.EdgeStart is IfcVertexPoint)
                            {
                              // These vertices come from the underlying edge rather than the
                              // oriented edge, so with Orientation false they may be the reverse
                              // of the oriented edge's start and end.
                              VertexPoint vertexPoint = new VertexPoint();

                              edge.EdgeStart = vertexPoint;

                              IfcVertexPoint ifcVertexPoint = (IfcVertexPoint)ifcOrientedEdge.EdgeElement.EdgeStart;

                              if (ifcVertexPoint.VertexGeometry != null)
                              {
                                if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                                {
                                  IfcCartesianPoint ifcCartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                                  CartesianPoint cPoint = new CartesianPoint();

                                  cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.X), precision));
                                  cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Y), precision));
                                  if (ifcCartesianPoint.Dim == 3) cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Z), precision));

                                  vertexPoint.VertexGeometry = cPoint;
                                }
                              }



                            }

                            // end
                            if (ifcOrientedEdge.EdgeElement.EdgeEnd != null && ifcOrientedEdge.EdgeElement.EdgeEnd is IfcVertexPoint)
                            {
                              VertexPoint vertexPoint = new VertexPoint();

                              edge.EdgeEnd = vertexPoint;

                              IfcVertexPoint ifcVertexPoint = (IfcVertexPoint)ifcOrientedEdge.EdgeElement.EdgeEnd;

                              if (ifcVertexPoint.VertexGeometry != null)
                              {
                                if (ifcVertexPoint.VertexGeometry is IfcCartesianPoint)
                                {
                                  IfcCartesianPoint ifcCartesianPoint = (IfcCartesianPoint)ifcVertexPoint.VertexGeometry;

                                  CartesianPoint cPoint = new CartesianPoint();

                                  cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.X), precision));
                                  cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Y), precision));
                                  if (ifcCartesianPoint.Dim == 3) cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Z), precision));

                                  vertexPoint.VertexGeometry = cPoint;
                                }
                              }



                            }
                          }
                        }
                      }
                    }
                    else if (ifcLoop is IfcPolyLoop)
                    {
                      // Poly Loop
                      loop = new PolyLoop();
                      IfcPolyLoop ifcPolyLoop = (IfcPolyLoop)ifcLoop;

                      // A null or empty Polygon leaves the PolyLoop with no points; it is still
                      // assigned to the bound.
                      if (ifcPolyLoop.Polygon != null && ifcPolyLoop.Polygon.Count > 0)
                      {
                        // Points keep their source order, which defines the polygon's winding.
                        // Each is converted and rounded like every other point, and a 2D point
                        // again gets two coordinates.
                        foreach (IfcCartesianPoint ifcCartesianPoint in ifcPolyLoop.Polygon)
                        {
                          CartesianPoint cPoint = new CartesianPoint();

                          cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.X), precision));
                          cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Y), precision));
                          if (ifcCartesianPoint.Dim == 3) cPoint.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCartesianPoint.Z), precision));

                          ((PolyLoop)loop).Polygon.Add(cPoint);
                        }
                      }

                    }

                    // This is the only place the loop is attached, after it has been filled, so an
                    // unhandled loop type leaves Bound untouched.
                    if (loop != null) faceBound.Bound = loop;
                  }
                }
              }
            }
          }
        }
      }

      // Null for non-faceted input; otherwise the brep from GetFacetedBrep with its Outer shell
      // filled in as above.
      return brep;
    }

    /// <summary>
    /// Called only for IfcFacetedBrep input, and the shell is added by the caller afterwards. ifc
    /// and precision are accepted but not used in the shown body.
    /// </summary>
    internal static FacetedBrep GetFacetedBrep(IfcFacetedBrep ifcBrep, IfcData ifc, double precision = 0.000001)
    {
      if (ifcBrep == null) throw new ArgumentNullException("ifcBrep");

      // Returns a new empty FacetedBrep on every call, so all topology in the result comes from
      // GetManifoldSolidBrep's walk of Outer.
      return new FacetedBrep();
    }
  }
}
