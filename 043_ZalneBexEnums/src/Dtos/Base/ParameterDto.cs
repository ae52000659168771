namespace ZalneBex.Base
{
	/// <summary>
	/// A configuration parameter, by name (ConfigurationApiClient.GetParameters).
	/// </summary>
	public class ParameterDto
	{
		public string Name { get; set; }

		public object Value { get; set; }
	}
}
