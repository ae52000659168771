using FluentValidation.Results;
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.AddressTypes;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.Countries;
using NormeLin.Services.DataBase.SupplierAddresses;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.AddressType;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.Country;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;

namespace NormeLin.Services.DataBase.Suppliers;

// Written here: the supplier save's addresses and contacts, which no piece of this version held; written after the other
// version's supplier save (.PrepareEntityForSave: a new supplier address carries a new address, both prepared by their services; an updated
// one is found among the supplier's links by its address id, its address updated with it; the links the save no longer
// names are removed, their addresses with them) with this tree's actions (Add, Update, Keep) and the contact service's
// preparation. A list left out (null) leaves the supplier's stored addresses or contacts as they are.
public partial class DbSupplierService
{
    /// <summary>
    /// What the supplier list save reads once for the addresses and contacts of all its suppliers, and what it writes.
    /// </summary>
    private sealed class AddressAndContactSave
    {
        public IReadOnlyList<SupplierAddressEntity> ExistingSupplierAddressList { get; init; } = [];
        public IReadOnlyList<AddressEntity> ExistingAddressList { get; init; } = [];
        public IReadOnlyList<ContactEntity> ExistingContactList { get; init; } = [];
        public IReadOnlyList<CountryEntity> ExistingCountryList { get; init; } = [];
        public IReadOnlyList<AddressTypeEntity> ExistingAddressTypeList { get; init; } = [];
        public List<AddressEntity> AddressToUpdateList { get; } = [];
        public List<SupplierAddressEntity> SupplierAddressToAddList { get; } = [];
        public List<SupplierAddressEntity> SupplierAddressToUpdateList { get; } = [];
        public List<SupplierAddressEntity> SupplierAddressToRemoveList { get; } = [];
        public List<ContactEntity> ContactToAddList { get; } = [];
        public List<ContactEntity> ContactToUpdateList { get; } = [];
        public List<ContactEntity> ContactToRemoveList { get; } = [];
    }

    private async Task<AddressAndContactSave> ReadAddressAndContactSave(IReadOnlyCollection<SupplierLink> suppliers, IReadOnlyCollection<int> updateIds,
        CancellationToken cancellationToken)
    {
        var hasAddresses = suppliers.Any(s => s.SupplierAddressList?.Any() == true);
        var existingSupplierAddressList = updateIds.Count > 0
            ? await GetService<IDbSupplierAddressService>().GetBySupplierIds(updateIds, cancellationToken) ?? [] : [];
        return new AddressAndContactSave
        {
            ExistingSupplierAddressList = existingSupplierAddressList,
            ExistingAddressList = existingSupplierAddressList.Count > 0
                ? await GetService<IDbAddressService>().GetByIdsAsEntityList(existingSupplierAddressList.Select(s => s.AddressId).ToHashSet(), false, cancellationToken) : [],
            ExistingContactList = updateIds.Count > 0
                ? await GetService<IDbContactService>().GetByContactTypeIdsAsEntityList(updateIds, ContactType.Supplier, false, cancellationToken) : [],
            ExistingCountryList = hasAddresses ? await GetService<IDbCountryService>().GetAllAsEntityList(false, cancellationToken) : [],
            ExistingAddressTypeList = hasAddresses ? await GetService<IDbAddressTypeService>().GetAllAsEntityList(false, cancellationToken) : [],
        };
    }

