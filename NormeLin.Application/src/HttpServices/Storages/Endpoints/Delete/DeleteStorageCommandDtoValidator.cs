/*
 * Checks a delete-storage command's Id with the shared ID rules only; no not-empty rule is
 * chained.
 */
using GarteVia.Core.SqlData.Extensions.Data;

using FluentValidation;

namespace NormeLin.HttpServices.Storages.Endpoints.Delete;

public class DeleteStorageCommandDtoValidator : AbstractValidator<DeleteStorageCommandDto>
{
    public DeleteStorageCommandDtoValidator()
    {
        RuleFor(x => x.Id)
            .SetIdRules();
    }
}
