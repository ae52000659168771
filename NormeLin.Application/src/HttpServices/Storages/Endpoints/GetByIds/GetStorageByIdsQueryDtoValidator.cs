/*
 * Checks the Ids collection of a storage by-ids query: the collection must pass the not-empty
 * rule, and ForEach applies the ID rules to every element.
 */
using GarteVia.Core.SqlData.Extensions.Data;

using FluentValidation;

namespace NormeLin.HttpServices.Storages.Endpoints.GetByIds;

public class GetStorageByIdsQueryDtoValidator : AbstractValidator<GetStorageByIdsQueryDto>
{
    public GetStorageByIdsQueryDtoValidator()
    {
        RuleFor(x => x.Ids)
            .SetNotEmptyRule()
            .ForEach(rule => rule.SetIdRules());
    }
}
