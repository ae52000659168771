using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Storages;

// The domain types as another version named them (Data.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Data = NormeLin;

namespace NormeLin.Services.DataBase.Storages;

public class StorageSharedValidator : AbstractValidator<IStorageShared>
{
    public StorageSharedValidator()
    {
        RuleFor(o => o.Name).SetNameRules();
        // Zero is accepted; only negative lengths fail.
        RuleFor(o => o.MaxLength).NotNull().GreaterThanOrEqualTo(0).WithMessage(nameof(Data.Storages.Storage.MaxLength) + " cannot be negative. The calling method: " + nameof(StorageResults.ForStorageThreshold));
        RuleFor(o => o.CompanyId).SetIdRules();
    }
}
