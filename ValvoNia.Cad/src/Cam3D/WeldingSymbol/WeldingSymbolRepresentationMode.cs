using System;
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	/// <summary>
	/// Symbol standard; marked Serializable, so the values must stay fixed.
	/// </summary>
	[Serializable]
	public enum WeldingSymbolRepresentationMode
	{
		[TradKeyWord("AWS24")]
		AWS24 = 0,
		[TradKeyWord("ISO2553")]
		ISO2553 = 1,
		// Other-version member that Jalvavel.Processes.Plm's WeldingSymbolComputationOptions (082) takes as its default mode; own value (chosen).
		Auto = 2,
		// Other-version members that 082's ComputeWeldingSymbolProcess/AddWeldingSymbolsAssemblyAction name; own values (chosen).
		PerIntersectingPart = 3,
	}
}
