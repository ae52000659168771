namespace ElnoRa.Graphics
{
	/// <summary>
	/// Selects whether the full model or only a partial step is built.
	/// </summary>
	public enum ModelingMode
	{
		Full,
		PartialFirstStep,
		PartialLastStep
	}
}
