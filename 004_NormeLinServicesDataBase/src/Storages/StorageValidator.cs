using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Storages;

namespace NormeLin.Services.DataBase.Storages;

public class StorageValidator : AbstractValidator<Data.Storages.Storage>
{
    public StorageValidator(IValidator<IStorageShared> sharedValidator)
    {
        // The shared validator applies the name, company id and length rules through SetDataRules.
        RuleFor(o => o).SetDataRules(sharedValidator);
    }
}
