// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
// The stand-in's own native file format (the library's format is its own): a header, then each
// entity as its kind and geometry, with the object attached to it written through the
// serializer's protobuf-net model under its type name.
using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Serialization;

namespace devDept.Eyeshot.Translators
{
    internal static class EntityStream
    {
        internal const string Signature = "devDept.Eyeshot stand-in file";

        internal const int Version = 1;

        internal static void WriteHeader(BinaryWriter w, FileSerializer serializer, WriteFileParams data)
        {
            w.Write(Signature);
            w.Write(Version);
            w.Write((int)serializer.ContentType);
            w.Write((int)data.Units);
            w.Write(data.Tag ?? string.Empty);
            w.Write(serializer.Header?.Organization ?? string.Empty);
            w.Write(serializer.Header?.OriginatingSystem ?? string.Empty);
        }

        internal static linearUnitsType ReadHeader(BinaryReader r, FileSerializer serializer, out string tag)
        {
            if (r.ReadString() != Signature)
                throw new InvalidDataException("Not a file of this format.");
            int version = r.ReadInt32();
            if (version != Version)
                throw new InvalidDataException("Unknown file version " + version + ".");
            r.ReadInt32();
            var units = (linearUnitsType)r.ReadInt32();
            tag = r.ReadString();
            string organization = r.ReadString(), system = r.ReadString();
            if (serializer.Header != null)
            {
                serializer.Header.Organization = organization;
                serializer.Header.OriginatingSystem = system;
                serializer.Header.Tag = tag;
            }
            return units;
        }

        internal static void WriteEntity(BinaryWriter w, Entity entity, FileSerializer serializer)
        {
            string kind = Kind(entity);
            w.Write(kind);
            w.Write(entity.Color.ToArgb());
            w.Write((int)entity.ColorMethod);
            w.Write(entity.LayerName ?? string.Empty);
            w.Write(entity.Visible);
            WriteData(w, entity.EntityData, serializer);
            switch (entity)
            {
                case Mesh mesh:
                    WriteMesh(w, mesh);
                    break;
                case Brep brep:
                    WriteBrep(w, brep, serializer);
                    break;
                case Region region:
                    WriteRegion(w, region);
                    break;
                case PlanarSurface surface:
                    WriteRegion(w, surface.ConvertToRegion());
                    break;
                case Solid solid:
                    w.Write(solid.Portions.Count);
                    foreach (Solid.Portion portion in solid.Portions)
                    {
                        w.Write(portion.Loops.Length);
                        foreach (LinearPath[] face in portion.Loops)
                        {
                            w.Write(face.Length);
                            foreach (LinearPath loop in face)
                                WritePoints(w, loop.Vertices);
                        }
                    }
                    break;
                case Text text:
                    WritePlane(w, text.Plane ?? Plane.XY);
                    WritePoint(w, text.InsertionPoint ?? new Point3D(0, 0, 0));
                    w.Write(text.TextString ?? string.Empty);
                    w.Write(text.Height);
                    w.Write((int)text.Alignment);
                    break;
                case ICurve curve:
                    WriteCurve(w, curve);
                    break;
                default:
                    throw new NotSupportedException("The stand-in does not write entities of type " + entity.GetType().Name + ".");
            }
        }

        internal static Entity ReadEntity(BinaryReader r, FileSerializer serializer)
        {
            string kind = r.ReadString();
            Color color = Color.FromArgb(r.ReadInt32());
            var colorMethod = (colorMethodType)r.ReadInt32();
            string layer = r.ReadString();
            bool visible = r.ReadBoolean();
            object data = ReadData(r, serializer);
            Entity entity;
            switch (kind)
            {
                case "Mesh":
                    entity = ReadMesh(r);
                    break;
                case "Brep":
                    entity = ReadBrep(r, serializer);
                    break;
                case "Region":
                    entity = ReadRegion(r);
                    break;
                case "PlanarSurface":
                    entity = ReadRegion(r).ConvertToSurface();
                    break;
                case "Solid":
                    var faces = new List<List<List<Point3D>>>();
                    int portions = r.ReadInt32();
                    for (int p = 0; p < portions; p++)
                    {
                        int count = r.ReadInt32();
                        for (int f = 0; f < count; f++)
                        {
                            int loops = r.ReadInt32();
                            faces.Add(Enumerable.Range(0, loops).Select(_ => ReadPoints(r).ToList()).ToList());
                        }
                    }
                    entity = new Solid(faces);
                    break;
                case "Text":
                case "MultilineText":
                    Plane plane = ReadPlane(r);
                    Point3D insertion = ReadPoint(r);
                    string text = r.ReadString();
                    double height = r.ReadDouble();
                    var alignment = (Text.alignmentType)r.ReadInt32();
                    var t = kind == "Text" ? new Text(plane, insertion, text, height) : new MultilineText(plane, insertion, text, 0, height, 0, alignment);
                    t.Alignment = alignment;
                    entity = t;
                    break;
                default:
                    entity = (Entity)ReadCurve(r, kind);
                    break;
            }
            entity.Color = color;
            entity.ColorMethod = colorMethod;
            entity.LayerName = layer;
            entity.Visible = visible;
            entity.EntityData = data;
            return entity;
        }

