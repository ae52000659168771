/*
 * Reads supplier records, their address links and their company links from the database through
 * factory calls, and turns the rows into logic objects with SupplierMapper. The read methods fetch
 * one table, return null when the factory returns null, and otherwise map the rows.
 * ManageSuppliers first loads or creates every table it will touch and registers each one, with
 * its key dependencies, on one SP_Database. It then applies the updates and inserts from an
 * ISupplierManager in a fixed order, replacing negative ids with the Id of the matching newly
 * created entry. It saves everything in one call and copies the generated supplier ids back to the
 * save objects.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Address;
using NormeLin.Base.Providers.Mappers.Base;
using NormeLin.Base.Providers.Mappers.Stock;
using NormeLin.Base.Supplier;
using NormeLin.Base.Supplier_Address;
using NormeLin.Base.Supplier_Cpy;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Providers.Stock
{
    /// <summary>
    /// The supplier provider.
    /// </summary>
    public class SupplierProvider : ProviderBase, ISupplierProvider
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplierProvider" /> class.
        /// </summary>
        public SupplierProvider(IDbParams dbParams) : base(dbParams)
        {

        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public ISupplier GetSupplier(int supId)
        {
            // Only the first matching row is used; when no row exists for supId, the result is
            // null rather than an exception.
            Supplier_Row supRow = Supplier_Factory.GetById(supId, Connection).GetFirst();

            if (supRow == null)
            {
                return null;
            }

            return SupplierMapper.ToPoco(supRow);
        }

        /// <inheritdoc />
        public List<ISupplier> GetOrderSuppliers(int cpyId)
        {
            Supplier_Table supTable = Supplier_Factory.GetOrderSuppliers(cpyId, Connection);

            if (supTable == null)
            {
                return null;
            }
            List<ISupplier> pocoList = SupplierMapper.ToPoco(supTable);
            if (pocoList == null)
            {
                return null;
            }
            // ToList returns a new list, so the caller gets its own copy of the mapped list.
            return pocoList.ToList();
        }

        /// <inheritdoc />
        public List<ISupplier> GetSuppliers(HashSet<int> supIds)
        {
            Supplier_Table supTable = Supplier_Factory.GetByIds(supIds, Connection);

            if (supTable == null)
            {
                return null;
            }
            List<ISupplier> pocoList = SupplierMapper.ToPoco(supTable);
            if (pocoList == null)
            {
                return null;
            }
            return pocoList.ToList();
        }

        /// <inheritdoc />
        public ISupplier GetOrderSupplierFromTrackingId(int trackingId)
        {
            Supplier_Table supTable = Supplier_Factory.GetOrderSupplierFromTrackingId(trackingId, Connection);

            if (supTable == null)
            {
                return null;
            }
            List<ISupplier> pocoList = SupplierMapper.ToPoco(supTable);
            if (pocoList == null)
            {
                return null;
            }
            // If the tracking id matches several suppliers, only the first mapped one is returned;
            // an empty table gives null.
            return pocoList.FirstOrDefault();
        }

        /// <inheritdoc />
        public void ManageSuppliers(ISupplierManager supplierManager)
        {
            if (supplierManager == null)
            {
                throw new ArgumentNullException(nameof(supplierManager));
            }

            // Each flag is true only when its list is non-null and has at least one entry, so a
            // null list counts as empty.
            bool hasSupplierToCreate = supplierManager.SupplierToCreateList?.Any() == true;
            bool hasSupplierToUpdate = supplierManager.SupplierToUpdateList?.Any() == true;
            bool hasAddressToCreate = supplierManager.AddressToCreateList?.Any() == true;
            bool hasAddressToUpdate = supplierManager.AddressToUpdateList?.Any() == true;
            bool hasSupplierAddressToCreate = supplierManager.SupplierAddressToCreateList?.Any() == true;
            bool hasSupplierAddressToUpdate = supplierManager.SupplierAddressToUpdateList?.Any() == true;
            bool hasSuppCpyToSave = supplierManager.SupplierCpyToCreateList?.Any() == true;

            // Work happens only when suppliers are created or updated or company links are
            // created; a manager holding only address or supplier-address changes leaves the
            // database untouched.
            if (hasSupplierToCreate || hasSupplierToUpdate || hasSuppCpyToSave)
            {
                Supplier_Table supTable = null;
                NormeLin.Base.Address.Address_Table adrTable = null;
                Supplier_Address_Table suadTable = null;
                Supplier_Cpy_Table scpyTable = null;
                SP_Database database = new SP_Database();

                // Update wins over create: when both lists have entries, the table loaded for the
                // update ids also receives the new rows, and the empty table is used only for a
                // create-only call.
                if (hasSupplierToUpdate)
                {
                    supTable = Supplier_Factory.GetByIds(supplierManager.SupplierToUpdateList.GetKeys(), Connection);
                    database.Add(supTable);
                }
                else if (hasSupplierToCreate)
                {
                    supTable = Supplier_Factory.GetEmptyTable(Connection);
                    database.Add(supTable);
                }

                if (hasSuppCpyToSave)
                {
                    IEnumerable<int> supIds;
                    HashSet<int> supIdsFromSupCpy = new HashSet<int>();

                    // Only positive supplier ids are kept, because a negative id points into
                    // SupplierToCreateList rather than to a stored row.
                    supIds = supplierManager.SupplierCpyToCreateList?
                        .Where(scpy => scpy.SupplierId > 0)
                        .Select(scpy => scpy.SupplierId).ToHashSet();

                    if (supIds != null)
                    {
                        if (supIds.Any())
                        {
                            supIdsFromSupCpy.UnionWith(supIds);
                        }
                    }
                    if (hasSupplierToUpdate)
                    {
                        supIdsFromSupCpy.UnionWith(supplierManager.SupplierToUpdateList.GetKeys());
                    }

                    // With no ids to look up, an empty table is used instead, so scpyTable is
                    // never null in the creation loop below.
                    if (supIdsFromSupCpy.Any())
                    {
                        scpyTable = Supplier_Cpy_Factory.GetBySupplierIds(supIdsFromSupCpy, Connection);
                    }
                    else
                    {
                        scpyTable = Supplier_Cpy_Factory.GetEmptyTable(Connection);
                    }

                    database.Add(scpyTable);

                    if (hasSupplierToCreate || hasSupplierToUpdate)
                    {
                        // supTable is non-null whenever either supplier flag is set; with company
                        // links alone, no dependency is registered.
                        database.AddDependency(scpyTable, new string[] { "id" }, supTable, new string[] { "id" });
                    }
                }

                if (hasSupplierAddressToCreate || hasSupplierAddressToUpdate)
                {
                    // This lookup is keyed by the supplier ids named in
                    // SupplierAddressToUpdateList.
                    if (hasSupplierAddressToUpdate)
                    {
                        // Loads every existing link of the named suppliers, not only the pairs
                        // being updated; a create-only call starts from an empty table.
                        suadTable = Supplier_Address_Factory.GetBySupplierIds(supplierManager.SupplierAddressToUpdateList.Select(suad => suad.SupplierId).ToHashSet(), Connection); ;
                    }
                    else
                    {
                        suadTable = Supplier_Address_Factory.GetEmptyTable(Connection);
                    }

                    database.Add(suadTable);
                    // When supplier rows are changed, the link rows depend on the supplier table,
                    // so supplier rows are saved before the links that point to them.
                    if (supTable != null)
                    {
                        database.AddDependency(suadTable, new string[] { "id" }, supTable, new string[] { "id" });
                    }

                    // The address table is loaded only inside this branch or the update-only
                    // branch below, so address edits need the matching table here.
                    if (hasAddressToCreate || hasAddressToUpdate)
                    {
                        HashSet<int> adrIds = new HashSet<int>();
                        if (hasAddressToUpdate)
                        {
                            adrIds.UnionWith(supplierManager.AddressToUpdateList.GetKeys());
                        }

                        // Gathers the addresses already linked to the loaded suppliers; a null
                        // ADR_ID becomes 0. For example, links to addresses 10 and 11 plus update
                        // keys {12} give adrIds {10, 11, 12}.
                        HashSet<int> supLinkedAdrIds = suadTable?.Select(sup => sup.ADR_ID.ToInt32(0))?
                            .ToHashSet();

                        if (supLinkedAdrIds != null)
                        {
                            if (supLinkedAdrIds.Any())
                            {
                                adrIds.UnionWith(supLinkedAdrIds);
                            }
                        }

                        if (adrIds.Any())
                        {
                            adrTable = Address_Factory.GetByIds(adrIds, Connection);
                        }
                        else
                        {
                            adrTable = Address_Factory.GetEmptyTable(Connection);
                        }


                        database.Add(adrTable);
                        // Link rows depend on address rows through their adr_id columns, so
                        // addresses are saved before the links that use them.
                        database.AddDependency(suadTable, new string[] { "adr_id" }, adrTable, new string[] { "adr_id" });
                    }
                }
                else
                {
                    // Creating an address without any supplier-address link is rejected before
                    // anything is saved.
                    if (hasAddressToCreate)
                    {
                        throw new LogicException(ZalneBex.Enums.ErrorCode.GenericExceptionHasOccured, message: "No supplier address associate with address to create");
                    }

                    if (hasAddressToUpdate)
                    {
                        // Updated addresses are fetched by their own keys when no links change; no
                        // dependency is needed because no link table is registered.
                        adrTable = Address_Factory.GetByIds(new HashSet<int>(supplierManager.AddressToUpdateList.GetKeys()), Connection);
                        database.Add(adrTable);
                    }
                }

                if (hasSupplierToUpdate)
                {
                    foreach (ISupplierSave supplierSave in supplierManager.SupplierToUpdateList)
                    {
                        // The row was loaded at the top by the same update keys, so each Id is
                        // expected to be found in supTable.
                        Supplier_Row supRow = supTable.FindPrimaryKey(supplierSave.Id);
                        SupplierMapper.ToRow(supplierSave, supRow);
                    }
                }

                if (hasSupplierToCreate)
                {
                    foreach (ISupplierSave supplierSave in supplierManager.SupplierToCreateList)
                    {
                        Supplier_Row supRow = SupplierMapper.ToNewRow(supplierSave, supTable);
                        supTable.NewRow(supRow);
                        // The Id is copied from the new row at once so later link loops can
                        // resolve negative supplier ids; it is refreshed again after the save.
                        supplierSave.Id = supRow.SUP_ID.ToInt32(0);
                    }
                }

                if (hasAddressToUpdate)
                {
                    foreach (IAddressSave adrSave in supplierManager.AddressToUpdateList)
                    {
                        Address_Row adrRow = adrTable.FindPrimaryKey(adrSave.Id);
                        AddressMapper.ToRow(adrSave, adrRow);
                    }
                }

                if (hasAddressToCreate)
                {
                    foreach (IAddressSave adrSave in supplierManager.AddressToCreateList)
                    {
                        Address_Row adrRow = AddressMapper.ToNewRow(adrSave, adrTable);
                        adrTable.NewRow(adrRow);
                        // Same as for suppliers: new address Ids are set here, before the link
                        // loops read them.
                        adrSave.Id = adrRow.ADR_ID.ToInt32(0);
                    }
                }

                if (hasSupplierAddressToUpdate)
                {
                    foreach (ISupplierAddressSave supAdrSave in supplierManager.SupplierAddressToUpdateList)
                    {
                        // A link row is matched on both supplier id and address id; when no loaded
                        // row matches, null is passed to the mapper.
                        Supplier_Address_Row supAdrRow = suadTable.FirstOrDefault(suad => suad.SUP_ID.ToInt32(0) == supAdrSave.SupplierId && suad.ADR_ID.ToInt32(0) == supAdrSave.AddressId);
                        SupplierMapper.ToRow(supAdrSave, supAdrRow);
                    }
                }

                if (hasSupplierAddressToCreate)
                {
                    foreach (ISupplierAddressSave supAdrSave in supplierManager.SupplierAddressToCreateList)
                    {
                        // A negative SupplierId is used as the key into SupplierToCreateList and
                        // replaced by that entry's Id, which was set in the supplier creation
                        // loop, so this loop must run after it. For example, SupplierId -1 becomes
                        // SupplierToCreateList[-1].Id.
                        if (supAdrSave.SupplierId < 0)
                        {
                            supAdrSave.SupplierId = supplierManager.SupplierToCreateList[supAdrSave.SupplierId].Id;
                        }
                        if (supAdrSave.AddressId < 0)
                        {
                            // Negative address ids are resolved the same way, from the Ids set in
                            // the address creation loop.
                            supAdrSave.AddressId = supplierManager.AddressToCreateList[supAdrSave.AddressId].Id;
                        }
                        Supplier_Address_Row supAdrRow = SupplierMapper.ToNewRow(supAdrSave, suadTable);
                        suadTable.NewRow(supAdrRow);
                    }
                }

                if (hasSuppCpyToSave)
                {
                    foreach (ISupplierCpySave supplierCpyToCreate in supplierManager.SupplierCpyToCreateList)
                    {
                        if (supplierCpyToCreate.SupplierId < 0)
                        {
                            supplierCpyToCreate.SupplierId = supplierManager.SupplierToCreateList[supplierCpyToCreate.SupplierId].Id;
                        }

                        // A supplier-company pair already in scpyTable, either loaded from the
                        // database or added earlier in this loop, is skipped, so duplicate
                        // requests add only one row.
                        if (scpyTable.FirstOrDefault(scpy => scpy.SUP_ID.ToInt32(0) == supplierCpyToCreate.SupplierId && scpy.CPY_ID.ToInt32(0) == supplierCpyToCreate.CompanyId) == null)
                        {
                            Supplier_Cpy_Row scpyRow = SupplierMapper.ToNewRow(supplierCpyToCreate, scpyTable);
                            scpyTable.NewRow(scpyRow);
                        }
                    }
                }

                // One save writes all registered tables, ordered by the dependencies declared
                // above.
                database.Save();

                if (hasSupplierToCreate)
                {
                    // After the save, every supplier row whose logic object is an ISupplierSave
                    // still holding an Id of zero or less receives the saved SUP_ID; save objects
                    // that already hold a positive Id keep it.
                    foreach (Supplier_Row supRow in supTable)
                    {
                        ISupplierSave supSave = supRow.LogicObject as ISupplierSave;
                        if (supSave is object && supSave.Id <= 0)
                        {
                            supSave.Id = supRow.SUP_ID.ToInt32(0);
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public List<ISupplier> GetAllSuppliers()
        {
            // The mapped list is returned directly, with no copy, unlike the other list getters.
            var supTable = Supplier_Factory.GetAll(Connection);

            if (supTable == null)
            {
                return null;
            }

            return SupplierMapper.ToPoco(supTable);
        }

        /// <inheritdoc />
        public List<ISupplierAddress> GetSupplierAddressBySupplierIds(HashSet<int> supIds)
        {
            // A null table yields null; otherwise every link row of the given suppliers is mapped.
            Supplier_Address_Table suadTable = Supplier_Address_Factory.GetBySupplierIds(supIds, Connection);

            if (suadTable == null)
            {
                return null;
            }

            return SupplierMapper.ToPoco(suadTable);
        }

        /// <inheritdoc />
        public Dictionary<int, List<ISupplier>> GetSuppliersByCompany(int? cpyId)
        {
            // cpyId is passed through unchanged, including null, to select which suppliers are
            // grouped.
            Supplier_Table supTable = Supplier_Factory.GetSuppliersByCompany(cpyId, Connection);
            Dictionary<int, List<ISupplier>> supPocoListByCpy = new Dictionary<int, List<ISupplier>>();

            if (supTable != null)
            {
                if (supTable.Any())
                {
                    int cpyIdToAddSupplier = -1;
                    List<ISupplier> supPocoListByCpyId;
                    int? supCpyId;
                    foreach (Supplier_Row supRow in supTable)
                    {
                        supCpyId = supRow.SUP_CPY_ID.ToInt32Nullable();

                        // Suppliers without a company id are grouped under key -1. For example,
                        // rows with SUP_CPY_ID 3, 3 and null give {3: [a, b], -1: [c]}.
                        cpyIdToAddSupplier = supCpyId ?? -1;

                        if (supPocoListByCpy.TryGetValue(cpyIdToAddSupplier, out supPocoListByCpyId))
                        {
                            supPocoListByCpyId.Add(SupplierMapper.ToPoco(supRow));
                        }
                        else
                        {
                            supPocoListByCpy.Add(cpyIdToAddSupplier, new List<ISupplier>()
                            {
                                SupplierMapper.ToPoco(supRow)
                            });
                        }
                    }
                }
            }

            // The dictionary is never null; it is empty when the factory returns null or no rows.
            return supPocoListByCpy;
        }

        #endregion
    }
}
