/*
 * Converts geometry between Eyeshot entities and the library's own Face3D, Mesh and PlanarSurface
 * types, in both directions. Most converters follow one pattern: reject null or empty input with
 * an exception, build the result inside a try block that logs any failure and leaves the result
 * null, then attach the source's object data to the new object. So callers get exceptions for bad
 * arguments but a null return when the conversion itself fails. Face3D reaches an Eyeshot mesh by
 * way of an Eyeshot Region, which ToMesh(Region) then triangulates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using devDept.Eyeshot.Entities;
using m = ValvoNia.Cad.Geometry.Model;
using g = ValvoNia.Cad.Geometry.Geometry3D;
using sg = System.Drawing;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;

namespace ValvoNia.Cad.Graphics
{
    /// <summary>
    /// Eyeshot工具箱
    /// </summary>
    public static partial class EyeshotHelper
    {
        /// <summary>
        /// 将eyeshot的region转化为sp的Face3D
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public static g.Face3D FromRegion(devDept.Eyeshot.Entities.Region region)
        {
            // Argument checks run before the try block, so they reach the caller as exceptions
            // instead of being logged.
            if (region == null)
            {
                throw new ArgumentNullException(Tags.N10585);
            }
            // A null ContourList passes this check, because null == 0 is false. The indexing below
            // then fails inside the try block, which logs the failure and returns null.
            if (region.ContourList?.Count == 0)
            {
                throw new ArgumentException(Tags.N10585);
            }

            g.Face3D face = null;
            try
            {
                // Contour 0 is taken as the outer boundary. If it does not convert to a Path3D,
                // the outline is null and no face is built, whatever the other contours hold.
                g.Path3D outline = region.ContourList[0].FromICurve() as g.Path3D;
                List<g.Path3D> inlines = null;
                if (region.ContourList != null && region.ContourList.Count > 1)
                {
                    inlines = new List<g.Path3D>();
                    g.Path3D item;
                    // Contours from index 1 on become holes. Any that do not convert to a Path3D
                    // are skipped without notice, so a region with three contours may yield a face
                    // with fewer than two holes.
                    for (int i = 1; i < region.ContourList.Count; i++)
                    {
                        item = region.ContourList[i].FromICurve() as g.Path3D;
                        if (item != null)
                        {
                            inlines.Add(item);
                        }
                    }
                }
                if (outline != null)
                {
                    // inlines stays null when there is a single contour, so the one-argument
                    // constructor builds a face without holes.
                    if (inlines == null)
                    {
                        face = new g.Face3D(outline);
                    }
                    else
                    {
                        face = new g.Face3D(outline, inlines);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            // The region's EntityData is assigned to the outline and not to the face.
            // ToMesh(Face3D) reads it back from the outline, so object data survives a round trip.
            if (face != null)
            {
                //建立objData缓存
                if (face.Outline?.Curves?.Count > 0 && region.EntityData != null)
                {
                    face.Outline.ObjectData = region.EntityData;
                }
            }
            return face;
        }

        /// <summary>
        /// 将sp的mesh转化为eyeshot的mesh
        /// </summary>
        /// <param name="mesh3D"></param>
        /// <returns></returns>
        public static devDept.Eyeshot.Entities.Mesh ToMesh(this m.Mesh mesh3D)
        {
            if (mesh3D == null)
            {
                throw new ArgumentNullException(Tags.N10580);
            }
            // As in FromRegion, a null Vertices or Triangles list is not caught here because null
            // == 0 is false; it fails in the loop instead and is logged.
            if (mesh3D.Vertices?.Count == 0
                || mesh3D.Triangles?.Count == 0)
            {
                throw new ArgumentException(Tags.N10580);
            }

            devDept.Eyeshot.Entities.Mesh mesh = null;
            try
            {
                List<devDept.Geometry.Point3D> points = new List<devDept.Geometry.Point3D>();
                // Vertices keep their order, so the triangle indices copied below still point at
                // the same points.
                foreach (g.Point3D item in mesh3D.Vertices)
                {
                    points.Add(ToPoint3D(item));
                }
                List<devDept.Geometry.IndexTriangle> triangles = new List<devDept.Geometry.IndexTriangle>();
                // Only the first three entries of each int[] are read. Extra entries are ignored,
                // and a shorter array throws inside the try block, so the method returns null.
                foreach (int[] item in mesh3D.Triangles)
                {
                    triangles.Add(new devDept.Geometry.IndexTriangle(item[0], item[1], item[2]));
                }
                mesh = new devDept.Eyeshot.Entities.Mesh(points, triangles);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            //建立objData缓存
            if (mesh != null)
            {
                // ObjectData is assigned to EntityData only when it is set, so a null value never
                // replaces the mesh's own data.
                if (mesh3D.ObjectData != null)
                {
                    mesh.EntityData = mesh3D.ObjectData;
                }
            }
            return mesh;
        }
        /// <summary>
        /// 将eyeshot的mesh转化为sp的mesh
        /// </summary>
        /// <param name="mesh"></param>
        /// <returns></returns>
        public static m.Mesh FromMesh(devDept.Eyeshot.Entities.Mesh mesh)
        {
            if (mesh == null)
            {
                throw new ArgumentNullException(Tags.N10603);
            }
            if (mesh.Triangles?.Length == 0
                || mesh.Vertices?.Length == 0)
            {
                throw new ArgumentException(Tags.N10603);
            }

            m.Mesh mesh3D = null;
            try
            {
                List<Point3D> points = new List<Point3D>();
                // This is the reverse of ToMesh(m.Mesh). Vertex order is kept, and each
                // IndexTriangle becomes an int[3] of V1, V2, V3 in that order.
                foreach (devDept.Geometry.Point3D item in mesh.Vertices)
                {
                    points.Add(item.FromPoint3D());
                }
                List<int[]> triangles = new List<int[]>();
                foreach (devDept.Geometry.IndexTriangle item in mesh.Triangles)
                {
                    triangles.Add(new int[] { item.V1, item.V2, item.V3 });
                }
                mesh3D = new m.Mesh(points, triangles);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            //建立objData缓存
            if (mesh3D != null)
            {
                // Object data is carried back from EntityData, which completes the round trip with
                // ToMesh(m.Mesh).
                if (mesh.EntityData != null)
                {
                    mesh3D.ObjectData = mesh.EntityData;
                }
            }
            return mesh3D;
        }
        /// <summary>
        /// 将sp的face转化为eyeshot的mesh
        /// </summary>
        /// <param name="face3D"></param>
        /// <returns></returns>
        public static devDept.Eyeshot.Entities.Mesh ToMesh(this g.Face3D face3D)
        {
            if (face3D == null)
            {
                throw new ArgumentNullException(Tags.N10596);
            }
            if (face3D.Outline == null || face3D.Outline.Curves?.Count == 0)
            {
                throw new ArgumentException(Tags.N10596);
            }

            devDept.Eyeshot.Entities.Mesh mesh = null;
            try
            {
                // The outline is added first and the holes after it. This is the order FromRegion
                // reads, with contour 0 as the boundary.
                List<devDept.Eyeshot.Entities.ICurve> curves = new List<devDept.Eyeshot.Entities.ICurve>();
                curves.Add(face3D.Outline.ToCompositeCurve());
                if (face3D.Inlines != null && face3D.Inlines.Count > 0)
                {
                    foreach (g.Path3D inline in face3D.Inlines)
                    {
                        curves.Add(inline.ToCompositeCurve());
                    }
                }
                devDept.Eyeshot.Entities.Region region = new devDept.Eyeshot.Entities.Region(curves.ToArray());
                if (region != null)
                {
                    // ToMesh(Region) does not set EntityData, so the outline's ObjectData assigned
                    // below is the only object data the mesh receives.
                    mesh = ToMesh(region);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            //建立objData缓存
            if (mesh != null)
            {
                if (face3D.Outline.ObjectData != null)
                {
                    mesh.EntityData = face3D.Outline.ObjectData;
                }
            }
            return mesh;
        }
        /// <summary>
        /// 将eyeshot的region转化为eyeshot的mesh
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public static devDept.Eyeshot.Entities.Mesh ToMesh(devDept.Eyeshot.Entities.Region region)
        {
            if (region == null)
            {
                throw new ArgumentNullException(Tags.N10619);
            }
            if (region.ContourList?.Count == 0)
            {
                throw new ArgumentException(Tags.N10619);
            }
            // Triangulation accuracy follows the shared graphic tolerance, so changing
            // LocalSettings.GraphicOptions.Tolerance changes the triangle count of every mesh
            // built this way.
            return region.ConvertToMesh(LocalSettings.GraphicOptions.Tolerance, devDept.Eyeshot.Entities.Mesh.natureType.Smooth);
        }
        /// <summary>
        /// 将sp的planarSurface转化为eyeshot的PlanarSurface
        /// </summary>
        /// <param name="planarSurface3d"></param>
        /// <returns></returns>
        public static devDept.Eyeshot.Entities.PlanarSurface ToPlanarSurface(this g.PlanarSurface planarSurface3d)
        {
            if (planarSurface3d == null)
            {
                throw new ArgumentNullException(Tags.N10614);
            }
            // A zero X or Z axis is rejected, and so is an X axis equal to Z within 0.0001, since
            // either gives no usable plane or frame for the rectangle below.
            if (planarSurface3d.CS.AxisX.IsZero || planarSurface3d.CS.AxisZ.IsZero
                               || planarSurface3d.CS.AxisX.Equals(planarSurface3d.CS.AxisZ, 0.0001))
            {
                throw new ArgumentException(Tags.N10614);
            }

            devDept.Eyeshot.Entities.PlanarSurface surface = null;
            try
            {
                // The equation is updated first, the Eyeshot plane is taken from the surface, and
                // then the coordinate system is refreshed before its Origin and axes are read for
                // the corners.
                planarSurface3d.UpdateEquation();
                devDept.Eyeshot.Entities.ICurve outline = null;
                devDept.Geometry.Plane plane = null;
                if (plane == null)
                {
                    plane = planarSurface3d.ToPlane();
                    planarSurface3d.UpdateCS();
                    // The boundary is the rectangle Origin, Origin+X, Origin+X+Y, Origin+Y, closed
                    // back to Origin. Its sides follow the lengths of AxisX and AxisY. For
                    // example, Origin (0,0,0), AxisX (2,0,0) and AxisY (0,3,0) give a 2 by 3
                    // rectangle.
                    outline = new g.Path3D()
                    {
                        Curves =
                    {
                        new g.Segment3D(planarSurface3d.CS.Origin,
                            planarSurface3d.CS.Origin+planarSurface3d.CS.AxisX) as g.ICurve3D,
                        new g.Segment3D(planarSurface3d.CS.Origin+planarSurface3d.CS.AxisX,
                            planarSurface3d.CS.Origin+planarSurface3d.CS.AxisX+planarSurface3d.CS.AxisY) as g.ICurve3D,
                        new g.Segment3D(planarSurface3d.CS.Origin+planarSurface3d.CS.AxisX+planarSurface3d.CS.AxisY,
                            planarSurface3d.CS.Origin+planarSurface3d.CS.AxisY) as g.ICurve3D,
                        new g.Segment3D(planarSurface3d.CS.Origin+planarSurface3d.CS.AxisY,
                            planarSurface3d.CS.Origin) as g.ICurve3D
                    }
                    }.ToICurve();
                }
                if (plane != null && outline != null)
                {
                    // The true flag is passed along with the outline and the plane to build the
                    // Region, which is then turned into a planar surface. A failure here is logged
                    // and the method returns null.
                    surface = (new devDept.Eyeshot.Entities.Region(outline, plane, true)).ConvertToSurface(); ;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return surface;
        }
        /// <summary>
        /// 将sp的HalfPlane转化为eyeshot的PlanarSurface
        /// </summary>
        /// <param name="halfPlane"></param>
        /// <returns></returns>
        public static devDept.Eyeshot.Entities.PlanarSurface ToPlanarSurface(m.HalfPlane halfPlane)
        {
            if (halfPlane == null)
            {
                throw new ArgumentNullException(Tags.N14123);
            }
            if (halfPlane.Plane == null)
            {
                throw new ArgumentException(Tags.N14123);
            }
            // Only the half-plane's Plane is used. The argument checks and the fixed rectangular
            // boundary of ToPlanarSurface(g.PlanarSurface) apply unchanged.
            return ToPlanarSurface(halfPlane.Plane);
        }

        /// <summary>
        /// 将eyeshot的planarSurface转化为sp的PlanarSurface
        /// </summary>
        /// <param name="planarSurface"></param>
        /// <returns></returns>
        public static g.PlanarSurface FromPlanarSurface(this devDept.Eyeshot.Entities.PlanarSurface planarSurface)
        {
            if (planarSurface == null)
            {
                throw new ArgumentNullException(Tags.N14117);
            }
            // Only the Eyeshot surface's Plane is converted, so its trimmed boundary does not
            // carry over. Unlike the other converters, this one has no try block, so any exception
            // from FromPlane reaches the caller.
            return planarSurface.Plane.FromPlane();
        }
    }
}
