namespace Jalvavel.Forms.Base.Product
{
    /// <summary>
    /// The lock name the product screens lock their row under (FormProductBaseManager); no piece
    /// held it. LockStandard takes the locked table's name there, which for a product is
    /// Product_Table's "PRODUCT".
    /// </summary>
    internal static class IGU
    {
        internal const string LockStandard = "PRODUCT";
    }
}
