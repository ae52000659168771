/*
 * Tooling operations as ints. Base operations take small values from 1 to 17, and each variant
 * adds a multiple of 65536 to its base, for example CutWeb 65537 = 65536 + Cut 1 and
 * DrillingSpecial 6488066 = 6488064 + Drilling 2. Because the bases stay below 65536, value &
 * 0xFFFF gives back the base for every variant, while Connexion at 7000000 stands apart from this
 * scheme.
 */
namespace ZalneBex.Default.Enums;

public enum ToolingCorrelationEntity
{
	None = 0,

	Cut = 1,
	CutWeb = 65537,
	CutFlange = 131073,
	CutTrim = 196609,
	CutMacro = 262145,

	Drilling = 2,
	DrillingNormal = 65538,
	DrillingPunching = 131074,
	DrillingRectangle = 196610,
	DrillingSlot = 262146,
	DrillingTapping = 524290,
	DrillingCountersink = 589826,
	DrillingMilling = 720898,
	DrillingDeburring = 786434,
	DrillingPointing = 851970,
	DrillingNotch = 917506,
	DrillingCounterbore = 983042,
	DrillingSpecial = 6488066,

	Grugeage = 3,
	GrugeageNormal = 65539,
	GrugeageMacro = 131075,
	GrugeageNotch = 196611,
	GrugeageLeadcut = 262147,
	GrugeageMilling = 524291,

	Marking = 4,
	MarkingDisque = 65540,
	MarkingScribing = 131076,
	MarkingLeadCut = 196612,

	Folding = 5,

	Chamfer = 6,

	Outline = 7,
	OutlineStraightOuter = 65543,
	OutlineStraightInterior = 131079,
	OutlineRoundedExterior = 196615,
	OutlineRoundedInterior = 262151,

	Bending = 8,

	Scribing = 9,

	Milling = 10,
	MillingNormal = 65546,
	MillingPocketting = 131082,

	Treatment = 11,

	Painting = 12,

	Connexion = 7000000,

	Assembly = 13, // Assemblage == Soudure != SubAssembly (5 CTO)
	SubAssembly = 14,
	SubAssemblyPrs = 65550,
	SubAssemblyFolding = 131086,
	SubAssemblyCut = 196622,

	Shipping = 15,
	Welding = 16, // Welding == Subassembly (5 CTO)

	Transformation = 17,
	TransformationCut = 65553,
	TransformationDrilling = 131089,
	TransformationGrugeage = 262161,
	TransformationFolding = 524305,
	TransformationChamfer = 1048593,

}

/// <summary>
/// Val1 to Val12 match the high offsets used in the variants above, for example Val1 65536 in
/// CutWeb 65537.
/// </summary>
[Flags]
internal enum ToolingVariant
{
	Val1 = 65536,
	Val2 = 131072,
	Val3 = 196608,
	Val4 = 262144,
	Val5 = 524288,
	Val6 = 589824,
	Val7 = 720896,
	Val8 = 786432,
	Val9 = 851968,
	Val10 = 917504,
	Val11 = 983040,
	Val12 = 6488064
}
