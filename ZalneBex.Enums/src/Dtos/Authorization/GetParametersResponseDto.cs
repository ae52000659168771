using ZalneBex.Service;

namespace ZalneBex.Authorization
{
	/// <summary>
	/// The back-end's parameters (ConfigurationClient.GetParameters), as 165's configuration route answers them.
	/// </summary>
	public class GetParametersResponseDto
	{
		public ParametersDto Parameters { get; set; }
	}
}
