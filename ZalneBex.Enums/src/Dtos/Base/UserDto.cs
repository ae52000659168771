namespace ZalneBex.Base
{
	/// <summary>
	/// A user (BaseInfosApiClient.GetUsers).
	/// </summary>
	public class UserDto : IUserDto
	{
		public bool Enabled { get; set; }

		public string FirstName { get; set; }

		public int Id { get; set; }

		public string Login { get; set; }

		public string Name { get; set; }

		public string Pwd { get; set; }

		public bool Visible { get; set; }
	}
}
