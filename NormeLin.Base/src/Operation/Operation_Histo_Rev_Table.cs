/*
 * History table typed to Operation_Histo_Rev_Row; having no parameterless constructor, it can only
 * be built from an SP_DataTable.
 */
namespace NormeLin.Base.Operation
{
    public class Operation_Histo_Rev_Table : NormeLin.Tbl_Histo_Rev.Tbl_Histo_Rev_Table<Operation_Histo_Rev_Row>
    {
        #region CONSTRUCTORS
        public Operation_Histo_Rev_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        #endregion CONSTRUCTORS
    }
}
