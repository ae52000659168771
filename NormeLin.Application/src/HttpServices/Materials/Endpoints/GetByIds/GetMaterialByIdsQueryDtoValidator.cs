/*
 * Validates a by-ids query for materials: the Ids collection must pass the shared not-empty rule,
 * ForEach applies the id rules to each element, and CompanyId gets the id rules too.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Materials.Endpoints.GetByIds
{
    public class GetMaterialByIdsQueryDtoValidator:
        AbstractValidator<GetMaterialByIdsQueryDto>
    {
        public GetMaterialByIdsQueryDtoValidator()
        {
            this.RuleFor(x => x.Ids)
                .SetNotEmptyRule()
                .ForEach(rule => rule.SetIdRules());
                
            this.RuleFor(x => x.CompanyId)
                .SetIdRules();
        }
    }
}
