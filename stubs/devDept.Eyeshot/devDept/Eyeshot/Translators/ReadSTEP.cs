// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
// The library reads STEP files (curved B-rep, assemblies, colours) through its own kernel; this stand-in
// reads ISO 10303-21 text only: the length unit of the file and its faceted solids (FACETED_BREP,
// CLOSED_SHELL, FACE, FACE_(OUTER_)BOUND, POLY_LOOP, CARTESIAN_POINT), as WriteSTEP writes them, each as a
// Brep entity on layer "0". Other geometry is left out; a file that is no ISO 10303-21 text leaves
// Result false.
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
    public class ReadSTEP : WorkUnit
    {
        private readonly Stream stream;

        public ReadSTEP(Stream stream)
        {
            this.stream = stream;
        }

        public bool Simplify { get; set; }

        public bool Result { get; private set; }

        public string Log { get; private set; } = string.Empty;

        public linearUnitsType Units { get; private set; } = linearUnitsType.Millimeters;

        public Entity[] Entities { get; private set; } = new Entity[0];

        public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();

        public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection();

        public override void DoWork()
        {
            Result = false;
            try
            {
                string text = new StreamReader(stream, Encoding.ASCII).ReadToEnd();
                if (!text.TrimStart().StartsWith("ISO-10303-21", StringComparison.Ordinal))
                    throw new InvalidDataException("Not an ISO 10303-21 file.");
                int data = text.IndexOf("DATA;", StringComparison.Ordinal);
                if (data < 0)
                    throw new InvalidDataException("No DATA section.");

                var records = new Dictionary<int, string>();
                foreach (string record in Records(text.Substring(data + 5)))
                {
                    int eq = record.IndexOf('=');
                    if (record.StartsWith("#") && eq > 0 && int.TryParse(record.Substring(1, eq - 1).Trim(), out int id))
                        records[id] = record.Substring(eq + 1).Trim();
                }

                foreach (string record in records.Values)
                {
                    if (!record.Contains("LENGTH_UNIT"))
                        continue;
                    if (record.Contains("CONVERSION_BASED_UNIT") && record.ToUpperInvariant().Contains("'INCH'"))
                        Units = linearUnitsType.Inches;
                    else if (record.Contains(".MILLI.") && record.Contains(".METRE."))
                        Units = linearUnitsType.Millimeters;
                    else if (record.Contains(".CENTI.") && record.Contains(".METRE."))
                        Units = linearUnitsType.Centimeters;
                    else if (record.Contains("SI_UNIT($,.METRE.)"))
                        Units = linearUnitsType.Meters;
                }

                var entities = new List<Entity>();
                foreach (KeyValuePair<int, string> pair in records.Where(r => Name(r.Value) == "FACETED_BREP").OrderBy(r => r.Key))
                {
                    var builder = new BrepBuilder();
                    List<object> shell = Args(records, Ref(Args(records, pair.Key)[1]));
                    foreach (object faceRef in (List<object>)shell[1])
                    {
                        var loops = new List<List<Point3D>>();
                        foreach (object boundRef in (List<object>)Args(records, Ref(faceRef))[1])
                        {
                            int boundId = Ref(boundRef);
                            List<object> bound = Args(records, boundId);
                            List<Point3D> loop = ((List<object>)Args(records, Ref(bound[1]))[1]).Select(p => Point(records, Ref(p))).ToList();
                            if ((string)bound[2] == ".F.")
                                loop.Reverse();
                            if (Name(records[boundId]) == "FACE_OUTER_BOUND")
                                loops.Insert(0, loop);
                            else
                                loops.Add(loop);
                        }
                        if (loops.Count > 0)
                            builder.AddFace(loops);
                    }
                    Brep brep = builder.Build();
                    brep.LayerName = "0";
                    entities.Add(brep);
                }

                if (!Layers.Contains("0"))
                    Layers.Add(new Layer("0"));
                Entities = entities.ToArray();
                Result = true;
            }
            catch (Exception e)
            {
                Log = e.Message;
                Entities = new Entity[0];
            }
        }

        /// <summary>The records of the DATA section, each without its closing semicolon.</summary>
        private static IEnumerable<string> Records(string data)
        {
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char c in data)
            {
                if (c == '\'')
                    quoted = !quoted;
                if (c == ';' && !quoted)
                {
                    string record = current.ToString().Trim();
                    current.Clear();
                    if (record == "ENDSEC")
                        yield break;
                    yield return record;
                    continue;
                }
                if (c != '\r' && c != '\n')
                    current.Append(c);
            }
        }

        private static string Name(string record)
        {
            int open = record.IndexOf('(');
            return open < 0 ? record.Trim() : record.Substring(0, open).Trim();
        }

        /// <summary>The arguments of a simple record: strings for the plain ones, lists for the brackets.</summary>
        private static List<object> Args(Dictionary<int, string> records, int id)
        {
            string record = records[id];
            int position = record.IndexOf('(');
            return ParseList(record, ref position);
        }

        private static List<object> ParseList(string text, ref int position)
        {
            var list = new List<object>();
            position++; // the opening bracket
            var item = new StringBuilder();
            bool quoted = false;
            while (position < text.Length)
            {
                char c = text[position];
                if (quoted)
                {
                    item.Append(c);
                    if (c == '\'')
                        quoted = false;
                }
                else if (c == '\'')
                {
                    item.Append(c);
                    quoted = true;
                }
                else if (c == '(')
                {
                    list.Add(ParseList(text, ref position));
                    item.Clear();
                    while (position + 1 < text.Length && text[position + 1] == ' ')
                        position++;
                    if (position + 1 < text.Length && text[position + 1] == ',')
                        position++;
                }
                else if (c == ',' || c == ')')
                {
                    if (item.Length > 0 || c == ',')
                        list.Add(item.ToString().Trim());
                    item.Clear();
                    if (c == ')')
                        return list;
                }
                else
                    item.Append(c);
                position++;
            }
            return list;
        }

        private static int Ref(object value)
        {
            return int.Parse(((string)value).Trim().TrimStart('#'), CultureInfo.InvariantCulture);
        }

        private static Point3D Point(Dictionary<int, string> records, int id)
        {
            List<double> xyz = ((List<object>)Args(records, id)[1]).Select(v => double.Parse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture)).ToList();
            return new Point3D(xyz[0], xyz.Count > 1 ? xyz[1] : 0.0, xyz.Count > 2 ? xyz[2] : 0.0);
        }
    }
}
