// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.ActcutModelHelper;

namespace Actcut.ActcutModelManager
{
    /// <summary>
    /// The engine's drafter: it opens a machinable part or an offcut of the model, takes the profiles (elements, kerf, chamfers,
    /// lead-ins, tools), punches and texts it is given, and keeps them with the part when saved; reopening the part answers them.
    /// It draws nothing on screen and computes no tool path.
    /// </summary>
    public class DrafterModule
    {
        public class Element
        {
            public int Id;
            public double X, Y, Radius, CenterX, CenterY, Depth;
            public string Tool;
            public ChamferInfo Chamfer = new ChamferInfo { ChamferType = ChamferType.None };
            public int Type => Radius == 0 ? 0 : 1;
        }

        public class Profile
        {
            public int Id, Type, SubTooling;
            public double ToolDiameter, StartX, StartY, AttackPosition;
            public string Kerf = "Auto";
            public AttackInfo Attack;
            public List<Element> Elements = new List<Element>();
        }

        public class Drawing
        {
            public List<Profile> Profiles = new List<Profile>();
            public List<string> Texts = new List<string>();
            public bool GeometrySaved, BevelPrepared, BevelPrecut;
            public double Angle;
        }

        /// <summary>The saved drawings of the model's machinable parts and offcuts, by kind and id.</summary>
        public static readonly Dictionary<string, Drawing> Saved = new Dictionary<string, Drawing>();

        private string _openKey;
        private Drawing _drawing;
        private Profile _current;
        private int _nextId;

        public int ModelId { get; private set; }
        public int CutMachineId { get; private set; }

        public void Init(int modelId, int cutMachineId) { ModelId = modelId; CutMachineId = cutMachineId; }
        public void Release() { _drawing = null; _current = null; }
        public void Free() { _openKey = null; }

        public void OpenMachinablePart(CamObjectType type, int id) => Open("PART" + id);
        public void OpenOffcut(int id) => Open("OFFCUT" + id);

        private void Open(string key)
        {
            _openKey = key;
            Saved.TryGetValue(key, out var saved);
            _drawing = saved ?? new Drawing();
            _nextId = _drawing.Profiles.SelectMany(p => p.Elements.Select(e => e.Id).Append(p.Id)).DefaultIfEmpty(0).Max();
        }

        private Drawing Open() => _drawing ?? throw new InvalidOperationException("No part is open in the drafter.");

        public void SaveMachinablePart(bool save) { if (save) Saved[_openKey] = Open(); }
        public void SaveOffcut() => Saved[_openKey] = Open();
        public void SaveGeometry() { Open().GeometrySaved = true; Saved[_openKey] = _drawing; }
        public void PrepBevel() => Open().BevelPrepared = true;
        public void PrepBevelPrecut() => Open().BevelPrecut = true;
        public void RotatePart(double angle) => Open().Angle += angle;

        public void NewProfile(int type, int subTooling, double toolDiameter, double x, double y)
        {
            _current = new Profile { Id = ++_nextId, Type = type, SubTooling = subTooling, ToolDiameter = toolDiameter, StartX = x, StartY = y };
            Open().Profiles.Add(_current);
        }

        public int GetLastCreatedProfile() => _current?.Id ?? 0;
        public void EndProfile() => _current = null;

        public void AddElement(double x, double y, double radius, double centerX, double centerY) => AddElementToolDepth(x, y, radius, centerX, centerY, null, 0);
        public void AddElementTool(double x, double y, double radius, double centerX, double centerY, string tool) => AddElementToolDepth(x, y, radius, centerX, centerY, tool, 0);
        public void AddElementToolDepth(double x, double y, double radius, double centerX, double centerY, string tool, double depth)
        {
            if (_current == null) throw new InvalidOperationException("No profile is open.");
            _current.Elements.Add(new Element { Id = ++_nextId, X = x, Y = y, Radius = radius, CenterX = centerX, CenterY = centerY, Tool = tool, Depth = depth });
        }

        /// <summary>A punch: a profile of one tool element at the point.</summary>
        public void AddPunch(string tool, double x, double y, double angle, double depth)
        {
            NewProfile(0, 0, 0, x, y);
            AddElementToolDepth(x, y, 0, x, y, tool, depth);
            EndProfile();
        }

        public void AddMacroText(string text, double height, double x, double y, double angle) => Open().Texts.Add(text);
        public void AddFontText(string text, int opcode, double height, double x, double y, double angle) => Open().Texts.Add(text);

        private Profile ProfileOf(int id) => Open().Profiles.FirstOrDefault(p => p.Id == id);
        private Element ElementOf(int id) => Open().Profiles.SelectMany(p => p.Elements).FirstOrDefault(e => e.Id == id);

        public void SetProfileNeutralKerf(int profile) => ProfileOf(profile).Kerf = "Neutral";
        public void SetProfileLeftKerf(int profile) => ProfileOf(profile).Kerf = "Left";
        public void SetProfileRightKerf(int profile) => ProfileOf(profile).Kerf = "Right";

        public void SetAttack(int element, double position, AttackInfo attack)
        {
            var profile = Open().Profiles.First(p => p.Elements.Any(e => e.Id == element));
            profile.Attack = attack;
            profile.AttackPosition = position;
        }

        /// <summary>The first profile's id (0 when none); position is the cursor NextProfile moves on.</summary>
        public int FirstProfile(out int position)
        {
            position = 0;
            return Open().Profiles.Count > 0 ? Open().Profiles[0].Id : 0;
        }

