// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>A part's solid: its faces in the coordinates of the plane current when it was made.</summary>
    public class Solid
    {
        public enum SolidCreationTypeEnum { RAW = 0, FITTED = 1, NORMAL = 2, HIGH_ACCURACY = 3, PLANECUTTED = 4 }

        private readonly List<List<Point>> faces = new List<List<Point>>();

        internal Solid(List<List<Point>> globalFaces)
        {
            foreach (List<Point> face in globalFaces)
                faces.Add(face.ConvertAll(p => ModelObject.ToCurrent(p)));
        }

        public Point MinimumPoint { get { return Corner(Math.Min); } }

        public Point MaximumPoint { get { return Corner(Math.Max); } }

        private Point Corner(Func<double, double, double> pick)
        {
            Point result = null;
            foreach (List<Point> face in faces)
                foreach (Point p in face)
                    result = result == null ? new Point(p) : new Point(pick(result.X, p.X), pick(result.Y, p.Y), pick(result.Z, p.Z));
            return result ?? new Point();
        }

        public global::Tekla.Structures.Solid.FaceEnumerator GetFaceEnumerator()
        {
            List<global::Tekla.Structures.Solid.Face> list = new List<global::Tekla.Structures.Solid.Face>();
            foreach (List<Point> face in faces)
                list.Add(new global::Tekla.Structures.Solid.Face(face, Normal(face)));
            return new global::Tekla.Structures.Solid.FaceEnumerator(list);
        }

        public global::Tekla.Structures.Solid.EdgeEnumerator GetEdgeEnumerator()
        {
            List<global::Tekla.Structures.Solid.Edge> list = new List<global::Tekla.Structures.Solid.Edge>();
            foreach (List<Point> face in faces)
                for (int i = 0; i < face.Count; i++)
                {
                    Point a = face[i], b = face[(i + 1) % face.Count];
                    if (!list.Exists(e => (Point.AreEqual(e.StartPoint, a) && Point.AreEqual(e.EndPoint, b)) || (Point.AreEqual(e.StartPoint, b) && Point.AreEqual(e.EndPoint, a))))
                        list.Add(new global::Tekla.Structures.Solid.Edge(a, b));
                }
            return new global::Tekla.Structures.Solid.EdgeEnumerator(list);
        }

        internal static Vector Normal(List<Point> face)
        {
            Vector n = new Vector();
            for (int i = 0; i < face.Count; i++)
            {
                Point a = face[i], b = face[(i + 1) % face.Count];
                n.X += (a.Y - b.Y) * (a.Z + b.Z);
                n.Y += (a.Z - b.Z) * (a.X + b.X);
                n.Z += (a.X - b.X) * (a.Y + b.Y);
            }
            return n.GetNormal();
        }

        /// <summary>Where the line through the segment's points crosses the solid's faces, in order along the line.</summary>
        public ArrayList Intersect(LineSegment Line) { return Intersect(Line.Point1, Line.Point2); }

        public ArrayList Intersect(Point Point1, Point Point2)
        {
            Vector d = new Vector(Point2 - Point1);
            List<KeyValuePair<double, Point>> hits = new List<KeyValuePair<double, Point>>();
            foreach (List<Point> face in faces)
            {
                Vector n = Normal(face);
                double den = n.Dot(d);
                if (Math.Abs(den) < 1e-12)
                    continue;
                double t = n.Dot(new Vector(face[0] - Point1)) / den;
                Point p = new Point(Point1.X + d.X * t, Point1.Y + d.Y * t, Point1.Z + d.Z * t);
                if (Inside(face, n, p) && !hits.Exists(h => Point.AreEqual(h.Value, p)))
                    hits.Add(new KeyValuePair<double, Point>(t, p));
            }
            hits.Sort((a, b) => a.Key.CompareTo(b.Key));
            ArrayList result = new ArrayList();
            foreach (KeyValuePair<double, Point> hit in hits)
                result.Add(hit.Value);
            return result;
        }

        /// <summary>The section of the solid by the plane of the three points: one loop of points (the solids here are convex pieces).</summary>
        public ArrayList Intersect(Point Point1, Point Point2, Point Point3)
        {
            ArrayList loop = new ArrayList();
            IEnumerator perFace = IntersectAllFaces(Point1, Point2, Point3);
            List<Point> points = new List<Point>();
            while (perFace.MoveNext())
                foreach (Point p in (ArrayList)perFace.Current)
                    if (!points.Exists(q => Point.AreEqual(p, q)))
                        points.Add(p);
            if (points.Count == 0)
                return new ArrayList();
            Vector n = Vector.Cross(new Vector(Point2 - Point1), new Vector(Point3 - Point1)).GetNormal();
            Point c = new Point();
            foreach (Point p in points)
                c.Translate(p.X / points.Count, p.Y / points.Count, p.Z / points.Count);
            Vector u = new Vector(points[0] - c).GetNormal();
            Vector v = n.Cross(u);
            points.Sort((a, b) => Math.Atan2(v.Dot(new Vector(a - c)), u.Dot(new Vector(a - c))).CompareTo(Math.Atan2(v.Dot(new Vector(b - c)), u.Dot(new Vector(b - c)))));
            loop.AddRange(points);
            return new ArrayList { loop };
        }

        /// <summary>For each face the plane cuts, the points where the face's edges cross the plane of the three points.</summary>
        public IEnumerator IntersectAllFaces(Point Point1, Point Point2, Point Point3)
        {
            Vector n = Vector.Cross(new Vector(Point2 - Point1), new Vector(Point3 - Point1)).GetNormal();
            ArrayList result = new ArrayList();
            foreach (List<Point> face in faces)
            {
                ArrayList cut = new ArrayList();
                for (int i = 0; i < face.Count; i++)
                {
                    Point a = face[i], b = face[(i + 1) % face.Count];
                    double da = n.Dot(new Vector(a - Point1)), db = n.Dot(new Vector(b - Point1));
                    if (Math.Abs(da) < 1e-9)
                        cut.Add(new Point(a));
                    else if (da * db < 0)
                    {
                        double t = da / (da - db);
                        cut.Add(new Point(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, a.Z + (b.Z - a.Z) * t));
                    }
                }
                if (cut.Count > 0)
                    result.Add(cut);
            }
            return result.GetEnumerator();
        }

        /// <summary>Whether p, on the face's plane, lies within the face (its edges included).</summary>
        private static bool Inside(List<Point> face, Vector n, Point p)
        {
            // Drop the largest normal component and test in the other two.
            int drop = Math.Abs(n.X) > Math.Abs(n.Y) ? (Math.Abs(n.X) > Math.Abs(n.Z) ? 0 : 2) : (Math.Abs(n.Y) > Math.Abs(n.Z) ? 1 : 2);
            Func<Point, double> u = q => drop == 0 ? q.Y : q.X;
            Func<Point, double> v = q => drop == 2 ? q.Y : q.Z;
            bool inside = false;
            for (int i = 0, j = face.Count - 1; i < face.Count; j = i++)
            {
                double ui = u(face[i]), vi = v(face[i]), uj = u(face[j]), vj = v(face[j]);
                // On an edge.
                double cross = (uj - ui) * (v(p) - vi) - (vj - vi) * (u(p) - ui);
                if (Math.Abs(cross) < 1e-6 && Math.Min(ui, uj) - 1e-6 <= u(p) && u(p) <= Math.Max(ui, uj) + 1e-6 && Math.Min(vi, vj) - 1e-6 <= v(p) && v(p) <= Math.Max(vi, vj) + 1e-6)
                    return true;
                if ((vi > v(p)) != (vj > v(p)) && u(p) < (uj - ui) * (v(p) - vi) / (vj - vi) + ui)
                    inside = !inside;
            }
            return inside;
        }
    }
}
