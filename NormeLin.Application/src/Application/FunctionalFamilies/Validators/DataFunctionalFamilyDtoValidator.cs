/*
 * Validates DataFunctionalFamilyDto with the injected shared validator over the whole object. It
 * then adds enum rules for FamilyType and Dimension, each as a separate rule.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.FunctionalFamilies.Dto;
using NormeLin.FunctionalFamilies;
using NormeLin.Services.DataBase.FunctionalFamilies;

namespace NormeLin.Application.FunctionalFamilies.Validators;

public class DataFunctionalFamilyDtoValidator :
  AbstractValidator<DataFunctionalFamilyDto> {
  public DataFunctionalFamilyDtoValidator(
    IValidator<IFunctionalFamilyShared> sharedValidator
  ) {
    RuleFor(
      r => r
    ).SetDataRules(
      sharedValidator
    );
    
    // Each enum member needs its own SetEnumRules line, so a new enum field on the DTO gets no
    // enum rule unless one is added here.
    RuleFor(
      r => r.FamilyType
    ).SetEnumRules();

    RuleFor(
      r => r.Dimension
    ).SetEnumRules();
  }
}
