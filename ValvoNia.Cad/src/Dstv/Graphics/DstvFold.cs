/*
 * Describes a fold line on a part by two DSTV points and an angle, and turns it into display
 * geometry. GetGeometry3D passes the two points to DstvHelper.GetPath on the front web plane and
 * stores the resulting path as a face with no extrusion. GetSolid wraps that face as a flat, red
 * fold-tooling solid. The angle only decides whether a fold exists: zero yields null.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Dstv.Graphics
{
    internal class DstvFold
    {
        private DstvPoint startPoint;
        private DstvPoint endPoint;
        private double angle;
        private double radius;

        public DstvPoint StartPoint
        {
            get { return this.startPoint; }
            set { this.startPoint = value; }
        }
        public DstvPoint EndPoint
        {
            get { return this.endPoint; }
            set { this.endPoint = value; }
        }
        public double Angle
        {
            get { return this.angle; }
            set { this.angle = value; }
        }
        public double Radius
        {
            get { return this.radius; }
            set { this.radius = value; }
        }

        /// <summary>
        /// Defaults both points to the origin and the angle to zero, a state GetGeometry3D rejects.
        /// </summary>
        internal DstvFold()
        {
            this.startPoint = new DstvPoint(Point3D.Origin);
            this.endPoint = new DstvPoint(Point3D.Origin);
            this.angle = 0.0;
            this.radius = 0.0;
        }

        /// <summary>
        /// Copies each point into a new DstvPoint, so later changes to the caller's points do not
        /// move the fold. Both arguments must be non-null because their members are read, and
        /// Radius stays zero.
        /// </summary>
        internal DstvFold(DstvPoint startPoint, DstvPoint endPoint, double angle)
          : this()
        {
            this.startPoint = new DstvPoint(startPoint.Point, startPoint.Radius, startPoint.Chamfer);
            this.endPoint = new DstvPoint(endPoint.Point, endPoint.Radius, endPoint.Chamfer);
            this.angle = angle;
        }

        public PartSolid3D GetGeometry3D()
        {
            // Null points can only arrive through the setters; beyond this test the angle's value
            // plays no part in the geometry.
            if (this.startPoint != null && this.endPoint != null && this.angle != 0.0)
            {
                PartSolid3D part = new PartSolid3D(GeometryType.FoldLine);
                Path3D path = DstvHelper.GetPath(new List<DstvPoint>()
        {
          this.startPoint,
          this.endPoint
        }, PartPlane.FrontWeb, false);
                part.Solid.Face = new Face3D(path);
                return part;
            }
            return (PartSolid3D)null;
        }

        /// <summary>
        /// Returns null whenever GetGeometry3D does; otherwise builds a PlanarSolid from the face
        /// alone, tagged as red fold tooling.
        /// </summary>
        public SolidData GetSolid()
        {
            PartSolid3D geometry3D = this.GetGeometry3D();
            if (geometry3D != null)
                return new SolidData()
                {
                    Solid = new PlanarSolid(geometry3D.Solid, false),
                    ElementData = {
          Type = Jalvavel.Graphics.ElementType.Tooling,
          Subtype = Jalvavel.Graphics.ElementSubtype.FoldTooling,
          Precision = Jalvavel.Graphics.PrecisionType.None,
          Color = Color.Red
        }
                };
            return (SolidData)null;
        }
    }
}