    /// <summary>
    /// Prepares the addresses and contacts of one saved supplier; refusals are listed in validations.
    /// </summary>
    private void PrepareAddressesAndContacts(SupplierEntity supplierToSave, SupplierLink supplier, bool isUpdate, AddressAndContactSave save,
        List<ValidationFailure> validations)
    {
        var addressService = GetService<IDbAddressService>();
        var supplierAddressService = GetService<IDbSupplierAddressService>();
        var contactService = GetService<IDbContactService>();

        if (supplier.SupplierAddressList is not null)
        {
            var existingOfSupplier = isUpdate ? save.ExistingSupplierAddressList.Where(s => s.SupplierId == supplierToSave.Id).ToList() : [];
            var keptAddressIds = new HashSet<int>();
            foreach (var supplierAddress in supplier.SupplierAddressList)
            {
                if (supplierAddress.Action == DomainAction.Add)
                {
                    if (supplierAddress.Address is not { Action: DomainAction.Add, Data: not null } address)
                    {
                        validations.Add(new ValidationFailure(nameof(SupplierAddressLink.Address), "A new supplier address must have a new address"));
                        continue;
                    }
                    if (Prepared(addressService.PrepareAddressEntityForAdd(address.Data, save.ExistingCountryList, save.ExistingAddressTypeList), validations) is { } addressEntity
                        && Prepared(supplierAddressService.PrepareSupplierAddressEntityForAdd(supplierAddress.Data, supplierToSave, addressEntity), validations) is { } supplierAddressEntity)
                        save.SupplierAddressToAddList.Add(supplierAddressEntity);
                    continue;
                }

                var addressId = supplierAddress.Id ?? 0;
                var existing = existingOfSupplier.FirstOrDefault(s => s.AddressId == addressId);
                if (existing is null || supplierAddress.Action is not (DomainAction.Update or DomainAction.Keep))
                {
                    validations.Add(new ValidationFailure(nameof(addressId), $"Supplier address {addressId} does not exist or its action {supplierAddress.Action} is not allowed"));
                    continue;
                }
                keptAddressIds.Add(addressId);
                if (supplierAddress.Action == DomainAction.Keep)
                    continue;
                if (Prepared(supplierAddressService.PrepareSupplierAddressEntityForUpdate(supplierAddress.Data, existing), validations) is { } updated)
                    save.SupplierAddressToUpdateList.Add(updated);
                if (supplierAddress.Address is { Action: DomainAction.Update, Data: not null } addressUpdate
                    && save.ExistingAddressList.FirstOrDefault(a => a.Id == addressId) is { } existingAddress
                    && Prepared(addressService.PrepareAddressEntityForUpdate(addressUpdate.Data, existingAddress, save.ExistingCountryList, save.ExistingAddressTypeList), validations) is { } addressToUpdate)
                    save.AddressToUpdateList.Add(addressToUpdate);
            }
            save.SupplierAddressToRemoveList.AddRange(existingOfSupplier.Where(s => !keptAddressIds.Contains(s.AddressId)));
        }

        if (supplier.ContactList is not null)
        {
            var existingOfSupplier = isUpdate ? save.ExistingContactList.Where(c => c.SupplierId == supplierToSave.Id).ToList() : [];
            var keptContactIds = new HashSet<int>();
            foreach (var contact in supplier.ContactList)
            {
                if (contact.Action == DomainAction.Add)
                {
                    if (Prepared(contactService.PrepareContactEntityForAdd(contact.Data), validations) is not { } contactEntity)
                        continue;
                    // A new supplier has no id yet: its contacts go with it (the store sets their SupplierId).
                    if (isUpdate)
                    {
                        contactEntity.SupplierId = supplierToSave.Id;
                        save.ContactToAddList.Add(contactEntity);
                    }
                    else
                        supplierToSave.Contacts.Add(contactEntity);
                    continue;
                }

                var existing = existingOfSupplier.FirstOrDefault(c => c.Id == contact.Id);
                if (existing is null || contact.Action is not (DomainAction.Update or DomainAction.Keep))
                {
                    validations.Add(new ValidationFailure(nameof(contact.Id), $"Contact {contact.Id} of the supplier does not exist or its action {contact.Action} is not allowed"));
                    continue;
                }
                keptContactIds.Add(existing.Id);
                if (contact.Action == DomainAction.Update && Prepared(contactService.PrepareContactEntityForUpdate(contact.Data, existing), validations) is { } updated)
                {
                    updated.SupplierId = supplierToSave.Id;
                    save.ContactToUpdateList.Add(updated);
                }
            }
            save.ContactToRemoveList.AddRange(existingOfSupplier.Where(c => !keptContactIds.Contains(c.Id)));
        }
    }

    /// <summary>
    /// Writes what PrepareAddressesAndContacts prepared (the caller saves the unit of work).
    /// </summary>
    private async Task WriteAddressesAndContacts(AddressAndContactSave save, CancellationToken cancellationToken)
    {
        var supplierAddressService = GetService<IDbSupplierAddressService>();
        await supplierAddressService.AddPrepared(save.SupplierAddressToAddList, cancellationToken);
        await supplierAddressService.UpdatePrepared(save.SupplierAddressToUpdateList, cancellationToken);
        await GetService<IDbAddressService>().UpdatePrepared(save.AddressToUpdateList, cancellationToken);
        await supplierAddressService.RemoveWithExpand(save.SupplierAddressToRemoveList, cancellationToken);
        var contactService = GetService<IDbContactService>();
        await contactService.AddPrepared(save.ContactToAddList, cancellationToken);
        await contactService.UpdatePrepared(save.ContactToUpdateList, cancellationToken);
        await contactService.Remove(save.ContactToRemoveList, false, cancellationToken);
    }

    /// <summary>
    /// The prepared entity, or null with the refusal (or the preparation's validations) listed.
    /// </summary>
    private static TEntity? Prepared<TEntity>(Result<PreparedEntity<TEntity>> prepared, List<ValidationFailure> validations)
        where TEntity : class, ZalneBex.Core.IEntity
    {
        if (prepared.IsFailure)
        {
            validations.Add(new ValidationFailure(typeof(TEntity).Name.Replace("Entity", string.Empty), prepared.Error.Message));
            return null;
        }
        validations.AddRange(prepared.Value.Validations);
        return prepared.Value.Entity;
    }
}
