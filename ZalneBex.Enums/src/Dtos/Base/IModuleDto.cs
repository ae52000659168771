namespace ZalneBex.Base
{
	/// <summary>
	/// A module of the product.
	/// </summary>
	public interface IModuleDto
	{
		string ID { get; set; }

		string Name { get; set; }

		string Category { get; set; }

		int OldID { get; set; }

		string ProductName { get; set; }

		bool Unlimited { get; set; }

		bool Active { get; set; }

		int SeatNumber { get; set; }
	}
}
