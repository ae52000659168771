/*
 * Describes UGR_FUNCTION rows to the table layer: three columns keyed by group and function, four
 * standard columns, and saving through the factory's shared adapter.
 */
namespace NormeLin.Base.Ugr_Function
{
  public class Ugr_Function_Table : Table<Ugr_Function_Row>
  {
    public Ugr_Function_Table(SP_DataTable dt)
      : base(dt)
    {
    }

    public Ugr_Function_Table()
    {
    }

    protected override void SetDescription()
    {
      nomTable = "UGR_FUNCTION";
      sChampId = "";
      CreateColumn("UFC_USER_GROUP_ID", "UFC_FUNCTION_ID", "UFC_RIGHTS");
      CreateKey("UFC_USER_GROUP_ID", "UFC_FUNCTION_ID");
      CreateStandardColumn("UFC_DEL_DATE", "UFC_INFO", "UFC_COMPANY_ID", "UFC_USER_ID");
    }

    protected override void GoFactorySave() => Ugr_Function_Factory.Save(this);
  }
}
