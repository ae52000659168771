/*
 * Typed collection of search result rows; the factory fills it from a loaded SP_DataTable, and a
 * parameterless constructor also exists.
 */
namespace NormeLin.Plm.Subcontracting
{
    public class SubContractingFindResults_Table : global::NormeLin.Table<global::NormeLin.Plm.Subcontracting.SubContractingFindResults_Row>
    {
        public SubContractingFindResults_Table(SP_DataTable dt)
          : base(dt)
        {
        }

        public SubContractingFindResults_Table()
        {
        }
    }
}
