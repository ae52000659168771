/*
 * Validates a painting lookup by several ids. The list must not be empty, each id must pass the id
 * rules, and both expand-link values must be defined enum members.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Paintings.Dto;

namespace NormeLin.HttpServices.Paintings.Endpoints.GetByIds;

public class GetPaintingByIdsQueryDtoValidator : AbstractValidator<GetPaintingByIdsQueryDto>
{
	public GetPaintingByIdsQueryDtoValidator()
	{
		RuleFor(c => c.Ids).SetNotEmptyRule().ForEach(rule => rule.SetIdRules());
		RuleFor(c => c.PaintingExpandLinks).IsInEnum();
		RuleFor(c => c.PaintingToolingExpandLinks).IsInEnum();
	}
}
