using ZalneBex.Service;

namespace ZalneBex.Authorization
{
	/// <summary>
	/// The parameters sent to the back-end (ConfigurationClient.UpdateParameters), as 165's configuration route takes them.
	/// </summary>
	public class UpdateParametersQueryDto
	{
		public ParametersDto Parameters { get; set; }
	}
}