        public int NextProfile(ref int position)
        {
            position++;
            return position < Open().Profiles.Count ? Open().Profiles[position].Id : 0;
        }

        /// <summary>The profile's first element id (0 when none); elementType is 0 for a line, 1 for an arc.</summary>
        public int FirstElement(int profile, ref int elementType)
        {
            var first = ProfileOf(profile)?.Elements.FirstOrDefault();
            elementType = first?.Type ?? 0;
            return _elementCursor = first?.Id ?? 0;
        }

        /// <summary>The element after the one last answered by FirstElement/NextElement (4.1.1's form: no element passed).</summary>
        public int NextElement(int profile, ref int elementType) => _elementCursor = NextElement(profile, _elementCursor, ref elementType);

        private int _elementCursor;

        public int NextElement(int profile, int element, ref int elementType)
        {
            var elements = ProfileOf(profile).Elements;
            int index = elements.FindIndex(e => e.Id == element) + 1;
            if (index <= 0 || index >= elements.Count) return 0;
            elementType = elements[index].Type;
            return elements[index].Id;
        }

        public string GetElementTool(int element) => ElementOf(element)?.Tool;
        public void SetElementTool(int element, string tool) => ElementOf(element).Tool = tool;
        public void SetChamfer(int element, ChamferInfo chamfer) => ElementOf(element).Chamfer = chamfer;
        public ChamferInfo GetChamfer(int element) => ElementOf(element).Chamfer;
        public bool HasChamfer() => Open().Profiles.SelectMany(p => p.Elements).Any(e => e.Chamfer.ChamferType != ChamferType.None);

        /// <summary>The arc an element ends: its start (the previous point), a point on it and its end, and its sense (1 counter-clockwise).</summary>
        public void GetArc(int element, ref double x0, ref double y0, ref double xM, ref double yM, ref double xE, ref double yE, ref int sense)
        {
            var profile = Open().Profiles.First(p => p.Elements.Any(e => e.Id == element));
            int index = profile.Elements.FindIndex(e => e.Id == element);
            var e1 = profile.Elements[index];
            x0 = index == 0 ? profile.StartX : profile.Elements[index - 1].X;
            y0 = index == 0 ? profile.StartY : profile.Elements[index - 1].Y;
            xE = e1.X; yE = e1.Y;
            double a0 = Math.Atan2(y0 - e1.CenterY, x0 - e1.CenterX), aE = Math.Atan2(yE - e1.CenterY, xE - e1.CenterX);
            sense = e1.Radius >= 0 ? 1 : -1;
            double sweep = aE - a0;
            if (sense > 0 && sweep <= 0) sweep += 2 * Math.PI;
            if (sense < 0 && sweep >= 0) sweep -= 2 * Math.PI;
            double r = Math.Abs(e1.Radius);
            xM = e1.CenterX + r * Math.Cos(a0 + sweep / 2);
            yM = e1.CenterY + r * Math.Sin(a0 + sweep / 2);
        }

        /// <summary>Removes the open drawing's empty profiles and the elements that end where the previous one ended (zero length).</summary>
        public void Clean()
        {
            var drawing = Open();
            foreach (var profile in drawing.Profiles)
            {
                double x = profile.StartX, y = profile.StartY;
                profile.Elements.RemoveAll(e =>
                {
                    var zero = e.Radius == 0 && Math.Abs(e.X - x) < 1e-06 && Math.Abs(e.Y - y) < 1e-06;
                    x = e.X;
                    y = e.Y;
                    return zero;
                });
            }
            drawing.Profiles.RemoveAll(p => p.Elements.Count == 0);
        }

        /// <summary>Joins each profile to the one before it when it starts where that one ends and has the same tooling.</summary>
        public void Stick()
        {
            var profiles = Open().Profiles;
            for (int i = profiles.Count - 1; i > 0; i--)
            {
                Profile previous = profiles[i - 1], profile = profiles[i];
                var end = previous.Elements.LastOrDefault();
                if (end == null || previous.Type != profile.Type || previous.SubTooling != profile.SubTooling
                    || Math.Abs(end.X - profile.StartX) >= 1e-06 || Math.Abs(end.Y - profile.StartY) >= 1e-06)
                    continue;
                previous.Elements.AddRange(profile.Elements);
                profiles.RemoveAt(i);
            }
        }

        public void DeleteProfile(int profile) => Open().Profiles.RemoveAll(p => p.Id == profile);
        public void DeleteProfiles(int[] profiles) => Open().Profiles.RemoveAll(p => profiles.Contains(p.Id));

        /// <summary>The size of the drawing: the box of its profiles' points.</summary>
        public DrafterPartInfo GetPartInfo() => SizeOf(Open());

        /// <summary>The size of a drawing: the box of its profiles' points.</summary>
        public static DrafterPartInfo SizeOf(Drawing drawing)
        {
            var points = drawing.Profiles.SelectMany(p => p.Elements.Select(e => (e.X, e.Y)).Append((p.StartX, p.StartY))).ToList();
            if (points.Count == 0) return new DrafterPartInfo();
            return new DrafterPartInfo { Length = points.Max(p => p.Item1) - points.Min(p => p.Item1), Width = points.Max(p => p.Item2) - points.Min(p => p.Item2) };
        }
    }
}
