/*
 * Wraps one ASSEMBLY_CATEGORY_TIME data row with named properties that read and write the column
 * of the same name as untyped objects, and shows its key values and time in the debugger.
 */
using ValvoNia.Base;
using NormeLin.Base.Assembly_Category_Time;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Base.Assembly_Category_Time
{
	[DebuggerDisplay("ASS_CAT_ID={this.ASS_CAT_ID}, ASS_CAT_TIM_NB={this.ASS_CAT_TIM_NB}, ASS_CAT_TIM_WEIGHT={this.ASS_CAT_TIM_WEIGHT}, ASS_CAT_TIM_TIME={this.ASS_CAT_TIM_TIME}")]
	public class Assembly_Category_Time_Row : Row
	{
		public object ASS_CAT_ID {get {return this["ASS_CAT_ID"];} set { this["ASS_CAT_ID"] = value;}}
		public object ASS_CAT_TIM_NB {get {return this["ASS_CAT_TIM_NB"];} set { this["ASS_CAT_TIM_NB"] = value;}}
		public object ASS_CAT_TIM_WEIGHT {get {return this["ASS_CAT_TIM_WEIGHT"];} set { this["ASS_CAT_TIM_WEIGHT"] = value;}}
		public object ASS_CAT_TIM_TIME {get {return this["ASS_CAT_TIM_TIME"];} set { this["ASS_CAT_TIM_TIME"] = value;}}
		public object ASS_ID {get {return this["ASS_ID"];} set { this["ASS_ID"] = value;}}

		public Assembly_Category_Time_Row(DataRow dtRow) : base(dtRow) { }
		public Assembly_Category_Time_Row(DataTable dt) : base(dt) { }

		public override void SetDefaultValue()
		{
			base.SetDefaultValue();
		}
	}
}
