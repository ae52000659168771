namespace NormeLin.Plm.WorkResource.ScheduleEntity
{
	/// <summary>
	/// SCE_ID is both the id field and the only key column.
	/// </summary>
	public class ScheduleEntity_Table: Table<ScheduleEntity_Row>
	{
		// Other-version name that 053's project scheduling rows look a row's Scheduling_ID up by: SCE_ID, the column a job's Scheduling_ID reads.
		public const string EntityJobStepTypeID = "SCE_ID";

		public ScheduleEntity_Table(SP_DataTable dt) : base(dt) { }
		public ScheduleEntity_Table() : base() { }

		protected override void SetDescription()
		{
			nomTable = "Schedule_Entity";
			sChampId = "SCE_ID";

			CreateColumn(new string[] { "SCE_ID" });

			CreateKey(new string[] { "SCE_ID" });

			CreateStandardColumn();
		}

		/// <summary>
		/// Saving goes through the factory's shared adapter, so the last factory read decides how
		/// it is written.
		/// </summary>
		protected override void GoFactorySave()
		{
			ScheduleEntity_Factory.Save(this);
		}
	}
}
