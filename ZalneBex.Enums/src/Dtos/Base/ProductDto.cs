using ValvoNia.Base.Enums;
using ZalneBex.Enums.ProjectManager;

namespace ZalneBex.Base
{
	/// <summary>
	/// A product (BaseInfosApiClient.GetProducts).
	/// </summary>
	public class ProductDto : IProductDto
	{
		public string Code { get; set; }

		public int FunctionalFamilyId { get; set; }

		public int Id { get; set; }

		public ProductManagementMode ManagementMode { get; set; }

		public string Name { get; set; }

		public int TreatmentId { get; set; }

		public int UnitId { get; set; }

		public double UnitaryWeight { get; set; }

		public string Class { get; set; }

		public string Norm { get; set; }

		public string Specification1 { get; set; }

		public string Specification2 { get; set; }

		public string Specification3 { get; set; }

		public string Specification4 { get; set; }

		public string Specification5 { get; set; }

		public int? Status { get; set; }

		public double? SurchargePercentage { get; set; }

		public UnitCat UnitCategory { get; set; }

		public FunctionalFamilyDto FunctionalFamily { get; set; }

		public TreatmentDto Treatment { get; set; }

		public UnitDto Unit { get; set; }
	}
}
