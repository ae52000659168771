namespace ZalneBex.Workstation
{
	/// <summary>
	/// The data of a bench.
	/// </summary>
	public interface IBenchDataDto
	{
		int Alignment { get; set; }

		string AssemblyName { get; set; }

		int BenchID { get; set; }

		int Cnw { get; set; }

		double Custom1 { get; set; }

		double Custom2 { get; set; }

		double Custom3 { get; set; }

		double Custom4 { get; set; }

		double Custom5 { get; set; }

		int Custom6 { get; set; }

		string DrawingName { get; set; }

		double EndAngle { get; set; }

		double Height { get; set; }

		double Length { get; set; }

		string Lot { get; set; }

		string Name { get; set; }

		int Package { get; set; }

		string PartName { get; set; }

		int PieceNumber { get; set; }

		double PosLongitudinal { get; set; }

		double PosTransversal { get; set; }

		string ProfileName { get; set; }

		string ProgarlaVel { get; set; }

		string ProjectName { get; set; }

		double StartAngle { get; set; }

		int Status { get; set; }

		int TotalPieces { get; set; }

		int Type { get; set; }

		double Width { get; set; }
	}
}
