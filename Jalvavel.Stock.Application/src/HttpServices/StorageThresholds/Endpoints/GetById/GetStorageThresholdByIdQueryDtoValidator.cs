/*
 * Validates a storage threshold lookup query by requiring a non-empty Id that also satisfies the
 * shared id rules.
 */
namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetById;

using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

public class GetStorageThresholdByIdQueryDtoValidator : AbstractValidator<GetStorageThresholdByIdQueryDto> {
    public GetStorageThresholdByIdQueryDtoValidator() {
        RuleFor(x => x.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
