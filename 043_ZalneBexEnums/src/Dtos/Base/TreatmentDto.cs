namespace ZalneBex.Base
{
	/// <summary>
	/// A treatment (BaseInfosApiClient.GetTreatments).
	/// </summary>
	public class TreatmentDto : ITreatmentDto
	{
	}
}
