/*
 * Validates a MaterialType: the whole object goes to SetDataRules with the injected shared
 * validator, then Code gets the enum rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Lib.Enums;
using NormeLin.MaterialTypes;

namespace NormeLin.Services.DataBase.MaterialTypes;

public class MaterialTypeValidator: AbstractValidator<MaterialType> {
	public MaterialTypeValidator(IValidator<IMaterialTypeShared> sharedValidator) {
		this.RuleFor(x => x).SetDataRules(sharedValidator);
		this.RuleFor(x => x.Code).SetEnumRules();
	}}
