/*
 * Turns a scribing path on one part plane into a tool solid. The DstvPoint vertices become an
 * extrusion path, and a small V-shaped profile is swept along it. GetSolid wraps the result as
 * yellow scribing tooling and returns null whenever GetGeometry3D does.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;


namespace ValvoNia.Cad.Dstv.Graphics
{
    internal class DstvScribing
    {
        #region Private fields

        private PartPlane plane;
        private List<DstvPoint> points;

        #endregion

        #region Public properties

        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        public List<DstvPoint> Points
        {
            get { return points; }
            set { points = value; }
        }

        #endregion

        #region Constructors

        internal DstvScribing()
        {
            this.plane = PartPlane.Unknown;
            this.points = new List<DstvPoint>();
        }

        internal DstvScribing(PartPlane plane)
            : this()
        {
            this.plane = plane;
        }

        /// <summary>
        /// Copies the given vertices into new DstvPoint objects in a new list, so later changes to
        /// the caller's list or wrappers do not reach this instance. A null list throws in the
        /// loop.
        /// </summary>
        internal DstvScribing(PartPlane plane, List<DstvPoint> points)
            : this(plane)
        {
            this.points = new List<DstvPoint>();

            foreach (DstvPoint point in points)
            {
                this.points.Add(new DstvPoint(point.Point, point.Radius, point.Chamfer));
            }
        }

        #endregion

        #region Public methods

        public PartSolid3D GetGeometry3D()
        {
            // An empty point list or an Unknown plane produces no geometry, and null is returned
            // instead.
            if (this.points != null && this.points.Count > 0 && this.plane != PartPlane.Unknown)
            {
                PartSolid3D part3D = new PartSolid3D(GeometryType.Scribing);

                Path3D path3D = null;

                path3D = DstvHelper.GetPath(this.points, this.plane, false);

                PlanarSurface surface = Cam3DHelper.GetPlane(this.plane);

                surface.UpdateCS();
                Vector3D zAxis = surface.CS.AxisZ;

                // The profile is a triangle in the surface's X-Z plane. With unit axes X=(1,0,0)
                // and Z=(0,0,1) its corners are (0.5,0,0), (0,0,-1) and (-0.5,0,0): 1 wide at the
                // surface and 1 deep along -Z, with the third segment closing it.
                Path3D faceGeometry = new Path3D();

                faceGeometry.Curves.Add(new Segment3D((Point3D)(0.5 * surface.CS.AxisX), (Point3D)(-1.0 * zAxis * 1.0)));
                faceGeometry.Curves.Add(new Segment3D((Point3D)(-1.0 * zAxis * 1.0), (Point3D)(-0.5 * surface.CS.AxisX)));
                faceGeometry.Curves.Add(new Segment3D((Point3D)(-0.5 * surface.CS.AxisX), (Point3D)(0.5 * surface.CS.AxisX)));

                Face3D faceNotch = new Face3D(faceGeometry);

                part3D.Solid.Face = faceNotch;

                part3D.Solid.Extrusion = path3D;

                part3D.Solid.Plane = surface;

                return part3D;
            }

            return null;
        }

        public SolidData GetSolid()
        {
            PartSolid3D part3D = this.GetGeometry3D();

            if (part3D != null)
            {
                SolidData data = new SolidData();

                PlanarSolid solid = new PlanarSolid(part3D.Solid, true);

                data.Solid = solid;

                data.ElementData.Type = ElementType.Tooling;
                data.ElementData.Subtype = ElementSubtype.ScribingTooling;
                data.ElementData.Precision = PrecisionType.None;
                data.ElementData.Color = System.Drawing.Color.Yellow;

                return data;
            }

            return null;
        }

        #endregion
    }
}
