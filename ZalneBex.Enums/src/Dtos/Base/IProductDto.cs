using ZalneBex.Enums.ProjectManager;

namespace ZalneBex.Base
{
	/// <summary>
	/// A product.
	/// </summary>
	public interface IProductDto : IDto
	{
		string Code { get; set; }

		int FunctionalFamilyId { get; set; }

		int Id { get; set; }

		ProductManagementMode ManagementMode { get; set; }

		string Name { get; set; }

		int TreatmentId { get; set; }

		int UnitId { get; set; }

		double UnitaryWeight { get; set; }

		FunctionalFamilyDto FunctionalFamily { get; set; }

		TreatmentDto Treatment { get; set; }

		UnitDto Unit { get; set; }
	}
}
