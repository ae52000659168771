// Written from its one caller (Jalvavel.Forms.Base's FormStorageManager, which names its slot grid's process-state column
// "<DataSet_Name>.PRS_ID"): the product-state table of another version is in no part, and this version's slot view holds
// no such state; only the name the caller reads is here. Its value is chosen (its own name).
namespace NormeLin.Base.Slot
{
    public static class ProductState_Table
    {
        public const string DataSet_Name = "ProductState";
    }
}
