/*
 * History table typed to WsActivity_Histo_Rev_Row, built from a stored-procedure result.
 */
namespace NormeLin.Plm.WsActivity
{
    public class WsActivity_Histo_Rev_Table : Tbl_Histo_Rev.Tbl_Histo_Rev_Table<WsActivity_Histo_Rev_Row>
    {
        public WsActivity_Histo_Rev_Table(SP_DataTable dt) :base(dt) 
        { }
    }
}
