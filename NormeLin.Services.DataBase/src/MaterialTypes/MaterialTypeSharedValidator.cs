/*
 * Validates the fields shared by material-type models: Name with the name rules, Description with
 * the text rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.MaterialTypes;

namespace NormeLin.Services.DataBase.MaterialTypes;

public class MaterialTypeSharedValidator: AbstractValidator<IMaterialTypeShared> {
	public MaterialTypeSharedValidator() {
		this.RuleFor(x => x.Name).SetNameRules();
		this.RuleFor(x => x.Description).SetTextRules();
	}}
