namespace ZalneBex.Base
{
	/// <summary>
	/// A functional family.
	/// </summary>
	public interface IFunctionalFamilyDto
	{
	}
}
