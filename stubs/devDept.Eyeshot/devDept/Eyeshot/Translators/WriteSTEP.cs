// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    /// <summary>
    /// Writes the workspace's solids (Brep, Solid and Mesh entities) to an ISO 10303-21 (STEP) file, each as a
    /// faceted B-rep of its triangles; other entities are left out and counted in the log.
    /// </summary>
    public class WriteSTEP : WorkUnit
    {
        private readonly WriteParamsWithUnits data;

        private readonly string fileName;

        private readonly Stream stream;

        protected string author = string.Empty;

        protected string organization = string.Empty;

        protected linearUnitsType units = linearUnitsType.Millimeters;

        protected string originatingSystem = string.Empty;

        public WriteSTEP(WriteParamsWithUnits data, string fileName)
        {
            this.data = data;
            this.fileName = fileName;
        }

        public WriteSTEP(WriteParamsWithUnits data, Stream stream)
        {
            this.data = data;
            this.stream = stream;
        }

        /// <summary>What the writer did: the solids written and the entities left out.</summary>
        public string Log { get; private set; } = string.Empty;

        public override void DoWork()
        {
            var inv = CultureInfo.InvariantCulture;
            var body = new StringBuilder();
            int id = 0, written = 0, skipped = 0;
            Func<string, int> add = e => { body.AppendLine("#" + (++id) + "=" + e + ";"); return id; };
            var solids = new List<int>();
            IEnumerable<Entity> entities = data.Workspace == null ? new Entity[0] : (IEnumerable<Entity>)data.Workspace.Entities;
            foreach (Entity entity in entities)
            {
                Mesh mesh = entity is Brep brep ? brep.ConvertToMesh(0, 0, Mesh.natureType.Plain, false)
                    : entity is Solid solid ? solid.ConvertToMesh()
                    : entity as Mesh;
                if (mesh == null || mesh.Triangles.Length == 0)
                {
                    skipped++;
                    continue;
                }
                int[] points = mesh.Vertices.Select(p => add("CARTESIAN_POINT('',(" + Real(p.X) + "," + Real(p.Y) + "," + Real(p.Z) + "))")).ToArray();
                var faces = new List<int>();
                foreach (IndexTriangle t in mesh.Triangles)
                {
                    int loop = add(string.Format("POLY_LOOP('',(#{0},#{1},#{2}))", points[t.V1], points[t.V2], points[t.V3]));
                    int bound = add(string.Format("FACE_OUTER_BOUND('',#{0},.T.)", loop));
                    faces.Add(add(string.Format("FACE('',(#{0}))", bound)));
                }
                int shell = add("CLOSED_SHELL('',(" + string.Join(",", faces.Select(f => "#" + f)) + "))");
                solids.Add(add(string.Format("FACETED_BREP('',#{0})", shell)));
                written++;
            }
            if (solids.Count > 0)
            {
                int origin = add("CARTESIAN_POINT('',(0.,0.,0.))");
                int z = add("DIRECTION('',(0.,0.,1.))");
                int x = add("DIRECTION('',(1.,0.,0.))");
                int placement = add(string.Format("AXIS2_PLACEMENT_3D('',#{0},#{1},#{2})", origin, z, x));
                int length = add(units == linearUnitsType.Millimeters ? "(LENGTH_UNIT()NAMED_UNIT(*)SI_UNIT(.MILLI.,.METRE.))" : "(LENGTH_UNIT()NAMED_UNIT(*)SI_UNIT($,.METRE.))");
                int angle = add("(NAMED_UNIT(*)PLANE_ANGLE_UNIT()SI_UNIT($,.RADIAN.))");
                int solidAngle = add("(NAMED_UNIT(*)SI_UNIT($,.STERADIAN.)SOLID_ANGLE_UNIT())");
                int context = add(string.Format("(GEOMETRIC_REPRESENTATION_CONTEXT(3)GLOBAL_UNIT_ASSIGNED_CONTEXT((#{0},#{1},#{2}))REPRESENTATION_CONTEXT('',''))", length, angle, solidAngle));
                add("FACETED_BREP_SHAPE_REPRESENTATION(''," + "(" + string.Join(",", solids.Select(s => "#" + s)) + string.Format(",#{0}),#{1})", placement, context));
            }
            string name = fileName ?? string.Empty;
            var text = new StringBuilder();
            text.AppendLine("ISO-10303-21;");
            text.AppendLine("HEADER;");
            text.AppendLine("FILE_DESCRIPTION((''),'2;1');");
            text.AppendLine(string.Format("FILE_NAME('{0}','{1}',('{2}'),('{3}'),'','{4}','');", Escape(Path.GetFileName(name)), DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), Escape(author), Escape(organization), Escape(originatingSystem)));
            text.AppendLine("FILE_SCHEMA(('AUTOMOTIVE_DESIGN { 1 0 10303 214 1 1 1 1 }'));");
            text.AppendLine("ENDSEC;");
            text.AppendLine("DATA;");
            text.Append(body);
            text.AppendLine("ENDSEC;");
            text.AppendLine("END-ISO-10303-21;");
            byte[] bytes = Encoding.ASCII.GetBytes(text.ToString());
            if (stream != null)
                stream.Write(bytes, 0, bytes.Length);
            else
                File.WriteAllBytes(fileName, bytes);
            Log = string.Format(CultureInfo.InvariantCulture, "{0} solid(s) written, {1} entit(y/ies) left out.", written, skipped);
        }

        /// <summary>A STEP real: always with a decimal point (1. or 1.5E-07).</summary>
        private static string Real(double value)
        {
            string text = value.ToString("R", CultureInfo.InvariantCulture);
            if (text.Contains(".") || text.Contains("N") || text.Contains("∞"))
                return text;
            int e = text.IndexOf('E');
            return e < 0 ? text + "." : text.Insert(e, ".");
        }

        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
