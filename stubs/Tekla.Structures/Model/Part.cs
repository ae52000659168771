// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>A part: its solid is worked out from its points and the dimensions its profile string gives.</summary>
    [Serializable]
    public abstract class Part : ModelObject
    {
        public enum CastUnitTypeEnum { PRECAST = 0, CAST_IN_PLACE = 1 }

        public NumberingSeries AssemblyNumber { get; set; } = new NumberingSeries();
        public NumberingSeries PartNumber { get; set; } = new NumberingSeries();
        public CastUnitTypeEnum CastUnitType { get; set; }
        public string Class { get; set; } = string.Empty;
        public string Finish { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public Profile Profile { get; set; } = new Profile();
        public Material Material { get; set; } = new Material();
        public Position Position { get; set; } = new Position();
        public DeformingData DeformingData { get; set; } = new DeformingData();

        /// <summary>Inserts the part and the assembly the host makes for it, with the part as its main part.</summary>
        public override bool Insert()
        {
            if (!base.Insert())
                return false;
            Assembly assembly = new Assembly();
            assembly.Name = Name;
            assembly.AssemblyNumber = new NumberingSeries(AssemblyNumber.Prefix, AssemblyNumber.StartNumber);
            assembly.MainPartId = Identifier.ID;
            return assembly.Insert();
        }

        public override bool Delete()
        {
            Assembly assembly = GetAssembly();
            if (!base.Delete())
                return false;
            if (assembly != null && assembly.MainPartId == Identifier.ID)
                assembly.Delete();
            return true;
        }

        public Assembly GetAssembly()
        {
            int id = Identifier.ID;
            return (Assembly)FindStored(o => o is Assembly && ((Assembly)o).Holds(id));
        }

        internal static ModelObject FindStored(Predicate<ModelObject> match)
        {
            if (ModelStore.Current != null)
                foreach (ModelObject o in ModelStore.Current.Stored)
                    if (match(o))
                        return ModelStore.Current.Read(o);
            return null;
        }

        internal static ModelObjectEnumerator ReadStored(Predicate<ModelObject> match)
        {
            return new ModelObjectEnumerator(ModelStore.Current == null ? new List<ModelObject>() : ModelStore.Current.ReadAll(match));
        }

        internal static bool Is(ModelObject o, int id) { return o != null && o.Identifier.ID == id && id != 0; }

        public ModelObjectEnumerator GetBolts()
        {
            int id = Identifier.ID;
            return ReadStored(o => o is BoltGroup && ((BoltGroup)o).Bolts(id));
        }

        public ModelObjectEnumerator GetWelds()
        {
            int id = Identifier.ID;
            return ReadStored(o => o is BaseWeld && (Is(((BaseWeld)o).MainObject, id) || Is(((BaseWeld)o).SecondaryObject, id)));
        }

        public ModelObjectEnumerator GetBooleans()
        {
            int id = Identifier.ID;
            return ReadStored(o => o is Boolean && Is(((Boolean)o).Father, id));
        }

        public ModelObjectEnumerator GetSurfaceTreatments()
        {
            int id = Identifier.ID;
            return ReadStored(o => o is SurfaceTreatment && Is(((SurfaceTreatment)o).Father, id));
        }

        public ModelObjectEnumerator GetComponents()
        {
            int id = Identifier.ID;
            return ReadStored(o => o is BaseComponent && ((BaseComponent)o).Refers(id));
        }

        /// <summary>The stand-in holds no reinforcement.</summary>
        public ModelObjectEnumerator GetReinforcements() { return new ModelObjectEnumerator(new ModelObject[0]); }

        /// <summary>Two parts number alike when profile, material, name, class, finish and solid size agree.</summary>
        public bool CompareTo(Part PartToCompare)
        {
            Part a = (Part)Stored, b = (Part)PartToCompare.Stored;
            if (a.Profile.ProfileString != b.Profile.ProfileString || a.Material.MaterialString != b.Material.MaterialString
                || a.Name != b.Name || a.Class != b.Class || a.Finish != b.Finish)
                return false;
            return Math.Abs(a.GetLength() - b.GetLength()) < 0.5;
        }

        /// <summary>The part's position: its numbering prefix and the number of its kind within the prefix, counted from the start number.</summary>
        public string GetPartMark()
        {
            Part me = (Part)Stored;
            return me.PartNumber.Prefix + me.GetPositionNumber();
        }

        internal int GetPositionNumber()
        {
            int number = PartNumber.StartNumber;
            if (ModelStore.Current == null)
                return number;
            List<Part> kinds = new List<Part>();
            foreach (ModelObject o in ModelStore.Current.Stored)
            {
                Part other = o as Part;
                if (other == null || other.PartNumber.Prefix != PartNumber.Prefix)
                    continue;
                int kind = kinds.FindIndex(k => k.CompareTo(other));
                if (kind < 0)
                {
                    kinds.Add(other);
                    kind = kinds.Count - 1;
                }
                if (other.Identifier.ID == Identifier.ID)
                    return number + kind;
            }
            return number;
        }

        internal override object GetReportValue(string name)
        {
            switch (name)
            {
                case "PROFILE": return Profile.ProfileString;
                case "MATERIAL": return Material.MaterialString;
                case "NAME": return Name;
                case "CLASS": return Class;
                case "FINISH": return Finish;
                case "LENGTH": return GetLength();
                case "PART_PREFIX": return PartNumber.Prefix;
                case "PART_POS": return GetPartMark();
                case "ASSEMBLY_PREFIX":
                case "ASSEMBLY_POS":
                    Assembly assembly = GetAssembly();
                    return assembly == null ? null : assembly.GetReportValue(name);
            }
            return base.GetReportValue(name);
        }

        /// <summary>The length of the part along its centre line (global).</summary>
        internal double GetLength()
        {
            List<Point> line = GetGlobalLine();
            double length = 0;
            for (int i = 1; i < line.Count; i++)
                length += new LineSegment(line[i - 1], line[i]).Length();
            return length;
        }

        /// <summary>The part's reference line in global coordinates (its stored points).</summary>
        internal abstract List<Point> GetGlobalLine();

        public ArrayList GetReferenceLine(bool withCutsFittings)
        {
            ArrayList result = new ArrayList();
            foreach (Point p in ((Part)Stored).GetGlobalLine())
                result.Add(ToCurrent(p));
            return result;
        }

        public ArrayList GetCenterLine(bool withCutsFittings) { return GetReferenceLine(withCutsFittings); }

        /// <summary>The global faces of the part's solid, each a loop of points.</summary>
        internal abstract List<List<Point>> GetGlobalFaces();

        public Solid GetSolid() { return new Solid(((Part)Stored).GetGlobalFaces()); }

        public Solid GetSolid(Solid.SolidCreationTypeEnum solidCreationType) { return GetSolid(); }

        public Solid GetSolid(Tekla.Structures.Forming.FormingStates formingStates) { return GetSolid(); }

        internal override bool GetBoundingBox(out Point min, out Point max)
        {
            Solid solid = GetSolid();
            min = solid.MinimumPoint;
            max = solid.MaximumPoint;
            return true;
        }

        /// <summary>
        /// The dimensions of the profile string: a profile of the catalog gives its parameters h and b
        /// (or t for a plate); otherwise the numbers of the string: "PL10*200" is 10 by 200, "RHS200*100*8"
        /// 200 by 100, "D20" 20 by 20.
        /// </summary>
        internal static void GetProfileSize(string profile, out double first, out double second)
        {
            first = second = 0;
            if (Tekla.Structures.Catalogs.CatalogStore.GetProfileSize(profile, out first, out second))
                return;
            System.Text.RegularExpressions.MatchCollection numbers = System.Text.RegularExpressions.Regex.Matches(profile ?? string.Empty, @"\d+(\.\d+)?");
            if (numbers.Count > 0)
                first = second = double.Parse(numbers[0].Value, System.Globalization.CultureInfo.InvariantCulture);
            if (numbers.Count > 1)
                second = double.Parse(numbers[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The faces of a prism: a base loop moved along a vector.</summary>
        internal static List<List<Point>> Prism(List<Point> loop, Vector along)
        {
            List<List<Point>> faces = new List<List<Point>>();
            List<Point> bottom = new List<Point>(loop);
            bottom.Reverse();
            List<Point> top = loop.ConvertAll(p => (Point)new Point(p.X + along.X, p.Y + along.Y, p.Z + along.Z));
            faces.Add(bottom);
            faces.Add(top);
            for (int i = 0; i < loop.Count; i++)
            {
                Point a = loop[i], b = loop[(i + 1) % loop.Count];
                faces.Add(new List<Point> { a, b, new Point(b.X + along.X, b.Y + along.Y, b.Z + along.Z), new Point(a.X + along.X, a.Y + along.Y, a.Z + along.Z) });
            }
            return faces;
        }

        /// <summary>The faces of a straight member from start to end with a rectangular section height x width, centred on its axis.</summary>
        internal static List<List<Point>> Box(Point start, Point end, double height, double width)
        {
            CoordinateSystem cs = LineSystem(start, end);
            Vector y = cs.AxisY.GetNormal() * (height / 2);
            Vector z = cs.AxisX.Cross(cs.AxisY).GetNormal() * (width / 2);
            List<Point> section = new List<Point>
            {
                start - y - z, start + y - z, start + y + z, start - y + z
            };
            return Prism(section, new Vector(end - start));
        }

        /// <summary>The system of a member from start to end: X along it, Y upwards (global -X for a vertical member).</summary>
        internal static CoordinateSystem LineSystem(Point start, Point end)
        {
            Vector x = new Vector(end - start).GetNormal();
            Vector up = new Vector(0, 0, 1);
            Vector y = up - x * x.Dot(up);
            if (y.GetLength() < 1e-9)
                y = new Vector(-1, 0, 0) - x * x.Dot(new Vector(-1, 0, 0));
            return new CoordinateSystem(new Point(start), x, y.GetNormal());
        }
    }
}
