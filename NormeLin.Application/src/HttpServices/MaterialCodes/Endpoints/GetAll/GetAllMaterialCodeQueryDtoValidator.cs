/*
 * Validates a get-all-material-codes query through CompanyId alone.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.GetAll;

/// <summary>
/// Валидатор для запроса GetAllMaterialCodeQueryDto.
/// </summary>
public class GetAllMaterialCodeQueryDtoValidator : AbstractValidator<GetAllMaterialCodeQueryDto>
{
    public GetAllMaterialCodeQueryDtoValidator()
    {
        // CompanyId gets only SetIdRules, with no not-empty rule chained before it.
        RuleFor(c => c.CompanyId)
            .SetIdRules();
    }
}
