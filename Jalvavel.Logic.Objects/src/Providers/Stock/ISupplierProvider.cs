/*
 * Declares supplier reads by company, id, id set or tracking id, supplier address reads and a
 * batch update driven by an ISupplierManager. GetSuppliersByCompany takes a nullable company id
 * and returns supplier lists keyed by int.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface ISupplierProvider
    {
        List<ISupplier> GetOrderSuppliers(int cpyId);
        ISupplier GetSupplier(int supId);
        List<ISupplier> GetSuppliers(HashSet<int> supIds);
        ISupplier GetOrderSupplierFromTrackingId(int trackingId);
        void ManageSuppliers(ISupplierManager supplierManager);
        List<ISupplier> GetAllSuppliers();
        List<ISupplierAddress> GetSupplierAddressBySupplierIds(HashSet<int> supIds);
        Dictionary<int,List<ISupplier>> GetSuppliersByCompany(int? cpyId);
    }
}
