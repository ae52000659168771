namespace ZalneBex.Base
{
	/// <summary>
	/// A contact of a supplier.
	/// </summary>
	public interface IContactDto
	{
		string Email2 { get; set; }
	}
}
