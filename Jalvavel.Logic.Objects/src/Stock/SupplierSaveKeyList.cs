/*
 * Keyed collection of suppliers to save, each indexed by its Id via GetKeyForItem; the interface
 * only names the generic key list type.
 */
#region Using

#endregion Using

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// SupplierSaveKeyList interface.
    /// </summary>
    public interface ISupplierSaveKeyList : IKeyList<int, ISupplierSave>
    {
    }

    public class SupplierSaveKeyList : KeyList<int, ISupplierSave>, ISupplierSaveKeyList
    {
        protected override int GetKeyForItem(ISupplierSave supplierSave)
        {
            return supplierSave.Id;
        }
    }
}
