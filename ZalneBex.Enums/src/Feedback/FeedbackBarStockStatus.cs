using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Feedback
{
	/// <summary>
	/// ToBeChecked is fixed at 99, apart from the sequential processing states.
	/// </summary>
	public enum FeedbackBarStockStatus
	{
		[TradKeyWordAttribute("Non traite")]
		NotProcessed,
		[TradKeyWordAttribute("Fait")]
		Done,
		[TradKeyWordAttribute("Enerreur")]
		Error,
		[TradKeyWordAttribute("Supprime")]
		Deleted,
		[TradKeyWordAttribute("A valider")]
		ToBeChecked = 99,
		/// <summary>Default of a new row when stock feedback runs automatically (NormeLin.Base FeedbackBarStock_Factory).</summary>
		None = 100,
		/// <summary>Default of a new row when stock feedback waits to be processed (NormeLin.Base FeedbackBarStock_Factory).</summary>
		ToBeProcessed = 101,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		ToConfirm = 102,
		Ok = 103,
		Anomaly = 104,
		Output = 105,
		Pending = 106,
		Novalidated = 107,
		// A bar whose stock output is missing and one whose feedback failed (053's automatic stock outputs: FeedbackBarStockViewModel); own values (chosen).
		OutputMissing = 108,
		FeedbackFailed = 109
	}
}
