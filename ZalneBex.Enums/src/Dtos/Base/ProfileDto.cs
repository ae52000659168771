using ValvoNia.Base.Enums;

namespace ZalneBex.Base
{
	/// <summary>
	/// A profile (BaseInfosApiClient.GetProfiles).
	/// </summary>
	public class ProfileDto : IProfileDto
	{
		public double A { get; set; }

		public double A1 { get; set; }

		public double B { get; set; }

		public double B1 { get; set; }

		public double C { get; set; }

		public double C1 { get; set; }

		public Profile_Category Category { get; set; }

		public string Description { get; set; }

		public double E { get; set; }

		public double E1 { get; set; }

		public double EX { get; set; }

		public double EY { get; set; }

		public double H { get; set; }

		public double H1 { get; set; }

		public int Id { get; set; }

		public string Name { get; set; }

		public double PRC { get; set; }

		public double PRC1 { get; set; }

		public double R { get; set; }

		public double R1 { get; set; }

		public double R2 { get; set; }

		public double? ScrapLength { get; set; }

		public double Section { get; set; }

		public double Surface { get; set; }

		public double TR { get; set; }

		public double TR1 { get; set; }

		public Unite Unit { get; set; }

		public double Weight { get; set; }

		public bool IsPlate { get; set; }
	}
}
