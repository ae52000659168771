// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>A nesting: its entity of the model, and what the wrapper placed on it, kept as given (the engine nests nothing itself).</summary>
    public class Nesting : INesting
    {
        private readonly List<INestingItemPosition> positions = new List<INestingItemPosition>();

        public Nesting(IEntity nestingEntity) { NestingEntity = nestingEntity; }

        /// <summary>A nesting is loaded once the engine holds its record.</summary>
        public bool IsNestingLoaded => NestingEntity != null;

        public Nesting(IEntity nestingEntity, IFormat format) : this(nestingEntity) { Format = format; }

        public IEntity NestingEntity { get; }
        public IFormat Format { get; }
        public INestingProperty NestingProperty { get; set; }
        public string Name { get; set; }
        public string NestingName => Name;
        public int NestingIndex { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public int Multiplicity { get; set; }
        public double FrontWaste { get; set; }
        public bool LeftSideFrontLine { get; set; }
        public Actcut.SolrozoCAMConstants.NestingCreationType NestingType { get; set; }
        public double TotalWaste { get; set; }
        public double UtilLength { get; set; }
        public double UtilWidth { get; set; }
        public bool KeepFrontOffcut { get; set; }
        public List<IFrontLine> FrontLines { get; } = new List<IFrontLine>();
        public List<ICompleteFrontLine> CompleteFrontLines { get; } = new List<ICompleteFrontLine>();
        public List<IZone> Zones { get; } = new List<IZone>();

        /// <summary>One nested part per part set placed on the nesting.</summary>
        public IEnumerable<INestedPart> NestedPartList =>
            positions.GroupBy(p => p.PartSet).Select(g => (INestedPart)new NestedPart(g.Key.Part, g.Count())).ToList();

        public IEnumerable<INestingItemPosition> NestingItemPositionList => positions.ToList();

        public INestingItemPosition AddNestingItemPosition(IPartSet partSet, double x, double y, double angle, bool symmetry, int flamesNumber, double flamesGap)
        {
            var position = new NestingItemPosition(partSet, x, y, angle, symmetry, flamesNumber, flamesGap);
            positions.Add(position);
            return position;
        }

        public void RemoveNestingItemPosition(INestingItemPosition position) { positions.Remove(position); }

        public IFrontLine CreateFrontLine(bool cut)
        {
            var line = new FrontLine(cut);
            FrontLines.Add(line);
            return line;
        }

        public ICompleteFrontLine CreateCompleteFrontLine(bool cut)
        {
            var line = new CompleteFrontLine(cut);
            CompleteFrontLines.Add(line);
            return line;
        }

        public IZone AddZone(bool locked, double position, double length, double width, double usedLength, double usedWidth)
        {
            var zone = new Zone(locked, position, length, width);
            Zones.Add(zone);
            return zone;
        }
    }
}
