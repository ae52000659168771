namespace ZalneBex.Base
{
	/// <summary>
	/// An address.
	/// </summary>
	public interface IAddressDto
	{
	}
}
