using ZalneBex.Service;

namespace ZalneBex.Authorization
{
	/// <summary>
	/// The parameters the back-end stored (ConfigurationClient.UpdateParameters), as 165's configuration route answers them.
	/// </summary>
	public class UpdateParametersResponseDto
	{
		public ParametersDto Parameters { get; set; }
	}
}
