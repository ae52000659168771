/*
 * Describes the BRIDADOR_ASSEMBLY staging table to the generic Table base. SetDescription names
 * the table, registers its columns with KEY_ASS as the key, and adds the standard columns NUM,
 * IFC, GUID and BOO_BOLT. Saving is handed to Bridador_Assembly_Factory.Save. Description.Fields
 * holds column-name constants that row code can use instead of literal strings.
 */
using NormeLin.Plm.Assembly;
namespace NormeLin.Plm.Import.Bridador_Assembly
{
	public class Bridador_Assembly_Table : Table<Bridador_Assembly_Row>
	{
		public Bridador_Assembly_Table(SP_DataTable dt) : base(dt) { }
		protected override void SetDescription()
		{
			nomTable = "BRIDADOR_ASSEMBLY";
			sChampId = "";
			this.CreateColumn(new string[] { "BRIDADOR_ASS_ID", "BRIDADOR_ID", "COM_NAM", "ASS_NAM", "DES", "TYP", "DES_COL", "MAX_QTY", "PRO_QTY", "SOL_QTY", "ECA_QTY", "ASS_MAS", "FAM_NAM", "LOT_NAM", "LOT_RANK", "KEY_ASS", "OPE_MAS", "OPE_QTY", "BOO_ADD" });
			this.CreateKey("KEY_ASS");
			this.CreateStandardColumn(new string[] { "NUM", "IFC", "GUID", "BOO_BOLT" });
		}

		public static class Description
		{
			// Names of the columns Bridador_Assembly_Row reads; each is the name of the same spelling.
			public static class Fields
			{
				public const string BRIDADOR_ID = "BRIDADOR_ID";
				public const string ASS_ID = "ASS_ID";
				public const string ASS_PRI_NAM = "ASS_PRI_NAM";
				public const string BOO_ADD = "BOO_ADD";
				public const string BOO_BOLT = "BOO_BOLT";
			}
		}

		protected override void GoFactorySave()
		{
			Bridador_Assembly_Factory.Save(this);
		}
	}
}
