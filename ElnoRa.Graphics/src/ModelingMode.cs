namespace ElnoRa.Graphics
{
	/// <summary>
	/// Selects whether the full model or only a partial step is built.
	/// </summary>
	public enum ModelingMode
	{
		Full,
		PartialFirstStep,
		PartialLastStep,
		// Other-version names of the full build that the work units' LoadGraphicsData test for (their DoWork models only on Full).
		Complete = Full,
		Modeling = Full,
		// Same for the N-Z work units (NestingPartPreviewWorkUnitSolid3D, PartPreviewWorkUnitSolid3D), whose LoadGraphicsData runs both halves under Normal/Total.
		Normal = Full,
		Total = Full,
		// Other-version name that BarNestingPreviewWorkUnitSolid3D loads and checks under without modeling; a value of its own, chosen.
		None = 3
	}
}
