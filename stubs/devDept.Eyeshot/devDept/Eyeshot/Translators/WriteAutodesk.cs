// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
// The library writes DWG and DXF through native code; this stand-in writes ASCII DXF: the layer table and
// the LINE, CIRCLE, ARC, LWPOLYLINE, TEXT and POINT entities (other entities are left out and named in Log).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    public class WriteAutodesk : WorkUnit
    {
        private readonly WriteAutodeskParams data;

        private readonly string fileName;

        public WriteAutodesk(WriteAutodeskParams data, string fileName)
        {
            this.data = data;
            this.fileName = fileName;
        }

        public string Log { get; private set; } = string.Empty;

        public override void DoWork()
        {
            var workspace = data.Document?.workspace;
            IEnumerable<Entity> entities = workspace != null ? workspace.Entities.Cast<Entity>() : data.Document?.entities ?? new List<Entity>();
            IEnumerable<Layer> layers = (workspace as Design)?.Layers ?? Enumerable.Empty<Layer>();
            var skipped = new HashSet<string>();
            using (var writer = new StreamWriter(fileName, false))
            {
                Pair(writer, 0, "SECTION");
                Pair(writer, 2, "TABLES");
                Pair(writer, 0, "TABLE");
                Pair(writer, 2, "LAYER");
                foreach (var layer in layers)
                {
                    Pair(writer, 0, "LAYER");
                    Pair(writer, 2, layer.Name);
                    Pair(writer, 70, "0");
                    Pair(writer, 62, AciIndex(layer.Color).ToString(CultureInfo.InvariantCulture));
                    Pair(writer, 6, layer.LineTypeName ?? "CONTINUOUS");
                }
                Pair(writer, 0, "ENDTAB");
                Pair(writer, 0, "ENDSEC");
                Pair(writer, 0, "SECTION");
                Pair(writer, 2, "ENTITIES");
                foreach (var entity in entities)
                {
                    if (!WriteEntity(writer, entity))
                        skipped.Add(entity.GetType().Name);
                }
                Pair(writer, 0, "ENDSEC");
                Pair(writer, 0, "EOF");
            }
            Log = skipped.Count == 0 ? string.Empty : "Not written: " + string.Join(", ", skipped);
        }

        private static bool WriteEntity(StreamWriter w, Entity e)
        {
            switch (e)
            {
                case Line line:
                    Head(w, "LINE", e);
                    Point(w, 10, line.StartPoint);
                    Point(w, 11, line.EndPoint);
                    return true;
                case Arc arc when !arc.IsCircle:
                    Head(w, "ARC", e);
                    Point(w, 10, arc.Center);
                    Pair(w, 40, Num(arc.Radius));
                    bool reversed = arc.Plane.AxisZ.Z < 0;
                    Point3D start = reversed ? arc.EndPoint : arc.StartPoint, end = reversed ? arc.StartPoint : arc.EndPoint;
                    Pair(w, 50, Num(Angle(arc.Center, start)));
                    Pair(w, 51, Num(Angle(arc.Center, end)));
                    return true;
                case Circle circle when !(circle is Arc) || ((Arc)circle).IsCircle:
                    Head(w, "CIRCLE", e);
                    Point(w, 10, circle.Center);
                    Pair(w, 40, Num(circle.Radius));
                    return true;
                case LinearPath path:
                    Head(w, "LWPOLYLINE", e);
                    Pair(w, 90, path.Vertices.Length.ToString(CultureInfo.InvariantCulture));
                    Pair(w, 70, "0");
                    Pair(w, 38, Num(path.Vertices.Length > 0 ? path.Vertices[0].Z : 0.0));
                    foreach (var v in path.Vertices)
                    {
                        Pair(w, 10, Num(v.X));
                        Pair(w, 20, Num(v.Y));
                    }
                    return true;
                case Text text:
                    Head(w, "TEXT", e);
                    Point(w, 10, text.InsertionPoint ?? new Point3D(0, 0, 0));
                    Pair(w, 40, Num(text.Height));
                    Pair(w, 1, text.TextString ?? string.Empty);
                    return true;
                case Entities.Point point:
                    Head(w, "POINT", e);
                    Point(w, 10, point.Position);
                    return true;
                default:
                    return false;
            }
        }

        private static void Head(StreamWriter w, string type, Entity e)
        {
            Pair(w, 0, type);
            Pair(w, 8, string.IsNullOrEmpty(e.LayerName) ? "0" : e.LayerName);
            if (e.ColorMethod == colorMethodType.byEntity)
                Pair(w, 62, AciIndex(e.Color).ToString(CultureInfo.InvariantCulture));
        }

        private static void Point(StreamWriter w, int code, Point3D p)
        {
            Pair(w, code, Num(p.X));
            Pair(w, code + 10, Num(p.Y));
            Pair(w, code + 20, Num(p.Z));
        }

        private static void Pair(StreamWriter w, int code, string value)
        {
            w.WriteLine(code.ToString(CultureInfo.InvariantCulture));
            w.WriteLine(value);
        }

        private static string Num(double value)
        {
            return value.ToString("0.############", CultureInfo.InvariantCulture);
        }

        private static double Angle(Point3D center, Point3D p)
        {
            double a = Math.Atan2(p.Y - center.Y, p.X - center.X) * 180.0 / Math.PI;
            return a < 0 ? a + 360.0 : a;
        }

        /// <summary>The nearest of the seven named AutoCAD colours (white for the others).</summary>
        private static int AciIndex(System.Drawing.Color c)
        {
            var named = new[] { (1, 255, 0, 0), (2, 255, 255, 0), (3, 0, 255, 0), (4, 0, 255, 255), (5, 0, 0, 255), (6, 255, 0, 255), (7, 255, 255, 255), (8, 128, 128, 128) };
            return named.OrderBy(n => Math.Pow(n.Item2 - c.R, 2) + Math.Pow(n.Item3 - c.G, 2) + Math.Pow(n.Item4 - c.B, 2)).First().Item1;
        }
    }
}
