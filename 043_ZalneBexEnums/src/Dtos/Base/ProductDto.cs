namespace ZalneBex.Base
{
	/// <summary>
	/// A product (BaseInfosApiClient.GetProducts).
	/// </summary>
	public class ProductDto : IProductDto
	{
	}
}
