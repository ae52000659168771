using ValvoNia.Base.Enums;
namespace ZalneBex.Base
{
	/// <summary>
	/// A contact of a supplier.
	/// </summary>
	public interface IContactDto : IDto
	{
		string Email2 { get; set; }

		// held by ContactDto (the one implementation); 053's stock view models read it through this interface
		string Description { get; set; }

		int? Id { get; set; }

		string Name { get; set; }
	}
}
