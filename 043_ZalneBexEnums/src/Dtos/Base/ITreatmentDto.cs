namespace ZalneBex.Base
{
	/// <summary>
	/// A treatment.
	/// </summary>
	public interface ITreatmentDto
	{
	}
}
