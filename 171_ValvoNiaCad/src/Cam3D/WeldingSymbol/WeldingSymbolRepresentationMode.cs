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
		ISO2553 = 1
	}
}
