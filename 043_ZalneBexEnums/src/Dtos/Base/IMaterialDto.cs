namespace ZalneBex.Base
{
	/// <summary>
	/// A material.
	/// </summary>
	public interface IMaterialDto
	{
	}
}
