namespace ZalneBex.Base
{
	/// <summary>
	/// A unit (BaseInfosApiClient.GetActiveUnits).
	/// </summary>
	public class UnitDto : IUnitDto
	{
	}
}
