using System;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Dstv.Graphics
{
    /// <summary>
    /// One chamfered edge of a DSTV contour, as DstvContour.GetChamfers resolves it: the type and
    /// side, the first and second bevel angles (W, W1, in degrees), the root height (Y) and the heel
    /// position (Y1), the plate depth and the edge curve the bevel runs along.
    /// </summary>
    internal class DstvChamfer
    {
        public PartChamferType Type { get; set; }

        public PartChamferSide Side { get; set; }

        public double W { get; set; }

        public double W1 { get; set; }

        public double Y { get; set; }

        public double Y1 { get; set; }

        public bool IsOutline { get; set; }

        public double Depth { get; set; }

        public PartPlane Plane { get; set; }

        public ICurve3D Curve { get; set; }

        internal DstvChamfer(PartChamferType type, PartChamferSide side, double w, double w1, double y, double y1)
        {
            Type = type;
            Side = side;
            W = w;
            W1 = w1;
            Y = y;
            Y1 = y1;
        }

        /// <summary>
        /// The removed material as red chamfer-tooling solids: each bevel's triangular section, laid
        /// at the start of the edge across it (into the part: left of the edge for an outline, right
        /// for an inner contour) and through the depth from the face, swept along the edge. V and Y
        /// give one bevel (Y keeps a root of height Y), X two bevels meeting at Y1, K two bevels with a
        /// root of height Y starting at Y1. Null without an edge, a depth or a known type.
        /// </summary>
        public List<SolidData> GetSolids()
        {
            if (Curve == null || Depth <= 0 || Type == PartChamferType.Unknown)
                return null;

            PlanarSurface face = Plane.GetPlane();
            if (face == null)
                return null;

            Vector3D normal = new Vector3D(face.Normal);
            normal.Normalize();
            Vector3D tangent = Curve.TangentAt(0);
            tangent.Normalize();
            Vector3D across = Vector3D.Cross(normal, tangent);
            across.Normalize();
            if (!IsOutline)
                across = -1d * across;
            Vector3D down = -1d * normal;

            // Bevels as (top of the bevel, bottom of the bevel, angle, wide at the top).
            List<Tuple<double, double, double, bool>> bevels = new List<Tuple<double, double, double, bool>>();
            switch (Type)
            {
                case PartChamferType.V:
                    bevels.Add(Tuple.Create(0d, Depth, W, Side != PartChamferSide.Bottom));
                    break;
                case PartChamferType.Y:
                    if (Side == PartChamferSide.Bottom)
                        bevels.Add(Tuple.Create(Depth - Y, Depth, W, false));
                    else
                        bevels.Add(Tuple.Create(0d, Depth - Y, W, true));
                    break;
                case PartChamferType.X:
                    bevels.Add(Tuple.Create(0d, Y1, W, true));
                    bevels.Add(Tuple.Create(Y1, Depth, W1, false));
                    break;
                case PartChamferType.K:
                    bevels.Add(Tuple.Create(0d, Y1, W1, true));
                    bevels.Add(Tuple.Create(Y1 + Y, Depth, W, false));
                    break;
            }

            Point3D start = Curve.StartPoint;
            List<SolidData> solids = new List<SolidData>();
            foreach (Tuple<double, double, double, bool> bevel in bevels)
            {
                double height = bevel.Item2 - bevel.Item1;
                double width = height * Math.Tan(Math.Abs(bevel.Item3) * Math.PI / 180d);
                if (height <= 0 || width <= 0 || double.IsInfinity(width))
                    continue;

                Point3D top = start + down * bevel.Item1;
                Point3D bottom = start + down * bevel.Item2;
                Point3D open = (bevel.Item4 ? top : bottom) + across * width;

                Path3D section = new Path3D(new ICurve3D[]
                {
                    new Segment3D(top, open),
                    new Segment3D(open, bottom),
                    new Segment3D(bottom, top)
                });

                SolidData data = new SolidData();
                data.Solid = new SweptSolid(new Face3D(section), new Path3D(Curve, true));
                data.ElementData.Type = ElementType.Tooling;
                data.ElementData.Subtype = ElementSubtype.ChamferTooling;
                data.ElementData.Precision = PrecisionType.None;
                data.ElementData.Color = Color.Red;
                solids.Add(data);
            }

            return solids;
        }
    }
}
