/*
 * Checks the Id of a storage by-id query: the shared not-empty rule runs first, followed by the
 * shared ID rules.
 */
using GarteVia.Core.SqlData.Extensions.Data;

using FluentValidation;

namespace NormeLin.HttpServices.Storages.Endpoints.GetById;

public class GetStorageByIdQueryDtoValidator : AbstractValidator<GetStorageByIdQueryDto>
{
    public GetStorageByIdQueryDtoValidator()
    {
        RuleFor(x => x.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
