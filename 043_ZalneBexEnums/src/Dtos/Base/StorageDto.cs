namespace ZalneBex.Base
{
	/// <summary>
	/// A storage (BaseInfosApiClient.GetStorages).
	/// </summary>
	public class StorageDto : IStorageDto
	{
	}
}
