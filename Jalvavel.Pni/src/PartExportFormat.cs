using ValvoNia.Base.Attributes;

namespace Jalvavel.Pni
{
	public enum PartExportFormat
	{
		/// <summary>
		/// Explicit values keep stored numbers stable. The attribute text is the translation key.
		/// </summary>
		[TradKeyWord("Aucun")]
		None = 0,
		[TradKeyWord("DSTV")]
		DSTV = 1,
		[TradKeyWord("PIECE CNC")]
		CNCPart = 2,
		// Other-version member: the format for which 082's Pni job export loads no part table and writes no CNC part; own value (chosen).
		Legacy = 3,
		// Other-version member: the format 194's Garledor stock export asks of 082's Pni job export; own value (chosen).
		PartList = 4,
		// Other-version member: the format for which 082's Pni project export loads no part table and writes no CNC part; own value (chosen).
		FjProperty = 5,
		// Other-version member: the format 194's Garledor web API export asks of 082's Pni project export; own value (chosen).
		BeamsSurfaces = 6,
		// Other-version member: the default format of 093's Solvivan export options; own value (chosen).
		Dxf = 7,
		// Other-version members: the format 093's web API asks of 082's Pni job and project exports, and the formats its PLM actions
		// PlmActGetPni/PlmActGetPniPrj choose (WithImages; Float, Decimal, Round by the request's "format"); own values (chosen).
		Xml = 8,
		WithImages = 9,
		Float = 10,
		Decimal = 11,
		Round = 12
	}
}
