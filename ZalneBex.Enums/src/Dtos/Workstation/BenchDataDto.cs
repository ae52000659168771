namespace ZalneBex.Workstation
{
	/// <summary>
	/// The data of a bench.
	/// </summary>
	public class BenchDataDto : IBenchDataDto
	{
		public int Alignment { get; set; }

		public string AssemblyName { get; set; }

		public int BenchID { get; set; }

		public int Cnw { get; set; }

		public double Custom1 { get; set; }

		public double Custom2 { get; set; }

		public double Custom3 { get; set; }

		public double Custom4 { get; set; }

		public double Custom5 { get; set; }

		public int Custom6 { get; set; }

		public string DrawingName { get; set; }

		public double EndAngle { get; set; }

		public double Height { get; set; }

		public double Length { get; set; }

		public string Lot { get; set; }

		public string Name { get; set; }

		public int Package { get; set; }

		public string PartName { get; set; }

		public int PieceNumber { get; set; }

		public double PosLongitudinal { get; set; }

		public double PosTransversal { get; set; }

		public string ProfileName { get; set; }

		public string ProgarlaVel { get; set; }

		public string ProjectName { get; set; }

		public double StartAngle { get; set; }

		public int Status { get; set; }

		public int TotalPieces { get; set; }

		public int Type { get; set; }

		public double Width { get; set; }
	}
}
