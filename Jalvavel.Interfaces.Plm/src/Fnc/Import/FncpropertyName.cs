using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Fnc.Import
{
	/// <summary>
	/// List of attributes which caution the possibility of the user to choose the attributes from which the informations will be retrieve.
	/// </summary>
	[System.Serializable]
	public enum FncpropertyName
	{
		/// <summary>
		/// The TradKeyWord keys are short codes (C, D, N, Pos), not French words; keep each code
		/// unchanged.
		/// </summary>
		[TradKeyWord("C")]
		Contract,

		[TradKeyWord("D")]
		Drawing,

		[TradKeyWord("N")]
		Mark,

		[TradKeyWord("Pos")]
		Pos
	}
}
