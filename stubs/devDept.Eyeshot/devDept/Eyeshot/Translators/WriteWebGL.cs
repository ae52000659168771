// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    /// <summary>Writes the workspace's meshes as a web page; the stand-in puts the mesh data in the page as JSON
    /// (into the template file's text at "{0}" when a template is given).</summary>
    public class WriteWebGL : WorkUnit
    {
        private readonly WriteParamsWithUnits data;

        private readonly Stream stream;

        private readonly string templateFile;

        public WriteWebGL(WriteParamsWithUnits data, devDept.Graphics.Material defaultMaterial, Stream stream, string fileName, string templateFile)
        {
            this.data = data;
            this.stream = stream;
            this.templateFile = templateFile;
        }

        public override void DoWork()
        {
            var inv = CultureInfo.InvariantCulture;
            var json = new StringBuilder("[");
            bool first = true;
            foreach (Mesh mesh in WriteOBJ.Meshes(data))
            {
                json.Append(first ? "" : ",").Append("{\"vertices\":[");
                first = false;
                var values = new List<string>();
                foreach (Point3D p in mesh.Vertices)
                    values.Add(string.Format(inv, "{0},{1},{2}", p.X, p.Y, p.Z));
                json.Append(string.Join(",", values)).Append("],\"triangles\":[");
                values.Clear();
                foreach (IndexTriangle t in mesh.Triangles)
                    values.Add(string.Format(inv, "{0},{1},{2}", t.V1, t.V2, t.V3));
                json.Append(string.Join(",", values)).Append("]}");
            }
            json.Append("]");
            string page = templateFile != null && File.Exists(templateFile)
                ? File.ReadAllText(templateFile).Replace("{0}", json.ToString())
                : "<html><body><script>var meshes=" + json + ";</script></body></html>";
            byte[] bytes = Encoding.UTF8.GetBytes(page);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
