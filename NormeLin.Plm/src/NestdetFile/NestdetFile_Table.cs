/*
 * Describes the NESTDET_FILE table: SetDescription declares the key NED_ID plus NEF_TYPE and the
 * other columns. GoFactorySave sends saving to NestdetFile_Factory.Save, which uses the factory's
 * latest stored adapter.
 */
namespace NormeLin.Plm.NestdetFile
{
      public class NestdetFile_Table  : Table<NestdetFile_Row>  
{
	public const string Name = "NESTDET_FILE";

	#region Constructeurs
	public NestdetFile_Table(SP_DataTable dt)
		:base(dt)
	{

	}
	public NestdetFile_Table()
	{
	}
	#endregion

	protected override void SetDescription()
	{
		nomTable = "NESTDET_FILE";
		CreateKey("NED_ID", "NEF_TYPE");
		CreateColumn("DATM:datetime", "DATC:datetime", "USR_IDM");
		CreateStandardColumn("USR_IDC", "NEF_DATE", "NEF_VALUE", "NEF_OPTION");
		sChampId = "";

	}

	protected override void GoFactorySave()
	{
		NestdetFile_Factory.Save(this);
	}
}
    }
