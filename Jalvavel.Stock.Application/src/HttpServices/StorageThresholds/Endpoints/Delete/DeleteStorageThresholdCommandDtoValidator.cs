/*
 * Validates a storage threshold delete command by applying the shared id rules to its Id and
 * nothing else.
 */
namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.Delete;

using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

public class DeleteStorageThresholdCommandDtoValidator : AbstractValidator<DeleteStorageThresholdCommandDto> {
    public DeleteStorageThresholdCommandDtoValidator() {
        RuleFor(x => x.Id)
            .SetIdRules();
    }
}
