namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>Serializable enum for nc, nc1, nc2, cnc file header fields.</para>
	/// </summary>
	public enum DstvCommentPosition
	{
		/// <summary>
		/// <para>Nothing to do.</para>
		/// </summary>
		None = 0,
		/// <summary>
		/// <para>Going to column comment 1.</para>
		/// </summary>
		Comment1 = 1,
		/// <summary>
		/// <para>Going to column comment 2.</para>
		/// </summary>
		Comment2 = 2,
		/// <summary>
		/// <para>Going to column comment 3.</para>
		/// </summary>
		Comment3 = 3,
		/// <summary>
		/// <para>Going to column comment 4.</para>
		/// </summary>
		Comment4 = 4
	}
}
