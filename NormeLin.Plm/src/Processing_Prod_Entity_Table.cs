/*
 * Typed table over T_PROCESSING_PROD_ENTITY. SetDescription declares its four columns and key,
 * GoFactorySave hands saving to the factory, and FindDataRow looks up a row by processing id and
 * entity id.
 */
using System.Data;

namespace NormeLin.Plm
{
	namespace Production
	{
		public class Processing_Prod_Entity_Table : Table<Processing_Prod_Entity_Row>
        {
			public Processing_Prod_Entity_Table(SP_DataTable dt) : base(dt) { }

			//---------------------------------------------------
			//		PrÃ©paration de la table.
			//---------------------------------------------------
			protected override void SetDescription()
			{
				this.nomTable = "T_PROCESSING_PROD_ENTITY";

				sChampId = "";
				CreateColumn();
				CreateStandardColumn("PCS_ID", "PDE_ID", "PPE_QTY", "WS_ID");
				// The key includes WS_ID, so one PCS_ID and PDE_ID pair can own several rows that
				// differ by WS_ID.
				CreateKey("PCS_ID", "PDE_ID", "WS_ID");
			}
            
			//----------------------------------------------
			//		Sauvegarde de la table.
			//----------------------------------------------
			protected override void GoFactorySave()
			{
				// Saves through the factory's shared adapter, which comes from the last load.
				Processing_Prod_Entity_Factory.Save(this);
			}
			
			//Retourne le datarow qui a pour ID pcsId et pdeId.
			public DataRow FindDataRow(int pcsId, int pdeId)
			{
				// Rows.Find is used only when the primary key is exactly PCS_ID then PDE_ID.
				// Otherwise a filter expression is used.
				if(GetTable().PrimaryKey.Length == 2 
					&& GetTable().PrimaryKey[0] == GetTable().Columns["PCS_ID"]
					&& GetTable().PrimaryKey[1] == GetTable().Columns["PDE_ID"])
					return GetTable().Rows.Find(new object[] { pcsId, pdeId });
				
				// For example, pcsId 12 and pdeId 4 give "PCS_ID = 12 and PDE_ID = 4". The first
				// match is returned, and null when nothing matches.
				DataRow[] dtRow = SelectDataRows(string.Format("PCS_ID = {0} and PDE_ID = {1}", pcsId, pdeId));
				if(dtRow != null && dtRow.Length>0)
					return dtRow[0];
				return null;
			}
		}
	}
}
