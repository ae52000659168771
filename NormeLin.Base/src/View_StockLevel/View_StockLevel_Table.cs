/*
 * Describes the VIEW_STOCK_LEVEL source to the generic Table base and gives its column names as
 * constants for callers to use. Unlike the storage threshold table, it declares no key and no save
 * override. PropertyShowError carries a free string value alongside the rows.
 */
namespace NormeLin.Base.View_StockLevel
{
	public class View_StockLevel_Table : Table<View_StockLevel_Row>
	{
		public const string TABLE_NAME = "VIEW_STOCK_LEVEL";
		public const string TABLE_ID = "";
		public const string STA_ID = "STA_ID";
		public const string PLO_ID = "PLO_ID";
		public const string PLO_NAM = "PLO_NAM";
		public const string PLO_PDS = "PLO_PDS";
		public const string TRK_ID = "TRK_ID";
		public const string TRK_NAM = "TRK_NAM";
		public const string STR_ID = "STR_ID";
		public const string STR_NAM = "STR_NAM";
		public const string LOC_ID = "LOC_ID";
		public const string LOC_NAM = "LOC_NAM";
		public const string STL_LEN = "STL_LEN";
		public const string STL_WDT = "STL_WDT";
		public const string STOCK_QTY = "STOCK_QTY";
		public const string BOOKED_QTY = "BOOKED_QTY";
		public const string UNIQUE_BOOKING_ID = "UNIQUE_BOOKING_ID";
		public const string OPTION_QTY = "OPTION_QTY";
		public const string PURCH_REQ_QTY = "PURCH_REQ_QTY";
		public const string ORDERED_QTY = "ORDERED_QTY";
		public const string COM_ID = "COM_ID";
		public const string COM_NAM = "COM_NAM";
		public const string CNT_ID = "CNT_ID";
		public const string CNT_NAM = "CNT_NAM";
		/// <summary>
		/// Plain backing value for PropertyShowError, with no link to any column of the table.
		/// </summary>
		private string _PropertyShowError;
		protected override void SetDescription()
		{
            this.nomTable = "VIEW_STOCK_LEVEL";
            this.sChampId = "";
			// The columns created here run from PLO_ID to COM_ID. STA_ID, COM_NAM, CNT_ID and
			// CNT_NAM have constants but are not in this list.
			base.CreateColumn(new string[]
			{
				"PLO_ID",
				"PLO_NAM",
				"PLO_PDS",
				"TRK_ID",
				"TRK_NAM",
				"STR_ID",
				"STR_NAM",
				"LOC_ID",
				"LOC_NAM",
				"STL_LEN",
				"STL_WDT",
				"STOCK_QTY",
				"BOOKED_QTY",
				"UNIQUE_BOOKING_ID",
				"OPTION_QTY",
				"PURCH_REQ_QTY",
				"ORDERED_QTY",
				"COM_ID"
			});
		}

		public string PropertyShowError
		{
			get
			{
				return this._PropertyShowError;
			}
			set
			{
				this._PropertyShowError = value;
			}
		}
		/// <summary>
		/// Wraps an already loaded SP_DataTable; the parameterless constructor below passes no data
		/// to the base.
		/// </summary>
		public View_StockLevel_Table(SP_DataTable dt) : base(dt)
		{
		}
		public View_StockLevel_Table()
		{
		}
	}
}
