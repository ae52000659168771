/*
 * Rotates and moves a Brep so that its largest paired face lies flat in the XY plane, its longest
 * edge on that face runs along X, and its bounding box starts at a chosen origin. SetOnXY picks
 * the face and applies the rotations, then Translate moves the part. Both methods change brepItem
 * in place and multiply each step they apply onto the left of the shared transformation field.
 * That field therefore holds, in order, the moves the methods apply to the Brep, so callers can
 * replay them on other geometry.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using G3D = ValvoNia.Cad.Geometry.Geometry3D;


namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// This class is able to put the sent <see cref="Brep"/> on the XY plane by finding the largest planar 
    /// <see cref="Surface"/> of the <see cref="Brep"/>.
    /// <para>
    /// This class can also check if the largest planar <see cref="Surface"/>'s edge is aligned with the X axis and
    /// correct the orientation of the largest planar <see cref="Surface"/> in the XY plane.
    /// </para>
    /// </summary>
    public class PositionAnalyzer
    {
        private Brep brepItem;
        /// <summary>
        /// Accumulates every move applied to brepItem: each new step is multiplied on the left of
        /// the current value, starting from the value set in the constructor.
        /// </summary>
        private Transformation transformation;

        /// <summary>
        /// Gets the <see cref="Brep"/>.
        /// </summary>
        public Brep BrepItem
        {
            get { return brepItem; }
            set { brepItem = value; }
        }

        /// <summary>
        /// Gets the <see cref="Geometry.Transformation"/>.
        /// </summary>
        public Transformation Transformation
        {
            get { return transformation; }
            set { transformation = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PositionAnalyzer"/>.
        /// </summary>
        /// <param name="brep">The <see cref="Brep"/>.</param>
        public PositionAnalyzer(Brep brep)
        {
            brepItem = brep;
            transformation = new Transformation(1);
        }

        /// <summary>
        /// Find the largest planar <see cref="Surface"/> and sets it up on the XY plane.
        /// </summary>
        public void SetOnXY()
        {
            double angle;
            if (brepItem != null)
            {
                List<Surface> surfaces;
                // Each face of the Brep becomes its own Surface, so faces can be compared with one
                // another by index.
                surfaces = brepItem.ConvertToSurfaces(0.0).ToList();
                double maxArea;
                maxArea = 0.0;
                Surface largestSurface;
                largestSurface = null;
                for (var index = 0; index < surfaces.Count; index++)
                {
                    Surface surface;
                    surface = surfaces[index];
                    Mesh mesh;
                    // The area comes from a mesh of the surface built with tolerance 0.1, so it is
                    // an approximation good enough for ranking faces.
                    mesh = surface.ConvertToMesh(0.1, 0, Mesh.natureType.Smooth);
                    Point3D centroid;
                    centroid = null;
                    double area;
                    area = mesh.GetArea(out centroid);
                    // The comparison is strict: of faces with equal area the first one found wins,
                    // and a face of zero area is never chosen because maxArea starts at 0.
                    if (area > maxArea == true)
                    {
                        bool hasCounterpart;
                        hasCounterpart = false;
                        PlanarSurface planar;
                        planar = null;
                        CylindricalSurface cylinder;
                        cylinder = null;
                        if (surface is CylindricalSurface)
                        {
                            cylinder = surface as CylindricalSurface;
                        }
                        else if (surface is PlanarSurface)
                        {
                            planar = surface as PlanarSurface;
                        }
                        else
                        {
                            // Other surface kinds are accepted only if they can be read as planar;
                            // if TryGetPlanar fails, both planar and cylinder stay null,
                            // hasCounterpart stays false and the face is never chosen.
                            surface.TryGetPlanar(out planar);
                        }
                        if (cylinder != null)
                        {
                            Interval domain;
                            domain = cylinder.DomainU;
                            // A cylinder whose U domain spans a full turn is closed, so it needs
                            // no second half to count.
                            if (domain.IsTwoPI == true)
                            {
                                hasCounterpart = true;
                            }
                            int otherIndex;
                            otherIndex = 0;
                            // An open cylinder counts only if another cylinder has the same
                            // radius, the same center and an axis at an angle near 0 or near 2π,
                            // each within 0.0001; for example, two half cylinders of radius 10
                            // about one axis pair up.
                            while (otherIndex < surfaces.Count && !hasCounterpart)
                            {
                                if (otherIndex != index)
                                {
                                    Surface other;
                                    other = surfaces[otherIndex];
                                    if (other is CylindricalSurface)
                                    {
                                        CylindricalSurface otherCylinder;
                                        otherCylinder = other as CylindricalSurface;
                                        angle = Vector3D.AngleBetween(cylinder.Plane.AxisZ, otherCylinder.Plane.AxisZ);
                                        if (Math.Abs(cylinder.Radius - otherCylinder.Radius) < 0.0001 == true)
                                        {
                                            if (((RevolvedSurface)cylinder).Center.DistanceTo(((RevolvedSurface)otherCylinder).Center) < 0.0001 == true)
                                            {
                                                if (angle < 0.0001 || Math.Abs(6.283185307179586 - angle) < 0.0001)
                                                {
                                                    hasCounterpart = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                otherIndex++;
                            }
                        }
                        else if (planar != null)
                        {
                            // A planar face counts only if some other planar face has an opposite
                            // normal, as the top and bottom of a plate or box do, so a lone face
                            // with no opposite face is not picked even when it is the largest.
                            for (int otherIndex = 0; otherIndex < surfaces.Count && !hasCounterpart; otherIndex++)
                            {
                                if (otherIndex != index)
                                {
                                    Surface other;
                                    other = surfaces[otherIndex];
                                    PlanarSurface otherPlanar;
                                    otherPlanar = null;
                                    if (other is PlanarSurface)
                                    {
                                        otherPlanar = other as PlanarSurface;
                                    }
                                    else
                                    {
                                        other.TryGetPlanar(out otherPlanar);
                                    }
                                    if (otherPlanar != null)
                                    {
                                        if (Vector3D.AreOpposite(planar.Plane.AxisZ, otherPlanar.Plane.AxisZ) == true)
                                        {
                                            hasCounterpart = true;
                                        }
                                    }
                                }
                            }
                        }
                        if (hasCounterpart == true)
                        {
                            maxArea = area;
                            largestSurface = surface;
                        }
                    }
                }
                if (largestSurface != null)
                {
                    Plane plane;
                    plane = null;
                    bool isPlanar;
                    // IsPlanar with tolerance 0.01 gives the face's plane; for a cylinder the
                    // plane is replaced by the cylinder's own Plane, whose Z axis is used as the
                    // normal below.
                    isPlanar = largestSurface.IsPlanar(0.01, out plane);
                    if (largestSurface is CylindricalSurface)
                    {
                        plane = ((CylindricalSurface)largestSurface).Plane;
                    }
                    if (plane != null)
                    {
                        G3D.Point3D origin;
                        origin = EyeshotHelper.FromPoint3D(plane.Origin);
                        G3D.Vector3D normal;
                        normal = EyeshotHelper.FromVector3D(plane.AxisZ);
                        Transformation transform;
                        transform = new Transformation(1);
                        // The face already lies in XY when its normal is +Z or −Z, so the Brep is
                        // rotated only for any other normal; otherwise transform stays at the
                        // value it was built with.
                        if (normal != G3D.Vector3D.AxisZ)
                        {
                            if (normal != G3D.Vector3D.NegativeAxisZ)
                            {
                                G3D.PlanarSurface planarSurface;
                                planarSurface = new G3D.PlanarSurface(origin, normal);
                                // Takes only the rotation part of the change from the face's
                                // coordinate system to the default one, so the face normal is
                                // turned onto Z without moving the part.
                                transform = new Transformation(planarSurface.CS.FromAnotherCS(new G3D.CoordinateSystem3D()).Rotation.Matrix.ToArray());
                                EyeshotHelper.Unscale(transform, 1e-10);
                                // The rotation is added to the running transformation before the
                                // Brep itself is moved, keeping the two in step.
                                transformation = transform * transformation;
                                ((Entity)brepItem).TransformBy(transform);
                            }
                        }
                        // Edge alignment is done for planar faces only, and the chosen face gets
                        // the same rotation first so that its edges are measured in the new
                        // position.
                        if (isPlanar == true)
                        {
                            ((Entity)largestSurface).TransformBy(transform);
                            ICurve longestEdge;
                            longestEdge = null;
                            // Keeps the first edge and replaces it only by a strictly longer one,
                            // so among edges of equal length the first listed is used.
                            foreach (ICurve item in largestSurface.ExtractEdges())
                            {
                                if (longestEdge == null)
                                {
                                    longestEdge = item;
                                }
                                else if (item.Length() > longestEdge.Length())
                                {
                                    longestEdge = item;
                                }
                            }
                            if (longestEdge != null)
                            {
                                Vector3D tangent;
                                // Only the direction at parameter 0 is used, which is exact for a
                                // straight edge.
                                tangent = longestEdge.TangentAt(0.0);
                                // No turn is needed when the edge already runs along +X or −X
                                // within 0.001.
                                if (Vector3D.AreCoincident(tangent, Vector3D.AxisX, 0.001) == false)
                                {
                                    if (Vector3D.AreOpposite(tangent, Vector3D.AxisX, 0.001) == false)
                                    {
                                        Rotation rotation;
                                        // Turning by minus the edge's angle in XY about Z through
                                        // its start point brings the edge onto the X direction
                                        // while that point stays fixed; an edge at 30° is turned
                                        // by −30°.
                                        rotation = new Rotation(-tangent.AngleInXY, Vector3D.AxisZ, longestEdge.StartPoint);
                                        transformation = rotation * transformation;
                                        EyeshotHelper.Unscale(rotation, 1e-10);
                                        ((Entity)brepItem).TransformBy(rotation);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Translates the <see cref="Brep"/> to a specified origin.
        /// </summary>
        /// <param name="origin">The origin.</param>
        public void Translate(Point3D origin = null)
        {
            // With no origin given, the part is moved to the point made by the default Point3D
            // constructor.
            if (origin == null)
            {
                origin = new Point3D();
            }
            // Regen refreshes the entity with the graphic tolerance so that BoxMin reflects the
            // rotations applied earlier.
            if (brepItem != null)
            {
                ((Entity)brepItem).Regen(LocalSettings.GraphicOptions.Tolerance);
                Vector3D v;
                // The vector runs from the bounding box's lowest corner to the target, so after
                // the move that corner sits on origin; a box starting at (5, 2, 0) moved to (0, 0,
                // 0) shifts by (−5, −2, 0).
                v = new Vector3D(((Entity)brepItem).BoxMin, origin);
                // The translation is recorded on the left of the running transformation, after any
                // rotations from SetOnXY.
                transformation = (Transformation)new Translation(v) * transformation;
                ((Entity)brepItem).Translate(v);
            }
        }
    }
}
