using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Storages;

// The domain types as another version named them (Data.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Data = NormeLin;

namespace NormeLin.Services.DataBase.Storages;

public class StorageValidator : AbstractValidator<Data.Storages.Storage>
{
    public StorageValidator(IValidator<IStorageShared> sharedValidator)
    {
        // The shared validator applies the name, company id and length rules through SetDataRules.
        RuleFor(o => o).SetDataRules(sharedValidator);
    }
}
