namespace ZalneBex.Enums.Analysis.Kpi
{
	/// <summary>
	/// The attribute text is the key used for translation.
	/// </summary>
	public enum KpiKeyByPeriod
	{
		[ValvoNia.Base.Attributes.TradKeyWordAttribute("Nombre alarmes")]
		AlarmCount,
		[ValvoNia.Base.Attributes.TradKeyWordAttribute("Nombre messages")]
		MessageCount,
		/// <summary>Another version's names of AlarmCount and MessageCount (062's KpiResponseMapper and FeedbackCslKpiService).</summary>
		Alarm = AlarmCount,
		Message = MessageCount,
		AlarmsCount = AlarmCount,
		MessagesCount = MessageCount
	}
}
