/*
 * Validates a get-all query for materials by applying the shared id rules to CompanyId, the only
 * property this validator checks.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Materials.Endpoints.GetAll
{
    public class GetAllMaterialQueryDtoValidator: AbstractValidator<GetAllMaterialQueryDto>
    {
        public GetAllMaterialQueryDtoValidator()
        {
            this.RuleFor(x => x.CompanyId)
                .SetIdRules();
            
        }
    }
}
