/*
 * Validates a by-id query for materials: Id gets the shared not-empty and id rules, while
 * CompanyId gets only the id rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Materials.Endpoints.GetById
{
    public class GetGetMaterialByIdQueryDtoValidator:
        AbstractValidator<GetMaterialByIdQueryDto>
    {
        public GetGetMaterialByIdQueryDtoValidator()
        {
            this.RuleFor(x => x.Id)
                .SetNotEmptyRule()
                .SetIdRules();
            
            this.RuleFor(x => x.CompanyId)
                .SetIdRules();
        }
    }
}
