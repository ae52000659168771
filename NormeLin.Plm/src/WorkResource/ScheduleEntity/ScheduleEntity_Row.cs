/*
 * Wraps one Schedule_Entity data row and exposes SCE_ID and SCE_TYPE as untyped values read and
 * written through the base row indexer.
 */
using System.Data;

namespace NormeLin.Plm.WorkResource.ScheduleEntity
{
	public class ScheduleEntity_Row: Row
	{
		public object SCE_ID
		{
			get {return this["SCE_ID"]  ;}
			set { this["SCE_ID"] = value;} 
		} 
		public object SCE_TYPE
		{
			get {return this["SCE_TYPE"]  ;}
			set { this["SCE_TYPE"] = value;} 
		} 

		public ScheduleEntity_Row(DataRow dtRow) : base(dtRow) { }
		public ScheduleEntity_Row(DataTable dt) : base(dt) { }

		public override void SetDefaultValue()
		{
		}

	}
}
