/*
 * Describes the KEYASS_TYP table: a table name, one data column, a three-column key and the
 * standard CmpId, SiteId, DeptId and UsrId columns. Saving goes to KeyAss_Typ_Factory.Save, which
 * receives the whole table.
 */
using Dt = NormeLin.Plm.KeyAss_Typ;

namespace NormeLin.Plm.KeyAss_Typ
{
	#region

	public class KeyAss_Typ_Table : Table<KeyAss_Typ_Row> 
	{
		#region constructor

        public KeyAss_Typ_Table(SP_DataTable dt) : base(dt) {}
        public KeyAss_Typ_Table() { }

		#endregion constructor

		protected override void SetDescription()
		{
			nomTable				= "KEYASS_TYP";

            sChampId = "";

			CreateColumn(new string[]{ "AssTypeDesc"});

			CreateKey(new string[]{ "AssType", "CustomId", "ChampId"});

            CreateStandardColumn(new string[] { "CmpId", "SiteId", "DeptId", "UsrId"});
		}

		protected override void GoFactorySave()
		{
            KeyAss_Typ_Factory.Save(this);
		}

    }
	#endregion

}
