namespace Jalvavel.SolrozoCam.Wrapper.Drafter;

public static class SolrozoCamDrafterConstants
{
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
