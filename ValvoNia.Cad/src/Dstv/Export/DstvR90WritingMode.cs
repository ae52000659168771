namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>
	/// Serializable enum for r90 writing mode.
	/// </para>
	/// </summary>
	public enum DstvR90WritingMode
	{
		/// <summary>
		/// HEA200[W] WELD SYMBOL ON [1] ON EDGE [A]
		/// </summary>
		Default = 0,
		/// <summary>
		/// HEA200,WELD SYMBOL ON [1],ON EDGE [A]
		/// </summary>
		NewChar = 1,
	}
}
