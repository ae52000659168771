namespace Jalvavel.SolrozoCam.Wrapper.Drafter;

public static class SolrozoCamDrafterConstants
{
	// Tool idents that the 4.1.1 drafter (040) names here and no piece gives a value for: the engine's kerf tool for drawn
	// hole geometry and its small kerf tool for true holes; values chosen (their names).
	public const string KERF_GEOM_CODE = "KERF_GEOM";
	public const string KERF_MINI_CODE = "KERF_MINI";

	/// <summary>
	/// The tool idents the 4.1.2 R2 drafter (102) counts chamfer elements under: the chamfer kerf tool, counted under the
	/// chamfer name when the part has a chamfer (4.1.1 does the same with its own names). The reference's value no piece gives
	/// (chosen); the new reference is 4.1.1's literal at the same place.
	/// </summary>
	public static class ToolManagements
	{
		public const string CopingSawReference = "KERF_CHANFREIN";
		public const string CopingSawNewReference = "CHANFREIN";
	}

	public enum ElementType
	{
		Segment = 0x0,
		Arc = 0x1
	}

	public enum MachiningSide
	{
		Free = 0x0,
		/// <summary>
		/// The side values are 0, 20 and 30 rather than consecutive, so casts from stored integers
		/// must use exactly these numbers.
		/// </summary>
		Internal = 0x14,
		External = 0x1E,
		// Other-version members the 4.1.3 drafter (042) names; own values (chosen).
		MARK_SIDE = 0x28,
		AGAINST_MARK_SIDE = 0x32
	}

	public enum SubTooling
	{
		Unknown = 0x0,
		Cut = 0x1,
		Milling = 0x2,
		Pocketing = 0x3,
		// Other-version members the 4.1.3 drafter (042) names; own values (chosen).
		SemiCutting = 0x4,
		Nesting = 0x5,
		LINE = 0x6,
		MACRO = 0x7,
		Bare = 0x8,
		PartHoleNormal = 0x9
	}

	/// <summary>
	/// Tooling numbering does not follow declaration order: Mark is 1, Cut 2, Drill 3.
	/// </summary>
	public enum Tooling
	{
		Cut = 0x2,
		Mark = 0x1,
		Drill = 0x3,
		// Other-version members the 4.1.3 drafter (042) names; own values (chosen).
		MILL = 0x4,
		Bearing = 0x5,
		PartHole = 0x6
	}
}
