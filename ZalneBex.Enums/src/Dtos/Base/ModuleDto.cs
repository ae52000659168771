namespace ZalneBex.Base
{
	/// <summary>
	/// A module of the product.
	/// </summary>
	public class ModuleDto : IModuleDto
	{
		public string ID { get; set; }

		public string Name { get; set; }

		public string Category { get; set; }

		public int OldID { get; set; }

		public string ProductName { get; set; }

		public bool Unlimited { get; set; }

		public bool Active { get; set; }

		public int SeatNumber { get; set; }
	}
}
