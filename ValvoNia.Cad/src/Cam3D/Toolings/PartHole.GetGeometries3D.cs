/*
 * Builds the 3D and optional 2D drawing geometry of a part hole: an extruded cut face with outline
 * curves for shaped holes, cross or plus marks with a small cone for point holes, and reference
 * lines for circular holes. GetGeometries3D walks each cell of the reference point grid, asks
 * GetContour and GetExtrusion for the outline and cut vector at that point, and emits models
 * tagged with the hole's Id. GetOptionsGeometries3D reuses those models, or computes them itself
 * when handed an empty list, and passes each one to every option so the option can derive its own
 * models. When get2DGeometries is set, outlines and marks are replaced by their GetGeometryPlane2D
 * projection wherever that projection is not null. GetTransformedTooling clones the hole and maps
 * its reference points through a matrix.
 */
namespace ValvoNia.Cad.Cam3D.Toolings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.ProfileItems;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Array;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Geometry.Model;

    public sealed partial class PartHole : PartTooling, IEquatable<PartHole>
    {
        /// <summary>
        /// Returns a new list, which is empty when the profile, hole geometry or reference points
        /// fail the checks below. precision serves both as the backward shift of the outline and as
        /// the rounding tolerance. get2DGeometries swaps outlines for their projected form and
        /// leaves out the far-end curve of shallow holes.
        /// </summary>
        internal List<Model3D> GetGeometries3D(
            double precision = 1e-6,
            ProfileItem profileItem = null,
            bool useTransformations = true,
            bool get2DGeometries = false,
            bool reverseNegativeView = false
        )
        {
            List<Model3D> geometries = new List<Model3D>();

            // With no profile item given, the one of the owning part is used; if there is no part
            // either, profileItem stays null.
            if (profileItem == null)
            {
                Part part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }

            Profile profile = profileItem.GetProfile();

            // Every guard must hold: a typed profile, a known hole geometry, at least one
            // reference point and a set plane. If any of them fails, the empty list is returned.
            if ( //
            profile != null
                && profile.Type != default(SectionType)
                && this.geometry != PartHoleGeometry.Unknown
                && this.refPoints != null
                && this.refPoints.NbPoints > 0
                && this.refPoints.Plane != default(PartPlane)
            )
            {
                // Each cell of the point grid is handled on its own, so a 2 by 3 grid yields up to
                // six sets of models, appended row by row.
                for (int i = 0; i < this.RefPoints.PointList.GetLength(0); i++)
                {
                    for (int j = 0; j < this.RefPoints.PointList.GetLength(1); j++)
                    {
                        var point = this.RefPoints.PointList[i, j];
                        var contour = this.GetContour(point, false);
                        var extrusion = this.GetExtrusion(point, false, profileItem);

                        // Points whose contour is null or has no curves add nothing to the list.
                        if (contour != null && contour.Curves.Count > 0)
                        {
                            // Shaped holes become an extruded cut plus outline curves; point holes
                            // go to the else branch and become marks with a cone.
                            if (this.geometry != PartHoleGeometry.Point)
                            {
                                ExtrudedFace extrudedFace = new ExtrudedFace(GeometryType.Hole, this.Id, "");

                                // Builds a vector of length precision that points against the
                                // extrusion. With an extrusion of length 10 and precision 1e-6,
                                // the contour moves 1e-6 backwards and the extrusion becomes
                                // 10.000001, so the far end of the cut stays where it was while
                                // its start sits just behind the contour.
                                Vector3D perturbation = (Vector3D)extrusion.Clone();
                                perturbation.Normalize();
                                perturbation.Reverse();
                                perturbation.Length *= precision;
                                // Translate acts on the contour itself, so the outline curves and
                                // the far-end curve built below also start from the shifted
                                // contour.
                                contour.Translate(perturbation);
                                extrusion.Length += perturbation.Length;

                                // The face and the extrusion are rounded to precision only after
                                // the shift has been applied.
                                extrudedFace.Face = new Face3D(contour);
                                extrudedFace.Face.Round(precision);
                                extrudedFace.Extrusion = extrusion;
                                extrudedFace.Extrusion.Round(precision, true);
                                geometries.Add(extrudedFace);

                                PlanarCurve planarCurve = new PlanarCurve(GeometryType.Hole, Id, "");

                                // contour2 starts as a copy. In 2D mode it is replaced by the
                                // projected outline, which GetGeometryPlane2D computes here
                                // without a path argument, unlike the mark projections below. A
                                // null projection keeps the 3D copy.
                                Path3D contour2 = (Path3D)contour.Clone();

                                if (get2DGeometries)
                                {
                                    Path2D contour3 = this.GetGeometryPlane2D(
                                        useTransformations,
                                        reverseNegativeView
                                    );
                                    if (contour3 != null)
                                    {
                                        contour2 = contour3.ToPath3D();
                                    }
                                }

                                planarCurve.Contour = (Path3D)contour2.Clone();
                                // The plane is built from the contour's midpoint and the
                                // lengthened extrusion vector.
                                planarCurve.Plane = new PlanarSurface(planarCurve.Contour.MidPoint, extrusion);

                                geometries.Add(planarCurve);

                                // Holes shallower than 0.0001 also get an outline at the far end,
                                // which is the contour translated by the full extrusion. In 2D
                                // mode this curve is left out, so only the near outline is added.
                                if (this.depth < 0.0001)
                                {
                                    if (get2DGeometries == false)
                                    {
                                        PlanarCurve planarCurve2 = new PlanarCurve(GeometryType.Hole, this.Id, "");
                                        planarCurve2.Contour = (Path3D)contour.Clone();
                                        planarCurve2.Contour.Translate(extrusion);
                                        planarCurve2.Plane = new PlanarSurface(planarCurve2.Contour.MidPoint,
                                            extrusion);
                                        geometries.Add(planarCurve2);
                                    }
                                }
                            }
                            else
                            {
                                // Notch marks are two diagonals through the contour midpoint,
                                // using the axes of a plane built from that midpoint and the
                                // extrusion. In those axes, point1 to point2 runs from (-3,-3) to
                                // (+3,+3) and point3 to point4 from (-3,+3) to (+3,-3), each
                                // coordinate being a multiple of the axis vector.
                                if (this.process == PartHoleProcess.Notch)
                                {
                                    PlanarSurface planarSurface = new PlanarSurface(contour.MidPoint, extrusion);

                                    Point3D point1 = contour.MidPoint
                                        - (Point3D)(planarSurface.CS.AxisX * 3)
                                        - (Point3D)(planarSurface.CS.AxisY * 3);

                                    Point3D point2 = contour.MidPoint
                                        + (Point3D)(planarSurface.CS.AxisX * 3)
                                        + (Point3D)(planarSurface.CS.AxisY * 3);

                                    Point3D point3 = contour.MidPoint
                                        - (Point3D)(planarSurface.CS.AxisX * 3)
                                        + (Point3D)(planarSurface.CS.AxisY * 3);

                                    Point3D point4 = contour.MidPoint
                                        + (Point3D)(planarSurface.CS.AxisX * 3)
                                        - (Point3D)(planarSurface.CS.AxisY * 3);

                                    Segment3D segment1 = new Segment3D(point1, point2);

                                    // In 2D mode the segment is projected on its own and replaced
                                    // by the first curve of the result, cast to Segment3D; a null
                                    // projection keeps the 3D segment.
                                    if (get2DGeometries)
                                    {
                                        Path2D geometry = this.GetGeometryPlane2D(
                                            useTransformations,
                                            reverseNegativeView,
                                            new Geometry.Geometry3D.Path3D(segment1, false)
                                        );
                                        if (geometry != null)
                                        {
                                            segment1 = geometry.ToPath3D().Curves[0] as Segment3D;
                                        }
                                    }

                                    Segment3D segment2 = new Segment3D(point3, point4);

                                    if (get2DGeometries)
                                    {
                                        Path2D geometry = this.GetGeometryPlane2D(
                                            useTransformations,
                                            reverseNegativeView,
                                            new Geometry.Geometry3D.Path3D(segment2, false)
                                        );
                                        if (geometry != null)
                                        {
                                            segment2 = geometry.ToPath3D().Curves[0] as Segment3D;
                                        }
                                    }

                                    // Both mark curves are given the same planarSurface object as
                                    // their plane.
                                    PlanarCurve curve1 = new PlanarCurve(GeometryType.Hole, Id, "");
                                    curve1.Plane = planarSurface;
                                    curve1.Contour = segment1.ToPath();
                                    geometries.Add(curve1);
                                    PlanarCurve curve2 = new PlanarCurve(GeometryType.Hole, Id, "");
                                    curve2.Plane = planarSurface;
                                    curve2.Contour = segment2.ToPath();
                                    geometries.Add(curve2);
                                }
                                else if (this.process == PartHoleProcess.Pointing)
                                {
                                    // Pointing marks form a plus instead: one segment along AxisX
                                    // and one along AxisY, each reaching three axis vectors to
                                    // either side of the midpoint.
                                    PlanarSurface planarSurface = new PlanarSurface(contour.MidPoint, extrusion);

                                    Point3D point1 = contour.MidPoint - (Point3D)(planarSurface.CS.AxisX * 3);
                                    Point3D point2 = contour.MidPoint + (Point3D)(planarSurface.CS.AxisX * 3);
                                    Point3D point3 = contour.MidPoint - (Point3D)(planarSurface.CS.AxisY * 3);
                                    Point3D point4 = contour.MidPoint + (Point3D)(planarSurface.CS.AxisY * 3);

                                    Segment3D segment1 = new Segment3D(point1, point2);

                                    if (get2DGeometries)
                                    {
                                        Path2D geometry = this.GetGeometryPlane2D(
                                            useTransformations,
                                            reverseNegativeView,
                                            new Geometry.Geometry3D.Path3D(segment1, false)
                                        );
                                        if (geometry != null)
                                        {
                                            segment1 = geometry.ToPath3D().Curves[0] as Segment3D;
                                        }
                                    }

                                    Segment3D segment2 = new Segment3D(point3, point4);

                                    if (get2DGeometries)
                                    {
                                        Path2D geometry = this.GetGeometryPlane2D(
                                            useTransformations,
                                            reverseNegativeView,
                                            new Geometry.Geometry3D.Path3D(segment2, false)
                                        );
                                        if (geometry != null)
                                        {
                                            segment2 = geometry.ToPath3D().Curves[0] as Segment3D;
                                        }
                                    }

                                    PlanarCurve curve1 = new PlanarCurve(GeometryType.Hole, Id, "");
                                    curve1.Plane = planarSurface;
                                    curve1.Contour = segment1.ToPath();
                                    geometries.Add(curve1);
                                    PlanarCurve curve2 = new PlanarCurve(GeometryType.Hole, Id, "");
                                    curve2.Plane = planarSurface;
                                    curve2.Contour = segment2.ToPath();
                                    geometries.Add(curve2);
                                }

                                // Every point hole gets this cone whatever its process, including
                                // processes that draw no marks. It has base radius 2, top radius 0
                                // and height 2, sits at the contour midpoint and points along a
                                // normalized copy of the extrusion, so the extrusion itself is
                                // left unchanged.
                                var cutRun = new ConeSolid(GeometryType.Hole, this.Id, "");
                                cutRun.Location = contour.MidPoint;
                                cutRun.Direction = (Vector3D)extrusion.Clone();
                                cutRun.Direction.Normalize();
                                cutRun.BaseRadius = 2.0d;
                                cutRun.TopRadius = 0.0d;
                                cutRun.Height = 2.0d;

                                geometries.Add(cutRun);
                            }
                        }
                    }
                }
            }

            return geometries;
        }

        /// <summary>
        /// Returns only the models produced by the options and the reference lines, never the
        /// hole's own geometry. A null geometries argument skips option models entirely, while an
        /// empty list makes the method first compute the hole geometry with the same settings.
        /// </summary>
        internal List<Model3D> GetOptionsGeometries3D(
            double precision = 1e-6,
            ProfileItem profileItem = null,
            List<Model3D> geometries = null,
            bool useTransformations = true,
            bool get2DGeometries = false,
            bool reverseNegativeView = false
        )
        {
            List<Model3D> geometries2 = new List<Model3D>();

            if (profileItem == null)
            {
                Part part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }

            Profile profile = profileItem.GetProfile();

            // Option models need at least one option, the same profile and reference point guards
            // as GetGeometries3D, and a set plane.
            if (this.Options != null && this.Options.Count > 0)
            {
                if ( //
                profile != null
                    && profile.Type != default(SectionType)
                    && this.geometry != PartHoleGeometry.Unknown
                    && this.refPoints != null
                    && this.refPoints.NbPoints > 0
                )
                {
                    if (this.refPoints.Plane != default(PartPlane))
                    {
                        if (geometries != null && geometries.Count == 0)
                        {
                            geometries = this.GetGeometries3D(
                                precision,
                                profileItem,
                                useTransformations,
                                get2DGeometries,
                                reverseNegativeView
                            );
                        }

                        if (geometries != null && geometries.Count > 0)
                        {
                            // Each hole model is passed to each option in turn, so two models and
                            // three options give six calls, and their non-empty results are
                            // appended in that order.
                            foreach (Model3D geometry in geometries)
                            {
                                foreach (PartHoleOption option in this.Options)
                                {
                                    var options = option.GetGeometries3D(
                                        precision,
                                        profileItem,
                                        geometry,
                                        useTransformations,
                                        get2DGeometries,
                                        reverseNegativeView
                                    );

                                    if (options != null && options.Count > 0)
                                    {
                                        foreach (Model3D geometry2 in options)
                                        {
                                            geometries2.Add(geometry2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The reference line is built even without options, but only for circular holes with a
            // profile.
            if (this.geometry == PartHoleGeometry.Circle && profile != null)
            {
                // GetReferenceLine may return null, and in that case no reference curve is added.
                Path3D reference = this.GetReferenceLine()?.ToPath();

                if (reference != null)
                {
                    // The extrusion is taken at a clone of the reference line's midpoint.
                    var extrusion = this.GetExtrusion(reference.MidPoint.Clone() as Point3D, false, profileItem);

                    // For I1 profiles in imperial units with holes on the front web, the Z
                    // component of the extrusion is raised by twice the precision; with precision
                    // 1e-6 that is 2e-6.
                    if (profile.SubType == SectionSubType.I1
                        && this.RefPoints.Plane == PartPlane.FrontWeb
                        && profile.Unit == Unite.Imperial
                        && this.geometry != PartHoleGeometry.Point)
                    {
                        extrusion.Z += 2 * precision;
                    }

                    PlanarCurve planarCurve = new PlanarCurve(GeometryType.HoleReference, this.Id, "");

                    var contour = reference.Clone() as Path3D;

                    if (get2DGeometries)
                    {
                        // As for the hole outline, the 3D reference is kept when the projection
                        // returns null.
                        Path2D projected = this.GetGeometryPlane2D(
                            useTransformations,
                            reverseNegativeView,
                            contour
                        );
                        if (projected != null)
                        {
                            contour = projected.ToPath3D().Clone() as Path3D;
                        }
                    }

                    planarCurve.Contour = contour;

                    // The plane uses the unprojected reference midpoint even when the contour was
                    // replaced by its projection.
                    planarCurve.Plane = new PlanarSurface(
                        reference.MidPoint.Clone() as Point3D,
                        extrusion
                    );

                    geometries2.Add(planarCurve);

                    // In 3D mode a second reference line comes from a fresh call to
                    // GetReferenceLine and is moved by the full extrusion, in the same way as the
                    // far-end outline of shallow holes.
                    if (get2DGeometries == false)
                    {
                        PlanarCurve planarCurve2 = new PlanarCurve(GeometryType.HoleReference, this.Id, "");
                        reference = this.GetReferenceLine()?.ToPath();
                        reference.Translate(extrusion);

                        if (reference != null)
                        {
                            planarCurve2.Contour = reference;
                            planarCurve2.Plane = new PlanarSurface(
                                reference.MidPoint.Clone() as Point3D,
                                extrusion
                            );
                            geometries2.Add(planarCurve2);
                        }
                    }
                }
            }

            return geometries2;
        }

        /// <summary>
        /// Each call wraps this hole in a new PartHoleProperties.
        /// </summary>
        public PartHoleProperties GetProperties()
        {
            return new PartHoleProperties(this);
        }

        /// <summary>
        /// Returns a clone in which each reference point is multiplied by matrix as a coordinate
        /// vector and the reference offset, when set, is moved by position. If matrix or position
        /// is null, the clone is returned without changes.
        /// </summary>
        public override PartTooling GetTransformedTooling(Matrix matrix, Point3D position)
        {
            PartHole transformed = (PartHole)this.Clone();

            if (matrix != null && position != null)
            {
                Vector offset = null;
                
                for (int i = 0; i < this.RefPoints.PointList.GetLength(0); i++)
                {
                    for (int j = 0; j < this.RefPoints.PointList.GetLength(1); j++)
                    {
                        var point = this.RefPoints.PointList[i, j];

                        // Each point is turned into a Vector of its coordinates so the matrix
                        // product can be taken, and the resulting array is turned back into a
                        // Point3D.
                        offset = new Vector(point.ToVector());

                        point = new Point3D((matrix * offset).ToArray());

                        transformed.RefPoints.PointList[i, j] = point;
                    }
                }

                // position moves only the offset, not the points, so the matrix mapping and the
                // translation are kept apart.
                if (transformed.refPoints.Offset != null)
                {
                    transformed.refPoints.Offset += position;
                }
            }

            return transformed;
        }
    }
}
