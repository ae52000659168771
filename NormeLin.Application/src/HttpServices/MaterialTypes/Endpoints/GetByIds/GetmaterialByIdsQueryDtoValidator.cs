/*
 * Validates a by-ids query for material types: the Ids collection must pass the shared not-empty
 * rule, and ForEach applies the shared id rules to every element.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.GetByIds
{
    public class GetMaterialByIdsQueryDtoValidator: AbstractValidator<GetMaterialTypeByIdsQueryDto>
    {
        public GetMaterialByIdsQueryDtoValidator()
        {
            this.RuleFor(x => x.Ids)
                .SetNotEmptyRule()
                .ForEach(rule => rule.SetIdRules());
        }
    }
}
