using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// How much of a scribing line is drawn: none, part or all.
	/// </summary>
	public enum ScribingLineState
	{
		[TradKeyWord("Aucun")]
		None = 0,
		[TradKeyWord("Partiel")]
		Partial = 1,
		[TradKeyWord("Complete")]
		Full = 2,
		// The state of another version that 141's ScribingSelector opens its scribing pop-up for; own value (chosen).
		Active = 3,
		// Other-version states that 053's scribing option control (ScribingOptionControl) sets for its all-lines, visible-lines and hidden-lines choices; own values (chosen).
		VisibleAndMachined = 4,
		VisibleOnly = 5,
		HiddenOnly = 6
	}
}
