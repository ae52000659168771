namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Macro kind; stored values must stay fixed, so new kinds go at the end, like OldCoping.
	/// </summary>
	public enum PartMacroType
	{
		Coping = 0,
		Notch = 1,
		Milling = 2,
		Jalvavel = 3,
		Fold = 4,
		OldCoping = 5,
		Sp = 6,
		Drilling = 7,
		Marking = 8,
		Hole = 9,
		Tapping = 10,
		Robot = 11,
		None = 12,
		Pocket = 13,
		Default = 14,
		Drill = 15,
		LongitudinalCut = 16,
	}
}
