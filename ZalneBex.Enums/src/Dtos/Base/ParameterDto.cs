namespace ZalneBex.Base
{
	/// <summary>
	/// A configuration parameter, by name (ConfigurationApiClient.GetParameters).
	/// </summary>
	public class ParameterDto : IParameterDto
	{
		public string Name { get; set; }

		public object Value { get; set; }

		public int? CompanyId { get; set; }

		public string Description { get; set; }
	}
}
