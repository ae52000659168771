/*
 * Describes the STORAGE_THRESHOLD table to the generic Table base: its name, its id field, the
 * columns it creates and a six-column key. Saving is routed to Storage_Threshold_Factory.Save on
 * the default connection.
 */
namespace NormeLin.Base.Storage_Threshold
{
	public class Storage_Threshold_Table : Table<Storage_Threshold_Row>
	{
		protected override void SetDescription()
		{
            this.nomTable = "STORAGE_THRESHOLD";
            this.sChampId = "STT_ID";
			base.CreateColumn(new string[]
			{
				"STT_ID",
				"STA_ID"
			});
			// The key combines article, company, storage, location, length and width; STT_MIN and
			// STT_MAX are not part of it.
			base.CreateKey(new string[]
			{
				"STA_ID",
				"CPY_ID",
				"STR_ID",
				"LOC_ID",
				"STT_LEN",
				"STT_WDT"
			});
			base.CreateAllStandardColumn();
		}
		public Storage_Threshold_Table(SP_DataTable dt) : base(dt)
		{
		}
		/// <summary>
		/// Goes through the factory's shared adapter, so it works only after a factory load has
		/// stored one.
		/// </summary>
		protected override void GoFactorySave()
		{
			Storage_Threshold_Factory.Save(this, null);
		}

        public static class Description
        {
            public const string Name = "STORAGE_THRESHOLD";
            public static class Fields
            {
                public const string STT_ID = "STT_ID";
                public const string STA_ID = "STA_ID";
                public const string CPY_ID = "CPY_ID";
                public const string STR_ID = "STR_ID";
                public const string LOC_ID = "LOC_ID";
                public const string STT_LEN = "STT_LEN";
                public const string STT_WDT = "STT_WDT";
                public const string STT_MIN = "STT_MIN";
                public const string STT_MAX = "STT_MAX";
            }
        }
	}
}
