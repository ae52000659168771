namespace ZalneBex.Base
{
	/// <summary>
	/// A location in a storage (BaseInfosApiClient.GetLocations).
	/// </summary>
	public class LocationDto : ILocationDto
	{
	}
}
