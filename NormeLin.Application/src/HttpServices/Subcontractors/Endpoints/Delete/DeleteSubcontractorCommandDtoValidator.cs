/*
 * Checks a delete-subcontractor command's Id with the shared ID rules only; unlike the by-id
 * query, no not-empty rule is chained.
 */
using GarteVia.Core.SqlData.Extensions.Data;

using FluentValidation;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.Delete;

public class DeleteSubcontractorCommandDtoValidator : AbstractValidator<DeleteSubcontractorCommandDto>
{
    public DeleteSubcontractorCommandDtoValidator()
    {
        RuleFor(x => x.Id)
            .SetIdRules();
    }
}
