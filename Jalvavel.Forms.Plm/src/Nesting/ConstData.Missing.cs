// ConstData: the parameter-name constant the plate nesting manager's DefaultStockType reads (ConstData.PARAM_DEFAULT_STOCK_TYPE);
// the class is in no part. Written from its caller: the value is the name under which NestingContext reads the same default
// stock type parameter ("DEFAULT_STOCK_MATERIAL_TYPE_ID", chosen).
namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class ConstData
    {
        internal const string PARAM_DEFAULT_STOCK_TYPE = "DEFAULT_STOCK_MATERIAL_TYPE_ID";
    }
}
