using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Step
{
	/// <summary>
	/// Different format of extension.
	/// </summary>
	public enum ExtensionType
	{
		/// <summary>
		/// STP.
		/// </summary>
		[TradKeyWord("Extension STP")]
		Stp,
		/// <summary>
		/// STEP.
		/// </summary>
		[TradKeyWord("Extension STEP")]
		Step,
	}
}
