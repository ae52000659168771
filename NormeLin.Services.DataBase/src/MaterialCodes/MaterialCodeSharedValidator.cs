/*
 * Validates the members of any IMaterialCodeShared, applying the SqlData extension rule sets for
 * ids, names and text to company id, name and description.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.MaterialCodes;


namespace NormeLin.Services.DataBase.MaterialCodes;

public class MaterialCodeSharedValidator : AbstractValidator<IMaterialCodeShared>
{
    public MaterialCodeSharedValidator()
    {
        RuleFor(x => x.CompanyId).SetIdRules();
        RuleFor(x => x.Name).SetNameRules();
        RuleFor(x => x.Description).SetTextRules();
    }
}
