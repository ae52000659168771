/*
 * Extension choices, each tagged with a TradKeyWord text key; Stp is default.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.EasyCheck
{
	public enum ExtensionType
	{
		[TradKeyWord("Extension STP")]
		Stp,
		[TradKeyWord("Extension STEP")]
		Step
	}
}
