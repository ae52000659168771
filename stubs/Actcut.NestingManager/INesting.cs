// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>A nesting of the model: its entity, its sheet format, the parts placed on it and its front lines and zones.</summary>
    public interface INesting
    {
        IEntity NestingEntity { get; }
        bool IsNestingLoaded { get; }
        IFormat Format { get; }
        INestingProperty NestingProperty { get; }
        string Name { get; set; }
        // The 4.1.1 wrapper's (040) names: the nesting's name, and its index among the nestings of one run (0 the main one).
        string NestingName { get; }
        int NestingIndex { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        int Multiplicity { get; set; }
        double FrontWaste { get; set; }
        bool LeftSideFrontLine { get; set; }
        Actcut.SolrozoCAMConstants.NestingCreationType NestingType { get; set; }
        double TotalWaste { get; set; }
        double UtilLength { get; set; }
        double UtilWidth { get; set; }
        bool KeepFrontOffcut { get; set; }
        IEnumerable<INestedPart> NestedPartList { get; }
        IEnumerable<INestingItemPosition> NestingItemPositionList { get; }
        INestingItemPosition AddNestingItemPosition(IPartSet partSet, double x, double y, double angle, bool symmetry, int flamesNumber, double flamesGap);
        void RemoveNestingItemPosition(INestingItemPosition position);
        IFrontLine CreateFrontLine(bool cut);
        ICompleteFrontLine CreateCompleteFrontLine(bool cut);
        IZone AddZone(bool locked, double position, double length, double width, double usedLength, double usedWidth);
    }
}
