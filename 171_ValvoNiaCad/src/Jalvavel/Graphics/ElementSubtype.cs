using ValvoNia.Base.Attributes;

namespace Jalvavel.Graphics
{
    public enum ElementSubtype
    {
        /// <summary>
        /// Enity is unkown
        /// </summary>
        Unknown,
        /// <summary>
        /// Values are implicit. Insert new members only at the end, or stored values will be
        /// remapped.
        /// </summary>
        PartWithToolings,
        BeamProfileItem,
        PlateProfileItem,
        BreakTooling,
        DefaultContourTooling,
        OutlineContourTooling,
        InlineContourTooling,
        ScribingTooling,
        MacroTooling,
        HoleTooling,
        MillingTooling,
        LeadcutTooling,
        MarkingTooling,
        ChamferTooling,
        FoldTooling,
        HoleOptionTooling,
        BarEndCut,
        BarRemain,
        PartProfileItem,
        CutPlane,
        BooleanSolidToRemove,
        ToolpathTooling,
        LeadcutOptionTooling,
        DraftTooling,
        WeldTooling,
        NestingRemain
    }
}
