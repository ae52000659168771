/*
 * Describes the WS_MACRO_POSITION table to the typed Table base, with rows of type
 * WsMacroPosition_Row. WSMACP_ID is both key and id field, five data columns sit beside the
 * standard ones, and saving goes to WsMacroPosition_Factory.Save.
 */
using System.Data.SqlClient;
using Jalvavel.Logic.Objects;


namespace NormeLin.Plm.WsMacro
{
	public class WsMacroPosition_Table : Table<WsMacroPosition_Row>
	{
		public const string TABLE_NAME = "WS_MACRO_POSITION";
		public const string WSMACP_ID = "WSMACP_ID";
		public const string WSMACD_ID = "WSMACD_ID";
		public const string WSMACP_NAM = "WSMACP_NAM";
		public const string WSMACP_VX = "WSMACP_VX";
		public const string WSMACP_VY = "WSMACP_VY";
		public const string WSMACP_SIDE = "WSMACP_SIDE";

		/// <summary>
		/// Both constructors allow new rows, whether the table wraps a loaded SP_DataTable or
		/// starts empty.
		/// </summary>
		public WsMacroPosition_Table(SP_DataTable dt) : base(dt) { AllowNew = true; }
		public WsMacroPosition_Table() { AllowNew = true; }

		protected override void SetDescription()
		{
			nomTable = TABLE_NAME;

			base.CreateStandardColumn(true, true, true, true);
			base.CreateKey(WSMACP_ID);
			sChampId = WSMACP_ID;

			base.CreateColumn(
				WSMACD_ID,
				WSMACP_NAM,
				WSMACP_VX,
				WSMACP_VY,
				WSMACP_SIDE);
		}

		protected override void GoFactorySave()
		{
			WsMacroPosition_Factory.Save(this);
		}
	}
}
