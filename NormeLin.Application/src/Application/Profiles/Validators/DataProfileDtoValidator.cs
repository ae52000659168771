/*
 * Validates a DataProfileDto with shared rules from the injected IProfileShared validator, enum
 * and nullable double field rules, and a custom rule for the description. The custom rule maps the
 * category and dimension keys through AutoMapper, fills a ProfileDescription built from category
 * and unit, and adds failures under ProfileDescription instead of stopping.
 */
using AutoMapper;
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.Lib.Enums;
using NormeLin.Profiles;

namespace NormeLin.Application.Profiles.Validators;

public class DataProfileDtoValidator : AbstractValidator<DataProfileDto>
{
    public DataProfileDtoValidator(IValidator<IProfileShared> sharedValidator, IMapper mapper)
    {
        RuleFor(x => x).SetDataRules(sharedValidator);
        RuleFor(x => x.Category).SetEnumRules();
        RuleFor(x => x.Unit).SetEnumRules();
        RuleFor(x => x.LinearWeight).SetNullableDoubleRules();
        RuleFor(x => x.Section).SetNullableDoubleRules();
        RuleFor(x => x.LinearSurface).SetNullableDoubleRules();
        RuleFor(profile => profile).Custom((dto, context) =>
        {
            if (dto.ProfileDescription is null)
            {
                context.AddFailure(nameof(DataProfileDto.ProfileDescription), "must be provided");
                // Returning here is needed because every later step reads the description's keys.
                return;
            }

            var category = mapper.Map<ProfileCategory>(dto.Category);
            // Each key HaveInvalidDims flags for the category adds a failure, and checking goes on
            // so value errors are reported too.
            foreach (var dim in mapper.Map<List<ProfileDim>>(dto.ProfileDescription.Keys.ToList())
                         .HaveInvalidDims(category))
                context.AddFailure(nameof(DataProfileDto.ProfileDescription),
                    $"Either {dim} is not handled or must be provided");

            var profileDescription = new ProfileDescription(category, dto.Unit.AsEnum<UnitSystem>());
            foreach (var dim in profileDescription.Dims)
            {
                var dimDto = mapper.Map<ProfileDimDto>(dim);
                // Only dims present in the DTO get a value here; the others are not set.
                if (dto.ProfileDescription.ContainsKey(dimDto))
                {
                    var doubleValue = dto.ProfileDescription[dimDto];
                    try
                    {
                        profileDescription.SetDoubleValue(dim, doubleValue.Value, doubleValue.Auto);
                    }
                    catch (Exception exception)
                    {
                        context.AddFailure(nameof(DataProfileDto.ProfileDescription),
                            $"The value fails for {dim} due to {exception.Message}");
                    }
                }
            }

            // Item2 of each invalid entry is used directly as the failure message.
            if (!profileDescription.IsValid(out var invalidDims))
                foreach (var invalid in invalidDims)
                    context.AddFailure(nameof(DataProfileDto.ProfileDescription),
                        invalid.Item2);
        });
    }
}
