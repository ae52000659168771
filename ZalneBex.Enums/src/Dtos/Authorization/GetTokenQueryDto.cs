namespace ZalneBex.Authorization
{
	/// <summary>
	/// The sign-in request of the back-end's token route (TokenClient.GetToken); its fields are those of the route's
	/// own query (158's GetTokenQueryDto).
	/// </summary>
	public class GetTokenQueryDto
	{
		public string UserName { get; set; }

		public string UserPassword { get; set; }

		public string SessionId { get; set; }
	}
}
