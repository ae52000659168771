namespace Jalvavel.Interfaces.Plm.Common
{
	public enum LinkObjectInfoId
	{
		/// <summary>
		/// Members after Cam = 0 count up one by one, so stored numbers depend on this order; add
		/// new members only at the end.
		/// </summary>
		Unkonwn = -1, Cam = 0, Dstv, Ged, Kiss, Ifc, Fnc, Pcs, Excel, PlateSectionNesting, Garvefen, Cam3D, Step, Sds2,
		Elrarel, Autocad2D, StruCad, TecnoMetal, TelsazoGirderCam, TelsazoWeldingXml, PlateNesting, Bom, Tallalor, NordaVan,
		/// <summary>
		/// Tekla is an alias with the same value as DraneRa, so the two can't be told apart once
		/// stored or parsed back.
		/// </summary>
		TelsazoExport, Geka, Meba, ZalmeTix, VelsatoAFPS, Zalmeto, VelsatoABCM, Ncx, DraneRa,Tekla = DraneRa,
		AdvanceSteelNomenclature, Ifc_Api, Valsaro, Danobat,EasyCheck
	}
}
