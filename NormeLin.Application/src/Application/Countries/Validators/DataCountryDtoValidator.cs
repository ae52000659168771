/*
 * Validates DataCountryDto by applying the injected ICountryShared validator's rules to the whole
 * object. The class has no country-specific rules of its own.
 */
using NormeLin.Countries;
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Countries.Dto;
using NormeLin.Services.DataBase.Countries;

namespace NormeLin.Application.Countries.Validators;

public class DataCountryDtoValidator :
  AbstractValidator<DataCountryDto> {
  public DataCountryDtoValidator(
    IValidator<ICountryShared> sharedValidator
  ) {
    // The selector r => r targets the instance itself, so the shared rules see the full DTO.
    RuleFor(
      r => r
    ).SetDataRules(
      sharedValidator
    );
  }
}
