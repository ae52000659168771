// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The stand-in's piece of Text that places it on a plane and turns its glyph outlines into regions.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using devDept.Eyeshot.Control;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Text
    {
        /// <summary>Which point of the text's box the insertion point is.</summary>
        public enum alignmentType
        {
            TopLeft,
            TopCenter,
            TopRight,
            MiddleLeft,
            MiddleCenter,
            MiddleRight,
            BaselineLeft,
            BaselineCenter,
            BaselineRight,
            BottomLeft,
            BottomCenter,
            BottomRight,
        }

        public Text()
        {
        }

        /// <summary>A text of the given height on the XY plane, starting at (x, y).</summary>
        public Text(double x, double y, string text, double height)
            : this(Plane.XY, new Point3D(x, y, 0), text, height)
        {
        }

        /// <summary>A text of the given height written on the plane's axes, starting at the insertion point.</summary>
        public Text(Plane plane, Point3D insertionPoint, string text, double height)
        {
            Plane = new Plane(new Point3D(insertionPoint.X, insertionPoint.Y, insertionPoint.Z), plane.AxisX, plane.AxisY);
            InsertionPoint = new Point3D(insertionPoint.X, insertionPoint.Y, insertionPoint.Z);
            TextString = text;
            Height = height;
        }

        public double Height { get; set; }

        public alignmentType Alignment { get; set; } = alignmentType.BaselineLeft;

        public override void TransformBy(Transformation transformation)
        {
            if (Plane != null)
            {
                var plane = Plane.Copy();
                plane.TransformBy(transformation);
                Plane = plane;
            }
            if (InsertionPoint != null)
                InsertionPoint = transformation.TransformPoint(InsertionPoint);
        }

        /// <summary>
        /// The outlines of the glyphs as regions on the text's plane, one region per outline with the
        /// holes it holds. The font is the workspace's default text style.
        /// </summary>
        public Region[] ConvertToRegions(Workspace workspace)
        {
            if (string.IsNullOrEmpty(TextString) || Height <= 0 || Plane == null)
                return new Region[0];
            string familyName = workspace != null && workspace.TextStyles.Contains("Default") ? workspace.TextStyles["Default"].FontFamilyName : null;
            var polygons = new List<List<Point2D>>();
            using (FontFamily family = FindFamily(familyName))
            using (var path = new GraphicsPath())
            {
                var style = FontStyle.Regular;
                path.AddString(TextString, family, (int)style, (float)Height, new System.Drawing.PointF(0, 0), StringFormat.GenericTypographic);
                path.Flatten(null, (float)(Height / 200.0));
                double ascent = Height * family.GetCellAscent(style) / family.GetEmHeight(style);
                RectangleF box = path.GetBounds();
                double dx = 0, dy = 0;
                switch (Alignment)
                {
                    case alignmentType.TopLeft:
                    case alignmentType.TopCenter:
                    case alignmentType.TopRight:
                        dy = 0;
                        break;
                    case alignmentType.MiddleLeft:
                    case alignmentType.MiddleCenter:
                    case alignmentType.MiddleRight:
                        dy = (box.Top + box.Bottom) / 2.0;
                        break;
                    case alignmentType.BottomLeft:
                    case alignmentType.BottomCenter:
                    case alignmentType.BottomRight:
                        dy = box.Bottom;
                        break;
                    default:
                        dy = ascent;
                        break;
                }
                if (Alignment.ToString().EndsWith("Center"))
                    dx = (box.Left + box.Right) / 2.0;
                else if (Alignment.ToString().EndsWith("Right"))
                    dx = box.Right;
                System.Drawing.PointF[] points = path.PathPoints;
                byte[] types = path.PathTypes;
                List<Point2D> current = null;
                for (int i = 0; i < points.Length; i++)
                {
                    if ((types[i] & 0x7) == 0)
                    {
                        current = new List<Point2D>();
                        polygons.Add(current);
                    }
                    // Screen y runs down; the plane's AxisY runs up.
                    current?.Add(new Point2D(points[i].X - dx, dy - points[i].Y));
                }
            }
            polygons = polygons.Where(p => p.Count >= 3 && Math.Abs(Area(p)) > 1e-12).ToList();
            // Each outline is a hole of the smallest outline around it when that one is an outer
            // outline; otherwise it bounds a region of its own.
            var order = polygons.OrderByDescending(p => Math.Abs(Area(p))).ToList();
            var parent = new int[order.Count];
            var depth = new int[order.Count];
            for (int i = 0; i < order.Count; i++)
            {
                parent[i] = -1;
                for (int j = i - 1; j >= 0; j--)
                {
                    if (Inside(order[i][0], order[j]))
                    {
                        parent[i] = j;
                        break;
                    }
                }
                depth[i] = parent[i] < 0 ? 0 : depth[parent[i]] + 1;
            }
            var regions = new List<Region>();
            for (int i = 0; i < order.Count; i++)
            {
                if (depth[i] % 2 != 0)
                    continue;
                var contours = new List<ICurve> { Loop(order[i]) };
                for (int k = 0; k < order.Count; k++)
                    if (parent[k] == i && depth[k] % 2 != 0)
                        contours.Add(Loop(order[k]));
                regions.Add(new Region(contours.ToArray(), Plane.Copy()));
            }
            return regions.ToArray();
        }

        private static FontFamily FindFamily(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                try
                {
                    return new FontFamily(name);
                }
                catch (ArgumentException)
                {
                }
            }
            return new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
        }

        private LinearPath Loop(List<Point2D> polygon)
        {
            var pts = polygon.Select(p => Plane.PointAt(p.X, p.Y)).ToList();
            pts.Add(new Point3D(pts[0].X, pts[0].Y, pts[0].Z));
            return new LinearPath(pts);
        }

        private static double Area(List<Point2D> p)
        {
            double a = 0;
            for (int i = 0, j = p.Count - 1; i < p.Count; j = i++)
                a += p[j].X * p[i].Y - p[i].X * p[j].Y;
            return a / 2.0;
        }

        private static bool Inside(Point2D p, List<Point2D> poly)
        {
            bool inside = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
            {
                if ((poly[i].Y > p.Y) != (poly[j].Y > p.Y)
                    && p.X < (poly[j].X - poly[i].X) * (p.Y - poly[i].Y) / (poly[j].Y - poly[i].Y) + poly[i].X)
                    inside = !inside;
            }
            return inside;
        }
    }
}
