/*
 * Wraps one schedule-holiday link row, pairing a holiday HLD_ID with a schedule SCD_ID as untyped
 * values through the base row indexer, and new rows get no defaults.
 */
using System.Data;

namespace NormeLin.Plm.WorkResource.ScheduleHoliday
{
	public class ScheduleHoliday_Row: Row
	{
		public object HLD_ID
		{
			get {return this["HLD_ID"]  ;}
			set { this["HLD_ID"] = value;} 
		} 
		public object SCD_ID
		{
			get {return this["SCD_ID"]  ;}
			set { this["SCD_ID"] = value;} 
		} 

		public ScheduleHoliday_Row(DataRow dtRow) : base(dtRow) { }
		public ScheduleHoliday_Row(DataTable dt) : base(dt) { }

		public override void SetDefaultValue()
		{
		}

	}
}