        private static string Kind(object entity)
        {
            return entity.GetType().Name;
        }

        private static void WriteData(BinaryWriter w, object data, FileSerializer serializer)
        {
            if (data == null || !serializer.TypeModel.CanSerialize(data.GetType()))
            {
                w.Write(string.Empty);
                return;
            }
            w.Write(data.GetType().FullName);
            using (var ms = new MemoryStream())
            {
                serializer.TypeModel.Serialize(ms, data);
                byte[] bytes = ms.ToArray();
                w.Write(bytes.Length);
                w.Write(bytes);
            }
        }

        private static object ReadData(BinaryReader r, FileSerializer serializer)
        {
            string typeName = r.ReadString();
            if (typeName.Length == 0)
                return null;
            byte[] bytes = r.ReadBytes(r.ReadInt32());
            Type type = serializer.TypeFor(typeName);
            if (type == null)
                throw new InvalidDataException("Unknown type " + typeName + ".");
            using (var ms = new MemoryStream(bytes))
                return serializer.TypeModel.Deserialize(ms, null, type);
        }

        private static void WritePoint(BinaryWriter w, Point3D p)
        {
            w.Write(p.X);
            w.Write(p.Y);
            w.Write(p.Z);
        }

        private static Point3D ReadPoint(BinaryReader r)
        {
            return new Point3D(r.ReadDouble(), r.ReadDouble(), r.ReadDouble());
        }

        private static void WriteVector(BinaryWriter w, Vector3D v)
        {
            w.Write(v.X);
            w.Write(v.Y);
            w.Write(v.Z);
        }

        private static Vector3D ReadVector(BinaryReader r)
        {
            return new Vector3D(r.ReadDouble(), r.ReadDouble(), r.ReadDouble());
        }

        private static void WritePoints(BinaryWriter w, IList<Point3D> points)
        {
            w.Write(points.Count);
            foreach (Point3D p in points)
                WritePoint(w, p);
        }

        private static Point3D[] ReadPoints(BinaryReader r)
        {
            return Enumerable.Range(0, r.ReadInt32()).Select(_ => ReadPoint(r)).ToArray();
        }

        private static void WritePlane(BinaryWriter w, Plane plane)
        {
            WritePoint(w, plane.Origin);
            WriteVector(w, plane.AxisX);
            WriteVector(w, plane.AxisY);
        }

        private static Plane ReadPlane(BinaryReader r)
        {
            return new Plane(ReadPoint(r), ReadVector(r), ReadVector(r));
        }

        private static void WriteMesh(BinaryWriter w, Mesh mesh)
        {
            WritePoints(w, mesh.Vertices);
            w.Write(mesh.Triangles.Length);
            foreach (IndexTriangle t in mesh.Triangles)
            {
                w.Write(t.V1);
                w.Write(t.V2);
                w.Write(t.V3);
            }
        }

        private static Mesh ReadMesh(BinaryReader r)
        {
            Point3D[] vertices = ReadPoints(r);
            var triangles = Enumerable.Range(0, r.ReadInt32()).Select(_ => new IndexTriangle(r.ReadInt32(), r.ReadInt32(), r.ReadInt32())).ToArray();
            return new Mesh(vertices, triangles);
        }

        private static void WriteRegion(BinaryWriter w, Region region)
        {
            WritePlane(w, region.Plane);
            w.Write(region.ContourList.Count);
            foreach (ICurve contour in region.ContourList)
            {
                w.Write(Kind(contour));
                WriteCurve(w, contour);
            }
        }

        private static Region ReadRegion(BinaryReader r)
        {
            Plane plane = ReadPlane(r);
            var contours = Enumerable.Range(0, r.ReadInt32()).Select(_ => ReadCurve(r, r.ReadString())).ToArray();
            return new Region(contours, plane);
        }

        private static void WriteCurve(BinaryWriter w, ICurve curve)
        {
            switch (curve)
            {
                case Line line:
                    WritePoint(w, line.StartPoint);
                    WritePoint(w, line.EndPoint);
                    break;
                case LinearPath path:
                    WritePoints(w, path.Vertices);
                    break;
                case ConicCurve conic:
                    WritePlane(w, conic.Plane);
                    w.Write(conic.radiusX);
                    w.Write(conic.radiusY);
                    w.Write(conic.domainLow);
                    w.Write(conic.domainHigh);
                    break;
                case CompositeCurve composite:
                    w.Write(composite.CurveList.Count);
                    foreach (ICurve piece in composite.CurveList)
                    {
                        w.Write(Kind(piece));
                        WriteCurve(w, piece);
                    }
                    break;
                case Curve nurbs:
                    w.Write(nurbs.Degree);
                    w.Write(nurbs.KnotVector.Length);
                    foreach (double k in nurbs.KnotVector)
                        w.Write(k);
                    w.Write(nurbs.ControlPoints.Length);
                    foreach (Point4D p in nurbs.ControlPoints)
                    {
                        w.Write(p.X);
                        w.Write(p.Y);
                        w.Write(p.Z);
                        w.Write(p.W);
                    }
                    break;
                default:
                    throw new NotSupportedException("The stand-in does not write curves of type " + curve.GetType().Name + ".");
            }
        }

