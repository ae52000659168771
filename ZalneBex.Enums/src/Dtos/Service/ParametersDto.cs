namespace ZalneBex.Service
{
	/// <summary>
	/// The back-end's database and licence-server settings, as 165's ParametersDto names them.
	/// </summary>
	public class ParametersDto
	{
		public string DatabaseServer { get; set; }

		public string DatabaseName { get; set; }

		public string DatabaseUser { get; set; }

		public string DatabasePassword { get; set; }

		public string LicenseServer { get; set; }
	}
}
