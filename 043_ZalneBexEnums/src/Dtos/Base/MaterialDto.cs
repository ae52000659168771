namespace ZalneBex.Base
{
	/// <summary>
	/// A material (BaseInfosApiClient.GetMaterials).
	/// </summary>
	public class MaterialDto : IMaterialDto
	{
	}
}
