using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The rights test the stock line edits call (Tools.IsReadOnly), in no part; written from its callers.
    /// </summary>
    internal static class Tools
    {
        /// <summary>
        /// A function the user may only read: no creation, deletion or modification right (as Function.ReadOnlyFunction gives).
        /// </summary>
        internal static bool IsReadOnly(Function function)
        {
            return !function.bCreation && !function.bDelete && !function.bModification;
        }
    }
}
