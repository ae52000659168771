/*
 * Describes the SCHEDULE_DET layout and builds per-day detail rows with default working hours;
 * saving goes through ScheduleDet_Factory.
 */
using System;

namespace NormeLin.Plm.WorkResource.ScheduleDet
{
	public class ScheduleDet_Table: Table<ScheduleDet_Row>
	{
		public ScheduleDet_Table(SP_DataTable dt) : base(dt) { }
		public ScheduleDet_Table() : base() { }

		protected override void SetDescription()
		{
			nomTable = "SCHEDULE_DET";
			sChampId = "";

			CreateColumn(new string[] { "SCDD_ID", "SCD_ID", "SCDD_DAY", "SCDD_HUR_DEB", "SCDD_HUR_FIN", "SCDD_MIN_DEB", "SCDD_MIN_FIN" });

			// A row is identified by detail id, schedule id and day index together.
			CreateKey(new string[] { "SCDD_ID", "SCD_ID", "SCDD_DAY" });

			CreateStandardColumn(new string[] { "SCDD_DTE_DEB", "SCDD_NOTE", "CreatedDate", "CreatedBy" });
		}

		protected override void GoFactorySave()
		{
			ScheduleDet_Factory.Save(this);
		}

		/// <summary>
		/// The defaults give 7:00 to 17:00, and with doNewRow false NewRow is skipped and the
		/// caller receives the row as built.
		/// </summary>
		public ScheduleDet_Row AddNew(int calId, int dayIdx, int hDeb = 7, int hFin = 17, int mDeb = 0, int mFin = 0, bool doNewRow = true)
		{
			ScheduleDet_Row row = new ScheduleDet_Row(GetTable());

			row.SCDD_HUR_DEB = hDeb;
			row.SCDD_HUR_FIN = hFin;
			row.SCDD_MIN_DEB = mDeb;
			row.SCDD_MIN_FIN = mFin;

			row.SCD_ID = calId;
			row.SCDD_DAY = dayIdx;
			// The start date is today with the time cut to midnight.
			row.SCDD_DTE_DEB = DateTime.Now.Date;

			if(doNewRow)
			NewRow(row);

			return row;
		}
	}
}
