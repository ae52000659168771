namespace ZalneBex.Base
{
	/// <summary>
	/// A country to save, as the back-end API's save route (177's BaseInfosController) reads it from its body and the
	/// back-end client (156's BaseInfosApiClient) sends it.
	/// </summary>
	public class CountrySaveDto : ICountrySaveDto
	{
		public int Id { get; set; }

		public string Name { get; set; }
	}
}
