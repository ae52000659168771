using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Services.DataBase.StorageThresholds;

/// <inheritdoc />
public class StorageThresholdValidator : AbstractValidator<StorageThreshold>
{
    /// <summary>
    /// Создает новый объект для действия с моделью типа <see cref="StorageThreshold"/>.
    /// </summary>
    public StorageThresholdValidator(IValidator<IStorageThresholdShared> sharedValidator)
    {
        // Applies the shared rules to the whole threshold record, so both validators check the
        // same limits.
        RuleFor(static x => x)
            .SetDataRules(sharedValidator);
    }
}
