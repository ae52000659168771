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
		MessageCount
	}
}
