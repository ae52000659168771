using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    /// <summary>
    /// Represents a planar face in 3D space, defined by an outline and optional inner paths.
    /// </summary>
    [Serializable]
    [XmlRoot("Face3D")]
    public class Face3D:ICloneable
    {
        #region attributes

        protected Path3D outline;
        
        protected List<Path3D> inlines;

        protected Vector3D normal;

        protected double offset;
        #endregion
        #region properties
        /// <summary>
        /// Gets or sets the outer boundary (exterior loop) of the face.
        /// </summary>
        [XmlElement("Outline", Order = 0)]
        public Path3D Outline        {
            get
            {
                return outline;
            }

            set
            {
                outline = value;
                PlanarSurface surface = null;
                // The normal is refreshed only when the new outline is non-null and planar.
                // Otherwise the previous normal stays, even if it no longer matches the outline.
                if(outline!=null && outline.IsPlanar(out surface))
                {
                    this.normal = surface.Normal;
                    // The normal is rounded so that nearly axis-aligned normals compare cleanly in
                    // later plane tests.
                    normal.Round(6);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the collection of inner boundaries (holes) of the face.
        /// </summary>
        [XmlArray("Inlines", Order = 1)]
        [XmlArrayItem("Inline")]        
        public List<Path3D> Inlines
        {
            get
            {
                return inlines;
            }

            set
            {
                inlines = value;
            }
        }

        /// <summary>
        /// Gets or sets the normal vector of the face plane.
        /// </summary>
        [XmlElement("Normal", Order = 2)]        
        public Vector3D Normal
        {
            get
            {
                return normal;
            }

            set
            {
                normal = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset value used for this face(see IFC IfcSurfaceFeature entity).
        /// </summary>
        [XmlElement("Offset", Order = 3)]        
        public double Offset
        {
            get
            {
                return offset;
            }

            set
            {
                offset = value;
            }
        }
        #endregion

        #region constructors

        public Face3D()
        {
            // The default constructor gives every member a non-null value, so a parameterless
            // instance, as used by XmlSerializer, never starts with null members.
            outline = new Path3D();
            inlines = new List<Path3D>();
            normal = new Vector3D();
            offset = 0;
        }

        public Face3D(Path3D outline):this()
        {
            // The field is assigned directly, so the constructor repeats the setter's normal
            // derivation. When the outline is null or not planar, the zero vector from the default
            // constructor remains.
            this.outline = outline;
            PlanarSurface surface = null;
            if (this.outline != null && this.outline.IsPlanar(out surface))
            {
                this.normal = surface.Normal;
                this.normal.Round(6);
            }
        }

        public Face3D(Path3D outline, List<Path3D> inlines):this(outline)
        {
            // The list passed in is stored as the same reference, so later changes by the caller
            // show up in this face. A null argument leaves Inlines null.
            this.inlines = inlines;
        }

        #endregion
        
        #region methods
        
        /// <summary>
        /// Returns a deep copy of this <see cref="Face3D"/> instance.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies only references, so the copy would share normal, outline and
            // inlines with this face. Each one is replaced below with its own clone, while offset,
            // a value type, is already copied.
            Face3D face = (Face3D)this.MemberwiseClone();
            if (normal != null)
            {
                face.Normal = (Vector3D)this.normal.Clone();
            }
            if (outline != null)
            {
                // Setting the Outline property instead of the field runs the setter's plane check.
                // If the cloned outline is planar, its rounded normal replaces the normal cloned
                // just above. That is why the normal is cloned first and the outline after it.
                face.Outline = (Path3D)this.outline.Clone();
            }
            if(inlines!=null)
            {
                face.Inlines = new List<Path3D>();
                foreach(var path in inlines)
                {
                    face.Inlines.Add((Path3D)path.Clone());
                }
            }
            return face;
        }
        
        /// <summary>
        /// Returns the plane of this face, if its defining outline is planar.
        /// If the face has no normal yet, the normal of the plane is stored on the face.
        /// </summary>
        /// <param name="updateOrigin">If false, the plane's origin is reset to the world origin.</param>
        /// <returns>
        /// A <see cref="PlanarSurface"/> representing the plane of this face, or null if the outline is not planar.
        /// </returns>
        public PlanarSurface GetPlane(bool updateOrigin = true)
        {           
            if (outline != null)
            {
                PlanarSurface surface = null;
                if (outline.IsPlanar(out surface))
                {                    
                    // The normal is filled in only when none is stored. An existing normal is
                    // never replaced here, even if it differs from the outline's plane.
                    if (normal == null)
                    {
                        normal = surface.Normal;
                    }
                    if (!updateOrigin)
                    {
                        // The plane keeps its orientation but is moved to the world origin.
                        // UpdateCS is called after Point changes so the coordinate system reflects
                        // the new origin.
                        surface.Point = Point3D.Origin;
                        surface.UpdateCS();
                    }
                    return surface;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Computes the projection of a 3D path onto this face's plane.
        /// </summary>
        /// <param name="path">Path to project (must be planar).</param>
        /// <param name="normal">Optional custom normal direction.</param>
        /// <returns>List of projected paths, or null if input invalid.</returns>
        /// <remarks>
        /// Coordinate systems: The internal face<see cref="Path3D"/> coordinates
        /// are defined in the 3D world coordinate system <see cref="PlanarSurface.XY"/><br/>
        /// The face outline coordinates are defined in the 3D world coordinate system.
        /// The result paths are defined in a plane with normaly the face outline normaly.
        /// </remarks>
        public List<Path3D> GetInternalPaths(Path3D path,  Vector3D normal = null )
        {
            if (outline != null)
            {
                // 1. Validate outline is closed and not degenerated
                if (outline.Curves!=null && outline.Curves.Count>0 && outline.IsClosed() && !outline.IsDegenerated())
                {                    
                    // 2. Get the plane equation of this face
                    var plane = GetPlane();
                    // 3. Project both paths to the OutLine plane coordinate system 
                    if (plane!=null && (plane.IsXY() || plane.IsXZ()))
                    {                        
                        Path2D outline2 = this.outline.ToPath2D();
                        Path2D path2 = path.ToPath2D();
                        // Here normal is the parameter, not the field. When given, it replaces the
                        // face plane with one through the same origin, and it selects the
                        // projection used for both paths.
                        if (normal != null)
                        {
                            plane = new PlanarSurface(plane.CS.Origin, normal);
                            if (Vector3D.AreOpposite(normal, Vector3D.AxisZ, 0.001))
                            {
                                outline2 = this.outline.ToPath2D(PlanarSurface.XY, true);
                                path2 = path.ToPath2D(PlanarSurface.XY, true);
                            }
                            else if (Vector3D.AreColinear(normal, Vector3D.AxisY, 0.001))
                            {
                                if (Vector3D.AreOpposite(normal, Vector3D.AxisY, 0.001))
                                {
                                    outline2 = this.outline.ToPath2D(PlanarSurface.XZ, true);
                                    path2 = path.ToPath2D(PlanarSurface.XZ, true);
                                }
                                else
                                {
                                    outline2 = this.outline.ToPath2D(PlanarSurface.ZX, true);
                                    path2 = path.ToPath2D(PlanarSurface.ZX, true);
                                }
                            }
                        }
                        else
                        {                         
                            if (plane.IsXZ())
                            {
                                if (Vector3D.AreOpposite(plane.Normal, Vector3D.NegativeAxisY, 0.001))
                                {
                                    outline2 = this.outline.ToPath2D(PlanarSurface.ZX, true);
                                    path2 = path.ToPath2D(PlanarSurface.ZX, true);
                                }
                                else
                                {
                                    outline2 = this.outline.ToPath2D(PlanarSurface.XZ, true);
                                    path2 = path.ToPath2D(PlanarSurface.XZ, true);
                                }
                            }
                            if (plane.IsXY())
                            {
                                if (Vector3D.AreOpposite(plane.Normal, Vector3D.AxisZ, 0.001))
                                {
                                    outline2 = this.outline.ToPath2D(PlanarSurface.XY, true);
                                    path2 = path.ToPath2D(PlanarSurface.XY, true);
                                }
                            }
                        }
                        // 4. Compute 2D intersection in the plane coordinate system
                        List<Path2D> intersection = null;
                        PathIntersectionType type = Path2D.Intersection(outline2, path2, false, out intersection);
                        // Only these relations produce output. Disjoint or other results return
                        // null, as does an empty intersection list.
                        if (type == PathIntersectionType.Coincide || type == PathIntersectionType.Inside
                            || type == PathIntersectionType.Intersection || type == PathIntersectionType.PartiallyInside
                            || type == PathIntersectionType.Include || type == PathIntersectionType.PartiallyInclude
                            || type == PathIntersectionType.PartiallyIncludeAndInside)
                        {
                            if (intersection != null && intersection.Count>0)
                            {
                                List<Path3D> paths = new List<Path3D>();
                                // 5. Convert to 3D
                                foreach (Path2D curve in intersection)
                                {
                                    // For an XY plane, each 2D result is lifted back to the Z of
                                    // the outline's first start point. This assumes every outline
                                    // point shares that Z.
                                    Path3D path3 = curve.ToPath3D(outline.Curves[0].StartPoint.Z);
                                    if(!plane.IsXY())
                                    {
                                        // For an XZ plane, the constant coordinate is the
                                        // outline's first start Y instead. ZX or XZ is chosen from
                                        // the normal's direction so the axes are mapped back in
                                        // the same order they were projected.
                                        if (plane.IsXZ())
                                        {
                                            if (Vector3D.AreOpposite(plane.Normal, Vector3D.NegativeAxisY, 0.001))
                                            {
                                                path3 = curve.ToPath3D(outline.Curves[0].StartPoint.Y, PlanarSurface.ZX);
                                            }
                                            else
                                            {
                                                path3 = curve.ToPath3D(outline.Curves[0].StartPoint.Y, PlanarSurface.XZ);
                                            }
                                        }
                                    }
                                    paths.Add(path3);
                                }
                             
                                return paths;
                            }
                        }                        
                    }
                }
            }
            // Null covers a missing, empty, open or degenerate outline, a non-planar or
            // unsupported plane, and no usable intersection.
            return null;
        }

        /// <summary>
        /// Area of the face: the area enclosed by the outline less the areas of the inner paths.
        /// Segments count by their end points; arcs and other curves are sampled.
        /// </summary>
        public double GetArea()
        {
            double area = GetPathArea(outline);
            if (inlines != null)
                foreach (var path in inlines)
                    area -= GetPathArea(path);
            return area;
        }

        private static double GetPathArea(Path3D path)
        {
            if (path == null || path.Curves == null || path.Curves.Count == 0) return 0.0;
            var pts = new List<Point3D>();
            foreach (ICurve3D curve in path.Curves)
            {
                if (curve == null) continue;
                if (curve.CurveType == CurveType.Segment || curve.CurveType == CurveType.Line)
                    pts.Add(curve.StartPoint);
                else
                    for (int i = 0; i < 64; i++)
                        pts.Add(curve.PointAt(i / 64.0));
            }
            // Vector area of the closed polygon (half the sum of the cross products).
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                Point3D a = pts[i], b = pts[(i + 1) % pts.Count];
                x += a.Y * b.Z - a.Z * b.Y;
                y += a.Z * b.X - a.X * b.Z;
                z += a.X * b.Y - a.Y * b.X;
            }
            return 0.5 * Math.Sqrt(x * x + y * y + z * z);
        }

        /// <summary>
        /// Recursively rounds all 3D points in this face outline and all sub outlines using the given precision.
        /// </summary>
        public void Round(double precision)
        {
            if (outline != null)
            {
                // Null outline and inline lists are skipped, so rounding an incomplete face does
                // nothing for those parts.
                outline.Round(precision);
            }
            if (inlines != null && inlines.Count > 0)
            {
                foreach (var path in inlines)
                {
                    path.Round(precision);
                }
            }
        }

        /// <summary>
        /// Transforms this face, outline, and all sub paths using the transformation matrix <c>tr</c> in-place.
        /// </summary>
        /// <param name="tr">The transformation matrix to apply.</param>
        public void TransformBy(Transformation3D tr)
        {
            // A null transformation leaves the face unchanged. Only the paths are moved; the
            // stored Normal and Offset keep their values.
            if (tr != null)
            {
                if (outline != null)
                {
                    outline.TransformBy(tr);
                }
                if (inlines != null && inlines.Count>0)
                {
                    foreach (var path in inlines)
                    {
                        path.TransformBy(tr);
                    }
                }
            }
        }
        #endregion
    }
}