        private static ICurve ReadCurve(BinaryReader r, string kind)
        {
            switch (kind)
            {
                case "Line":
                    return new Line(ReadPoint(r), ReadPoint(r));
                case "LinearPath":
                    return new LinearPath(ReadPoints(r));
                case "Circle":
                case "Arc":
                case "Ellipse":
                case "EllipticalArc":
                    Plane plane = ReadPlane(r);
                    double rx = r.ReadDouble(), ry = r.ReadDouble(), low = r.ReadDouble(), high = r.ReadDouble();
                    if (kind == "Circle")
                        return new Circle(plane, plane.Origin, rx, low, high);
                    if (kind == "Arc")
                        return new Arc(plane, plane.Origin, rx, low, high);
                    return new EllipticalArc(plane, plane.Origin, rx, ry, low, high);
                case "CompositeCurve":
                    var pieces = Enumerable.Range(0, r.ReadInt32()).Select(_ => ReadCurve(r, r.ReadString())).ToList();
                    return new CompositeCurve(pieces);
                case "Curve":
                    int degree = r.ReadInt32();
                    double[] knots = Enumerable.Range(0, r.ReadInt32()).Select(_ => r.ReadDouble()).ToArray();
                    Point4D[] cps = Enumerable.Range(0, r.ReadInt32()).Select(_ => new Point4D(r.ReadDouble(), r.ReadDouble(), r.ReadDouble(), r.ReadDouble())).ToArray();
                    return new Curve(degree, knots, cps, cps.Any(p => p.W != 1.0));
                default:
                    throw new InvalidDataException("Unknown curve kind " + kind + ".");
            }
        }

        private static void WriteBrep(BinaryWriter w, Brep brep, FileSerializer serializer)
        {
            WritePoints(w, brep.Vertices ?? new Point3D[0]);
            w.Write(brep.Edges?.Length ?? 0);
            foreach (Brep.Edge edge in brep.Edges ?? new Brep.Edge[0])
            {
                w.Write(Kind(edge.Curve));
                WriteCurve(w, edge.Curve);
                w.Write(edge.StartPointIndex);
                w.Write(edge.EndPointIndex);
            }
            w.Write(brep.Faces?.Length ?? 0);
            foreach (Brep.Face face in brep.Faces ?? new Brep.Face[0])
            {
                w.Write(face.Sense);
                w.Write(face.Color.ToArgb());
                WriteData(w, face.FaceData, serializer);
                Plane plane = face.IsPlanar();
                w.Write(plane != null);
                if (plane != null)
                    WritePlane(w, plane);
                w.Write(face.Loops.Length);
                foreach (Brep.Loop loop in face.Loops)
                {
                    w.Write(loop.Sense);
                    w.Write(loop.Segments.Length);
                    foreach (Brep.OrientedEdge segment in loop.Segments)
                    {
                        w.Write(segment.CurveIndex);
                        w.Write(segment.Sense);
                    }
                }
            }
            w.Write(brep.MeshForm != null);
            if (brep.MeshForm != null)
                WriteMesh(w, brep.MeshForm);
        }

        private static Brep ReadBrep(BinaryReader r, FileSerializer serializer)
        {
            Point3D[] vertices = ReadPoints(r);
            var edges = Enumerable.Range(0, r.ReadInt32()).Select(_ =>
            {
                ICurve curve = ReadCurve(r, r.ReadString());
                return new Brep.Edge(curve, r.ReadInt32(), r.ReadInt32());
            }).ToArray();
            int faceCount = r.ReadInt32();
            var faces = new Brep.Face[faceCount];
            for (int f = 0; f < faceCount; f++)
            {
                bool sense = r.ReadBoolean();
                Color color = Color.FromArgb(r.ReadInt32());
                object data = ReadData(r, serializer);
                Plane plane = r.ReadBoolean() ? ReadPlane(r) : null;
                var loops = Enumerable.Range(0, r.ReadInt32()).Select(_ =>
                {
                    bool loopSense = r.ReadBoolean();
                    var segments = Enumerable.Range(0, r.ReadInt32()).Select(__ => new Brep.OrientedEdge(r.ReadInt32(), r.ReadBoolean())).ToArray();
                    return new Brep.Loop(segments, loopSense);
                }).ToArray();
                var face = new Brep.Face(plane != null ? new PlanarSurf(plane.Origin, plane.AxisZ, plane.AxisX) : null, loops, sense, color) { FaceData = data };
                if (plane != null)
                {
                    var contours = loops.Select(l => (ICurve)new CompositeCurve(l.Segments.Select(s => edges[s.CurveIndex].Curve).ToList())).ToArray();
                    face.Parametric = new Surface[] { new PlanarSurface(new Region(contours, plane)) };
                }
                faces[f] = face;
            }
            var brep = new Brep(vertices, edges, faces);
            if (r.ReadBoolean())
                brep.MeshForm = ReadMesh(r);
            return brep;
        }
    }
}
