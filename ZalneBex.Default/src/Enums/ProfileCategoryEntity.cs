/*
 * Profile categories whose XmlEnum attributes give each member the short code that XmlSerializer
 * writes and reads in place of the member name. Primes and accented letters keep the codes
 * distinct, for example R for BentAngle and R' for RectangularBar. The members have no explicit
 * numbers, so their int values follow declaration order from CChannel 0, and inserting a member
 * shifts every later value.
 */
using System.Xml.Serialization;


namespace ZalneBex.Default.Enums;

public enum ProfileCategoryEntity
{
	[XmlEnum("C")] CChannel,
	[XmlEnum("N")] StandardChannel,
	[XmlEnum("P")] BentChannel, // Dans Not a standard
	[XmlEnum("I")] IBeam,
	[XmlEnum("J")] StandardIBeam,
	[XmlEnum("A")] WeldedIBeam,
	[XmlEnum("L")] Angle,
	[XmlEnum("R")] BentAngle,
	[XmlEnum("H")] RectangularTube,
	[XmlEnum("O")] Pipe,
	[XmlEnum("Ó")] BoxGirder,
	[XmlEnum("D")] RoundBar,
	[XmlEnum("R'")] RectangularBar, // rectangle foreign norm in Prs's database
	[XmlEnum("H'")] HexagonalBar,
	[XmlEnum("T")] TBeam,
	[XmlEnum("TN")] StandardTBeam,
	[XmlEnum("D'")] Plate,
	[XmlEnum("TZ")] TreadPlate,
	[XmlEnum("TD")] GratingPlate,
	[XmlEnum("TZ'")] Flat,
	[XmlEnum("Ö")] BulbFlat,
	[XmlEnum("Z")] ZBeam,
	[XmlEnum("ZP")] BentZBeam,
	[XmlEnum("F")] HatProfile,
	[XmlEnum("@")] E1BentProfile,
	[XmlEnum("T'")] E2BentProfile,
	[XmlEnum("W")] WBentProfile,
	[XmlEnum("W'")] CcBentChannel,
	[XmlEnum("Z'")] ZzBentProfile,
	[XmlEnum("@'")] CwBentProfile,
	[XmlEnum("?''")] CuBentProfile,
	[XmlEnum("U")] UnitaryElement,
	[XmlEnum("LM")] LinearMeterElement,
	[XmlEnum("M2")] SquareMeterElement,
	[XmlEnum("SP")] CustomProfile
}
