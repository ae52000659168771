namespace ZalneBex.Base
{
	/// <summary>
	/// A treatment to save (BaseInfosApiClient.SaveTreatments).
	/// </summary>
	public class TreatmentSaveDto
	{
	}
}
