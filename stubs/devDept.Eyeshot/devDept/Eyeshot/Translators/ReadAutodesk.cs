// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
// The library reads DWG and DXF through native code; this stand-in reads ASCII DXF only: the layers and
// line types of the TABLES section and the LINE, CIRCLE, ARC and LWPOLYLINE entities. Any other file
// (binary DWG, binary DXF) leaves Result false.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot.Translators
{
    public class ReadAutodesk : WorkUnit
    {
        private readonly Stream stream;

        public ReadAutodesk(Stream stream, string password = null, bool fixErrors = false, bool skipHatches = false)
        {
            this.stream = stream;
        }

        public bool SkipLayouts { get; set; }

        public bool SkipOleObjects { get; set; }

        public bool SkipProxies { get; set; }

        public bool ExplodeDimensions { get; set; }

        public bool Simplify { get; set; }

        public bool Result { get; private set; }

        public string Log { get; private set; } = string.Empty;

        public linearUnitsType Units { get; private set; }

        public Entity[] Entities { get; private set; } = new Entity[0];

        public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();

        public List<Material> Materials { get; } = new List<Material>();

        public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection();

        public LineTypeKeyedCollection LineTypes { get; } = new LineTypeKeyedCollection();

        public IEnumerable<Layer> DrawingLayers => Layers;

        public IEnumerable<LineType> DrawingLineTypes => LineTypes;

        public IEnumerable<TextStyle> DrawingTextStyles => Enumerable.Empty<TextStyle>();

        public IEnumerable<Block> DrawingBlocks => Blocks;

        public IEnumerable<Sheet> DrawingSheets => Enumerable.Empty<Sheet>();

        public override void DoWork()
        {
            Result = false;
            try
            {
                var pairs = ReadPairs();
                var entities = new List<Entity>();
                string section = null;
                for (int i = 0; i < pairs.Count; i++)
                {
                    var (code, value) = pairs[i];
                    if (code != 0)
                    {
                        if (code == 9 && value == "$INSUNITS")
                            Units = ToUnits(NextInt(pairs, i, 70));
                        continue;
                    }
                    if (value == "SECTION" && i + 1 < pairs.Count && pairs[i + 1].Item1 == 2)
                    {
                        section = pairs[i + 1].Item2;
                        continue;
                    }
                    if (value == "ENDSEC")
                    {
                        section = null;
                        continue;
                    }
                    var group = Group(pairs, i);
                    if (section == "TABLES" && value == "LAYER" && Get(group, 2) != null)
                    {
                        var layer = new Layer(Get(group, 2)) { Color = AciColor(GetInt(group, 62, 7)), LineTypeName = Get(group, 6) };
                        if (!Layers.Contains(layer.Name))
                            Layers.Add(layer);
                    }
                    else if (section == "TABLES" && value == "LTYPE" && Get(group, 2) != null)
                    {
                        var pattern = group.Where(p => p.Item1 == 49).Select(p => (float)ToDouble(p.Item2)).ToArray();
                        LineTypes.AddOrReplace(new LineType(Get(group, 2), pattern, Get(group, 3)));
                    }
                    else if (section == "ENTITIES")
                    {
                        var entity = ToEntity(value, group);
                        if (entity != null)
                        {
                            entity.LayerName = Get(group, 8) ?? "0";
                            entity.LineTypeName = Get(group, 6);
                            int color = GetInt(group, 62, 256);
                            if (color != 256)
                            {
                                entity.Color = AciColor(color);
                                entity.ColorMethod = colorMethodType.byEntity;
                            }
                            entities.Add(entity);
                        }
                    }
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

        /// <summary>Copies what the file held into the workspace: layers, line types and entities.</summary>
        public void AddTo(Design design, object options = null)
        {
            foreach (var layer in Layers)
                design.Layers.AddOrReplace(layer);
            foreach (var lineType in LineTypes)
                design.LineTypes.AddOrReplace(lineType);
            foreach (var block in Blocks)
                design.Blocks.AddOrReplace(block);
            design.Entities.AddRange(Entities);
        }

        private List<(int, string)> ReadPairs()
        {
            var pairs = new List<(int, string)>();
            var reader = new StreamReader(stream);
            string codeLine;
            while ((codeLine = reader.ReadLine()) != null)
            {
                string valueLine = reader.ReadLine();
                if (valueLine == null)
                    break;
                if (!int.TryParse(codeLine.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int code))
                    throw new InvalidDataException("Not an ASCII DXF file.");
                pairs.Add((code, valueLine.Trim()));
            }
            if (pairs.Count == 0)
                throw new InvalidDataException("Empty file.");
            return pairs;
        }

        /// <summary>The pairs of the object starting at index start, up to the next code 0.</summary>
        private static List<(int, string)> Group(List<(int, string)> pairs, int start)
        {
            var group = new List<(int, string)>();
            for (int j = start + 1; j < pairs.Count && pairs[j].Item1 != 0; j++)
                group.Add(pairs[j]);
            return group;
        }

        private static Entity ToEntity(string type, List<(int, string)> g)
        {
            var center = new Point3D(GetDouble(g, 10), GetDouble(g, 20), GetDouble(g, 30));
            switch (type)
            {
                case "LINE":
                    return new Line(center, new Point3D(GetDouble(g, 11), GetDouble(g, 21), GetDouble(g, 31)));
                case "CIRCLE":
                    return new Circle(Plane.XY, center, GetDouble(g, 40));
                case "ARC":
                    double start = GetDouble(g, 50) * Math.PI / 180.0;
                    double end = GetDouble(g, 51) * Math.PI / 180.0;
                    while (end <= start)
                        end += 2.0 * Math.PI;
                    return new Arc(Plane.XY, center, GetDouble(g, 40), start, end);
                case "LWPOLYLINE":
                    double z = GetDouble(g, 38);
                    var xs = g.Where(p => p.Item1 == 10).Select(p => ToDouble(p.Item2)).ToList();
                    var ys = g.Where(p => p.Item1 == 20).Select(p => ToDouble(p.Item2)).ToList();
                    var points = xs.Zip(ys, (x, y) => new Point3D(x, y, z)).ToList();
                    if ((GetInt(g, 70, 0) & 1) == 1 && points.Count > 0)
                        points.Add(points[0]);
                    return points.Count > 1 ? new LinearPath(points) : null;
                default:
                    return null;
            }
        }

        private static string Get(List<(int, string)> g, int code)
        {
            foreach (var p in g)
                if (p.Item1 == code)
                    return p.Item2;
            return null;
        }

        private static double GetDouble(List<(int, string)> g, int code)
        {
            string s = Get(g, code);
            return s == null ? 0.0 : ToDouble(s);
        }

        private static int GetInt(List<(int, string)> g, int code, int defaultValue)
        {
            string s = Get(g, code);
            return s != null && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
        }

        private static int NextInt(List<(int, string)> pairs, int index, int code)
        {
            return index + 1 < pairs.Count && pairs[index + 1].Item1 == code && int.TryParse(pairs[index + 1].Item2, out int v) ? v : 0;
        }

        private static double ToDouble(string s)
        {
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>The DXF $INSUNITS code as a unit.</summary>
        private static linearUnitsType ToUnits(int code)
        {
            switch (code)
            {
                case 1: return linearUnitsType.Inches;
                case 2: return linearUnitsType.Feet;
                case 3: return linearUnitsType.Miles;
                case 4: return linearUnitsType.Millimeters;
                case 5: return linearUnitsType.Centimeters;
                case 6: return linearUnitsType.Meters;
                case 7: return linearUnitsType.Kilometers;
                case 10: return linearUnitsType.Yards;
                default: return linearUnitsType.Unitless;
            }
        }

        /// <summary>The AutoCAD colour index: the seven named colours, then a grey for the others.</summary>
        private static Color AciColor(int index)
        {
            switch (Math.Abs(index))
            {
                case 1: return Color.Red;
                case 2: return Color.Yellow;
                case 3: return Color.Lime;
                case 4: return Color.Cyan;
                case 5: return Color.Blue;
                case 6: return Color.Magenta;
                case 7: return Color.White;
                case 8: return Color.Gray;
                case 9: return Color.Silver;
                default: return Color.DarkGray;
            }
        }
    }
}
