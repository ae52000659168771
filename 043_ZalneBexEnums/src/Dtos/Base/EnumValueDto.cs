namespace ZalneBex.Base
{
	/// <summary>
	/// A value of a back-end enum (BaseInfosApiClient.GetEnumValuesByEnumIds).
	/// </summary>
	public class EnumValueDto : IEnumValueDto
	{
	}
}
