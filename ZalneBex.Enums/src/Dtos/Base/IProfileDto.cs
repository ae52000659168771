using ValvoNia.Base.Enums;

namespace ZalneBex.Base
{
	/// <summary>
	/// A profile.
	/// </summary>
	public interface IProfileDto : IDto
	{
		double A { get; set; }

		double A1 { get; set; }

		double B { get; set; }

		double B1 { get; set; }

		double C { get; set; }

		double C1 { get; set; }

		Profile_Category Category { get; set; }

		string Description { get; set; }

		double E { get; set; }

		double E1 { get; set; }

		double EX { get; set; }

		double EY { get; set; }

		double H { get; set; }

		double H1 { get; set; }

		int Id { get; set; }

		string Name { get; set; }

		double PRC { get; set; }

		double PRC1 { get; set; }

		double R { get; set; }

		double R1 { get; set; }

		double R2 { get; set; }

		double? ScrapLength { get; set; }

		double Section { get; set; }

		double Surface { get; set; }

		double TR { get; set; }

		double TR1 { get; set; }

		Unite Unit { get; set; }

		double Weight { get; set; }

		bool IsPlate { get; set; }
	}
}
