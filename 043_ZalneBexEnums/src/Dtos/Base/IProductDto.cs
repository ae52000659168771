namespace ZalneBex.Base
{
	/// <summary>
	/// A product.
	/// </summary>
	public interface IProductDto
	{
	}
}
