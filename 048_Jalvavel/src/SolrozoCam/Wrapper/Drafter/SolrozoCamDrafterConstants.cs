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
		External = 0x1E
	}

	public enum SubTooling
	{
		Unknown = 0x0,
		Cut = 0x1,
		Milling = 0x2,
		Pocketing = 0x3
	}

	/// <summary>
	/// Tooling numbering does not follow declaration order: Mark is 1, Cut 2, Drill 3.
	/// </summary>
	public enum Tooling
	{
		Cut = 0x2,
		Mark = 0x1,
		Drill = 0x3
	}
}
