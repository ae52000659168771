namespace ZalneBex.Base
{
	/// <summary>
	/// A user.
	/// </summary>
	public interface IUserDto
	{
		bool Enabled { get; set; }

		string FirstName { get; set; }

		int Id { get; set; }

		string Login { get; set; }

		string Name { get; set; }

		string Pwd { get; set; }

		bool Visible { get; set; }
	}
}
