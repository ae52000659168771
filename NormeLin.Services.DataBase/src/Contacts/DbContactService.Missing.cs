using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Default.Entities.Common.Contact;

namespace NormeLin.Services.DataBase.Contacts;

public partial class DbContactService
{
    /// <summary>
    /// Written here: the two prepare entry points call it and no piece held it; written as the location service
    /// prepares its entities. The contact is validated (a failure ends it, its failures in the prepared entity's
    /// validations); an update maps onto the existing contact, which it needs, an add maps a new one.
    /// </summary>
    private Result<PreparedEntity<ContactEntity>> PrepareContactEntity(NormeLin.Contacts.Contact contactToPrepare, bool isUpdate, ContactEntity? existingContact)
    {
        var prepared = new PreparedEntity<ContactEntity>();

        var validationResult = ValidateDomain(contactValidator, contactToPrepare, prepared.Validations);
        if (!validationResult.IsSuccess)
            return validationResult.ToResult<PreparedEntity<ContactEntity>>();

        if (isUpdate && existingContact is null)
            return Result.Failure<PreparedEntity<ContactEntity>>(BaseDbServiceError.ArgumentNullError(nameof(existingContact), nameof(PrepareContactEntityForUpdate)));

        prepared.Entity = isUpdate ? Mapper.Map(contactToPrepare, existingContact!) : Mapper.Map<ContactEntity>(contactToPrepare);
        return Result.Success(prepared);
    }
}
