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
        NestingRemain,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Building = 27,
        CUTTED_PART = 28,
        Contact = 29,
        Cutting = 30,
        Perceur = 31,
        Profile = 32,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits A-M) read; no part gives their values: chosen.
        EXTRUDED_LEADCUT = 33,
        Area = 34,
        FastLeadcutSolid = 35,
        HeadSaw = 36,
        Planar = 37,
        // Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
        FOLD = 38,
        VIFOLD = 39,
		// Other-version members that 082's ComputeWeldingSymbolProcess/AddWeldingSymbolsAssemblyAction name; own values (chosen).
		Window = 40,
		Pierced = 41,
		// Other-version members that 116's Tallalor export (Export.GetHoleCoordinateSystem, a tube's outline solids) tells apart; own values (chosen).
		UList = 42,
		IList = 43,
		// Other-version member that 116's girder CAM export tells a contour's extruded solids by; own value (chosen).
		ExtrudedElement = 44,
	}
}
