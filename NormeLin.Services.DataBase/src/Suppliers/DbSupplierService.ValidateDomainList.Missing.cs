using FluentValidation;
using FluentValidation.Results;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;

namespace NormeLin.Services.DataBase.Suppliers;

// Written here: the list check that the vehicle class save calls (no piece of DbSupplierService held it), written from
// that caller and the list saves beside it (treatments, storages): the action allowed and the data valid.
public partial class DbSupplierService
{
    /// <summary>
    /// Sets each link's Action (a link without an id is an Add, one with an id an Update) and refuses the list when one
    /// link asks for an action that is not allowed; then runs the validator on every link's data and refuses the list
    /// with all the failures found. preparedLinkList holds the links that passed, in order.
    /// </summary>
    public static Result ValidateDomainList<TLink, TData>(IEnumerable<TLink> linkList, bool isCreateAllowed, bool isUpdateAllowed,
        IValidator<TData> validator, out List<TLink> preparedLinkList)
        where TLink : IDomainLink<TData>
    {
        preparedLinkList = [];
        var links = linkList?.ToList() ?? [];
        if (links.Count == 0)
            return Result.Failure(ObvaTec.Errors.Error.EnumeratedListIsEmpty(nameof(linkList)));

        var validations = new List<ValidationFailure>();
        foreach (var link in links)
        {
            var isUpdate = link.Id > 0;
            if (isUpdate ? !isUpdateAllowed : !isCreateAllowed)
                return Result.Failure(BaseDbServiceError.ActionIsNotAllowed(
                    (isUpdate ? "Updating is not allowed for id " : "Adding is not allowed for id ") + (link.Id ?? 0)));
            link.Action = isUpdate ? DomainAction.Update : DomainAction.Add;

            var result = validator.Validate(link.Data);
            if (result.IsValid)
                preparedLinkList.Add(link);
            else
                validations.AddRange(result.Errors);
        }

        return validations.Count > 0 ? Result.Failure(BaseDbServiceError.ValidationFailed(validations)) : Result.Success();
    }
}
