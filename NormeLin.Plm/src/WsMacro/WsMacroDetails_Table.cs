/*
 * Declares the WS_MACRO_DETAILS table for the generic Table base: column-name constants, WSMACD_ID
 * as both id field and key, four data columns plus the standard columns, and saving handed to
 * WsMacroDetails_Factory.Save.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.WsMacro
{
	public class WsMacroDetails_Table : Table<WsMacroDetails_Row>
	{
		#region TableName
		public const string TABLE_NAME = "WS_MACRO_DETAILS";
		public const string WSMACD_ID = "WSMACD_ID";
		public const string WSMAC_ID = "WSMAC_ID";
		public const string WSMACD_CAT = "WSMACD_CAT";
		public const string WSMACD_VER = "WSMACD_VER";
		public const string WSMACD_IMG_COD = "WSMACD_IMG_COD";
		#endregion
		#region Constructors
		/// <summary>
		/// Both constructors set AllowNew, whether the table wraps an existing SP_DataTable or
		/// starts empty.
		/// </summary>
		public WsMacroDetails_Table(SP_DataTable dt) : base(dt) { AllowNew = true; }
		public WsMacroDetails_Table() { AllowNew = true; }
		#endregion
		#region protected override void SetDescription()
		protected override void SetDescription()
		{
			nomTable = TABLE_NAME;
			sChampId = WSMACD_ID;
			// The id column is declared through CreateKey, so it is not listed here with the data
			// columns.
			CreateColumn(WSMAC_ID, WSMACD_CAT, WSMACD_VER, WSMACD_IMG_COD);
			CreateKey(WSMACD_ID);
			CreateStandardColumn(true, true, true, true);
		}
		#endregion	
		#region protected override void GoFactorySave()
		protected override void GoFactorySave()
		{
			WsMacroDetails_Factory.Save(this);
		}
		#endregion
	}
}
